/*
 * Loads, saves, duplicates and evaluates an incentive plan, stored in planguelte and palierguelte:
 * a date range, an XML user filter, a trigger type, a gain type and a list of tiers (Palier).
 * ComputeResult builds a WorkEnv for each call, reads stores and sellers, builds the shared WHERE
 * clause and preloads trigger data (an average or objectives). It then streams grouped sales rows
 * through readVentes_DatasTraitment, which prices each row with GetGain and, for period triggers,
 * adds one final gain per beneficiary. GetReportDataSet runs that computation, lays out report
 * columns and levels, and fills rows per seller or store. Loading, saving and duplicating wait on
 * the instance's Mutex.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;

using RepGestionBase.Replication;
using RepGestionSQL;
using TemplateObjet;
using TemplateObjet.ParamsControl;
using Filters;
using LoadResources;
using RepCommon;
using VReport;
using VReport.Configuration;
using VReport.Constantes;
using VReport.ReportDatas;
using InfosReaders;

namespace cyvaVia {
    public class ManageGuelte {

        /// <summary>
        /// Holds the state of one computation run. Each ComputeResult call creates a new instance
        /// and hands it to the SQL readers through ContextData, so objectives, the average and
        /// results never carry over from one run to the next.
        /// </summary>
        private class WorkEnv {
            public BeneficiaireGueltes GetTypeBeneficiaire() {
                return this._Beneficiaire;
            }
            /// <summary>
            /// The returned expression goes into both the SELECT (GetBaseSelect) and the GROUP BY
            /// (GetGroupBy), so the two stay consistent. Store plans group on the sale header's
            /// store; every other beneficiary type groups on the detail line's seller.
            /// </summary>
            public string GetBeneficiaryFieldName() {
                switch (this._Beneficiaire) {
                    case BeneficiaireGueltes.Magasin:
                        return "e.no_magasin";
                    default:
                        return "d.no_vendeur";
                }
            }

            /// <summary>
            /// Objectives are summed per entity number: two rows for the same key, say 1000 and
            /// 500, leave 1500. A key not seen before starts at 0 before the first addition.
            /// </summary>
            public void SetObjectifs(string noEntite,decimal montantObj) {
                if (!this._objectifs.ContainsKey(noEntite)) {
                    this._objectifs.Add(noEntite, 0);
                }
                this._objectifs[noEntite] += montantObj;
            }

            /// <summary>
            /// An entity with no objective reads as 0. readVentes_DatasTraitment treats 0 as a
            /// reason to skip the row, which keeps its percentage division from running with a zero
            /// divisor.
            /// </summary>
            public decimal GetObjectifs(string noEntite) {
                if (this._objectifs.ContainsKey(noEntite)) {
                    return this._objectifs[noEntite];
                } else {
                    return 0;
                }
            }

            public WorkEnv(BeneficiaireGueltes beneficiaire) {
                this._Beneficiaire = beneficiaire;
            }

            private readonly BeneficiaireGueltes _Beneficiaire = BeneficiaireGueltes.Vendeur;
            private Dictionary<string, decimal> _objectifs = new Dictionary<string, decimal>();
            /// <summary>
            /// ComputeResult and GetReportDataSet replace this with an instance built from
            /// Options.Detailed before any reading starts.
            /// </summary>
            public GuelteResults Results = new GuelteResults(false);
            /// <summary>
            /// Filled only for the PanierMoyen trigger, by LectureDeclencheur. It stays 0
            /// otherwise, and a value of 0 makes PanierMoyen rows produce no gain.
            /// </summary>
            public decimal PanierMoyen = 0;
            public InfosReaders.InfosMagasins Magasins;
            public InfosReaders.InfosVendeurs Vendeurs;
            /// <summary>
            /// The WHERE clause from GetBaseCondition. It is set before LectureDeclencheur runs,
            /// because the PanierMoyen average query reuses it.
            /// </summary>
            public string ConditionQuery = "";
        }
        /// <summary>
        /// LoadFromNoPlanGuelte, SavePlanGueltes and DuplicatePlanGueltes wait on this before
        /// working on the instance, and each releases it in a finally block on the same thread.
        /// ComputeResult and GetReportDataSet do not take it.
        /// </summary>
        private Mutex _Mutex = new Mutex();
        /// <summary>
        /// An empty number marks a plan that has not been stored yet; the static SavePlanGueltes
        /// then emits an insert instead of an update.
        /// </summary>
        private string _NoPlanGuelte = "";
        private string _LibellePlan;
        private DateTime _DateDebut;
        private DateTime _DateFin;
        private TypeDeclencheur _TypeDeclencheur;
        private TypeGain _TypeGain;
        /// <summary>
        /// GetGain keeps the last qualifying tier it meets, so it relies on this list being in
        /// ascending Valeur order. LoadFromNoPlanGuelte reads the tiers from the database in that
        /// order.
        /// </summary>
        private List<Palier> _ListPaliers = new List<Palier>();
        private string _FiltreXML = "";
        /// <summary>
        /// Settings handed to the filter components and to the report. They are fixed at
        /// construction and given to any duplicate.
        /// </summary>
        public readonly ParamsValues UserParams;
        public string NoPlanGuelte {
            get { return this._NoPlanGuelte; }
            set { this._NoPlanGuelte = value; }
        }
        public string LibellePlan {
            get { return this._LibellePlan; }
            set { this._LibellePlan = value; }
        }
        public DateTime DateDebut {
            get { return this._DateDebut; }
            set { this._DateDebut = value; }
        }
        public DateTime DateFin {
            get { return this._DateFin; }
            set { this._DateFin = value; }
        }
        public TypeDeclencheur TypeDeclencheur {
            get { return this._TypeDeclencheur; }
            set { this._TypeDeclencheur = value; }
        }
        public TypeGain TypeGain {
            get { return this._TypeGain; }
            set { this._TypeGain = value; }
        }
        public List<Palier> ListPaliers {
            get { return this._ListPaliers; }
            set { this._ListPaliers = value; }
        }
        public string FiltreXML {
            get { return this._FiltreXML; }
            set { this._FiltreXML = value; }
        }

        public ManageGuelte(ParamsValues userParams) {
            this.UserParams = userParams;
        }

        /// <summary>
        /// Builds a duplicate's label by bumping a trailing counter. "Plan (3)" splits on both
        /// brackets into "Plan ", "3" and "", giving "Plan (4)". A label that does not end with a
        /// closing bracket, such as "Plan", becomes "Plan (2)". Only the first bracketed part is
        /// read, so "A (1) (2)" gives "A (2)". Convert.ToInt32 throws FormatException when that
        /// part is not an integer, as in "Plan (a)".
        /// </summary>
        private string GetNewLibelle(string libelle) {
            string RetVal = "";
            libelle = libelle.Trim();
            if (libelle.Contains("(") && libelle.Contains(")") && libelle.EndsWith(")")) {
                string[] sparams = libelle.Split('(', ')');
                int nbInf = System.Convert.ToInt32(sparams[1]);
                nbInf++;
                RetVal = string.Format("{0} ({1})", sparams[0].Trim(), nbInf.ToString());
            } else {
                RetVal = libelle + " (2)";
            }
            return RetVal;
        }

        /// <summary>
        /// Fills this instance in one SQLDirectReader run with two queries: UID 0 reads the plan
        /// row and UID 1 reads its tiers in ascending value. getGueltes_DatasTraitment dispatches
        /// on that UID. Tiers are appended to the current list, so loading into an instance that
        /// already holds tiers keeps those as well.
        /// </summary>
        public void LoadFromNoPlanGuelte(ProgressTraitment LoadingTraitment, ISqlConnectionsPool SqlPool, string NoPlanGuelte) {
            // This check runs before the mutex is taken, so an empty or null number throws
            // ArgumentException without waiting.
            if (NoPlanGuelte == "" || NoPlanGuelte == null) {
                throw new ArgumentException(LoadPack.Translate("Aucun plan de guelte n'a été précisé pour le chargement !"));
            }
            this._Mutex.WaitOne();
            try {
                StringBuilder BaseQuery = new StringBuilder();
                BaseQuery.Append("SELECT p.no_planguelte AS p_no_planguelte, p.libelle AS p_libelle, p.datedebut AS p_datedebut, ");
                BaseQuery.Append("p.datefin AS p_datefin, p.filtre AS p_filtre, ");
                BaseQuery.Append("p.typedeclencheur AS p_typedeclencheur, p.typegain AS p_typegain ");
                BaseQuery.Append("FROM planguelte AS p ");
                // Single quotes in the plan number are doubled so the value stays inside its SQL
                // string literal; the tier query does the same.
                BaseQuery.AppendFormat("WHERE p.no_planguelte = '{0}'", NoPlanGuelte.Replace("'", "''"));

                StringBuilder PalierQuery = new StringBuilder();
                PalierQuery.Append("SELECT pg.no_palierguelte AS pg_no_palierguelte, pg.valeur AS pg_valeur, pg.gain AS pg_gain ");
                PalierQuery.Append("FROM palierguelte AS pg ");
                PalierQuery.AppendFormat("WHERE pg.no_planguelte = '{0}' ", NoPlanGuelte.Replace("'", "''"));
                PalierQuery.Append("ORDER BY pg.valeur ASC");

                SQLDirectReader srdr = new SQLDirectReader(
                    SqlPool, new SQLQuery[] {
                    new SQLQuery(0, BaseQuery.ToString()),
                    new SQLQuery(1, PalierQuery.ToString()) });
                srdr.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(this.getGueltes_DatasTraitment);
                srdr.Execute(LoadingTraitment);
            } finally {
                this._Mutex.ReleaseMutex();
            }
        }
        /// <summary>
        /// Receives each query result from the reader and calls Reader.CancelCheck before handling
        /// each row. If the plan query returns several rows, the last one wins; if it returns none,
        /// the fields keep their earlier values.
        /// </summary>
        private void getGueltes_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult) {
            switch (SqlDataResult.Query.UID) {
                case 0:
                    while (SqlDataResult.DataReader.Read()) {
                        Reader.CancelCheck();
                        this._DateDebut = SqlDataResult.DataReader.GetDateTime(SqlDataResult.DataReader.GetOrdinal("p_datedebut"));
                        this._DateFin = SqlDataResult.DataReader.GetDateTime(SqlDataResult.DataReader.GetOrdinal("p_datefin"));
                        this._FiltreXML = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("p_filtre"));
                        this._LibellePlan = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("p_libelle"));
                        this._NoPlanGuelte = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("p_no_planguelte"));
                        // Stored integers are cast straight to the enums. An integer with no
                        // matching member still casts, and the later switches on that value then
                        // throw NotSupportedException.
                        this._TypeDeclencheur = (TypeDeclencheur)SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("p_typedeclencheur"));
                        this._TypeGain = (TypeGain)SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("p_typegain"));
                    }
                    break;
                case 1:
                    while (SqlDataResult.DataReader.Read()) {
                        Reader.CancelCheck();
                        // The Palier constructor takes the threshold from the integer column
                        // valeur, and the gain is read as a decimal. The tier number is kept so
                        // that a later save updates this row instead of inserting a new one.
                        Palier p = new Palier(SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("pg_valeur")));
                        p.Gain = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("pg_gain"));
                        p.NoPalier = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("pg_no_palierguelte"));
                        this._ListPaliers.Add(p);
                    }
                    break;
            }
        }

        /// <summary>
        /// Waits on the mutex and delegates to the static SavePlanGueltes. The instruction is only
        /// built here, not run, so the caller executes or queues it.
        /// </summary>
        public Instruction SavePlanGueltes(ProgressTraitment Source) {
            this._Mutex.WaitOne();
            try {
                return ManageGuelte.SavePlanGueltes(this);
            } finally {
                this._Mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Builds an unsaved copy: its plan number is empty, so the save produces an insert. The
        /// copy starts now, ends at DateReconduction, keeps the filter, trigger and gain types, and
        /// takes a label bumped by GetNewLibelle. The original is left unchanged.
        /// </summary>
        public Instruction DuplicatePlanGueltes(ProgressTraitment Source, DateTime DateReconduction) {
            this._Mutex.WaitOne();
            try {
                ManageGuelte copyGuelte = new ManageGuelte(this.UserParams);
                copyGuelte._DateDebut = DateTime.Now;
                copyGuelte._DateFin = DateReconduction;
                copyGuelte._FiltreXML = this._FiltreXML;
                copyGuelte._LibellePlan = GetNewLibelle(this._LibellePlan);
                // The copy gets tiers of its own (no tier number), inserted under the copy's plan
                // number; the original plan keeps its tiers.
                copyGuelte._ListPaliers = this._ListPaliers.FindAll(p => !p.Deleted).ConvertAll(p => new Palier(p.Valeur) { Gain = p.Gain });
                copyGuelte._TypeDeclencheur = this._TypeDeclencheur;
                copyGuelte._TypeGain = this._TypeGain;
                return ManageGuelte.SavePlanGueltes(copyGuelte);
            } finally {
                this._Mutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Builds a replication instruction tree. The plan row becomes an insert or an update keyed
        /// by its number, and each tier adds a child instruction to RetVal.Instructions. The label
        /// is lower-cased before saving. The start date is passed as a DateTime, while the end date
        /// is passed as a formatted string.
        /// </summary>
        public static Instruction SavePlanGueltes(ManageGuelte planGuelte) {
            Instruction RetVal;
            string strDateFin;
            // DateTime(1, 1, 1), the "no end" marker the editor and the date filters use, is saved
            // as an empty date ("%nil%").
            if (planGuelte._DateFin == new DateTime(1, 1, 1)) {
                strDateFin = "%nil%";
            } else {
                strDateFin = StringSQL.FormatSQLDate(planGuelte._DateFin);
            }
            Field[] fields = new Field[] {
                new Field("libelle", planGuelte._LibellePlan.ToLower()),
                new Field("datedebut", planGuelte._DateDebut),
                new Field("datefin", strDateFin),
                new Field("filtre", planGuelte._FiltreXML),
                new Field("typedeclencheur", (int)planGuelte._TypeDeclencheur),
                new Field("typegain", (int)planGuelte._TypeGain)
            };
            // An empty plan number gives an insert into planguelte; any other value gives an
            // update of the row with that number.
            if (planGuelte._NoPlanGuelte == "") {
                RetVal = new InstructionInsert("planguelte", fields);
            } else {
                RetVal = new InstructionUpdate("planguelte", fields, planGuelte._NoPlanGuelte);
            }
            // A Deleted tier gives a delete by its tier number. A tier with an empty number gives
            // an insert, and any other tier gives an update carrying its threshold and gain.
            foreach (Palier p in planGuelte._ListPaliers) {
                if (p.Deleted) {
                    RetVal.Instructions.Add(new InstructionDelete("palierguelte", p.NoPalier));
                } else {
                    Field[] palierfields = new Field[] {
                        new Field("no_planguelte",planGuelte._NoPlanGuelte),
                        new Field("valeur",p.Valeur),
                        new Field("gain",p.Gain)
                    };
                    if (p.NoPalier == "") {
                        RetVal.Instructions.Add(new InstructionInsert("palierguelte", palierfields));
                    } else {
                        RetVal.Instructions.Add(new InstructionUpdate("palierguelte", palierfields, p.NoPalier));
                    }
                }
            }
            return RetVal;
        }

        /// <summary>
        /// Deletion is expressed as a quarantine instruction on planguelte, not as a row delete. An
        /// EtatQuarantaine of "0" yields Enable; any other string, null included, yields Disable.
        /// </summary>
        public static Instruction DeletePlanGuelte(string NoPlanGuelte, string EtatQuarantaine) {
            TypeQuarantaine state = TypeQuarantaine.Enable;
            if (EtatQuarantaine != "0") {
                state = TypeQuarantaine.Disable;
            }
            return new RepGestionBase.Replication.InstructionQuarantaine("planguelte", NoPlanGuelte, state);
        }

        /// <summary>
        /// Each result row is one sale line per beneficiary and date. ca is price minus discount,
        /// and marge also subtracts the average purchase price times quantity: pvt 100, remise 10,
        /// pamp 30 and qt_vte 2 give ca 90 and marge 30. The aliases must match the names read in
        /// readVentes_DatasTraitment.
        /// </summary>
        private string GetBaseSelect(WorkEnv workEnv) {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("SELECT {0} AS no_benef, ",workEnv.GetBeneficiaryFieldName());
            // date_vte comes back through UPPER as text. readVentes_DatasTraitment reads it with
            // GetString and parses it with StringSQL.FromSQLDateTime.
            sb.Append("d.no_ligvte AS no_ligvte, UPPER(e.date_vte) AS date_debit, ");
            sb.Append("SUM(d.qt_vte) AS d_qt_vte, SUM(d.pvt - d.remise) AS ca, SUM(d.pvt - d.remise - a.pamp * d.qt_vte) AS marge");
            return sb.ToString();
        }

        /// <summary>
        /// Groups on the same beneficiary expression as GetBaseSelect, plus the sale line and its
        /// date. The detail lines of one sale therefore collapse into one row, which the per-sale
        /// triggers then evaluate on its own.
        /// </summary>
        private string GetGroupBy(WorkEnv workEnv) {
            StringBuilder sb = new StringBuilder();
            sb.Append(workEnv.GetBeneficiaryFieldName());
            sb.Append(",d.no_ligvte, e.date_vte ");
            return sb.ToString();
        }

        private string GetSelectForObjectifMagasin(WorkEnv workEnv) {
            StringBuilder sb = new StringBuilder();
            switch (workEnv.GetTypeBeneficiaire()) {
                case BeneficiaireGueltes.Magasin:
                    break;
                case BeneficiaireGueltes.Vendeur:
                    break;
            }
            return sb.ToString();
        }

        /// <summary>
        /// The sales query, the PanierMoyen average and the user filter all share this FROM clause,
        /// so filter SQL can name these aliases. Here m is modele, whereas the store list query in
        /// GetReportDataSetForMagasins uses m for magasin. The seller table is joined only for
        /// seller beneficiaries.
        /// </summary>
        private string GetBaseTables(WorkEnv workEnv) {
            StringBuilder tables = new StringBuilder();
            tables.Append("detvte AS d LEFT JOIN ligvte AS l ON (l.no_ligvte = d.no_ligvte) ");
            tables.Append("LEFT JOIN entvte AS e ON (e.no_entvte = l.no_entvte) ");
            tables.Append("LEFT JOIN article AS a ON (a.no_article = d.no_article) ");
            tables.Append("LEFT JOIN critmod AS c ON (c.no_critmod = a.no_critmod) ");
            tables.Append("LEFT JOIN modele AS m ON (m.no_modele = c.no_modele) ");
            if (workEnv.GetTypeBeneficiaire() == BeneficiaireGueltes.Vendeur) {
                tables.Append("LEFT JOIN vendeur AS v ON (d.no_vendeur = v.no_vendeur) ");
            }
            return tables.ToString();
        }

        /// <summary>
        /// Combines the plan's date range with the user filter's SQL. With the open-end date, only
        /// a lower bound on the sale date applies; otherwise BETWEEN is used, which includes both
        /// ends.
        /// </summary>
        private string GetBaseCondition(ISqlConnectionsPool SqlPool, ParamsValues UserParams, string XMLForcedFilter, WorkEnv workEnv) {
            StringBuilder conditions = new StringBuilder();
            if (this._DateFin == new DateTime(1, 1, 1)) {
                conditions.AppendFormat("e.date_vte >= '{0}'", StringSQL.FormatSQLDate(this._DateDebut));
            } else {
                conditions.AppendFormat("e.date_vte BETWEEN '{0}' AND '{1}'",
                    StringSQL.FormatSQLDate(this._DateDebut),
                    StringSQL.FormatSQLDate(this._DateFin));
            }
            // The filter receives the same FROM text as the sales query, has "Date.Vte" passed to
            // AddImpossibleExtraction and uses the plan's stored XML. Its SQL is wrapped in
            // brackets so that an OR inside it stays grouped under the AND.
            UserFilterComponent filter = new UserFilterComponent(SqlPool, UserParams, XMLForcedFilter);
            filter.FilterQuery("FROM " + GetBaseTables(workEnv));
            filter.AddImpossibleExtraction(new string[] { "Date.Vte" });
            filter.XMLFilter = this._FiltreXML;
            if (filter.SQLFilter != "") {
                conditions.Append(" AND (");
                conditions.Append(filter.SQLFilter);
                conditions.Append(")");
            }
            return conditions.ToString();
        }

        /// <summary>
        /// Preloads what the trigger needs before sales are read. Only PanierMoyen and the two
        /// objective triggers run a query here. The count and CA triggers need nothing, and an
        /// unknown trigger throws NotSupportedException.
        /// </summary>
        private void LectureDeclencheur(WorkEnv workEnv, ProgressTraitment Source, ISqlConnectionsPool SqlPool) {
            switch (this._TypeDeclencheur) {
                case TypeDeclencheur.PanierMoyen:
                    // The average is SUM(pvt)/SUM(qt_vte) over the same tables and WHERE clause as
                    // the sales, so 1000 over 20 items gives 50. ContextReturnData is unboxed
                    // straight to decimal.
                    string panierQuery = string.Format("SELECT SUM(d.pvt)/SUM(d.qt_vte) FROM {0} WHERE {1}", this.GetBaseTables(workEnv), workEnv.ConditionQuery);
                    SQLDirectReader readpanier = new SQLDirectReader(SqlPool, panierQuery);
                    readpanier.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(SQLDirectReader.ReadScalarDataTraitment);
                    readpanier.Execute(Source);
                    workEnv.PanierMoyen = (decimal)readpanier.ContextReturnData;
                    break;
                case TypeDeclencheur.PourcentObjMagasin:
                    StringBuilder query = new StringBuilder();
                    // Store objectives sum ca_prev per store over the plan's dates only; the user
                    // filter is not applied to them. The rows are added to the WorkEnv passed as
                    // ContextData.
                    query.Append("SELECT o.no_magasin, SUM(ca_prev) FROM objectif AS o WHERE ");
                    if (this._DateFin == new DateTime(1, 1, 1)) {
                        query.AppendFormat("o.date_vte >= '{0}'", StringSQL.FormatSQLDate(this._DateDebut));
                    } else {
                        query.AppendFormat("o.date_vte BETWEEN '{0}' AND '{1}'",
                            StringSQL.FormatSQLDate(this._DateDebut),
                            StringSQL.FormatSQLDate(this._DateFin));
                    }
                    query.Append(" GROUP BY o.no_magasin");
                    SQLDirectReader readObjMag = new SQLDirectReader(SqlPool, query.ToString());
                    readObjMag.ContextData = workEnv;
                    readObjMag.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(this.readObjectif_DatasTraitment);
                    readObjMag.Execute(Source);
                    break;
                case TypeDeclencheur.PourcentObjVendeur:
                    StringBuilder queryVend = new StringBuilder();
                    // Seller objectives are read the same way from objectifs_vendeur and keyed by
                    // seller number.
                    queryVend.Append("SELECT o.no_vendeur, SUM(ca_prev) FROM objectifs_vendeur AS o WHERE ");
                    if (this._DateFin == new DateTime(1, 1, 1)) {
                        queryVend.AppendFormat("o.date_vte >= '{0}'", StringSQL.FormatSQLDate(this._DateDebut));
                    } else {
                        queryVend.AppendFormat("o.date_vte BETWEEN '{0}' AND '{1}'",
                            StringSQL.FormatSQLDate(this._DateDebut),
                            StringSQL.FormatSQLDate(this._DateFin));
                    }
                    queryVend.Append(" GROUP BY o.no_vendeur");
                    SQLDirectReader readObjVend = new SQLDirectReader(SqlPool, queryVend.ToString());
                    readObjVend.ContextData = workEnv;
                    readObjVend.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(this.readObjectif_DatasTraitment);
                    readObjVend.Execute(Source);
                    break;
                case TypeDeclencheur.NbArtPeriode:
                case TypeDeclencheur.NbArtVente:
                case TypeDeclencheur.CAPeriode:
                case TypeDeclencheur.CAVente:
                    break;
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Column 0 is the entity number and column 1 its summed objective, whichever of the two
        /// objective queries produced the rows.
        /// </summary>
        private void readObjectif_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult) {
            WorkEnv we = (WorkEnv)Reader.ContextData;
            while (SqlDataResult.DataReader.Read()) {
                Reader.CancelCheck();
                we.SetObjectifs(SqlDataResult.DataReader.GetString(0), SqlDataResult.DataReader.GetDecimal(1));
            }
        }

        /// <summary>
        /// Public entry point. It creates a WorkEnv with the requested beneficiary type and detail
        /// mode, and the WorkEnv is dropped after the run. GetReportDataSet calls the private
        /// overload instead, because it also needs the WorkEnv's store and seller lists.
        /// </summary>
        public GuelteResults ComputeResult(ProgressTraitment Source, ISqlConnectionsPool SqlPool,
            ParamsValues UserParams, string XMLForcedFilter, ResultsGueltesOptions Options) {
            WorkEnv workEnv = new WorkEnv(Options.Beneficiaire);
            workEnv.Results = new GuelteResults(Options.Detailed);
            return ComputeResult(Source, SqlPool, UserParams, XMLForcedFilter, Options, workEnv);
        }

        /// <summary>
        /// Order matters here. Stores load before sellers, which are linked to them. ConditionQuery
        /// is set before LectureDeclencheur, which uses it for the average. Objectives and the
        /// average are in place before the sales rows that divide by them.
        /// </summary>
        private GuelteResults ComputeResult(ProgressTraitment Source, ISqlConnectionsPool SqlPool,
            ParamsValues UserParams, string XMLForcedFilter, ResultsGueltesOptions Options, WorkEnv workEnv) {
            workEnv.Magasins = InfosMagasin.CreateFromBase(Source, SqlPool, null);
            workEnv.Vendeurs = InfosVendeur.CreateFromBase(Source, SqlPool, workEnv.Magasins);
            workEnv.ConditionQuery = this.GetBaseCondition(SqlPool, UserParams, XMLForcedFilter, workEnv);
            this.LectureDeclencheur(workEnv, Source, SqlPool);
            SQLDirectReader readVentes = null;

            StringBuilder query = new StringBuilder();
            query.Append(this.GetBaseSelect(workEnv));
            query.AppendFormat(" FROM {0}", this.GetBaseTables(workEnv));
            query.AppendFormat(" WHERE {0}", workEnv.ConditionQuery);
            query.AppendFormat(" GROUP BY {0}", this.GetGroupBy(workEnv));

            // Every known trigger runs the same grouped sales query. An unknown trigger throws
            // NotSupportedException before that query is executed.
            switch (this._TypeDeclencheur) {
                case TypeDeclencheur.NbArtPeriode:
                case TypeDeclencheur.NbArtVente:
                case TypeDeclencheur.CAPeriode:
                case TypeDeclencheur.CAVente:
                case TypeDeclencheur.PanierMoyen:
                case TypeDeclencheur.PourcentObjVendeur:
                case TypeDeclencheur.PourcentObjMagasin:
                    readVentes = new SQLDirectReader(SqlPool, query.ToString());
                    readVentes.ContextData = workEnv;
                    readVentes.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(this.readVentes_DatasTraitment);
                    readVentes.Execute(Source);
                    break;
                default:
                    throw new NotSupportedException();
            }
            return workEnv.Results;
        }

        /// <summary>
        /// Computes one DetailGain per grouped sale row and hands it to Results. Per-sale triggers
        /// (CAVente, NbArtVente, PanierMoyen) price the row against the tiers and pass true to
        /// AddGain. Period triggers pass false, and GetGain returns them without a tier or reward,
        /// so only their base, CA and margin are recorded until the closing loop.
        /// </summary>
        private void readVentes_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult) {
            WorkEnv workEnv = (WorkEnv)Reader.ContextData;
            while (SqlDataResult.DataReader.Read()) {
                Reader.CancelCheck();
                string noBenef = SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("no_benef"));
                object no_ligvte = SqlDataResult.DataReader.GetValue(SqlDataResult.DataReader.GetOrdinal("no_ligvte"));
                DateTime dateVente = StringSQL.FromSQLDateTime(SqlDataResult.DataReader.GetString(SqlDataResult.DataReader.GetOrdinal("date_debit")));
                int qtVte = SqlDataResult.DataReader.GetInt32(SqlDataResult.DataReader.GetOrdinal("d_qt_vte"));
                decimal ca = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("ca"));
                decimal marge = SqlDataResult.DataReader.GetDecimal(SqlDataResult.DataReader.GetOrdinal("marge"));
                switch (this._TypeDeclencheur) {
                    case TypeDeclencheur.CAVente:
                        // CAVente compares each sale's CA alone with the tiers, so a 620 sale
                        // reaching a 500 tier earns that tier on this sale.
                        workEnv.Results.AddGain(noBenef, this.GetGain(no_ligvte, dateVente, ca, ca, marge, false), true);
                        break;
                    case TypeDeclencheur.NbArtVente:
                        // NbArtVente uses the quantity sold in the sale as the value compared with
                        // the tiers.
                        workEnv.Results.AddGain(noBenef, this.GetGain(no_ligvte, dateVente, qtVte, ca, marge, false), true);
                        break;
                    case TypeDeclencheur.PanierMoyen:
                        // The base is the sale as a percentage of the average: with an average of
                        // 50, a sale of 75 gives 150, which is then compared with the tier values.
                        // An average of 0 leaves the row out.
                        if (workEnv.PanierMoyen != 0) {
                            workEnv.Results.AddGain(noBenef, this.GetGain(no_ligvte, dateVente, ca * 100 / workEnv.PanierMoyen, ca, marge, false), true);
                        }
                        break;
                    case TypeDeclencheur.CAPeriode:
                        // Period triggers record the sale's CA here (or its quantity in the next
                        // case) without a tier; the closing loop prices the total.
                        workEnv.Results.AddGain(noBenef, this.GetGain(no_ligvte, dateVente, ca, ca, marge, false), false);
                        break;
                    case TypeDeclencheur.NbArtPeriode:
                        workEnv.Results.AddGain(noBenef, this.GetGain(no_ligvte, dateVente, qtVte, ca, marge, false), false);
                        break;
                    case TypeDeclencheur.PourcentObjMagasin:
                        switch (workEnv.GetTypeBeneficiaire()) {
                            case BeneficiaireGueltes.Magasin:
                                // For store beneficiaries, the base is the sale's share of its own
                                // store's objective: 200 of 10000 gives 2.
                                if (workEnv.GetObjectifs(noBenef) != 0) {
                                    decimal pcMag = ca * 100 / workEnv.GetObjectifs(noBenef);
                                    workEnv.Results.AddGain(noBenef, this.GetGain(no_ligvte, dateVente, pcMag, ca, marge, false), false);
                                }
                                break;
                            case BeneficiaireGueltes.Vendeur:
                                // For sellers measured against store objectives, the seller's
                                // store is found in the preloaded sellers and the row is counted
                                // against that store's objective. A seller with no store, or whose
                                // store has no objective, adds nothing.
                                InfosMagasin im = workEnv.Vendeurs.GetByNo(noBenef).Magasin;
                                if (im != null && workEnv.GetObjectifs(im.NoMagasin) != 0) {
                                    decimal pcMag = ca * 100 / workEnv.GetObjectifs(im.NoMagasin);
                                    workEnv.Results.AddGain(noBenef, this.GetGain(no_ligvte, dateVente, pcMag, ca, marge, false), false);
                                }
                                break;
                            default:
                                throw new NotSupportedException();
                        }
                        break;
                    case TypeDeclencheur.PourcentObjVendeur:
                        switch (workEnv.GetTypeBeneficiaire()) {
                            case BeneficiaireGueltes.Magasin:
                            case BeneficiaireGueltes.Vendeur:
                                // Both beneficiary types look up the objective under the
                                // beneficiary number itself.
                                if (workEnv.GetObjectifs(noBenef) != 0) {
                                    decimal pcMag = ca * 100 / workEnv.GetObjectifs(noBenef);
                                    workEnv.Results.AddGain(noBenef, this.GetGain(no_ligvte, dateVente, pcMag, ca, marge, false), false);
                                }
                                break;
                            default:
                                throw new NotSupportedException();
                        }
                        break;
                    default:
                        throw new NotSupportedException();
                }
            }
            // After all rows have been read, each period-trigger beneficiary gets one final gain.
            // GetGain is called with final true on the GetBaseGains value and the CA and margin
            // totals from Results, dated now and with an empty sale line number. Per-sale triggers
            // have no final step.
            switch (this._TypeDeclencheur) {
                case TypeDeclencheur.NbArtPeriode:
                case TypeDeclencheur.CAPeriode:
                case TypeDeclencheur.PourcentObjVendeur:
                case TypeDeclencheur.PourcentObjMagasin:
                    foreach (string noBenef in workEnv.Results.GetNoBeneficiaires()) {
                        workEnv.Results.SetFinalGain(noBenef, GetGain("", DateTime.Now, workEnv.Results.GetBaseGains(noBenef),
                            workEnv.Results.GetTotalGainsCA(noBenef), workEnv.Results.GetTotalGainsMarge(noBenef), true));
                    }
                    break;
            }
        }

        /// <summary>
        /// Picks the tier and reward for one value. The base and the CA and margin bases are copied
        /// in, and Recompense starts at 0. PalierAtteint and Gain are set only when a tier
        /// qualifies.
        /// </summary>
        private GuelteResults.DetailGain GetGain(object no_ligvte, DateTime date,decimal valeur,decimal CAMarchandiseGueltee,decimal MargeMarchandiseGueltee,bool final) {
            GuelteResults.DetailGain RetVal = new GuelteResults.DetailGain();
            RetVal.Date = date;
            RetVal.no_ligvte = no_ligvte;
            RetVal.Base = valeur;
            RetVal.Recompense = 0;
            RetVal.BaseRecompenseCA = CAMarchandiseGueltee;
            RetVal.BaseRecompenseMarge = MargeMarchandiseGueltee;
            //On recherche le palier à atteindre
            foreach (Palier p in this.ListPaliers) {
                // Each non-deleted tier whose threshold the value reaches overwrites the previous
                // match, so in ascending order the highest tier reached wins. With tiers 100→5 and
                // 500→10, a value of 620 gives PalierAtteint 500 and Gain 10; a value of 80
                // matches neither.
                if (!p.Deleted) {
                    if (valeur >= p.Valeur) {
                        RetVal.PalierAtteint = p.Valeur;
                        RetVal.Gain = p.Gain;
                    }
                }
            }
            //Si aucun gain direct possible, on zéro le résultat
            if (!final) {
                // Non-final calls for period triggers return here with tier and gain at 0 and
                // Recompense at 0. Per-sale triggers, and every final call, go on to compute the
                // reward.
                switch (this.TypeDeclencheur) {
                    case TypeDeclencheur.NbArtVente:
                    case TypeDeclencheur.CAVente:
                    case TypeDeclencheur.PanierMoyen:
                        break;
                    case TypeDeclencheur.NbArtPeriode:
                    case TypeDeclencheur.CAPeriode:
                    case TypeDeclencheur.PourcentObjVendeur:
                    case TypeDeclencheur.PourcentObjMagasin:
                        RetVal.PalierAtteint = 0;
                        RetVal.Gain = 0;
                        return RetVal;
                    default:
                        throw new NotSupportedException();
                }
            }
            //Et on calcule le gain à effectuer selon le type de gain souhaité
            switch (this.TypeGain) {
                case TypeGain.MontantFixe:
                case TypeGain.PointsFixe:
                    RetVal.Recompense = RetVal.Gain;
                    break;
                case TypeGain.PourcentCA:
                    RetVal.Recompense = RetVal.Gain * RetVal.BaseRecompenseCA / 100;
                    break;
                case TypeGain.PourcentMarge:
                    RetVal.Recompense = RetVal.Gain * RetVal.BaseRecompenseMarge / 100;
                    break;
                default:
                    throw new NotSupportedException();
            }
            return RetVal;
        }

        /// <summary>
        /// Runs the computation with this plan's own UserParams, then describes the report.
        /// Detailed mode adds a hidden {SHOW} column, a base column and, for percentage gains,
        /// {GI}; {GAIN} is always last. That gives 1 column when not detailed, 3 when detailed with
        /// fixed gains and 4 with percentage gains. The fill methods test this count to choose
        /// AddData's argument shape.
        /// </summary>
        public DataSet GetReportDataSet(ProgressTraitment Source, ISqlConnectionsPool SqlPool, 
            string XMLForcedFilter,ResultsGueltesOptions Options) {
            WorkEnv workEnv = new WorkEnv(Options.Beneficiaire);
            workEnv.Results = new GuelteResults(Options.Detailed);
            GuelteResults results = this.ComputeResult(Source, SqlPool,this.UserParams, XMLForcedFilter,Options, workEnv);
            VReport.VReport rap = new VReport.VReport(this.UserParams);

            // colIndexPos gives each added column the next index, so the indexes follow the order
            // in which columns are added.
            int colIndexPos = 0;
            ColumnParameter cp;
            if (workEnv.Results.Detailed) {
                rap.ColumnsDesc.Add(new ColumnParameter(LoadPack.CurrentCulture,colIndexPos++, "{SHOW}", LoadPack.Translate("visible"), "", "",
                ElementFieldType.Texte, VReportAgregatMode.Invariant) { Visible = false });

                cp = null;
                switch (this._TypeDeclencheur) {
                    case TypeDeclencheur.CAPeriode:
                    case TypeDeclencheur.CAVente:
                        cp = new ColumnParameter(LoadPack.CurrentCulture, colIndexPos++, "{BASE}", LoadPack.Translate("C.A. TTC."), LoadPack.Translate("Chiffre d'affaire de la vente"), "",
                            ElementFieldType.Money, VReportAgregatMode.Sum);
                        break;
                    case TypeDeclencheur.NbArtPeriode:
                    case TypeDeclencheur.NbArtVente:
                        // Count triggers key their base column as {QTY} and the other triggers as
                        // {BASE}. The beneficiary level's show condition below tests {QTY}.
                        cp = new ColumnParameter(LoadPack.CurrentCulture, colIndexPos++, "{QTY}", LoadPack.Translate("Qté."), LoadPack.Translate("Nombre de pièces vendues"), "",
                            ElementFieldType.Percentage, VReportAgregatMode.Sum);
                        break;
                    case TypeDeclencheur.PanierMoyen:
                        cp = new ColumnParameter(LoadPack.CurrentCulture, colIndexPos++, "{BASE}", LoadPack.Translate("% pm."), LoadPack.Translate("Ecart en % avec le panier moyen"), "",
                            ElementFieldType.Percentage, VReportAgregatMode.Average);
                        break;
                    case TypeDeclencheur.PourcentObjVendeur:
                    case TypeDeclencheur.PourcentObjMagasin:
                        cp = new ColumnParameter(LoadPack.CurrentCulture, colIndexPos++, "{BASE}", LoadPack.Translate("% obj."), LoadPack.Translate("% atteint de l'objectif"), "",
                            ElementFieldType.Percentage, VReportAgregatMode.Sum);
                        break;
                    default:
                        throw new NotSupportedException();
                }
                rap.ColumnsDesc.Add(cp);

                cp = null;
                switch (this._TypeGain) {
                    case TypeGain.PourcentCA:
                        cp = new ColumnParameter(LoadPack.CurrentCulture, colIndexPos++, "{GI}", LoadPack.Translate("% C.A. gagné"), "", "",
                        ElementFieldType.Percentage, VReportAgregatMode.Invariant);
                        break;
                    case TypeGain.PourcentMarge:
                        cp = new ColumnParameter(LoadPack.CurrentCulture, colIndexPos++, "{GI}", LoadPack.Translate("% marge gagnée"), "", "",
                        ElementFieldType.Percentage, VReportAgregatMode.Invariant);
                        break;
                    case TypeGain.MontantFixe:
                        break;
                    case TypeGain.PointsFixe:
                        break;
                    default:
                        throw new NotSupportedException();
                }
                if (cp != null) {
                    rap.ColumnsDesc.Add(cp);
                }
            }
            // The gain column is always added: typed as money for amount and percentage gains, and
            // with the Percentage type for points.
            cp = null;
            switch (this._TypeGain) {
                case TypeGain.PourcentCA:
                case TypeGain.PourcentMarge:
                case TypeGain.MontantFixe:
                    cp = new ColumnParameter(LoadPack.CurrentCulture, colIndexPos++, "{GAIN}", LoadPack.Translate("Gains (monétaire)"), LoadPack.Translate("Gains numéraires accordés par le plan d'intéressement"), "",
                        ElementFieldType.Money, VReportAgregatMode.Sum);
                    break;
                case TypeGain.PointsFixe:
                    cp = new ColumnParameter(LoadPack.CurrentCulture, colIndexPos++, "{GAIN}", LoadPack.Translate("Points gagnés"), LoadPack.Translate("Gains de points accordés par le plan d'intéressement"), "",
                        ElementFieldType.Percentage, VReportAgregatMode.Sum);
                    break;
                default:
                    throw new NotSupportedException();
            }
            rap.ColumnsDesc.Add(cp);
            string BeneficiaireDesc;
            // Options.Beneficiaire names the top level. Any value other than seller or store
            // throws before any row is added.
            switch (Options.Beneficiaire) {
                case BeneficiaireGueltes.Vendeur:
                    BeneficiaireDesc = LoadPack.Translate("Vendeur");
                    break;
                case BeneficiaireGueltes.Magasin:
                    BeneficiaireDesc = LoadPack.Translate("Magasin");
                    break;
                default:
                    throw new NotSupportedException();
            }
            rap.RefTitle = new LocalizableString();
            rap.RefTitle[LoadPack.CurrentCulture] = BeneficiaireDesc;
            // The beneficiary level is hidden when {QTY} equals "0", and its BreakPage comes from
            // Options.UnePageParEntite.
            LevelParameter lp = new LevelParameter(LoadPack.CurrentCulture,0,"{VENDEUR}", BeneficiaireDesc, LoadPack.Translate("Bénéficiaire de l'intéressement"), "",
                ElementFieldType.Texte);
            lp.ShowCondition = new ElementCondition();
            lp.ShowCondition.IsActive = true;
            lp.ShowCondition.Operator = ConditionOperator.NotEqual;
            lp.ShowCondition.Operand1 = "{QTY}";
            lp.ShowCondition.Operand2 = "0";
            lp.BreakPage = Options.UnePageParEntite;
            rap.LevelsDesc.Add(lp);
            if (workEnv.Results.Detailed) {
                lp = new LevelParameter(LoadPack.CurrentCulture,0, "{DATE}", LoadPack.Translate("Date de la vente"), "", "",
                    ElementFieldType.Date);
                // The date and sale levels are hidden on rows whose {SHOW} value is "title", which
                // are the per-beneficiary summary rows added for period triggers.
                lp.ShowCondition = new ElementCondition();
                lp.ShowCondition.IsActive = true;
                lp.ShowCondition.Operator = ConditionOperator.NotEqual;
                lp.ShowCondition.Operand1 = "{SHOW}";
                lp.ShowCondition.Operand2 = "title";
                rap.LevelsDesc.Add(lp);

                lp = new LevelParameter(LoadPack.CurrentCulture,colIndexPos++, "{LIB}", LoadPack.Translate("Déclencheur"), LoadPack.Translate("Vente ayant déclenchée l'intéressement"), "", ElementFieldType.Texte);
                lp.ShowCondition = new ElementCondition();
                lp.ShowCondition.IsActive = true;
                lp.ShowCondition.Operator = ConditionOperator.NotEqual;
                lp.ShowCondition.Operand1 = "{SHOW}";
                lp.ShowCondition.Operand2 = "title";
                // LibRequest maps each sale line number to a label built from its debit number and
                // register. n_debit & 16383 keeps the low 14 bits, and n_debit >> 14 gives the
                // rest, left-padded to five digits. For n_debit 49194 (3 × 16384 + 42), the label
                // is the translated debit text, "42-00003", then the translated register text and
                // e.caisse.
                lp.LibRequest = string.Format("SELECT l.no_ligvte, '', CONCAT('{0}' :: varchar, CONCAT( (l.n_debit&16383) :: varchar, CONCAT('-' :: varchar, CONCAT(LPAD((l.n_debit>>14)::varchar, 5, '0'::char)::varchar, CONCAT(' {1}', e.caisse)::varchar )::varchar )::varchar )::varchar ) FROM ligvte AS l LEFT JOIN entvte AS e ON (e.no_entvte = l.no_entvte)",
                    LoadPack.Translate("Débit n°"),LoadPack.Translate("Caisse n°"));
                rap.LevelsDesc.Add(lp);
            } else {
                lp = null;
            }
            rap.SetName(LoadPack.CurrentCulture, LoadPack.StringFormat("Rapport du plan d'intéressement «{0}»", this._LibellePlan));
            rap.Options = ReportOptions.DetailsVisibleByDefault | ReportOptions.ShowByDefautPandGrandTotal | ReportOptions.SwitchablePandGrandTotal;

            DataSet Donnees = new DataSet(Source, SqlPool, rap, LoadPack.CurrentCulture);
            // Rows are filled from the WorkEnv's beneficiary type, which was built from
            // Options.Beneficiaire.
            switch (workEnv.GetTypeBeneficiaire()) {
                case BeneficiaireGueltes.Vendeur:
                    this.GetReportDataSetForVendeurs(Source, SqlPool, XMLForcedFilter, workEnv, results, Donnees);
                    break;
                case BeneficiaireGueltes.Magasin:
                    this.GetReportDataSetForMagasins(Source, SqlPool, XMLForcedFilter, workEnv, results, Donnees);
                    break;
                default:
                    throw new NotSupportedException();
            }

            // The DataSet is consolidated and then linearized, in that order, after all rows are
            // added and before it is returned.
            Donnees.ConsolidateData(Source, this.UserParams, SqlPool);
            Donnees.Linearize(Source);
            return Donnees;
        }
        /// <summary>
        /// Converts a stored base into what its column type displays. CA stays a money amount.
        /// Counts become an int, since Convert.ToInt32 rounds halves to the even number. Percentage
        /// bases are divided by 100 for a Percentage column, so 150 becomes 1.5.
        /// </summary>
        private object HarmonizeBase(decimal baseGain) {
            switch (this._TypeDeclencheur) {
                case TypeDeclencheur.CAPeriode:
                case TypeDeclencheur.CAVente:
                    return baseGain;
                case TypeDeclencheur.NbArtPeriode:
                case TypeDeclencheur.NbArtVente:
                    return System.Convert.ToInt32(baseGain);
                case TypeDeclencheur.PanierMoyen:
                case TypeDeclencheur.PourcentObjVendeur:
                case TypeDeclencheur.PourcentObjMagasin:
                    return baseGain / 100;
                default:
                    throw new NotSupportedException();
            }
        }
        /// <summary>
        /// For PourcentCA and PourcentMarge, gain_numeraire true returns the reward amount
        /// unchanged, and false divides the tier percentage by 100 for the {GI} column (5 becomes
        /// 0.05). Points are converted to an int, and fixed amounts pass through unchanged.
        /// </summary>
        private object HarmonizeGain(decimal gain, bool gain_numeraire) {
            switch (this._TypeGain) {
                case TypeGain.MontantFixe:
                    return gain;
                case TypeGain.PointsFixe:
                    return System.Convert.ToInt32(gain);
                case TypeGain.PourcentCA:
                case TypeGain.PourcentMarge:
                    if(gain_numeraire){
                        return gain;
                    } else {
                        return gain / 100;
                    }
                default:
                    throw new NotSupportedException();
            }
        }


        /// <summary>
        /// Fills the report for sellers. A seller list passed through the user filter decides who
        /// appears, and the row shape follows the column count set in GetReportDataSet.
        /// </summary>
        private void GetReportDataSetForVendeurs(ProgressTraitment Source, ISqlConnectionsPool SqlPool,
            string XMLForcedFilter, WorkEnv workEnv, GuelteResults results, DataSet donnees) {
            bool showDetail;          
            // The user filter and the plan's XML filter restrict the sellers, and the OR keeps
            // sellers with no store. With no filter SQL, the query has no WHERE and every seller
            // row is listed.
            StringBuilder noVendeurOk = new StringBuilder();
            noVendeurOk.Append("SELECT v.no_vendeur FROM vendeur AS v LEFT JOIN magasin AS m ON (m.no_magasin = v.no_magasin)");
            UserFilterComponent ufv = new UserFilterComponent(SqlPool, UserParams, XMLForcedFilter);
            ufv.FilterQuery(noVendeurOk.ToString());
            ufv.XMLFilter = this._FiltreXML;
            if (ufv.SQLFilter != "") {
                noVendeurOk.Append(" WHERE (");
                noVendeurOk.Append(ufv.SQLFilter);
                noVendeurOk.Append(" OR v.no_magasin is null)");
                // Only the No and Only methods add a quarantine condition; any other method leaves
                // the quarantine state unrestricted.
                switch (ufv.RAWFilter.QuarantineMethod) {
                    case Filters.Extractor.Filters.QuarantineState.No:
                        noVendeurOk.Append(" AND v.quarantaine = 0");
                        break;
                    case Filters.Extractor.Filters.QuarantineState.Only:
                        noVendeurOk.Append(" AND v.quarantaine <> 0");
                        break;
                }
            }
            List<string> lstNoVendeursOk = new List<string>();
            SQLDirectReader readNoVendeursOk = new SQLDirectReader(SqlPool, noVendeurOk.ToString());
            readNoVendeursOk.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(this.getNoVendeurOK_DatasTraitment);
            // The target list travels through ContextReturnData and is filled by
            // getNoVendeurOK_DatasTraitment during Execute.
            readNoVendeursOk.ContextReturnData = lstNoVendeursOk;
            readNoVendeursOk.Execute(Source);
            // Sellers come from the list loaded in ComputeResult, so the report follows its order;
            // sellers missing from the filtered list are left out.
            foreach (InfosVendeur iv in workEnv.Vendeurs) {
                if (lstNoVendeursOk.Contains(iv.NoVendeur)) {
                    // More than 2 columns means detailed mode. Exactly 4 means the {GI} column
                    // exists and each row has to supply a value for it.
                    if (donnees.Report.ColumnsDesc.Count > 2) {
                        showDetail = donnees.Report.ColumnsDesc.Count == 4;
                        // Period triggers first add a "title" row holding the final gain, with its
                        // base and {GI} values left null; per-sale triggers add no such row.
                        switch (this._TypeDeclencheur) {
                            case TypeDeclencheur.NbArtPeriode:
                            case TypeDeclencheur.CAPeriode:
                            case TypeDeclencheur.PourcentObjVendeur:
                            case TypeDeclencheur.PourcentObjMagasin:
                                if (showDetail) {
                                    donnees.AddData(iv.ToString(this.UserParams), DateTime.Now, 0, "title", null,
                                        null, this.HarmonizeGain(results.GetGain(iv.NoVendeur).Gain, true));
                                } else {
                                    donnees.AddData(iv.ToString(this.UserParams), DateTime.Now, 0, "title", null,
                                        this.HarmonizeGain(results.GetGain(iv.NoVendeur).Gain, true));
                                }
                                break;
                            case TypeDeclencheur.NbArtVente:
                            case TypeDeclencheur.CAVente:
                            case TypeDeclencheur.PanierMoyen:
                                break;
                            default:
                                throw new NotSupportedException();
                        }
                        // Adds one row per DetailGain: the sale date and line number, the base,
                        // then the tier percentage when {GI} exists, then the reward amount.
                        foreach (GuelteResults.DetailGain dt in results.GetDetailGainsFor(iv.NoVendeur)) {
                            if (showDetail) {
                                donnees.AddData(iv.ToString(this.UserParams), dt.Date, dt.no_ligvte, "",
                                    this.HarmonizeBase(dt.Base), this.HarmonizeGain(dt.Gain,false), this.HarmonizeGain(dt.Recompense,true));
                            } else {
                                donnees.AddData(iv.ToString(this.UserParams), dt.Date, dt.no_ligvte, "",
                                    this.HarmonizeBase(dt.Base), this.HarmonizeGain(dt.Recompense,true));
                            }
                        }
                    } else {
                        // In non-detailed mode, each listed seller gets a single row holding only
                        // the gain.
                        donnees.AddData(iv.ToString(this.UserParams), this.HarmonizeGain(results.GetGain(iv.NoVendeur).Gain, true));
                    }
                }
            }
        }
        /// <summary>
        /// Adds column 0 of each row to the list passed in ContextReturnData.
        /// </summary>
        private void getNoVendeurOK_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult) {
            List<string> lstNoVendeursOk = (List<string>)Reader.ContextReturnData;
            while (SqlDataResult.DataReader.Read()) {
                Reader.CancelCheck();
                lstNoVendeursOk.Add(SqlDataResult.DataReader.GetString(0));
            }
        }
        /// <summary>
        /// Works like the seller version but over stores; the store query adds no clause for
        /// sellers without a store and none for quarantine.
        /// </summary>
        private void GetReportDataSetForMagasins(ProgressTraitment Source, ISqlConnectionsPool SqlPool,
            string XMLForcedFilter, WorkEnv workEnv, GuelteResults results, DataSet donnees) {
            bool showDetail;
            StringBuilder noMagasinOk = new StringBuilder();
            noMagasinOk.Append("SELECT m.no_magasin FROM magasin AS m ");
            UserFilterComponent ufv = new UserFilterComponent(SqlPool, UserParams, XMLForcedFilter);
            ufv.FilterQuery(noMagasinOk.ToString());
            ufv.XMLFilter = this._FiltreXML;
            if (ufv.SQLFilter != "") {
                noMagasinOk.Append(" WHERE ");
                noMagasinOk.Append(ufv.SQLFilter);
            }
            List<string> lstNoMagasinOk = new List<string>();
            SQLDirectReader readNoVendeursOk = new SQLDirectReader(SqlPool, noMagasinOk.ToString());
            readNoVendeursOk.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(this.getNoMagasinOK_DatasTraitment);
            readNoVendeursOk.ContextReturnData = lstNoMagasinOk;
            readNoVendeursOk.Execute(Source);
            // Stores come from the list loaded in ComputeResult; stores missing from the filtered
            // list are left out.
            foreach (InfosMagasin im in workEnv.Magasins) {
                if (lstNoMagasinOk.Contains(im.NoMagasin)) {
                    if (donnees.Report.ColumnsDesc.Count > 2) {
                        showDetail = donnees.Report.ColumnsDesc.Count == 4;
                        switch (this._TypeDeclencheur) {
                            case TypeDeclencheur.NbArtPeriode:
                            case TypeDeclencheur.CAPeriode:
                            case TypeDeclencheur.PourcentObjVendeur:
                            case TypeDeclencheur.PourcentObjMagasin:
                                if(showDetail){
                                    donnees.AddData(im.ToString(this.UserParams), DateTime.Now, 0, "title", null, 
                                        null, this.HarmonizeGain(results.GetGain(im.NoMagasin).Gain,true));
                                } else {
                                    donnees.AddData(im.ToString(this.UserParams), DateTime.Now, 0, "title", null,
                                        this.HarmonizeGain(results.GetGain(im.NoMagasin).Gain,true));
                                }
                                break;
                            case TypeDeclencheur.NbArtVente:
                            case TypeDeclencheur.CAVente:
                            case TypeDeclencheur.PanierMoyen:
                                break;
                            default:
                                throw new NotSupportedException();
                        }
                        foreach(GuelteResults.DetailGain dt in results.GetDetailGainsFor(im.NoMagasin)){
                            if(showDetail){
                                donnees.AddData(im.ToString(this.UserParams), dt.Date, dt.no_ligvte, "",
                                    this.HarmonizeBase(dt.Base), this.HarmonizeGain(dt.Gain, false), this.HarmonizeGain(dt.Recompense, true));
                            } else {
                                donnees.AddData(im.ToString(this.UserParams), dt.Date, dt.no_ligvte, "",
                                    this.HarmonizeBase(dt.Base), this.HarmonizeGain(dt.Recompense, true));
                            }
                        }
                    } else {
                        donnees.AddData(im.ToString(this.UserParams), results.GetGain(im.NoMagasin).Gain);
                    }
                }
            }
        }
        /// <summary>
        /// Collects store numbers the same way getNoVendeurOK_DatasTraitment collects seller
        /// numbers.
        /// </summary>
        private void getNoMagasinOK_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult) {
            List<string> lstNoMagasinsOk = (List<string>)Reader.ContextReturnData;
            while (SqlDataResult.DataReader.Read()) {
                Reader.CancelCheck();
                lstNoMagasinsOk.Add(SqlDataResult.DataReader.GetString(0));
            }
        }
    }
}
