/*
 * Builds the "Base de travail" menu tree for the host plugin system. Each entry opens a settings
 * form type and is gated by a set of rights, usually a read and write pair. Menu paths are
 * translated labels joined with "|", so each "|" adds a level. Twelve entries take their captions
 * from labels the current user can configure, read from Parametre.CurrentUser when GetEntries
 * runs. They are hooked to ReloadTitle handlers that recompute the caption from the same source
 * and are then placed into the returned array with the fixed entries, the separators and the addon
 * tabs for the supplier and brand edit windows.
 */
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;
using System.Runtime.CompilerServices;
using ExtractionWindow;
using JaldaNex;
using VReport;
using RepGestionSQL;
using RepCommon;
using RepClient;
using Parametrage;
using PlugIns;
using ObnoTor;
using LoadResources;
using Listes;
using BaseSetup.AideSaisie;

namespace BaseSetup
{
    /// <summary>
    /// Plugin subclass that only describes entries: it keeps no fields, and every caption is
    /// computed from LoadPack and Parametre.CurrentUser when asked.
    /// </summary>
    public class PlugInfos : Plugin
    {
        /// <summary>
        /// Constant value handed to the Plugin base; no state is read.
        /// </summary>
        protected override int GetPriority()
        {
            return 7000;
        }

        /// <summary>
        /// Fixed identifier returned to the Plugin base, independent of the current user or
        /// language.
        /// </summary>
        protected override string GetName()
        {
            return "BaseSetup";
        }

