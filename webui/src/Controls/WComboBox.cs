/*
 * Renders a select bound to a database table as a jQuery combobox with autocomplete, and answers
 * the autocomplete's requests with JSON rows. Rendering writes one preselected option, whose text
 * is read from the table for the current Id. It also writes init script and, when there are
 * dependent boxes or an OnSelect action, a selection handler. AddRequirement links two boxes both
 * ways, so the required box's handler resets each dependent box and passes its chosen id as a
 * "no"+Name parameter. OnRequest turns that parameter into a WHERE condition. Multi-selection and
 * dependencies are rejected together.
 */
using System;
using System.Collections.Generic;
using System.Text;
using web_ui.Base;
using web_ui.Containers;
using LoadResources;
using RepGestionSQL;
using RepGestionBase;
using RepCommon;
using TemplateObjet.API;

namespace web_ui.Controls
{
    public class WComboBox : WFormElement
    {
        /// <summary>
        /// Id holds the selected key, as set by SetValue. Value holds the display text that
        /// GetTextForID last read for that key.
        /// </summary>
        public string Id = "";
        public bool CreationAutorisee = false;
        public string Value = "";
        /// <summary>
        /// _Childs lists the boxes that depend on this one, and _Required lists the boxes this one
        /// depends on. AddRequirement and AddComplexRequirement fill both lists.
        /// </summary>
        private List<WComboBox> _Childs = new List<WComboBox>();
        private List<WComboBoxDepArgs> _Required = new List<WComboBoxDepArgs>();

        public WAction OnSelect;

        /// <summary>
        /// Table à lire
        /// </summary>
        public string Table = "";
        /// <summary>
        /// Liste de nom de champs pour la recherche
        /// </summary>
        public string SQLFields { get { return _SQLFields; } set {
            // _FieldCount is the number of comma-separated names and is used as the number of
            // display columns read after the key. For example, "nom,prenom" gives 2, so columns 1
            // and 2 are joined with a space. Until this setter runs, _FieldCount stays 0 and no
            // display text is read.
            string[] w = value.Split(',');
            _FieldCount = w.Length;
            _SQLFields = value;
        } }
        string _SQLFields = "";

        /// <summary>
        /// Champ de l'ID de la table
        /// </summary>
        public string RefSQL = "";
        /// <summary>
        /// Nom du fichier (C# formulaire IW) à appeler pour editer ou créer un nouveau champ
        /// </summary>
        public string EditForm = "";

        /// <summary>
        /// Filtre supplémentaire de la table
        /// </summary>
        public string SQLFilter = "";

        /// <summary>
        /// Selection multiple ?
        /// </summary>
        public bool MultiSelect { get { return _MultiSelect; } set {
            // Switching multiselect on fails only when other boxes already depend on this one.
            // Switching it off always succeeds.
            if(value)
            {
                if (_Childs.Count > 0)
                    throw new InvalidOperationException("Les WComboBox ne gèrent pas la multiselection et les dépendances en même temps !");
                _MultiSelect = value;
            }
            else
                _MultiSelect = value;
        } }
        bool _MultiSelect = false;


        int _FieldCount = 0;

        public WComboBox()
        {
        }

        public WComboBox(string Label)
            : base(Label)
        {
        }

        /// <summary>
        /// Créé un WComboBox qui filtre une table
        /// </summary>
        /// <param name="Label">Label du champ</param>
        /// <param name="Table">Table SQL à filtrer</param>
        /// <param name="RefField">Champ retour ID</param>
        /// <param name="LibField">Champ à filtrer</param>
        public WComboBox(string Label, string Table, string RefField, string LibField)
            : base(Label)
        {
            this.Label = Label;
            this.Table = Table;
            this.RefSQL = RefField;
            // Assigning through the SQLFields property, not _SQLFields, keeps _FieldCount in step.
            this.SQLFields = LibField;
        }

        /// <summary>
        /// Créé un WComboBox qui filtre une table
        /// </summary>
        /// <param name="Label">Label du champ</param>
        /// <param name="Table">Table SQL à filtrer</param>
        /// <param name="RefField">Champ retour ID</param>
        /// <param name="LibField">Champ à filtrer</param>
        /// <param name="EditForm">Nom du fichier (C#) à apeller pour editer un nouveau champ</param>
        public WComboBox(string Label, string Table, string RefField, string LibField, string EditForm)
            : base(Label)
        {
            this.Label = Label;
            this.Table = Table;
            this.RefSQL = RefField;
            this.SQLFields = LibField;
            this.EditForm = EditForm;
        }

