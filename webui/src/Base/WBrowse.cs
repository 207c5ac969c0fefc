/*
 * Renders a jqGrid data grid and serves its paged JSON data from SQL. ToHTML writes a table and a
 * pager div whose ids are built from Name, and GenerateJS appends the grid setup that targets
 * those ids to the renderer's init script. OnRequest reads the paging, sort and filter arguments
 * jqGrid sends, runs a count query and a page query built by GetQuery and GetWhere, and serializes
 * a WBrowseResults. The columns in _Cols drive the grid headers, the SELECT list, the GROUP BY and
 * IsKnownField, so they must be added before rendering or requests. Init switches double-click
 * into dialog-selection mode.
 */
using System;
using System.Collections.Generic;
using System.Text;
using web_ui.Controls;
using LoadResources;
using RepCommon;
using RepGestionSQL;
using RepGestionBase;
using web_ui.Misc;
using TemplateObjet;

namespace web_ui.Base
{
    public class WBrowse : WElement
    {
        /// <summary>
        /// Column order is shared by the grid's colNames/colModel and by the SELECT list, where
        /// column j is read from result index j + 1 because index 0 holds SQLRef.
        /// </summary>
        private List<WBrowseColumnHeader> _Cols = new List<WBrowseColumnHeader>();

        /// <summary>
        /// When true and auto-complete mode is off, double-clicking a row does nothing instead of
        /// opening the edit form.
        /// </summary>
        public bool IsSelection = false;
        /// <summary>
        /// Switches the grid to multiselect with ctrl-key selection and a page size of 30 instead
        /// of 10.
        /// </summary>
        public bool MultiSelect = false;

        /// <summary>
        /// Set by Init when the arguments contain select; double-click then stores the row id in
        /// the enclosing dialog and closes it.
        /// </summary>
        private bool _AutoCompleteSelection = false;

        /// <summary>
        /// Key column selected first and used as each row's id; GetQuery throws when it is empty,
        /// and it also leads the GROUP BY list.
        /// </summary>
        public string SQLRef = "";
        /// <summary>
        /// Text placed after FROM in both the count query and the page query.
        /// </summary>
        public string SQLFrom = "";
        /// <summary>
        /// Fixed condition added to both queries; in the page query it is ANDed after any search
        /// rules.
        /// </summary>
        public string SQLFilter = "";
        public string Title = "";

        /// <summary>
        /// Module name resolved through PluginWebMenuEntry for double-click, but passed to loadForm
        /// as is by the Create and Modify buttons.
        /// </summary>
        public string EditForm = "";

        public WBrowse() { }
        public WBrowse(string Title)
        {
            this.Title = Title;
        }

        public void AddColumn(params WBrowseColumnHeader[] Cols)
        {
            _Cols.AddRange(Cols);
        }

        #region Herited
        /// <summary>
        /// Name is embedded in the table, pager and script ids, so this element always asks for an
        /// id.
        /// </summary>
        public override bool _NeedId()
        {
            return true;
        }

        public override void ToHTML(HTMLRenderer HTMLDoc)
        {
            base.ToHTML(HTMLDoc);
            // GenerateJS only appends to InitScript; the ids it targets, liste+Name and
            // pager+Name, are the ones written below.
            GenerateJS(HTMLDoc);
            if (Title != "")
            {
                HTMLDoc.Open("label", "formLabel");
                HTMLDoc.Write(Title);
                HTMLDoc.Close();
            }
            // The table holds one empty row and cell for jqGrid to fill; each Open is paired with
            // a Close in a finally so tags stay balanced.
            HTMLDoc.Open("table", "", "id='liste" + Name + "'");
            try
            {
                HTMLDoc.Open("tr");
                try
                    {
                        HTMLDoc.Open("td");
                        HTMLDoc.Close();
                    }
                    finally
                    {
                        HTMLDoc.Close();
                    }
            }
            finally
            {
                HTMLDoc.Close();
            }
            // Pager container named by the script's pager option and by the navGrid and
            // navButtonAdd calls.
            HTMLDoc.Open("div", "", "id='pager" + Name + "'");
            HTMLDoc.Close();
            
        }

