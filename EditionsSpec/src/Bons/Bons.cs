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

    /// <summary>
    /// Base for voucher editions. Subclasses supply the FROM clause, the voucher key and header
    /// columns; this class builds the SELECT, the grouping levels and the price columns, then loads
    /// header details and currencies.
    /// </summary>
    public abstract class Bons : global::VReport.VReport
    {
        /// <summary>
        /// Not read in this class. Row position 1 holds the voucher key, as
        /// DataReader_DatasTraitment reads values[1].
        /// </summary>
        internal const int _KeyPosition = 1;
        public ParamMvtEdition Params;
        public readonly string[] NoBons;
        public readonly PlageBon[] CodeBons;
        public readonly Filters.FilterComponent Filter;
        protected TypeEditionBon _TypeBon;
        /// <summary>
        /// Keyed by the voucher key from the main query, with one inner dictionary of header fields
        /// per key. It is filled with empty entries while rows are read, and
        /// EntDataReader_DatasTraitment fills them in afterwards.
        /// </summary>
        public readonly Dictionary<object, Dictionary<string, object>> EntInfos = new Dictionary<object, Dictionary<string, object>>();
        public readonly string NoCollection = "";
        public string SqlAddWhere = "";
        private Dictionary<string, InfosMonnaie> _Monnaies = new Dictionary<string, InfosMonnaie>();

        /// <summary>
        /// Range form. When any range is given, the query is also limited to vouchers of
        /// NoCollection.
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
        /// Number form. Each entry must equal the voucher key exactly. NoCollection stays empty and
        /// is not used in the filter.
        /// </summary>
        public Bons(ParamsValues UserParam, Filters.FilterComponent Filter, params string[] NoBons) : 
                base(UserParam)
        {
            this.DoNotApproximateLineSize = true;
            this.Filter = Filter;
            this.Params = LoadDefaultParams(UserParam);
            this.NoBons = NoBons;
        }

        protected virtual string AddSomeColumns(ref int Order, CultureInfo Culture, global::VReport.VReport Edition)
        {
            return "";
        }

        protected virtual bool CanShowPA()
        {
            return true;
        }

        /// <summary>
        /// The order of the SELECT expressions must match the order in which levels, surveys and
        /// columns are declared. DataSet maps each fetched value to its element by position, so
        /// adding a column without its expression, or the reverse, shifts every later value.
        /// </summary>
        protected virtual string ConstructSqlQuery(ProgressTraitment LoadTraitment, CultureInfo Culture)
        {
            // Subclasses may force option flags here, before any flag is read below.
            this.ForceParams();
            string str = "";
            string noEnt = this.GetNoEnt();
            this.ColumnsDesc.Clear();
            this.LevelsDesc.Clear();
            this.DetailsDesc.Clear();
            this.Description[Culture] = LoadPack.Translate(Culture, "Edition de Bons");
            this.RefTitle[Culture] = LoadPack.Translate(Culture, "Ligne");
            int num = 0;
            LevelParameter item = null;
            ColumnParameter parameter2 = null;
            item = new LevelParameter();
            item.UID = "{NO_MONNAIE}";
            item.Order = num++;
            item.Type = ElementFieldType.Reference;
            item.Title[Culture] = "";
            item.ProvideTotal = false;
            item.Visible = false;
            this.LevelsDesc.Add(item);
            // Every piece starts with ", ". The leading comma is stripped when the SELECT is put
            // together.
            str = str + ", " + this.GetNoMonnaie();
            item = new LevelParameter();
            item.UID = "{NO_BON}";
            item.Order = num++;
            item.Type = ElementFieldType.Reference;
            item.Title[Culture] = LoadPack.Translate(Culture, "Bon");
            item.ProvideTotal = true;
            item.GetLibelle += new ElementParameter.GetLibelleHandler(this.Level_GetLibelle);
            this.LevelsDesc.Add(item);
            // If a subclass groups vouchers on another expression, that expression takes the
            // voucher key's place. OnBuild uses it again when it loads header details.
            string str3 = this.SpecialRegroupEnt();
            str = (str3 != "") ? (str + ", " + str3) : (str + ", " + noEnt);
            item = new LevelParameter();
            item.Order = num++;
            item.Type = ElementFieldType.Reference;
            item.Title[Culture] = "";
            item.GetLibelle += new ElementParameter.GetLibelleHandler(this.levelCodeProd_GetLibelle);
            item.SortDescription = this.GetSort();
            this.LevelsDesc.Add(item);
            // The product level key is "code-product", upper-cased. levelCodeProd_GetLibelle reads
            // the number before the first '-', so the line code must be numeric.
            str = str + ", ADDSTR(UPPER(" + this.GetCodeLigne() + "), '-', UPPER(" + this.GetProduit() + "))";
            item = new LevelParameter();
            item.Order = num++;
            item.Type = ElementFieldType.Reference;
            this.FinishCodeLigneLevel(item);
            item.Title[Culture] = LoadPack.Translate(Culture, "Ligne");
            this.LevelsDesc.Add(item);
            str = str + ", " + this.GetCodeLigne();
            GrTaillesSurveyParameter parameter3 = new GrTaillesSurveyParameter();
            parameter3.LastLevelOnly = true;
            parameter3.RepeatOnNewPage = true;
            this.SurveysDesc.Add(parameter3);
            // Value for the size grid survey. It is a table column, so the FROM clause must
            // provide the "taille" alias.
            str = str + ", taille.no_grille_taille";
            this.GetOtherSurvey(Culture, ref str, this.SurveysDesc);
            num = 0;
            parameter2 = this.NewColumn(Culture, ref num, LoadPack.Translate(Culture, "RFS"), ElementFieldType.Reference, VReportAgregatMode.Invariant);
            parameter2.UID = "{RFS}";
            parameter2.ProvideTotal = false;
            this.ColumnsDesc.Add(parameter2);
            // A flag is set when its bit is present. "> None" holds because no flag takes the sign
            // bit.
            if ((this.Params & ParamMvtEdition.FullRFS) > 0)
            {
                parameter2.LibRequest = "SELECT no_sous_famille, code_rfs, ADDSTR(upper(code_rfs), '-', ucfirst(libelle)) FROM sous_famille";
            }
            else
            {
                parameter2.LibRequest = "SELECT no_sous_famille, code_rfs, code_rfs FROM sous_famille";
            }
            str = str + ", " + this.GetRFS();
            if ((this.Params & ParamMvtEdition.Marque) > 0)
            {
                parameter2 = this.NewColumn(Culture, ref num, LoadPack.Translate(Culture, "Marque"), ElementFieldType.Reference, VReportAgregatMode.Invariant);
                parameter2.UID = "{MARQUE}";
                parameter2.ProvideTotal = false;
                this.ColumnsDesc.Add(parameter2);
                parameter2.LibRequest = "SELECT no_marque, '', ucfirst(nom) FROM marque";
                str = str + ", " + this.GetMarque();
            }
            parameter2 = this.NewColumn(Culture, ref num, LoadPack.Translate(Culture, "Modèle"), ElementFieldType.Reference, VReportAgregatMode.Invariant);
            parameter2.UID = "{NO_CRITMOD}";
            parameter2.NormalStyle.TextStyle = FontStyle.Bold;
            parameter2.ProvideTotal = false;
            string str4 = string.Empty;
            if ((this.Params & ParamMvtEdition.Categories) > 0)
            {
                str4 = "ADDSTR(UPPER(m.code_modele), '-', ADDSTR(n1.libelle,' ', ADDSTR(n2.libelle, ' ', ADDSTR(n3.libelle, ' ', ADDSTR(n4.libelle, ' ', ADDSTR(c1.libelle,' ', ADDSTR(c2.libelle, ' ', ADDSTR(c3.libelle, ' ', c4.libelle))))))))";
                if ((this.Params & ParamMvtEdition.LibelleModele) > 0)
                {
                    str4 = "EMPILESTR(" + str4 + ", m.libelle)";
                }
                if ((this.Params & ParamMvtEdition.LibelleCrit) > 0)
                {
                    str4 = "EMPILESTR(" + str4 + ", c.libelle)";
                }
                parameter2.LibRequest = ("SELECT no_critmod, '', " + str4 + " FROM critmod AS c") + " LEFT JOIN modele AS m ON (m.no_modele = c.no_modele) LEFT JOIN niveau1 AS n1 ON (n1.no_niveau1 = c.no_niveau1) LEFT JOIN niveau2 AS n2 ON (n2.no_niveau2 = c.no_niveau2) LEFT JOIN niveau3 AS n3 ON (n3.no_niveau3 = c.no_niveau3) LEFT JOIN niveau4 AS n4 ON (n4.no_niveau4 = c.no_niveau4)";
                parameter2.LibRequest = parameter2.LibRequest + " LEFT JOIN categorie1 AS c1 ON (c1.no_categorie1 = m.no_categorie1) LEFT JOIN categorie2 AS c2 ON (c2.no_categorie2 = m.no_categorie2) LEFT JOIN categorie3 AS c3 ON (c3.no_categorie3 = m.no_categorie3) LEFT JOIN categorie4 AS c4 ON (c4.no_categorie4 = m.no_categorie4)";
            }
            else
            {
                str4 = "ADDSTR(UPPER(m.code_modele), '-', ADDSTR(n1.libelle,' ', ADDSTR(n2.libelle, ' ', ADDSTR(n3.libelle, ' ', n4.libelle))))";
                if ((this.Params & ParamMvtEdition.LibelleModele) > 0)
                {
                    str4 = "EMPILESTR(" + str4 + ", m.libelle)";
                }
                if ((this.Params & ParamMvtEdition.LibelleCrit) > 0)
                {
                    str4 = "EMPILESTR(" + str4 + ", c.libelle)";
                }
                parameter2.LibRequest = ("SELECT no_critmod, '', " + str4 + " FROM critmod AS c") + " LEFT JOIN modele AS m ON (m.no_modele = c.no_modele) LEFT JOIN niveau1 AS n1 ON (n1.no_niveau1 = c.no_niveau1) LEFT JOIN niveau2 AS n2 ON (n2.no_niveau2 = c.no_niveau2) LEFT JOIN niveau3 AS n3 ON (n3.no_niveau3 = c.no_niveau3) LEFT JOIN niveau4 AS n4 ON (n4.no_niveau4 = c.no_niveau4)";
            }
            parameter2.QuaRequest = "SELECT no_critmod FROM critmod AS c LEFT JOIN modele AS m ON (m.no_modele = c.no_modele) WHERE c.quarantaine <> 0 OR m.quarantaine <> 0";
            // The model column is the one that stretches to fill the row width. Its index is taken
            // before it is added.
            this.AutoSizeableColumn = this.ColumnsDesc.Count;
            this.ColumnsDesc.Add(parameter2);
            str = str + ", " + this.GetProduit();
            this.GetOtherDatas(Culture, ref str, ref num, this.ColumnsDesc);
            parameter2 = this.NewColumn(Culture, ref num, LoadPack.Translate(Culture, "Quantités"), ElementFieldType.Quantity, VReportAgregatMode.Sum);
            this.ColumnsDesc.Add(parameter2);
            parameter2.DetailsElement = new DetailParameter();
            parameter2.DetailsElement.UID = "{bf3f6e05-8e02-4246-bee7-3e7713b55e17}";
            parameter2.DetailsElement.Title[Culture] = LoadPack.Translate(Culture, "Taille");
            parameter2.DetailsElement.Type = ElementFieldType.Reference;
            str = str + ", " + this.GetTaille();
            str = str + ", " + this.GetQte();
            // Hidden per-line value. The unit price columns below only spread across sizes when it
            // equals "1".
            parameter2 = this.NewColumn(Culture, ref num, LoadPack.Translate(Culture, "PM"), ElementFieldType.Quantity, VReportAgregatMode.Invariant);
            parameter2.Visible = false;
            this.ColumnsDesc.Add(parameter2);
            str = str + ", " + this.GetPM();
            // Kept so the unit price columns can refer to the PM column in their show condition.
            string uID = parameter2.UID;
            if (((((ParamMvtEdition) this.Params) & ParamMvtEdition.PAUHT) > 0) && this.CanShowPA())
            {
                parameter2 = this.NewColumn(Culture, ref num, LoadPack.Translate(Culture, "PAHT\nUnitaire"), ElementFieldType.UnitPrice, VReportAgregatMode.Invariant);
                this.ColumnsDesc.Add(parameter2);
                parameter2.ShowLineMultiColumnsCondition.IsActive = true;
                parameter2.ShowLineMultiColumnsCondition.Operand1 = uID;
                parameter2.ShowLineMultiColumnsCondition.Operator = ConditionOperator.Equality;
                parameter2.ShowLineMultiColumnsCondition.Operand2 = "1";
                parameter2.DetailsElement = new DetailParameter();
                parameter2.DetailsElement.UID = "{bf3f6e05-8e02-4246-bee7-3e7713b55e17}";
                parameter2.DetailsElement.Title[Culture] = LoadPack.Translate(Culture, "Taille");
                parameter2.DetailsElement.Type = ElementFieldType.Reference;
                str = str + ", " + this.GetTaille();
                str = str + ", " + this.GetPA();
                parameter2 = this.NewColumn(Culture, ref num, LoadPack.Translate(Culture, "PAHT\nUnitaire"), ElementFieldType.UnitPrice, VReportAgregatMode.Invariant);
                // Unit purchase price on total rows is the total divided by the quantity. If the
                // quantity is 0 or null it falls back to the raw unit price. Example: total 120
                // over 8 units gives 10.
                parameter2.Composantes = new ColumnComposanteParameter[] { new ColumnComposanteParameter(ElementFieldType.Money), new ColumnComposanteParameter(ElementFieldType.UnitPrice), new ColumnComposanteParameter(ElementFieldType.Quantity) };
                parameter2.Composantes[0].AgregatMode = VReportAgregatMode.Sum;
                parameter2.Composantes[0].RestrictAgregat();
                parameter2.Composantes[1].AgregatMode = VReportAgregatMode.Sum;
                parameter2.Composantes[1].RestrictAgregat();
                parameter2.Composantes[2].AgregatMode = VReportAgregatMode.Sum;
                parameter2.Composantes[2].RestrictAgregat();
                parameter2.Formula = "(nombre[2] == 0 || nombre[2] == null)?nombre[1]:(nombre[0]/nombre[2])";
                parameter2.FormulaHandleNull = true;
                this.ColumnsDesc.Add(parameter2);
                // Three values, fed to the three parts in the same order: total, unit, quantity.
                str = str + ", " + this.GetTPA() + ", " + this.GetPA() + ", " + this.GetQte();
            }
            if (((((ParamMvtEdition) this.Params) & ParamMvtEdition.PVUHT) > 0))
            {
                parameter2 = this.NewColumn(Culture, ref num, LoadPack.Translate(Culture, "PVTTC\nUnitaire"), ElementFieldType.UnitPrice, VReportAgregatMode.Invariant);
                parameter2.NormalStyle.TextStyle = FontStyle.Italic;
                this.ColumnsDesc.Add(parameter2);
                parameter2.ShowLineMultiColumnsCondition.IsActive = true;
                parameter2.ShowLineMultiColumnsCondition.Operand1 = uID;
                parameter2.ShowLineMultiColumnsCondition.Operator = ConditionOperator.Equality;
                parameter2.ShowLineMultiColumnsCondition.Operand2 = "1";
                parameter2.DetailsElement = new DetailParameter();
                parameter2.DetailsElement.UID = "{bf3f6e05-8e02-4246-bee7-3e7713b55e17}";
                parameter2.DetailsElement.Title[Culture] = LoadPack.Translate(Culture, "Taille");
                parameter2.DetailsElement.Type = ElementFieldType.Reference;
                str = str + ", " + this.GetTaille();
                str = str + ", " + this.GetPV();
                parameter2 = this.NewColumn(Culture, ref num, LoadPack.Translate(Culture, "PVTTC\nUnitaire"), ElementFieldType.UnitPrice, VReportAgregatMode.Invariant);
                parameter2.UID = "{PVU}";
                parameter2.NormalStyle.TextStyle = FontStyle.Italic;
                parameter2.Composantes = new ColumnComposanteParameter[] { new ColumnComposanteParameter(ElementFieldType.Money), new ColumnComposanteParameter(ElementFieldType.UnitPrice), new ColumnComposanteParameter(ElementFieldType.Quantity) };
                parameter2.Composantes[0].AgregatMode = VReportAgregatMode.Sum;
                parameter2.Composantes[0].RestrictAgregat();
                parameter2.Composantes[1].AgregatMode = VReportAgregatMode.Sum;
                parameter2.Composantes[1].RestrictAgregat();
                parameter2.Composantes[2].AgregatMode = VReportAgregatMode.Sum;
                parameter2.Composantes[2].RestrictAgregat();
                parameter2.Formula = "(nombre[2] == 0 || nombre[2] == null)?nombre[1]:(nombre[0]/nombre[2])";
                parameter2.FormulaHandleNull = true;
                this.ColumnsDesc.Add(parameter2);
                str = str + ", " + this.GetTPV() + ", " + this.GetPV() + ", " + this.GetQte();
            }
            if (((((ParamMvtEdition) this.Params) & ParamMvtEdition.PAHT) > 0) && this.CanShowPA())
            {
                parameter2 = this.NewColumn(Culture, ref num, LoadPack.Translate(Culture, "PAHT\nTotal"), ElementFieldType.Money, VReportAgregatMode.Sum);
                this.ColumnsDesc.Add(parameter2);
                str = str + ", " + this.GetTPA();
            }
            if (((((ParamMvtEdition) this.Params) & ParamMvtEdition.PVTTC) > 0))
            {
                parameter2 = this.NewColumn(Culture, ref num, LoadPack.Translate(Culture, "PVTTC\nTotal"), ElementFieldType.Money, VReportAgregatMode.Sum);
                parameter2.UID = "{PVTU}";
                parameter2.NormalStyle.TextStyle = FontStyle.Italic;
                this.ColumnsDesc.Add(parameter2);
                str = str + ", " + this.GetTPV();
            }
            // The multiple is the total sale price over the total purchase price. If the purchase
            // total is 0 or null it uses unit sale over unit purchase. Example: 300 / 120 gives
            // 2.5.
            if (((((ParamMvtEdition) this.Params) & ParamMvtEdition.Mult) > 0) && this.CanShowPA())
            {
                parameter2 = new ColumnParameter();
                parameter2.Type = ElementFieldType.Multiplic;
                parameter2.Composantes = new ColumnComposanteParameter[] { new ColumnComposanteParameter(ElementFieldType.Money), new ColumnComposanteParameter(ElementFieldType.Money), new ColumnComposanteParameter(ElementFieldType.UnitPrice), new ColumnComposanteParameter(ElementFieldType.UnitPrice) };
                parameter2.Composantes[0].AgregatMode = VReportAgregatMode.Sum;
                parameter2.Composantes[1].AgregatMode = VReportAgregatMode.Sum;
                parameter2.Composantes[2].AgregatMode = VReportAgregatMode.Sum;
                parameter2.Composantes[3].AgregatMode = VReportAgregatMode.Sum;
                parameter2.Formula = "(nombre[1] == 0 || nombre[1] == null)?(nombre[2]/nombre[3]):(nombre[0]/nombre[1])";
                parameter2.Order = num++;
                parameter2.ClearZeros = true;
                parameter2.Title[Culture] = LoadPack.Translate(Culture, "Mult.");
                this.ColumnsDesc.Add(parameter2);
                str = str + ", " + this.GetTPV();
                str = str + ", " + this.GetTPA();
                str = str + ", " + this.GetPV();
                str = str + ", " + this.GetPA();
            }
            str = str + this.AddSomeColumns(ref num, Culture, this);
            // Substring(1) drops the leading comma. "WHERE True" lets every later condition start
            // with AND.
            str = "SELECT" + str.Substring(1) + " FROM " + this.GetFromClause() + " WHERE True ";
            // This test works only while HideNullQty is the single bit 0x400.
            if (((int)(this.Params & ParamMvtEdition.DontShowEmptyQuantity)) == 0x400)
            {
                // A subclass may keep zero-quantity lines that match its own condition.
                string str5 = this.DoNotFilterQtyOnFlag();
                str = ((str5 == null) || (str5 == "")) ? (str + " AND (" + this.GetQte() + " <> 0)") : (str + " AND (" + this.GetQte() + " <> 0 OR (" + str5 + "))");
            }
            string str6 = "";
            if (this.CodeBons != null)
            {
                string str7 = this.GetCodeEnt();
                foreach (PlageBon bon in this.CodeBons)
                {
                    // The range and number conditions are OR'ed together. Substring(4) below
                    // removes the first " OR ". If neither is given, no voucher filter is applied.
                    str6 = str6 + " OR " + bon.GetSQL(str7);
                }
            }
            if (this.NoBons != null)
            {
                foreach (string str8 in this.NoBons)
                {
                    str6 = str6 + " OR " + noEnt + " = '" + EscapeSqlLiteral(str8) + "'";
                }
            }
            if (str6.Length > 0)
            {
                str = str + " AND (" + str6.Substring(4) + ")";
            }
            if ((this.CodeBons != null) && (this.CodeBons.Length > 0))
            {
                // Voucher ranges are looked up inside one collection. This applies even when
                // NoCollection is empty.
                str = str + " AND (" + this.GetNoCollection() + " = '" + EscapeSqlLiteral(this.NoCollection) + "')";
            }
            // Raw SQL added as it stands, with no escaping.
            if (this.SqlAddWhere.Length > 0)
            {
                str = str + " AND (" + this.SqlAddWhere + ")";
            }
            if (this.Filter != null)
            {
                // Filtered items in quarantine are hidden. The filter reads the built query before
                // its own condition is added.
                this.Filter.RAWFilter.QuarantineMethod = QuarantineState.No;
                this.Filter.FilterQuery(str);
                string sQLFilter = this.Filter.SQLFilter;
                if (sQLFilter.Length > 0)
                {
                    str = str + " AND (" + sQLFilter + ")";
                }
            }
            // By default the order is voucher code, then line code. The levels above rely on rows
            // arriving grouped this way.
            return (str + " ORDER BY " + this.GetOrderBy());
        }

        /// <summary>
        /// Doubles single quotes so a value stays inside its SQL string literal. Null becomes an
        /// empty string.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return (value == null) ? "" : value.Replace("'", "''");
        }

        protected virtual string DoNotFilterQtyOnFlag()
        {
            return null;
        }

        /// <summary>
        /// Splits a packed code. The low 14 bits (0 to 16383) come first, then the rest, padded to
        /// six digits. Example: 49158 = 3*16384 + 6 gives "6-000003".
        /// </summary>
        public static string FormatCode(object Data)
        {
            // DBNull has already been turned into "" by the caller, and Convert.ToInt64 throws on
            // "". So a null code in the header query stops the build.
            long num = Convert.ToInt64(Data);
            return string.Format("{0}-{1:000000}", num & 0x3fff, num >> 14);
        }

        /// <summary>
        /// Fills the header fields. Column 0 is the voucher key, aliased "no", and must already be
        /// a key in EntInfos, or the lookup throws.
        /// </summary>
        private void EntDataReader_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                object key = SqlDataResult.DataReader.GetValue(0);
                for (int i = 0; i < SqlDataResult.DataReader.FieldCount; i++)
                {
                    object obj3 = SqlDataResult.DataReader.GetValue(i);
                    if (obj3 is DBNull)
                    {
                        obj3 = "";
                    }
                    string name = SqlDataResult.DataReader.GetName(i);
                    // When a voucher matches several rows, its "code" values are joined with ", ".
                    // For every other field, the first value read is kept.
                    if (name == "code")
                    {
                        if (!this.EntInfos[key].ContainsKey(name))
                        {
                            this.EntInfos[key].Add(name, FormatCode(obj3));
                        }
                        else
                        {
                            Dictionary<string, object> dictionary3 = this.EntInfos[key];
                            dictionary3[name] = string.Concat(dictionary3[name], ", ", FormatCode(obj3));
                        }
                    }
                    else if (!this.EntInfos[key].ContainsKey(name))
                    {
                        this.EntInfos[key].Add(name, obj3);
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

        protected abstract string GetNoEnt();

        protected abstract string GetNoLigne();

        protected virtual string GetNoMonnaie()
        {
            // Bit 0x2000 prefers the voucher's second currency, falling back to the shop's
            // currency when it is null.
            if (((int)this.Params & 0x2000) == 0x2000)
            {
                return "COALESCE(e.no_double_monnaie, mag.no_monnaies)";
            }
            return "mag.no_monnaies";
        }

        protected virtual string GetOrderBy()
        {
            return this.GetCodeEnt() + " ASC, " + this.GetCodeLigne() + " ASC";
        }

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
        /// The sort descriptor takes an empty field name.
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
        /// Totals are worked out in SQL as quantity times price. If a subclass leaves the default
        /// "''" for either, the product is of empty strings.
        /// </summary>
        protected virtual string GetTPA()
        {
            return (this.GetQte() + " * " + this.GetPA());
        }

        protected virtual string GetTPV()
        {
            return (this.GetQte() + " * " + this.GetPV());
        }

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
        /// Only valid after OnBuild has loaded the currencies. An unknown number throws
        /// KeyNotFoundException.
        /// </summary>
        public InfosMonnaie GetMonnaie(string noMonnaie)
        {
            return this._Monnaies[noMonnaie];
        }

        /// <summary>
        /// Any error while reading the options is swallowed. The flags set before the error are
        /// kept, and the rest stay off.
        /// </summary>
        public static ParamMvtEdition LoadDefaultParams(ParamsValues UserParams)
        {
            ParamMvtEdition none = 0;
            try
            {
                if (UserParams.GetBool("BI_PAUHT"))
                {
                    none |= ParamMvtEdition.PAUHT;
                }
                if (UserParams.GetBool("BI_PVUHT"))
                {
                    none |= ParamMvtEdition.PVUHT;
                }
                if (UserParams.GetBool("BI_PAHT"))
                {
                    none |= ParamMvtEdition.PAHT;
                }
                if (UserParams.GetBool("BI_PVTTC"))
                {
                    none |= ParamMvtEdition.PVTTC;
                }
                if (UserParams.GetBool("BI_PAMP"))
                {
                    none |= ParamMvtEdition.PAMP;
                }
                if (UserParams.GetBool("BI_DateLiv"))
                {
                    none |= ParamMvtEdition.DateLivPrev;
                }
                if (UserParams.GetBool("BI_Mult"))
                {
                    none |= ParamMvtEdition.Mult;
                }
                if (UserParams.GetBool("BI_LibMod"))
                {
                    none |= ParamMvtEdition.LibelleModele;
                }
                if (UserParams.GetBool("BI_LibCrit"))
                {
                    none |= ParamMvtEdition.LibelleCrit;
                }
                if (UserParams.GetBool("BI_FullRFS"))
                {
                    none |= ParamMvtEdition.FullRFS;
                }
                if (UserParams.GetBool("BI_Marque"))
                {
                    none |= ParamMvtEdition.Marque;
                }
                if (UserParams.GetBool("BI_LibCats"))
                {
                    none |= ParamMvtEdition.Categories;
                }
            }
            catch
            {
            }
            return none;
        }

        private void Level_GetLibelle(ElementParameter Source, object Data, ref ElementParameter.ElementLib Libelle)
        {
            Libelle = new ElementParameter.ElementLib(Data, "");
        }

        /// <summary>
        /// The label's sort value is the number before the first '-'. Data that is not a string
        /// gets no label. A non-numeric prefix throws.
        /// </summary>
        private void levelCodeProd_GetLibelle(ElementParameter Source, object Data, ref ElementParameter.ElementLib Libelle)
        {
            string[] strArray;
            ulong num = 0L;
            if ((Data != null) && (Data is string))
            {
                strArray = ((string)Data).Split(new char[] { '-' }, 2);
                num = Convert.ToUInt64(strArray[0]);
                Libelle = new ElementParameter.ElementLib(num, (string)Data);
            }
        }

        /// <summary>
        /// Stats steps run 0, then 2, then 1. The step numbers follow the indexes of the steps
        /// added in OnCreateTraitment.
        /// </summary>
        protected override DataSet OnBuild(ISqlConnectionsPool SQLLink, ProgressTraitment BuildTraitment, CultureInfo RenderCulture)
        {
            BuildTraitment.Stats.ChangeToStep(0, 3);
            this.Options |= ReportOptions.AllowConstructionStats;
            base.SetName(LoadPack.StringFormat("Edition des {0}", new object[] { this.ToString() }));
            // Export and the SQL results view are turned off for these editions.
            this.Options &= ~ReportOptions.ExportAllowCreate;
            this.Options &= ~ReportOptions.SQLResults;
            this.Options &= ~ReportOptions.ExportFormulaDef;
            this.Options &= ~ReportOptions.AllowExport;
            string str = this.ConstructSqlQuery(BuildTraitment, RenderCulture);
            BuildTraitment.Stats.CurrentNbMade += (long)1;
            DataSet datas = new DataSet(BuildTraitment, SQLLink, this, RenderCulture);
            BuildTraitment.Stats.CurrentNbMade += (long)1;
            SQLDirectReader instance = new SQLDirectReader(SQLLink, str);
            instance.ContextData = datas;
            instance.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(this.DataReader_DatasTraitment);
            instance.Execute(BuildTraitment, new object[0]);
            BuildTraitment.Stats.ChangeToStep(2, 2);
            BuildTraitment.Stats.CurrentNbMade += (long)1;
            // If the main query returned no rows, the header query is skipped.
            if (this.EntInfos.Count > 0)
            {
                string str2 = this.SpecialRegroupEnt();
                if (str2 == "")
                {
                    str2 = this.GetNoEnt();
                }
                // The header query is split into several queries over the collected keys, each
                // with a WHERE on the grouping expression. GetEntInfos must begin with the select
                // list and contain the FROM clause.
                SQLQuery[] queries = SQLQuery.GetQueriesForWhere("SELECT DISTINCT " + str2 + " AS no, " + this.GetEntInfos() + " WHERE {0}", str2, this.EntInfos.Keys);
                SQLDirectReader reader2 = new SQLDirectReader(SQLLink, queries);
                reader2.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(this.EntDataReader_DatasTraitment);
                reader2.Execute(BuildTraitment, new object[0]);
            }
            // Reloaded on every build. If a currency number appears twice, the first one is kept.
            this._Monnaies.Clear();
            foreach (InfosMonnaie monnaie in InfosMonnaie.CreateFromBase(BuildTraitment, SQLLink))
            {
                if (!this._Monnaies.ContainsKey(monnaie.NoMonnaie))
                {
                    this._Monnaies.Add(monnaie.NoMonnaie, monnaie);
                }
            }
            BuildTraitment.Stats.ChangeToStep(1, 2);
            BuildTraitment.Stats.CurrentNbMade += (long)1;
            return datas;
        }

        /// <summary>
        /// Each row's values go into the data set in SELECT order. Its voucher key, at index 1, is
        /// noted for the header query that follows.
        /// </summary>
        private void DataReader_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            DataSet contextData = (DataSet) Reader.ContextData;
            // This one buffer is reused for every row, so AddData must copy the values.
            object[] values = new object[contextData.NbDataWaited];
            // Cleared here so a rebuild does not carry over vouchers from the last run.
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

        public override VReportFormater CreateDefaultFormater()
        {
            return new PFormatBon(this);
        }

        public override void OnCreateTraitment(ProgressTraitment TraitmentToUpdate)
        {
            TraitmentToUpdate.Title = LoadPack.StringFormat("Edition des {0}", new object[] { this.ToString() });
            TraitmentToUpdate.Stats.AddStep(new ProgressStep(LoadPack.Translate("Chargement des données"), LoadPack.Translate("Téléchargement des informations et construction des bons..."), false));
            TraitmentToUpdate.Stats.AddStep(new ProgressStep(LoadPack.Translate("Informations de bons"), LoadPack.Translate("Les informations complémentaires tels que les frais, les adresses et les noms sont téléchargées depuis serveur"), false));
            TraitmentToUpdate.Stats.AddStep(new ProgressStep(LoadPack.Translate("Mise en forme des données"), LoadPack.Translate("Les données collectées sont triées et mises en forme pour vous être présentées"), false));
        }
        /// <summary>
        /// Column aliases take the table alias as prefix, such as "magcode" for alias "mag". The
        /// formatter expects these names.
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

        protected static string GenerateSQLForSoc(string alias_soc, string alias_pays)
        {
            return (alias_soc + ".nom AS " + alias_soc + "nom, " + alias_soc + ".adresse1 AS " + alias_soc + "adr1, " +
                    alias_soc + ".adresse2 AS " + alias_soc + "adr2, " + alias_soc + ".adresse3 AS " + alias_soc + "adr3, " +
                    alias_soc + ".code_postal AS " + alias_soc + "cp, " + alias_soc + ".ville AS " + alias_soc + "city, " +
                    alias_pays + ".province AS " + alias_soc + "province, " + alias_pays + ".pays AS " + alias_soc + "country, " +
                    alias_soc + ".tel1 AS " + alias_soc + "tel1, " + alias_soc + ".fax AS " + alias_soc + "fax, " +
                    alias_soc + ".siret AS " + alias_soc + "mail");
        }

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