        /// <summary>
        /// Returns the full list of menu entries, separators and addon tabs.
        /// Parametre.CurrentUser.Params.Comportement must be available before this is called,
        /// because eight captions and the four grid captions read its labels directly.
        /// </summary>
        protected override PluginEntry[] GetEntries()
        {
            // Each string below is a menu path prefix ending in "|", so appending a label yields
            // one more menu level.
            string Parent;
            string Entites;
            string Classifications;
            string TaxesEtMonnaies;
            string Zones;
            string Categories;
            string Niveaux;
            string Materiels;
            string AideALaSaisie;
            string Compta;

            PluginEntry[] Rv;
            PluginEntry[] Entries;

            // Every other prefix starts from this one. If Translate returned "&Base de travail"
            // unchanged, Parent would be "&Base de travail|".
            Parent = LoadPack.Translate("&Base de travail") + "|";
            Entites = Parent + LoadPack.Translate("&Entités") + "|";
            Classifications = Parent + LoadPack.Translate("C&lassifications") + "|";
            TaxesEtMonnaies = Parent + LoadPack.Translate("&Taxes et Monnaies") + "|";
            Zones = Parent + LoadPack.Translate("&Zones") + "|";
            // Categories and Niveaux nest under Classifications, not under Parent. A category
            // entry therefore sits three levels deep, e.g. "&Base de
            // travail|C&lassifications|&Catégories|" followed by the user's Categorie1 label.
            Categories = Classifications + LoadPack.Translate("&Catégories") + "|";
            Niveaux = Classifications + LoadPack.Translate("&Niveaux") + "|";
            Materiels = Parent + LoadPack.Translate("&Matériels") + "|";
            AideALaSaisie = Parent + LoadPack.Translate("&Aide à la saisie") + "|";
            Compta = Parent + LoadPack.Translate("C&omptabilité") + "|";

            // Built as PluginMenuEntry[] but held as PluginEntry[] through array covariance.
            // Storing anything that is not a PluginMenuEntry into Entries would throw
            // ArrayTypeMismatchException at run time. Positions 0-3 are categories, 4-7 are levels
            // and 8-11 are the input-grid entries, whose last segment is &Grille de "<level
            // label>". The subscriptions below and the copies into Rv depend on this order.
            Entries = new PluginMenuEntry[] {
                new VFormPluginEntry("", Categories + Parametre.CurrentUser.Params.Comportement.Categorie1, "", typeof(ParamCategorie1), new CSTRights[] {CSTRights.Params_ReadCategorie, CSTRights.Params_WriteCategorie}),
                new VFormPluginEntry("", Categories + Parametre.CurrentUser.Params.Comportement.Categorie2, "", typeof(ParamCategorie2), new CSTRights[] {CSTRights.Params_ReadCategorie, CSTRights.Params_WriteCategorie}),
                new VFormPluginEntry("", Categories + Parametre.CurrentUser.Params.Comportement.Categorie3, "", typeof(ParamCategorie3), new CSTRights[] {CSTRights.Params_ReadCategorie, CSTRights.Params_WriteCategorie}),
                new VFormPluginEntry("", Categories + Parametre.CurrentUser.Params.Comportement.Categorie4, "", typeof(ParamCategorie4), new CSTRights[] {CSTRights.Params_ReadCategorie, CSTRights.Params_WriteCategorie}),
                new VFormPluginEntry("", Niveaux + Parametre.CurrentUser.Params.Comportement.Niveau1, "", typeof(ParamNiveau1), new CSTRights[] {CSTRights.Params_ReadNiveau, CSTRights.Params_WriteNiveau}),
                new VFormPluginEntry("", Niveaux + Parametre.CurrentUser.Params.Comportement.Niveau2, "", typeof(ParamNiveau2), new CSTRights[] {CSTRights.Params_ReadNiveau, CSTRights.Params_WriteNiveau}),
                new VFormPluginEntry("", Niveaux + Parametre.CurrentUser.Params.Comportement.Niveau3, "", typeof(ParamNiveau3), new CSTRights[] {CSTRights.Params_ReadNiveau, CSTRights.Params_WriteNiveau}),
                new VFormPluginEntry("", Niveaux + Parametre.CurrentUser.Params.Comportement.Niveau4, "", typeof(ParamNiveau4), new CSTRights[] {CSTRights.Params_ReadNiveau, CSTRights.Params_WriteNiveau}),
                new VFormPluginEntry("", AideALaSaisie + LoadPack.StringFormat("&Grille de \"{0}\"", Parametre.CurrentUser.Params.Comportement.Niveau1), "", typeof(GrilleNiveau1), new CSTRights[] {CSTRights.Params_ReadGrilleNiveau, CSTRights.Params_WriteGrilleNiveau}),
                new VFormPluginEntry("", AideALaSaisie + LoadPack.StringFormat("&Grille de \"{0}\"", Parametre.CurrentUser.Params.Comportement.Niveau2), "", typeof(GrilleNiveau2), new CSTRights[] {CSTRights.Params_ReadGrilleNiveau, CSTRights.Params_WriteGrilleNiveau}),
                new VFormPluginEntry("", AideALaSaisie + LoadPack.StringFormat("&Grille de \"{0}\"", Parametre.CurrentUser.Params.Comportement.Niveau3), "", typeof(GrilleNiveau3), new CSTRights[] {CSTRights.Params_ReadGrilleNiveau, CSTRights.Params_WriteGrilleNiveau}),
                new VFormPluginEntry("", AideALaSaisie + LoadPack.StringFormat("&Grille de \"{0}\"", Parametre.CurrentUser.Params.Comportement.Niveau4), "", typeof(GrilleNiveau4), new CSTRights[] {CSTRights.Params_ReadGrilleNiveau, CSTRights.Params_WriteGrilleNiveau})
            };

            // Subscriptions go by index, so each handler must match the entry built at that
            // position: Cat1-4 for 0-3, Niveau1-4 for 4-7, GNiveau1-4 for 8-11. Reordering the
            // array above without updating these lines would give an entry another entry's
            // caption. Each event gets one handler, so there is no question of which out value
            // wins.
            Entries[0].ReloadTitle += ReloadTitleCat1;
            Entries[1].ReloadTitle += ReloadTitleCat2;
            Entries[2].ReloadTitle += ReloadTitleCat3;
            Entries[3].ReloadTitle += ReloadTitleCat4;
            Entries[4].ReloadTitle += ReloadTitleNiveau1;
            Entries[5].ReloadTitle += ReloadTitleNiveau2;
            Entries[6].ReloadTitle += ReloadTitleNiveau3;
            Entries[7].ReloadTitle += ReloadTitleNiveau4;
            Entries[8].ReloadTitle += ReloadTitleGNiveau1;
            Entries[9].ReloadTitle += ReloadTitleGNiveau2;
            Entries[10].ReloadTitle += ReloadTitleGNiveau3;
            Entries[11].ReloadTitle += ReloadTitleGNiveau4;

            // The returned order is the order of this array. Category and level entries come
            // first, the four grid entries come after "Gestion des quantités", and the labelled
            // entries are the same objects that carry the ReloadTitle handlers. Separators take
            // only the path of the menu they belong to and the Connected right. The trailing
            // PluginWindowsAddonTab items name their target window by typeof(...).ToString(),
            // which is the type's full name, and a container "vTabFormConteneur". They add
            // contacts and brands tabs to ParamFournisseursModif, and contacts and suppliers tabs
            // to ParamMarquesModif.
            Rv = new PluginEntry[] {
                Entries[0],
                Entries[1],
                Entries[2],
                Entries[3],
                Entries[4],
                Entries[5],
                Entries[6],
                Entries[7],

                new VFormPluginEntry("", Entites + LoadPack.Translate("&Sociétés"), "", typeof(ParamSocietes), new CSTRights[] { CSTRights.Params_ReadSociete, CSTRights.Params_WriteSociete}),
                new VFormPluginEntry("", Entites + LoadPack.Translate("&Magasins"), "", typeof(ParamMagasins), new CSTRights[] { CSTRights.Params_ReadMagasin, CSTRights.Params_WriteMagasin}),
                new VFormPluginEntry("", Entites + LoadPack.Translate("&Groupes de magasins"), "", typeof(ParamGroupesMagasins), new CSTRights[] {CSTRights.Admin_ConfigGroupesMag, CSTRights.Admin_ConfigGroupesMag}),
                new PluginMenuSeparator("", Entites, new CSTRights[] { CSTRights.Connected }),
                new VFormPluginEntry("", Entites + LoadPack.Translate("&Fournisseurs"), "", typeof(ParamFournisseurs), new CSTRights[] { CSTRights.Params_ReadFournisseur, CSTRights.Params_WriteFournisseur}),
                new PluginMenuSeparator("", Entites, new CSTRights[] { CSTRights.Connected }),
                new VFormPluginEntry("", Entites + LoadPack.Translate("Contacts des &fournisseurs"), "", typeof(ParamContactFourn), new CSTRights[] { CSTRights.Params_ReadContactFournisseur, CSTRights.Params_WriteContactFournisseur}),
                new PluginMenuSeparator("", Entites, new CSTRights[] { CSTRights.Connected }),
                new VFormPluginEntry("", Entites + LoadPack.Translate("&Vendeurs"), "", typeof(ParamVendeurs), new CSTRights[] { CSTRights.Params_ReadVendeur, CSTRights.Params_WriteVendeur}),
                new PluginMenuSeparator("", Entites, new CSTRights[] { CSTRights.Connected }),
                new VFormPluginEntry("", Entites + LoadPack.Translate("&Banque"), "", typeof(ParamBanque), new CSTRights[] { CSTRights.Params_ReadBanque, CSTRights.Params_WriteBanque}),
                new VFormPluginEntry("", Entites + LoadPack.Translate("&Comptes Bancaires"), "", typeof(ParamCompteBanque), new CSTRights[] { CSTRights.Params_ReadCptBanque, CSTRights.Params_WriteCptBanque}),
                new VFormPluginEntry("", Compta + LoadPack.Translate("&Comptes de comptabilité"), "", typeof(ParamCompta), new CSTRights[] {CSTRights.Params_ReadCompta, CSTRights.Params_WriteCompta}),
                new VFormPluginEntry("", Compta + LoadPack.Translate("&Journaux de comptabilité"), "", typeof(ParamJournal), new CSTRights[] {CSTRights.Params_ReadCompta, CSTRights.Params_WriteCompta}),
                new VFormPluginEntry("", Classifications + LoadPack.Translate("C&ollections"), "", typeof(ParamCollections), new CSTRights[] { CSTRights.Params_ReadCollection, CSTRights.Params_WriteCollection}),
                new VFormPluginEntry("", Classifications + LoadPack.Translate("Cont&acts des marques"), "", typeof(ParamContactMarque), new CSTRights[] { CSTRights.Params_ReadMarque, CSTRights.Params_WriteMarque}),
                new VFormPluginEntry("", Classifications + LoadPack.Translate("G&rilles de tailles"), "", typeof(ParamGT), new CSTRights[] { CSTRights.Params_ReadGT, CSTRights.Params_WriteGT}),
                new VFormPluginEntry("", Classifications + LoadPack.Translate("Gro&upes de tailles"), "", typeof(ParamGroupeTaille), new CSTRights[] { CSTRights.Params_ReadGT, CSTRights.Params_WriteGT }),
                new VFormPluginEntry("", Classifications + LoadPack.Translate("&Marques"), "", typeof(ParamMarques), new CSTRights[] { CSTRights.Params_ReadMarque, CSTRights.Params_WriteMarque}),
                new VFormPluginEntry("", Classifications + LoadPack.Translate("&Saisons"), "", typeof(ParamSaisons), new CSTRights[] { CSTRights.Params_ReadSaison, CSTRights.Params_WriteSaison}),
                new VFormPluginEntry("", Classifications + LoadPack.Translate("Sous-&familles"), "", typeof(ParamRFS), new CSTRights[] { CSTRights.Params_ReadRFS, CSTRights.Params_WriteRFS}),
                new VFormPluginEntry("", Classifications + LoadPack.Translate("&Thèmes"), "", typeof(ParamThemes), new CSTRights[] { CSTRights.Params_ReadTheme, CSTRights.Params_WriteTheme}),
                new VFormPluginEntry("", TaxesEtMonnaies + LoadPack.Translate("&Monnaies et parités"), "", typeof(ParamMonnaies), new CSTRights[] { CSTRights.Params_ReadMonnaies, CSTRights.Params_WriteMonnaies}),
                new VFormPluginEntry("", TaxesEtMonnaies + LoadPack.Translate("Ta&rifications"), "", typeof(ParamTarifications), new CSTRights[] { CSTRights.Params_ReadTarifications, CSTRights.Params_WriteTarifications }),
                new VFormPluginEntry("", TaxesEtMonnaies + LoadPack.Translate("&Taxes"), "", typeof(ParamTaxes), new CSTRights[] { CSTRights.Params_ReadTaxe, CSTRights.Params_WriteTaxe }),
                new VFormPluginEntry("", TaxesEtMonnaies + LoadPack.Translate("Modes de &règlement"), "", typeof(ParamModeRegl), new CSTRights[] { CSTRights.Params_ReadReglement, CSTRights.Params_WriteReglement }),
                new VFormPluginEntry("", Zones + LoadPack.Translate("&Pays"), "", typeof(ParamPays), new CSTRights[] { CSTRights.Params_ReadPays, CSTRights.Params_WritePays}),
                new VFormPluginEntry("", Zones + LoadPack.Translate("&Codes postaux"), "", typeof(ParamCP), new CSTRights[] { CSTRights.Params_ReadCP, CSTRights.Params_WriteCP}),
                new VFormPluginEntry("", Zones + LoadPack.Translate("&Secteurs commerciaux"), "", typeof(ParamSecteurCom), new CSTRights[] { CSTRights.Params_ReadSecteurCom, CSTRights.Params_WriteSecteurCom}),
                new VFormPluginEntry("", AideALaSaisie + LoadPack.Translate("&Gestion des quantités"), "", typeof(ParamGestionQtes), new CSTRights[] { CSTRights.Params_ReadGtQte, CSTRights.Params_WriteGtQte }),
                Entries[8],
                Entries[9],
                Entries[10],
                Entries[11],
                new VFormPluginEntry("", Materiels + LoadPack.Translate("Claviers &relégendables"), "", typeof(ListeClavier), new CSTRights[] { CSTRights.Designer_ClavierTactil }),
                new PluginMenuSeparator("", Parent, new CSTRights[] { CSTRights.Connected }),
                new VFormPluginEntry("", Parent + LoadPack.Translate("&Etiquettes"), "", typeof(ParamEtiquettes), new CSTRights[] { CSTRights.Params_ReadEtiquette, CSTRights.Params_WriteEtiquette}),
                new PluginMenuSeparator("", Parent, new CSTRights[] { CSTRights.Connected }),

                new PluginWindowsAddonTab(typeof (ParamFournisseursModif).ToString(), "vTabFormConteneur", "-", typeof(GestionContacts), new CSTRights[] {CSTRights.Connected}),
                new PluginWindowsAddonTab(typeof (ParamFournisseursModif).ToString(), "vTabFormConteneur", "-", typeof(GestionMarques), new CSTRights[] {CSTRights.Connected}),
                new PluginWindowsAddonTab(typeof (ParamMarquesModif).ToString(), "vTabFormConteneur", "-", typeof(GestionContacts), new CSTRights[] {CSTRights.Connected}),
                new PluginWindowsAddonTab(typeof (ParamMarquesModif).ToString(), "vTabFormConteneur", "-", typeof(GestionFournisseurs), new CSTRights[] {CSTRights.Connected})
            };

            // Only Rv is returned; the Entries array itself is dropped, but its elements stay
            // reachable through Rv.
            return Rv;
        }

