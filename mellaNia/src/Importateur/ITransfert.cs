/*
 * Turns each line of an import file into store-to-store transfer data, then writes transfer
 * documents through the replicator. Init has to run first because it creates the two dictionaries
 * the other methods fill. Each Import call resolves the sending and receiving stores, reads the
 * article and prices of both stores from the database, and merges the line into a LigneTra keyed
 * by stores, collection, critmod, date and tag. Fin stops when errors were counted and otherwise
 * calls Enregistrement in graphical mode. Enregistrement groups LigneTra into headers, loads and
 * caches taxes, then sends headers, lines in batches and the final maj update, in that order.
 */
using System;
using System.Collections.Generic;
using System.Text;

using LoadResources;
using TemplateObjet;
using RepGestionBase.Utilitaire;
using RepCommon;

using RepGestionBase.Replication;
using RepGestionSQL;
using GestionBase.ClassWrite;

using mellaNia.Utilitaire;
using mellaNia.Common;

namespace mellaNia.Importateur
{
    /// <summary>
    /// Transfer importer: Import accumulates the file in memory in _DicLignes, and nothing reaches
    /// the replicator as transfer data until Enregistrement runs.
    /// </summary>
    public class ITransfert : Extracteur
    {
        /// <summary>
        /// One pending transfer line: a single critmod moved from the sending (E) store to the
        /// receiving (R) store, holding the sizes met in the file.
        /// </summary>
        private class LigneTra
        {
            public bool Pm = false;
            /// <summary>
            /// Defaults to TD, but Enregistrement overwrites it with _OpTra before the header and
            /// details are built.
            /// </summary>
            public OpTra OpTra = OpTra.TD;
            public DateTime DateTra = DateTime.MinValue;
            /// <summary>
            /// Taken from the last row read by the query in Import; when several file lines share a
            /// key, the first LigneTra keeps its value.
            /// </summary>
            public string No_CritMod = "";
            public string No_MagasinE = "";
            public string No_MagasinR = "";
            public string No_Collection = "";
            public string No_Groupe_Taxe = "";
            /// <summary>
            /// Keyed by gencod, so the same gencod met twice sums its quantity instead of adding a
            /// size; only sizes with a quantity above zero are stored.
            /// </summary>
            public Dictionary<string, structureTaille> Tailles = new Dictionary<string, structureTaille>();
            /// <summary>
            /// Codes as read from the file, filled by _CalculNo through ref; Enregistrement uses
            /// them to look up the numbers again when the stored number is not valid.
            /// </summary>
            public string MagasinE = "";
            public string MagasinR = "";
            public string Collection = "";
            public string TagTra = "";
        }

        /// <summary>
        /// Per-gencod data: the E fields come from the sending store's article and the R fields
        /// from the receiving store's article of the same critmod and libtaille.
        /// </summary>
        private class structureTaille
        {
            public string No_ArticleE = "";
            /// <summary>
            /// Stays empty when the receiving store has no such article, which makes Enregistrement
            /// create one.
            /// </summary>
            public string No_ArticleR = "";
            public string No_LibTaille = "";
            public decimal PaE = 0;
            public decimal Pa_hcE = 0;
            public decimal PampE = 0;
            public decimal PvE = 0;
            /// <summary>
            /// Stays 0 when there is no receiving article, and 0 is the value Enregistrement tests
            /// to fall back on the sending prices.
            /// </summary>
            public decimal PaR = 0;
            public decimal Pa_hcR = 0;
            public decimal PvR = 0;
            public int Qte = 0;
            public string Gencod = "";
        }

        /// <summary>
        /// Key is built in Import as storeE-storeR-collection-critmod-date-tag; created in Init, so
        /// Import fails if Init has not run.
        /// </summary>
        private Dictionary<string, LigneTra> _DicLignes;

        /// <summary>
        /// Fallback store numbers, used only when the matching file column is not active.
        /// </summary>
        private string _No_MagasinE = "";
        private string _No_MagasinR = "";
        /// <summary>
        /// Fallback transfer date; it is also the date used to read taxes in Enregistrement,
        /// whatever the line's own date.
        /// </summary>
        private DateTime _DateBon = DateTime.MinValue;
        /// <summary>
        /// Multiplies the sending purchase price when the transfer options use catalogue or price
        /// change, and is copied onto each header.
        /// </summary>
        private decimal _Coef_Pa = 1;
        private string _No_Marque = "";

        /// <summary>
        /// Tax cache keyed "storeNumber-taxGroup", so each pair is read from the database only once
        /// per Enregistrement.
        /// </summary>
        private Dictionary<string, LTaxes> _Taxes;

        /// <summary>
        /// Builds the WHERE clause of the model search in Import; it receives Gencod by ref and may
        /// change it.
        /// </summary>
        private RModele _RModele;