        /// <summary>
        /// Builds the jqGrid setup as JavaScript text; the ids and option values must stay in step
        /// with ToHTML and with the JSON that OnRequest returns.
        /// </summary>
        private void GenerateJS(HTMLRenderer HTMLDoc)
        {
            HTMLDoc.InitScript.Append("$('#liste" + Name + "').jqGrid({altRows: true, autowidth: true,datatype:'json',");
            HTMLDoc.InitScript.Append("cellEdit: false,colNames:[");
            if (_Cols.Count > 0)
            {
                foreach (WBrowseColumnHeader Col in _Cols)
                {
                    HTMLDoc.InitScript.Append("\"" + Col.Text + "\",");
                }
                // Drops the comma after the last name, e.g. "A","B", becomes "A","B".
                HTMLDoc.InitScript.Remove(HTMLDoc.InitScript.Length-1,1);
            }
            else
            {
                // Without columns a fixed six-column layout is emitted, matching the six-cell rows
                // OnRequest builds in that case.
                HTMLDoc.InitScript.Append("'Nom', 'Société de rattachement', 'Téléphone', 'Enseigne', 'Date installation', 'Contrat de maintenance'");
            }
            HTMLDoc.InitScript.Append("],colModel :[");
            if (_Cols.Count > 0)
            {
                foreach (WBrowseColumnHeader Col in _Cols)
                {
                    HTMLDoc.InitScript.Append("{");
                    // Text serves as both header and model name, while index carries SQLField,
                    // which jqGrid sends back as sidx and as search field names, the values
                    // IsKnownField checks.
                    HTMLDoc.InitScript.Append("name:\"" + Col.Text + "\",");
                    HTMLDoc.InitScript.Append("index:\"" + Col.SQLField + "\",");
                    HTMLDoc.InitScript.Append("width:'" + Col.Width + "'");
                    HTMLDoc.InitScript.Append("}");
                    HTMLDoc.InitScript.Append(", ");
                }
                // Removes the two-character ", " after the last model.
                HTMLDoc.InitScript.Remove(HTMLDoc.InitScript.Length - 2, 2);
            }
            else
            {
                HTMLDoc.InitScript.Append("{name:'s.nom', index:'s.nom', width:'150'},{name:'sr.nom', index:'sr.nom', width:'150'},{name:'s.tel', index:'s.tel', width:'120'},{name:'s.enseigne', index:'s.enseigne', width:'95'},{name:'s.date_instalation', index:'s.date_instalation', width:'95'},{name:'s.contrat_maintenance', index:'s.contrat_maintenance', width:'95'}");
            }
            HTMLDoc.InitScript.Append("],height:'auto',mtype: 'GET', pager:'#pager" + Name + "', ");
            HTMLDoc.InitScript.Append("pagerpos:'center',");
            // A module name with no entry leaves EditFormName empty, so double-click then calls
            // loadForm with an empty name.
            PluginWebMenuEntry E = PluginWebMenuEntry.GetEntryByModuleName(EditForm);
            string EditFormName = "";
            if(E != null)
                EditFormName = E.CallEntry.Name;

            string SortCol = "";
            if (_Cols.Count > 0)
                SortCol = _Cols[0].SQLField;
            string URI = "/iw/submit?id=" + Name;
            string DoubleClickActions = "";
            // Auto-complete mode takes precedence over IsSelection; the six parent() calls climb
            // from the grid cell to the element on which dialog is called.
            if (_AutoCompleteSelection)
            {
                DoubleClickActions = "var dia = $(this).parent().parent().parent().parent().parent().parent(); dia.dialog('option', 'val', rowId); dia.dialog('option', 'txt', 'toto'); $(this).parent().parent().parent().parent().parent().parent().dialog('close');";
            }
            else if (!IsSelection)
            {
                DoubleClickActions = "loadForm('" + EditFormName + "', rowId);";
            }
            string CreateRecord = "function() { loadForm('" + EditForm + "'); }";
            string EditRecord = "function() { loadForm('" + EditForm + "', $('#liste" + Name + "').jqGrid().getGridParam('selrow')); }";
            string DeleteRecord = "function() { alert('Supression de ' + $('#liste" + Name + "').jqGrid().getGridParam('selarrrow')); }";
            if (MultiSelect)
            {
                HTMLDoc.InitScript.Append("rowNum:30, multiselect: true, multiboxonly: false, multikey: 'ctrlKey', ");
            }
            else
            {
                HTMLDoc.InitScript.Append("rowNum:10,");
            }
            // rowList lets the user switch to 10, 20, 30 or 50 rows; the chosen value comes back
            // as the rows argument.
            HTMLDoc.InitScript.Append("rowList:[10,20,30,50],sortname:'" + SortCol + "', ");
            HTMLDoc.InitScript.Append("sortorder:'asc',viewrecords: true, ");
            HTMLDoc.InitScript.Append("url:'" + URI + "', ");
            HTMLDoc.InitScript.Append("ondblClickRow: function(rowId, iRow, iCol, e) {" + DoubleClickActions + "}");            
            HTMLDoc.InitScript.Append("});");
            HTMLDoc.InitScript.Append("$('#liste" + Name + "').navGrid('#pager" + Name + "', ");
            // The built-in edit, add and delete buttons are turned off; only search stays, with
            // multiple rules, which produces the filters JSON read in GetWhere.
            HTMLDoc.InitScript.Append("{edit: false, add:false, del:false, searchtext:'Recherche'}, {}, {}, {},{closeOnEscape: true, multipleSearch: true, closeAfterSearch: true });");
            // Create, Modify and Delete are added as custom pager buttons with translated captions
            // and titles.
            HTMLDoc.InitScript.Append("$('#liste" + Name + "').jqGrid('navButtonAdd', '#pager" + Name + "', { caption:'" + LoadPack.Translate("Créer") + "', buttonicon:'ui-icon-plusthick', onClickButton:" + CreateRecord + ", position: 'last', title:'" + LoadPack.Translate("Créer") + "', cursor:'pointer'} );");
            HTMLDoc.InitScript.Append("$('#liste" + Name + "').jqGrid('navButtonAdd', '#pager" + Name + "', { caption:'" + LoadPack.Translate("Modifier") + "', buttonicon:'ui-icon-pencil', onClickButton:" + EditRecord + ", position: 'last', title:'" + LoadPack.Translate("Modifier") + "', cursor:'pointer'} );");
            HTMLDoc.InitScript.Append("$('#liste" + Name + "').jqGrid('navButtonAdd', '#pager" + Name + "', { caption:'" + LoadPack.Translate("Supprimer") + "', buttonicon:'ui-icon-trash', onClickButton:" + DeleteRecord + ", position: 'last', title:'" + LoadPack.Translate("Supprimer") + "', cursor:'pointer'} );");

            // Sizes the grid once now and again on every window resize; the first call passes an
            // object shaped like the event so BrowseResize can read data.name either way.
            HTMLDoc.InitScript.Append("BrowseResize( {data: { name:'" + Name + "'}} );");
            HTMLDoc.InitScript.Append("$(window).bind('resize', {name:'" + Name + "'}, BrowseResize);");
        }