        /// <summary>
        /// Caption handler for entry 0. Source is ignored and Title is the bare Categorie1 label
        /// re-read from the current user, without the "Base de travail|Classifications|Catégories|"
        /// prefix used when the entry was built.
        /// </summary>
        private void ReloadTitleCat1(PluginEntry Source, out string Title)
        {
            Title = Parametre.CurrentUser.Params.Comportement.Categorie1;
        }

        /// <summary>
        /// Same as ReloadTitleCat1 but for entry 1, giving the current Categorie2 label.
        /// </summary>
        private void ReloadTitleCat2(PluginEntry Source, out string Title)
        {
            Title = Parametre.CurrentUser.Params.Comportement.Categorie2;
        }

        /// <summary>
        /// Caption handler for entry 2, giving the current Categorie3 label.
        /// </summary>
        private void ReloadTitleCat3(PluginEntry Source, out string Title)
        {
            Title = Parametre.CurrentUser.Params.Comportement.Categorie3;
        }

        /// <summary>
        /// Caption handler for entry 3, giving the current Categorie4 label.
        /// </summary>
        private void ReloadTitleCat4(PluginEntry Source, out string Title)
        {
            Title = Parametre.CurrentUser.Params.Comportement.Categorie4;
        }

        /// <summary>
        /// Caption handler for entry 4. It gives the bare Niveau1 label, again without the Niveaux
        /// path prefix that was part of the initial text.
        /// </summary>
        private void ReloadTitleNiveau1(PluginEntry Source, out string Title)
        {
            Title = Parametre.CurrentUser.Params.Comportement.Niveau1;
        }

