/*
 * Imports supplier order lines from a file into order headers, order lines and per-size details,
 * then writes them to the database through the replicator. Init resets the shared dictionaries and
 * reads the supplier number, so it must run before Import, which fills _DicLignes. Import is
 * called once per file line: it resolves the store, looks the code or model up by SQL, and merges
 * the line into a bucket keyed by store, collection, model criterion, dates and tag, with one size
 * entry per gencod. Fin blocks saving when errors were counted. Enregistrement turns the buckets
 * into TEntCde, TLigCde and TDetCde objects, optionally matched to existing rows. It then writes
 * headers, reads back their numbers, writes lines in batches and finally stamps each header.
 */
#region "Usings"

using System;
using System.IO;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using TemplateObjet;
using TemplateObjet.ParamsControl;
using TypeParametre = TemplateObjet.ParamsControl.TypeParametre;

using LoadResources;
using RepCommon;

using RepGestionBase;
using RepGestionBase.Replication;
using GestionBase.ClassWrite;
using RepGestionSQL;

using RepClient;

using mellaNia.Common;
using mellaNia.Utilitaire;

#endregion "Usings"

namespace mellaNia.Importateur
{
    #region "class ICommande"

	/// <summary>
	/// Order importer built on Extracteur: the constructor values act as fallbacks wherever the
	/// matching file field is inactive, and _ForcerMonnaies, _Taxes and _DicLignes are shared
	/// between the per-line pass and the saving pass.
	/// </summary>
	public class ICommande : Extracteur
	{
        #region "Variables Privees"

        /// <summary>
        /// Filled by Init from param_referencier and copied onto every new order header in
        /// Enregistrement.
        /// </summary>
        private string _No_Fournisseur = "";
        /// <summary>
        /// Copied as Flag_Type onto every header created in Enregistrement.
        /// </summary>
        private TypeCde _TypeCde = TypeCde.SCD;
        /// <summary>
        /// Store number used for every line when the Magasin field is not active in the import
        /// settings.
        /// </summary>
        private string _No_Magasin = "";
        /// <summary>
        /// Order date used when the DateCde field is inactive, and the date at which tax groups are
        /// loaded in Enregistrement.
        /// </summary>
        private DateTime _DateBon = DateTime.MinValue;
        /// <summary>
        /// Purchase price multiplier used when the PA_Reel field is inactive: PA = PCF * _Coef_Pa,
        /// so PCF 20 with a coefficient of 1.5 gives PA 30; it is also stored on each such header.
        /// </summary>
        private decimal _Coef_Pa = 1;        
        /// <summary>
        /// Fallback expected delivery date; only its date part is used for DatePrev.
        /// </summary>
        private DateTime _DateRec = DateTime.MinValue;
        private string _No_Marque = "";
        /// <summary>
        /// Buckets of imported lines keyed by the composite string built in Import; created in Init
        /// and read back in Enregistrement.
        /// </summary>
        private Dictionary<string, LigneCde> _DicLignes;
        /// <summary>
        /// Tax sets cached per "store-taxgroup" key so each group is loaded only once during
        /// Enregistrement.
        /// </summary>
        private Dictionary<string, LTaxes> _Taxes;
        /// <summary>
        /// Builds the WHERE clause used when the RechercheModele option searches by model instead
        /// of by barcode; created with the brand number.
        /// </summary>
        private RModele _RModele;

        #endregion

        #region "Constructor"

        /// <summary>
        /// Passes the shared settings to Extracteur and keeps the order-specific ones as fallbacks
        /// for file fields that are inactive.
        /// </summary>
        public ICommande(IExtracteur IExtracteur, ParamsValues UserParams, OptionImp OptionImp, string No_Param_Referencier, string No_Collection,
            string No_Marque, string No_Magasin, DateTime DateBon, decimal Coef_Pa, DateTime DateRec, TypeCde TypeCde, bool ForcerMonnaies, string No_Monnaies)
            : base(IExtracteur, UserParams, OptionImp, No_Param_Referencier, No_Collection, ForcerMonnaies, No_Monnaies)
        {
            this._No_Magasin = No_Magasin;
            this._DateBon = DateBon;
            this._Coef_Pa = Coef_Pa;
            this._DateRec = DateRec;
            this._No_Marque = No_Marque;
            this._TypeCde = TypeCde;
            // RModele receives this importer so it can read the same import settings when building
            // its query.
            this._RModele = new RModele(this, No_Marque);
        }

        #endregion

        #region "Properties Publiques"

        public override TImp TypeImport { get { return TImp.Commande; } }

	    #endregion

        #region « Methods Publiques »