        /// <summary>
        /// The rows check throws an HTTP 404 before anything else; after that any exception is
        /// caught and the response is still written from whatever Res already holds.
        /// </summary>
        public override void OnRequest(Dictionary<string, string> Args, HTMLRenderer HTMLDoc)
        {
            int nbRows;
            if (!Args.ContainsKey("rows") || !int.TryParse(Args["rows"], out nbRows))
            {
                throw new HttpServer.HttpException(404, LoadPack.Translate("Nombre de lignes demandées incorect !"));
            }

            WBrowseResults Res = new WBrowseResults();
            try
            {
                if (_Cols.Count > 0)
                {
                    // The count query applies SQLFilter only; the search filters from the request
                    // are not part of it.
                    string Query1 = "SELECT COUNT(*) FROM " + SQLFrom;
                    if (SQLFilter != "")
                    {
                        Query1 += " WHERE " + SQLFilter;
                    }

                    string Query2 = GetQuery(Args);
                    // UIDs 0 and 1 tell the two result sets apart in the delegate below.
                    SQLQuery s = new SQLQuery(0, Query1);
                    SQLQuery R2 = new SQLQuery(1, Query2); 
                    int totRecords = 0;
                    // HTMLDoc.Contexte is cast to ContexteMetier to reach the connection pool; a
                    // failed cast is absorbed by the catch below.
                    SQLDirectReader R = new SQLDirectReader(((ContexteMetier)HTMLDoc.Contexte).Pool.GetConnection(((ContexteMetier)HTMLDoc.Contexte).ProgressTraitment), new SQLQuery[] { s, R2 });

                    #region Delegué de traitement des données
                    R.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                    {
                        if (SqlDataResult.Query.UID == 0)
                        {
                            if (SqlDataResult.DataReader.Read())
                            {
                                totRecords = SqlDataResult.DataReader.GetInt32(0);
                            }

                            // Total pages rounded up: 45 records at 10 rows gives 4.5, sent as
                            // "5"; when no count row is read totRecords stays 0 and total is "0".
                            Res.total = Math.Ceiling((double)totRecords / nbRows).ToString();
                        }
                        else
                        {
                            List<WBrowseRow> Ret = new List<WBrowseRow>();
                            int i = 0;
                            while (SqlDataResult.DataReader.Read())
                            {
                                WBrowseRow Row = new WBrowseRow();
                                Row.cell = new string[_Cols.Count];
                                // Column 0 is SQLRef, read as a string to become the row id.
                                Row.id = SqlDataResult.DataReader.GetString(0);
                                int j = 0;
                                foreach (WBrowseColumnHeader Col in _Cols)
                                {
                                    // Each value goes through its column's formatText, so
                                    // ColumnCasing decides the cell text.
                                    Row.cell[j] = Col.formatText(SqlDataResult.DataReader.GetValue(j + 1));
                                    j++;
                                }
                                Ret.Add(Row);
                                i++;
                            }
                            // records is the number of rows read for this page.
                            Res.records = Ret.Count.ToString();
                            Res.rows = Ret.ToArray();
                        }
                    };
                    #endregion
                    
                    ((ProgressTraitment)R).Execute(((ContexteMetier)HTMLDoc.Contexte).ProgressTraitment);
                    // page is echoed back from the request; a missing page argument already fails
                    // in GetWhere, which GetQuery calls first.
                    Res.page = Args["page"];
                }
                else
                {
                    // Without columns, ten rows are returned whose id and first cell hold 0 to 9,
                    // with the other five cells left null.
                    Res.records = "10";
                    Res.rows = new WBrowseRow[10];
                    Res.total = "10";
                    for (int i = 0; i < 10; i++)
                    {
                        Res.rows[i] = new WBrowseRow();
                        Res.rows[i].id = i.ToString();
                        Res.rows[i].cell = new string[6];
                        Res.rows[i].cell[0] = i.ToString();
                    }
                }
            }
            catch { }
            // Serialized property names are the lowercase ones jqGrid reads: total, page, records
            // and rows with id and cell.
            System.Web.Script.Serialization.JavaScriptSerializer serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            HTMLDoc.Write(serializer.Serialize(Res));
        }

