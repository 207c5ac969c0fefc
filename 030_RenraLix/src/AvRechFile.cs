using System.ComponentModel;
using Browse;
using LoadResources;

namespace RenraLix
{
    /// <summary>
    /// AvRecherche on one of the base's reference tables. TableToUse fills in the table, the field
    /// shown, the key that Choix returns and the column of the selection window, so the controls
    /// built on it (AvCollection, AvGT, AvTarification, AvVendeur) only name the table.
    /// </summary>
    public class AvRechFile : AvRecherche
    {
        /// <summary>
        /// Tables que le contrôle sait rechercher.
        /// </summary>
        public enum table
        {
            Collection,
            Grille_tailles,
            Tarification,
            Vendeur,
            // 007 CronDesigner: owner profile, execution service and stock labels.
            PROFIL,
            REP_REPLICATEUR,
            QuadrilleStock,
            // 002 LanveTo (AvListeCriteres): the four product levels and the season.
            Niveau1,
            Niveau2,
            Niveau3,
            Niveau4,
            Saison
        }

        private table _TableToUse;

        [
          Description("Retourne ou définit la table de recherche"),
          Browsable(true),
          Category("AvRecherche.Data")
        ]
        public table TableToUse
        {
            get { return _TableToUse; }
            set
            {
                _TableToUse = value;
                BrowseColumnHeader Colonne = new BrowseColumnHeader();
                switch (value)
                {
                    case table.Collection:
                        AutoFormat.ForceFormat(Colonne, FormatHeaderType.Collection, "collection");
                        _Fixe(Colonne, "collection", "no_collection", "no_collection", LoadPack.Translate("Sélection d'une collection"));
                        break;
                    case table.Grille_tailles:
                        Colonne.ChampSQL = "grille_taille.libelle";
                        Colonne.Text = LoadPack.Translate("Grilles de tailles");
                        _Fixe(Colonne, "grille_taille", "no_grille_taille", "no_grille_taille", LoadPack.Translate("Sélection d'une grille de tailles"));
                        break;
                    case table.Tarification:
                        Colonne.ChampSQL = "tarification.libelle";
                        Colonne.Text = LoadPack.Translate("Tarifications");
                        _Fixe(Colonne, "tarification", "no_tarification", "no_tarification", LoadPack.Translate("Sélection d'une tarification"));
                        break;
                    case table.Vendeur:
                        // The seller is shown as the user's settings ask (code, name, first name),
                        // through the same formatting as the lists.
                        AutoFormat.ForceFormat(Colonne, FormatHeaderType.Vendeur, "v");
                        ProStyle = Colonne.procStyle;
                        _Fixe(Colonne, "vendeur AS v", "v.no_vendeur", "no_vendeur", LoadPack.Translate("Sélection d'un vendeur"));
                        break;
                    case table.PROFIL:
                        Colonne.ChampSQL = "profil.utilisateur";
                        Colonne.Text = LoadPack.Translate("Profils");
                        _Fixe(Colonne, "profil", "no_profil", "no_profil", LoadPack.Translate("Sélection d'un profil"));
                        break;
                    case table.REP_REPLICATEUR:
                        Colonne.ChampSQL = "rep_replicateur.url";
                        Colonne.Text = LoadPack.Translate("Services de réplication");
                        _Fixe(Colonne, "rep_replicateur", "no_rep_replicateur", "no_rep_replicateur", LoadPack.Translate("Sélection d'un service de réplication"));
                        break;
                    case table.QuadrilleStock:
                        Colonne.ChampSQL = "etiquette.libelle";
                        Colonne.Text = LoadPack.Translate("Etiquettes");
                        _Fixe(Colonne, "etiquette", "no_etiquette", "no_etiquette", LoadPack.Translate("Sélection d'une étiquette"));
                        break;
                    case table.Niveau1:
                        AutoFormat.ForceFormat(Colonne, FormatHeaderType.Niveau1, "niveau1");
                        _Fixe(Colonne, "niveau1", "no_niveau1", "no_niveau1", LoadPack.Translate("Sélection d'un niveau"));
                        break;
                    case table.Niveau2:
                        AutoFormat.ForceFormat(Colonne, FormatHeaderType.Niveau2, "niveau2");
                        _Fixe(Colonne, "niveau2", "no_niveau2", "no_niveau2", LoadPack.Translate("Sélection d'un niveau"));
                        break;
                    case table.Niveau3:
                        AutoFormat.ForceFormat(Colonne, FormatHeaderType.Niveau3, "niveau3");
                        _Fixe(Colonne, "niveau3", "no_niveau3", "no_niveau3", LoadPack.Translate("Sélection d'un niveau"));
                        break;
                    case table.Niveau4:
                        AutoFormat.ForceFormat(Colonne, FormatHeaderType.Niveau4, "niveau4");
                        _Fixe(Colonne, "niveau4", "no_niveau4", "no_niveau4", LoadPack.Translate("Sélection d'un niveau"));
                        break;
                    case table.Saison:
                        AutoFormat.ForceFormat(Colonne, FormatHeaderType.Saison, "saison");
                        _Fixe(Colonne, "saison", "no_saison", "no_saison", LoadPack.Translate("Sélection d'une saison"));
                        break;
                }
            }
        }

        private void _Fixe(BrowseColumnHeader Colonne, string Table, string Reference, string ChampDeReference, string Titre)
        {
            Columns.Clear();
            Columns.Add(Colonne);
            this.Table = Table;
            Champ = Colonne.ChampSQL;
            RefInterne = Reference;
            SqlAddTable = Table;
            SqlChampDeReference = ChampDeReference;
            this.Titre = Titre;
        }
    }
}