        public override void SetValue(string Value)
        {
            // Only the key is stored here. The display text is looked up from the table at render
            // time.
            this.Id = Value;
        }

        protected override void _ToHTML(HTMLRenderer HTMLDoc)
        {
            // The enclosing form's Name prefixes every jQuery selector below, so boxes with the
            // same Name in different forms do not collide.
            WForm HTMLForm = HTMLDoc.CurrentForm;

            String ReqReq = "";

            // The autocomplete starts disabled if any required box has an empty Value; one empty
            // box is enough, hence the break. That Value is filled by the required box's own
            // GetTextForID, so it stays empty unless that box has already rendered a non-empty Id
            // or Value was set directly.
            foreach (WComboBoxDepArgs itm in _Required)
            {
                if (itm.Required.Value == "")
                {
                    ReqReq += "disabled: true";
                    break;
                }
            }

            string selected = "";
            // A selection handler is wired only when something reacts to a selection. Its name is
            // "f" + form name + box name, so form "F1" and box "cbClient" give fF1cbClient.
            if ((_Childs.Count > 0) || (OnSelect != null)) selected = "selected: f" + HTMLForm.Name + Name + ",";

            StringBuilder libReq = new StringBuilder();
            // libReq is the required boxes' labels joined with ", ". It is passed to the combobox
            // plugin as a JSON string.
            if (_Required.Count > 0)
                foreach (WComboBoxDepArgs r in _Required)
                {
                    if (libReq.Length > 0) libReq.Append(", ");
                    libReq.Append(r.Required.Label);
            }

            // With one empty required box, ReqReq ends up as "disabled: true, multiselect:
            // false,creation: false", which is the body of the autocomplete options object.
            if (ReqReq != "") ReqReq += ", ";

            if (_MultiSelect) ReqReq += "multiselect: true,";
            else ReqReq += "multiselect: false,";

            if (CreationAutorisee)
                ReqReq += "creation: true";
            else
                ReqReq += "creation: false";



            HTMLDoc.InitScript.Append("$('#" + HTMLForm.Name + " #" + Name + "').combobox({" + selected + " 'libReq' : " + new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(libReq.ToString()) + ", 'form': '" + EditForm + "'});");
            HTMLDoc.InitScript.Append("$('#" + HTMLForm.Name + " #" + Name + "').autocomplete({" + ReqReq + "});");

            if (selected != "")
            {
                // The handler keeps id at -1 unless an item with id >= 0 was chosen. OnSelect's
                // script is emitted inside that branch, where ui.item is available (see
                // JSSelectedValue and JSSelectedText).
                HTMLDoc.Script.Append("function f" + HTMLForm.Name + Name + "(event, ui){");
                HTMLDoc.Script.Append("var id = -1; ");
                HTMLDoc.Script.Append("if (ui.item){");
                HTMLDoc.Script.Append("if (ui.item.id >= 0) {");
                
                if(OnSelect != null)
                    OnSelect.GenerateScript(HTMLDoc);

                HTMLDoc.Script.Append("id = ui.item.id;");
                HTMLDoc.Script.Append("}}");

                HTMLDoc.Script.Append("var disable = false;");
                HTMLDoc.Script.Append("if (id==-1) {disable = true;}");

                // Each child is cleared and disabled when no valid id was chosen. Its extraParam
                // is set to "no"+this box's Name=id, which comes back as that key in the child's
                // OnRequest Args.
                foreach (WComboBox itm in _Childs)
                {
                    itm.CheckID(HTMLDoc);
                    HTMLDoc.Script.Append("$('#" + HTMLForm.Name + " #" + itm.Name + "').combobox('clear');");
                    HTMLDoc.Script.Append("$('#" + HTMLForm.Name + " #" + itm.Name + "').autocomplete('option', 'disabled', disable);");
                    HTMLDoc.Script.Append("$('#" + HTMLForm.Name + " #" + itm.Name + "').autocomplete('option', 'extraParam', 'no" + Name + "=' + id);");
                }

                HTMLDoc.Script.Append("}");
            }

            HTMLDoc.Open("select", "", _GetIdString(), "name='" + Table + "'");
            try
            {
                // The only option rendered is the current selection: the HTML-encoded Id as its
                // value, and empty text when Id is empty. The list entries themselves come from
                // OnRequest.
                HTMLDoc.Open("option", "", "selected='selected'", "value='" + System.Net.WebUtility.HtmlEncode(Id) + "'");
                try
                {
                    if (Id != "")
                        HTMLDoc.WriteInLine(GetTextForID(HTMLDoc, Id));
                }
                finally { HTMLDoc.CloseInLine(); }
            }
            finally { HTMLDoc.Close(); }

            // Width is truncated to whole em. It is applied to the element that follows the
            // select, not to the select itself.
            HTMLDoc.InitScript.AppendLine("$('#" + HTMLForm.Name + " #" + Name + "').next().css('width', '" + ((int)Width).ToString() + "em');");
        }