        /// <summary>
        /// Handles one file line: resolves the store, reads the tags, queries the article data for
        /// the line's code, merges the line into a bucket of _DicLignes and adds or increments the
        /// size for its gencod. Returns early, adding nothing, when the store cannot be resolved or
        /// the code is unknown.
        /// </summary>
        protected override void Import(ProgressTraitment Source, int Cpt, string Ligne)
        {
            // Rounding rule applied only to the selling price after a currency conversion further
            // down.
            TypeParametre.Arrondi Arrondi = (TypeParametre.Arrondi)this._InfoImportation[OptionImportion.TypeArrondi].Donnee;
            
            LigneCde Structure = new LigneCde();
            
            string strTag = "";
            string MessErr = null;
            
            // Code taken from the raw line; in model search mode RModele.RetourWhere may replace
            // it through its ref argument.
            String strGencod = Gencod(Ligne);

            // Column descriptions of ref_magasin and ref_collection are fetched so ALaBonneTaille
            // can cut file codes to the column width before lookup.
            InfoTable magasinTable = this._IExtracteur.InfoTables.ReturnObject("ref_magasin");
            InfoTable collectionTable = this._IExtracteur.InfoTables.ReturnObject("ref_collection");

            DescriptionChamp magasinCodeChamp = magasinTable.Champs.ReturnObject("code_magasin");
            DescriptionChamp collectionCodeChamp = collectionTable.Champs.ReturnObject("code_collection");

            InfoChamp infoChamp;

            infoChamp = this._InfoImportation[ChampDImportation.Magasin];
            if (infoChamp.Actif)
            {
                // _CalculNo turns the store code into a store number and also stores the raw code
                // in Structure.Magasin; an empty result means the code could not be resolved.
                Structure.No_Magasin = this._CalculNo(Source, this.ALaBonneTaille(infoChamp.Champ, magasinCodeChamp), this._ErrMagasin, _RMagasin, ref this._OpenMagasin, ref Structure.Magasin, "ref_magasin", "code_magasin", LoadPack.Translate("Le code magasin ({0}) n'est pas défini"), ref strTag);
                // On an unresolved store, whatever is queued in _Instructions is sent to the
                // replicator and the queue is cleared before the line is dropped.
                if (Structure.No_Magasin == "")
                {
                    this._IExtracteur.SendToReplicateur(Source, this._Instructions);
                    this._Instructions.Clear();
                    return;
                }
            }
            else
            {
                Structure.No_Magasin = this._No_Magasin;
            }

            InfoTable entcdeTable = this._IExtracteur.InfoTables.ReturnObject("entcde");
            DescriptionChamp entcdeTagChamp = entcdeTable.Champs.ReturnObject("tag");

            infoChamp = this._InfoImportation[ChampDImportation.EnteteCde];
            if (infoChamp.Actif)
            {
                // The header tag is lowercased and cut to the entcde.tag column width; it becomes
                // part of the bucket key.
                Structure.Tag = this.ALaBonneTaille(infoChamp.Champ.ToLower(), entcdeTagChamp);
            }

            infoChamp = this._InfoImportation[ChampDImportation.EnteteCdeRensaren];
            if (infoChamp.Actif)
            {
                // TagRensaren is lowercased but not cut; when its field is active it replaces Tag
                // in every grouping key and is later passed through _ForamtTag to match code_ent.
                Structure.TagRensaren = infoChamp.Champ.ToLower();
            }

            infoChamp = this._InfoImportation[ChampDImportation.LigCdeRensaren];
            if (infoChamp.Actif)
            {
                // Line tag used in Enregistrement to match an existing ligcde by code_ligne.
                Structure.TagLigCde = infoChamp.Champ.ToLower();
            }

            String strChapeau = "";
            // Both query shapes return the same seven columns in the same order (critmod, size
            // label, article, tax group, pa_hc, pv, pm), which readGencode_DatasTraitment and the
            // index reads below rely on.
            if (this._InfoImportation[OptionImportion.RechercheModele].TBool == TBool.True)
            {
                // Model search: articles of the store filtered by the clause from RModele, with
                // the default tarification price joined in; the niveau joins give that clause
                // access to the hierarchy levels.
                strChapeau = string.Format("SELECT " +
                    "a.no_critmod, a.no_libtaille, a.no_article, m.no_groupe_taxe, a.pa_hc, p.pv, cm.pm " +
                    "FROM article AS a " +
                    "LEFT JOIN critmod AS cm ON(cm.no_critmod = a.no_critmod) " +
                    "LEFT JOIN modele AS m ON(m.no_modele = cm.no_modele) " +
                    "LEFT JOIN prix_tarification AS p ON(p.no_article = a.no_article AND p.no_tarification = '{1}') " +
                    "LEFT JOIN libtaille AS lt ON(lt.no_libtaille = a.no_libtaille) " +
                    "LEFT JOIN niveau1 AS n1 ON(cm.no_niveau1 = n1.no_niveau1) " +
                    "LEFT JOIN niveau2 AS n2 ON(cm.no_niveau2 = n2.no_niveau2) " +
                    "LEFT JOIN niveau3 AS n3 ON(cm.no_niveau3 = n3.no_niveau3) " +
                    "LEFT JOIN niveau4 AS n4 ON(cm.no_niveau4 = n4.no_niveau4) " +
                    "WHERE a.no_magasin = '{0}' AND {2}", Structure.No_Magasin, this._UserParams.Comportement.TarificationDefaut, this._RModele.RetourWhere(Source, Cpt, Ligne, ref strGencod));
            }
            else
            {
                // Barcode search: code to critcode to an article of the same store; the LEFT JOIN
                // keeps the row when the store has no article yet, which leaves no_article null.
                strChapeau = string.Format("SELECT " +
                    "cc.no_critmod, cc.no_libtaille, a.no_article, m.no_groupe_taxe, a.pa_hc, p.pv, cm.pm " +
                    "FROM code AS c " +
                    "LEFT JOIN critcode AS cc ON(cc.no_code = c.no_code) " +
                    "LEFT JOIN article AS a ON(a.no_critmod = cc.no_critmod AND a.no_libtaille = cc.no_libtaille AND a.no_magasin = '{0}') " +
                    "LEFT JOIN critmod AS cm ON(cm.no_critmod = cc.no_critmod) " +
                    "LEFT JOIN modele AS m ON(m.no_modele = cm.no_modele) " +
                    "LEFT JOIN prix_tarification AS p ON(p.no_article = a.no_article AND p.no_tarification = '{1}') " +
                    "WHERE c.code = '{2}' AND {3}", Structure.No_Magasin, this._UserParams.Comportement.TarificationDefaut, strGencod.Replace("'", "''"), ConditionCode.RetourWhereArticle("c"));
            }
            
            // The handler keeps the last returned row in the reader's context; Execute runs the
            // query synchronously before the result is read.
            SQLDirectReader readGencode = new SQLDirectReader(this._IExtracteur.SqlConnection, strChapeau);

            readGencode.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(readGencode_DatasTraitment);

            readGencode.Execute(Source);

            // No row means the code is unknown: an error is reported with the part of the code
            // before the first dash (for "12345-XL" it shows "12345") and the line is skipped.
            if (readGencode.ContextReturnData == null)
            {
                MessageErr(LoadPack.StringFormat("Le code ou le modèle ({0}) n'existe pas dans la base", strGencod.Split('-')[0]));
                return;
            }

            // Indexes 0, 3 and 6 match the object array built by readGencode_DatasTraitment:
            // critmod, tax group and the pm flag.
            Structure.No_CritMod = (string)((object[])readGencode.ContextReturnDatas)[0];
            Structure.No_Groupe_Taxe = (string)((object[])readGencode.ContextReturnDatas)[3];
            Structure.Pm = (bool)((object[])readGencode.ContextReturnDatas)[6];
            
            infoChamp = this._InfoImportation[ChampDImportation.Collection];
            if (infoChamp.Actif)
            {
                // Resolves the collection code the same way as the store, but an unresolved code
                // does not stop the line.
                Structure.No_Collection = this._CalculNo(Source, this.ALaBonneTaille(infoChamp.Champ, collectionCodeChamp), this._ErrCollection, _RCollection, ref this._OpenCollection, ref Structure.Collection, "ref_collection", "code_collection", LoadPack.Translate("Le code collection ({0}) n'est pas défini"), ref MessErr);
            }
            else
            {
                Structure.No_Collection = this._No_Collection;
            }

            infoChamp = this._InfoImportation[ChampDImportation.DateLivPre];
            if (infoChamp.Actif)
            {
                // A bad date reports an error and leaves DatePrev at DateTime.MinValue; the line
                // still goes on to be bucketed.
                try
                {
                    Structure.DatePrev = this.DeFormatDate(infoChamp.Champ, OptionImportion.TypeDate);
                }
                catch
                {
                    this.MessageErr(LoadPack.StringFormat("Erreur de format de date ({0})", infoChamp.Champ));
                }
            }
            else
            {
                // Only the date part of the reception date is used, so a time of day never splits
                // buckets.
                Structure.DatePrev = this._DateRec.Date;
            }

            infoChamp = this._InfoImportation[ChampDImportation.DateCde];
            if (infoChamp.Actif)
            {
                try
                {
                    Structure.DateCde = this.DeFormatDate(infoChamp.Champ, OptionImportion.TypeDate);
                }
                catch
                {
                    this.MessageErr(LoadPack.StringFormat("Erreur de format de date ({0})", infoChamp.Champ));
                }
            }
            else
            {
                Structure.DateCde =  this._DateBon;
            }

            // Bucket key: store, collection, critmod, delivery date, order date and the active
            // tag, for example store M1, collection C2, critmod 77 and tag abc give a key ending
            // in "M1-C2-77-<date>-<date>-abc". Dates use the short date format, so lines on the
            // same day share a bucket.
            strChapeau = string.Format("'{0}-{1}-{2}-{3:d}-{4:d}-{5}", Structure.No_Magasin, Structure.No_Collection, Structure.No_CritMod, Structure.DatePrev, Structure.DateCde, this._InfoImportation[ChampDImportation.EnteteCdeRensaren].Actif ? Structure.TagRensaren : Structure.Tag);
            // When the key already exists the freshly filled Structure is dropped and the existing
            // bucket is used, so fields such as Pm, No_Groupe_Taxe and the raw codes keep the
            // values of the first line.
            if (!this._DicLignes.ContainsKey(strChapeau)) { this._DicLignes.Add(strChapeau, Structure);}
            else { Structure = this._DicLignes[strChapeau]; }

            structureTaille stTaille;

            // Sizes are keyed by gencod inside a bucket; the first occurrence builds the size with
            // its prices, and a repeat only adds quantity.
            if (!Structure.Tailles.ContainsKey(strGencod))
            {
                #region "Calcul Tailles"

                stTaille = new structureTaille();

                // No_Article is empty when the store has no article for the code, because the
                // handler leaves it empty on a null no_article.
                stTaille.No_Article = (string)((object[])readGencode.ContextReturnDatas)[2];
                stTaille.No_LibTaille = (string)((object[])readGencode.ContextReturnDatas)[1];

                // When the purchase price comes from the file, all four purchase fields start from
                // that value; the "file" copies are never currency-converted and later feed the
                // second-currency fields.
                InfoChamp infoPCF = this._InfoImportation[ChampDImportation.PA];
                if (infoPCF.Actif)
                {
                    stTaille.PCF = infoPCF.ChampNumeric;
                    stTaille.PCFfile = infoPCF.ChampNumeric;
                    stTaille.Pa_Reel = infoPCF.ChampNumeric;
                    stTaille.Pa_Reelfile = infoPCF.ChampNumeric;
                }
                else
                {
                    // Without a file price, the catalogue pa_hc is used only when non-zero.
                    // Reaching here also turns _ForcerMonnaies off for the rest of the import,
                    // which skips later conversions and the second-currency fields in
                    // Enregistrement.
                    if (stTaille.No_Article != "")
                    {
                        if ((decimal)((object[])readGencode.ContextReturnDatas)[4] != 0)
                        {
                            stTaille.PCF = (decimal)((object[])readGencode.ContextReturnDatas)[4];
                            stTaille.Pa_Reel = (decimal)((object[])readGencode.ContextReturnDatas)[4];
                        }
                        this._ForcerMonnaies = false;
                    }
                    else
                    {
                        MessageErr(LoadPack.StringFormat("Il n'a pas de prix d'achat catalogue dans le magasin ([(MAG {0})]) pour le gencod({0})", strGencod, Structure.No_Magasin));
                    }
                }
                // The real purchase price from the file overrides whatever Pa_Reel got from PA;
                // when inactive it falls back to the catalogue pa_hc the same way.
                InfoChamp infoPaR = this._InfoImportation[ChampDImportation.PA_Reel];
                if (infoPaR.Actif)
                {
                    stTaille.Pa_Reel = infoPaR.ChampNumeric;
                    stTaille.Pa_Reelfile = infoPaR.ChampNumeric;
                }
                else
                {
                    if (stTaille.No_Article != "")
                    {
                        if ((decimal)((object[])readGencode.ContextReturnDatas)[4] != 0)
                        {
                            stTaille.Pa_Reel = (decimal)((object[])readGencode.ContextReturnDatas)[4];
                        }
                        this._ForcerMonnaies = false;
                    }
                    else
                    {
                        MessageErr(LoadPack.StringFormat("Il n'a pas de prix d'achat catalogue dans le magasin ([(MAG {0})]) pour le gencod({0})", strGencod, Structure.No_Magasin));
                    }
                }

                // Selling price from the file, or the tarification price of the store's article
                // when it is non-zero.
                InfoChamp infoPV = this._InfoImportation[ChampDImportation.PV];
                if (infoPV.Actif)
                {
                    stTaille.Pv = infoPV.ChampNumeric;
                    stTaille.Pvfile = infoPV.ChampNumeric;

                }
                else
                {
                    if (stTaille.No_Article != "")
                    {
                        if ((decimal)((object[])readGencode.ContextReturnDatas)[5] != 0)
                        {
                            stTaille.Pv = (decimal)((object[])readGencode.ContextReturnDatas)[5];
                        }
                        this._ForcerMonnaies = false;
                    }
                    else
                    {
                        MessageErr(LoadPack.StringFormat("Il n'a pas de prix de vente dans le magasin ([(MAG {0})]) pour le gencod({0})", strGencod, Structure.No_Magasin));
                    }
                }

                // With TypeDePrix set, file prices are read in hundredths and only file-sourced
                // values are divided, so 1250 becomes 12.50. When PA is active, Pa_Reel is divided
                // in that branch even if PA_Reel also overwrote it, so it is never divided twice.
                if ((TBool)this._InfoImportation[OptionImportion.TypeDePrix].Donnee == TBool.True)
                {
                    if (infoPCF.Actif)
                    {
                        stTaille.PCF = stTaille.PCF / 100;
                        stTaille.PCFfile = stTaille.PCFfile / 100;
                        stTaille.Pa_Reel = stTaille.Pa_Reel / 100;
                        stTaille.Pa_Reelfile = stTaille.Pa_Reelfile / 100;
                    }
                    else if (infoPaR.Actif)
                    {
                        stTaille.Pa_Reel = stTaille.Pa_Reel / 100;
                        stTaille.Pa_Reelfile = stTaille.Pa_Reelfile / 100;
                    }
                    if (infoPV.Actif)
                    {
                        stTaille.Pv = stTaille.Pv / 100;
                        stTaille.Pvfile = stTaille.Pvfile / 100;
                    }
                }

                // When still forced, file prices are passed through the store's
                // LMonnaies.ToConvert with the import currency and the configured decimal count;
                // the selling price is also rounded with Arrondi. The "file" copies keep the
                // values from before conversion.
                if (this._ForcerMonnaies)
                {
                    LMonnaies MonnaiesMagasin = this.RetourMonnaiesMagasin(Structure.No_Magasin, Source);

                    if (infoPCF.Actif)
                    {
                        stTaille.PCF = MonnaiesMagasin.ToConvert(stTaille.PCF, this._Monnaies, this._UserParams.Comportement.TailleDecimal);
                        stTaille.Pa_Reel = MonnaiesMagasin.ToConvert(stTaille.Pa_Reel, this._Monnaies, this._UserParams.Comportement.TailleDecimal);
                    }
                    else if (infoPaR.Actif)
                    {
                        stTaille.Pa_Reel = MonnaiesMagasin.ToConvert(stTaille.Pa_Reel, this._Monnaies, this._UserParams.Comportement.TailleDecimal);
                    }

                    if (infoPV.Actif)
                    {
                        stTaille.Pv = Arrondi.Round(MonnaiesMagasin.ToConvert(stTaille.Pv, this._Monnaies, this._UserParams.Comportement.TailleDecimal), this._UserParams.Comportement.TailleDecimal);
                    }
                }
                
                // Quantity defaults to 0 when the Qte field is inactive.
                InfoChamp infoQte = this._InfoImportation[ChampDImportation.Qte];
                if (infoQte.Actif)
                {
                    stTaille.Qte = infoQte.ChampInt;
                }

                // Only sizes with a positive quantity are kept. Others are reported through
                // IExtracteur.Message rather than MessageErr, and a bucket whose sizes are all
                // dropped is skipped in Enregistrement.
                if (stTaille.Qte > 0)
                {
                    Structure.Tailles.Add(strGencod, stTaille);
                }
                else
                {
                    IExtracteur.Message(LoadPack.StringFormat("Il n'a pas de quantité pour le gencod ({0})", strGencod));
                }

                #endregion
            }
            else
            {
                // A repeated gencod in the same bucket reports an error and adds its quantity to
                // the first entry; the first entry's prices stay.
                MessageErr(LoadPack.StringFormat("Seconde entrée pour le gencod ({0})", strGencod));
                InfoChamp infoQte = this._InfoImportation[ChampDImportation.Qte];
                if (infoQte.Actif)
                {
                    Structure.Tailles[strGencod].Qte += infoQte.ChampInt;
                }
            }

            return;
        }