        private OpTra _OpTra;

        /// <summary>
        /// The constructor only stores its arguments; the fixed false and "" are passed to the base
        /// class as they stand.
        /// </summary>
        public ITransfert(IExtracteur IExtracteur, TemplateObjet.ParamsControl.ParamsValues UserParams, OptionImp OptionImp, string No_Param_Referencier, string No_Collection, string No_Marque, string No_MagasinE, string No_MagasinR, DateTime DateBon, decimal Coef_Pa, OpTra OpTra) :
            base(IExtracteur, UserParams, OptionImp, No_Param_Referencier, No_Collection, false, "")
        {
            _No_MagasinE = No_MagasinE;
            _No_MagasinR = No_MagasinR;
            _DateBon = DateBon;
            _Coef_Pa = Coef_Pa;
            _No_Marque = No_Marque;
            _OpTra = OpTra;

            _RModele = new RModele(this, No_Marque);
        }

        #region Properties

        public override TImp TypeImport { get { return TImp.Transfert; } }

        #endregion

        /// <summary>
        /// Handles one file line; it returns without adding anything when a store code is unknown
        /// or the query finds no article, and otherwise adds or updates one size of a LigneTra.
        /// </summary>
        protected override void Import(ProgressTraitment Source, int Cpt, string Ligne)
        {
            var TParam = (TemplateObjet.ParamsControl.TypeParametre.Arrondi)_InfoImportation[OptionImportion.TypeArrondi].Donnee;

            LigneTra Ligne_D = new LigneTra();

            string TMagasinE = "";
            string TCollection = null;

            // Gencod serves as the size key, as the code searched for, and in the error messages.
            string Gencod = this.Gencod(Ligne);

            InfoTable ITMagasin = this._IExtracteur.InfoTables.ReturnObject("ref_magasin");
            InfoTable ITCollection = this._IExtracteur.InfoTables.ReturnObject("ref_collection");
            DescriptionChamp ICMagasin = ITMagasin.Champs.ReturnObject("code_magasin");
            DescriptionChamp ICCollection = ITCollection.Champs.ReturnObject("code_collection");

            // When the sending store column is active its code is resolved to a number; an empty
            // number means an unknown code.
            InfoChamp InfoIMagasinE = this._InfoImportation[ChampDImportation.MagasinE];
            if (InfoIMagasinE.Actif)
            {
                Ligne_D.No_MagasinE = _CalculNo(Source, this.ALaBonneTaille(InfoIMagasinE.Champ, ICMagasin), this._ErrMagasin, _RMagasin, ref this._OpenMagasin, ref Ligne_D.MagasinE, "ref_magasin", "code_magasin", LoadPack.Translate("Le code magasin ({0}) n'est pas défini"), ref TMagasinE);
                if (Ligne_D.No_MagasinE == "")
                {
                    // On an unknown store, the instructions queued so far are sent and cleared
                    // before the line is dropped, so they are not lost or sent twice.
                    this._IExtracteur.SendToReplicateur(Source, this._Instructions);
                    this._Instructions.Clear();
                    return;
                }
            }
            else
            {
                // Column inactive: every line uses the store given to the constructor.
                Ligne_D.No_MagasinE = _No_MagasinE;
            }

            InfoChamp InfoIMagasinR = this._InfoImportation[ChampDImportation.MagasinR];
            // Same resolution for the receiving store, with the same early exit on an unknown
            // code.
            if (InfoIMagasinR.Actif)
            {
                Ligne_D.No_MagasinR = _CalculNo(Source, this.ALaBonneTaille(InfoIMagasinR.Champ, ICMagasin), this._ErrMagasin, _RMagasin, ref this._OpenMagasin, ref Ligne_D.MagasinR, "ref_magasin", "code_magasin", LoadPack.Translate("Le code magasin ({0}) n'est pas défini"), ref TMagasinE);
                if (Ligne_D.No_MagasinR == "")
                {
                    this._IExtracteur.SendToReplicateur(Source, this._Instructions);
                    this._Instructions.Clear();
                    return;
                }
            }
            else
            {
                Ligne_D.No_MagasinR = _No_MagasinR;
            }

            //Lecture de la table entête
            InfoChamp InfoChampEnteteTra = this._InfoImportation[ChampDImportation.EnteteTra];
            // The header tag is lower-cased and cut to the length of enttra.tag, and it becomes
            // part of both the line key and the header key.
            if (InfoChampEnteteTra.Actif)
            {
                InfoTable IT = this._IExtracteur.InfoTables.ReturnObject("enttra");
                DescriptionChamp IC = IT.Champs.ReturnObject("tag");

                Ligne_D.TagTra = this.ALaBonneTaille(InfoChampEnteteTra.Champ.ToLower(), IC);
            }

            string Sql = "";
            // Both queries return the same 13 columns in the same order, because the reader below
            // reads them by position; ae is the sending store's article and ar the receiving
            // store's article with the same critmod and libtaille.
            if (this._InfoImportation[OptionImportion.RechercheModele].TBool == TBool.True)
            {
                Sql = string.Format("SELECT ae.no_critmod, ae.no_libtaille, ae.no_article, m.no_groupe_taxe, ae.pa_hc, ae.pa, pe.pv, cm.pm, ar.pa_hc, ar.pa, pr.pv, ar.no_article, ae.pamp" +
                    " FROM article AS ae" +
                    " LEFT JOIN critmod AS cm ON(cm.no_critmod = ae.no_critmod)" +
                    " LEFT JOIN modele AS m ON(m.no_modele = cm.no_modele)" +
                    " LEFT JOIN prix_tarification AS pe ON(pe.no_article = ae.no_article AND pe.no_tarification = '{1}')" +
                    " LEFT JOIN libtaille AS lt ON(lt.no_libtaille = ae.no_libtaille)" +
                    " LEFT JOIN niveau1 AS n1 ON(cm.no_niveau1 = n1.no_niveau1)" +
                    " LEFT JOIN niveau2 AS n2 ON(cm.no_niveau2 = n2.no_niveau2)" +
                    " LEFT JOIN niveau3 AS n3 ON(cm.no_niveau3 = n3.no_niveau3)" +
                    " LEFT JOIN niveau4 AS n4 ON(cm.no_niveau4 = n4.no_niveau4)" +
                    " LEFT JOIN article AS ar ON(ar.no_critmod = ae.no_critmod AND ar.no_libtaille = ae.no_libtaille AND ar.no_magasin = '{3}')" +
                    " LEFT JOIN prix_tarification AS pr ON(pr.no_article = ar.no_article AND pr.no_tarification = '{1}')" +
                    " WHERE ae.no_magasin = '{0}' AND {2}", Ligne_D.No_MagasinE, _UserParams.Comportement.TarificationDefaut, _RModele.RetourWhere(Source, Cpt, Ligne, ref Gencod), Ligne_D.No_MagasinR);
            }
            else
            {
                // Code search: the gencod is matched in the code table with its quotes doubled,
                // and the inner JOIN on ae keeps only codes that have an article in the sending
                // store.
                Sql = string.Format("SELECT cc.no_critmod, cc.no_libtaille, ae.no_article, m.no_groupe_taxe, ae.pa_hc, ae.pa, pe.pv, cm.pm, ar.pa_hc, ar.pa, pr.pv, ar.no_article, ae.pamp" +
                    " FROM code AS c" +
                    " LEFT JOIN critcode AS cc ON(cc.no_code = c.no_code)" +
                    " JOIN article AS ae ON(ae.no_critmod = cc.no_critmod AND ae.no_libtaille = cc.no_libtaille AND ae.no_magasin = '{0}')" +
                    " LEFT JOIN article AS ar ON(ar.no_critmod = cc.no_critmod AND ar.no_libtaille = cc.no_libtaille AND ar.no_magasin = '{4}')" +
                    " LEFT JOIN critmod AS cm ON(cm.no_critmod = cc.no_critmod)" +
                    " LEFT JOIN modele AS m ON(m.no_modele = cm.no_modele)" +
                    " LEFT JOIN prix_tarification AS pe ON(pe.no_article = ae.no_article AND pe.no_tarification = '{1}')" +
                    " LEFT JOIN prix_tarification AS pr ON(pr.no_article = ar.no_article AND pr.no_tarification = '{1}')" +
                    " WHERE c.code = '{2}' AND {3}", Ligne_D.No_MagasinE, _UserParams.Comportement.TarificationDefaut, (Gencod ?? "").Replace("'", "''"), ConditionCode.RetourWhereArticle("c"), Ligne_D.No_MagasinR);
            }

            // Captured and written by the delegate below; each row read overwrites them, so with
            // several rows the last one wins.
            string No_articleE = "";
            string No_articleR = "";
            string No_libtaille = "";

            decimal PaE = 0;
            decimal Pa_hcE = 0;
            decimal PaR = 0;
            decimal Pa_hcR = 0;
            decimal PvE = 0;
            decimal PvR = 0;
            decimal PampE = 0;

            SQLDirectReader DistantData = new SQLDirectReader(this._IExtracteur.SqlConnection, Sql);
            // ContextReturnData is reset to null and set to Ligne_D after each row, so after
            // Execute a non-null value means at least one row was returned.
            DistantData.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
                Reader.ContextReturnData = null;

                while (SqlDataResult.DataReader.Read())
                {
                    Ligne_D.No_CritMod = SqlDataResult.DataReader.GetString(0);
                    No_libtaille = SqlDataResult.DataReader.GetString(1);
                    Ligne_D.No_Groupe_Taxe = SqlDataResult.DataReader.GetString(3);

                    bool Pm = false;

                    // Article and price fields are read only when the sending article number is
                    // not null; otherwise they keep their earlier values and Pm stays false.
                    if (!SqlDataResult.DataReader.IsDBNull(2))
                    {
                        Reader.CancelCheck();

                        No_articleE = SqlDataResult.DataReader.GetString(2);
                        Pa_hcE = SqlDataResult.DataReader.GetDecimal(4);
                        PaE = SqlDataResult.DataReader.GetDecimal(5);
                        Pm = SqlDataResult.DataReader.GetBoolean(7);

                        // A missing sale price leaves PvE at 0.
                        if (!SqlDataResult.DataReader.IsDBNull(6)) { PvE = SqlDataResult.DataReader.GetDecimal(6); }

                        // A non-null column 8 means a receiving article exists; its sale price is
                        // read only when present, otherwise PvR stays 0.
                        if (!SqlDataResult.DataReader.IsDBNull(8))
                        {
                            Pa_hcR = SqlDataResult.DataReader.GetDecimal(8);
                            PaR = SqlDataResult.DataReader.GetDecimal(9);
                            No_articleR = SqlDataResult.DataReader.GetString(11);
                            if (!SqlDataResult.DataReader.IsDBNull(10)) { PvR = SqlDataResult.DataReader.GetDecimal(10); }
                        }

                        PampE = SqlDataResult.DataReader.GetDecimal(12);
                    }

                    Ligne_D.Pm = Pm;
                    Reader.ContextReturnData = Ligne_D;
                }
            };
            DistantData.Execute(Source);
            // No row: the error shows the part of Gencod before its first '-', and the line is
            // dropped.
            if (DistantData.ContextReturnData == null)
            {
                MessageErr(LoadPack.StringFormat("Le code ou le modèle ({0}) n'existe pas dans la base", Gencod.Split('-')[0]));
                return;
            }

