/*
 * Shows a QueryPlanDebugger as a tree of its messages, displays the selected message in the side
 * text box with its SQL split over several lines, and copies the whole plan's string form to the
 * clipboard. The Explainations setter fills both the tree and the copied text at once.
 */
using System;
using System.Windows.Forms;
using ManagedReports.QueryComputer;
using PlugIns.Addons;

namespace MReportDesigner
{
    public partial class ExplainWindow : ObnoTor.VForm
    {
        public ExplainWindow()
        {
            InitializeComponent();
        }

        private string _LinearForm = "";
        /// <summary>
        /// Replaces the whole tree. Null leaves it empty and makes the copy button empty the
        /// clipboard.
        /// </summary>
        public QueryPlanDebugger Explainations
        {
            set
            {
                this.treeView1.Nodes.Clear();
                if (value != null)
                    this.Parse(this.treeView1.Nodes, value);

                // The copy button uses the plan's own ToString form, not the node texts, so it is
                // stored here separately from the tree.
                this._LinearForm = value != null ? value.ToString() : "";
            }
        }

        /// <summary>
        /// Works depth-first: each message becomes a node in the given collection, and its inner
        /// infos recurse into that node's children, so the tree follows the plan's nesting.
        /// </summary>
        void Parse(TreeNodeCollection Collection, QueryPlanDebugger  Explainations)
        {
            TreeNode Child = new TreeNode(Explainations.Msg);
            Collection.Add(Child);
            if (Explainations.HaveInners == true)
            {
                foreach (var qp in Explainations.InnerInfos)
                {
                    Parse(Child.Nodes, qp);
                }
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this._LinearForm))
                Clipboard.Clear();
            else
                Clipboard.SetText(this._LinearForm);
            this.Close();
        }

        private string FormatQuery(string Text)
        {
            // Only the first "SELECT" splits the text, and the match is case-sensitive; every
            // FROM, LEFT JOIN and WHERE after it starts a new line. For example, "Step: SELECT a
            // FROM t WHERE x" becomes "Step: ", then "---", a blank line, "SELECT a ", "FROM t "
            // and "WHERE x".
            int ndx = Text.IndexOf("SELECT");
            if (ndx >= 0)
            {
                return Text.Substring(0, ndx) + "\n---\n\n" + Text.Substring(ndx)
                    .Replace("FROM", "\nFROM")
                    .Replace("LEFT JOIN", "\nLEFT JOIN")
                    .Replace("WHERE", "\nWHERE");
            }
            return Text;
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node == null)
            {
                this.vTextBoxInfos.Text = "";
                return;
            }
            this.vTextBoxInfos.Lines = TemplateObjet.API.FormatString.TransformIntoLines(this.FormatQuery(e.Node.Text));
        }

    }
}