        /// <summary>
        /// Resets the progress display to a single file step and starts each import with empty
        /// buckets and an empty tax cache.
        /// </summary>
        protected override void Init(ProgressTraitment Source)
        {
            Source.Stats.ClearSteps();
            Source.Stats.AddStep(new ProgressStep(LoadPack.Translate("Importation des commandes"), LoadPack.Translate("Traitement du fichier"), false));
            Source.Stats.Invalidate();
            IExtracteur.Message(LoadPack.Translate("Traitement des commandes"));           

            this._DicLignes =  new Dictionary<string, LigneCde>();
            this._Taxes = new Dictionary<string, LTaxes>();
            // The supplier comes from the referencing parameter row; DonneeMoiLeNoDe returns the
            // single value of the query.
            this._No_Fournisseur = this._IExtracteur.DonneeMoiLeNoDe(Source, string.Format("SELECT no_fournisseur FROM param_referencier WHERE no_param_referencier = '{0}'", this._No_Param_Referencier));
        }
        
        /// <summary>
        /// Any counted error blocks saving and sets _ToBeContinue to false; otherwise saving
        /// happens here only when the extractor runs in graphical mode.
        /// </summary>
        protected override void Fin(ProgressTraitment Source)
        {
            if (this.CptError != 0)
            {
                this._ToBeContinue = false;
                return;
            }

            if (this._IExtracteur.Graphique) { this.Enregistrement(Source); }
        }
        