            InfoChamp InfoICollection = this._InfoImportation[ChampDImportation.Collection];
            // Unlike the stores, an unresolved collection does not stop the line; Enregistrement
            // retries it and gives up on the whole write if it still fails.
            if (InfoICollection.Actif)
            {
                Ligne_D.No_Collection = _CalculNo(Source, this.ALaBonneTaille(InfoICollection.Champ, ICCollection), this._ErrCollection, _RCollection, ref this._OpenCollection, ref Ligne_D.Collection, "ref_collection", "code_collection", LoadPack.Translate("Le code collection ({0}) n'est pas défini"), ref TCollection);
            }
            else
            {
                Ligne_D.No_Collection = _No_Collection;
            }

            InfoChamp InfoIDateLiv = this._InfoImportation[ChampDImportation.DateLiv];
            if (InfoIDateLiv.Actif)
            {
                // A bad date is reported but the line goes on with DateTra left at
                // DateTime.MinValue.
                try
                {
                    Ligne_D.DateTra = DeFormatDate(InfoIDateLiv.Champ, OptionImportion.TypeDate);
                }
                catch
                {
                    MessageErr(LoadPack.StringFormat("Erreur de format de date ({0})", InfoIDateLiv.Champ));
                }
            }
            else
            {
                Ligne_D.DateTra = this._DateBon;
            }

