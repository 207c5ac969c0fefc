/*
 * A record editor for one row of the theme table. At design time the label box is bound to the
 * schema's libelle column, and the form gets its key and load query, which joins each theme to its
 * group. A loaded record fills the fields through ReceiptSQLData. On creation, showing the
 * container triggers an asynchronous lookup of the group label from No_Record. Saving checks that
 * the label is not empty and turns the fields into add, update or delete replication instructions.
 */
using System;
using Replication = RepGestionBase.Replication;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using MelnoBex;
using ObnoTor.FormFlottante;
using System.Data.Common;
using PlugIns;
using DesignProgress;
using RepGestionSQL;
using ObnoTor;
using RepGestionBase;
using LienSGBDM;

namespace BaseSetup
{
    public class ParamThemesModif : TemplateRecord.RecordSQLObject
    {
        private VLabel vLabelgroupetheme;
        private LienSGBDM.UIs.SchemaTextBox vTextBoxLibelle;
        private VLabel vLabelLibelle;
        /// <summary>
        /// Disabled at design time, so this box only displays the group label and is never edited.
        /// </summary>
        private VTextBox vTextBoxGrpTheme;
        private VGroupBox vGroupMain;
        private ConteneurTabForm vContainer;
        private TabPage tabPage1;
        private IContainer components;

        /// <summary>
        /// IdTable names t.no_theme as the record key, and SqlSelect's four columns fix the indexes
        /// ReceiptSQLData reads.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.vGroupMain = new MelnoBex.VGroupBox();
            this.vTextBoxGrpTheme = new MelnoBex.VTextBox();
            this.vLabelgroupetheme = new MelnoBex.VLabel();
            this.vTextBoxLibelle = new LienSGBDM.UIs.SchemaTextBox();
            this.vLabelLibelle = new MelnoBex.VLabel();
            this.vContainer = new ObnoTor.FormFlottante.ConteneurTabForm();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.vGroupMain.SuspendLayout();
            this.vContainer.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // vGroupMain
            this.vGroupMain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.vGroupMain.BackColor = System.Drawing.Color.Transparent;
            this.vGroupMain.Controls.Add(this.vTextBoxGrpTheme);
            this.vGroupMain.Controls.Add(this.vLabelgroupetheme);
            this.vGroupMain.Controls.Add(this.vTextBoxLibelle);
            this.vGroupMain.Controls.Add(this.vLabelLibelle);
            this.vGroupMain.Location = new System.Drawing.Point(3, 3);
            this.vGroupMain.Name = "vGroupMain";
            this.vGroupMain.Size = new System.Drawing.Size(306, 65);
            this.vGroupMain.TabIndex = 0;
            this.vGroupMain.TabStop = false;
            this.vGroupMain.Text = "Thème";
            // vTextBoxGrpTheme
            this.vTextBoxGrpTheme.Enabled = false;
            this.vTextBoxGrpTheme.ForceColor = false;
            this.vTextBoxGrpTheme.Location = new System.Drawing.Point(9, 35);
            this.vTextBoxGrpTheme.Name = "vTextBoxGrpTheme";
            this.vTextBoxGrpTheme.Size = new System.Drawing.Size(124, 20);
            this.vTextBoxGrpTheme.TabIndex = 1;
            // vLabelgroupetheme
            this.vLabelgroupetheme.AutoSize = true;
            this.vLabelgroupetheme.BackColor = System.Drawing.Color.Transparent;
            this.vLabelgroupetheme.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelgroupetheme.Location = new System.Drawing.Point(6, 19);
            this.vLabelgroupetheme.Name = "vLabelgroupetheme";
            this.vLabelgroupetheme.Size = new System.Drawing.Size(74, 13);
            this.vLabelgroupetheme.TabIndex = 0;
            this.vLabelgroupetheme.Text = "&Groupe thème";
            this.vLabelgroupetheme.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // vTextBoxLibelle
            this.vTextBoxLibelle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.vTextBoxLibelle.Champs = "libelle";
            this.vTextBoxLibelle.FileSchema = this.TableSchema;
            this.vTextBoxLibelle.ForceColor = false;
            this.vTextBoxLibelle.Location = new System.Drawing.Point(139, 35);
            this.vTextBoxLibelle.Name = "vTextBoxLibelle";
            this.vTextBoxLibelle.Size = new System.Drawing.Size(161, 20);
            this.vTextBoxLibelle.TabIndex = 3;
            // vLabelLibelle
            this.vLabelLibelle.AutoSize = true;
            this.vLabelLibelle.BackColor = System.Drawing.Color.Transparent;
            this.vLabelLibelle.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelLibelle.Location = new System.Drawing.Point(136, 19);
            this.vLabelLibelle.Name = "vLabelLibelle";
            this.vLabelLibelle.Size = new System.Drawing.Size(37, 13);
            this.vLabelLibelle.TabIndex = 2;
            this.vLabelLibelle.Text = "&Libellé";
            this.vLabelLibelle.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // vContainer
            this.vContainer.Controls.Add(this.tabPage1);
            this.vContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vContainer.Location = new System.Drawing.Point(0, 0);
            this.vContainer.Name = "vContainer";
            this.vContainer.SelectedIndex = 0;
            this.vContainer.Size = new System.Drawing.Size(323, 101);
            this.vContainer.TabIndex = 1;
            // tabPage1
            this.tabPage1.Controls.Add(this.vGroupMain);
            this.tabPage1.Location = new System.Drawing.Point(4, 23);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(315, 74);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Informations générales";
            this.tabPage1.UseVisualStyleBackColor = true;
            // ParamThemesModif
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.vContainer);
            this.IdTable = "t.no_theme";
            this.MinimumSize = new System.Drawing.Size(323, 101);
            this.Name = "ParamThemesModif";
            this.ParentResizable = true;
            this.Size = new System.Drawing.Size(323, 101);
            this.SqlSelect = "t.no_theme,t.libelle,t.no_groupetheme,gt.libelle FROM theme as t LEFT " +
                "JOIN groupetheme as gt ON (t.no_groupetheme=gt.no_groupetheme)";
            this.vGroupMain.ResumeLayout(false);
            this.vGroupMain.PerformLayout();
            this.vContainer.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        /// <summary>
        /// Starts empty, so a creation that never sets it queries with '' and adds the theme with
        /// an empty group number.
        /// </summary>
        public string No_Record = "";
        public ParamThemesModif()
        {
            InitializeComponent();
        }

