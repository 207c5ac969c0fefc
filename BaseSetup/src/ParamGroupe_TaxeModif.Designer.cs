namespace BaseSetup
{
    using ObnoTor;
    using Browse;
    using LienSGBDM.UIs;
    using LoadResources;
    using System.Windows.Forms;
    using System.Drawing;
    using MelnoBex;

    partial class ParamGroupe_TaxeModif
    {
        private VGroupBox vGroupMain;
        private SchemaTextBox vTextBoxLibelle;
        private VLabel vLabelLibelle;

        private BrowseColumnHeader browseColumnHeader1;
        private BrowseColumnHeader browseColumnHeader2;

        #region Code généré par le Concepteur de composants

        private void InitializeComponent()
        {
            this.vTextBoxLibelle = new LienSGBDM.UIs.SchemaTextBox();
            this.vLabelLibelle = new MelnoBex.VLabel();
            this.vGroupMain = new MelnoBex.VGroupBox();
            this.browseColumnHeader1 = new BrowseColumnHeader();
            this.browseColumnHeader2 = new BrowseColumnHeader();
            this.vGroupMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // vTextBoxLibelle
            // 
            this.vTextBoxLibelle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBoxLibelle.Champs = "libelle";
            this.vTextBoxLibelle.FileSchema = this.TableSchema;
            this.vTextBoxLibelle.ForceColor = false;
            this.vTextBoxLibelle.Location = new System.Drawing.Point(63, 19);
            this.vTextBoxLibelle.Name = "vTextBoxLibelle";
            this.vTextBoxLibelle.Size = new System.Drawing.Size(227, 20);
            this.vTextBoxLibelle.TabIndex = 1;
            this.vToolTip.SetToolTip(this.vTextBoxLibelle, "Désignation du groupe taxe");
            // 
            // vLabelLibelle
            // 
            this.vLabelLibelle.AutoSize = true;
            this.vLabelLibelle.BackColor = System.Drawing.Color.Transparent;
            this.vLabelLibelle.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelLibelle.Location = new System.Drawing.Point(6, 22);
            this.vLabelLibelle.Name = "vLabelLibelle";
            this.vLabelLibelle.Size = new System.Drawing.Size(37, 13);
            this.vLabelLibelle.TabIndex = 0;
            this.vLabelLibelle.Text = "&Libellé";
            this.vLabelLibelle.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // vGroupMain
            // 
            this.vGroupMain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupMain.BackColor = System.Drawing.Color.Transparent;
            this.vGroupMain.Controls.Add(this.vTextBoxLibelle);
            this.vGroupMain.Controls.Add(this.vLabelLibelle);
            this.vGroupMain.Location = new System.Drawing.Point(0, 0);
            this.vGroupMain.Name = "vGroupMain";
            this.vGroupMain.Size = new System.Drawing.Size(296, 50);
            this.vGroupMain.TabIndex = 0;
            this.vGroupMain.TabStop = false;
            this.vGroupMain.Text = "Groupe taxe";
            // 
            // browseColumnHeader1
            // 
            this.browseColumnHeader1.AutoTrie = false;
            this.browseColumnHeader1.ChampSQL = "t.libelle, gp.date_validite, t.no_tax,t.Quarantaine";
            this.browseColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader1.IconPackImg = null;
            this.browseColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader1.PosIndex = 0;
            this.browseColumnHeader1.Width = 200;
            // 
            // browseColumnHeader2
            // 
            this.browseColumnHeader2.AutoTrie = false;
            this.browseColumnHeader2.ChampSQL = "gp.taux";
            this.browseColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader2.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader2.FormatChamp = Listes.ColumnCasing.Pourcentage;
            this.browseColumnHeader2.IconPackImg = null;
            this.browseColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader2.PosIndex = 1;
            this.browseColumnHeader2.Width = 120;
            // 
            // ParamGroupe_TaxeModif
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.vGroupMain);
            this.IdTable = "gt.no_groupe_taxe";
            this.Name = "ParamGroupe_TaxeModif";
            this.Size = new System.Drawing.Size(299, 50);
            this.SqlSelect = "gt.no_groupe_taxe, gt.libelle FROM groupe_taxe AS gt";
            this.vGroupMain.ResumeLayout(false);
            this.vGroupMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