            // The key joins stores, collection, critmod, short date and tag with '-': stores 1 and
            // 2, collection 3, critmod 40 and tag t1 give "1-2-3-40-<short date>-t1".
            TMagasinE = Ligne_D.No_MagasinE + "-" + Ligne_D.No_MagasinR + "-" + Ligne_D.No_Collection + "-" + Ligne_D.No_CritMod + "-" + Ligne_D.DateTra.ToString("d") + "-" + Ligne_D.TagTra;
            if (!this._DicLignes.ContainsKey(TMagasinE))
            {
                this._DicLignes.Add(TMagasinE, Ligne_D);
            }
            else
            {
                // An existing entry is reused and the new Ligne_D is dropped, so its Pm and tax
                // group do not replace the first ones.
                Ligne_D = this._DicLignes[TMagasinE];
            }

            // A new gencod becomes a size with the prices read above.
            if (!Ligne_D.Tailles.ContainsKey(Gencod))
            {
                structureTaille taille=new structureTaille();

                taille.No_ArticleE=No_articleE;
                taille.No_ArticleR=No_articleR;
                taille.No_LibTaille=No_libtaille;
                taille.Pa_hcE=Pa_hcE;
                taille.Pa_hcR=Pa_hcR;
                taille.PaE=PaE;
                taille.PaR=PaR;
                taille.PvE=PvE;
                taille.PvR=PvR;
                taille.PampE=PampE;

                InfoChamp InfoQTE = this._InfoImportation[ChampDImportation.Qte];
                // When the quantity column is inactive Qte stays 0, so no size is added and only
                // the message is shown.
                if (InfoQTE.Actif) { taille.Qte = InfoQTE.ChampInt; }

                if (taille.Qte > 0)
                {
                    Ligne_D.Tailles.Add(Gencod, taille);
                }
                else
                {
                    IExtracteur.Message(LoadPack.StringFormat("Il n'a pas de quantité pour le gencod ({0})", Gencod));
                }
            }
            else
            {
                InfoChamp InfoQTE = this._InfoImportation[ChampDImportation.Qte];
                // A repeated gencod adds its quantity to the stored size and is still reported as
                // an error.
                if (InfoQTE.Actif) { Ligne_D.Tailles[Gencod].Qte += InfoQTE.ChampInt; }
                MessageErr(LoadPack.StringFormat("Seconde entrée pour le gencod ({0})", Gencod));
            }
        }

