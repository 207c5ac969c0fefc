/*
 * Builds a bill-style report over voucher lines: one SQL query is assembled alongside the report's
 * levels, columns and surveys, then read into a DataSet. The levels group rows by currency,
 * voucher, sortable line code and line. Derived classes supply the table-specific expressions
 * through the Get* overrides. OnBuild runs the main query first, because DataReader_DatasTraitment
 * collects the distinct voucher keys into EntInfos. It then runs a second query per batch of those
 * keys to fill each voucher's header fields, and finally caches currencies for GetMonnaie.
 */
namespace EditionsSpec.Bons
{
    using static Filters.Extractor.Filters;
    using InfosReaders;
    using LoadResources;
    using RepClient;
    using RepCommon;
    using static RepGestionBase.Utilitaire.TacheCron.CronArgsBon;
    using RepGestionSQL;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using TemplateObjet;
    using TemplateObjet.ParamsControl;
    using VReport;
    using VReport.Configuration;
    using VReport.Constantes;
    using VReport.Formaters;
    using VReport.ReportDatas;

    public abstract class Bons : global::VReport.VReport
    {
        internal const int _KeyPosition = 1;
        /// <summary>
        /// Flag set that picks optional columns and labels; filled by LoadDefaultParams in both
        /// constructors and open to change later by ForceParams.
        /// </summary>
        public ParamMvtEdition Params;
        /// <summary>
        /// Explicit voucher numbers, each compared by equality against GetNoEnt; null when the
        /// range constructor was used.
        /// </summary>
        public readonly string[] NoBons;
        /// <summary>
        /// Voucher code ranges, each turned into a condition by PlageBon.GetSQL; null when the
        /// number constructor was used.
        /// </summary>
        public readonly PlageBon[] CodeBons;
        /// <summary>
        /// Optional extra filter; when not null its SQL is ANDed onto the query built in
        /// ConstructSqlQuery.
        /// </summary>
        public readonly Filters.FilterComponent Filter;
        protected TypeEditionBon _TypeBon;
        /// <summary>
        /// Per-voucher header data keyed by the second value of each main-query row (the voucher
        /// level), mapping a column name to its value. Keys are created while the main query is
        /// read; EntDataReader_DatasTraitment then fills the inner dictionaries.
        /// </summary>
        public readonly Dictionary<object, Dictionary<string, object>> EntInfos = new Dictionary<object, Dictionary<string, object>>();
        /// <summary>
        /// Collection number that is required only when CodeBons is non-empty; ranges alone do not
        /// identify a voucher without it.
        /// </summary>
        public readonly string NoCollection = "";
        /// <summary>
        /// Raw SQL condition ANDed onto the WHERE clause when non-empty; it is inserted as given,
        /// without escaping.
        /// </summary>
        public string SqlAddWhere = "";
        /// <summary>
        /// Currencies keyed by NoMonnaie, refilled at the end of each OnBuild, so GetMonnaie only
        /// works after a build.
        /// </summary>
        private Dictionary<string, InfosMonnaie> _Monnaies = new Dictionary<string, InfosMonnaie>();

        /// <summary>
        /// Selects vouchers by code ranges within one collection; NoBons stays null.
        /// </summary>
        public Bons(ParamsValues UserParam, Filters.FilterComponent Filter, string no_collection, params PlageBon[] CodeBons) : 
                base(UserParam)
        {
            this.DoNotApproximateLineSize = true;
            this.Filter = Filter;
            this.Params = LoadDefaultParams(UserParam);
            this.NoCollection = no_collection;
            this.CodeBons = CodeBons;
        }

        /// <summary>
        /// Selects vouchers by explicit numbers; CodeBons stays null, so no collection condition is
        /// added.
        /// </summary>
        public Bons(ParamsValues UserParam, Filters.FilterComponent Filter, params string[] NoBons) : 
                base(UserParam)
        {
            this.DoNotApproximateLineSize = true;
            this.Filter = Filter;
            this.Params = LoadDefaultParams(UserParam);
            this.NoBons = NoBons;
        }

        /// <summary>
        /// Hook for derived reports to add trailing columns: the returned text is appended to the
        /// select list as is, so it must start with ", " and match the columns added through Order.
        /// </summary>
        protected virtual string AddSomeColumns(ref int Order, CultureInfo Culture, global::VReport.VReport Edition)
        {
            return "";
        }

        /// <summary>
        /// Gate for every purchase-price column (PAUHT, PAHT and Mult); derived reports return
        /// false to hide them even when the flags are set.
        /// </summary>
        protected virtual bool CanShowPA()
        {
            return true;
        }