        private string GetTextForID(HTMLRenderer HTMLDoc, string No)
        {
            string text = "";
            // The key column RefSQL comes first, so the display columns are 1 to _FieldCount. Only
            // the first row read is used.
            string query = "SELECT " + RefSQL + ", " + _SQLFields + " FROM " + Table + " WHERE " + RefSQL + " = '" + StringSQL.AddSlash(No) + "'";

            // text is returned right after Execute, so the result relies on Execute running the
            // DatasTraitment delegate before it returns.
            SQLDirectReader sreader = new SQLDirectReader(((ContexteMetier)HTMLDoc.Contexte).Pool.GetConnection(((ContexteMetier)HTMLDoc.Contexte).ProgressTraitment), query);
            sreader.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
                if (SqlDataResult.DataReader.Read())
                    for (int i = 1; i <= _FieldCount; i++)
                    {
                        if (text != "") text += " ";
                        text += SqlDataResult.DataReader[i].ToString().Style();
                    }
            };
            sreader.Execute(((ContexteMetier)HTMLDoc.Contexte).ProgressTraitment);

            // The text is also kept in Value, which dependent boxes check in _ToHTML.
            Value = text;
            return text;
        }

        /// <summary>
        /// Ajoute une comboBox dont la valeur est requise (son remplissage est dependant)
        /// </summary>
        /// <param name="Required">La combobox requise</param>
        /// <exception cref="InvalidOperationException">WComboBox ne gerent pas le multiselection ET les dependances</exception>
        public void AddRequirement(WComboBox Required)
        {
            if (_MultiSelect)
                throw new InvalidOperationException("Les WComboBox ne gèrent pas la multiselection et les dépendances en même temps !");

            // The required box records this one as a child, so its selection handler clears this
            // box and passes the chosen id to it.
            _Required.Add(new WComboBoxDepArgs(Required));
            Required._Childs.Add(this);
        }

        /// <summary>
        /// SQLJoin is appended as written after FROM. TableWhereToLook replaces Table as the
        /// qualifier of the required box's RefSQL in the condition.
        /// </summary>
        public void AddComplexRequirement(WComboBox Required, string TableWhereToLook, string SQLJoin)
        {
            if (_MultiSelect)
                throw new InvalidOperationException("Les WComboBox ne gèrent pas la multiselection et les dépendances en même temps !");

            _Required.Add(new WComboBoxDepArgs(Required, TableWhereToLook, SQLJoin));
            Required._Childs.Add(this);
        }