        protected override string GetSQLTableName()
        {
            // Matches the table aliased t in SqlSelect.
            return "theme";
        }

        protected override RepCommon.Constantes.RepPriorities GetOpPriority()
        {
            return RepCommon.Constantes.RepPriorities.Medium;
        }

        protected override void OnOpeningCreation()
        {
            base.OnOpeningCreation();
            // Only creation refreshes the group on show; an opened record gets its group label
            // from ReceiptSQLData.
            ContainerShown += new EventHandler(ParamThemesModif_ContainerShown);
        }

        void ParamThemesModif_ContainerShown(object sender, EventArgs e)
        {
            RefreshGroupeTheme();
        }

        protected void RefreshGroupeTheme()
        {
            // Single quotes are doubled so a value like O'Neil stays inside the literal; a null
            // No_Record queries for the empty string.
            SQLReader Reader = new SQLReader(TypeQuery.Scalar, String.Format("SELECT libelle FROM groupetheme WHERE no_groupetheme = '{0}'", (No_Record ?? "").Replace("'", "''")), new SQLReader.DataReadyEventHandler(InitGroupeT));
            // A failing lookup closes the whole window, not just this field.
            Reader.CloseParentWindowOnError = true;
            // Execution only starts here; the scalar result reaches InitGroupeT through the
            // handler given to the reader.
            Reader.BeginExecute(GetWindow());
        }

        private void InitGroupeT(SQLReader Reader, SQLReaderResult Result)
        {
            // A null or non-string scalar (no matching group) leaves the box empty.
            String s = Result.ScalarResult as String;
            vTextBoxGrpTheme.Text = s;
        }

        protected override void ReceiptSQLData(string[] SqlData)
        {
            base.ReceiptSQLData(SqlData);
            // Indexes follow the SqlSelect column order: 0 no_theme, 1 theme libelle, 2
            // no_groupetheme, 3 group libelle.
            vGroupMain.Text += " " + SqlData[1];
            // The group box title becomes its design text plus the label, for example "Thème" and
            // "Sport" give "Thème Sport".
            vTextBoxLibelle.Text = SqlData[1];
            // No_Record takes the group number from column 2, and RefreshGroupeTheme and the
            // replication instructions use it as such.
            No_Record = SqlData[2];
            vTextBoxGrpTheme.Text = SqlData[3];
        }

        protected override bool CheckData()
        {
            bool result = true;

            // Only an exactly empty label is refused; whitespace-only text passes.
            if (vTextBoxLibelle.Text == "")
            {
                // The hot spot is attached to the empty label box and the object itself is not
                // kept.
                VCtrlHotSpot hspot = new VCtrlHotSpot(vTextBoxLibelle, 150994945);
                result = false;
            }
            return result;
        }

        protected override Replication.Instruction InstructionAdd()
        {
            // A new theme carries no reference, only its group number and label.
            return GestionBase.Add.Themes(No_Record, vTextBoxLibelle.Text);
        }

        protected override Replication.Instruction InstructionUpdate(string reference)
        {
            // The reference identifies the stored row that receives the new group number and
            // label.
            return GestionBase.Update.Themes(No_Record, vTextBoxLibelle.Text, reference);
        }

        protected override Replication.Instruction InstructionDelete(string reference, string Quarantaine)
        {
            // Deletion needs only the reference and the quarantine value, not the field contents.
            return GestionBase.Delete.Themes(reference, Quarantaine);
        }
    }
}
