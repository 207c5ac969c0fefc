/*
 * Builds the cash-register draft report ("brouillard de caisse"): it declares the report columns,
 * runs a set of SQL queries chosen by the BrouillardOptions flags, and folds each result row into
 * a BrouillardDataSet keyed by sale date, store and till. OnBuild declares the column groups
 * first, then creates the data set, optionally loads the Z report, and hands the queries from
 * ConstructSqlQueries to an SQLDirectReader. That reader calls DataReader_DatasTraitment once per
 * result set, and the handler switches on the query UID. The _nbDatas* fields are shared between
 * the two halves: the query builder sets them from the field lists it emits, and the handler uses
 * them to step over those same columns.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using TemplateObjet.API;
using VReport;
using VReport.Configuration;
using VReport.Constantes;
using VReport.Formaters;
using VReport.ReportDatas;
using Filters;
using TemplateObjet.ParamsControl;

using RepGestionSQL;
using LoadResources;
using TemplateObjet;
using BrouillardOptions = RepGestionBase.Utilitaire.TacheCron.CronArgsBrouillard.BrouillardOptions;
using RepCommon;



namespace EditionsSpec.Brouillard
{
    /// <summary>
    /// Edition du brouillard de caisse.
    /// </summary>
    public class BrouillardCaisse : VReport.VReport
    {
        // Format des datas constructuer par ProcedureFormatage.PVendeur, PMagasin.
        private int _nbDatasVendeur = 0;
        /// <summary>
        /// Number of columns added to query 20 by the model field list from
        /// ProcedureFormatage.ChampModele. It is set in ConstructSqlQueries and read in the UID 20
        /// case to skip past those columns.
        /// </summary>
        private int _nbDatasModele = 0;
        /// <summary>
        /// Number of columns that the sub-family field list adds to query 20. It is set when the
        /// query is built and is added to the column index once the sub-family reference has been
        /// stored.
        /// </summary>
        private int _nbDatasRFS = 0;
        /// <summary>
        /// Number of store columns selected after the currency name in query 0. ExtractObjects
        /// reads that many values starting at column 2.
        /// </summary>
        private int _nbDatasMagasins = 0;
        /// <summary>
        /// Number of client columns in query 20, counted from the member field list. Both branches
        /// of the UID 20 case advance past exactly this many columns.
        /// </summary>
        private int _nbDatasClient = 0;

        /// <summary>
        /// Number of columns in the debit-detail group declared in OnBuild (13 with the columns
        /// listed there).
        /// </summary>
        private int _nbColsDetailsBrouillard = 0;
        /// <summary>
        /// Number of columns in the per-seller group declared in OnBuild (10 with the columns
        /// listed there).
        /// </summary>
        private int _nbColsDetailsVendeur = 0;
        /// <summary>
        /// Number of columns in the register-total group declared in OnBuild (5 with the columns
        /// listed there).
        /// </summary>
        private int _nbColsTotalBrouillard = 0;
        /// <summary>
        /// Number of columns in the accounting-document group. The count is 8 and does not include
        /// the trailing "{REF.X}" column.
        /// </summary>
        private int _nbColsDocComptable = 0;

        public FilterComponent Filters;

        /// <summary>
        /// Report sections to produce. The default, Details and ZA4, builds queries 0, 9999, 40, 20
        /// and 21 and loads the Z report. Vendeurs, Comptable, RemiseBanque and Bons must be added
        /// explicitly.
        /// </summary>
        private BrouillardOptions _BrouillardOptions = BrouillardOptions.Details | BrouillardOptions.ZA4;

        /// <summary>
        /// Sections to build, read by both ConstructSqlQueries and OnBuild. Changing it after
        /// OnBuild has started changes which queries run, but not the columns that were already
        /// declared.
        /// </summary>
        public BrouillardOptions BrouillardOptions
        {
            get { return _BrouillardOptions; }
            set { _BrouillardOptions = value; }
        }

        /// <summary>
        /// Constructeur de la classe Brouillard de caisse.
        /// </summary>
        /// <param name="UserParam">Paramêtre utilisateur</param>
        public BrouillardCaisse(ParamsValues UserParam) : base(UserParam)
        {
            
        }

        #region Override Report

        /// <summary>
        /// Nom du rapport
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Translated report title. OnBuild also uses it to build the report name.
            return LoadPack.Translate("Brouillard de caisse");
        }

        /// <summary>
        /// Formateur par défaut du rapport.
        /// </summary>
        /// <returns></returns>
        public override VReportFormater CreateDefaultFormater()
        {
            // Supplies the formatter that lays out the BrouillardDataSet produced by OnBuild.
            return new PFormatBrouillardCaisse();
        }

        /// <summary>
        /// Evénement lancé à la création du traitement.
        /// </summary>
        /// <param name="TraitmentToUpdate">Traitement à mettre à jour.</param>
        public override void OnCreateTraitment(ProgressTraitment TraitmentToUpdate)
        {
            // Registers two progress steps. OnBuild switches to step index 0 (data loading) at its
            // start.
            TraitmentToUpdate.Title = LoadPack.Translate("Edition du brouillard de caisse...");
            TraitmentToUpdate.Stats.AddStep(new ProgressStep(LoadPack.Translate("Chargement des données"), LoadPack.Translate("Téléchargement des informations et construction du brouillard..."), false));
            TraitmentToUpdate.Stats.AddStep(new ProgressStep(LoadPack.Translate("Mise en forme des données"), LoadPack.Translate("Les données collectées sont triées et mises en forme pour vous être présentées..."), false));
        }

        /// <summary>
        /// Construit toutes les requètes SQL nécessaires au rapport.
        /// </summary>
        /// <param name="Culture">Langue de la requète.</param>
        /// <returns>Toutes les requètes SQL de la page.</returns>
        protected SQLQuery[] ConstructSqlQueries(CultureInfo Culture)
        {
            // Queries are appended in a fixed order: 0, 9999, then 80, 40, 20 and 21, and 160, 160
            // and 161, each group depending on its option flag. The handler relies on this order.
            List<SQLQuery> ResultatSet = new List<SQLQuery>();

            #region Requètes sur les libelles.

            // The table hint is set before any FilterQuery call below, so that every filtered
            // query built in this method resolves the store filter through entvte.
            if (Filters != null)
                Filters.PreciseTableToUse("Magasin", "entvte");

            // Store fields are selected from the magasin alias "m" and the societe alias "s".
            // Their column count is kept so the handler can extract them starting at column 2.
            string ChampsMagasin = ProcedureFormatage.ChampSqlMagasin("m", "s");
            // The value returned by StringSQL.AnalytiqueVirgule, plus one, is stored as the number
            // of columns that the field list spans.
            _nbDatasMagasins = StringSQL.AnalytiqueVirgule(ChampsMagasin) + 1;

            // Query 0 loads the store labels: column 0 is the store number, column 1 the currency
            // name, and the store fields come next. It is never filtered, so labels exist for
            // every store, not just those in the selection.
            ResultatSet.Add(new SQLQuery(0,
                "SELECT m.no_magasin, mon.nom, " + ChampsMagasin + 
                " FROM magasin AS m LEFT JOIN monnaies AS mon ON (mon.no_monnaies = m.no_monnaies) " +
                " LEFT JOIN societe AS s ON (s.no_societe = m.no_societe)"));

            // Query 9999 collects one label per sale day, store and till. UPPER on the date makes
            // it compare and read the same way as in the other queries, which all key on
            // UPPER(e.date_vte).
            SQLSelectQuery DatasJourneesParMagasin = new SQLSelectQuery(9999);
            DatasJourneesParMagasin.AddSelectField("DISTINCT UPPER(e.date_vte)");
            DatasJourneesParMagasin.AddSelectField("e.no_magasin");
            DatasJourneesParMagasin.AddSelectField("e.caisse");
            DatasJourneesParMagasin.AddSelectField("e.libelle");
            // Quarantined detail rows are excluded in the join condition, not in the WHERE clause.
            // Sale lines still come through the RIGHT JOIN, and the day label can be found even
            // when the join to ligvte yields nulls.
            DatasJourneesParMagasin.FromClause =
                "ligvte AS l RIGHT JOIN detvte AS d ON (d.no_ligvte = l.no_ligvte AND d.quarantaine = 0) " +
                "LEFT JOIN entvte AS e ON (e.no_entvte = l.no_entvte) LEFT JOIN vendeur AS v " +
                "ON (v.no_vendeur = d.no_vendeur)";
            // Rows whose header has no store cannot form a date/store/till key, so they are
            // excluded here, as in every query that feeds the handler's key.
            DatasJourneesParMagasin.WhereClause = "e.no_magasin is not null";

            if (Filters != null)
            {
                // Set before the first FilterQuery call and never reset in this method, so every
                // filter clause built afterwards also leaves out quarantined data.
                Filters.IncludeQuarantineDatas = global::Filters.Extractor.Filters.QuarantineState.No;
                // SQLFilter is read right after each FilterQuery call, so each query gets the
                // clause built for its own FROM text. Reordering these two lines would attach the
                // previous query's filter.
                Filters.FilterQuery("FROM " + DatasJourneesParMagasin.FromClause);
                DatasJourneesParMagasin.FiltersClause = Filters.SQLFilter;
            }

            ResultatSet.Add(DatasJourneesParMagasin);

            #endregion

            #region Table A

            // Table A, the totals per seller, is built only when the Vendeurs flag is set.
            if ((_BrouillardOptions & BrouillardOptions.Vendeurs) > 0)
            {
                // Query 80 puts the seller fields after the date/store/till key, then six
                // aggregates, which the UID 80 case reads in this exact order.
                SQLSelectQuery DatasVendeursParMagasin = new SQLSelectQuery(80);
                DatasVendeursParMagasin.AddSelectField("UPPER(e.date_vte)");
                DatasVendeursParMagasin.AddSelectField("e.no_magasin");
                DatasVendeursParMagasin.AddSelectField("e.caisse");
                string ChampsVendeur = ProcedureFormatage.ChampSqlVendeur("v");
                // Seller column count, used to step from the seller fields to the ticket count in
                // the handler.
                _nbDatasVendeur = StringSQL.AnalytiqueVirgule(ChampsVendeur) + 1;
                DatasVendeursParMagasin.AddSelectField(ChampsVendeur);
                // Number of tickets is counted as the number of distinct sale lines with details
                // for the seller.
                DatasVendeursParMagasin.AddSelectField("COUNT(DISTINCT d.no_ligvte)");
                // Quantities are split by sign, and returns are made positive by ABS. For detail
                // quantities 3, -1 and 2, the sold column gives 5 and the returned column gives 1.
                DatasVendeursParMagasin.AddSelectField("SUM(CASE WHEN d.qt_vte >= 0 THEN (d.qt_vte) ELSE (0) END)");
                DatasVendeursParMagasin.AddSelectField("SUM(CASE WHEN d.qt_vte < 0 THEN ABS(d.qt_vte) ELSE (0) END)");
                // Gross turnover is quantity times unit price. The next column subtracts pvt from
                // that gross amount. For example, a quantity of 2 at 10 with a pvt of 18 gives 20
                // and 2.
                DatasVendeursParMagasin.AddSelectField("SUM(d.qt_vte * d.pv)");
                DatasVendeursParMagasin.AddSelectField("SUM(d.qt_vte * d.pv - d.pvt)");
                DatasVendeursParMagasin.AddSelectField("SUM(d.remise)");
                DatasVendeursParMagasin.FromClause =
                    "ligvte AS l RIGHT JOIN detvte AS d ON (d.no_ligvte = l.no_ligvte) " +
                    "LEFT JOIN entvte AS e ON (e.no_entvte = l.no_entvte) LEFT JOIN vendeur AS v " +
                    "ON (v.no_vendeur = d.no_vendeur)";
                // COALESCE treats a missing quarantine value as 0, so rows with no detail flag are
                // kept.
                DatasVendeursParMagasin.WhereClause = "e.no_magasin is not null AND COALESCE(d.quarantaine, 0) = 0";

                if (Filters != null)
                {
                    Filters.FilterQuery("FROM " + DatasVendeursParMagasin.FromClause);
                    DatasVendeursParMagasin.FiltersClause = Filters.SQLFilter;
                }

                ResultatSet.Add(DatasVendeursParMagasin);
            }

            #endregion

            #region Table C
            // Table C, query 40, is built only with the ZA4 flag. It selects just the key, and the
            // handler uses each key to create an empty page.
            if ((_BrouillardOptions & BrouillardOptions.ZA4) > 0)
            {
                SQLSelectQuery Debits = new SQLSelectQuery(40);
                Debits.AddSelectField("UPPER(e.date_vte)");
                Debits.AddSelectField("e.no_magasin");
                Debits.AddSelectField("e.caisse");
                Debits.FromClause = "ligvte AS l RIGHT JOIN detvte AS d ON (d.no_ligvte = l.no_ligvte) " +
                    "LEFT JOIN entvte AS e ON (e.no_entvte = l.no_entvte) LEFT JOIN vendeur AS v " +
                    "ON (v.no_vendeur = d.no_vendeur)";
                Debits.WhereClause = "e.no_magasin is not null AND COALESCE(d.quarantaine, 0) = 0";

                if (Filters != null)
                {
                    Filters.FilterQuery("FROM " + Debits.FromClause);
                    Debits.FiltersClause = Filters.SQLFilter;
                }

                ResultatSet.Add(Debits);
            }

            #endregion

            #region Table B

	        // Table B (debit details and their payments) is built only with the Details flag and
	        // produces queries 20 and 21.
	        if ((_BrouillardOptions & BrouillardOptions.Details) > 0)
	        {
	            #region Détails des débits.

	            // Query 20 returns one row per sale detail. The debit header columns (columns 3 to
	            // 6 plus the client fields, code, label and flag) repeat on each row of the same
	            // debit. The handler reads them only for the first row.
	            SQLSelectQuery Detail = new SQLSelectQuery(20);
	            Detail.AddSelectField("UPPER(e.date_vte)");
	            Detail.AddSelectField("e.no_magasin");
	            Detail.AddSelectField("e.caisse");
	            Detail.AddSelectField("l.no_ligvte");
	            Detail.AddSelectField("l.n_debit");
	            Detail.AddSelectField("v1.code_vendeur");
	            // Client fields come right after cli.no_membre. The handler stores them as the
	            // client reference keyed by that member number.
	            string ChampsClient = ProcedureFormatage.ChampSqlMembre("cli");
	            _nbDatasClient = StringSQL.AnalytiqueVirgule(ChampsClient) + 1;
	            Detail.AddSelectField("cli.no_membre");
	            Detail.AddSelectField(ChampsClient);
	            // A card can link to several codes through codecarte, and MAX keeps one of them
	            // per row.
	            Detail.AddSelectField("MAX(COALESCE(cd.code, ''))");
	            Detail.AddSelectField("COALESCE(l.libelle, '')");
	            Detail.AddSelectField("COALESCE(l.flag, 0)");
                Detail.AddSelectField("v2.code_vendeur");
                Detail.AddSelectField("COALESCE(d.code, '')");
	            // COALESCE replaces null values with '', 0 or false, so the handler can read these
	            // columns with GetString, GetInt32 and GetBoolean.
	            Detail.AddSelectField("COALESCE(d.defectueux, false)");
	            Detail.AddSelectField("c.no_critmod");
	            // The model fields are built from the modele table and the four level tables, and
	            // follow c.no_critmod, which the handler uses as the reference key.
	            string ChampsModele = ProcedureFormatage.ChampModele("m", "c", "n1", "n2", "n3", "n4");
	            _nbDatasModele = StringSQL.AnalytiqueVirgule(ChampsModele) + 1;
	            Detail.AddSelectField(ChampsModele);
	            Detail.AddSelectField("rfs.no_sous_famille");
	            string ChampsRFS = ProcedureFormatage.ChampSqlSousFamille("rfs");
	            _nbDatasRFS = StringSQL.AnalytiqueVirgule(ChampsRFS) + 1;
	            Detail.AddSelectField(ChampsRFS);
	            Detail.AddSelectField("COALESCE(lt.libelle, '')");
	            Detail.AddSelectField("COALESCE(d.qt_vte, 0)");
	            Detail.AddSelectField("COALESCE(d.pv * d.qt_vte, 0)");
	            Detail.AddSelectField("COALESCE(((d.pv * d.qt_vte) - d.pvt), 0)");
                Detail.AddSelectField("COALESCE(d.remise, 0)");
                Detail.AddSelectField("COALESCE(d.no_detvte, 0)");
                // Unlike the other sale queries, this one starts from ligvte with a LEFT JOIN to
                // detvte. A debit line without details still yields a row, but its quantity is 0
                // through COALESCE, so the handler drops that row.
                Detail.FromClause =
                    "ligvte AS l LEFT JOIN detvte AS d ON (d.no_ligvte = l.no_ligvte) " +
                    "LEFT JOIN entvte AS e ON (e.no_entvte = l.no_entvte) " +
                    "LEFT JOIN carte AS car ON (car.no_carte = l.no_carte) " +
                    "LEFT JOIN codecarte AS cc ON (cc.no_carte = car.no_carte) " +
                    "LEFT JOIN code AS cd ON (cc.no_code = cd.no_code) " +
                    "LEFT JOIN membre AS cli ON (cli.no_membre = car.no_membre AND cli.quarantaine = 0) " +
                    "LEFT JOIN article AS a ON (a.no_article = d.no_article) " +
                    "LEFT JOIN libtaille AS lt ON (lt.no_libtaille = a.no_libtaille) " +
                    "LEFT JOIN critmod AS c ON (c.no_critmod = a.no_critmod) " +
                    "LEFT JOIN niveau1 AS n1 ON (n1.no_niveau1 = c.no_niveau1) " +
                    "LEFT JOIN niveau2 AS n2 ON (n2.no_niveau2 = c.no_niveau2) " +
                    "LEFT JOIN niveau3 AS n3 ON (n3.no_niveau3 = c.no_niveau3) " +
                    "LEFT JOIN niveau4 AS n4 ON (n4.no_niveau4 = c.no_niveau4) " +
                    "LEFT JOIN modele AS m ON (m.no_modele = c.no_modele) " +
                    "LEFT JOIN sous_famille AS rfs ON (rfs.no_sous_famille = d.no_sous_famille) " +
                    "LEFT JOIN vendeur AS v1 ON (v1.no_vendeur = l.no_vendeur) " +
                    "LEFT JOIN vendeur AS v2 ON (v2.no_vendeur = d.no_vendeur) ";
	            // The quarantine flag of the detail row is not tested here. Quarantined members
	            // are excluded in the membre join, and the filter component was configured earlier
	            // to leave quarantined data out.
	            Detail.WhereClause = "e.no_magasin is not null";

	            if (Filters != null)
	            {
	                Filters.FilterQuery("FROM " + Detail.FromClause);
	                Detail.FiltersClause = Filters.SQLFilter;
	            }

	            ResultatSet.Add(Detail);

	            #endregion

	            #region Réglements des débits

	            // Query 21 reuses the Detail variable. The previous query object is already in
	            // ResultatSet, so reassigning the variable does not affect it.
	            Detail = new SQLSelectQuery(21);
	            Detail.AddSelectField("UPPER(e.date_vte)");
	            Detail.AddSelectField("e.no_magasin");
	            Detail.AddSelectField("e.caisse");
	            Detail.AddSelectField("l.no_ligvte");
	            // The payment columns are read in this order: label, flag, voucher code and summed
	            // amount, all keyed by sale line number.
	            Detail.AddSelectField("COALESCE(r.libelle, '')");
	            Detail.AddSelectField("r.flag");
	            Detail.AddSelectField("cd.code");
	            Detail.AddSelectField("SUM(mr.rg)");
	            // Each payment row is joined to a voucher either through its own voucher number or
	            // through the voucher that points back at the payment, so a voucher code is found
	            // in both cases.
	            Detail.FromClause = "modreg AS mr LEFT JOIN reglement AS r ON (r.no_reglement = mr.no_reglement) LEFT JOIN ligvte AS l ON (mr.no_ligvte = l.no_ligvte) LEFT JOIN entvte AS e ON (e.no_entvte = l.no_entvte) " +
	                                "LEFT JOIN bon AS b ON (b.no_bon = mr.no_bon OR b.no_modreg = mr.no_modreg) " +
	                                "LEFT JOIN code AS cd ON (cd.no_code = b.no_code) ";
	            // Quarantine is tested on the payment row (modreg) here, not on the sale detail.
	            Detail.WhereClause = "e.no_magasin is not null AND COALESCE(mr.quarantaine, 0) = 0";

	            if (Filters != null)
	            {
	                Filters.FilterQuery("FROM " + Detail.FromClause);
	                Detail.FiltersClause = Filters.SQLFilter;
	            }

	            ResultatSet.Add(Detail);

	            #endregion
	        }

            #endregion

            #region Table D

            // Table D, the accounting totals, is built only with the Comptable flag. It produces
            // two queries with UID 160, then query 161.
            if ((_BrouillardOptions & BrouillardOptions.Comptable) > 0)
	        {
	            #region Requète sur les sous totaux

	            // The first query 160 covers payment methods whose type bits are not Avoir. It
	            // counts payment rows and sums positive and negative amounts separately, so the
	            // handler gets the count, the incoming amount and the outgoing amount.
	            SQLSelectQuery Totaux = new SQLSelectQuery(160);
	            Totaux.AddSelectField("UPPER(e.date_vte)");
	            Totaux.AddSelectField("e.no_magasin");
	            Totaux.AddSelectField("e.caisse");
	            Totaux.AddSelectField("mr.no_reglement");
                // The remiseaveugle column is read by the handler as a boolean and passed to
                // GetDetail, so it splits each payment method into separate accounting details.
                Totaux.AddSelectField("r.remiseaveugle");
	            Totaux.AddSelectField("r.flag");
	            Totaux.AddSelectField("COUNT(mr.no_modreg)");
	            Totaux.AddSelectField("SUM(CASE WHEN rg > 0 THEN rg ELSE 0 END)");
	            Totaux.AddSelectField("SUM(CASE WHEN rg < 0 THEN rg ELSE 0 END)");
	            
                Totaux.FromClause = "modreg AS mr LEFT JOIN ligvte AS l ON (mr.no_ligvte = l.no_ligvte) LEFT JOIN entvte AS e ON (e.no_entvte = l.no_entvte) " +
	                                        "LEFT JOIN reglement AS r ON (r.no_reglement = mr.no_reglement)";
	            // The flag is masked with Type_Reglement before it is compared with Avoir, so
	            // other bits in the flag do not affect which of the two queries a payment method
	            // goes to.
	            Totaux.WhereClause = string.Format("COALESCE(mr.quarantaine, 0) = 0 AND (r.flag & {0}) <> {1}", (long)ComportementReglement.Type_Reglement,
	                                                        (long)ComportementReglement.Avoir);

	            if (Filters != null)
	            {
	                Filters.FilterQuery("FROM " + Totaux.FromClause);
	                Totaux.FiltersClause = Filters.SQLFilter;
	            }

	            ResultatSet.Add(Totaux);

	            // The second query 160 reuses the same UID and layout but keeps only Avoir-type
	            // methods. Its count column is the literal 1, and the sign test applies to SUM(rg)
	            // as a whole. A net sum of -30 therefore goes entirely into the negative column,
	            // and 0 goes into the positive column.
	            Totaux = new SQLSelectQuery(160);
	            Totaux.AddSelectField("UPPER(e.date_vte)");
	            Totaux.AddSelectField("e.no_magasin");
	            Totaux.AddSelectField("e.caisse");
	            Totaux.AddSelectField("mr.no_reglement");
                Totaux.AddSelectField("r.remiseaveugle");
	            Totaux.AddSelectField("r.flag");
	            Totaux.AddSelectField("1");
	            Totaux.AddSelectField("CASE WHEN SUM(rg) > 0 THEN SUM(rg) ELSE 0 END");
	            Totaux.AddSelectField("CASE WHEN SUM(rg) < 0 THEN SUM(rg) ELSE 0 END");
	            Totaux.AddSelectField("mr.no_ligvte");

                Totaux.FromClause = "modreg AS mr LEFT JOIN ligvte AS l ON (mr.no_ligvte = l.no_ligvte) LEFT JOIN entvte AS e ON (e.no_entvte = l.no_entvte) " +
                                            "LEFT JOIN reglement AS r ON (r.no_reglement = mr.no_reglement)";
	            // The equality here is the exact complement of the inequality in the first query
	            // 160, so a method with a non-null flag is counted in only one of the two.
	            Totaux.WhereClause = string.Format("COALESCE(mr.quarantaine, 0) = 0 AND (r.flag & {0}) = {1}", (long)ComportementReglement.Type_Reglement,
	                                               (long)ComportementReglement.Avoir);

	            if (Filters != null)
	            {
	                Filters.FilterQuery("FROM " + Totaux.FromClause);
	                Totaux.FiltersClause = Filters.SQLFilter;
	            }

	            ResultatSet.Add(Totaux);

	            #endregion

	            #region Recupération des datas document comptables

                // Query 161 sums the amounts in remiseaveugle per date, store, till and method.
                // The handler records these sums as bank deposits. No WhereClause is set, so only
                // the filter limits the rows.
                SQLSelectQuery DocComptable = new SQLSelectQuery(161);
	            DocComptable.AddSelectField("UPPER(e.date_vte)");
	            DocComptable.AddSelectField("e.no_magasin");
	            DocComptable.AddSelectField("e.caisse");
	            DocComptable.AddSelectField("ra.no_reglement");
	            DocComptable.AddSelectField("r.flag");
	            DocComptable.AddSelectField("SUM(ra.montant)");
	            DocComptable.FromClause = "remiseaveugle AS ra LEFT JOIN entvte AS e ON (e.no_entvte = ra.no_entvte) LEFT JOIN reglement AS r ON (r.no_reglement = ra.no_reglement)";

	            if (Filters != null)
	            {
	                Filters.FilterQuery("FROM " + DocComptable.FromClause);
	                DocComptable.FiltersClause = Filters.SQLFilter;
	            }

	            ResultatSet.Add(DocComptable);

	            #endregion
	            
            }  

            #endregion

            // The array keeps the order in which the queries were added, which is the order the
            // reader executes them in.
            return ResultatSet.ToArray();
        }

        /// <summary>
        /// Construction des données du résultat.
        /// </summary>
        /// <param name="SQLLink">Connection à la base</param>
        /// <param name="BuildTraitment">Barre de progression associée au traitement.</param>
        /// <param name="Culture">Langue du rendu.</param>
        /// <returns>Données du tableau à rendre.</returns>
        protected override DataSet OnBuild(ISqlConnectionsPool SQLLink, ProgressTraitment BuildTraitment,
            CultureInfo RenderCulture)
        {
            // Puts the progress display on the data-loading step registered in OnCreateTraitment.
            BuildTraitment.Stats.ChangeToStep(0, 3);

            // Options are cleared one by one with &= ~flag, so any other option already set on the
            // report stays unchanged.
            base.Options &= ~ReportOptions.LineSubTotal;
            base.SetName(LoadPack.StringFormat("Edition des {0}", ToString()));
            base.Options &= ~ReportOptions.PageHeaderOnAllPages;
            base.Options &= ~ReportOptions.PageNumberingRelativeToHeaderAndFooter;
            base.Options &= ~ReportOptions.NoPageFooterOnLastPage;
            base.Options &= ~ReportOptions.ColsCaptionAlignInCenter;


            #region Colonnes du détail par vendeur

            // NoColumn numbers the columns across all groups without restarting. NbCols is reset
            // for each group so that the size of each group can be stored.
            int NoColumn = 0;

            int NbCols = 0;

            // A UID beginning with "{REF" marks the first column of a group. The loop after the
            // data set is created restarts the stock index at each of these columns.
            ColumnsDesc.Add(new ColumnParameter(RenderCulture, NoColumn++, "{REF.0}",
                LoadPack.Translate(RenderCulture, "Total par vendeur"), "", "",
                ElementFieldType.Texte, VReport.Constantes.VReportAgregatMode.Invariant)); NbCols++;
            ColumnsDesc.Add(new ColumnParameter(RenderCulture, NoColumn++, "",
               LoadPack.Translate(RenderCulture, "Rep. C.A."), "",
               "", ElementFieldType.Texte, VReport.Constantes.VReportAgregatMode.Invariant)); NbCols++;

            ColumnsDesc.Add(new ColumnParameter(RenderCulture, NoColumn++, "",
               LoadPack.Translate(RenderCulture, "Nb. Tickets."), "",
               "", ElementFieldType.Quantity, VReport.Constantes.VReportAgregatMode.Invariant)); NbCols++;

            ColumnsDesc.Add(new ColumnParameter(RenderCulture, NoColumn++, "",
               LoadPack.Translate(RenderCulture, "Panier Moyen"), "",
               "", ElementFieldType.Money, VReport.Constantes.VReportAgregatMode.Invariant)); NbCols++;

            ColumnsDesc.Add(new ColumnParameter(RenderCulture, NoColumn++, "",
               LoadPack.Translate(RenderCulture, "Q. Vts"), "",
               "", ElementFieldType.Quantity, VReport.Constantes.VReportAgregatMode.Invariant)); NbCols++;

            ColumnsDesc.Add(new ColumnParameter(RenderCulture, NoColumn++, "",
                LoadPack.Translate(RenderCulture, "Q. Retour"), "",
                "", ElementFieldType.Quantity, VReport.Constantes.VReportAgregatMode.Invariant)); NbCols++;

            ColumnsDesc.Add(new ColumnParameter(RenderCulture, NoColumn++, "",
                LoadPack.Translate(RenderCulture, "C.A. Brut"), "",
                "", ElementFieldType.Money, VReport.Constantes.VReportAgregatMode.Invariant)); NbCols++;

            ColumnsDesc.Add(new ColumnParameter(RenderCulture, NoColumn++, "",
                LoadPack.Translate(RenderCulture, "Solde"), "",
                "", ElementFieldType.Money, VReport.Constantes.VReportAgregatMode.Invariant)); NbCols++;

            ColumnsDesc.Add(new ColumnParameter(RenderCulture, NoColumn++, "",
                LoadPack.Translate(RenderCulture, "Remise"), "",
                "", ElementFieldType.Money, VReport.Constantes.VReportAgregatMode.Invariant)); NbCols++;

            ColumnsDesc.Add(new ColumnParameter(RenderCulture, NoColumn++, "",
                LoadPack.Translate(RenderCulture, "C.A. Net"), "",
                "", ElementFieldType.Money, VReport.Constantes.VReportAgregatMode.Invariant)); NbCols++;

            // Ten columns were added above, so this stores 10.
            _nbColsDetailsVendeur = NbCols;

            #endregion

            #region Colonnes du détail de brouillard

            NbCols = 0;

            ColumnsDesc.Add(new ColumnParameter(RenderCulture, NoColumn++, "{REF.1}",
                LoadPack.Translate(RenderCulture, "Débit"), "",
                "", ElementFieldType.Texte, VReport.Constantes.VReportAgregatMode.Invariant)); NbCols++;
            ColumnsDesc.Add(new ColumnParameter(RenderCulture, NoColumn++, "",
                LoadPack.Translate(RenderCulture, "Vd."), "",
                "", ElementFieldType.Texte, VReport.Constantes.VReportAgregatMode.Invariant)); NbCols++;
            ColumnsDesc.Add(new ColumnParameter(RenderCulture, NoColumn++, "",
                LoadPack.Translate(RenderCulture, "Code"), "",
                "", ElementFieldType.Texte, VReport.Constantes.VReportAgregatMode.Invariant)); NbCols++;
            
	        // "{REDIM.1}" does not start with "{REF", so this column continues the stock index of
	        // its group instead of restarting it.
	        ColumnsDesc.Add(new ColumnParameter(RenderCulture, NoColumn++, "{REDIM.1}",
                LoadPack.Translate(RenderCulture, "Référence"), "",
                "", ElementFieldType.Texte, VReport.Constantes.VReportAgregatMode.Invariant)); NbCols++;

            ColumnsDesc.Add(new ColumnParameter(RenderCulture, NoColumn++, "",
                LoadPack.Translate(RenderCulture, "Taille"), "",
                "", ElementFieldType.Texte, VReport.Constantes.VReportAgregatMode.Invariant)); NbCols++;

            ColumnsDesc.Add(new ColumnParameter(RenderCulture, NoColumn++, "",
                LoadPack.Translate(RenderCulture, "Qté."), "",
                "", ElementFieldType.Quantity, VReport.Constantes.VReportAgregatMode.Invariant)); NbCols++;

            ColumnsDesc.Add(new ColumnParameter(RenderCulture, NoColumn++, "",
                LoadPack.Translate(RenderCulture, "C.A. Brut"), "",
                "", ElementFieldType.Money, VReport.Constantes.VReportAgregatMode.Invariant)); NbCols++;

            ColumnsDesc.Add(new ColumnParameter(RenderCulture, NoColumn++, "",
                LoadPack.Translate(RenderCulture, "Promo/Soldes"), "",
                "", ElementFieldType.Money, VReport.Constantes.VReportAgregatMode.Invariant)); NbCols++;

            ColumnsDesc.Add(new ColumnParameter(RenderCulture, NoColumn++, "",
                LoadPack.Translate(RenderCulture, "Remises"), "",
                "", ElementFieldType.Money, VReport.Constantes.VReportAgregatMode.Invariant)); NbCols++;

            ColumnsDesc.Add(new ColumnParameter(RenderCulture, NoColumn++, "",
                LoadPack.Translate(RenderCulture, "C.A. Net"), "",
                "", ElementFieldType.Money, VReport.Constantes.VReportAgregatMode.Invariant)); NbCols++;

            ColumnsDesc.Add(new ColumnParameter(RenderCulture, NoColumn++, "",
                LoadPack.Translate(RenderCulture, "Remise\nCaisse"), "",
                 "", ElementFieldType.Money,
                VReport.Constantes.VReportAgregatMode.Invariant)); NbCols++;

            ColumnsDesc.Add(new ColumnParameter(RenderCulture, NoColumn++, "",
                LoadPack.Translate(RenderCulture, "Mouvements\nCaisse"), "",
                 "", ElementFieldType.Money,
                VReport.Constantes.VReportAgregatMode.Invariant)); NbCols++;

            ColumnsDesc.Add(new ColumnParameter(RenderCulture, NoColumn++, "",
                LoadPack.Translate(RenderCulture, "Montant"), "",
                "", ElementFieldType.Money, VReport.Constantes.VReportAgregatMode.Invariant)); NbCols++;

            // Thirteen columns were added since the last reset, so this stores 13.
            _nbColsDetailsBrouillard = NbCols;

            #endregion

            #region Colonne sur les sous totaux

            NbCols = 0;

            ColumnsDesc.Add(new ColumnParameter(RenderCulture, NoColumn++, "{REF.2}",
                LoadPack.Translate(RenderCulture, "Z de caisse"), "",
                "", ElementFieldType.Texte, VReport.Constantes.VReportAgregatMode.Invariant)); NbCols++;
            ColumnsDesc.Add(new ColumnParameter(RenderCulture, NoColumn++, "",
                LoadPack.Translate(RenderCulture, "  En +  "), "",
                "", ElementFieldType.Quantity, VReport.Constantes.VReportAgregatMode.Invariant)); NbCols++;
            ColumnsDesc.Add(new ColumnParameter(RenderCulture, NoColumn++, "",
                LoadPack.Translate(RenderCulture, "  En -  "), "",
                "", ElementFieldType.Quantity, VReport.Constantes.VReportAgregatMode.Invariant)); NbCols++;
            // This column's header is the translation of an empty string.
            ColumnsDesc.Add(new ColumnParameter(RenderCulture, NoColumn++, "",
                LoadPack.Translate(RenderCulture, ""), "",
                "", ElementFieldType.Quantity, VReport.Constantes.VReportAgregatMode.Invariant)); NbCols++;

            ColumnsDesc.Add(new ColumnParameter(RenderCulture, NoColumn++, "",
                LoadPack.Translate(RenderCulture, "Montant"), "",
                "", ElementFieldType.Money, VReport.Constantes.VReportAgregatMode.Invariant)); NbCols++;
            
	        // Five columns were added since the last reset, so this stores 5.
	        _nbColsTotalBrouillard = NbCols;

            #endregion

            #region Colonnes du détail de brouillard de caisse par répartition et remises en banque.

            NbCols = 0;

            ColumnParameter CpMontant;

            // CpMontant keeps the first column of the accounting group. It is the only column
            // given a LibRequest, and it is the one loaded by LoadAllRefs after the data set
            // exists.
            ColumnsDesc.Add(CpMontant = new ColumnParameter(RenderCulture, NoColumn++, "{REF.3}",
                LoadPack.Translate(RenderCulture, "Document comptable"), "",
                "", ElementFieldType.Reference, VReport.Constantes.VReportAgregatMode.Invariant)); NbCols++;
            
            // The reference request returns the payment number followed by its label twice. The
            // payment number matches the mr.no_reglement and ra.no_reglement values read in
            // queries 160 and 161.
            CpMontant.LibRequest = "SELECT no_reglement, libelle, libelle FROM reglement";
            CpMontant.TextTransformation = TextTransformations.None;

            ColumnsDesc.Add(new ColumnParameter(RenderCulture, NoColumn++, "",
                LoadPack.Translate(RenderCulture, "Répartition"), "",
                "", ElementFieldType.Texte, VReport.Constantes.VReportAgregatMode.Invariant)); NbCols++;

            ColumnsDesc.Add(new ColumnParameter(RenderCulture, NoColumn++, "",
                LoadPack.Translate(RenderCulture, "Qté."), "",
                "", ElementFieldType.Quantity, VReport.Constantes.VReportAgregatMode.Invariant)); NbCols++;

            ColumnsDesc.Add(new ColumnParameter(RenderCulture, NoColumn++, "",
                LoadPack.Translate(RenderCulture, "Entrées"), "",
                "", ElementFieldType.Money, VReport.Constantes.VReportAgregatMode.Invariant)); NbCols++;

            ColumnsDesc.Add(new ColumnParameter(RenderCulture, NoColumn++, "",
                LoadPack.Translate(RenderCulture, "Sorties"), "",
                "", ElementFieldType.Money, VReport.Constantes.VReportAgregatMode.Invariant)); NbCols++;

            ColumnsDesc.Add(new ColumnParameter(RenderCulture, NoColumn++, "",
                LoadPack.Translate(RenderCulture, "Solde"), "",
                "", ElementFieldType.Money, VReport.Constantes.VReportAgregatMode.Invariant)); NbCols++;

            ColumnsDesc.Add(new ColumnParameter(RenderCulture, NoColumn++, "",
                LoadPack.Translate(RenderCulture, "Remises en banque"), "",
                "", ElementFieldType.Money, VReport.Constantes.VReportAgregatMode.Invariant)); NbCols++;

            ColumnsDesc.Add(new ColumnParameter(RenderCulture, NoColumn++, "",
                LoadPack.Translate(RenderCulture, "Différence"), "",
                "", ElementFieldType.Money, VReport.Constantes.VReportAgregatMode.Invariant)); NbCols++;

            ((ColumnParameter)ColumnsDesc[ColumnsDesc.Count - 1]).DataAreDiff = true;

            // Eight columns were added since the last reset, so this stores 8. The "{REF.X}"
            // column added next is not counted.
            _nbColsDocComptable = NbCols;

            // This trailing "{REF.X}" column is not counted in any group, and the stock-index loop
            // restarts it at 1.
            ColumnsDesc.Add(new ColumnParameter(RenderCulture, NoColumn++, "{REF.X}",
                "", "",
                "", ElementFieldType.Texte, VReport.Constantes.VReportAgregatMode.Invariant));

            #endregion

            #region Chargement des données du Report

            // The data set receives this report instance, with its column descriptions and
            // _nbCols* counts already set, so the columns must be declared before this line.
            BrouillardDataSet Result = new BrouillardDataSet(BuildTraitment, SQLLink, (BrouillardCaisse)this, RenderCulture);

            // One slot per declared column. With the groups above, that is 10 + 13 + 5 + 8 + 1 =
            // 37.
            Result.MaxsDetail = new string[ColumnsDesc.Count];

            // The payment references are loaded into Result before the queries run, so the
            // accounting details built from query 160 can be labelled by their payment numbers.
            CpMontant.LoadAllRefs(UserParams, SQLLink, Result, BuildTraitment);

            // The stock index restarts at 1 at each "{REF" column and counts up within its group.
            // This gives 1 to 10 for the seller group, 1 to 13 for the debit-detail group, 1 to 5
            // for the totals, 1 to 8 for the accounting group, and 1 for "{REF.X}".
            int DecalStocks = 1;
            foreach (ColumnParameter ColumnParameter in ColumnsDesc)
             {
                 if (ColumnParameter.UID.StartsWith("{REF"))
                     DecalStocks = 1;
                 ColumnParameter.DataStockIndex = DecalStocks++;
             }

            // Vide le brouillard pour la prise en compte des filtres.
            Result.BrouillardDatas.Clear();

            // The Z report is loaded with the same filters, and only when ZA4 is set. It receives
            // the RemiseBanque and Bons flags as separate booleans.
            if ((_BrouillardOptions & BrouillardOptions.ZA4) > 0)
            {
                Result.Z = new ZCaisse(UserParams, RenderCulture, Filters, true, (_BrouillardOptions & BrouillardOptions.RemiseBanque) > 0, (_BrouillardOptions & BrouillardOptions.Bons) > 0);
                Result.Z.Load(BuildTraitment, SQLLink);
            }

            // Queries are run in the order ConstructSqlQueries returns them, and the handler
            // depends on that order: 20 before 21, and UID 160 then 161 before the
            // compensation pass.
            SQLDirectReader DataReader = new SQLDirectReader(SQLLink, ConstructSqlQueries(RenderCulture));
            // The handler is attached before Execute, and the context carries the data set and the
            // culture. DataReader_DatasTraitment gets them back from the reader instead of from
            // fields.
            DataReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(DataReader_DatasTraitment);
            DataReader.ContextData = Result;
            DataReader.ContextReturnData = RenderCulture;
            DataReader.Execute(BuildTraitment);

            #endregion

            // The returned set holds the pages filled by the handler during Execute.
            return Result;
        }

        /// <summary>
        /// Analyse les données du SQLReader et les envois vers le BrouillardDataSet
        /// </summary>
        /// <param name="SqlDataResult"></param>
        void DataReader_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            // Both context values were set in OnBuild just before Execute. Calling the handler
            // through any other reader would make these casts fail.
            BrouillardDataSet BrouillardDatas = (BrouillardDataSet)Reader.ContextData;
            CultureInfo CurrentCulture = (CultureInfo)Reader.ContextReturnData;

            // Query 0 rows have no date/store/till key, so they are handled apart. Each store
            // number maps to a label built from the store fields and then ", en " followed by the
            // currency name.
            if (SqlDataResult.Query.UID == 0)
            {
                while (SqlDataResult.DataReader.Read())
                {
                    Reader.CancelCheck();
                    BrouillardDatas.StoreRef(BrouillardDatas.Magasins, SqlDataResult.DataReader.GetString(0),
                        LoadPack.StringFormat("{0}, en {1}", ProcedureFormatage.PMagasin(UserParams,
                        ProcedureFormatage.ExtractObjects(SqlDataResult.DataReader, 2, _nbDatasMagasins)),
                        SqlDataResult.DataReader.GetString(1))
                        );
                }
            }
            else
            {
                // For every other query, the first three columns form the page key, and NoCol then
                // points at the first column specific to that query.
                while (SqlDataResult.DataReader.Read())
                {
                    Reader.CancelCheck();
                    int NoCol = 0;
                    DateMagCaisseIndex DateMagCaissierIndex = new DateMagCaisseIndex();
                    DateMagCaissierIndex.date = StringSQL.FromSQLDateTime(SqlDataResult.DataReader.GetString(NoCol++));
                    DateMagCaissierIndex.no_magasin = SqlDataResult.DataReader.GetString(NoCol++);
                    DateMagCaissierIndex.no_caisse = SqlDataResult.DataReader.GetInt32(NoCol++);

                    PageResult Page;
                    // Reset for each row. Cases 20 and 21 rely on this null value to tell whether
                    // a header already exists for the debit.
                    DataLine_Detail EnteteDebit = null;
                    string CodeDebit;

                    switch (SqlDataResult.Query.UID)
                    {
                        case 9999:
                            // Only the first label seen for a key is kept. Later rows with the
                            // same key are ignored instead of raising a duplicate-key error.
                            if (!BrouillardDatas.LibelleJournees.ContainsKey(DateMagCaissierIndex))
                                BrouillardDatas.LibelleJournees.Add(DateMagCaissierIndex,
                                    FormatString.Style(SqlDataResult.DataReader.GetString(NoCol)));
                            break;
                        case 40:
                            // Creates an empty page for each key, with no amounts, so days with
                            // sales get a page even when no other section adds data to it.
                            if (!BrouillardDatas.BrouillardDatas.ContainsKey(DateMagCaissierIndex))
                                BrouillardDatas.BrouillardDatas.Add(DateMagCaissierIndex,
                                    new PageResult(CurrentCulture, DateMagCaissierIndex));
                            break;
                        case 80:
                            // NoCol += _nbDatasVendeur moves from the first seller field to the
                            // ticket count, and each later ++NoCol takes the next aggregate. With
                            // NoCol at 3 and two seller columns, the seller fields are 3 and 4,
                            // the count is 5, sold 6, returned 7, then gross, difference and
                            // discount at 8, 9 and 10.
                            BrouillardDatas.AddDetailsVendeur(CurrentCulture, DateMagCaissierIndex,
                                ProcedureFormatage.PVendeur(UserParams,
                                ProcedureFormatage.ExtractObjects(SqlDataResult.DataReader, NoCol, _nbDatasVendeur)),
                                SqlDataResult.DataReader.GetInt32(NoCol += _nbDatasVendeur),
                                SqlDataResult.DataReader.GetInt32(++NoCol),
                                SqlDataResult.DataReader.GetInt32(++NoCol),
                                SqlDataResult.DataReader.GetDecimal(++NoCol),
                                SqlDataResult.DataReader.GetDecimal(++NoCol),
                                SqlDataResult.DataReader.GetDecimal(++NoCol));
                            break;
                        case 160:
                            // Looks up the page for the key, creating it if no earlier query made
                            // it. Cases 161, 20 and 21 repeat this lookup.
                            if (BrouillardDatas.BrouillardDatas.ContainsKey(DateMagCaissierIndex))
                                Page = BrouillardDatas.BrouillardDatas[DateMagCaissierIndex];
                            else
                            {
                                Page = new PageResult(CurrentCulture, DateMagCaissierIndex);
                                BrouillardDatas.BrouillardDatas.Add(DateMagCaissierIndex, Page);
                            }

                            // The payment number is read as an object and handed to GetDetail
                            // unchanged, together with the blind-deposit flag and the payment
                            // behaviour flags.
                            object NoDocument = SqlDataResult.DataReader.GetValue(NoCol++);
                            bool nRemiseAveugle = SqlDataResult.DataReader.GetBoolean(NoCol++);
                            ComportementReglement ReglementFlags = (ComportementReglement)SqlDataResult.DataReader.GetInt32(NoCol++);

                            // Skips rows whose type bits are 0x80000, BonCadeaux or Credit.
                            // Discount-type rows are skipped only when RbRemise is on and its
                            // activation date is on or before the page date.
                            if ((ReglementFlags & ComportementReglement.Type_Reglement) == (ComportementReglement)0x80000
                                || (ReglementFlags & ComportementReglement.Type_Reglement) == ComportementReglement.BonCadeaux
                                || ((UserParams.Comportement.RbRemise && UserParams.Comportement.DateDActivation.Date <= Page.Key.date) && (ReglementFlags & ComportementReglement.Type_Reglement) == ComportementReglement.Remise)
                                || (ReglementFlags & ComportementReglement.Type_Reglement) == ComportementReglement.Credit)
                                break;

                            // GetDetail returns the accounting detail for this payment number and
                            // flags. Repeated rows for the same method add up through AddInOut.
                            Detail_Comptable Detail = Page.DocumentComptable.GetDetail(NoDocument, nRemiseAveugle, ReglementFlags);

                            // The arguments follow the query column order: payment count, positive
                            // sum, negative sum.
                            Detail.AddInOut(SqlDataResult.DataReader.GetInt32(NoCol++), SqlDataResult.DataReader.GetDecimal(NoCol++),
                                SqlDataResult.DataReader.GetDecimal(NoCol++));

                            break;
                        case 161:
                            if (BrouillardDatas.BrouillardDatas.ContainsKey(DateMagCaissierIndex))
                                Page = BrouillardDatas.BrouillardDatas[DateMagCaissierIndex];
                            else
                            {
                                Page = new PageResult(CurrentCulture, DateMagCaissierIndex);
                                BrouillardDatas.BrouillardDatas.Add(DateMagCaissierIndex, Page);
                            }

                            NoDocument = SqlDataResult.DataReader.GetValue(NoCol++);
                            ReglementFlags = (ComportementReglement)SqlDataResult.DataReader.GetInt32(NoCol++);

                            // Deposit sums are always attached with the blind-deposit argument set
                            // to true, so they go to the same detail that query 160 fills for
                            // methods whose remiseaveugle is true.
                            Page.DocumentComptable.GetDetail(NoDocument, true, ReglementFlags).AddRemiseBq(SqlDataResult.DataReader.GetDecimal(NoCol++));

                            break;
                        case 20:
                            // The sale line number is the key of the debit within the page. Every
                            // detail row of the same sale line goes into the same header.
                            CodeDebit = SqlDataResult.DataReader.GetString(NoCol++);

                            if (BrouillardDatas.BrouillardDatas.ContainsKey(DateMagCaissierIndex))
                                Page = BrouillardDatas.BrouillardDatas[DateMagCaissierIndex];
                            else
                            {
                                Page = new PageResult(CurrentCulture, DateMagCaissierIndex);
                                BrouillardDatas.BrouillardDatas.Add(DateMagCaissierIndex, Page);
                            }

                            if (Page.DetailsBrouillard.ContainsKey(CodeDebit))
                                EnteteDebit = Page.DetailsBrouillard[CodeDebit];

                            if (EnteteDebit == null)
                            {
                                EnteteDebit = new DataLine_Detail();
                                Page.DetailsBrouillard.Add(CodeDebit, EnteteDebit);
                                // The debit number is read as Int64 without advancing, and the
                                // same column is then read as a string for PCode. Both values come
                                // from l.n_debit.
                                EnteteDebit.nCodeDebit = SqlDataResult.DataReader.GetInt64(NoCol);
                                EnteteDebit.CodeDebit = ProcedureFormatage.PCode(UserParams,
                                    SqlDataResult.DataReader.GetString(NoCol++)).Trim();
                                EnteteDebit.CodeCaissier = SqlDataResult.DataReader.GetString(NoCol++);
                                EnteteDebit.NoClient = SqlDataResult.DataReader.GetString(NoCol++);
                                // A sale without a client card leaves the client empty. Otherwise
                                // the client label is stored once per member number in the Clients
                                // references.
                                if (EnteteDebit.NoClient == null)
                                    EnteteDebit.NoClient = "";
                                else
                                    BrouillardDatas.StoreRef(BrouillardDatas.Clients, EnteteDebit.NoClient,
                                                             ProcedureFormatage.PMembre(UserParams,
                                                                                        ProcedureFormatage.ExtractObjects(
                                                                                            SqlDataResult.DataReader, NoCol,
                                                                                            _nbDatasClient)));
                                // The client fields are skipped whether or not the client was
                                // null. When it was null, those columns are not read.
                                NoCol += _nbDatasClient;
                                EnteteDebit.CodeClient = SqlDataResult.DataReader.GetString(NoCol++);
                                EnteteDebit.Motif = SqlDataResult.DataReader.GetString(NoCol++);
                                // Both flags test bits of the same l.flag column, which is why
                                // NoCol is advanced only after the second test.
                                EnteteDebit.DebitEnAttente = (SqlDataResult.DataReader.GetInt32(NoCol) &
                                    (int)OptionVte.DebitEnAttente) == (int)OptionVte.DebitEnAttente;
                                EnteteDebit.DebitAnnule = (SqlDataResult.DataReader.GetInt32(NoCol) &
                                    (int)OptionVte.DebitAnnuler) == (int)OptionVte.DebitAnnuler;
                                NoCol++;
                            }
                            else
                                NoCol += (_nbDatasClient + 6);

                            DataLine_DetailArticle Article = new DataLine_DetailArticle();
                            Article.code_vendeur = SqlDataResult.DataReader.GetString(NoCol++);
                            Article.code_barre = SqlDataResult.DataReader.GetString(NoCol++).Trim();
                            Article.retour_defectueux = SqlDataResult.DataReader.GetBoolean(NoCol++);
                            Article.no_critere = SqlDataResult.DataReader.GetString(NoCol++);
                            // The model label is stored only when the detail has a model number.
                            // The column index still advances by the model column count in both
                            // cases.
                            if (Article.no_critere != null)
                                BrouillardDatas.StoreRef(BrouillardDatas.Modeles, Article.no_critere,
                                                         ProcedureFormatage.PModele(UserParams,
                                                                                    ProcedureFormatage.ExtractObjects(
                                                                                        SqlDataResult.DataReader, NoCol,
                                                                                        _nbDatasModele)));
                            NoCol += _nbDatasModele;

                            Article.no_rfs = SqlDataResult.DataReader.GetString(NoCol++);
                            // Same as for the model: the sub-family label is stored only for a
                            // non-null number, and the index advances by the sub-family column
                            // count either way.
                            if (Article.no_rfs != null)
                                BrouillardDatas.StoreRef(BrouillardDatas.RFS, Article.no_rfs,
                                                         ProcedureFormatage.PSousFamille(UserParams,
                                                                                         ProcedureFormatage.ExtractObjects(
                                                                                             SqlDataResult.DataReader,
                                                                                             NoCol, _nbDatasRFS)));
                            NoCol += _nbDatasRFS;

                            // The size label is upper-cased. COALESCE in query 20 turns a missing
                            // size into '', so the read gives a string.
                            Article.taille = SqlDataResult.DataReader.GetString(NoCol++).ToUpper();
                            Article.quantity = SqlDataResult.DataReader.GetInt32(NoCol++);
                            Article.Brut = SqlDataResult.DataReader.GetDecimal(NoCol++);
                            Article.Solde = SqlDataResult.DataReader.GetDecimal(NoCol++);
                            Article.Remise = SqlDataResult.DataReader.GetDecimal(NoCol++);
                            Article.no_detail_article = SqlDataResult.DataReader.GetInt64(NoCol++);

                            // Rows with quantity 0 are dropped after the header has been created.
                            // A debit whose details all have quantity 0 still appears, with no
                            // article lines.
                            if (Article.quantity == 0)
                                break;
                            EnteteDebit.DetailsArticle.Add(Article);

                            break;
                        case 21:
                            // Payments are attached only to debits created by query 20. That query
                            // runs earlier, so the header lookup works.
                            CodeDebit = SqlDataResult.DataReader.GetString(NoCol++);

                            if (BrouillardDatas.BrouillardDatas.ContainsKey(DateMagCaissierIndex))
                                Page = BrouillardDatas.BrouillardDatas[DateMagCaissierIndex];
                            else
                            {
                                Page = new PageResult(CurrentCulture, DateMagCaissierIndex);
                                BrouillardDatas.BrouillardDatas.Add(DateMagCaissierIndex, Page);
                            }

                            if (Page.DetailsBrouillard.ContainsKey(CodeDebit))
                                EnteteDebit = Page.DetailsBrouillard[CodeDebit];

                            // A payment whose sale line has no header on this page is ignored.
                            // This happens when Details produced no row for that line.
                            if (EnteteDebit == null)
                                break;

                            DataLine_DetailReg Reg = new DataLine_DetailReg();
                            Reg.Regl = FormatString.Style(SqlDataResult.DataReader.GetString(NoCol++));
                            Reg.Flags = (ComportementReglement)SqlDataResult.DataReader.GetInt32(NoCol++);
                            Reg.Code = SqlDataResult.DataReader.GetString(NoCol++);
                            Reg.Montant = SqlDataResult.DataReader.GetDecimal(NoCol++);

                            // Payment lines whose summed amount is 0 are not added to the debit.
                            if (Reg.Montant != 0)
                                EnteteDebit.DetailsReglements.Add(Reg);

                            break;
                    }
                }

                // This pass runs once the UID 161 result set has been read, after all UID 160
                // rows, so every page already holds its final per-method totals and bank deposits
                // before the compensating amounts are moved onto the target method.
                if (SqlDataResult.Query.UID == 161)
                {
                    // Fixed payment numbers: the quantity, incoming amount and bank deposits of
                    // the compensating method are taken off the target method, but only on pages
                    // that hold a detail for both.
                    long NoReglementCible = 98304L;
                    long NoReglementCompense = 212992L;

                    foreach (PageResult PageBrouillard in BrouillardDatas.BrouillardDatas.Values)
                    {
                        Detail_Comptable DetailCompense = PageBrouillard.DocumentComptable.GetOrNull(NoReglementCompense);
                        if (DetailCompense != null)
                        {
                            Detail_Comptable DetailCible = PageBrouillard.DocumentComptable.GetOrNull(NoReglementCible);
                            if (DetailCible != null)
                            {
                                // The compensating incoming amount is passed in the position that
                                // query 160 uses for the negative sum. For a compensating detail
                                // with Qte 2, In 50 and RemiseBq 30, the target receives a count
                                // of -2, 0 in, 50 out, and -30 in bank deposits.
                                DetailCible.AddInOut(-DetailCompense.Qte, 0m, DetailCompense.In);
                                DetailCible.AddRemiseBq(-DetailCompense.RemiseBq);
                            }
                        }
                    }
                }
            }
        }

        #endregion
    }

}