        /// <summary>
        /// Each level, survey, detail and column added here consumes values from the select list in
        /// the same order, so a new element needs its SQL expression appended at the matching
        /// point. Changing the order on only one side shifts every value that follows.
        /// </summary>
        protected virtual string ConstructSqlQuery(ProgressTraitment LoadTraitment, CultureInfo Culture)
        {
            this.ForceParams();
            string sql = "";
            string noEnt = this.GetNoEnt();
            // Cleared so that a second build does not duplicate the descriptions.
            this.ColumnsDesc.Clear();
            this.LevelsDesc.Clear();
            this.DetailsDesc.Clear();
            this.Description[Culture] = LoadPack.Translate(Culture, "Edition de Bons");
            this.RefTitle[Culture] = LoadPack.Translate(Culture, "Ligne");
            int order = 0;
            LevelParameter level = null;
            ColumnParameter column = null;
            // Level 0 is the hidden currency, with no total; its value is read as row index 0.
            level = new LevelParameter();
            level.UID = "{NO_MONNAIE}";
            level.Order = order++;
            level.Type = ElementFieldType.Reference;
            level.Title[Culture] = "";
            level.ProvideTotal = false;
            level.Visible = false;
            this.LevelsDesc.Add(level);
            // Every fragment is added as ", expr"; the leading comma is dropped when the SELECT is
            // assembled below.
            sql = sql + ", " + this.GetNoMonnaie();
            level = new LevelParameter();
            level.UID = "{NO_BON}";
            level.Order = order++;
            level.Type = ElementFieldType.Reference;
            level.Title[Culture] = LoadPack.Translate(Culture, "Bon");
            level.ProvideTotal = true;
            level.GetLibelle += new ElementParameter.GetLibelleHandler(this.Level_GetLibelle);
            this.LevelsDesc.Add(level);
            // A non-empty SpecialRegroupEnt replaces the voucher number as the grouping key, and
            // OnBuild uses the same key for the header query.
            string regroupEnt = this.SpecialRegroupEnt();
            sql = (regroupEnt != "") ? (sql + ", " + regroupEnt) : (sql + ", " + noEnt);
            level = new LevelParameter();
            level.Order = order++;
            level.Type = ElementFieldType.Reference;
            level.Title[Culture] = "";
            level.GetLibelle += new ElementParameter.GetLibelleHandler(this.levelCodeProd_GetLibelle);
            level.SortDescription = this.GetSort();
            this.LevelsDesc.Add(level);
            // Line code and product are joined with '-'; levelCodeProd_GetLibelle parses the text
            // before the first '-' as the numeric sort value.
            sql = sql + ", ADDSTR(UPPER(" + this.GetCodeLigne() + "), '-', UPPER(" + this.GetProduit() + "))";
            level = new LevelParameter();
            level.Order = order++;
            level.Type = ElementFieldType.Reference;
            this.FinishCodeLigneLevel(level);
            level.Title[Culture] = LoadPack.Translate(Culture, "Ligne");
            this.LevelsDesc.Add(level);
            sql = sql + ", " + this.GetCodeLigne();
            // The size-grid survey reads the grid number appended right after it; GetOtherSurvey
            // may append more surveys and their values.
            GrTaillesSurveyParameter survey = new GrTaillesSurveyParameter();
            survey.LastLevelOnly = true;
            survey.RepeatOnNewPage = true;
            this.SurveysDesc.Add(survey);
            sql = sql + ", taille.no_grille_taille";
            this.GetOtherSurvey(Culture, ref sql, this.SurveysDesc);
            // Column order restarts at 0 because columns are numbered independently of levels.
            order = 0;
            // LibRequest returns id, code and label; with FullRFS the label is "CODE-Libelle",
            // otherwise the bare code.
            column = this.NewColumn(Culture, ref order, LoadPack.Translate(Culture, "RFS"), ElementFieldType.Reference, VReportAgregatMode.Invariant);
            column.UID = "{RFS}";
            column.ProvideTotal = false;
            this.ColumnsDesc.Add(column);
            if ((this.Params & ParamMvtEdition.FullRFS) > 0)
            {
                column.LibRequest = "SELECT no_sous_famille, code_rfs, ADDSTR(upper(code_rfs), '-', ucfirst(libelle)) FROM sous_famille";
            }
            else
            {
                column.LibRequest = "SELECT no_sous_famille, code_rfs, code_rfs FROM sous_famille";
            }
            sql = sql + ", " + this.GetRFS();
            if ((this.Params & ParamMvtEdition.Marque) > 0)
            {
                column = this.NewColumn(Culture, ref order, LoadPack.Translate(Culture, "Marque"), ElementFieldType.Reference, VReportAgregatMode.Invariant);
                column.UID = "{MARQUE}";
                column.ProvideTotal = false;
                this.ColumnsDesc.Add(column);
                column.LibRequest = "SELECT no_marque, '', ucfirst(nom) FROM marque";
                sql = sql + ", " + this.GetMarque();
            }
            // The model label is built from the code and the niveau1-4 labels, and also from the
            // categorie1-4 labels when Categories is set. EMPILESTR optionally stacks the model
            // and criterion labels on top.
            column = this.NewColumn(Culture, ref order, LoadPack.Translate(Culture, "Modèle"), ElementFieldType.Reference, VReportAgregatMode.Invariant);
            column.UID = "{NO_CRITMOD}";
            column.NormalStyle.TextStyle = FontStyle.Bold;
            column.ProvideTotal = false;
            string libModele = string.Empty;
            if ((this.Params & ParamMvtEdition.Categories) > 0)
            {
                libModele = "ADDSTR(UPPER(m.code_modele), '-', ADDSTR(n1.libelle,' ', ADDSTR(n2.libelle, ' ', ADDSTR(n3.libelle, ' ', ADDSTR(n4.libelle, ' ', ADDSTR(c1.libelle,' ', ADDSTR(c2.libelle, ' ', ADDSTR(c3.libelle, ' ', c4.libelle))))))))";
                if ((this.Params & ParamMvtEdition.LibelleModele) > 0)
                {
                    libModele = "EMPILESTR(" + libModele + ", m.libelle)";
                }
                if ((this.Params & ParamMvtEdition.LibelleCrit) > 0)
                {
                    libModele = "EMPILESTR(" + libModele + ", c.libelle)";
                }
                column.LibRequest = ("SELECT no_critmod, '', " + libModele + " FROM critmod AS c") + " LEFT JOIN modele AS m ON (m.no_modele = c.no_modele) LEFT JOIN niveau1 AS n1 ON (n1.no_niveau1 = c.no_niveau1) LEFT JOIN niveau2 AS n2 ON (n2.no_niveau2 = c.no_niveau2) LEFT JOIN niveau3 AS n3 ON (n3.no_niveau3 = c.no_niveau3) LEFT JOIN niveau4 AS n4 ON (n4.no_niveau4 = c.no_niveau4)";
                column.LibRequest = column.LibRequest + " LEFT JOIN categorie1 AS c1 ON (c1.no_categorie1 = m.no_categorie1) LEFT JOIN categorie2 AS c2 ON (c2.no_categorie2 = m.no_categorie2) LEFT JOIN categorie3 AS c3 ON (c3.no_categorie3 = m.no_categorie3) LEFT JOIN categorie4 AS c4 ON (c4.no_categorie4 = m.no_categorie4)";
            }
            else
            {
                libModele = "ADDSTR(UPPER(m.code_modele), '-', ADDSTR(n1.libelle,' ', ADDSTR(n2.libelle, ' ', ADDSTR(n3.libelle, ' ', n4.libelle))))";
                if ((this.Params & ParamMvtEdition.LibelleModele) > 0)
                {
                    libModele = "EMPILESTR(" + libModele + ", m.libelle)";
                }
                if ((this.Params & ParamMvtEdition.LibelleCrit) > 0)
                {
                    libModele = "EMPILESTR(" + libModele + ", c.libelle)";
                }
                column.LibRequest = ("SELECT no_critmod, '', " + libModele + " FROM critmod AS c") + " LEFT JOIN modele AS m ON (m.no_modele = c.no_modele) LEFT JOIN niveau1 AS n1 ON (n1.no_niveau1 = c.no_niveau1) LEFT JOIN niveau2 AS n2 ON (n2.no_niveau2 = c.no_niveau2) LEFT JOIN niveau3 AS n3 ON (n3.no_niveau3 = c.no_niveau3) LEFT JOIN niveau4 AS n4 ON (n4.no_niveau4 = c.no_niveau4)";
            }
            // Rows are marked in quarantine when either the criterion or its model is quarantined.
            column.QuaRequest = "SELECT no_critmod FROM critmod AS c LEFT JOIN modele AS m ON (m.no_modele = c.no_modele) WHERE c.quarantaine <> 0 OR m.quarantaine <> 0";
            // Index of the model column, taken before Add, so it equals that column's position.
            this.AutoSizeableColumn = this.ColumnsDesc.Count;
            this.ColumnsDesc.Add(column);
            sql = sql + ", " + this.GetProduit();
            this.GetOtherDatas(Culture, ref sql, ref order, this.ColumnsDesc);
            // Quantities come as a size detail plus a value: GetTaille is appended before GetQte,
            // and later detail columns follow the same pair order.
            column = this.NewColumn(Culture, ref order, LoadPack.Translate(Culture, "Quantités"), ElementFieldType.Quantity, VReportAgregatMode.Sum);
            this.ColumnsDesc.Add(column);
            column.DetailsElement = new DetailParameter();
            column.DetailsElement.UID = "{bf3f6e05-8e02-4246-bee7-3e7713b55e17}";
            column.DetailsElement.Title[Culture] = LoadPack.Translate(Culture, "Taille");
            column.DetailsElement.Type = ElementFieldType.Reference;
            sql = sql + ", " + this.GetTaille();
            sql = sql + ", " + this.GetQte();
            // The hidden PM column is only read by the ShowLineMultiColumnsCondition of the
            // unit-price columns, through its UID.
            column = this.NewColumn(Culture, ref order, LoadPack.Translate(Culture, "PM"), ElementFieldType.Quantity, VReportAgregatMode.Invariant);
            column.Visible = false;
            this.ColumnsDesc.Add(column);
            sql = sql + ", " + this.GetPM();
            string pmUID = column.UID;
            // Adds two unit-price columns: one split by size, displayed under a condition
            // comparing PM to "1", and one summary column derived from totals.
            if (((this.Params & ParamMvtEdition.PAUHT) > 0) && this.CanShowPA())
            {
                column = this.NewColumn(Culture, ref order, LoadPack.Translate(Culture, "PAHT\nUnitaire"), ElementFieldType.UnitPrice, VReportAgregatMode.Invariant);
                this.ColumnsDesc.Add(column);
                column.ShowLineMultiColumnsCondition.IsActive = true;
                column.ShowLineMultiColumnsCondition.Operand1 = pmUID;
                column.ShowLineMultiColumnsCondition.Operator = ConditionOperator.Equality;
                column.ShowLineMultiColumnsCondition.Operand2 = "1";
                column.DetailsElement = new DetailParameter();
                column.DetailsElement.UID = "{bf3f6e05-8e02-4246-bee7-3e7713b55e17}";
                column.DetailsElement.Title[Culture] = LoadPack.Translate(Culture, "Taille");
                column.DetailsElement.Type = ElementFieldType.Reference;
                sql = sql + ", " + this.GetTaille();
                sql = sql + ", " + this.GetPA();
                // The summary unit price reads three summed values (total, unit price, quantity)
                // in that SQL order. For lines of 2 at 10 and 3 at 20 this gives 80/5 = 16; when
                // the summed quantity is 0 or null it falls back to the summed unit price.
                column = this.NewColumn(Culture, ref order, LoadPack.Translate(Culture, "PAHT\nUnitaire"), ElementFieldType.UnitPrice, VReportAgregatMode.Invariant);
                column.Composantes = new ColumnComposanteParameter[] { new ColumnComposanteParameter(ElementFieldType.Money), new ColumnComposanteParameter(ElementFieldType.UnitPrice), new ColumnComposanteParameter(ElementFieldType.Quantity) };
                column.Composantes[0].AgregatMode = VReportAgregatMode.Sum;
                column.Composantes[0].RestrictAgregat();
                column.Composantes[1].AgregatMode = VReportAgregatMode.Sum;
                column.Composantes[1].RestrictAgregat();
                column.Composantes[2].AgregatMode = VReportAgregatMode.Sum;
                column.Composantes[2].RestrictAgregat();
                column.Formula = "(nombre[2] == 0 || nombre[2] == null)?nombre[1]:(nombre[0]/nombre[2])";
                column.FormulaHandleNull = true;
                this.ColumnsDesc.Add(column);
                sql = sql + ", " + this.GetTPA() + ", " + this.GetPA() + ", " + this.GetQte();
            }
            // Same two-column pattern as the purchase price, using selling prices; the summary
            // column gets the UID {PVU}.
            if (((this.Params & ParamMvtEdition.PVUHT) > 0))
            {
                column = this.NewColumn(Culture, ref order, LoadPack.Translate(Culture, "PVTTC\nUnitaire"), ElementFieldType.UnitPrice, VReportAgregatMode.Invariant);
                column.NormalStyle.TextStyle = FontStyle.Italic;
                this.ColumnsDesc.Add(column);
                column.ShowLineMultiColumnsCondition.IsActive = true;
                column.ShowLineMultiColumnsCondition.Operand1 = pmUID;
                column.ShowLineMultiColumnsCondition.Operator = ConditionOperator.Equality;
                column.ShowLineMultiColumnsCondition.Operand2 = "1";
                column.DetailsElement = new DetailParameter();
                column.DetailsElement.UID = "{bf3f6e05-8e02-4246-bee7-3e7713b55e17}";
                column.DetailsElement.Title[Culture] = LoadPack.Translate(Culture, "Taille");
                column.DetailsElement.Type = ElementFieldType.Reference;
                sql = sql + ", " + this.GetTaille();
                sql = sql + ", " + this.GetPV();
                column = this.NewColumn(Culture, ref order, LoadPack.Translate(Culture, "PVTTC\nUnitaire"), ElementFieldType.UnitPrice, VReportAgregatMode.Invariant);
                column.UID = "{PVU}";
                column.NormalStyle.TextStyle = FontStyle.Italic;
                column.Composantes = new ColumnComposanteParameter[] { new ColumnComposanteParameter(ElementFieldType.Money), new ColumnComposanteParameter(ElementFieldType.UnitPrice), new ColumnComposanteParameter(ElementFieldType.Quantity) };
                column.Composantes[0].AgregatMode = VReportAgregatMode.Sum;
                column.Composantes[0].RestrictAgregat();
                column.Composantes[1].AgregatMode = VReportAgregatMode.Sum;
                column.Composantes[1].RestrictAgregat();
                column.Composantes[2].AgregatMode = VReportAgregatMode.Sum;
                column.Composantes[2].RestrictAgregat();
                column.Formula = "(nombre[2] == 0 || nombre[2] == null)?nombre[1]:(nombre[0]/nombre[2])";
                column.FormulaHandleNull = true;
                this.ColumnsDesc.Add(column);
                sql = sql + ", " + this.GetTPV() + ", " + this.GetPV() + ", " + this.GetQte();
            }
            // The total purchase price is GetTPA, which is quantity times unit price unless
            // overridden, summed per level.
            if (((this.Params & ParamMvtEdition.PAHT) > 0) && this.CanShowPA())
            {
                column = this.NewColumn(Culture, ref order, LoadPack.Translate(Culture, "PAHT\nTotal"), ElementFieldType.Money, VReportAgregatMode.Sum);
                this.ColumnsDesc.Add(column);
                sql = sql + ", " + this.GetTPA();
            }
            if (((this.Params & ParamMvtEdition.PVTTC) > 0))
            {
                column = this.NewColumn(Culture, ref order, LoadPack.Translate(Culture, "PVTTC\nTotal"), ElementFieldType.Money, VReportAgregatMode.Sum);
                column.UID = "{PVTU}";
                column.NormalStyle.TextStyle = FontStyle.Italic;
                this.ColumnsDesc.Add(column);
                sql = sql + ", " + this.GetTPV();
            }
            // The multiplier is the summed total selling price over the summed total purchase
            // price, e.g. 300/120 = 2.5. When the purchase total is 0 or null it falls back to
            // PV/PA. The four SQL values are appended in composante order 0-3.
            if (((this.Params & ParamMvtEdition.Mult) > 0) && this.CanShowPA())
            {
                column = new ColumnParameter();
                column.Type = ElementFieldType.Multiplic;
                column.Composantes = new ColumnComposanteParameter[] { new ColumnComposanteParameter(ElementFieldType.Money), new ColumnComposanteParameter(ElementFieldType.Money), new ColumnComposanteParameter(ElementFieldType.UnitPrice), new ColumnComposanteParameter(ElementFieldType.UnitPrice) };
                column.Composantes[0].AgregatMode = VReportAgregatMode.Sum;
                column.Composantes[1].AgregatMode = VReportAgregatMode.Sum;
                column.Composantes[2].AgregatMode = VReportAgregatMode.Sum;
                column.Composantes[3].AgregatMode = VReportAgregatMode.Sum;
                column.Formula = "(nombre[1] == 0 || nombre[1] == null)?(nombre[2]/nombre[3]):(nombre[0]/nombre[1])";
                column.Order = order++;
                column.ClearZeros = true;
                column.Title[Culture] = LoadPack.Translate(Culture, "Mult.");
                this.ColumnsDesc.Add(column);
                sql = sql + ", " + this.GetTPV();
                sql = sql + ", " + this.GetTPA();
                sql = sql + ", " + this.GetPV();
                sql = sql + ", " + this.GetPA();
            }
            // Derived columns are appended last so they do not shift earlier indexes.
            sql = sql + this.AddSomeColumns(ref order, Culture, this);
            // Substring(1) removes only the first comma, leaving "SELECT expr, ..."; "WHERE True"
            // lets every later condition start with AND.
            sql = "SELECT" + sql.Substring(1) + " FROM " + this.GetFromClause() + " WHERE True ";
            // Zero-quantity lines are dropped unless DoNotFilterQtyOnFlag returns a condition, in
            // which case rows matching that condition are kept too.
            if ((this.Params & ParamMvtEdition.DontShowEmptyQuantity) == ParamMvtEdition.DontShowEmptyQuantity)
            {
                string keepCondition = this.DoNotFilterQtyOnFlag();
                sql = ((keepCondition == null) || (keepCondition == "")) ? (sql + " AND (" + this.GetQte() + " <> 0)") : (sql + " AND (" + this.GetQte() + " <> 0 OR (" + keepCondition + "))");
            }
            string bonsFilter = "";
            // Ranges and numbers are all OR-ed together, so a line matching any of them is kept.
            if (this.CodeBons != null)
            {
                string codeEnt = this.GetCodeEnt();
                foreach (PlageBon bon in this.CodeBons)
                {
                    bonsFilter = bonsFilter + " OR " + bon.GetSQL(codeEnt);
                }
            }
            if (this.NoBons != null)
            {
                foreach (string noBon in this.NoBons)
                {
                    bonsFilter = bonsFilter + " OR " + noEnt + " = '" + EscapeSqlLiteral(noBon) + "'";
                }
            }
            if (bonsFilter.Length > 0)
            {
                // Substring(4) strips the leading " OR " that each term carries.
                sql = sql + " AND (" + bonsFilter.Substring(4) + ")";
            }
            if ((this.CodeBons != null) && (this.CodeBons.Length > 0))
            {
                sql = sql + " AND (" + this.GetNoCollection() + " = '" + EscapeSqlLiteral(this.NoCollection) + "')";
            }
            if (this.SqlAddWhere.Length > 0)
            {
                sql = sql + " AND (" + this.SqlAddWhere + ")";
            }
            // Quarantine filtering is turned off before FilterQuery runs, and the filter text it
            // produces is ANDed on only when non-empty.
            if (this.Filter != null)
            {
                this.Filter.RAWFilter.QuarantineMethod = QuarantineState.No;
                this.Filter.FilterQuery(sql);
                string sqlFilter = this.Filter.SQLFilter;
                if (sqlFilter.Length > 0)
                {
                    sql = sql + " AND (" + sqlFilter + ")";
                }
            }
            // Sorted by voucher code, then line code, unless GetOrderBy is overridden.
            return (sql + " ORDER BY " + this.GetOrderBy());
        }