        /// <summary>
        /// First pass turns each non-empty bucket into a header shared per store, collection, order
        /// date and tag, a line and per-size details, looking up existing rows when ModifCde is
        /// set. Second pass works group by group: it writes the headers, reads back their numbers,
        /// writes the lines in batches and finally sets maj to 2 on each header.
        /// </summary>
        public override void Enregistrement(ProgressTraitment Source)
        {
            int nbrLigCdeImp = 0;

            InfoChamp infoMagasin = this._InfoImportation[ChampDImportation.Magasin];
            InfoChamp infoCol = this._InfoImportation[ChampDImportation.Collection];

            // Header per store, collection, order date and tag; decides whether a bucket reuses a
            // header.
            Dictionary<string, TEntCde> mapIntEntCdes = new Dictionary<string, TEntCde>();
            // Headers grouped by collection, order date and tag without the store, so one group
            // holds the same order for several stores and is written in one instruction set.
            Dictionary<string, List<TEntCde>> mapImportationEntCdes = new Dictionary<string, List<TEntCde>>();
            // Lines of each header, used after the header write to copy the generated header
            // number onto its lines.
            Dictionary<TEntCde, List<TLigCde>> mapLigCdes = new Dictionary<TEntCde, List<TLigCde>>();

            // Same group keys as mapImportationEntCdes, then sub-keyed by critmod, dates,
            // collection and tag; each inner list is written as its own batch.
            Dictionary<string, Dictionary<string, List<TLigCde>>> importLigCdes = new Dictionary<string, Dictionary<string, List<TLigCde>>>();

            InfoTable CdeTable = this._IExtracteur.InfoTables.ReturnObject("entcde");
            DescriptionChamp libelleCdeChamp = CdeTable.Champs.ReturnObject("libelle");
            DescriptionChamp tagCdeChamp = CdeTable.Champs.ReturnObject("tag");

            // When EnteteCdeRensaren is active, TagRensaren replaces Tag in every key below,
            // matching the bucket key from Import.
            InfoChamp tagChamp = this._InfoImportation[ChampDImportation.EnteteCdeRensaren];
            InfoChamp coefch = this._InfoImportation[ChampDImportation.PA_Reel];
            
            foreach (LigneCde lignecde in this._DicLignes.Values)
            {
                SQLDirectReader.DataTraitmentEventHandler entcdeReader = null;
                
                // Buckets whose sizes were all dropped for lack of quantity produce nothing.
                if ( lignecde.Tailles.Count != 0 )
                {
                    String strChapo;

                    // When the store number fails _AModifier and the Magasin field is active, the
                    // raw code is resolved again with the _RMagasin query. Failure returns from
                    // the whole method, so nothing at all is written.
                    if (!this._AModifier(lignecde.No_Magasin) && infoMagasin.Actif)
                    {
                        lignecde.No_Magasin = this._IExtracteur.DonneeMoiLeNoDe(Source, string.Format(_RMagasin, lignecde.Magasin.Replace("'", "''"), this._No_Param_Referencier));
                        if (!this._AModifier(lignecde.No_Magasin))
                        {
                            this.MessageErr(LoadPack.StringFormat("Le code magasin ({0}) n'est pas défini, le fichier est ignoré", lignecde.Magasin.ToUpper()));
                            return;
                        }
                    }
                    // Same second attempt for the collection, with the same effect on failure.
                    if (!this._AModifier(lignecde.No_Collection) && infoCol.Actif)
                    {
                        lignecde.No_Collection = this._IExtracteur.DonneeMoiLeNoDe(Source, string.Format(_RCollection, lignecde.Collection.Replace("'", "''"), this._No_Param_Referencier));
                        if (!this._AModifier(lignecde.No_Collection))
                        {
                            this.MessageErr(LoadPack.StringFormat("Le code collection ({0}) n'est pas défini, le fichier est ignoré", lignecde.Collection.ToUpper()));
                            return;
                        }
                    }

                    // Tax cache key; the same key is rebuilt at the size loop, so the lookup there
                    // always finds an entry.
                    strChapo = string.Format("{0}-{1}", lignecde.No_Magasin, lignecde.No_Groupe_Taxe);
                    if (!this._Taxes.ContainsKey(strChapo))
                    {
                        LGroupe_Taxe GroupeTaxes = null;

                        // No query text is given: RawTraitement hands the reader to
                        // LGroupe_Taxe.CreateOnGroupe_Taxe, which loads the group for this store
                        // at the order date.
                        SQLDirectReader readGroupe = new SQLDirectReader(this._IExtracteur.SqlConnection);
                        readGroupe.RawTraitement += new SQLDirectReader.RawTraitementEventHandler(
                            delegate(SQLDirectReader Reader)
                            {
                                GroupeTaxes = LGroupe_Taxe.CreateOnGroupe_Taxe(lignecde.No_Groupe_Taxe, this._DateBon.Date, lignecde.No_Magasin, Reader);
                            });
                        readGroupe.Execute(Source);
                        this._Taxes.Add(strChapo, GroupeTaxes.Taxes);
                    }

                    // Header key; buckets differing only by critmod or delivery date share one
                    // header.
                    strChapo = string.Format("{0}-{1}-{2:d}-{3}", lignecde.No_Magasin, lignecde.No_Collection, lignecde.DateCde, tagChamp.Actif ? lignecde.TagRensaren : lignecde.Tag);

                    TEntCde entcde = null;
                    if (!mapIntEntCdes.ContainsKey(strChapo))
                    {
                        #region "Cabecera"

                        entcde = new TEntCde();

                        // With the real purchase price taken from the file the header coefficient
                        // is 1, since PA is not derived from PCF in that case.
                        if (!coefch.Actif)
                        {
                            entcde.Coef_Pa = this._Coef_Pa;
                        }
                        else
                        {
                            entcde.Coef_Pa = 1;
                        }
                        entcde.Date_Ent = lignecde.DateCde;
                        entcde.Flag_Type = this._TypeCde;
                        entcde.No_Collection = lignecde.No_Collection;
                        entcde.No_Fournisseur = this._No_Fournisseur;
                        entcde.No_Magasin = lignecde.No_Magasin;

                        entcde.Libelle = this.ALaBonneTaille(LoadPack.StringFormat("Importation du fichier {0}", new FileInfo(this._FileName).Name), libelleCdeChamp);
                        // New headers start with MAJ -1; the final instruction set of each group
                        // updates maj to 2.
                        entcde.MAJ = -1;
                        entcde.Tag = this.ALaBonneTaille(lignecde.Tag, tagCdeChamp);
                        
                        // With ModifCde, an existing header is searched by code_ent built from
                        // TagRensaren through _ForamtTag, or else by tag; with neither available
                        // no search is made and the header stays new.
                        if ((TBool)this._InfoImportation[OptionImportion.ModifCde].Donnee == TBool.True)
                        {
                            String strInst = "";
                            if (tagChamp.Actif)
                            {
                                strInst = string.Format("SELECT no_entcde, no_fournisseur, no_magasin, code_ent, entmulti FROM entcde WHERE code_ent = '{0}'", this._ForamtTag(lignecde.TagRensaren, (string)this._InfoImportation[OptionImportion.FormatCodeEnteteCde].Donnee).Replace("'", "''"));
                            }
                            else if (entcde.Tag != "")
                            {
                                strInst = string.Format("SELECT no_entcde, no_fournisseur, no_magasin, code_ent, entmulti  FROM entcde WHERE tag = '{0}'", entcde.Tag.Replace("'", "''"));
                            }

                            if (strInst != "")
                            {
                                SQLDirectReader seekEntCde = new SQLDirectReader(this._IExtracteur.SqlConnection, strInst);

                                // A supplier or store mismatch reports an error and stops reading,
                                // so the header keeps no internal number. Otherwise the existing
                                // number, code_ent and entmulti are copied; with several rows an
                                // error is reported and the last row's values remain.
                                seekEntCde.DatasTraitment += entcdeReader = new SQLDirectReader.DataTraitmentEventHandler(
                                delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                                {
                                    int NbrDataRows = 0;
                                    while (SqlDataResult.DataReader.Read())
                                    {
                                        Reader.CancelCheck();
                                        NbrDataRows++;
                                        if (entcde.No_Fournisseur != SqlDataResult.DataReader.GetString(1))
                                        {
                                            this.MessageErr(LoadPack.StringFormat("Le fournisseur n'est pas le même que la commande du tag {0}", entcde.Tag.ToUpper()));
                                            return;
                                        }
                                        if (entcde.No_Magasin != SqlDataResult.DataReader.GetString(2))
                                        {
                                            this.MessageErr(LoadPack.StringFormat("Le magasin n'est pas le même que la commande du tag {0}", entcde.Tag.ToUpper()));
                                            return;
                                        }
                                        entcde.SetNoInterne(SqlDataResult.DataReader.GetString(0));
                                        entcde.Code_Ent = SqlDataResult.DataReader.GetString(3);
                                        entcde.Entmulti = SqlDataResult.DataReader.GetString(4);
                                    }

                                    if (NbrDataRows > 1)
                                    {
                                        this.MessageErr(LoadPack.StringFormat("Il y a plus d'une entête de commande pour le  tag {0}", entcde.Tag.ToUpper()));
                                    }

                                });
                                seekEntCde.Execute(Source);
                            }
                        }
                        // Registered whether or not an existing header was found, so later buckets
                        // with the same key reuse this object.
                        mapIntEntCdes.Add(strChapo, entcde);

                        // Group key without the store; it must equal the key used for
                        // importLigCdes below, because the write pass reads importLigCdes with it.
                        strChapo = string.Format("{0}-{1:d}-{2}", lignecde.No_Collection, lignecde.DateCde, tagChamp.Actif ? lignecde.TagRensaren : lignecde.Tag);

                        if (!mapImportationEntCdes.ContainsKey(strChapo))
                        {
                            List<TEntCde> entCdes = new List<TEntCde>();
                            entCdes.Add(entcde);
                            mapImportationEntCdes.Add(strChapo, entCdes);
                        }
                        else
                        {
                            mapImportationEntCdes[strChapo].Add(entcde);
                        }
                        
                        #endregion
                    }
                    else
                    {
                        entcde = mapIntEntCdes[strChapo];
                    }
                    
                    // Counts lines so the write step can show progress over the same total.
                    nbrLigCdeImp++;

                    #region "Ligne"

                    TLigCde ligcde = new TLigCde();

                    ligcde.No_Critmod = lignecde.No_CritMod;
                    ligcde.Date_Liv = lignecde.DatePrev;

                    if (!mapLigCdes.ContainsKey(entcde))
                    {
                        List<TLigCde> newLig = new List<TLigCde>();
                        newLig.Add(ligcde);
                        mapLigCdes.Add(entcde, newLig);
                    }
                    else
                    {
                        mapLigCdes[entcde].Add(ligcde);
                    }

                    // Existing-line lookup runs only when the header passes ReadOk; the query uses
                    // the header's internal number.
                    if ((TBool)this._InfoImportation[OptionImportion.ModifCde].Donnee == TBool.True && entcde.ReadOk())
                    {
                        SQLDirectReader.DataTraitmentEventHandler seekLigCde = null;

                        InfoChamp infoLig = this._InfoImportation[ChampDImportation.LigCdeRensaren];

                        string strInst = "";
                        if (infoLig.Actif)
                        {
                            // By line tag, formatted with the same FormatCodeEnteteCde pattern as
                            // the header; otherwise by critmod, and also by delivery date unless
                            // the CritModCde option is True.
                            strInst = string.Format("SELECT no_ligcde, code_ligne, no_critmod, ligmulti FROM ligcde WHERE no_entcde = {0} AND code_ligne = '{1}'", entcde.No_Interne, this._ForamtTag(lignecde.TagLigCde, (string)this._InfoImportation[OptionImportion.FormatCodeEnteteCde].Donnee).Replace("'", "''"));
                        }
                        else
                        {
                            strInst = string.Format("SELECT no_ligcde, code_ligne, no_critmod, ligmulti FROM ligcde WHERE no_entcde = {0} AND no_critmod = {1}", entcde.No_Interne, lignecde.No_CritMod);
                            if ((TBool)this._InfoImportation[OptionImportion.CritModCde].Donnee == TBool.False)
                            {
                                strInst += string.Format(" AND date_liv = '{0}'", StringSQL.FormatSQLDate(lignecde.DatePrev));
                            }

                        }

                        if (strInst != "")
                        {
                            SQLDirectReader seekLgnCde = new SQLDirectReader(this._IExtracteur.SqlConnection, strInst);

                            // A critmod mismatch stops reading and leaves the line new; it is
                            // reported as an error only when matching by line tag. Several rows
                            // report an error, and with line tags the last row's values stay on
                            // the line.
                            seekLgnCde.DatasTraitment += seekLigCde = new SQLDirectReader.DataTraitmentEventHandler(
                                delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                                {
                                    int NbrDataRows = 0;
                                    while (SqlDataResult.DataReader.Read())
                                    {
                                        Reader.CancelCheck();
                                        NbrDataRows++;
                                        if (ligcde.No_Critmod != SqlDataResult.DataReader.GetString(2))
                                        {
                                            if(infoLig.Actif) 
                                            {
                                                this.MessageErr(LoadPack.StringFormat("Le critmod n'est pas le même que la ligne commande du tag {0}", lignecde.TagLigCde.ToUpper()));
                                            }
                                            return;
                                        }
                                        ligcde.SetNoInterne(SqlDataResult.DataReader.GetString(0));
                                        ligcde.Code_Ligne = SqlDataResult.DataReader.GetString(1);
                                        ligcde.Ligmulti = SqlDataResult.DataReader.GetString(3);
                                    }
                                    if (NbrDataRows > 1)
                                    {
                                        if (infoLig.Actif)
                                        {
                                            this.MessageErr(LoadPack.StringFormat("Il y a plus d'une ligne de commande pour le  tag {0}", lignecde.TagLigCde.ToUpper()));
                                            return;
                                        }
                                        this.MessageErr(LoadPack.StringFormat("Il y a plus d'une ligne de commande pour le critère {0}", lignecde.No_CritMod));
                                    }


                                    return;
                                });
                            seekLgnCde.Execute(Source);
                        }
                    }

                    // Same group key as at the header, so lines land under the group their header
                    // was written with.
                    strChapo = string.Format("{0}-{1:d}-{2}", lignecde.No_Collection, lignecde.DateCde, tagChamp.Actif ? lignecde.TagRensaren : lignecde.Tag);
                    
                    Dictionary<string, List<TLigCde>> lignesCdesTmp = null;

                    if (!importLigCdes.ContainsKey(strChapo))
                    {
                        lignesCdesTmp = new Dictionary<string, List<TLigCde>>();
                        importLigCdes.Add(strChapo, lignesCdesTmp);
                    }
                    else
                    {
                        lignesCdesTmp = importLigCdes[strChapo];
                    }

                    // Sub-key without the store, so the same line for several stores falls into
                    // one list and is written in one batch.
                    strChapo = string.Format("{0}-{1:d}-{2:d}-{3}-{4}", lignecde.No_CritMod, lignecde.DateCde, lignecde.DatePrev, lignecde.No_Collection, tagChamp.Actif ? lignecde.TagRensaren : lignecde.Tag);

                    if (!lignesCdesTmp.ContainsKey(strChapo))
                    {
                        List<TLigCde> newLigCde = new List<TLigCde>();
                        newLigCde.Add(ligcde);
                        lignesCdesTmp.Add(strChapo, newLigCde);
                    }
                    else
                    {
                        lignesCdesTmp[strChapo].Add(ligcde);
                    }

                    #endregion

                    strChapo = string.Format("{0}-{1}", lignecde.No_Magasin, lignecde.No_Groupe_Taxe);

                    // Details of this bucket keyed by size label: two gencods with the same label
                    // add into one detail, and the first keeps its prices.
                    Dictionary<string, TDetCde> detCds = new Dictionary<string, TDetCde>();

                    #region "Tailles"

                    foreach (structureTaille stTaille in lignecde.Tailles.Values)
                    {
                        SQLDirectReader.DataTraitmentEventHandler seekDetCde = null;

                        String strIdx = string.Format("{0}", stTaille.No_LibTaille);
                        if (detCds.ContainsKey(strIdx))
                        {
                            detCds[strIdx].Qt_Cde += stTaille.Qte;
                        }
                        else
                        {
                            #region "Traitement d'une Taille"

                            TDetCde detcde = new TDetCde();
                            detCds.Add(strIdx, detcde);

                            // A known article is referenced directly; otherwise an RArticle is
                            // built for the critmod, size and store with a default tarification
                            // price, and attached to the detail.
                            if (stTaille.No_Article != "")
                            {
                                detcde.No_Article = stTaille.No_Article;
                                detcde.Qt_Cde += stTaille.Qte;
                            }
                            else
                            {
                                RArticle Rarticle = new RArticle();

                                #region "Cabecera_Article"

                                Rarticle.No_Critmod = lignecde.No_CritMod;
                                Rarticle.No_LibTaille = stTaille.No_LibTaille;
                                Rarticle.No_Magasin = lignecde.No_Magasin;
                                if (coefch.Actif)
                                {
                                    Rarticle.PA = stTaille.Pa_Reel;
                                }
                                else
                                {
                                    // Article PA follows the same rule as the detail: PCF 20 with
                                    // coefficient 2 gives 40 unless the real price came from the
                                    // file.
                                    Rarticle.PA = stTaille.PCF * this._Coef_Pa;
                                }
                                Rarticle.PA_HC = stTaille.PCF;

                                #endregion
                                #region "Prix"
                                TPrix_Tarification TPrix_Tarification = new TPrix_Tarification();
                                TPrix_Tarification.PV = stTaille.Pv;
                                TPrix_Tarification.No_Tarification = this._UserParams.Comportement.TarificationDefaut; //No de la Tarif défault;
                                Rarticle.PrixTarifications.Add(TPrix_Tarification);
                                #endregion

                                detcde.SetArticle(Rarticle);

                                // A model flagged pm marks the new tarification price as
                                // non-modifiable.
                                if (lignecde.Pm) { TPrix_Tarification.NonModif = true; }

                                detcde.Qt_Cde += stTaille.Qte;
                            }
                            #region "Détail"
                            detcde.No_LibTaille = stTaille.No_LibTaille;
                            if (coefch.Actif)
                            {
                                detcde.PA = stTaille.Pa_Reel;
                            }
                            else
                            {
                                detcde.PA = stTaille.PCF * this._Coef_Pa;
                            }
                            detcde.PA_HC = stTaille.PCF;
                            detcde.PV = stTaille.Pv;
                            #endregion
                            #region "Les Monnaies"
                            // Second-currency amounts use the unconverted file values, and the
                            // TPaMonnaies entry ties them to the import currency's number.
                            if (this._ForcerMonnaies)
                            {
                                if (coefch.Actif)
                                {
                                    detcde.PA2 = stTaille.Pa_Reelfile;
                                }
                                else
                                {
                                    detcde.PA2 = stTaille.PCFfile * this._Coef_Pa;
                                }
                                detcde.PA_HC2 = stTaille.PCFfile;
                                detcde.PV2 = stTaille.Pvfile;

                                TPaMonnaies Monnaie = new TPaMonnaies();
                                Monnaie.No_Article = detcde.No_Article;
                                Monnaie.No_Monnaies = this._Monnaies.No_Interne;
                                Monnaie.Pa_HC = detcde.PA_HC2;
                                Monnaie.PaModif = detcde.PA_HC2;
                                Monnaie.PA = detcde.PA2;
                                detcde.PaMonnaies = Monnaie;
                            }
                            #endregion
                            #region "Taxes"
                            // Taxes come from the cache filled earlier for the same store and tax
                            // group.
                            detcde.SetTaxes(this._Taxes[strChapo]);


                            // An existing detail is looked up only for a matched line and a known
                            // article. Its quantity and price go into the Modif fields, and the
                            // delivered and cancelled quantities are kept. The pa_hc2 column is
                            // read only when forced, the case where PaMonnaies was created.
                            if ((TBool)this._InfoImportation[OptionImportion.ModifCde].Donnee == TBool.True && ligcde.ReadOk() && stTaille.No_Article != "")
                            {

                                detcde.No_LigCde = ligcde.No_Interne;
                                string strInst = string.Format("SELECT no_detcde, qt_cde, pa, pa_hc2, qt_liv, qt_ann FROM detcde WHERE no_ligcde = {0} AND no_article = {1}", ligcde.No_Interne, stTaille.No_Article);
                                SQLDirectReader seekDetcde = new SQLDirectReader(this._IExtracteur.SqlConnection, strInst);

                                seekDetcde.DatasTraitment += seekDetCde = new SQLDirectReader.DataTraitmentEventHandler(
                                    delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                                    {
                                        int NbrDataRows = 0;
                                        while (SqlDataResult.DataReader.Read())
                                        {
                                            Reader.CancelCheck();
                                            NbrDataRows++;
                                            detcde.SetNoInterne(SqlDataResult.DataReader.GetString(0));

                                            detcde.QteModif = SqlDataResult.DataReader.GetInt32(1);
                                            detcde.PaModif = SqlDataResult.DataReader.GetDecimal(2);
                                            detcde.Qt_Liv = SqlDataResult.DataReader.GetInt32(4);
                                            detcde.Qt_Ann = SqlDataResult.DataReader.GetInt32(5);

                                            if (this._ForcerMonnaies)
                                            {
                                                detcde.PaMonnaies.PaModif = SqlDataResult.DataReader.GetDecimal(3);
                                            }
                                        }

                                        if (NbrDataRows > 1)
                                        {
                                            this.MessageErr(LoadPack.StringFormat("Il y a plus d'une detcde de commande pour l'article {0}", stTaille.No_Article));
                                        }

                                    });
                                seekDetcde.Execute(Source);
                            }
                            #endregion

                            // Only the first detail per size label is attached; later sizes with
                            // that label only raise its Qt_Cde.
                            ligcde.DetCdes.Add(detcde);

                            #endregion
                        }
                    }
                    #endregion

                }
            }
            
            // Switches the progress display to the write step counted in lines.
            Source.Stats.ClearSteps();
            Source.Stats.AddStep(new ProgressStep(LoadPack.Translate("Importation des commandes"), LoadPack.Translate("Ecriture dans la base"), true));
            Source.Stats.ChangeToStep(0, nbrLigCdeImp);
            Source.Stats.Invalidate();

            // Each group is written independently: headers first, then line batches, then the
            // final maj update and control file.
            foreach (KeyValuePair<string, List<TEntCde>> entreeImport in mapImportationEntCdes)
            {
                List<TEntCde> entcdes = entreeImport.Value;
                #region  "Ecriture des entêtes"
                TEntCdes instEntcdes = new TEntCdes();

                foreach (TEntCde entcdeTmp in entcdes)
                {
                    // In forced mode each header carries the import currency, the Multi flag and a
                    // parity equal to the conversion of one unit into the store currency.
                    if (this._ForcerMonnaies)
                    {
                        entcdeTmp.No_Double_Monnaie = this._Monnaies.No_Interne;
                        LMonnaies MonnaiesMagasin = this.RetourMonnaiesMagasin(entcdeTmp.No_Magasin, Source);
                        entcdeTmp.Multi = true;
                        entcdeTmp.Parite = MonnaiesMagasin.ToConvert(1m, this._Monnaies, this._UserParams.Comportement.TailleDecimal);
                    }
                    instEntcdes.Add(entcdeTmp);
                }
                
                // The replicator returns the generated numbers; only the first header's number is
                // read, and its entmulti is used to find the group's other headers.
                Instructions instEntCde = instEntcdes.InstructionWrite();
                NoReturns nRet = this._IExtracteur.SendToReplicateur(Source, instEntCde);

                string firstEntcde = nRet.ReturnNo_Interne("entcde");

                Dictionary<string, string> tableno = new Dictionary<string, string>();
                string multi = "";
                // Lists every header sharing that entmulti and maps store to header number; this
                // relies on one header per store in the group, since Add does not accept a
                // repeated store. A creation message is shown for each header.
                SQLDirectReader seek = new SQLDirectReader(this._IExtracteur.SqlConnection, string.Format("SELECT DISTINCT e.no_magasin, e.no_entcde, e.entmulti, e.code_ent, e.no_collection FROM entcde AS e WHERE e.entmulti IN(SELECT entmulti FROM entcde WHERE no_entcde = '{0}')", firstEntcde));
                seek.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(
                    delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                    {
                        while (SqlDataResult.DataReader.Read())
                        {
                            Reader.CancelCheck();
                            multi = SqlDataResult.DataReader.GetString(2);
                            tableno.Add(SqlDataResult.DataReader.GetString(0), SqlDataResult.DataReader.GetString(1));
                            this.IExtracteur.Message(LoadPack.StringFormat("Création du bon de commande N° {0} de la collection [(COL {1})]", ProcedureFormatage.PCode(this._UserParams, SqlDataResult.DataReader.GetInt64(3)), SqlDataResult.DataReader.GetString(4)));
                        }
                    });
                seek.Execute(Source);

                // Each written header takes the number found for its store, and that number is
                // copied onto all of its lines for the batch step.
                foreach (TEntCde entcdetmp in entcdes)
                {
                    string No_EntCdeGen = tableno[entcdetmp.No_Magasin];

                    entcdetmp.SetNoInterne(No_EntCdeGen);

                    entcdetmp.Entmulti = multi;

                    foreach (TLigCde ligcde in mapLigCdes[entcdetmp])
                    {
                        ligcde.No_EntCde = No_EntCdeGen;
                    }
                }
                
                instEntcdes.ForceNew();

                string strChapo = entreeImport.Key;

                // Each sub-list is attached to its headers by number and written as one batch. The
                // headers' line lists are then cleared so the next batch sends only new lines.
                foreach (List<TLigCde> ligcdes in importLigCdes[strChapo].Values)
                {
                    foreach (TLigCde ligcde in ligcdes)
                    {
                        TEntCde entcdetmp = instEntcdes.RetClassWrite(ligcde.No_EntCde);
                        entcdetmp.LigCdes.Add(ligcde);
                        Source.Stats.CurrentNbMade++;
                    }
                    instEntCde = instEntcdes.InstructionWrite();
                    nRet = this._IExtracteur.SendToReplicateur(Source, instEntCde);

                    foreach (TEntCde entcdetmp in instEntcdes)
                    {
                        entcdetmp.LigCdes.Clear();
                    }
                    instEntcdes.ForceNew();

                }
                
                // Closing set for the group: maj set to 2 on each header and the control file
                // entry, sent together.
                instEntCde = new Instructions();
                foreach (TEntCde entcdetmp in instEntcdes)
                {
                    InstUpdateNoInterne instEntcde = new InstUpdateNoInterne("entcde", new RepGestionBase.Replication.Field[] { new RepGestionBase.Replication.Field("maj", 2) }, entcdetmp.No_Interne);
                    instEntCde.Add(instEntcde);
                }
                instEntCde.Add(this.AddControlFile());

                nRet = this._IExtracteur.SendToReplicateur(Source, instEntCde);
                #endregion
            }
        }