        public override void OnRequest(Dictionary<string, string> Args, HTMLRenderer HTMLDoc)
        {
            // RefSQL, Table and SQLFields are all needed to build the query.
            if ((RefSQL == "") || (Table == "") || (_SQLFields == ""))
                throw new ArgumentException(LoadPack.Translate("Le controle n'est pas paramétré correctement !"));

            //Construct select
            StringBuilder query = new StringBuilder();
            query.Append("SELECT " + RefSQL + ", " + _SQLFields);
            query.Append(" FROM " + Table + " ");
            // A join clause is added for every requirement, even when that requirement's parameter
            // is absent from Args.
            foreach (WComboBoxDepArgs i in _Required)
                query.Append(" " + i.SQLJoin + " ");

            StringBuilder joins = new StringBuilder();
            if (_Required.Count > 0)
                foreach (WComboBoxDepArgs i in _Required)
                    if (Args.ContainsKey("no" + i.Required.Name))
                    {
                        if (joins.Length > 0) joins.Append(" AND ");
                        if(i.TableWhereToLook == "")
                            joins.Append(Table + "." + i.Required.RefSQL + " = '" + StringSQL.AddSlash(Args["no" + i.Required.Name]) + "'");
                        else
                            joins.Append(i.TableWhereToLook + "." + i.Required.RefSQL + " = '" + StringSQL.AddSlash(Args["no" + i.Required.Name]) + "'");
                    }

            // SQLFilter is appended as written and joined with AND to the dependency conditions.
            if (SQLFilter != "")
            {
                if (joins.Length > 0) joins.Append(" AND ");
                joins.Append(SQLFilter + " ");
            }

            if (joins.Length > 0) query.Append(" WHERE " + joins.ToString());

            // The typed term is a case-insensitive prefix match (PostgreSQL ILIKE) on each search
            // field, with the fields joined by OR. For example, fields "nom,prenom" and term "du"
            // give (nom ILIKE 'du%' OR prenom ILIKE 'du%'). Spaces around the commas stay part of
            // the field names.
            if (Args.ContainsKey("term") && (Args["term"] != ""))
            {
                if (joins.Length > 0) query.Append(" AND (");
                else query.Append(" WHERE (");

                string[] argss = _SQLFields.Split(',');
                bool first = true;
                foreach (string i in argss)
                {
                    if (first == false) query.Append(" OR ");
                    first = false;
                    query.Append(StringSQL.AddSlash(i) + " ILIKE '" + StringSQL.AddSlash(Args["term"]) + "%' ");
                }
                query.Append(") ");
            }

            // Rows are ordered by the search fields and capped at 200, so the client sees only the
            // first 200 matches.
            query.Append(" ORDER BY " + _SQLFields);
            query.Append(" LIMIT 200");

            //Execute query
            List<WComboBoxResult> rows = new List<WComboBoxResult>();

            //Query result
            SQLDirectReader sreader = new SQLDirectReader(((ContexteMetier)HTMLDoc.Contexte).Pool.GetConnection(((ContexteMetier)HTMLDoc.Contexte).ProgressTraitment), query.ToString());
            sreader.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
            {
                while (SqlDataResult.DataReader.Read())
                {
                    StringBuilder text = new StringBuilder();
                    for (int i = 1; i <= _FieldCount; i++)
                    {
                        // A space goes before a value only once text is non-empty. Empty leading
                        // columns add no separator.
                        if (text.ToString() != "") text.Append(" ");
                        text.Append(SqlDataResult.DataReader[i].ToString().Style());
                    }

                    // ID is column 0, the RefSQL key. Text is the display columns joined with
                    // spaces.
                    rows.Add(new WComboBoxResult() { ID = SqlDataResult.DataReader[0].ToString(), Text = text.ToString() });
                }
            };
            sreader.Execute(((ContexteMetier)HTMLDoc.Contexte).ProgressTraitment);

            System.Web.Script.Serialization.JavaScriptSerializer json = new System.Web.Script.Serialization.JavaScriptSerializer();
            // The rows are written as a JSON array, for example [{"ID":"3","Text":"Dupont Jean"}].
            HTMLDoc.Write(json.Serialize(rows));
        }

        /// <summary>
        /// Script expressions meant for OnSelect actions. They are valid only inside the generated
        /// handler, where ui.item is set.
        /// </summary>
        public const string JSSelectedValue = "ui.item.id";
        public const string JSSelectedText = "ui.item.label";
    }

    /// <summary>
    /// One dependency: the box whose selection filters the dependent box. TableWhereToLook and
    /// SQLJoin default to empty, which means no join and Table as the qualifier.
    /// </summary>
    public class WComboBoxDepArgs
    {
        public WComboBox Required;
        public string TableWhereToLook = "";
        public string SQLJoin = "";

        public WComboBoxDepArgs(WComboBox Required)
        {
            this.Required = Required;
        }

        public WComboBoxDepArgs(WComboBox Required, string TableWhereToLook, string SQLJoin)
        {
            this.Required = Required;
            this.TableWhereToLook = TableWhereToLook;
            this.SQLJoin = SQLJoin;
        }
    }

    /// <summary>
    /// Shape of each row serialized for the client autocomplete.
    /// </summary>
    public class WComboBoxResult
    {
        public string ID { get; set; }
        public string Text { get; set; }
    }
}
