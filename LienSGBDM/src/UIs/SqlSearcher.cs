/*
 * Turns free-text keywords into SQL LIKE filters, runs them through an SQLReader and shows the
 * hits as highlighted HTML in an embedded browser. Pressing Tab in the box starts DoSearch if the
 * text changed. DoSearch splits the text into quoted phrases and single words, extends each
 * subclass query's WHERE clause and joins the queries with UNION. Search_DatasReady appends list
 * items and Search_TraitmentComplete closes the page and displays it. Those two handlers share a
 * three-slot array on the reader: the HTML builder, the remaining answer count and the
 * row-alternation flag. Clicking a link in the results raises WantToSeeNo instead of navigating.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using MelnoBex;
using MelnoBex.Templates;
using RepGestionSQL;
using System.Text.RegularExpressions;
using DesignProgress;
using TemplateObjet;
using System.Data;

namespace LienSGBDM.UIs
{
    /// <summary>
    /// GetSqlQueries and GetSqlSearchFields return empty arrays by default, so subclasses must
    /// override them to supply the queries and the columns searched.
    /// </summary>
    public class SqlSearcher : VUserControl
    {
        private System.ComponentModel.IContainer components = null;
        private VTextBox vTextBox1;
        private VExplainations vExplainations1;
        private VLabel vLabel1;
        private VWebBrowser webBrowser1;
        private VPanel panel1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the explanation at the top, then the label and keyword box, then a bordered
        /// panel that fills the rest with the browser docked inside. The Tab and Navigating
        /// handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.vTextBox1 = new VTextBox();
            this.vExplainations1 = new VExplainations();
            this.vLabel1 = new VLabel();
            this.webBrowser1 = new VWebBrowser();
            this.panel1 = new VPanel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // vTextBox1
            // 
            this.vTextBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.vTextBox1.ForceColor = false;
            this.vTextBox1.Location = new Point(67, 48);
            this.vTextBox1.Name = "vTextBox1";
            this.vTextBox1.Size = new Size(450, 20);
            this.vTextBox1.TabIndex = 2;
            this.vTextBox1.PressTabKey += new EventHandler<VTextBox.EventArgTab>(this.vTextBox1_PressTabKey);
            // 
            // vExplainations1
            // 
            this.vExplainations1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.vExplainations1.BackColor = Color.Transparent;
            this.vExplainations1.ColorFix = true;
            this.vExplainations1.ForeColor = SystemColors.Highlight;
            this.vExplainations1.Image = null;
            this.vExplainations1.ImageAlign = ContentAlignment.TopLeft;
            this.vExplainations1.Location = new Point(0, 0);
            this.vExplainations1.Name = "vExplainations1";
            this.vExplainations1.Size = new Size(517, 45);
            this.vExplainations1.TabIndex = 0;
            this.vExplainations1.Text = "Entrez votre recherche ci-dessous, tous les mots clés entrés figureront dans les réponses, les groupes de mots clés indissociables sont indiqués avec des guillemets.";
            this.vExplainations1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // vLabel1
            // 
            this.vLabel1.AutoSize = true;
            this.vLabel1.BackColor = Color.Transparent;
            this.vLabel1.ForeColor = SystemColors.WindowText;
            this.vLabel1.Location = new Point(3, 51);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new Size(58, 13);
            this.vLabel1.TabIndex = 1;
            this.vLabel1.Text = "&Mots clés :";
            // 
            // webBrowser1
            // 
            this.webBrowser1.AllowWebBrowserDrop = false;
            this.webBrowser1.Dock = DockStyle.Fill;
            this.webBrowser1.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser1.Location = new Point(0, 0);
            this.webBrowser1.MinimumSize = new Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new Size(513, 166);
            this.webBrowser1.TabIndex = 0;
            this.webBrowser1.WebBrowserShortcutsEnabled = false;
            this.webBrowser1.Navigating += new WebBrowserNavigatingEventHandler(this.webBrowser1_Navigating);
            // 
            // panel1
            // 
            this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panel1.BorderStyle = BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.webBrowser1);
            this.panel1.Location = new Point(0, 74);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(517, 170);
            this.panel1.TabIndex = 3;
            // 
            // SqlSearcher
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.vLabel1);
            this.Controls.Add(this.vExplainations1);
            this.Controls.Add(this.vTextBox1);
            this.Name = "SqlSearcher";
            this.Size = new Size(517, 244);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public SqlSearcher()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Every word must match at least one field; phrases and single words are treated alike.
        /// Example: fields {a, b} and words {x, y} give ((LOWER(a) LIKE '%x%' OR LOWER(b) LIKE
        /// '%x%') AND (LOWER(a) LIKE '%y%' OR LOWER(b) LIKE '%y%')).
        /// </summary>
        private String AddWhere(String[] Fields, Dictionary<string, bool> WordsSearched)
        {
            StringBuilder ReturnOut = new StringBuilder();
            String TmpFields;
            foreach (KeyValuePair<string, bool> KeyValues in WordsSearched)
            {
                TmpFields = "";
                foreach (String Fld in Fields)
                    TmpFields += " OR LOWER(" + Fld + ") LIKE '%" + KeyValues.Key.Replace("'", "''") + "%'";

                // Substring(4) strips the leading " OR ". The check skips the group when no fields
                // were given.
                if (TmpFields.Length > 4)
                    ReturnOut.Append(" AND (" + TmpFields.Substring(4) + ")");
            }

            // Substring(5) strips the leading " AND ". If there are no words or no fields, the
            // result is an empty string.
            if (ReturnOut.Length > 5)
                return "(" + ReturnOut.ToString().Substring(5) + ")";

            return "";
        }

        /// <summary>
        /// Runs once the reader is done. It closes the ul, body and html tags that DoSearch opened
        /// and hands the page to the browser. On error nothing is displayed and ExceptionHandled is
        /// left unchanged.
        /// </summary>
        private void Search_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error == null)
            {
                StringBuilder HTMLOut = (StringBuilder)((object[])((ProgressTraitment)Source).ContextReturnData)[0];

                HTMLOut.AppendLine("</ul>");
                HTMLOut.AppendLine("</body>");
                HTMLOut.AppendLine("</html>");
                webBrowser1.DocumentText = HTMLOut.ToString();
            }
        }

        /// <summary>
        /// Reads the shared state from the ContextReturnData slots and writes the count and flag
        /// back at the end, so a further call continues where this one stopped.
        /// </summary>
        private void Search_DatasReady(SQLReader Reader, SQLReaderResult SqlDataResult)
        {
            StringBuilder HTMLOut = (StringBuilder)((object[])((ProgressTraitment)Reader).ContextReturnData)[0];
            int IAnswer = (int)((object[])((ProgressTraitment)Reader).ContextReturnData)[1];
            bool Theme = (bool)((object[])((ProgressTraitment)Reader).ContextReturnData)[2];

            // Read() is evaluated before the count test, so once IAnswer reaches 0 one more row is
            // read and dropped. With NbMaxAnswer at 2000, at most 2000 items are listed in total.
            while (SqlDataResult.DataReader.Read() && IAnswer > 0)
            {
                IAnswer--;
                // The first row is plain because DoSearch seeds the flag with false. Every second
                // row gets class "t", the background colour from GetCSS.
                if (Theme)
                    HTMLOut.AppendLine("<li class=\"t\">");
                else
                    HTMLOut.AppendLine("<li>");

                Theme = !Theme;

                // ContextData holds the word dictionary set in DoSearch.
                FormatAnswer(HTMLOut, (Dictionary<string, bool>)((ProgressTraitment)Reader).ContextData, SqlDataResult.DataReader);

                HTMLOut.AppendLine("</li>");
            }

            ((object[])((ProgressTraitment)Reader).ContextReturnData)[1] = IAnswer;
            ((object[])((ProgressTraitment)Reader).ContextReturnData)[2] = Theme;
        }

        /// <summary>
        /// Retourne une requête à exécuter, à l'aide d'un AddWhere, si WHERE dans le texte, ou directement
        /// </summary>
        protected virtual RepGestionSQL.SQLSelectQuery[] GetSqlQueries()
        {
            // Each query returned has its WhereClause extended and its Query text joined with
            // UNION, so all of them must yield compatible column lists.
            return new SQLSelectQuery[0];
        }
        /// <summary>
        /// Each field is wrapped in LOWER(...) inside the LIKE tests. An empty array makes AddWhere
        /// return an empty string for that query.
        /// </summary>
        protected virtual String[] GetSqlSearchFields(SQLSelectQuery Query)
        {
            return new string[0];
        }
        /// <summary>
        /// The theme colours come from the current user's settings. The "hl" class is used by
        /// HighLight and "t" is used by Search_DatasReady.
        /// </summary>
        protected virtual void GetCSS(StringBuilder HTMLOut)
        {
            HTMLOut.AppendLine("body { font-family: arial; font-size: 8pt; margin: 0; padding: 0;}");
            HTMLOut.AppendLine("td { font-size: 8pt;}");
            HTMLOut.AppendLine(".hl { background: yellow; }");
            HTMLOut.AppendLine("ul { padding: 0; margin: 0; list-style-type: none; }");
            HTMLOut.AppendLine("p { padding: 0.2; margin: 0; }");
            HTMLOut.AppendLine("li { padding: 1ex 0.5em; margin: 0; }");
            HTMLOut.AppendLine(".t { background: " + utilitaires.Drawsplus.getHTMLColorCode(Parametre.CurrentUser.Params.Theme.ParamsCouleurLigne1) + "; }");
            HTMLOut.AppendLine(".ipt { font-weight: bold; color: " + utilitaires.Drawsplus.getHTMLColorCode(Parametre.CurrentUser.Params.Theme.ParamsCouleurImportant2) + "; }");
            HTMLOut.AppendLine(".vipt { font-weight: bold; color: " + utilitaires.Drawsplus.getHTMLColorCode(Parametre.CurrentUser.Params.Theme.ParamsCouleurImportant3) + "; }");
            HTMLOut.AppendLine(".r { text-align: right; }");
            HTMLOut.AppendLine("a { text-decoration: underline; color: royalblue; }");
            HTMLOut.AppendLine("a:hover { text-decoration: none; color: gray; }");
            HTMLOut.AppendLine(".pb { color: darkgray; padding-left: 1em;}");
        }

        /// <summary>
        /// Example: the columns "abc" and "def" give "abc - def", because Substring(3) drops the
        /// leading " - ". A row with no columns appends nothing.
        /// </summary>
        protected virtual void FormatAnswer(StringBuilder HTMLOut, Dictionary<String, bool> SearchedWords, IDataReader Result)
        {
            String TmpRes = "";
            for (int i = 0; i < Result.FieldCount; i++ )
                TmpRes += " - " + HighLight(SearchedWords, Result.GetString(i));

            if (TmpRes.Length > 0)
                HTMLOut.AppendLine(TmpRes.Substring(3));
        }

        /// <summary>
        /// Builds one case-insensitive alternation of the escaped words, wraps each match in an
        /// "hl" span and HTML-encodes everything else. Because the regex takes the first
        /// alternative that matches, with the words "ab" then "abc" in that order, the text "xABCy"
        /// highlights only "AB".
        /// </summary>
        public String HighLight(Dictionary<String, bool> SearchedWords, string Text)
        {
            List<String> Patterns = new List<string>();
            foreach (String s in SearchedWords.Keys)
                if (!String.IsNullOrEmpty(s))
                    Patterns.Add(Regex.Escape(s));

            // A null text comes back as null, without encoding.
            if (Text == null)
                return Text;

            if (Patterns.Count == 0)
                return System.Net.WebUtility.HtmlEncode(Text);

            StringBuilder Out = new StringBuilder();
            int Last = 0;
            foreach (Match m in Regex.Matches(Text, String.Join("|", Patterns.ToArray()), RegexOptions.IgnoreCase))
            {
                Out.Append(System.Net.WebUtility.HtmlEncode(Text.Substring(Last, m.Index - Last)));
                Out.Append("<span class=\"hl\">").Append(System.Net.WebUtility.HtmlEncode(m.Value)).Append("</span>");
                // Last moves past the match, so the tail appended after the loop starts right
                // after the final hit.
                Last = m.Index + m.Length;
            }
            Out.Append(System.Net.WebUtility.HtmlEncode(Text.Substring(Last)));

            return Out.ToString();
        }

        public void DoSearch(String Text)
        {
            Dictionary<String, bool> WordsSearched = new Dictionary<string, bool>();
            Regex CatchSequence = new Regex("\"(.*?)\"", RegexOptions.Compiled | RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
            String TmpSeqWord;
            // The text is lowercased here to match the LOWER() applied in AddWhere.
            Text = Text.ToLower();

            // The lazy pattern takes the shortest quoted span. Example: "a b" c yields the phrase
            // "a b" (true) and then the word c (false).
            MatchCollection CatchsSeq = CatchSequence.Matches(Text);
            foreach (Match Catch in CatchsSeq)
            {
                TmpSeqWord = Catch.Value;
                if (TmpSeqWord.Length > 2)
                {
                    TmpSeqWord = TmpSeqWord.Substring(1, TmpSeqWord.Length - 2);
                }
                if (!WordsSearched.ContainsKey(TmpSeqWord))
                    WordsSearched.Add(TmpSeqWord, true);

                // The phrase is removed, with all its repeats, so that its words are not added
                // again as single words.
                Text = Text.Replace(Catch.Value, "");
            }

            // Double spaces produce empty pieces, which the length check drops. A duplicate word
            // keeps its first entry.
            String[] WordsSep = Text.Split(' ');
            foreach (String Word in WordsSep)
            {
                String TmpWord = Word.Trim();

                if (TmpWord.Length > 0 && !WordsSearched.ContainsKey(TmpWord))
                    WordsSearched.Add(TmpWord, false);
            }

            String Query = "";

            SQLSelectQuery[] QueriesExec = GetSqlQueries();
            foreach (SQLSelectQuery QryExec in QueriesExec)
            {
                // An existing condition is joined to the keyword filter with AND.
                if (QryExec.WhereClause.Length > 0)
                    QryExec.WhereClause += " AND ";

                QryExec.WhereClause += AddWhere(GetSqlSearchFields(QryExec), WordsSearched);

                if (Query.Length > 0)
                    Query += " UNION ";

                Query += QryExec.Query;
            }

            SQLReader Reader = new SQLReader(Query);
            Reader.Title = LoadResources.LoadPack.Translate("Recherche en cours...");
            Reader.ContextData = WordsSearched;
            Reader.DatasTraitment += new SQLReader.DataTraitmentEventHandler(Search_DatasReady);
            Reader.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(Search_TraitmentComplete);

            StringBuilder HTMLOut = new StringBuilder();
            HTMLOut.AppendLine("<html>");

            HTMLOut.AppendLine("<style>");
            GetCSS(HTMLOut);
            HTMLOut.AppendLine("</style>");

            HTMLOut.AppendLine("<body>");
            HTMLOut.AppendLine("<ul>");

            // Slot 0 is the HTML builder, slot 1 the remaining answers from NbMaxAnswer, and slot
            // 2 the alternation flag. Both handlers index into these slots, so the layout must
            // stay as it is.
            Reader.ContextReturnData = new object[] {HTMLOut, _maxAnswer, false}; 

            Reader.BeginExecute(this.FindForm());
        }

        private void vTextBox1_PressTabKey(object sender, MelnoBex.VTextBox.EventArgTab e)
        {
            // A repeated Tab with unchanged text does not run the search again. _LastSearch is
            // only updated after DoSearch returns.
            if (_LastSearch != vTextBox1.Text)
            {
                DoSearch(vTextBox1.Text);
                _LastSearch = vTextBox1.Text;
            }
        }

        private String _LastSearch = "";

        [Category("Comportement"),
        Description("L'utilisateur a cliquer sur un résultat de recherche qu'il aimerait consulter")]
        public event WantToSeeNoEventHandler WantToSeeNo;
        public delegate void WantToSeeNoEventHandler(SqlSearcher Source, String Url);


        /// <summary>
        /// Setting DocumentText loads about:blank, which is let through. Any other navigation is
        /// cancelled and reported, passing only the path part of the URL.
        /// </summary>
        private void webBrowser1_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            if (e.Url.ToString() != "about:blank")
            {
                e.Cancel = true;
                if (WantToSeeNo != null)
                    WantToSeeNo(this, e.Url.AbsolutePath);
            }
        }

        /// <summary>
        /// The value is read once, when DoSearch starts a search. A value of 0 or below lists no
        /// rows, since the read loop needs a positive count.
        /// </summary>
        private int _maxAnswer = 2000;
        [Category("Comportement"),
        Description("Nombre maximum de réponse affichées")]
        public int NbMaxAnswer
        {
            get { return _maxAnswer; }
            set { _maxAnswer = value; }
        }
    }
}