        #endregion

        #region "Methods Prives"

        /// <summary>
        /// Clears the context first so "no row" can be detected by Import. Each row overwrites the
        /// context, so the last row wins. Article, purchase price and pm are read only when
        /// no_article is not null, and pv only when it is not null; otherwise they stay empty, 0 or
        /// false.
        /// </summary>
        private void readGencode_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            Reader.ContextReturnData = null;
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                string No_CritMod = SqlDataResult.DataReader.GetString(0);
                string No_LibTaille = SqlDataResult.DataReader.GetString(1);
                string No_Groupe_Taxe = SqlDataResult.DataReader.GetString(3);
                decimal Pa_HC = 0;
                decimal Pv = 0;
                bool Pm = false;
                string No_Article = "";
                if (!SqlDataResult.DataReader.IsDBNull(2))
                {
                    No_Article = SqlDataResult.DataReader.GetString(2);
                    Pa_HC = SqlDataResult.DataReader.GetDecimal(4);
                    Pm = SqlDataResult.DataReader.GetBoolean(6);
                    if (!SqlDataResult.DataReader.IsDBNull(5))
                    {
                        Pv = SqlDataResult.DataReader.GetDecimal(5);
                    }
                }
                Reader.ContextReturnData = new object[] { No_CritMod, No_LibTaille, No_Article, No_Groupe_Taxe, Pa_HC, Pv, Pm };
            }
        }

        /// <summary>
        /// With no pattern the tag is returned as is, or "0" when empty. With a pattern, the first
        /// regex match on the lowercased tag combines named groups cpt and nur as (cpt &lt;&lt; 14)
        /// + nur, so cpt 3 and nur 25 give 49177. No match gives "0", and a non-numeric group makes
        /// Convert.ToInt64 throw.
        /// </summary>
        private string _ForamtTag(string Chaine, string Format)
        {
            if (Format == null || Format == "")
            {
                if (Chaine == "") { return "0"; }
                return Chaine;
            }

            string Valeur = "0";

            Regex exp = new Regex(Format);
            MatchCollection IDs = exp.Matches(Chaine.ToLower());

            foreach (Match ID in IDs)
            {
                GroupCollection matchGroups = ID.Groups;
                string cpt = matchGroups["cpt"].Value.Trim();
                string nur = matchGroups["nur"].Value.Trim();
                Valeur = ((Convert.ToInt64(cpt) << 14) + Convert.ToInt64(nur)).ToString();
                break;
            }
            return Valeur;
        }

        #endregion

        #region "class LigneCde"

        /// <summary>
        /// One bucket of file lines sharing store, collection, critmod, dates and tag. The raw
        /// Magasin and Collection codes allow a second lookup in Enregistrement, and Tailles holds
        /// one size per gencod.
        /// </summary>
        private class LigneCde
        {
            
            public string No_CritMod = "";
            public DateTime DateCde = DateTime.MinValue;
            public DateTime DatePrev = DateTime.MinValue;
            public string No_Magasin = "";
            public string No_Collection = "";
            public string No_Groupe_Taxe = "";
            public bool Pm = false;
            public Dictionary<String, structureTaille> Tailles = new Dictionary<string, structureTaille>();

            public string Magasin = "";
            public string Collection = "";
            public string Tag = "";
            public string TagRensaren = "";
            public string TagLigCde = "";
        }

        #endregion

        #region " class structureTaille "

        /// <summary>
        /// Per-gencod size data: PCF, Pa_Reel and Pv are in store currency after any conversion.
        /// The "file" fields keep the file values after the optional division by 100 but before
        /// conversion, and Qte is the summed quantity.
        /// </summary>
        private class structureTaille
        {
            public string No_Article = "";
            public string No_LibTaille = "";
            public string Gencod = "";
            public decimal PCF = 0;
            public decimal Pa_Reel = 0;
            public decimal Pv = 0;
            public decimal PARevient = 0; 
            public int Qte = 0;

            public decimal PCFfile = 0;
            public decimal Pvfile = 0;
            public decimal Pa_Reelfile = 0;   
        }

        #endregion
    }

    #endregion
}
