/*
 * Imports a reception file into goods-receipt movements, one file line at a time, and writes them
 * to the database at the end. Init must run first because it creates the line and tax dictionaries
 * and reads the supplier. Import is then called for each line. It resolves the store, movement
 * tag, article, collection and delivery date, and adds the barcode's prices and quantity to a
 * LigneRec grouped by store, collection, critmod, date and tag. Fin calls Enregistrement when no
 * error was counted. Enregistrement turns the groups into movement headers, lines and size
 * details, writes the headers per collection/date/tag batch, reads back their internal numbers and
 * writes the lines per critmod. _ForcerMonnaies is shared between Import and Enregistrement:
 * Import can switch it off, and Enregistrement then builds no second-currency data.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Microsoft.Win32;
using GestionBase;
using RepCommon;
using RepGestionBase.Replication;
using RepGestionSQL;
using TemplateObjet;
using TemplateObjet.ParamsControl;
using TypeParametre = TemplateObjet.ParamsControl.TypeParametre;
using LoadResources;
using GestionBase.ClassWrite;
using NetworkLayer;
using mellaNia.Common;
using System.Data.SqlClient;

namespace mellaNia.Importateur
{
    /// <summary>
    /// Classe de l'importateur du réceprion
    /// </summary>
    public class IReception: Utilitaire.Extracteur
    {
        #region Class Privée
        /// <summary>
        /// Classe d'une ligne de réception
        /// </summary>
        private class LigneRec
        {
            /// <summary>
            /// Indique s'il y a un prix multi-monnaie
            /// </summary>
            public bool Pm = false;

            /// <summary>
            /// Date de livraison
            /// </summary>
            public DateTime DateLiv = DateTime.MinValue;

            /// <summary>
            /// N° du crit/mod
            /// </summary>
            public string No_CritMod = "";

            /// <summary>
            /// N° du magasin
            /// </summary>
            public string No_Magasin = "";

            /// <summary>
            /// N° de la collection
            /// </summary>
            public string No_Collection = "";

            /// <summary>
            /// N° du groupe de taxes
            /// </summary>
            public string No_Groupe_Taxe = "";

            /// <summary>
            /// Contient les informations de taille
            /// </summary>
            public Dictionary<string, structureTaille> Tailles = new Dictionary<string, structureTaille>();

            /// <summary>
            /// Code magasin
            /// </summary>
            public string Magasin = "";

            /// <summary>
            /// Code de collection
            /// </summary>
            public string Collection = "";

            /// <summary>
            /// Code du type de mouvement
            /// </summary>
            public string TagMvt = "";
        }

        /// <summary>
        /// Structure des tailles
        /// </summary>
        private class structureTaille
        {
            /// <summary>
            /// Prix d'achat catalogue
            /// </summary>
            public decimal PCF = 0;

            /// <summary>
            /// Prix d'achat réel
            /// </summary>
            public decimal PA_Reel = 0;

            /// <summary>
            /// Prix de vente
            /// </summary>
            public decimal Pv = 0;

            /// <summary>
            /// Prix de revient
            /// </summary>
            public decimal PARevient = 0;

            /// <summary>
            /// Quantité
            /// </summary>
            public int Qte = 0;

            /// <summary>
            /// PCF du fichier
            /// </summary>
            public decimal PCFfile = 0;

            /// <summary>
            /// Pv du fichier
            /// </summary>
            public decimal Pvfile = 0;

            /// <summary>
            /// PA réel du fichier
            /// </summary>
            public decimal PA_Reelfile = 0;

            /// <summary>
            /// N° d article
            /// </summary>
            public string No_Article = "";

            /// <summary>
            /// N°de taille
            /// </summary>
            public string No_LibTaille = "";

            /// <summary>
            /// Gencod
            /// </summary>
            public string Gencod = "";
        }
        #endregion

        #region Variables Privées
        /// <summary>
        /// Dictionnaire des lignes de réception
        /// </summary>
        private Dictionary<string, LigneRec> _DicLignes = null;

        /// <summary>
        /// Dictionnaire des taxes
        /// </summary>
        private Dictionary<string, LTaxes> _Taxes = null;

        /// <summary>
        /// Code du fournisseur
        /// </summary>
        private string _No_Fournisseur = "";

        /// <summary>
        /// Code du magasin
        /// </summary>
        private string _No_Magasin = "";

        /// <summary>
        /// Date du bon de réception
        /// </summary>
        private DateTime _DateBon = DateTime.MinValue;

        /// <summary>
        /// Coéfficen du prix d'achat catalogue pour le calcul du prix d'achat réel
        /// </summary>
        private decimal _Coef_Pa = 1;

        /// <summary>
        /// code de la marque en cours du groupe
        /// </summary>
        private string _No_Marque = "";

        /// <summary>
        /// Frais du mouvement
        /// </summary>
        private decimal _Frais = 0;

        /// <summary>
        /// Retour géré par les modèles
        /// </summary>
        Utilitaire.RModele _RModele = null;
        #endregion

        #region Constructeur
        /// <summary>
        /// Constucteur de la classe
        /// </summary>
        public IReception(Utilitaire.IExtracteur IExtracteur, ParamsValues UserParams, OptionImp OptionImp, 
            string No_Param_Referencier, 
            string No_Collection, string No_Marque, string No_Magasin, DateTime DateBon, decimal Coef_Pa, decimal Frais, 
            bool ForcerMonnaies, string No_Monnaies):
            base(IExtracteur, UserParams, OptionImp, No_Param_Referencier, No_Collection, ForcerMonnaies, No_Monnaies)
        {
            // These values are the fallbacks for columns the file does not carry: _No_Magasin
            // replaces a missing store column and _DateBon a missing delivery date. _Coef_Pa and
            // _Frais go onto every movement header built in Enregistrement.
            _No_Magasin = No_Magasin;
            _DateBon = DateBon;
            _Coef_Pa = Coef_Pa;
            _Frais = Frais;
            _No_Marque = No_Marque;
            // The RModele built here supplies the WHERE clause of the article query when the
            // model-search option is on, and it can rewrite the barcode it is given.
            _RModele = new Utilitaire.RModele(this, No_Marque);
        }

        #endregion

        #region Base

        /// <summary>
        /// Renvoie le type d'importation de cette clasee
        /// </summary>
        public override TImp TypeImport
        {
            get
            {
                return TImp.Reception;
            }
        }

        /// <summary>
        /// Traite d'une ligne
        /// </summary>
        protected override void Import(ProgressTraitment Source, int Cpt, string Ligne)
        {
            // The rounding mode is used only when prices are converted into another currency, and
            // only on the sale price.
            TypeParametre.Arrondi Arrondi = (TypeParametre.Arrondi)_InfoImportation[OptionImportion.TypeArrondi].Donnee;
            LigneRec L = new LigneRec();
            string temp = "";
            string Temp2 = null;
            string Temp3 = null;
            // This barcode keys the sizes of a line. In model-search mode RetourWhere receives it
            // by ref, so it may be changed before it is used.
            string Gencod = this.Gencod(Ligne);

            // The store and collection column definitions are used only to cut file values to the
            // column width through ALaBonneTaille before the lookups.
            InfoTable DefMagasin = _IExtracteur.InfoTables.ReturnObject("ref_magasin");
            InfoTable DefCollect = _IExtracteur.InfoTables.ReturnObject("ref_collection");
            DescriptionChamp ChampMagasin = DefMagasin.Champs.ReturnObject("code_magasin");
            DescriptionChamp ChampCollection = DefCollect.Champs.ReturnObject("code_collection");

            InfoChamp MagasinPere = _InfoImportation[ChampDImportation.Magasin];
            // With a store column in the file, the code is turned into a store number by
            // _CalculNo, which also fills L.Magasin with the code. Without it, every line uses the
            // store passed to the constructor.
            if (MagasinPere.Actif)
            {
                Temp2 = ALaBonneTaille(MagasinPere.Champ, ChampMagasin);
                L.No_Magasin = _CalculNo(Source, Temp2, _ErrMagasin, _RMagasin, ref _OpenMagasin, ref L.Magasin, "ref_magasin", "code_magasin", LoadPack.Translate("Le code magasin ({0}) n'est pas défini"), ref temp);
                // An empty number means the store code could not be resolved. The base-class
                // instructions collected so far are sent to the replicator and cleared, and then
                // this line is dropped.
                if (L.No_Magasin == "")
                {
                    _IExtracteur.SendToReplicateur(Source, _Instructions);
                    _Instructions.Clear();
                    return;
                }
            }
            else
                L.No_Magasin = _No_Magasin;

            InfoChamp EntFile = _InfoImportation[ChampDImportation.EnteteMvt];
            // The tag is lowercased and cut to the width of entmvt.tag. It is part of every
            // grouping key, so lines with different tags end up under different headers.
            if (EntFile.Actif)
            {
                InfoTable M = _IExtracteur.InfoTables.ReturnObject("entmvt");
                DescriptionChamp ChampTag = M.Champs.ReturnObject("tag");
                L.TagMvt = ALaBonneTaille(EntFile.Champ.ToLower(), ChampTag);
            }

            //Recherche critmod
            string requete = "";

            // Two query shapes return the same seven columns in the same order, and
            // readGencode_DatasTraitment depends on that order: critmod, size, article, tax group,
            // catalogue price, sale price and multi-currency flag. The model search starts from
            // article. The barcode search starts from code, and because article is left-joined, a
            // code known in the base but with no article in this store still returns its critmod
            // and size.
            if ((TBool)_InfoImportation[OptionImportion.RechercheModele].TBool == TBool.True)
            {
                requete = string.Format(
                    "SELECT a.no_critmod, a.no_libtaille, a.no_article, m.no_groupe_taxe, a.pa_hc, p.pv, cm.pm " +
                    "FROM article AS a " +
                    "LEFT JOIN critmod AS cm ON(cm.no_critmod = a.no_critmod) " +
                    "LEFT JOIN modele AS m ON(m.no_modele = cm.no_modele) " +
                    "LEFT JOIN prix_tarification AS p ON(p.no_article = a.no_article AND p.no_tarification = '{1}') " +
                    "LEFT JOIN libtaille AS lt ON(lt.no_libtaille = a.no_libtaille) " +
                    "LEFT JOIN niveau1 AS n1 ON(cm.no_niveau1 = n1.no_niveau1) " +
                    "LEFT JOIN niveau2 AS n2 ON(cm.no_niveau2 = n2.no_niveau2) " +
                    "LEFT JOIN niveau3 AS n3 ON(cm.no_niveau3 = n3.no_niveau3) " +
                    "LEFT JOIN niveau4 AS n4 ON(cm.no_niveau4 = n4.no_niveau4) " +
                    "WHERE a.no_magasin = '{0}' AND {2}", L.No_Magasin,
                    _UserParams.Comportement.TarificationDefaut, _RModele.RetourWhere(Source, Cpt, Ligne, ref Gencod));
            }
            else
                requete = string.Format(
                    "SELECT cc.no_critmod, cc.no_libtaille, a.no_article, m.no_groupe_taxe, a.pa_hc, p.pv, cm.pm " +
                    "FROM code AS c " +
                    "LEFT JOIN critcode AS cc ON(cc.no_code = c.no_code) "+
                    "LEFT JOIN article AS a ON(a.no_critmod = cc.no_critmod AND a.no_libtaille = cc.no_libtaille AND a.no_magasin = '{0}')" +
                    "LEFT JOIN critmod AS cm ON(cm.no_critmod = cc.no_critmod) " +
                    "LEFT JOIN modele AS m ON(m.no_modele = cm.no_modele) " +
                    "LEFT JOIN prix_tarification AS p ON(p.no_article = a.no_article AND p.no_tarification = '{1}') " +
                    "WHERE c.code = '{2}' AND {3}", L.No_Magasin,
                    _UserParams.Comportement.TarificationDefaut, (Gencod ?? "").Replace("'", "''"), ConditionCode.RetourWhereArticle("c"));

            // The handler runs over the result rows and leaves the last row, as an object array,
            // in the reader's context.
            SQLDirectReader ReadGencod = new SQLDirectReader(_IExtracteur.SqlConnection, requete);
            ReadGencod.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(readGencode_DatasTraitment);
            ReadGencod.Execute(Source);
            
            // No row was found, so the line is reported and not recorded. The message shows only
            // the part of the barcode before its first '-'.
            if (ReadGencod.ContextReturnData == null)
            {
                this.MessageErr(LoadPack.StringFormat("Le code ou le modèle ({0}) n'existe pas dans la base", Gencod.Split('-')[0]));
                return;
            }
            // Index 0 is the critmod, 3 the tax group and 6 the multi-currency flag, following the
            // column order of the query.
            L.No_CritMod = (string)((object[])ReadGencod.ContextReturnDatas)[0];
            L.No_Groupe_Taxe = (string)((object[])ReadGencod.ContextReturnDatas)[3];
            L.Pm = (bool)((object[])ReadGencod.ContextReturnDatas)[6];

            InfoChamp ColFile = _InfoImportation[ChampDImportation.Collection];
            // The collection is resolved the same way as the store, but an empty result does not
            // stop the line. Enregistrement tries the lookup again from L.Collection.
            if (ColFile.Actif)
            {
                Temp2 = ALaBonneTaille(ColFile.Champ, ChampCollection);
                L.No_Collection = _CalculNo(Source, Temp2, _ErrCollection, _RCollection,  ref _OpenCollection, ref L.Collection, "ref_collection", "code_collection", LoadPack.Translate("Le code collection ({0}) n'est pas défini"), ref Temp3);
            }
            else
                L.No_Collection = _No_Collection;

            //Calcul de la date de réception
            InfoChamp DateLiv = _InfoImportation[ChampDImportation.DateLiv];
            // A date that cannot be parsed is reported, but the line goes on with DateLiv still at
            // DateTime.MinValue.
            if (DateLiv.Actif)
            {
                try
                {
                    L.DateLiv = DeFormatDate(DateLiv.Champ, OptionImportion.TypeDate);
                }
                catch
                {
                    this.MessageErr(LoadPack.StringFormat("Erreur de format de date ({0})", DateLiv.Champ));
                }
            }
            else
                L.DateLiv = _DateBon;
            
            //Attribution de la ligne à une entrée de mouvement ou crée une nouvelle entrée de mouvement
            //suivante les collections et les dates de livraison
            temp = string.Format("'{0}-{1}-{2}-{3:d}-{4}", L.No_Magasin, L.No_Collection, L.No_CritMod, L.DateLiv, L.TagMvt);
            // The key is store, collection, critmod, short date and tag, each separated by '-'. A
            // second file line with the same five values replaces the new L with the one already
            // stored. All sizes of one model for one delivery therefore collect in a single
            // LigneRec, and only the first line's store and collection codes are kept.
            if (!_DicLignes.ContainsKey(temp))
                _DicLignes.Add(temp, L);
            else
                L = _DicLignes[temp];

            structureTaille T;
            // Sizes are keyed by barcode. The first time a barcode is seen, its prices and
            // quantity are built. A repeat only adds to the quantity.
            if (!L.Tailles.ContainsKey(Gencod))
            {
                T = new structureTaille();

                // The article number is empty when the code exists but has no article in this
                // store. Enregistrement then creates the article from the prices gathered here.
                T.No_Article = (string)((object[])ReadGencod.ContextReturnDatas)[2];
                T.No_LibTaille = (string)((object[])ReadGencod.ContextReturnDatas)[1];

                InfoChamp PCFFile = _InfoImportation[ChampDImportation.PA];
                // A price column in the file sets the catalogue price, the real price and their
                // untouched file copies. Without the column, the database pa_hc is used only when
                // it is not zero. Taking a price from the database sets _ForcerMonnaies to false
                // for the rest of the import, because nothing in this class sets it back.
                if (PCFFile.Actif)
                {
                    T.PCF = PCFFile.ChampNumeric;
                    T.PCFfile = PCFFile.ChampNumeric;
                    T.PA_Reel = PCFFile.ChampNumeric;
                    T.PA_Reelfile = PCFFile.ChampNumeric;
                }
                else
                {
                    if (T.No_Article !="")
                    {
                        if ((decimal)((object[])ReadGencod.ContextReturnDatas)[4] != 0)
                        {
                            T.PCF = (decimal)((object[])ReadGencod.ContextReturnDatas)[4];
                            T.PA_Reel = (decimal)((object[])ReadGencod.ContextReturnDatas)[4];
                        }
                        _ForcerMonnaies = false;                    
                    }
                    else
                        this.MessageErr(LoadPack.StringFormat("Il n'a pas de prix d'achat catalogue dans le magasin ([(MAG {0})]) pour le gencod({0})", Gencod,L.No_Magasin));
                    
                }

                // A real-price column overrides the value copied from the catalogue column.
                // Otherwise the database pa_hc is used when it is not zero.
                InfoChamp PAReelFile = _InfoImportation[ChampDImportation.PA_Reel];
                if (PAReelFile.Actif)
                {
                    T.PA_Reel = PAReelFile.ChampNumeric;
                    T.PA_Reelfile = PAReelFile.ChampNumeric;
                    
                }
                else
                {
                    if (T.No_Article != "")
                    {
                        if ((decimal)((object[])ReadGencod.ContextReturnDatas)[4] != 0)
                            T.PA_Reel = (decimal)((object[])ReadGencod.ContextReturnDatas)[4];
                        _ForcerMonnaies = false;
                    }
                    else
                        this.MessageErr(LoadPack.StringFormat("Il n'a pas de prix d'achat réel dans le magasin ([(MAG {0})]) pour le gencod({0})", Gencod, L.No_Magasin));

                }
                

                // A sale-price column wins. Otherwise the database sale price for the default
                // tarification is used when it is not zero; a missing tarification row reads as 0.
                InfoChamp PVFile = _InfoImportation[ChampDImportation.PV];
                if (PVFile.Actif)
                {
                    T.Pv = PVFile.ChampNumeric;
                    T.Pvfile = PVFile.ChampNumeric;
                }
                else
                {
                    if (T.No_Article !="")
                    {
                        if ((decimal)((object[])ReadGencod.ContextReturnDatas)[5] != 0)
                            T.Pv = (decimal)((object[])ReadGencod.ContextReturnDatas)[5];
                        _ForcerMonnaies = false;
                    }
                    else
                        this.MessageErr(LoadPack.StringFormat("Il n'a pas de prix de vente dans le magasin ([(MAG {0})]) pour le gencod({0})", Gencod, L.No_Magasin));
                }

                // With this option the file gives prices in hundredths, so only the values taken
                // from the file are divided: 1250 becomes 12.50. With both price columns on,
                // PA_Reel already holds the real-price column value, so the first branch divides
                // it as well.
                if ((TBool)_InfoImportation[OptionImportion.TypeDePrix].Donnee == TBool.True)
                {
                    if (PCFFile.Actif)
                    {
                        T.PCF = T.PCF / 100;
                        T.PCFfile = T.PCFfile / 100;
                        T.PA_Reel = T.PA_Reel / 100;
                        T.PA_Reelfile = T.PA_Reelfile / 100; 
                    }
                    else if (PAReelFile.Actif)
                    {
                        T.PA_Reel = T.PA_Reel / 100;
                        T.PA_Reelfile = T.PA_Reelfile / 100; 
                    }
                    if (PVFile.Actif)
                    {
                        T.Pv = T.Pv / 100;
                        T.Pvfile = T.Pvfile / 100;
                    }
                }

                // Only prices read from the file are converted, with the store's currency object
                // against _Monnaies, to TailleDecimal decimals. The *file copies keep the values
                // before conversion and become the second-currency prices in Enregistrement. Only
                // the sale price is then rounded with the import's rounding mode.
                if (_ForcerMonnaies)
                {
                    LMonnaies M = this.RetourMonnaiesMagasin(L.No_Magasin, Source);
                    if (PCFFile.Actif)
                    {
                        T.PCF = M.ToConvert(T.PCF, _Monnaies, _UserParams.Comportement.TailleDecimal);
                        T.PA_Reel = M.ToConvert(T.PA_Reel, _Monnaies, _UserParams.Comportement.TailleDecimal);
                    }
                    else if (PAReelFile.Actif)
                    {
                        T.PA_Reel = M.ToConvert(T.PA_Reel, _Monnaies, _UserParams.Comportement.TailleDecimal);
                    }
                    if (PVFile.Actif)
                    {
                        T.Pv = M.ToConvert(T.Pv, _Monnaies, _UserParams.Comportement.TailleDecimal);
                        T.Pv = Arrondi.Round(T.Pv, _UserParams.Comportement.TailleDecimal);
                    }
                }

                InfoChamp Qte = _InfoImportation[ChampDImportation.Qte];
                // Without a quantity column Qte stays 0, so the size is never added. The LigneRec
                // may then stay in _DicLignes with no sizes, and Enregistrement skips such lines.
                if (Qte.Actif)
                    T.Qte = Qte.ChampInt;

                if (T.Qte > 0)
                    L.Tailles.Add(Gencod, T);
                else
                    IExtracteur.Message(LoadPack.StringFormat("Il n'a pas de quantité pour le gencod ({0})", Gencod));
            }
            else
            {
                //Si file Contient des doublons sur le gencod
                InfoChamp Qte = _InfoImportation[ChampDImportation.Qte];
                // For a repeated barcode only the quantity is added; the prices of the first
                // occurrence are kept. The repeat is still reported as an error.
                if (Qte.Actif)
                    L.Tailles[Gencod].Qte += Qte.ChampInt;

                this.MessageErr(LoadPack.StringFormat("Seconde entrée pour le gencod ({0})", Gencod));
            }
        }

        /// <summary>
        /// Lecture des informations du gencod
        /// </summary>
        private void readGencode_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            // Resetting the context first means a query with no rows leaves null, which Import
            // treats as an unknown code. Each row overwrites the last, so the final row wins.
            Reader.ContextReturnData = null;
            while (SqlDataResult.DataReader.Read())
            {
                string No_Critmod = SqlDataResult.DataReader.GetString(0);
                string No_LibTaille = SqlDataResult.DataReader.GetString(1);

                string No_GroupeTaxe = SqlDataResult.DataReader.GetString(3);
                decimal Pa = 0;
                decimal Pv = 0;
                bool Pm = false;
                string Article = "";
                // A null article leaves the article as "" and the purchase price, sale price and
                // multi-currency flag at their defaults. The critmod, size and tax group are read
                // in every case.
                if (!SqlDataResult.DataReader.IsDBNull(2))
                {
                    Reader.CancelCheck();

                    Article = SqlDataResult.DataReader.GetString(2);
                    Pa = SqlDataResult.DataReader.GetDecimal(4);
                    Pm = SqlDataResult.DataReader.GetBoolean(6);
                    // The sale price comes from a left join and may be null. It is then kept at 0,
                    // which Import reads as having no database sale price.
                    if (!SqlDataResult.DataReader.IsDBNull(5))
                        Pv = SqlDataResult.DataReader.GetDecimal(5);
                }
                Reader.ContextReturnData = new object[] { No_Critmod, No_LibTaille, Article, No_GroupeTaxe, Pa, Pv, Pm };
            }
        }

        /// <summary>
        /// Initialise les données
        /// </summary>
        protected override void Init(ProgressTraitment Source)
        {
            // The progress display is set to one step covering the reading of the file.
            Source.Stats.ClearSteps();
            Source.Stats.AddStep(new ProgressStep(LoadPack.Translate("Importation des réceptions"), LoadPack.Translate("Traitement du fichier"), false));
            Source.Stats.Invalidate();

            this.IExtracteur.Message(LoadPack.Translate("Traitement des réceptions"));
            // Both dictionaries are created here, so Import and Enregistrement rely on Init having
            // run first.
            _DicLignes = new Dictionary<string, LigneRec>();
            _Taxes = new Dictionary<string, LTaxes>();

            // The supplier of the reference setting is looked up once. It goes on every movement
            // header.
            string requete = string.Format("SELECT no_fournisseur FROM param_referencier WHERE no_param_referencier = '{0}'", _No_Param_Referencier);
            _No_Fournisseur = this.IExtracteur.DonneeMoiLeNoDe(Source, requete);
        }

        /// <summary>
        /// Termine les travaux sur les données
        /// </summary>
        protected override void Fin(ProgressTraitment Source)
        {
            // When any error was counted, nothing is written and _ToBeContinue is cleared.
            if (CptError != 0)
            {
                _ToBeContinue = false;
                return;
            }
            // The data is written from here only when the extractor runs with its graphical flag
            // set.
            if (_IExtracteur.Graphique)
                Enregistrement(Source);
        }

        /// <summary>
        /// Ecrit les données dans la base de donnée
        /// </summary>
        public override void Enregistrement(ProgressTraitment Source)
        {
            // Nb counts the LigneRec entries that produce a movement line. It becomes the progress
            // total, and the write loop adds one per line written.
            int Nb = 0;
            InfoChamp MagasinPere = _InfoImportation[ChampDImportation.Magasin];
            InfoChamp ColFile = _InfoImportation[ChampDImportation.Collection];

            // _DicEM holds one header per store/collection/date/tag. _DicLEM groups the headers of
            // all stores that share a collection/date/tag, and each group is written as one batch.
            // _DicLTEM lists the lines of each header. _DicCrit groups lines by
            // collection/date/tag and then by critmod, so the lines are written one critmod at a
            // time.
            Dictionary<string, TEntMvt> _DicEM = new Dictionary<string, TEntMvt>();
            Dictionary<string, List<TEntMvt>> _DicLEM = new Dictionary<string, List<TEntMvt>>();
            Dictionary<TEntMvt, List<TLigMvt>> _DicLTEM = new Dictionary<TEntMvt, List<TLigMvt>>();
            Dictionary<string, Dictionary<string, List<TLigMvt>>> _DicCrit = new Dictionary<string, Dictionary<string, List<TLigMvt>>>();

            InfoTable DefEntMvt = _IExtracteur.InfoTables.ReturnObject("entmvt");
            DescriptionChamp ChampLib = DefEntMvt.Champs.ReturnObject("libelle");
            // When the file gives the real price, it is used as is and the header coefficient is
            // 1. Otherwise the real price is the catalogue price times _Coef_Pa.
            InfoChamp PAReelApresFrais = _InfoImportation[ChampDImportation.PA_Reel];
            string temp;
            foreach (LigneRec L in _DicLignes.Values)
            {
                #region  Creation du mouvement global
                if (L.Tailles.Count == 0)
                    continue;

                // The store is looked up again from its code for lines still without a usable
                // number. On failure the method returns before anything has been written, so the
                // whole file is dropped.
                if (!_AModifier(L.No_Magasin) && MagasinPere.Actif)
                {
                    L.No_Magasin = IExtracteur.DonneeMoiLeNoDe(Source, string.Format(_RMagasin, L.Magasin.Replace("'", "''"), _No_Param_Referencier));
                    if (!_AModifier(L.No_Magasin))
                    {
                        MessageErr(LoadPack.StringFormat("Le code magasin ({0}) n'est pas défini, le fichier est ignoré", L.Magasin.ToUpper()));
                        return;
                    }
                }

                // The same second lookup is done for the collection, with the same outcome on
                // failure.
                if (!_AModifier(L.No_Collection) && ColFile.Actif)
                {
                    L.No_Collection = IExtracteur.DonneeMoiLeNoDe(Source, string.Format(_RCollection, L.Collection.Replace("'", "''"), _No_Param_Referencier));
                    if (!_AModifier(L.No_Collection))
                    {
                        MessageErr(LoadPack.StringFormat("Le code collection ({0}) n'est pas défini, le fichier est ignoré", L.Collection.ToUpper()));
                        return;
                    }
                }

                // Taxes are loaded once per store and tax group, for the date of the bon, and
                // cached in _Taxes. The size details read them later with the same key.
                temp = string.Format("{0}-{1}", L.No_Magasin, L.No_Groupe_Taxe);
                if (!_Taxes.ContainsKey(temp))
                {
                    SQLDirectReader ReadTaxes = new SQLDirectReader(_IExtracteur.SqlConnection);
                    ReadTaxes.RawTraitement += new SQLDirectReader.RawTraitementEventHandler(readTaxes_RawTraitement);
                    ReadTaxes.Execute(Source, L.No_Groupe_Taxe, _DateBon.Date, L.No_Magasin);
                    LGroupe_Taxe tmp = (LGroupe_Taxe)ReadTaxes.ContextReturnData;
                    _Taxes.Add(temp, tmp.Taxes);
                }

                //Création des entêtes de mouvement
                temp = string.Format("{0}-{1}-{2:d}-{3}", L.No_Magasin, L.No_Collection, L.DateLiv, L.TagMvt);
                // The critmod is not part of this key, so all models of one
                // store/collection/date/tag share a header.
                TEntMvt E = null;
                if (!_DicEM.ContainsKey(temp))
                {
                    E = new TEntMvt();
                    E.No_Tarification = _UserParams.Comportement.TarificationDefaut;

                    if (!PAReelApresFrais.Actif)
                        E.Coef_Pa = _Coef_Pa;
                    else
                        E.Coef_Pa = 1;

                    E.Date_Ent = L.DateLiv;
                    E.Flag_Type = TypeMvt.LD;
                    E.No_Collection = L.No_Collection;
                    E.No_Fournisseur = _No_Fournisseur;
                    E.No_Magasin = L.No_Magasin;
                    E.Frais = _Frais;
                    E.Libelle = ALaBonneTaille(LoadPack.StringFormat("Importation du fichier {0}", new FileInfo(_FileName).Name), ChampLib);
                    // Headers are created with MAJ at -1. After all their lines are written, an
                    // update sets maj to 2.
                    E.MAJ = -1;
                    E.TagMvt = L.TagMvt;

                    // With forced currencies the header records the second currency. Its parity is
                    // the result of converting one unit, so a conversion giving 0.9 stores a
                    // parity of 0.9.
                    if (_ForcerMonnaies)
                    {
                        E.No_Double_Monnaie = this._Monnaies.No_Interne;
                        LMonnaies M = this.RetourMonnaiesMagasin(E.No_Magasin, Source);
                        E.Multi = true;
                        E.Parite = M.ToConvert(1m , _Monnaies, _UserParams.Comportement.TailleDecimal);
                    }

                    _DicEM.Add(temp, E);

                    //Création des listes d'entête de mouvement
                    temp = string.Format("{0}-{1:d}-{2}", L.No_Collection, L.DateLiv, L.TagMvt);
                    // This key has no store, so the headers of every store for the same
                    // collection/date/tag end up in one list and are sent together.
                    List<TEntMvt> tmp;
                    if (!_DicLEM.ContainsKey(temp))
                    {
                        tmp = new List<TEntMvt>();
                        tmp.Add(E);
                        _DicLEM.Add(temp, tmp);
                    }
                    else
                        _DicLEM[temp].Add(E);
                }
                else
                    E = _DicEM[temp];
                Nb++;
                #endregion

                #region Creation des lignes de mouvements globales

                // Each LigneRec gives exactly one movement line, carrying its critmod and
                // multi-currency flag.
                TLigMvt LM = new TLigMvt();

                SCritMod CM = new SCritMod();
                CM.Pm = L.Pm;
                CM.SetNo_Critmod(L.No_CritMod);
                CM.ForceNew();
                LM.SetCritMod(CM);

                if (!_DicLTEM.ContainsKey(E))
                {
                    List<TLigMvt> tmp = new List<TLigMvt>();
                    tmp.Add(LM);
                    _DicLTEM.Add(E, tmp);
                }
                else
                    _DicLTEM[E].Add(LM);

                //Création des dictionnaires de crit/mod
                temp = string.Format("{0}-{1:d}-{2}", L.No_Collection, L.DateLiv, L.TagMvt);
                Dictionary<string, List<TLigMvt>> dicCrit = null;
                // Per collection/date/tag, lines are grouped again by critmod. The lines of one
                // model across all stores share one list and are written in the same batch.
                if (!_DicCrit.ContainsKey(temp))
                {
                    dicCrit = new Dictionary<string, List<TLigMvt>>();
                    _DicCrit.Add(temp, dicCrit);
                }
                else
                    dicCrit = _DicCrit[temp];

                //Création des listes de ligne de mouvements regroupant les crit/mod similaires
                temp = string.Format("{0}-{1}-{2:d}-{3}", L.No_CritMod, L.No_Collection, L.DateLiv, L.TagMvt);
                if (!dicCrit.ContainsKey(temp))
                {
                    List<TLigMvt> tmp = new List<TLigMvt>();
                    tmp.Add(LM);
                    dicCrit.Add(temp, tmp);
                }
                else
                    dicCrit[temp].Add(LM);

                #endregion

                #region Creation des tailles de mouvements

                //Création des liste de ligne de mouvements, par regroupement de crit/mod des lignes
                temp = string.Format("{0}-{1}", L.No_Magasin, L.No_Groupe_Taxe);
                // Size details are merged by size number. Barcodes A and B that are both size 38,
                // with quantities 2 and 3, make one detail with Qt_Liv 5 and the prices of
                // whichever barcode is met first.
                Dictionary<string, TDetMvt> dicCritMod = new Dictionary<string, TDetMvt>();
                
                foreach (structureTaille T in L.Tailles.Values)
                {
                    
                    string tmp = string.Format("{0}", T.No_LibTaille);
                    if (dicCritMod.ContainsKey(tmp))
                        dicCritMod[tmp].Qt_Liv += T.Qte;
                    else
                    {
                        TDetMvt det = new TDetMvt();
                        dicCritMod.Add(tmp, det);
                        // An existing article is referenced by its number. Otherwise a new article
                        // is built for this critmod, size and store, with the purchase prices and
                        // a sale price in the default tarification.
                        if (T.No_Article != "")
                        {
                            det.No_Article = T.No_Article;
                            det.Qt_Liv += T.Qte;
                        }
                        else
                        {
                            RArticle A = new RArticle();
                            A.No_Critmod = L.No_CritMod;
                            A.No_LibTaille = T.No_LibTaille;
                            A.No_Magasin = L.No_Magasin;
                            // With no real-price column, a catalogue price of 10 and a coefficient
                            // of 2 give a purchase price of 20.
                            if (PAReelApresFrais.Actif)
                                A.PA = T.PA_Reel;
                            else
                                A.PA = T.PCF * _Coef_Pa;
                            A.PA_HC = T.PCF;

                            TPrix_Tarification P = new TPrix_Tarification();
                            P.PV = T.Pv;
                            P.No_Tarification = _UserParams.Comportement.TarificationDefaut;
                            A.PrixTarifications.Add(P);

                            det.SetArticle(A);
                            det.Qt_Liv += T.Qte;
                        }
                        det.No_LibTaille = T.No_LibTaille;
                        if (PAReelApresFrais.Actif)
                            det.PA = T.PA_Reel;
                        else
                            det.PA = T.PCF * _Coef_Pa;
                        det.PA_HC = T.PCF;
                        det.PV = T.Pv;
                        // This key was loaded into _Taxes earlier in this iteration, so the lookup
                        // finds it.
                        det.SetTaxes(_Taxes[temp]);

                        // The second-currency prices come from the *file copies kept before
                        // conversion. The coefficient is applied the same way as for the main
                        // prices, and they are stored both on the detail and in a TPaMonnaies
                        // record.
                        if (_ForcerMonnaies)
                        {
                            if (PAReelApresFrais.Actif)
                                det.PA2 = T.PA_Reelfile;
                            else
                                det.PA2 = T.PCFfile * _Coef_Pa;
                            det.PA_HC2 = T.PCFfile;
                            det.PV2 = T.Pvfile;
                            TPaMonnaies tPa = new TPaMonnaies();
                            tPa.No_Article = det.No_Article;
                            tPa.No_Monnaies = _Monnaies.No_Interne;
                            tPa.Pa_HC = det.PA_HC2;
                            tPa.PaModif = det.PA_HC2;
                            tPa.PA = det.PA2;

                            det.PaMonnaies = tPa;

                        }
                        LM.DetMvts.Add(det);

                    }
                }
                #endregion
            }

            // The progress display switches to the writing step, with Nb as the total.
            Source.Stats.ClearSteps();
            Source.Stats.AddStep(new ProgressStep(LoadPack.Translate("Importation des réceptions"), LoadPack.Translate("Ecriture dans la base"), true));
            Source.Stats.ChangeToStep(0, Nb);
            Source.Stats.Invalidate();

            TEntMvts EMs;
            Instructions wEMs;
            NoReturns nrEMs;
            string NoISelect;
            SQLDirectReader getInterne;

            // Each list holds the headers of one collection/date/tag, one per store. They are
            // written together, and the internal number returned for the first entmvt is used to
            // read back every header with the same entmulti.
            foreach (List<TEntMvt> Liste in _DicLEM.Values)
            {
                EMs = new TEntMvts();
                foreach (TEntMvt EM in Liste)
                    EMs.Add(EM);
                wEMs = EMs.InstructionWrite();
                nrEMs = _IExtracteur.SendToReplicateur(Source, wEMs);
                NoISelect = nrEMs.ReturnNo_Interne("entmvt");

                getInterne = new SQLDirectReader(_IExtracteur.SqlConnection, string.Format(
                        "SELECT DISTINCT e.no_magasin, e.no_entmvt, e.entmulti, e.code_ent, e.no_collection " +
                        "FROM entmvt AS e WHERE e.entmulti IN(SELECT entmulti FROM entmvt WHERE no_entmvt = '{0}')", NoISelect));
                getInterne.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(readent_DatasTraitment);
                getInterne.Execute(Source);
                // The map goes from store number to entmvt number. It fits because a list holds
                // only one header per store.
                Dictionary<string, string> dicNoInterne = (Dictionary<string, string>)((object[])getInterne.ContextReturnDatas)[0];
                string Entmulti = (string)((object[])getInterne.ContextReturnDatas)[1];

                foreach (TEntMvt EM in Liste)
                {
                    // The database numbers are copied onto each header and its lines, so the lines
                    // can be matched to their headers below.
                    string NoInterne = dicNoInterne[EM.No_Magasin];
                    EM.SetNoInterne(NoInterne);
                    EM.Entmulti = Entmulti;

                    foreach (TLigMvt LM in _DicLTEM[EM])
                        LM.No_Entmvt = NoInterne;
                }

                EMs.ForceNew();
                // All headers of the list share collection, date and tag, and Date_Ent is the
                // delivery date, so this key is the one used for _DicCrit.
                temp = string.Format("{0}-{1:d}-{2}", EMs[0].No_Collection, EMs[0].Date_Ent, EMs[0].TagMvt);
                foreach (List<TLigMvt> List_CritMod in _DicCrit[temp].Values)
                {
                    // Each line is attached to its own header through its entmvt number. Only this
                    // critmod's lines are written, and the headers are cleared again before the
                    // next critmod.
                    foreach (TLigMvt LM in List_CritMod)
                    {
                        TEntMvt EntMvt = EMs.RetClassWrite(LM.No_Entmvt);
                        EntMvt.LigMvts.Add(LM);
                        Source.Stats.CurrentNbMade += 1;
                    }
                    wEMs = EMs.InstructionWrite();
                    nrEMs = _IExtracteur.SendToReplicateur(Source, wEMs);

                    foreach (TEntMvt EntMvt in EMs)
                        EntMvt.LigMvts.Clear();

                    EMs.ForceNew();
                }


                //On initie le controle de l'enregistrement du mouvement
                wEMs = new Instructions();
                // Once every line is written, each header's maj is set to 2 and a control-file
                // instruction is added. All of this goes out in a single send.
                foreach (TEntMvt EntMvt in EMs)
                {
                    InstUpdateNoInterne UpMaj = new InstUpdateNoInterne("entmvt", new Field[] { new Field("maj", 2) }, EntMvt.No_Interne);
                    wEMs.Add(UpMaj);
                }

                wEMs.Add(AddControlFile());
                nrEMs = _IExtracteur.SendToReplicateur(Source, wEMs);
            }
        }

        /// <summary>
        /// Retourne les informations de taxes du document
        /// </summary>
        private void readTaxes_RawTraitement(SQLDirectReader Reader)
        {
            // The context array holds the tax group, date and store in the order passed to Execute
            // in Enregistrement.
            Reader.ContextReturnData = LGroupe_Taxe.CreateOnGroupe_Taxe(
                        (string)((object[])Reader.ContextDatas)[0],
                        (DateTime)((object[])Reader.ContextDatas)[1],
                        (string)((object[])Reader.ContextDatas)[2], Reader);
        }

        /// <summary>
        /// Retour des information apès création des entetes de mouvements
        /// </summary>
        private void readent_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            Dictionary<string, string> dicNoInterne = new Dictionary<string, string>();
            string Entmulti = "";
            // Every row shares the entmulti of the header asked for, so keeping the last one is
            // enough. Each row adds its store and entmvt number to the map and reports the created
            // bon with its formatted code and collection.
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                Entmulti = SqlDataResult.DataReader.GetString(2);
                dicNoInterne.Add(SqlDataResult.DataReader.GetString(0), SqlDataResult.DataReader.GetString(1));
                IExtracteur.Message(LoadResources.LoadPack.StringFormat("Création du bon de réception N° {0} de la collection [(COL {1})]", 
                                                        ProcedureFormatage.PCode(_UserParams, SqlDataResult.DataReader.GetInt64(3)), SqlDataResult.DataReader.GetString(4)));
            }
            // Import-side callers read index 0 as the store map and index 1 as the entmulti.
            Reader.ContextReturnData = new object[] { dicNoInterne, Entmulti };
        }
        #endregion
    }
}
