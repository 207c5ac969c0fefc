/*
 * Imports a file of receipts against purchase orders and turns it into stock-receipt movements
 * written through the replicator. Init resets the progress display, creates the grouping
 * dictionaries and reads the supplier number, so it must run before Import. Import is given one
 * file line at a time. For each line it resolves the store, the order and movement tags, the
 * article (by barcode or by model) through SQL, the collection and the delivery date. It then
 * files the size and its prices and quantity under a group in _DicLignes. Fin stops the job when
 * errors were counted, and otherwise, in graphical mode, calls Enregistrement. Enregistrement
 * builds headers, lines and details, spreads quantities over the open order lines, and writes them
 * in stages. The SQL reader callbacks pass their results back through ContextReturnData.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using RepCommon;
using TemplateObjet;
using GestionBase;
using GestionBase.ClassWrite;
using RepGestionBase;
using RepGestionBase.Replication;
using RepGestionSQL;
using System.Data.SqlClient;
using mellaNia.Common;
using mellaNia.Utilitaire;
using LoadResources;

namespace mellaNia.Importateur
{
    /// <summary>
    /// Importation des réceptions sur commandes
    /// </summary>
    public class IRecCde : Extracteur
    {
        /// <summary>
        /// Groups of input lines, keyed (see Import) by store, collection, critmod, delivery date,
        /// order tag and movement tag; each group accumulates its sizes by barcode.
        /// </summary>
        Dictionary<string, LigneRec> _DicLignes;
        /// <summary>
        /// Cache of tax lists keyed "store-taxgroup", filled once per key in Enregistrement and
        /// read again when taxes are set on each detail.
        /// </summary>
        Dictionary<string, LTaxes> _Taxes;
        /// <summary>
        /// Supplier number read in Init from param_referencier and copied onto every movement
        /// header.
        /// </summary>
        string _No_Fournisseur = "";
        string _No_Magasin = "";
        /// <summary>
        /// Default delivery date when the DateLiv field is inactive; also the date used to look up
        /// taxes.
        /// </summary>
        DateTime _DateBon = DateTime.MinValue;
        /// <summary>
        /// Multiplier applied to PCF to get the purchase price when the PA_Reel field is inactive;
        /// the header coefficient is then this value, otherwise 1.
        /// </summary>
        decimal _Coef_Pa = 1;
        string _No_Marque = "";
        /// <summary>
        /// Copied unchanged into the Frais of every movement header.
        /// </summary>
        decimal _Frais;
        /// <summary>
        /// Built from the selected brand; supplies the WHERE clause for the lookup by model.
        /// </summary>
        RModele _RModele;

        /// <summary>
        /// One group of input lines. No_* fields hold internal numbers. Magasin and Collection hold
        /// the raw codes returned by _CalculNo, which Enregistrement uses to retry the lookup.
        /// </summary>
        class LigneRec
        {
            /// <summary>
            /// Taken from critmod.pm for the article found and copied onto each RLigMvt built from
            /// this group.
            /// </summary>
            public bool Pm = false;
            public DateTime DateLiv = DateTime.MinValue;
            public string No_EntCde = "";
            public string No_CritMod = "";
            public string No_Magasin = "";
            public string No_Collection = "";
            public string No_Groupe_Taxe = "";
            /// <summary>
            /// Keyed by barcode; a size is stored only when its first occurrence carries a quantity
            /// above zero.
            /// </summary>
            public Dictionary<string, structureTaille> Tailles = new Dictionary<string, structureTaille>();
            public string Magasin = "";
            public string Collection = "";
            /// <summary>
            /// Lowercased and cut to the entcde.tag column width in Import; part of both grouping
            /// keys and used to find the order in Enregistrement.
            /// </summary>
            public string TagCde = "";
            public string TagMvt = "";
        }

        /// <summary>
        /// Prices and quantity for one size. The plain fields may be converted into the store
        /// currency. The *file fields keep the file values after the optional division by 100, and
        /// feed the second-currency fields.
        /// </summary>
        class structureTaille
        {
            public decimal PCF;
            public decimal PA_Reel;
            public decimal Pv;
            public decimal PARevient;
            /// <summary>
            /// Consumed during Enregistrement: it is reduced as quantity is handed to order lines
            /// and ends at zero once fully placed.
            /// </summary>
            public int Qte;
            public decimal PCFfile;
            public decimal Pvfile;
            public decimal PA_Reelfile;
            public string No_Article = "";
            public string No_LibTaille = "";
            public string Gencod = "";
        }

        /// <summary>
        /// Quantity still open on one order detail (ordered minus delivered minus cancelled), keyed
        /// by size label in readdetail_DatasTraitment.
        /// </summary>
        class CdeArt
        {
            public int Qte;
            public string No_DetCde = "";
            public string No_LibTaille = "";
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="IExtracteur">Référence pour envoyer les requêtes</param>
        /// <param name="UserParams">Référence sur les paramètres utilisateurs</param>
        /// <param name="OptionImp">Options d'importation</param>
        /// <param name="No_Param_Referencier">N° du paramètre d'importation</param>
        /// <param name="No_Collection">No de la collection</param>
        /// <param name="No_Marque">No_Marque sélectionnée</param>
        /// <param name="No_Magasin">No_Magasin sélectionnée</param>
        /// <param name="DateBon">Date du bon</param>
        /// <param name="Coef_Pa">Coefficient entre le PA et le PA réel</param>
        /// <param name="Frais">Frais d'approche</param>
        /// <param name="ForcerMonnaies">Cocher les cases dans le fichier et prendre les monnaies inscrites dans l'interface</param>
        /// <param name="No_Monnaies">Monnaie à forcé dans le fichier</param>
        public IRecCde(IExtracteur IExtracteur, TemplateObjet.ParamsControl.ParamsValues UserParams, OptionImp OptionImp, string No_Param_Referencier, string No_Collection, 
            string No_Marque, string No_Magasin, DateTime DateBon, decimal Coef_Pa, decimal Frais, 
            bool ForcerMonnaies, string No_Monnaies)
            :
            base(IExtracteur, UserParams, OptionImp, No_Param_Referencier, No_Collection, ForcerMonnaies, No_Monnaies)
        {
            _No_Magasin = No_Magasin;
            _DateBon = DateBon;
            _Coef_Pa = Coef_Pa;
            _Frais = Frais;
            _No_Marque = No_Marque;
            // Model lookup helper bound to this importer and the chosen brand; used only when the
            // RechercheModele option is on.
            _RModele = new RModele(this, No_Marque);
        }


        /// <summary>
        /// Tells the base importer that this is the receipt-on-order import.
        /// </summary>
        public override TImp TypeImport
        {
            get
            {
                return TImp.RecCde;
            }
        }

        /// <summary>
        /// Handles one file line. The store is resolved first because both article queries filter
        /// on it. Two cases stop early without storing anything: an unknown store, or no row found
        /// for the code or model.
        /// </summary>
        protected override void Import(ProgressTraitment Source, int Cpt, string Ligne)
        {
            // Rounding rule, used only to round the converted sale price when currencies are
            // forced.
            TemplateObjet.ParamsControl.TypeParametre.Arrondi Arrondi = (TemplateObjet.ParamsControl.TypeParametre.Arrondi)_InfoImportation[OptionImportion.TypeArrondi].Donnee;

            LigneRec Rec = new LigneRec();
            string Key = "";
            string Key2 = null;
            // Barcode read from the line; the model lookup may rewrite it through its ref
            // parameter, and it then serves as the key of the size.
            string Gencode = Gencod(Ligne);

            //--> Magasin
            InfoTable table = _IExtracteur.InfoTables.ReturnObject("ref_magasin");
            InfoTable table2 = _IExtracteur.InfoTables.ReturnObject("ref_collection");
            DescriptionChamp ChampMag = table.Champs.ReturnObject("code_magasin");
            DescriptionChamp ChampCol = table2.Champs.ReturnObject("code_collection");

            // With the Magasin field active, the code from the file is cut to the code_magasin
            // width and turned into an internal number by _CalculNo; otherwise the store chosen in
            // the constructor is used.
            InfoChamp Champ = _InfoImportation[ChampDImportation.Magasin];
            if (Champ.Actif)
            {
                Rec.No_Magasin = _CalculNo(Source, ALaBonneTaille(Champ.Champ, ChampMag), _ErrMagasin, _RMagasin, ref _OpenMagasin, ref Rec.Magasin, "ref_magasin", "code_magasin",
                   LoadPack.Translate("Le code magasin ({0}) n'est pas défini"), ref Key);
                // An empty number means the store code is unknown: whatever is queued in
                // _Instructions is sent to the replicator and cleared before the line is
                // abandoned.
                if (Rec.No_Magasin == "")
                {
                    _IExtracteur.SendToReplicateur(Source, _Instructions);
                    _Instructions.Clear();
                    return;
                }
            }
            else
            {
                Rec.No_Magasin = _No_Magasin;
            }

            //--> No_EntCde
            Champ = _InfoImportation[ChampDImportation.EnteteCde];
            // Order tag from the file; lowercasing before truncation keeps the grouping keys and
            // the later entcde tag lookup in the same form.
            if (Champ.Actif)
            {
                InfoTable i = _IExtracteur.InfoTables.ReturnObject("entcde");
                DescriptionChamp tag = i.Champs.ReturnObject("tag");

                Rec.TagCde = ALaBonneTaille(Champ.Champ.ToLower(), tag);
            }

            Champ = _InfoImportation[ChampDImportation.EnteteMvt];
            if (Champ.Actif)
            {
                InfoTable i = _IExtracteur.InfoTables.ReturnObject("entmvt");
                DescriptionChamp tag = i.Champs.ReturnObject("tag");

                Rec.TagMvt = ALaBonneTaille(Champ.Champ.ToLower(), tag);
            }

            //--> Detail d'article
            string Requete = "";
            // Two lookup modes. By model, articles of the store are matched with the RModele
            // clause. By barcode, code and critcode give critmod and size, and the article is
            // joined only if it exists in this store.
            if (_InfoImportation[OptionImportion.RechercheModele].TBool == TBool.True)
            {
                // The columns are in the order that readGencode_DatasTraitment reads them:
                // critmod, size label, article, tax group, pa_hc, pv, pm. Placeholder 1 is the
                // default tariff, so pv is the price in that tariff.
                Requete = string.Format("SELECT a.no_critmod, a.no_libtaille, a.no_article, m.no_groupe_taxe, a.pa_hc, p.pv, cm.pm " +
                    "FROM article AS a LEFT JOIN critmod AS cm ON(cm.no_critmod = a.no_critmod) LEFT JOIN modele AS m ON(m.no_modele = cm.no_modele) " +
                    "LEFT JOIN prix_tarification AS p ON(p.no_article = a.no_article AND p.no_tarification = '{1}') " +
                    "LEFT JOIN libtaille AS lt ON(lt.no_libtaille = a.no_libtaille) " +
                    "LEFT JOIN niveau1 AS n1 ON(cm.no_niveau1 = n1.no_niveau1) " +
                    "LEFT JOIN niveau2 AS n2 ON(cm.no_niveau2 = n2.no_niveau2) " +
                    "LEFT JOIN niveau3 AS n3 ON(cm.no_niveau3 = n3.no_niveau3) " +
                    "LEFT JOIN niveau4 AS n4 ON(cm.no_niveau4 = n4.no_niveau4) " +
                    "WHERE a.no_magasin = '{0}' AND {2}",
                    Rec.No_Magasin.Replace("'", "''"), _UserParams.Comportement.TarificationDefaut, _RModele.RetourWhere(Source, Cpt, Ligne, ref Gencode));
            }
            else
            {
                // Because the article is a LEFT JOIN restricted to the store, a known barcode with
                // no article in this store still returns a row with a null no_article;
                // Enregistrement then creates the article.
                Requete = string.Format("SELECT cc.no_critmod, cc.no_libtaille, a.no_article, m.no_groupe_taxe, a.pa_hc, p.pv, cm.pm FROM code AS c " +
                    "LEFT JOIN critcode AS cc ON(cc.no_code = c.no_code) " +
                    "LEFT JOIN article AS a ON(a.no_critmod = cc.no_critmod AND a.no_libtaille = cc.no_libtaille AND a.no_magasin = '{0}') " +
                    "LEFT JOIN critmod AS cm ON(cm.no_critmod = cc.no_critmod) LEFT JOIN modele AS m ON(m.no_modele = cm.no_modele) " +
                    "LEFT JOIN prix_tarification AS p ON(p.no_article = a.no_article AND p.no_tarification = '{1}') " +
                    "WHERE c.code = '{2}' AND {3}",
                    Rec.No_Magasin.Replace("'", "''"), _UserParams.Comportement.TarificationDefaut, Gencode.Replace("'", "''"), ConditionCode.RetourWhereArticle("c"));
            }

            // The callback keeps only the last row read; a null result means the query returned no
            // row.
            SQLDirectReader SqlReader = new SQLDirectReader(_IExtracteur.SqlConnection, Requete);
            SqlReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(readGencode_DatasTraitment);
            SqlReader.Execute(Source);

            // The message shows only the part of the code before its first '-'.
            if (SqlReader.ContextReturnData == null)
            {
                MessageErr(LoadPack.StringFormat("Le code ou le modèle ({0}) n'existe pas dans la base", Gencode.Split('-')[0]));
                return;
            }

            // The positions match the order of the array built in readGencode_DatasTraitment.
            Rec.No_CritMod = (string)SqlReader.ContextReturnDatas[0];
            Rec.No_Groupe_Taxe = (string)SqlReader.ContextReturnDatas[3];
            Rec.Pm = (bool)SqlReader.ContextReturnDatas[6];

            // The collection uses its own ref key so the store key above is not disturbed; without
            // the field, the constructor's collection is used.
            Champ = _InfoImportation[ChampDImportation.Collection];
            if (Champ.Actif)
            {
                Rec.No_Collection = _CalculNo(Source, ALaBonneTaille(Champ.Champ, ChampCol), _ErrCollection, _RCollection, ref _OpenCollection, ref Rec.Collection, "ref_collection", "code_collection",
                   LoadPack.Translate("Le code collection ({0}) n'est pas défini"), ref Key2);
            }
            else
            {
                Rec.No_Collection = _No_Collection;
            }

            // A date that fails to parse is reported but does not stop the line; DateLiv then
            // keeps DateTime.MinValue.
            Champ = _InfoImportation[ChampDImportation.DateLiv];
            if (Champ.Actif)
            {
                try
                {
                    Rec.DateLiv = DeFormatDate(Champ.Champ, OptionImportion.TypeDate);
                }
                catch
                {
                    MessageErr(LoadPack.StringFormat("Erreur de format de date ({0})", Champ.Champ));
                }
            }
            else
            {
                Rec.DateLiv = _DateBon;
            }

            // Example: store M1, collection C1, critmod K, empty tags give "'M1-C1-K-<short
            // date>--". The {3:d} format follows the current culture. Lines for the same model,
            // store, collection, date and tags therefore merge into one group.
            Key = string.Format("'{0}-{1}-{2}-{3:d}-{4}-{5}", Rec.No_Magasin, Rec.No_Collection, Rec.No_CritMod, Rec.DateLiv, Rec.TagCde, Rec.TagMvt);

            if (!_DicLignes.ContainsKey(Key))
            {
                _DicLignes.Add(Key, Rec);
            }
            else
            {
                // For an existing group, the LigneRec just built is dropped and the stored one is
                // used; its raw codes come from the first line of the group.
                Rec = _DicLignes[Key];
            }

            structureTaille Taille;
            // The first occurrence of a barcode in a group sets prices and quantity; a repeat only
            // adds quantity and is reported as an error.
            if (!Rec.Tailles.ContainsKey(Gencode))
            {
                Taille = new structureTaille();
                Taille.No_Article = (string)SqlReader.ContextReturnDatas[2];
                Taille.No_LibTaille = (string)SqlReader.ContextReturnDatas[1];

                // With the PA field active, PCF and PA_Reel both take the file price. Otherwise an
                // existing article supplies pa_hc when it is not zero. With neither, an error is
                // reported and the prices stay at zero.
                InfoChamp ChampPA = _InfoImportation[ChampDImportation.PA];
                if (ChampPA.Actif)
                {
                    Taille.PCF = ChampPA.ChampNumeric;
                    Taille.PCFfile = ChampPA.ChampNumeric;

                    //le PA réel prend le même prix que le PCF par défaut
                    Taille.PA_Reel = ChampPA.ChampNumeric;
                    Taille.PA_Reelfile = ChampPA.ChampNumeric;
                }
                else if (Taille.No_Article != "")
                {
                    if ((decimal)SqlReader.ContextReturnDatas[4] != 0)
                    {
                        Taille.PCF = (decimal)SqlReader.ContextReturnDatas[4];

                        //le PA réel prend le même prix que le PCF par défaut, si l'entrée pour les monnaies n'est pas prise en compte
                        Taille.PA_Reel = (decimal)SqlReader.ContextReturnDatas[4];
                    }

                    // _ForcerMonnaies is an instance field, so once any price comes from the
                    // database, currency forcing is off for every later line and for the headers
                    // written in Enregistrement.
                    _ForcerMonnaies = false;
                }
                else
                {
                    MessageErr(LoadPack.StringFormat("Il n'a pas de prix d'achat catalogue dans le magasin ([(MAG {0})]) pour le gencod({0})", Gencode, Rec.No_Magasin));
                }

                // A PA_Reel field overrides the PA_Reel just copied from PA; both the plain and
                // the file value are replaced.
                InfoChamp ChampPA_Reel = _InfoImportation[ChampDImportation.PA_Reel];
                if (ChampPA_Reel.Actif)
                {
                    Taille.PA_Reel = ChampPA_Reel.ChampNumeric;
                    Taille.PA_Reelfile = ChampPA_Reel.ChampNumeric;
                }
                else if (Taille.No_Article != "")
                {
                    if ((decimal)SqlReader.ContextReturnDatas[4] != 0)
                    {
                        Taille.PA_Reel = (decimal)SqlReader.ContextReturnDatas[4];
                    }

                    _ForcerMonnaies = false;
                }
                else
                {
                    MessageErr(LoadPack.StringFormat("Il n'a pas de prix d'achat réel dans le magasin ([(MAG {0})]) pour le gencod({0})", Gencode, Rec.No_Magasin));
                }

                // Sale price from the file when its field is active; otherwise from the article's
                // default-tariff price when that is not zero.
                InfoChamp ChampPV = _InfoImportation[ChampDImportation.PV];

                if (ChampPV.Actif)
                {
                    Taille.Pv = ChampPV.ChampNumeric;
                    Taille.Pvfile = ChampPV.ChampNumeric;
                }
                else if (Taille.No_Article != "")
                {
                    if ((decimal)SqlReader.ContextReturnDatas[5] != 0)
                    {
                        Taille.Pv = (decimal)SqlReader.ContextReturnDatas[5];
                    }

                    _ForcerMonnaies = false;
                }
                else
                {
                    MessageErr(LoadPack.StringFormat("Il n'a pas de prix de vente dans le magasin ([(MAG {0})]) pour le gencod({0})", Gencode, Rec.No_Magasin));
                }

                // When TypeDePrix is true, file prices are read as hundredths: 1250 becomes 12.50.
                // Only values that came from the file are divided; PA_Reel is divided once even if
                // both PA and PA_Reel fields are active.
                if ((TBool)_InfoImportation[OptionImportion.TypeDePrix].Donnee == TBool.True)
                {
                    if (ChampPA.Actif)
                    {
                        Taille.PCF /= 100;
                        Taille.PCFfile /= 100;
                        Taille.PA_Reel /= 100;
                        Taille.PA_Reelfile /= 100;
                    }
                    else if (ChampPA_Reel.Actif)
                    {
                        Taille.PA_Reel /= 100;
                        Taille.PA_Reelfile /= 100;
                    }

                    if (ChampPV.Actif)
                    {
                        Taille.Pv /= 100;
                        Taille.Pvfile /= 100;
                    }
                }

                // Only file prices are converted from _Monnaies into the store's currency; the
                // *file copies keep the unconverted values for the second-currency fields.
                if (_ForcerMonnaies)
                {
                    LMonnaies LMonnaies = RetourMonnaiesMagasin(Rec.No_Magasin, Source);
                    if (ChampPA.Actif)
                    {
                        Taille.PCF = LMonnaies.ToConvert(Taille.PCF, _Monnaies, _UserParams.Comportement.TailleDecimal);
                        //le PA réel recalcule avec le convert
                        Taille.PA_Reel = LMonnaies.ToConvert(Taille.PA_Reel, _Monnaies, _UserParams.Comportement.TailleDecimal);
                    }
                    else if (ChampPA_Reel.Actif)
                    {
                        Taille.PA_Reel = LMonnaies.ToConvert(Taille.PA_Reel, _Monnaies, _UserParams.Comportement.TailleDecimal);
                    }

                    if (ChampPV.Actif)
                    {
                        // The converted sale price is rounded by the import's rounding rule at the
                        // configured number of decimals.
                        Taille.Pv = Arrondi.Round(LMonnaies.ToConvert(Taille.Pv, _Monnaies, _UserParams.Comportement.TailleDecimal), _UserParams.Comportement.TailleDecimal);
                    }
                }

                // Without an active Qte field the quantity stays 0, and the size is not kept.
                Champ = _InfoImportation[ChampDImportation.Qte];
                if (Champ.Actif)
                {
                    Taille.Qte = Champ.ChampInt;
                }

                // A size with no positive quantity is not stored, so a later line with the same
                // barcode is treated as a first occurrence again.
                if (Taille.Qte > 0)
                {
                    Rec.Tailles.Add(Gencode, Taille);
                }
                else
                {
                    IExtracteur.Message(LoadPack.StringFormat("Il n'a pas de quantité pour le gencod ({0})", Gencode));
                }
            }
            else
            {
                // A repeated barcode adds its quantity to the stored size; the prices of the first
                // occurrence are kept.
                Champ = _InfoImportation[ChampDImportation.Qte];
                if (Champ.Actif)
                {
                    Rec.Tailles[Gencode].Qte += Champ.ChampInt;
                }
                MessageErr(LoadPack.StringFormat("Seconde entrée pour le gencod ({0})", Gencode));
            }
        }

        /// <summary>
        /// Reads every row and keeps the last one as {critmod, size label, article, tax group,
        /// PA_HC, PV, PM}. Without an article, it returns "" with zero prices and false. Example: a
        /// known barcode with no article in the store gives {critmod, label, "", group, 0, 0,
        /// false}.
        /// </summary>
        void readGencode_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            // Reset first so that a query with no rows leaves null, which Import treats as "not
            // found".
            Reader.ContextReturnData = null;
            while (SqlDataResult.DataReader.Read())
            {
                // Checked on every row so a user cancellation stops the read.
                Reader.CancelCheck();
                string No_Critmod = SqlDataResult.DataReader.GetString(0);
                string lib_taille = SqlDataResult.DataReader.GetString(1);
                string No_Groupe_Taxe = SqlDataResult.DataReader.GetString(3);
                decimal PA_HC = 0;
                decimal Pv = 0;
                bool PM = false;
                string No_Article = "";
                // The price and PM columns are read only when an article exists; the price in the
                // tariff may still be missing and then stays 0.
                if(!SqlDataResult.DataReader.IsDBNull(2))
                {
                    No_Article = SqlDataResult.DataReader.GetString(2);
                    PA_HC = SqlDataResult.DataReader.GetDecimal(4);
                    PM = SqlDataResult.DataReader.GetBoolean(6);
                    if(!SqlDataResult.DataReader.IsDBNull(5))
                {
                    Pv = SqlDataResult.DataReader.GetDecimal(5);
                }
                }

                Reader.ContextReturnData = new object[] { No_Critmod, lib_taille, No_Article, No_Groupe_Taxe, PA_HC, Pv, PM };
            }
        }

        /// <summary>
        /// Resets the progress display to a single file-processing step and recreates both
        /// dictionaries, so each run starts with no groups and no cached taxes.
        /// </summary>
        protected override void Init(ProgressTraitment Source)
        {
            Source.Stats.ClearSteps();
            Source.Stats.AddStep(new ProgressStep(LoadPack.Translate("Importation des réceptions sur commandes"), LoadPack.Translate("Traitement du fichier"), false));
            Source.Stats.Invalidate();

            IExtracteur.Message(LoadPack.Translate("Traitement des réceptions sur commandes"));
            
            _DicLignes = new Dictionary<string, LigneRec>();
            _Taxes = new Dictionary<string, LTaxes>();

            // The supplier linked to the import parameter; it becomes the supplier of every header
            // created.
            _No_Fournisseur = IExtracteur.DonneeMoiLeNoDe(Source, string.Format("SELECT no_fournisseur FROM param_referencier WHERE no_param_referencier = '{0}'", _No_Param_Referencier));
        }

        /// <summary>
        /// Runs after the file is read. Any counted error cancels the rest of the job and nothing
        /// is written; without a graphical interface, Enregistrement is not called from here.
        /// </summary>
        protected override void Fin(ProgressTraitment Source)
        {
            if (CptError != 0)
            {
                _ToBeContinue = false;
                return;
            }
            
            if (_IExtracteur.Graphique)
            {
                Enregistrement(Source);
            }
        }

        /// <summary>
        /// Builds the movements in two phases. First, each group gets its tax list, a header per
        /// store, collection, date and tags, and lines split over the open order lines. Then, for
        /// each set of headers sharing collection, date and tags, the headers are sent, their
        /// numbers read back and the lines sent in batches. Finally the headers are marked maj 2.
        /// </summary>
        public override void Enregistrement(ProgressTraitment Source)
        {
            int Cpt = 0;
            InfoChamp Champ = _InfoImportation[ChampDImportation.Magasin];
            InfoChamp Champ2 = _InfoImportation[ChampDImportation.Collection];

            // Header per store, collection, date and tags.
            Dictionary<string, REntMvt> DicREntMvts = new Dictionary<string, REntMvt>();
            // Headers sharing collection, date and tags but for different stores, written together
            // as one multi-store set.
            Dictionary<string, List<REntMvt>> DicREntMvtsMulti = new Dictionary<string, List<REntMvt>>();
            // Lines attached to each header object.
            Dictionary<REntMvt, List<RLigMvt>> DicRLigMvts = new Dictionary<REntMvt, List<RLigMvt>>();
            // Lines per collection, date and tags, then per critmod, collection, order line, date
            // and order tag; each inner list is written as one batch.
            Dictionary<string, Dictionary<string, List<RLigMvt>>> DicRLigMvtsMulti = new Dictionary<string, Dictionary<string, List<RLigMvt>>>();

            InfoTable TableEntMvt = _IExtracteur.InfoTables.ReturnObject("entmvt");
            DescriptionChamp ChampLibEntMvt = TableEntMvt.Champs.ReturnObject("libelle");

            InfoTable TableEntCde = _IExtracteur.InfoTables.ReturnObject("entcde");
            DescriptionChamp ChampTagEntCde = TableEntCde.Champs.ReturnObject("tag");

            InfoChamp Champ3 = _InfoImportation[ChampDImportation.PA_Reel];

            foreach (LigneRec Rec in _DicLignes.Values)
            {
                // Every size in the group had no positive quantity.
                if (Rec.Tailles.Count == 0)
                {
                    //rien a importé, on ignore le doublon
                    continue;
                }
                // When the number is unusable, the raw code is looked up again with the _RMagasin
                // query. A second failure ends the whole save, and since writing happens only
                // after this loop, nothing is written.
                if (!_AModifier(Rec.No_Magasin) && Champ.Actif)
                {
                    Rec.No_Magasin = IExtracteur.DonneeMoiLeNoDe(Source, string.Format(_RMagasin, Rec.Magasin.Replace("'", "''"), _No_Param_Referencier));
                    if (!_AModifier(Rec.No_Magasin))
                    {
                        MessageErr(LoadPack.StringFormat("Le code magasin ({0}) n'est pas défini, le fichier est ignoré", Rec.Magasin.ToUpper()));
                        return;
                    }
                }
                // Same retry for the collection, with the same effect on failure.
                if (!_AModifier(Rec.No_Collection) && Champ2.Actif)
                {
                    Rec.No_Collection = IExtracteur.DonneeMoiLeNoDe(Source, string.Format(_RCollection, Rec.Collection.Replace("'", "''"), _No_Param_Referencier));
                    if (!_AModifier(Rec.No_Collection))
                    {
                        MessageErr(LoadPack.StringFormat("Le code collection ({0}) n'est pas défini, le fichier est ignoré", Rec.Collection.ToUpper()));
                        return;
                    }
                }

                // Taxes are looked up once per store and tax group, at the date of the receipt.
                string KeyInter = String.Format("{0}-{1}", Rec.No_Magasin, Rec.No_Groupe_Taxe);

                if (!_Taxes.ContainsKey(KeyInter))
                {
                    SQLDirectReader SqlReader = new SQLDirectReader(_IExtracteur.SqlConnection);
                    SqlReader.RawTraitement += new SQLDirectReader.RawTraitementEventHandler(readTaxes_RawTraitement);
                    // The context values are passed in the order readTaxes_RawTraitement reads
                    // them: tax group, date, store.
                    SqlReader.Execute(Source, Rec.No_Groupe_Taxe, _DateBon.Date, Rec.No_Magasin);
                    LGroupe_Taxe GpTaxe = (LGroupe_Taxe)SqlReader.ContextReturnData;
                    _Taxes.Add(KeyInter, GpTaxe.Taxes);
                }

                // The header key has no critmod, so all models of one store, collection, date and
                // tags share a header.
                KeyInter = string.Format("{0}-{1}-{2:d}-{3}-{4}", Rec.No_Magasin, Rec.No_Collection, Rec.DateLiv, Rec.TagCde, Rec.TagMvt);

                REntMvt REntMvt = null;
                if (!DicREntMvts.ContainsKey(KeyInter))
                {
                    REntMvt = new REntMvt();
                    REntMvt.No_Tarification = _UserParams.Comportement.TarificationDefaut;
                    // When PA_Reel comes from the file, the purchase price is already final, so
                    // the header coefficient is 1.
                    if (!Champ3.Actif)
                    {
                        REntMvt.Coef_Pa = _Coef_Pa;
                    }
                    else
                    {
                        REntMvt.Coef_Pa = 1;
                    }
                    REntMvt.Date_Ent = Rec.DateLiv;
                    REntMvt.Flag_Type = TypeMvt.LC;
                    REntMvt.No_Collection = Rec.No_Collection;
                    REntMvt.No_Fournisseur = _No_Fournisseur;
                    REntMvt.No_Magasin = Rec.No_Magasin;
                    REntMvt.Frais = _Frais;
                    REntMvt.Libelle = ALaBonneTaille(LoadPack.StringFormat("Importation du fichier {0}", new FileInfo(_FileName).Name), ChampLibEntMvt);
                    // Headers start with MAJ -1 and are switched to 2 by the final update once all
                    // their lines are written.
                    REntMvt.MAJ = -1;
                    REntMvt.TagMvt = Rec.TagMvt;
                    // The parity is the converted value of one unit of the forced currency, in the
                    // store's currency.
                    if (_ForcerMonnaies)
                    {
                        REntMvt.No_Double_Monnaie = _Monnaies.No_Interne;

                        LMonnaies LMonnaies = RetourMonnaiesMagasin(REntMvt.No_Magasin, Source);

                        REntMvt.Multi = true;
                        REntMvt.Parite = LMonnaies.ToConvert(1m, _Monnaies, _UserParams.Comportement.TailleDecimal);
                    }
                    REntMvt.TagCde = Rec.TagCde;
                    // The order number is found by tag. The callback prefers the order of this
                    // store, takes the last one otherwise, and returns "%nil%" when there is none.
                    if (Rec.TagCde != "")
                    {
                        Rec.TagCde = ALaBonneTaille(Rec.TagCde, ChampTagEntCde);
                        // The tag is cut to the entcde tag width before the lookup.
                        SQLDirectReader SqlReader = new SQLDirectReader(_IExtracteur.SqlConnection, string.Format("SELECT no_entcde, no_magasin FROM entcde WHERE tag = '{0}'", Rec.TagCde.Replace("'", "''")));
                        SqlReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(readCde_DatasTraitment);
                        SqlReader.Execute(Source, Rec.No_Magasin);
                        REntMvt.No_Entcde = (string)SqlReader.ContextReturnData;
                    }
                    DicREntMvts.Add(KeyInter, REntMvt);

                    // Same key without the store, grouping headers of every store into one
                    // multi-store set.
                    string Key2 = string.Format("{0}-{1:d}-{2}-{3}", Rec.No_Collection, Rec.DateLiv, Rec.TagCde, Rec.TagMvt);

                    List<REntMvt> REntMvtsMultiTmp = null;
                    if (!DicREntMvtsMulti.ContainsKey(Key2))
                    {
                        REntMvtsMultiTmp = new List<REntMvt>();
                        REntMvtsMultiTmp.Add(REntMvt);
                        DicREntMvtsMulti.Add(Key2, REntMvtsMultiTmp);
                    }
                    else
                    {
                        DicREntMvtsMulti[Key2].Add(REntMvt);
                    }
                }
                else
                {
                    REntMvt = DicREntMvts[KeyInter];
                }

                // Counts groups processed; it sizes the progress step of the writing phase.
                Cpt++;


                List<string> LigCde = null;
                // Without an order there are no order lines to fill.
                if(REntMvt.No_Entcde != "%nil%")
                {
                    SQLDirectReader SqlReader2 = new SQLDirectReader(_IExtracteur.SqlConnection, string.Format(
                        "SELECT l.no_ligcde, l.date_liv " +
                        "FROM ligcde AS l WHERE l.no_entcde = '{0}' AND l.no_critmod = '{1}' ORDER BY l.date_liv", REntMvt.No_Entcde, Rec.No_CritMod));
                    SqlReader2.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(readligcde_DatasTraitment);
                    SqlReader2.Execute(Source);
                    LigCde = (List<string>)SqlReader2.ContextReturnData;
                }
                else
                {
                    LigCde = new List<string>();
                }

                //Afin de permetre l'entrée des reliquats
                if (LigCde.Count == 0)
                {
                    // The placeholder makes the loop below run once, so the whole quantity lands
                    // on a line tied to no order line (a remainder).
                    LigCde.Add("%nil%");
                }

                // Position in the order-line list. On the last order line, everything still left
                // is delivered there, whatever quantity remains open on the order.
                int CptLigCde = 0;
                // Example: a size with Qte 10 and order lines L1 (4 open) and L2 (3 open). L1 gets
                // 4, leaving 6, and L2, being last, gets 6. On a line that is not last and has no
                // open detail for the size, nothing is placed.
                foreach (string No_Ligcde in LigCde)
                {
                    CptLigCde++;
                    RLigMvt RLigMvt = new RLigMvt();
                    RLigMvt.PM = Rec.Pm;
                    RLigMvt.No_Critmod = Rec.No_CritMod;
                    RLigMvt.No_Ligcde = No_Ligcde;
                    Dictionary<string, CdeArt> Detail = null;
                    // Open quantity per size for this order line, keyed by size label.
                    if (No_Ligcde != "%nil%")
                    {
                        SQLDirectReader SqlReader2 = new SQLDirectReader(_IExtracteur.SqlConnection, string.Format(
                            "SELECT d.qt_cde - d.qt_liv - d.qt_ann, a.no_libtaille, d.no_detcde FROM detcde AS d " +
                            "LEFT JOIN article AS a ON(a.no_article = d.no_article) " +
                            "WHERE d.no_ligcde = '{0}'", No_Ligcde));
                        SqlReader2.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(readdetail_DatasTraitment);
                        SqlReader2.Execute(Source);
                        Detail = (Dictionary<string, CdeArt>)SqlReader2.ContextReturnData;
                    }
                    else
                    {
                        Detail = new Dictionary<string, CdeArt>();
                    }

                    KeyInter = String.Format("{0}-{1}", Rec.No_Magasin, Rec.No_Groupe_Taxe);

                    // Details of the current order line, keyed per size label, so two barcodes
                    // with the same label in a group share one detail.
                    Dictionary<string, RDetMvt> TailleInternes = new Dictionary<string, RDetMvt>();
                    foreach (structureTaille Taille in Rec.Tailles.Values)
                    {
                        // Sizes already fully placed on earlier order lines are skipped.
                        if (Taille.Qte > 0)
                        {
                            CdeArt Cde = null;
                            if (Detail.ContainsKey(Taille.No_LibTaille))
                            {
                                Cde = Detail[Taille.No_LibTaille];
                            }

                            // The key is built per order line and size label; the other parts are
                            // constant within the group.
                            string Key2 = string.Format("{0}-{1}-{2}-{3:d}-{4}-{5}-{6}", Rec.No_CritMod, Rec.No_Collection, No_Ligcde, Rec.DateLiv, Rec.TagCde, Taille.No_LibTaille, Rec.TagMvt);

                            // A second barcode with the same size label adds its quantity to the
                            // existing detail by the same spreading rule.
                            if (TailleInternes.ContainsKey(Key2))
                            {
                                // On the last order line the whole rest is added.
                                if (CptLigCde == LigCde.Count)
                                {
                                    TailleInternes[Key2].Qt_Liv += Taille.Qte;
                                    Taille.Qte = 0;
                                }
                                else
                                {
                                    // Otherwise at most the open quantity of the order detail is
                                    // taken, and the rest waits for the next order line.
                                    if (Cde != null)
                                    {
                                        if (Taille.Qte > Cde.Qte)
                                        {
                                            TailleInternes[Key2].Qt_Liv += Cde.Qte;
                                            Taille.Qte -= Cde.Qte;
                                        }
                                        else
                                        {
                                            TailleInternes[Key2].Qt_Liv += Taille.Qte;
                                            Taille.Qte = 0;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // The detail is registered before its quantity is known; it is
                                // attached to the line only if some quantity ends up delivered.
                                RDetMvt RDetMvt = new RDetMvt();
                                TailleInternes.Add(Key2, RDetMvt);

                                // An existing article is referenced directly; otherwise an article
                                // is created for the critmod, size and store with the prices of
                                // the file.
                                if (Taille.No_Article != "")
                                {
                                    if (CptLigCde == LigCde.Count)
                                    {
                                        RDetMvt.Qt_Liv += Taille.Qte;
                                        Taille.Qte = 0;
                                    }
                                    else
                                        if (Cde != null)
                                        {
                                            if (Taille.Qte > Cde.Qte)
                                            {
                                                RDetMvt.Qt_Liv += Cde.Qte;
                                                Taille.Qte -= Cde.Qte;
                                            }
                                            else
                                            {
                                                RDetMvt.Qt_Liv += Taille.Qte;
                                                Taille.Qte = 0;
                                            }
                                        }

                                    RDetMvt.No_Article = Taille.No_Article;
                                }
                                else
                                {
                                    // The new article gets the purchase price, the catalogue price
                                    // and a sale price in the default tariff.
                                    RArticle RArticle = new RArticle();
                                    RArticle.No_Critmod = Rec.No_CritMod;
                                    RArticle.No_LibTaille = Taille.No_LibTaille;
                                    RArticle.No_Magasin = Rec.No_Magasin;
                                    if (Champ3.Actif)
                                    {
                                        RArticle.PA = Taille.PA_Reel;
                                    }
                                    else
                                    {
                                        // Example: PCF 20 with coefficient 1.5 gives PA 30.
                                        RArticle.PA = Taille.PCF * _Coef_Pa;
                                    }
                                    RArticle.PA_HC = Taille.PCF;
                                    TPrix_Tarification Prix_Tarification = new TPrix_Tarification();
                                    Prix_Tarification.PV = Taille.Pv;
                                    Prix_Tarification.No_Tarification = _UserParams.Comportement.TarificationDefaut;
                                    RArticle.PrixTarifications.Add(Prix_Tarification);

                                    RDetMvt.SetArticle(RArticle);

                                    if (CptLigCde == LigCde.Count)
                                    {
                                        RDetMvt.Qt_Liv += Taille.Qte;
                                        Taille.Qte = 0;
                                    }
                                    else
                                        if (Cde != null)
                                        {
                                            if (Taille.Qte > Cde.Qte)
                                            {
                                                RDetMvt.Qt_Liv += Cde.Qte;
                                                Taille.Qte -= Cde.Qte;
                                            }
                                            else
                                            {
                                                RDetMvt.Qt_Liv += Taille.Qte;
                                                Taille.Qte = 0;
                                            }
                                        }
                                }

                                // Links the detail to the order detail it delivers, when the order
                                // has one for this size.
                                if (Cde != null)
                                {
                                    RDetMvt.No_DetCde = Cde.No_DetCde;
                                }
                                RDetMvt.No_LibTaille = Taille.No_LibTaille;
                                if (Champ3.Actif)
                                {
                                    RDetMvt.PA = Taille.PA_Reel;
                                }
                                else
                                {
                                    RDetMvt.PA = Taille.PCF * _Coef_Pa;
                                }
                                RDetMvt.PA_HC = Taille.PCF;
                                RDetMvt.PV = Taille.Pv;

                                // The second-currency prices come from the *file values, that is,
                                // the prices before conversion.
                                if (_ForcerMonnaies)
                                {
                                    if (Champ3.Actif)
                                    {
                                        RDetMvt.PA2 = Taille.PA_Reelfile;
                                    }
                                    else
                                    {
                                        RDetMvt.PA2 = Taille.PCFfile * _Coef_Pa;
                                    }
                                    RDetMvt.PA_HC2 = Taille.PCFfile;
                                    RDetMvt.PV2 = Taille.Pvfile;

                                    TPaMonnaies PaMonnaies = new TPaMonnaies();
                                    PaMonnaies.No_Article = RDetMvt.No_Article;
                                    PaMonnaies.No_Monnaies = _Monnaies.No_Interne;
                                    PaMonnaies.Pa_HC = (decimal)RDetMvt.PA_HC2;
                                    PaMonnaies.PaModif = (decimal)RDetMvt.PA_HC2;
                                    PaMonnaies.PA = (decimal)RDetMvt.PA2;
                                    RDetMvt.PaMonnaies = PaMonnaies;
                                }

                                // Uses the tax list cached under "store-taxgroup" earlier in this
                                // loop.
                                RDetMvt.SetTaxes(_Taxes[KeyInter]);

                                // Details that received no quantity on this order line are left
                                // out.
                                if (RDetMvt.Qt_Liv > 0)
                                {
                                    RLigMvt.DetMvts.Add(RDetMvt);
                                }
                            }
                        }

                    }

                    // Lines with no detail are dropped. The others are filed both by header and by
                    // the batch key used when writing.
                    if (RLigMvt.DetMvts.Count > 0)
                    {
                        if (!DicRLigMvts.ContainsKey(REntMvt))
                        {
                            List<RLigMvt> RLigMvts = new List<RLigMvt>();
                            RLigMvts.Add(RLigMvt);
                            DicRLigMvts.Add(REntMvt, RLigMvts);
                        }
                        else
                        {
                            DicRLigMvts[REntMvt].Add(RLigMvt);
                        }

                        // Key of the multi-store set, matching the one rebuilt from the first
                        // header at write time.
                        KeyInter = string.Format("{0}-{1:d}-{2}-{3}", Rec.No_Collection, Rec.DateLiv, Rec.TagCde, Rec.TagMvt);

                        Dictionary<string, List<RLigMvt>> DicREntMvtsMultiTmp = null;
                        if (!DicRLigMvtsMulti.ContainsKey(KeyInter))
                        {
                            DicREntMvtsMultiTmp = new Dictionary<string, List<RLigMvt>>();
                            DicRLigMvtsMulti.Add(KeyInter, DicREntMvtsMultiTmp);
                        }
                        else
                        {
                            DicREntMvtsMultiTmp = DicRLigMvtsMulti[KeyInter];
                        }

                        // Batch key; lines of different stores with the same model and order line
                        // fall in the same batch.
                        string Key2 = string.Format("{0}-{1}-{2}-{3:d}-{4}", Rec.No_CritMod, Rec.No_Collection, No_Ligcde, Rec.DateLiv, Rec.TagCde, Rec.TagMvt);

                        if (!DicREntMvtsMultiTmp.ContainsKey(Key2))
                        {
                            List<RLigMvt> RLigMvts = new List<RLigMvt>();
                            RLigMvts.Add(RLigMvt);
                            DicREntMvtsMultiTmp.Add(Key2, RLigMvts);
                        }
                        else
                        {
                            DicREntMvtsMultiTmp[Key2].Add(RLigMvt);
                        }
                    }

                }
            }

            // The writing phase gets its own progress step sized by the group count.
            Source.Stats.ClearSteps();
            Source.Stats.AddStep(new ProgressStep(LoadPack.Translate("Importation des réceptions"), LoadPack.Translate("Ecriture dans la base"), true));
            Source.Stats.ChangeToStep(0, Cpt);
            Source.Stats.Invalidate();

            // Each set of headers sharing collection, date and tags is written on its own.
            foreach (List<REntMvt> REntMvts in DicREntMvtsMulti.Values)
            {
                REntMvts InstREntMvts = new REntMvts();
                foreach (REntMvt REntMvt in REntMvts)
                {
                    InstREntMvts.Add(REntMvt);
                }

                // First send: the headers only, without lines, to obtain their internal numbers.
                Instructions Instructions = InstREntMvts.InstructionWrite();
                NoReturns NoReturns = _IExtracteur.SendToReplicateur(Source, Instructions);

                string No_Interne = NoReturns.ReturnNo_Interne("entmvt");

                // Finds every header created in the same multi-store set as the one returned. The
                // callback maps store to header number and returns the shared entmulti value.
                SQLDirectReader SqlReader = new SQLDirectReader(_IExtracteur.SqlConnection,
                    string.Format("SELECT DISTINCT e.no_magasin, e.no_entmvt, e.entmulti, e.code_ent, e.no_collection FROM entmvt AS e WHERE e.entmulti IN(" +
                    "SELECT entmulti FROM entmvt WHERE no_entmvt = '{0}')", No_Interne));
                SqlReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(readent_DatasTraitment);
                SqlReader.Execute(Source);
                Dictionary<string, string> DicNo_Magasin = (Dictionary<string, string>)((object[])SqlReader.ContextReturnDatas)[0];
                string EntMulti = (string)((object[])SqlReader.ContextReturnDatas)[1];

                // Within one set all headers share collection, date and tags, so their stores
                // differ and the store lookup gives each header its own number.
                foreach (REntMvt REntMvt in REntMvts)
                {
                    string No_Magasin = DicNo_Magasin[REntMvt.No_Magasin];

                    REntMvt.SetNoInterne(No_Magasin);

                    REntMvt.Entmulti = EntMulti;

                    foreach (RLigMvt RLigMvt in DicRLigMvts[REntMvt])
                    {
                        // Lines record their header's number, which is how each line finds its
                        // header when batches are written.
                        RLigMvt.No_Entmvt = No_Magasin;
                    }
                }

                InstREntMvts.ForceNew();

                // Rebuilds the set's key from the first header to get its batches of lines.
                string Key2 = string.Format("{0}-{1:d}-{2}-{3}", InstREntMvts[0].No_Collection, InstREntMvts[0].Date_Ent, InstREntMvts[0].TagCde, InstREntMvts[0].TagMvt);

                //Boucle raccourci pour éviter les erreurs
                foreach (List<RLigMvt> RLigMvts in DicRLigMvtsMulti[Key2].Values)
                {
                    // Each batch is attached to its headers, sent, then detached so the next send
                    // carries only the next batch.
                    foreach (RLigMvt RLigMvt in RLigMvts)
                    {
                        REntMvt EntMvt = InstREntMvts.RetClassWrite(RLigMvt.No_Entmvt);
                        EntMvt.LigMvts.Add(RLigMvt);
                        Source.Stats.CurrentNbMade++;
                    }
                    Instructions = InstREntMvts.InstructionWrite();
                    NoReturns = _IExtracteur.SendToReplicateur(Source, Instructions);

                    foreach (REntMvt REntMvt in InstREntMvts)
                    {
                        REntMvt.LigMvts.Clear();
                    }
                    InstREntMvts.ForceNew();

                }
                // Last send: marks every header of the set maj 2 and adds the control-file
                // instruction.
                Instructions = new Instructions();
                foreach (REntMvt REntMvt in InstREntMvts)
                {
                    InstUpdateNoInterne InstUpdateNoInterne = new InstUpdateNoInterne("entmvt", new Field[]
                        {
                            new Field("maj", 2)
                        }, REntMvt.No_Interne);
                    Instructions.Add(InstUpdateNoInterne);
                }
                Instructions.Add(AddControlFile());
                NoReturns = _IExtracteur.SendToReplicateur(Source, Instructions);
            }
        }

        /// <summary>
        /// Maps size label to open quantity and order detail for one order line.
        /// </summary>
        void readdetail_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            Dictionary<string, CdeArt> Detail = new Dictionary<string, CdeArt>();

            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                CdeArt Cde = new CdeArt();
                Cde.Qte = SqlDataResult.DataReader.GetInt32(0);
                Cde.No_LibTaille = SqlDataResult.DataReader.GetString(1);
                Cde.No_DetCde = SqlDataResult.DataReader.GetString(2);

                // Dictionary.Add throws on a repeated key, so each size label may appear only once
                // per order line.
                Detail.Add(Cde.No_LibTaille, Cde);
            }

            Reader.ContextReturnData = Detail;
        }

        /// <summary>
        /// Order-line numbers of the model in the order, in delivery-date order, which sets the
        /// order in which quantities are spread.
        /// </summary>
        void readligcde_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            List<string> Ligcdes = new List<string>();

            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                Ligcdes.Add(SqlDataResult.DataReader.GetString(0));
            }

            Reader.ContextReturnData = Ligcdes;
        }

        /// <summary>
        /// Context value 0 is the store passed at Execute. The callback returns the order of that
        /// store if one matches, otherwise the last row read, and "%nil%" when there are no rows.
        /// </summary>
        void readCde_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            string No_Magasin = (string)((object[])Reader.ContextDatas)[0];
            string No_EntCde = "%nil%";

            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                No_EntCde = SqlDataResult.DataReader.GetString(0);

                // A row of the same store ends the search.
                if (No_Magasin == SqlDataResult.DataReader.GetString(1))
                {
                    break;
                }
            }

            Reader.ContextReturnData = No_EntCde;
        }

        /// <summary>
        /// Builds the tax group from the context values in the order given at Execute: tax group,
        /// date, store.
        /// </summary>
        void readTaxes_RawTraitement(SQLDirectReader Reader)
        {
            Reader.ContextReturnData = LGroupe_Taxe.CreateOnGroupe_Taxe(
                (string)((object[])Reader.ContextDatas)[0],
                (DateTime)((object[])Reader.ContextDatas)[1],
                (string)((object[])Reader.ContextDatas)[2],
                Reader);
        }

        /// <summary>
        /// Maps each created header's store to its header number and returns that map with the
        /// entmulti value, as an array read in Enregistrement.
        /// </summary>
        void readent_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            Dictionary<string, string> DicNo_Magasin = new Dictionary<string, string>();

            string EntMulti = "";
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                // All rows share the same entmulti, so keeping the last one is enough.
                EntMulti = SqlDataResult.DataReader.GetString(2);
                DicNo_Magasin.Add(SqlDataResult.DataReader.GetString(0), SqlDataResult.DataReader.GetString(1));

                // Reports each created receipt with its formatted header code and collection.
                IExtracteur.Message(LoadPack.StringFormat("Création du bon de réception sur commande N° {0} de la collection [(COL {1})]", ProcedureFormatage.PCode(_UserParams, SqlDataResult.DataReader.GetInt64(3)), SqlDataResult.DataReader.GetString(4)));

            }

            Reader.ContextReturnData = new object[] { DicNo_Magasin, EntMulti };
        }
    }
}