        /// <summary>
        /// Caption handler for entry 5, giving the current Niveau2 label.
        /// </summary>
        private void ReloadTitleNiveau2(PluginEntry Source, out string Title)
        {
            Title = Parametre.CurrentUser.Params.Comportement.Niveau2;
        }

        /// <summary>
        /// Caption handler for entry 6, giving the current Niveau3 label.
        /// </summary>
        private void ReloadTitleNiveau3(PluginEntry Source, out string Title)
        {
            Title = Parametre.CurrentUser.Params.Comportement.Niveau3;
        }

        /// <summary>
        /// Caption handler for entry 7, giving the current Niveau4 label.
        /// </summary>
        private void ReloadTitleNiveau4(PluginEntry Source, out string Title)
        {
            Title = Parametre.CurrentUser.Params.Comportement.Niveau4;
        }


        /// <summary>
        /// Caption handler for entry 8. It uses the same StringFormat pattern as the construction,
        /// so a refreshed caption keeps the same form as the last segment built in GetEntries. For
        /// example, a Niveau1 label of "Rayon" gives &amp;Grille de "Rayon" if StringFormat keeps
        /// the pattern unchanged. The AideALaSaisie prefix is not added here.
        /// </summary>
        private void ReloadTitleGNiveau1(PluginEntry Source, out string Title)
        {
            Title = LoadPack.StringFormat("&Grille de \"{0}\"", Parametre.CurrentUser.Params.Comportement.Niveau1);
        }
        /// <summary>
        /// Caption handler for entry 9, building the grid caption from the current Niveau2 label.
        /// </summary>
        private void ReloadTitleGNiveau2(PluginEntry Source, out string Title)
        {
            Title = LoadPack.StringFormat("&Grille de \"{0}\"", Parametre.CurrentUser.Params.Comportement.Niveau2);
        }
        /// <summary>
        /// Caption handler for entry 10, building the grid caption from the current Niveau3 label.
        /// </summary>
        private void ReloadTitleGNiveau3(PluginEntry Source, out string Title)
        {
            Title = LoadPack.StringFormat("&Grille de \"{0}\"", Parametre.CurrentUser.Params.Comportement.Niveau3);
        }
        /// <summary>
        /// Caption handler for entry 11, building the grid caption from the current Niveau4 label.
        /// </summary>
        private void ReloadTitleGNiveau4(PluginEntry Source, out string Title)
        {
            Title = LoadPack.StringFormat("&Grille de \"{0}\"", Parametre.CurrentUser.Params.Comportement.Niveau4);
        }

    }
}