        /// <summary>
        /// Any value for select turns on auto-complete selection; nothing here turns it off again.
        /// </summary>
        public override void Init(Dictionary<string, string> Args)
        {
            if (Args.ContainsKey("select"))
            {
                _AutoCompleteSelection = true;
            }
        }

        /// <summary>
        /// Exact, case-sensitive comparison against SQLRef and each SQLField; sort columns and
        /// filter fields that fail are ignored.
        /// </summary>
        private bool IsKnownField(string Field)
        {
            if (Field == SQLRef)
                return true;
            foreach (WBrowseColumnHeader Col in _Cols)
            {
                if (Col.SQLField == Field)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Builds everything after FROM in order: WHERE from search rules and SQLFilter, optional
        /// GROUP BY, ORDER BY, then LIMIT and OFFSET.
        /// </summary>
        private string GetWhere(Dictionary<string, string> Args, bool NeedGroupBy)
        {
            StringBuilder Where = new StringBuilder();
            if (Args.ContainsKey("filters") && Args["filters"] != "")
            {
                System.Web.Script.Serialization.JavaScriptSerializer serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
                WBrowseSearchFilters Filter = serializer.Deserialize<WBrowseSearchFilters>(Args["filters"]);
                // Any groupOp other than OR, in any letter case, joins rules with AND.
                string Op = string.Equals(Filter.groupOp, "OR", StringComparison.OrdinalIgnoreCase) ? " OR " : " AND ";
                foreach (WBrowseSearchFilter Rule in Filter.rules)
                {
                    // Rules on unknown fields are skipped before the joining operator is added.
                    if (!IsKnownField(StringSQL.AddSlash(Rule.field)))
                        continue;
                    if (Where.Length > 0)
                        Where.Append(Op);
                    string SQLField = StringSQL.AddSlash(Rule.field);
                    string Data = StringSQL.AddSlash(Rule.data);
                    // Example: field s.nom, op bw, data Du gives s.nom ILIKE 'Du%'; in and cn
                    // build the same pattern, as do ni and nc.
                    switch (Rule.op)
                    {
                        case "eq": //equal
                            Where.Append(SQLField + " = '" + Data + "'");
                            break;
                        case "ne": //not equal
                            Where.Append(SQLField + " != '" + Data + "'");
                            break;
                        case "lt": //lowe then
                            Where.Append(SQLField + " < '" + Data + "'");
                            break;
                        case "le": //lower or equal
                            Where.Append(SQLField + " <= '" + Data + "'");
                            break;
                        case "gt": //greater then
                            Where.Append(SQLField + " > '" + Data + "'");
                            break;
                        case "ge": //greater or equal
                            Where.Append(SQLField + " >= '" + Data + "'");
                            break;
                        case "bw": //begin with
                            Where.Append(SQLField + " ILIKE '" + Data + "%'");
                            break;
                        case "bn": //begin not with
                            Where.Append(SQLField + " NOT ILIKE '" + Data + "%'");
                            break;
                        case "in": //in
                            Where.Append(SQLField + " ILIKE '%" + Data + "%'");
                            break;
                        case "ni": //not in
                            Where.Append(SQLField + " NOT ILIKE '%" + Data + "%'");
                            break;
                        case "ew": //end with
                            Where.Append(SQLField + " ILIKE '%" + Data + "'");
                            break;
                        case "en": //not end with
                            Where.Append(SQLField + " NOT ILIKE '%" + Data + "'");
                            break;
                        case "cn": //contains
                            Where.Append(SQLField + " ILIKE '%" + Data + "%'");
                            break;
                        case "nc": // not contains
                            Where.Append(SQLField + " NOT ILIKE '%" + Data + "%'");
                            break;
                    }
                }
            }
            if (SQLFilter != "")
            {
                // SQLFilter comes last, joined with AND only when rules were written before it.
                Where.Append((Where.Length > 0 ? " AND " : "") + SQLFilter + " ");
            }
            // WHERE is prefixed only once there is content, so no rules and no SQLFilter yield no
            // WHERE clause.
            if (Where.Length > 0)
                Where.Insert(0, " WHERE ");

            if (NeedGroupBy)
            {
                // Groups by SQLRef and every non-aggregate column, trimming the last ", "; SQLRef
                // id with columns nom and an aggregate gives GROUP BY id, nom.
                Where.Append(" GROUP BY " + SQLRef + ", ");
                foreach (WBrowseColumnHeader Col in _Cols)
                {
                    if (!Col.IsAgregate)
                        Where.Append(Col.SQLField + ", ");
                }
                Where.Remove(Where.Length - 2, 2);
            }

            // The sort column must be a known field and sord exactly asc or desc, otherwise no
            // ORDER BY is added; a missing sidx or sord key throws.
            string sortBy = StringSQL.AddSlash(Args["sidx"]);
            if (IsKnownField(sortBy))
            {
                if (Args["sord"] == "asc")
                {
                    Where.Append(" ORDER BY " + sortBy + " ASC ");
                }
                else if (Args["sord"] == "desc")
                {
                    Where.Append(" ORDER BY " + sortBy + " DESC ");
                }
            }

            // Offset for one-based pages: page 3 with 10 rows skips 20 rows; a non-numeric page or
            // rows throws FormatException.
            int offset = (int.Parse(Args["page"]) - 1) * int.Parse(Args["rows"]);
            Where.Append(" LIMIT " + StringSQL.AddSlash(Args["rows"]) + " OFFSET " + offset.ToString());

            return Where.ToString();
        }

        /// <summary>
        /// Builds SELECT SQLRef, then each SQLField in _Cols order, FROM SQLFrom, then GetWhere;
        /// SQLRef id with columns nom and tel gives SELECT id, nom, tel FROM followed by SQLFrom.
        /// </summary>
        private string GetQuery(Dictionary<string, string> Args)
        {
            if (SQLRef == "")
                throw new InvalidOperationException(LoadPack.Translate("Le champ de référence de la grille de données n'est pas défini !"));
            StringBuilder Query = new StringBuilder();
            bool NeedGroupBy = false;
            foreach (WBrowseColumnHeader Col in _Cols)
            {
                if (Query.Length > 0)
                {
                    Query.Append(", ");
                }
                else
                {
                    // The first column also emits SELECT and SQLRef; OnRequest calls this only
                    // when columns exist, so the SELECT is always written there.
                    Query.Append("SELECT " + SQLRef + ", ");
                }

                Query.Append(Col.SQLField);

                // A single aggregate column turns on GROUP BY for the whole query.
                if (Col.IsAgregate)
                    NeedGroupBy = true;
            }
            Query.Append(" FROM " + SQLFrom);
            Query.Append(GetWhere(Args, NeedGroupBy));
            return Query.ToString();
        }
        #endregion

    }

    /// <summary>
    /// Response for one grid page: total is the page count, records the rows on this page, page
    /// echoed from the request.
    /// </summary>
    [Serializable]
    public class WBrowseResults
    {
        public string total { get; set; }
        public string records { get; set; }
        public string page { get; set; }
        public WBrowseRow[] rows { get; set; }

    }

    [Serializable]
    public class WBrowseRow
    {
        public string id { get; set; }
        public string[] cell { get; set; }
    }

    /// <summary>
    /// Deserialized from the filters argument; GetWhere reads groupOp and rules.
    /// </summary>
    [Serializable]
    public class WBrowseSearchFilters
    {
        public string groupOp { get; set; }
        public WBrowseSearchFilter[] rules { get; set; }

        public string searchField { get; set; }
        public string searchString { get; set; }
        public string searchOp { get; set; }
    }

    [Serializable]
    public class WBrowseSearchFilter
    {
        string _field;
        /// <summary>
        /// Setters run AddSlash as values are deserialized, so field and data hold the escaped
        /// text.
        /// </summary>
        public string field { get { return _field; } set { _field = StringSQL.AddSlash(value); } }
        public string op { get; set; }
        string _data;
        public string data { get { return _data; } set { _data = StringSQL.AddSlash(value); } }
    }
}