        /// <summary>
        /// Doubles single quotes so a value stays inside its SQL string literal; null becomes an
        /// empty literal.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return (value == null) ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Derived reports may return an SQL condition for rows kept despite a zero quantity; null
        /// or "" keeps the plain non-zero test.
        /// </summary>
        protected virtual string DoNotFilterQtyOnFlag()
        {
            return null;
        }

        /// <summary>
        /// Packs two numbers into one long: the low 14 bits come first, then the rest, padded to
        /// six digits. For 81923, 81923 &amp; 0x3fff = 3 and 81923 &gt;&gt; 14 = 5, giving
        /// "3-000005".
        /// </summary>
        public static string FormatCode(object Data)
        {
            long code = Convert.ToInt64(Data);
            return string.Format("{0}-{1:000000}", code & 0x3fff, code >> 14);
        }

        /// <summary>
        /// Requires every key returned by the header query to exist already in EntInfos (created by
        /// DataReader_DatasTraitment); an unknown key makes the indexer throw.
        /// </summary>
        private void EntDataReader_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                // Column 0 is the grouping key, aliased "no" in OnBuild's query, and it is stored
                // under that name as well.
                object key = SqlDataResult.DataReader.GetValue(0);
                for (int i = 0; i < SqlDataResult.DataReader.FieldCount; i++)
                {
                    object value = SqlDataResult.DataReader.GetValue(i);
                    // DBNull becomes "" so the formatters get a string instead of a null marker.
                    if (value is DBNull)
                    {
                        value = "";
                    }
                    string name = SqlDataResult.DataReader.GetName(i);
                    // A voucher can return several rows; their "code" values are formatted and
                    // joined with ", ", while other columns keep only their first value.
                    if (name == "code")
                    {
                        if (!this.EntInfos[key].ContainsKey(name))
                        {
                            this.EntInfos[key].Add(name, FormatCode(value));
                        }
                        else
                        {
                            Dictionary<string, object> infos = this.EntInfos[key];
                            infos[name] = string.Concat(infos[name], ", ", FormatCode(value));
                        }
                    }
                    else if (!this.EntInfos[key].ContainsKey(name))
                    {
                        this.EntInfos[key].Add(name, value);
                    }
                }
            }
        }

        protected virtual void FinishCodeLigneLevel(LevelParameter level)
        {
        }

        protected virtual void ForceParams()
        {
        }

        protected virtual string SpecialRegroupEnt()
        {
            return "";
        }

        protected virtual string GetCodeEnt()
        {
            return "e.code_ent";
        }

        protected virtual string GetCodeLigne()
        {
            return "l.code_ligne";
        }

        /// <summary>
        /// Must return the header column list followed by its FROM clause, because OnBuild appends
        /// " WHERE {0}" directly after it.
        /// </summary>
        protected abstract string GetEntInfos();

        protected abstract string GetFromClause();

        protected virtual string GetMarque()
        {
            return "mod.no_marque";
        }

        protected virtual string GetNoCollection()
        {
            return "e.no_collection";
        }

        /// <summary>
        /// SQL expression identifying a voucher; it is the default grouping key and the target of
        /// the NoBons comparisons.
        /// </summary>
        protected abstract string GetNoEnt();

        protected abstract string GetNoLigne();

        protected virtual string GetNoMonnaie()
        {
            // MonnaieSecIfPossible prefers the voucher's second currency, falling back to the shop's
            // currency when it is null.
            if ((this.Params & ParamMvtEdition.MonnaieSecIfPossible) == ParamMvtEdition.MonnaieSecIfPossible)
            {
                return "COALESCE(e.no_double_monnaie, mag.no_monnaies)";
            }
            return "mag.no_monnaies";
        }

        /// <summary>
        /// Matches the default sort on voucher code and then line code.
        /// </summary>
        protected virtual string GetOrderBy()
        {
            return this.GetCodeEnt() + " ASC, " + this.GetCodeLigne() + " ASC";
        }

        /// <summary>
        /// The base price, product, quantity and size expressions are the SQL literal '' so the
        /// select list keeps its shape; derived classes override them.
        /// </summary>
        protected virtual string GetPA()
        {
            return "''";
        }

        protected virtual string GetPM()
        {
            return "crit.pm";
        }

        protected virtual string GetProduit()
        {
            return "''";
        }

        protected virtual string GetPV()
        {
            return "''";
        }

        protected virtual string GetQte()
        {
            return "''";
        }

        protected virtual string GetRFS()
        {
            return "mod.no_sous_famille";
        }

        /// <summary>
        /// A single ascending descriptor with an empty key, applied to the line-code level.
        /// </summary>
        protected virtual DataSetSorter GetSort()
        {
            return new DataSetSorter(new DataSetSorter.Descriptor[] { new DataSetSorter.Descriptor("", ReportSortOrder.Ascending) });
        }

        protected virtual string GetTaille()
        {
            return "''";
        }

        /// <summary>
        /// Total purchase price as an SQL product; it follows any override of GetQte or GetPA.
        /// </summary>
        protected virtual string GetTPA()
        {
            return (this.GetQte() + " * " + this.GetPA());
        }

        protected virtual string GetTPV()
        {
            return (this.GetQte() + " * " + this.GetPV());
        }

        /// <summary>
        /// Gives the column the next Order, increments the shared counter and hides zero values;
        /// callers still add the column to ColumnsDesc themselves.
        /// </summary>
        protected ColumnParameter NewColumn(CultureInfo Culture, ref int Order, string LTitle, ElementFieldType DataType, VReportAgregatMode Agregat)
        {
            ColumnParameter column = new ColumnParameter();
            column.CreateNoFormulaColumns(DataType, Agregat);
            column.Order = Order++;
            column.ClearZeros = true;
            column.Title[Culture] = LTitle;
            return column;
        }

        protected virtual void GetOtherDatas(CultureInfo Culture, ref string Query, ref int Order, Elements<ColumnParameter> Columns)
        {
        }

        protected virtual void GetOtherSurvey(CultureInfo Culture, ref string Query, Elements<SurveyParameter> Survey)
        {
        }

        /// <summary>
        /// Looks up a currency loaded by the last OnBuild; an unknown number throws
        /// KeyNotFoundException.
        /// </summary>
        public InfosMonnaie GetMonnaie(string noMonnaie)
        {
            return this._Monnaies[noMonnaie];
        }

        public static ParamMvtEdition LoadDefaultParams(ParamsValues UserParams)
        {
            // Starts with no flags and ORs in one flag per true setting. The empty catch keeps the
            // flags set before any failing GetBool and drops the rest; for example, if only
            // BI_PAHT is true, the result is PAHT alone.
            ParamMvtEdition defaults = 0;
            try
            {
                if (UserParams.GetBool("BI_PAUHT"))
                {
                    defaults |= ParamMvtEdition.PAUHT;
                }
                if (UserParams.GetBool("BI_PVUHT"))
                {
                    defaults |= ParamMvtEdition.PVUHT;
                }
                if (UserParams.GetBool("BI_PAHT"))
                {
                    defaults |= ParamMvtEdition.PAHT;
                }
                if (UserParams.GetBool("BI_PVTTC"))
                {
                    defaults |= ParamMvtEdition.PVTTC;
                }
                if (UserParams.GetBool("BI_PAMP"))
                {
                    defaults |= ParamMvtEdition.PAMP;
                }
                if (UserParams.GetBool("BI_DateLiv"))
                {
                    defaults |= ParamMvtEdition.DateLivPrev;
                }
                if (UserParams.GetBool("BI_Mult"))
                {
                    defaults |= ParamMvtEdition.Mult;
                }
                if (UserParams.GetBool("BI_LibMod"))
                {
                    defaults |= ParamMvtEdition.LibelleModele;
                }
                if (UserParams.GetBool("BI_LibCrit"))
                {
                    defaults |= ParamMvtEdition.LibelleCrit;
                }
                if (UserParams.GetBool("BI_FullRFS"))
                {
                    defaults |= ParamMvtEdition.FullRFS;
                }
                if (UserParams.GetBool("BI_Marque"))
                {
                    defaults |= ParamMvtEdition.Marque;
                }
                if (UserParams.GetBool("BI_LibCats"))
                {
                    defaults |= ParamMvtEdition.Categories;
                }
            }
            catch
            {
            }
            return defaults;
        }

        /// <summary>
        /// Shows the voucher level with the raw value and empty text.
        /// </summary>
        private void Level_GetLibelle(ElementParameter Source, object Data, ref ElementParameter.ElementLib Libelle)
        {
            Libelle = new ElementParameter.ElementLib(Data, "");
        }

        /// <summary>
        /// For "12-ABC" the label keeps the full text and sorts on 12. The text before the first
        /// '-' must convert to an unsigned integer. Non-string data leaves Libelle as passed in.
        /// </summary>
        private void levelCodeProd_GetLibelle(ElementParameter Source, object Data, ref ElementParameter.ElementLib Libelle)
        {
            string[] parts;
            ulong sortValue = 0L;
            if ((Data != null) && (Data is string))
            {
                parts = ((string)Data).Split(new char[] { '-' }, 2);
                sortValue = Convert.ToUInt64(parts[0]);
                Libelle = new ElementParameter.ElementLib(sortValue, (string)Data);
            }
        }

        /// <summary>
        /// Runs the build in order: main query, header query for the collected voucher keys, then
        /// the currency cache. The header query depends on the keys gathered by the main read.
        /// </summary>
        protected override DataSet OnBuild(ISqlConnectionsPool SQLLink, ProgressTraitment BuildTraitment, CultureInfo RenderCulture)
        {
            BuildTraitment.Stats.ChangeToStep(0, 3);
            this.Options |= ReportOptions.AllowConstructionStats;
            base.SetName(LoadPack.StringFormat("Edition des {0}", new object[] { this.ToString() }));
            // Export and raw SQL result options are switched off for this report.
            this.Options &= ~ReportOptions.ExportAllowCreate;
            this.Options &= ~ReportOptions.SQLResults;
            this.Options &= ~ReportOptions.ExportFormulaDef;
            this.Options &= ~ReportOptions.AllowExport;
            string sql = this.ConstructSqlQuery(BuildTraitment, RenderCulture);
            BuildTraitment.Stats.CurrentNbMade += 1;
            DataSet datas = new DataSet(BuildTraitment, SQLLink, this, RenderCulture);
            BuildTraitment.Stats.CurrentNbMade += 1;
            SQLDirectReader reader = new SQLDirectReader(SQLLink, sql);
            reader.ContextData = datas;
            // The reader hands each result to DataReader_DatasTraitment with the DataSet as
            // ContextData, which is how rows reach it.
            reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(this.DataReader_DatasTraitment);
            reader.Execute(BuildTraitment, new object[0]);
            BuildTraitment.Stats.ChangeToStep(2, 2);
            BuildTraitment.Stats.CurrentNbMade += 1;
            // Skipped when no rows were read, so no query is built with an empty key list.
            if (this.EntInfos.Count > 0)
            {
                string regroupEnt = this.SpecialRegroupEnt();
                if (regroupEnt == "")
                {
                    regroupEnt = this.GetNoEnt();
                }
                // GetQueriesForWhere fills "{0}" with conditions on the grouping key built from
                // the collected keys, possibly across several queries.
                SQLQuery[] queries = SQLQuery.GetQueriesForWhere("SELECT DISTINCT " + regroupEnt + " AS no, " + this.GetEntInfos() + " WHERE {0}", regroupEnt, this.EntInfos.Keys);
                SQLDirectReader entReader = new SQLDirectReader(SQLLink, queries);
                entReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(this.EntDataReader_DatasTraitment);
                entReader.Execute(BuildTraitment, new object[0]);
            }
            // Cleared before reloading; when a currency number repeats, only its first entry is
            // kept.
            this._Monnaies.Clear();
            foreach (InfosMonnaie monnaie in InfosMonnaie.CreateFromBase(BuildTraitment, SQLLink))
            {
                if (!this._Monnaies.ContainsKey(monnaie.NoMonnaie))
                {
                    this._Monnaies.Add(monnaie.NoMonnaie, monnaie);
                }
            }
            BuildTraitment.Stats.ChangeToStep(1, 2);
            BuildTraitment.Stats.CurrentNbMade += 1;
            return datas;
        }

        /// <summary>
        /// Copies each row into the DataSet and records its voucher key (index 1, the voucher
        /// level) in EntInfos with an empty info dictionary.
        /// </summary>
        private void DataReader_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            DataSet contextData = (DataSet) Reader.ContextData;
            // Sized to the number of values the DataSet expects, which must match the select list
            // built in ConstructSqlQuery.
            object[] values = new object[contextData.NbDataWaited];
            // Cleared on each call, so only keys from the result being read are kept.
            this.EntInfos.Clear();
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                SqlDataResult.DataReader.GetValues(values);
                contextData.AddData(values);
                if (!this.EntInfos.ContainsKey(values[1]))
                {
                    this.EntInfos.Add(values[1], new Dictionary<string, object>());
                }
            }
        }

        /// <summary>
        /// Uses the bill formatter, which receives this report.
        /// </summary>
        public override VReportFormater CreateDefaultFormater()
        {
            return new PFormatBon(this);
        }

        /// <summary>
        /// Registers the three progress steps: data loading, voucher information and formatting.
        /// </summary>
        public override void OnCreateTraitment(ProgressTraitment TraitmentToUpdate)
        {
            TraitmentToUpdate.Title = LoadPack.StringFormat("Edition des {0}", new object[] { this.ToString() });
            TraitmentToUpdate.Stats.AddStep(new ProgressStep(LoadPack.Translate("Chargement des données"), LoadPack.Translate("Téléchargement des informations et construction des bons..."), false));
            TraitmentToUpdate.Stats.AddStep(new ProgressStep(LoadPack.Translate("Informations de bons"), LoadPack.Translate("Les informations complémentaires tels que les frais, les adresses et les noms sont téléchargées depuis serveur"), false));
            TraitmentToUpdate.Stats.AddStep(new ProgressStep(LoadPack.Translate("Mise en forme des données"), LoadPack.Translate("Les données collectées sont triées et mises en forme pour vous être présentées"), false));
        }
        /// <summary>
        /// Builds a select list of shop fields with aliases prefixed by alias_mag, e.g.
        /// "mag.code_magasin AS magcode", joined with company and country fields through their
        /// aliases.
        /// </summary>
        protected static string GenerateSQLForMag(string alias_mag, string alias_soc, string alias_pays)
        {
            return (alias_mag + ".code_magasin AS " + alias_mag + "code, " +
                   alias_mag + ".nom AS " + alias_mag + "nom, " + alias_soc + ".nom AS " +
                   alias_mag + "soc, " + alias_mag + ".adresse1 AS " + alias_mag + "adr1, " +
                   alias_mag + ".adresse2 AS " + alias_mag + "adr2, " + alias_mag + ".adresse3 AS " +
                   alias_mag + "adr3, " + alias_mag + ".code_postal AS " + alias_mag + "cp, " +
                   alias_mag + ".ville AS " + alias_mag + "city, " + alias_pays + ".province AS " +
                   alias_mag + "province, " + alias_pays + ".pays AS " + alias_mag + "country, " +
                   alias_mag + ".tel1 AS " + alias_mag + "tel1, " + alias_mag + ".fax AS " + alias_mag +
                   "fax, " + alias_mag + ".mail1 AS " + alias_mag + "mail");
        }

        /// <summary>
        /// Builds the company select list with every alias prefixed by alias_soc, and province and
        /// country taken from alias_pays.
        /// </summary>
        protected static string GenerateSQLForSoc(string alias_soc, string alias_pays)
        {
            return (alias_soc + ".nom AS " + alias_soc + "nom, " + alias_soc + ".adresse1 AS " + alias_soc + "adr1, " +
                    alias_soc + ".adresse2 AS " + alias_soc + "adr2, " + alias_soc + ".adresse3 AS " + alias_soc + "adr3, " +
                    alias_soc + ".code_postal AS " + alias_soc + "cp, " + alias_soc + ".ville AS " + alias_soc + "city, " +
                    alias_pays + ".province AS " + alias_soc + "province, " + alias_pays + ".pays AS " + alias_soc + "country, " +
                    alias_soc + ".tel1 AS " + alias_soc + "tel1, " + alias_soc + ".fax AS " + alias_soc + "fax, " +
                    alias_soc + ".siret AS " + alias_soc + "mail");
        }

        /// <summary>
        /// The report name and progress title use the description of TypeBon.
        /// </summary>
        public override string ToString()
        {
            return EnumDescription.ReturnDescription(this._TypeBon);
        }

        public TypeEditionBon TypeBon
        {
            get
            {
                return this._TypeBon;
            }
            set
            {
                this._TypeBon = value;
            }
        }
        /// <summary>
        /// Survey preset shown on the last level only and repeated on each new page, the same
        /// settings as the size-grid survey.
        /// </summary>
        public class SurveyDateLiv : SurveyParameter
        {
            public SurveyDateLiv()
            {
                this.LastLevelOnly = true;
                this.RepeatOnNewPage = true;
            }
        }
    }
}
