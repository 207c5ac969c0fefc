/*
 * Shows a database schema description (InfoTables) as a tree in a one-column list and lets the
 * user ask for the shortest join path between two named tables. The constructor runs the designer
 * setup, fills the tree once from the given InfoTables through LectureShema, and then sets the
 * Calculer button state through EDCalcul. Nothing later rebuilds the tree. Each edit in either
 * table box runs EDCalcul again. Calculer reads both trimmed names and asks the connection list's
 * schema for its shortest left joins. The answer, or a fallback message, is shown in a message
 * box. Fields inside keys, indexes and relations are stored as integer positions into a table's
 * Champs list, and they are turned into names while the tree is built.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ObnoTor;
using Listes;
using LoadResources;
using LienSGBDM;
using logger;
using Parametrage;
using RepClient;
using RepCommon;
using RepGestionBase;
using MelnoBex;

namespace Rensaren.Utilitaires
{
    /// <summary>
    /// Read-only window that shows a database schema as a tree and computes the shortest chain of
    /// joins between two tables.
    /// </summary>
    public class FormBaseInfo : VForm
    {
        private IContainer components;

        #region "Private composants"

        /// <summary>
        /// Tree control with one "Schéma" column, which is also its TreeColumn; LectureShema fills
        /// it during construction.
        /// </summary>
        private Listes.BListView bListView1;
        private MelnoBex.Templates.VButtonTemplate vButtonTemplate1;
        private Listes.BColumnHeader bColumnHeader1;
        private MelnoBex.VGroupBox vGroupBox1;
        /// <summary>
        /// Calculer button; only EDCalcul writes its Enabled state, and its click runs the
        /// join-path search.
        /// </summary>
        private MelnoBex.VButton vButton1;
        /// <summary>
        /// Arrival table name, next to the "Table d'arrivée" label; it is passed as the second
        /// argument of GetShortestLeftJoins.
        /// </summary>
        private MelnoBex.VTextBox vTextBox2;
        /// <summary>
        /// Start table name, next to the "Table de départ" label; it is passed as the first
        /// argument of GetShortestLeftJoins.
        /// </summary>
        private MelnoBex.VTextBox vTextBox1;
        private MelnoBex.VLabel vLabel2;
        private MelnoBex.VLabel vLabel1;
        #endregion

        #region WINDOWS HELPER

        /// <summary>
        /// Defaults to the schema of the current connection list.
        /// </summary>
        public FormBaseInfo()
            : this(SGBDM.ListeConnexions.BaseSchema)
        {
        }

        /// <summary>
        /// The tree shows the infoTables passed here, but the path search in vButton1_Click uses
        /// the connection list's schema, so the two can differ.
        /// </summary>
        public FormBaseInfo(InfoTables infoTables)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // This must run after InitializeComponent because it fills bListView1.
            LectureShema(infoTables);
            // This must run after InitializeComponent because it reads the text boxes, and it
            // leaves Calculer disabled until both tables are entered.
            EDCalcul();
        }

        /// <summary>
        /// Close handler for the Fermer button.
        /// </summary>
        private void vButtonTemplate1_Click(object sender, EventArgs e)
        {
            // The same button is the AcceptButton and CancelButton and has DialogResult Cancel, so
            // Enter and Escape also close the window.
            Close();
        }


        /// <summary>
        /// Builds the tree "Base" &gt; table &gt; type, Champs, primary key, then Index, Relation
        /// Montante and Relation Descendante nodes, each added only when non-empty.
        /// </summary>
        private void LectureShema(InfoTables infoTables)
        {
            // Root node; every table node is added under it.
            BListViewItem it2 = new BListViewItem("Base");

            bListView1.Items.AddTree(it2, null);

            // Table nodes appear in the order in which InfoTables enumerates them.
            foreach (InfoTable infoTable in infoTables)
            {
                BListViewItem it3 = new BListViewItem(infoTable.Table);

                bListView1.Items.AddTree(it3, it2, false);
                // The first child of each table node is its TypeTable as text.
                bListView1.Items.AddTree(new BListViewItem(infoTable.TypeTable.ToString()), it3);

                BListViewItem it1 = new BListViewItem("Champs");

                bListView1.Items.AddTree(it1, it3);

                // Writes one line per field, in Champs order; for example, a field Code with
                // NotNull true and Taille 10 ends in "'10.00')) NoNull = True" under a culture
                // that uses a dot as the decimal separator.
                foreach (DescriptionChamp dc in infoTable.Champs)
                {
                    // Arguments are passed in a different order from how they appear: {3} is
                    // Taille, shown with the n2 format (two decimals), before {2}, NotNull.
                    bListView1.Items.AddTree(new BListViewItem(string.Format("{0} ({1} '{3:n2}')) NoNull = {2}", dc.Nom, dc.TypeChamp, dc.NotNull, dc.Taille)), it1);
                }

                // The primary key node is always added, even when its Index is empty, and the
                // key's fields become its children.
                BListViewItem itcp = new BListViewItem(string.Format("Clé Primaire : {0} Unique = {1}", infoTable.ClePrimaire.Cle, infoTable.ClePrimaire.Unique));

                bListView1.Items.AddTree(itcp, it3);

                // Each entry is read with no end-marker check; for example, Index {0, 2} lists
                // Champs[0] and then Champs[2] under the key node.
                for (int i = 0; i < infoTable.ClePrimaire.Index.Length; i++)
                {
                    // Primary key Index entries are positions into this table's Champs.
                    bListView1.Items.AddTree(new BListViewItem(string.Format("{0} ({1}) NoNull = {2}",
                        infoTable.Champs[infoTable.ClePrimaire.Index[i]].Nom,
                        infoTable.Champs[infoTable.ClePrimaire.Index[i]].TypeChamp,
                        infoTable.Champs[infoTable.ClePrimaire.Index[i]].NotNull)), itcp);
                }

                // The Index node is created only when the table has at least one index.
                if (infoTable.Index.Count > 0)
                {
                    BListViewItem itIdx = new BListViewItem("Index");

                    bListView1.Items.AddTree(itIdx, it3);

                    if (infoTable.Index != null)
                    {
                        // Each index becomes a node showing its Cle and Unique flag, with its
                        // fields as children.
                        foreach (DescriptionCle idx in infoTable.Index)
                        {

                            BListViewItem itci = new BListViewItem(string.Format("{0} Unique = {1}", idx.Cle, idx.Unique));

                            bListView1.Items.AddTree(itci, itIdx);

                            // For example, Index {1, 3, -1, -1} lists Champs[1] and Champs[3] and
                            // then stops at the first -1.
                            for (int i = 0; i < idx.Index.Length; i++)
                            {
                                // A negative position ends the list of used slots, so the
                                // remaining entries are not read.
                                if (idx.Index[i] < 0)
                                    break;

                                bListView1.Items.AddTree(new BListViewItem(string.Format("{0} ({1}) NoNull = {2}",
                                    infoTable.Champs[idx.Index[i]].Nom,
                                    infoTable.Champs[idx.Index[i]].TypeChamp,
                                    infoTable.Champs[idx.Index[i]].NotNull)), itci);
                            }

                        }
                    }
                }

                // Upward relations show this table's fields, then the foreign table with its
                // matching fields, then the update, delete and relation types.
                if (infoTable.RelationMontante.Count > 0)
                {
                    BListViewItem itrel = new BListViewItem("Relation Montante");

                    bListView1.Items.AddTree(itrel, it3);

                    foreach (DescriptionRelation rel in infoTable.RelationMontante)
                    {
                        // Each relation node, named by rel.Name, gets its children in this order:
                        // its own fields under Index, the foreign table with its fields, then the
                        // Update, Delete and Relation lines.
                        BListViewItem it4 = new BListViewItem(string.Format("{0}", rel.Name));
                        bListView1.Items.AddTree(it4, itrel);

                        BListViewItem itindex = new BListViewItem("Index");

                        bListView1.Items.AddTree(itindex, it4);

                        // Lists this table's fields in the relation, with the same negative end
                        // marker as the index loop.
                        for (int i = 0; i < rel.Index.Length; i++)
                        {
                            if (rel.Index[i] < 0)
                                break;

                            bListView1.Items.AddTree(new BListViewItem(string.Format("{0} ({1}) NoNull = {2}",
                                infoTable.Champs[rel.Index[i]].Nom,
                                infoTable.Champs[rel.Index[i]].TypeChamp,
                                infoTable.Champs[rel.Index[i]].NotNull)), itindex);
                        }

                        // The foreign table node carries only the name, and its ForeignIndex child
                        // lists that table's fields.
                        BListViewItem itfor = new BListViewItem(rel.ForeignTable);
                        bListView1.Items.AddTree(itfor, it4);

                        BListViewItem itindexfor = new BListViewItem("ForeignIndex");

                        bListView1.Items.AddTree(itindexfor, itfor);

                        // The foreign table's description is looked up by name so its field names
                        // and types can be shown under ForeignIndex.
                        InfoTable it = infoTables.ReturnObject(rel.ForeignTable);

                        // Unlike the Relation Descendante branch, these reads have no try/catch,
                        // so an exception here leaves LectureShema and the constructor.
                        for (int i = 0; i < rel.ForeignIndex.Length; i++)
                        {
                            if (rel.ForeignIndex[i] < 0)
                                break;
                            // ForeignIndex holds positions in the foreign table's Champs, not in
                            // this table's.
                            bListView1.Items.AddTree(new BListViewItem(string.Format("{0} ({1}) NoNull = {2}",
                                it.Champs[rel.ForeignIndex[i]].Nom,
                                it.Champs[rel.ForeignIndex[i]].TypeChamp,
                                it.Champs[rel.ForeignIndex[i]].NotNull)), itindexfor);
                        }
                        // These three lines are added after the Index and foreign table nodes, so
                        // they are the last children of the relation node.
                        bListView1.Items.AddTree(new BListViewItem(string.Format("Update : {0}", rel.TypeUpdate)), it4);
                        bListView1.Items.AddTree(new BListViewItem(string.Format("Delete : {0}", rel.TypeDelete)), it4);
                        bListView1.Items.AddTree(new BListViewItem(string.Format("Relation : {0}", rel.TypeRelation)), it4);
                    }
                }
                // Built like Relation Montante; the only difference is the try/catch around each
                // foreign field read.
                if (infoTable.RelationDescendante.Count > 0)
                {
                    BListViewItem itrel = new BListViewItem("Relation Descendante");

                    bListView1.Items.AddTree(itrel, it3);

                    foreach (DescriptionRelation rel in infoTable.RelationDescendante)
                    {
                        BListViewItem it4 = new BListViewItem(string.Format("{0}", rel.Name));
                        bListView1.Items.AddTree(it4, itrel);

                        BListViewItem itindex = new BListViewItem("Index");

                        bListView1.Items.AddTree(itindex, it4);

                        for (int i = 0; i < rel.Index.Length; i++)
                        {
                            if (rel.Index[i] < 0)
                                break;

                            bListView1.Items.AddTree(new BListViewItem(string.Format("{0} ({1}) NoNull = {2}",
                                infoTable.Champs[rel.Index[i]].Nom,
                                infoTable.Champs[rel.Index[i]].TypeChamp,
                                infoTable.Champs[rel.Index[i]].NotNull)), itindex);
                        }

                        BListViewItem itfor = new BListViewItem(rel.ForeignTable);
                        bListView1.Items.AddTree(itfor, it4);

                        BListViewItem itindexfor = new BListViewItem("ForeignIndex");

                        bListView1.Items.AddTree(itindexfor, itfor);

                        // As in the upward branch, the foreign table is found by its name before
                        // its fields are read.
                        InfoTable it = infoTables.ReturnObject(rel.ForeignTable);

                        for (int i = 0; i < rel.ForeignIndex.Length; i++)
                        {
                            if (rel.ForeignIndex[i] < 0)
                                break;
                            // If reading a foreign field fails, that field is skipped and the loop
                            // continues, so one bad entry does not stop the tree from being built.
                            try
                            {
                                bListView1.Items.AddTree(new BListViewItem(string.Format("{0} ({1}) NoNull = {2}",
                                    it.Champs[rel.ForeignIndex[i]].Nom,
                                    it.Champs[rel.ForeignIndex[i]].TypeChamp,
                                    it.Champs[rel.ForeignIndex[i]].NotNull)), itindexfor);
                            }
                            catch
                            {
                            }
                        }
                        bListView1.Items.AddTree(new BListViewItem(string.Format("Update : {0}", rel.TypeUpdate)), it4);
                        bListView1.Items.AddTree(new BListViewItem(string.Format("Delete : {0}", rel.TypeDelete)), it4);
                        bListView1.Items.AddTree(new BListViewItem(string.Format("Relation : {0}", rel.TypeRelation)), it4);
                    }
                }
            }
        }

        /// <summary>
        /// Computes and shows the join path for the two entered table names.
        /// </summary>
        private void vButton1_Click(object sender, EventArgs e)
        {
            try
            {
                // Trimmed in the same way as in EDCalcul, so spaces around the names never reach
                // GetShortestLeftJoins.
                string tableD = vTextBox1.Text.Trim();
                string tableA = vTextBox2.Text.Trim();
                // The path is always computed on SGBDM.ListeConnexions.BaseSchema, even when the
                // form was built from another InfoTables.
                string jointures = SGBDM.ListeConnexions.BaseSchema.GetShortestLeftJoins(tableD, tableA);
                // An empty result means no join path exists, so an explanatory message is shown
                // instead.
                if (jointures == "")
                    jointures = LoadPack.StringFormat("Il n'existe aucun moyen d'atteindre {1} depuis {0}", tableD, tableA);

                // The title puts tableD at {0} and tableA at {1}, so start A and arrival B give
                // "Chemin de A vers B"; the body is either the join text or the fallback message.
                MessageBox.Show(this, jointures, LoadPack.StringFormat("Chemin de {0} vers {1}", tableD, tableA));
            }
            catch (Exception exp)
            {
                // Errors are only logged and the user sees no message.
                RensarenLogs.logs.AddEntry(LogType.Error, exp);
            }
        }

        /// <summary>
        /// Either box changing re-evaluates the Calculer button through the shared EDCalcul.
        /// </summary>
        private void vTextBox1_TextChanged(object sender, EventArgs e)
        {
            EDCalcul();
        }

        /// <summary>
        /// Same re-evaluation as for the start box, so the order of edits does not matter.
        /// </summary>
        private void vTextBox2_TextChanged(object sender, EventArgs e)
        {
            EDCalcul();
        }

        /// <summary>
        /// Called from the constructor and from both TextChanged handlers; it is the only code here
        /// that sets vButton1.Enabled.
        /// </summary>
        private void EDCalcul()
        {
            // The button is enabled only when both trimmed names are non-empty, so input made only
            // of spaces keeps it disabled, which matches the Trim used in vButton1_Click.
            if (vTextBox1.Text.Trim().Length > 0 && vTextBox2.Text.Trim().Length > 0)
                vButton1.Enabled = true;
            else
                vButton1.Enabled = false;
        }

        #endregion

        #region Code généré par le Concepteur Windows Forms

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Child components are released only on explicit disposal, not when called from a
            // finalizer.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            // The base form is always disposed, after the components when disposing is true.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.bColumnHeader1 = new Listes.BColumnHeader();
            this.bListView1 = new Listes.BListView();
            this.vButtonTemplate1 = new MelnoBex.Templates.VButtonTemplate();
            this.vGroupBox1 = new MelnoBex.VGroupBox();
            this.vButton1 = new MelnoBex.VButton();
            this.vTextBox2 = new MelnoBex.VTextBox();
            this.vTextBox1 = new MelnoBex.VTextBox();
            this.vLabel2 = new MelnoBex.VLabel();
            this.vLabel1 = new MelnoBex.VLabel();
            this.vGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bColumnHeader1
            // 
            this.bColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader1.FormatChamp = Listes.ColumnCasing.Normal;
            this.bColumnHeader1.IconPackImg = null;
            this.bColumnHeader1.ListView = this.bListView1;
            this.bColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader1.PosIndex = 0;
            this.bColumnHeader1.Text = "Schéma";
            this.bColumnHeader1.Width = 600;
            // 
            // bListView1
            // 
            this.bListView1.AllowDrop = true;
            this.bListView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bListView1.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.bListView1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            Listes.ORecherche orecherche1 = new Listes.ORecherche();
            orecherche1.ColonneRecherche = this.bColumnHeader1;
            orecherche1.OrdreCroissant = true;
            this.bListView1.ColonnesRecherche.Add(orecherche1);
            this.bListView1.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.bListView1.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.bListView1.ColorGrille = System.Drawing.Color.LightGray;
            this.bListView1.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.bListView1.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.bListView1.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.bListView1.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.bListView1.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColumnHeader1});
            this.bListView1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.bListView1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.bListView1.Location = new System.Drawing.Point(12, 64);
            this.bListView1.Name = "bListView1";
            this.bListView1.Size = new System.Drawing.Size(493, 192);
            this.bListView1.TabIndex = 1;
            this.bListView1.TailleHeader = 20;
            this.bListView1.Tailleligne = 18;
            this.bListView1.Text = "bListView1";
            this.vToolTip.SetToolTip(this.bListView1, "");
            this.bListView1.TreeColumn = this.bColumnHeader1;
            // 
            // vButtonTemplate1
            // 
            this.vButtonTemplate1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonTemplate1.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
            this.vButtonTemplate1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButtonTemplate1.IconSize = 32;
            this.vButtonTemplate1.Image = null;
            this.vButtonTemplate1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplate1.ImageFromIconPack = "Fermer";
            this.vButtonTemplate1.Location = new System.Drawing.Point(430, 262);
            this.vButtonTemplate1.MultiLineLabel = true;
            this.vButtonTemplate1.Name = "vButtonTemplate1";
            this.vButtonTemplate1.Size = new System.Drawing.Size(75, 23);
            this.vButtonTemplate1.TabIndex = 2;
            this.vButtonTemplate1.Text = "&Fermer";
            this.vToolTip.SetToolTip(this.vButtonTemplate1, "Ferme la fenêtre");
            this.vButtonTemplate1.UseVisualStyleBackColor = true;
            this.vButtonTemplate1.Click += new System.EventHandler(this.vButtonTemplate1_Click);
            // 
            // vGroupBox1
            // 
            this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox1.Controls.Add(this.vButton1);
            this.vGroupBox1.Controls.Add(this.vTextBox2);
            this.vGroupBox1.Controls.Add(this.vTextBox1);
            this.vGroupBox1.Controls.Add(this.vLabel2);
            this.vGroupBox1.Controls.Add(this.vLabel1);
            this.vGroupBox1.Location = new System.Drawing.Point(12, 12);
            this.vGroupBox1.Name = "vGroupBox1";
            this.vGroupBox1.Size = new System.Drawing.Size(492, 46);
            this.vGroupBox1.TabIndex = 0;
            this.vGroupBox1.TabStop = false;
            this.vGroupBox1.Text = "Calcul de chemins de tables";
            this.vToolTip.SetToolTip(this.vGroupBox1, "");
            // 
            // vButton1
            // 
            this.vButton1.IconSize = 32;
            this.vButton1.ImageFromIconPack = null;
            this.vButton1.Location = new System.Drawing.Point(412, 17);
            this.vButton1.MultiLineLabel = true;
            this.vButton1.Name = "vButton1";
            this.vButton1.Size = new System.Drawing.Size(75, 23);
            this.vButton1.TabIndex = 4;
            this.vButton1.Text = "&Calculer";
            this.vToolTip.SetToolTip(this.vButton1, "");
            this.vButton1.UseVisualStyleBackColor = true;
            this.vButton1.Click += new System.EventHandler(this.vButton1_Click);
            // 
            // vTextBox2
            // 
            this.vTextBox2.ForceColor = false;
            this.vTextBox2.Location = new System.Drawing.Point(295, 20);
            this.vTextBox2.Name = "vTextBox2";
            this.vTextBox2.Size = new System.Drawing.Size(100, 20);
            this.vTextBox2.TabIndex = 3;
            this.vToolTip.SetToolTip(this.vTextBox2, "");
            this.vTextBox2.TextChanged += new System.EventHandler(this.vTextBox2_TextChanged);
            // 
            // vTextBox1
            // 
            this.vTextBox1.ForceColor = false;
            this.vTextBox1.Location = new System.Drawing.Point(100, 19);
            this.vTextBox1.Name = "vTextBox1";
            this.vTextBox1.Size = new System.Drawing.Size(100, 20);
            this.vTextBox1.TabIndex = 1;
            this.vToolTip.SetToolTip(this.vTextBox1, "");
            this.vTextBox1.TextChanged += new System.EventHandler(this.vTextBox1_TextChanged);
            // 
            // vLabel2
            // 
            this.vLabel2.AutoSize = true;
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(206, 22);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(83, 13);
            this.vLabel2.TabIndex = 2;
            this.vLabel2.Text = "Table d\'&arrivée :";
            this.vToolTip.SetToolTip(this.vLabel2, "");
            // 
            // vLabel1
            // 
            this.vLabel1.AutoSize = true;
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(6, 23);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(88, 13);
            this.vLabel1.TabIndex = 0;
            this.vLabel1.Text = "Table de &départ :";
            this.vToolTip.SetToolTip(this.vLabel1, "");
            // 
            // FormBaseInfo
            // 
            this.AcceptButton = this.vButtonTemplate1;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.vButtonTemplate1;
            this.ClientSize = new System.Drawing.Size(517, 295);
            this.Controls.Add(this.vGroupBox1);
            this.Controls.Add(this.vButtonTemplate1);
            this.Controls.Add(this.bListView1);
            this.MinimumSize = new System.Drawing.Size(525, 250);
            this.Name = "FormBaseInfo";
            this.Text = "Structure de la base";
            this.vToolTip.SetToolTip(this, "");
            this.vGroupBox1.ResumeLayout(false);
            this.vGroupBox1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