        /// <summary>
        /// Sets up the progress step and creates empty line and tax dictionaries, which drops
        /// anything left from an earlier run.
        /// </summary>
        protected override void Init(ProgressTraitment Source)
        {
            Source.Stats.ClearSteps();
            Source.Stats.AddStep(new ProgressStep(LoadPack.Translate("Importation des transferts"), LoadPack.Translate("Traitement du fichier"), false));
            Source.Stats.Invalidate();
            IExtracteur.Message(LoadPack.Translate("Traitement des transferts"));

            this._DicLignes = new Dictionary<string, LigneTra>();

            this._Taxes = new Dictionary<string, LTaxes>();
        }

        /// <summary>
        /// When errors were counted, nothing is written and _ToBeContinue is cleared; otherwise the
        /// write runs here only in graphical mode.
        /// </summary>
        protected override void Fin(ProgressTraitment Source)
        {
            if (this.CptError != 0)
            {
                this._ToBeContinue = false;
                return;
            }

            if (_IExtracteur.Graphique)
            {
                this.Enregistrement(Source);
            }
        }

        /// <summary>
        /// Builds headers, lines and details from _DicLignes, then writes them in three passes:
        /// headers, lines in batches, and maj updates with the control file.
        /// </summary>
        public override void Enregistrement(ProgressTraitment Source)
        {
            //Ecritures des bons dan sla base
            RepGestionBase.Utilitaire.OptionTra OTra = new RepGestionBase.Utilitaire.OptionTra(this._UserParams);
            // Transfer options are read once; ReturnInfo then gives the options for each
            // sending/receiving store pair.
            OTra.Lecture(Source, this._IExtracteur.SqlConnection);

            int Cpt = 0;

            InfoChamp InfoIMagasinE = this._InfoImportation[ChampDImportation.MagasinE];
            InfoChamp InfoIMagasinR = this._InfoImportation[ChampDImportation.MagasinR];
            InfoChamp InfoIColl = this._InfoImportation[ChampDImportation.Collection];

            Dictionary<string, TEntTra> DicEntTra = new Dictionary<string, TEntTra>();
            Dictionary<TEntTra, List<TLigTra>> DicLigTra = new Dictionary<TEntTra, List<TLigTra>>();

            InfoTable ITEntTra = this._IExtracteur.InfoTables.ReturnObject("enttra");
            DescriptionChamp ICLib = ITEntTra.Champs.ReturnObject("libelle");

            foreach (LigneTra Ligne in this._DicLignes.Values)
            {
                // Lines whose sizes were all rejected for zero quantity are skipped.
                if (Ligne.Tailles.Count != 0)
                {
                    // When the stored number is not valid and the column is active, the code is
                    // looked up again; a failure returns before any write, so nothing from the
                    // file is written.
                    if (!this._AModifier(Ligne.No_MagasinE) && InfoIMagasinE.Actif)
                    {
                        Ligne.No_MagasinE = IExtracteur.DonneeMoiLeNoDe(Source, string.Format(_RMagasin, Ligne.MagasinE.Replace("'", "''"), this._No_Param_Referencier));
                        if (!this._AModifier(Ligne.No_MagasinE))
                        {
                            MessageErr(LoadPack.StringFormat("Le code magasin ({0}) n'est pas défini, le fichier est ignoré", Ligne.MagasinE.ToUpper()));
                            return;
                        }
                    }

                    if (!this._AModifier(Ligne.No_MagasinR) && InfoIMagasinR.Actif)
                    {
                        Ligne.No_MagasinR = IExtracteur.DonneeMoiLeNoDe(Source, string.Format(_RMagasin, Ligne.MagasinR.Replace("'", "''"), this._No_Param_Referencier));
                        if (!this._AModifier(Ligne.No_MagasinR))
                        {
                            MessageErr(LoadPack.StringFormat("Le code magasin ({0}) n'est pas défini, le fichier est ignoré", Ligne.MagasinR.ToUpper()));
                            return;
                        }
                    }

                    if (!this._AModifier(Ligne.No_Collection) && InfoIColl.Actif)
                    {
                        Ligne.No_Collection = IExtracteur.DonneeMoiLeNoDe(Source, string.Format(_RCollection, Ligne.Collection.Replace("'", "''"), this._No_Param_Referencier));
                        if (!this._AModifier(Ligne.No_Collection))
                        {
                            MessageErr(LoadPack.StringFormat("Le code collection ({0}) n'est pas défini, le fichier est ignoré", Ligne.Collection.ToUpper()));
                            return;
                        }
                    }

                    Ligne.OpTra = this._OpTra;

                    // Taxes for the sending store are read through readTaxes_RawTraitement with
                    // the tax group, the date of _DateBon and the store, in that order.
                    string Recherche = string.Format("{0}-{1}", Ligne.No_MagasinE, Ligne.No_Groupe_Taxe);
                    if (!this._Taxes.ContainsKey(Recherche))
                    {
                        SQLDirectReader readTaxes = new SQLDirectReader(this._IExtracteur.SqlConnection);

                        readTaxes.RawTraitement += readTaxes_RawTraitement;

                        readTaxes.Execute(Source, Ligne.No_Groupe_Taxe, this._DateBon.Date, Ligne.No_MagasinE);

                        LGroupe_Taxe Groupe_Taxe = (LGroupe_Taxe)readTaxes.ContextReturnData;

                        this._Taxes.Add(Recherche, Groupe_Taxe.Taxes);
                    }

                    // Same for the receiving store; both keys must exist because SetTaxes reads
                    // both below.
                    Recherche = string.Format("{0}-{1}", Ligne.No_MagasinR, Ligne.No_Groupe_Taxe);
                    if (!this._Taxes.ContainsKey(Recherche))
                    {
                        SQLDirectReader readTaxes = new SQLDirectReader(this._IExtracteur.SqlConnection);

                        readTaxes.RawTraitement += readTaxes_RawTraitement;

                        readTaxes.Execute(Source, Ligne.No_Groupe_Taxe, this._DateBon.Date, Ligne.No_MagasinR);

                        LGroupe_Taxe Groupe_Taxe = (LGroupe_Taxe)readTaxes.ContextReturnData;

                        this._Taxes.Add(Recherche, Groupe_Taxe.Taxes);
                    }

                    // Same fields as the line key minus the critmod, so lines that differ only by
                    // critmod share one header.
                    Recherche = string.Format("{0}-{1}-{2}-{3:d}-{4}", Ligne.No_MagasinE, Ligne.No_MagasinR, Ligne.No_Collection, Ligne.DateTra, Ligne.TagTra);
                    TEntTra ET = null;

                    if (!DicEntTra.ContainsKey(Recherche))
                    {
                        ET = new TEntTra();
                        ET.Coef_Pa = this._Coef_Pa;
                        ET.Date_Ent = Ligne.DateTra;
                        ET.Flag_OpTra = Ligne.OpTra;
                        ET.Flag_TypeTra = TypeTra.Mag_a_mag;
                        ET.No_Collection = Ligne.No_Collection;
                        ET.Libelle = this.ALaBonneTaille(LoadPack.StringFormat("Importation du fichier {0}", new System.IO.FileInfo(this._FileName).Name), ICLib);
                        // Header maj starts at -1 and is updated by the last pass once all lines
                        // are written.
                        ET.MAJ = -1;
                        ET.TagTra = Ligne.TagTra;

                        DicEntTra.Add(Recherche, ET);
                    }
                    else
                    {
                        ET = DicEntTra[Recherche];
                    }

                    // Counts transfer lines and gives the total of the write progress step.
                    Cpt++;

                    TLigTra LigT = new TLigTra();
                    LigT.OptionTra = OTra;

                    SCritMod CM = new SCritMod();
                    CM.Pm = Ligne.Pm;
                    CM.SetNo_Critmod(Ligne.No_CritMod);

                    LigT.No_MagasinC = Ligne.No_MagasinR;
                    LigT.No_MagasinD = Ligne.No_MagasinE;
                    LigT.Date_Tra = Ligne.DateTra;
                    LigT.No_Tarification = this._UserParams.Comportement.TarificationDefaut;
                    CM.ForceNew();
                    LigT.SetCritMod(CM);

                    if (!DicLigTra.ContainsKey(ET))
                    {
                        List<TLigTra> LigTra = new List<TLigTra>();
                        LigTra.Add(LigT);
                        DicLigTra.Add(ET, LigTra);
                    }
                    else
                    {
                        DicLigTra[ET].Add(LigT);
                    }

                    string Recherche_Taxe_E = string.Format("{0}-{1}", Ligne.No_MagasinE, Ligne.No_Groupe_Taxe);
                    string Recherche_Taxe_R = string.Format("{0}-{1}", Ligne.No_MagasinR, Ligne.No_Groupe_Taxe);
                    // Details are merged per libtaille, so two gencods with the same size add
                    // their quantities into one detail.
                    Dictionary<string, TDetTra> DicTailles = new Dictionary<string, TDetTra>();


                    foreach (structureTaille structureTaille in Ligne.Tailles.Values)
                    {
                        RepGestionBase.Utilitaire.OptionTra.InfoOptionTra InfoOTra = OTra.ReturnInfo(Ligne.No_MagasinE, Ligne.No_MagasinR);

                        string Recherche_Libtaille = string.Format("{0}", structureTaille.No_LibTaille);
                        // A merged size only adds its quantity; for TD the transferred quantity
                        // follows the requested quantity.
                        if (DicTailles.ContainsKey(Recherche_Libtaille))
                        {
                            DicTailles[Recherche_Libtaille].Qt_D = DicTailles[Recherche_Libtaille].Qt_D + structureTaille.Qte;
                            if (Ligne.OpTra == OpTra.TD) { DicTailles[Recherche_Libtaille].Qt_T = DicTailles[Recherche_Libtaille].Qt_D; }
                            continue;
                        }

                        TDetTra DT = new TDetTra();
                        DicTailles.Add(Recherche_Libtaille, DT);

                        DT.No_ArticleD = structureTaille.No_ArticleE;


                        decimal PaC = 0;
                        decimal PaHCC = 0;
                        decimal PvC = 0;

                        // Price choice: with catalogue, PaC is Pa_hcE times the coefficient, for
                        // example 10 × 1.2 = 12 with PaHCC 10; without catalogue but with PAMP it
                        // uses PampE; with only price change it uses PaE. Both use the sending
                        // sale price.
                        if (InfoOTra.UseChgPrix || InfoOTra.UseCatalogue)
                        {
                            if (InfoOTra.UseCatalogue)
                            {
                                // Si on est en catalogue on prend forcement le prix du catalogue compte tenu de l'état intiale de l'icm
                                PaC = structureTaille.Pa_hcE * _Coef_Pa;
                                PaHCC = structureTaille.Pa_hcE;
                                PvC = structureTaille.PvE;
                            }
                            else if (InfoOTra.UsePAMP)
                            {
                                // Sinon en PAMP
                                PaC = structureTaille.PampE * _Coef_Pa;
                                PaHCC = structureTaille.Pa_hcE;
                                PvC = structureTaille.PvE;
                            }
                            else
                            {
                                // Sinon en DA
                                PaC = structureTaille.PaE * _Coef_Pa;
                                PaHCC = structureTaille.Pa_hcE;
                                PvC = structureTaille.PvE;
                            }
                        }
                        else
                        {
                            //Sinon on regarde si on a le prix en magasin distant
                            // S'il n'est pas on prend celui du magasin de départ

                            if (structureTaille.PaR != 0)
                            {
                                PaC = structureTaille.PaR;
                                PaHCC = structureTaille.Pa_hcR;
                                PvC = structureTaille.PvR;
                            }
                            else
                            {
                                PaC = structureTaille.PaE;
                                PaHCC = structureTaille.Pa_hcE;
                                PvC = structureTaille.PvE;
                            }
                        }

                        // With no receiving article, one is created in the receiving store with
                        // the chosen prices and a price for the default tarification.
                        if (structureTaille.No_ArticleR != "")
                        {
                            DT.No_ArticleC = structureTaille.No_ArticleR;
                        }
                        else
                        {
                            //Sinon on crée l'article dans la base de données
                            RArticle Article = new RArticle();
                            Article.No_Critmod = Ligne.No_CritMod;
                            Article.No_LibTaille = structureTaille.No_LibTaille;
                            Article.No_Magasin = Ligne.No_MagasinR;
                            Article.PA = PaC;
                            Article.PA_HC = PaHCC;
                            TPrix_Tarification PT = new TPrix_Tarification();
                            PT.PV = PvC;
                            PT.No_Tarification = this._UserParams.Comportement.TarificationDefaut;
                            Article.PrixTarifications.Add(PT);
                            DT.SetArticle(Article);
                        }

                        DT.Qt_D = structureTaille.Qte;

                        DT.No_LibTaille = structureTaille.No_LibTaille;
                        DT.PAC = PaC;
                        DT.PAD = structureTaille.PaE;
                        DT.PVC = PvC;
                        DT.PVD = structureTaille.PvE;
                        // Each detail gets the taxes of both stores, which the two cache blocks
                        // above guarantee.
                        DT.SetTaxes(this._Taxes[Recherche_Taxe_E], this._Taxes[Recherche_Taxe_R]);
                        LigT.DetTras.Add(DT);

                        // For TD the transferred quantity equals the requested quantity.
                        if (Ligne.OpTra == OpTra.TD)
                        {
                            DT.Qt_T = DT.Qt_D;
                        }
                    }
                }
            }

            // Replaces the read step with a write step whose total is the number of lines counted
            // above.
            Source.Stats.ClearSteps();
            Source.Stats.AddStep(new ProgressStep(LoadPack.Translate("Importation des réceptions"), LoadPack.Translate("Ecriture dans la base"), true));
            Source.Stats.ChangeToStep(0, Cpt);
            Source.Stats.Invalidate();

            List<string> No_EntTra = new List<string>();

            Instructions Insts = new Instructions();

            // Headers are sent one by one to get their internal numbers, which are then set on
            // their lines before those lines are written.
            foreach (TEntTra ET in DicEntTra.Values)
            {
                Instructions Inst = ET.InstructionWrite();
                NoReturns NoRET = this._IExtracteur.SendToReplicateur(Source, Inst);
                string No_EntTra_T = NoRET.ReturnNo_Interne("enttra");

                No_EntTra.Add(No_EntTra_T);
                ET.SetNoInterne(No_EntTra_T);

                foreach (TLigTra LigTra in DicLigTra[ET])
                {
                    LigTra.No_EntTra = No_EntTra_T;
                }

                ET.ForceNew();
            }

            // Reads back the code and collection of each created header to report them.
            if (No_EntTra.Count > 0)
            {
                SQLDirectReader SQLNoDocument = new SQLDirectReader(this._IExtracteur.SqlConnection, string.Format("SELECT code_ent, no_collection FROM enttra WHERE no_enttra IN({0})", StringSQL.GenerationIN(No_EntTra)));
                SQLNoDocument.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                {
                    while (SqlDataResult.DataReader.Read())
                    {
                        Reader.CancelCheck();

                        IExtracteur.Message(LoadPack.StringFormat("Création du bon de transfert N° {0} de la collection [(COL {1})]", ProcedureFormatage.PCode(this._UserParams, SqlDataResult.DataReader.GetInt64(0)), SqlDataResult.DataReader.GetString(1)));
                    }
                };
                SQLNoDocument.Execute(Source);
            }


            // Lines are added to their header and sent whenever more than 20 are pending: 45 lines
            // go out as 21, 21 and then the last 3.
            foreach (TEntTra ET in DicEntTra.Values)
            {
                foreach (TLigTra LigTra in DicLigTra[ET])
                {
                    ET.LigTras.Add(LigTra);

                    Source.Stats.CurrentNbMade++;
                    if (ET.LigTras.Count > 20)
                    {
                        Insts = ET.LigTras.InstructionWrite();
                        this._IExtracteur.SendToReplicateur(Source, Insts);
                        ET.LigTras.Clear();
                        ET.ForceNew();
                    }
                }

                // Sends the lines left after the last full batch.
                if (ET.LigTras.Count > 0)
                {
                    Insts = ET.LigTras.InstructionWrite();
                    this._IExtracteur.SendToReplicateur(Source, Insts);
                    ET.LigTras.Clear();
                    ET.ForceNew();
                }
            }

            //Distribution des documents
            Insts = new Instructions();

            // maj becomes Totale for TD headers and Aucune otherwise; the updates and the control
            // file are sent together in one last call.
            foreach (TEntTra ET in DicEntTra.Values)
            {
                OpMaj OpMaj = OpMaj.Aucune;
                if (ET.Flag_OpTra == OpTra.TD) { OpMaj = OpMaj.Totale; }
                else { OpMaj = OpMaj.Aucune; }
                InstUpdateNoInterne InstructionUptdate = new InstUpdateNoInterne("enttra", new Field[] { new Field("maj", (int)OpMaj) }, ET.No_Interne);
                Insts.Add(InstructionUptdate);
            }
            Insts.Add(this.AddControlFile());
            this._IExtracteur.SendToReplicateur(Source, Insts);
        }


        /// <summary>
        /// Reads the Execute arguments in order (tax group, date, store) and leaves the built
        /// LGroupe_Taxe in ContextReturnData for the caller to cast.
        /// </summary>
        private void readTaxes_RawTraitement(SQLDirectReader Reader)
        {
            Reader.ContextReturnData = LGroupe_Taxe.CreateOnGroupe_Taxe((string)Reader.ContextDatas[0], (DateTime)Reader.ContextDatas[1], (string)Reader.ContextDatas[2], Reader);
        }
    }
}
