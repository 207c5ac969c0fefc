namespace CronDesigner.CronTabConfControls
{
    partial class ArgsBrouillardConf
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.bColumnHeader1 = new Listes.BColumnHeader();
            this.panel1 = new MelnoBex.VPanel();
            this.vGroupBox1 = new MelnoBex.VGroupBox();
            this.vRadioButtonBrouillard = new MelnoBex.VRadioButton();
            this.vRadioButtonFJ = new MelnoBex.VRadioButton();
            this.vExplainations1 = new MelnoBex.Templates.VExplainations();
            this.vTooltip1 = new MelnoBex.VTooltip();
            this.brouillardCaisseParam1 = new CronDesigner.LocalControls.BrouillardCaisseParam();
            this.cronReportConfig1 = new CronDesigner.LocalControls.CronReportConfig();
            this.panel1.SuspendLayout();
            this.vGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bColumnHeader1
            // 
            this.bColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader1.IconPackImg = null;
            this.bColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.Width = 280;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.vGroupBox1);
            this.panel1.Controls.Add(this.vExplainations1);
            this.panel1.Controls.Add(this.cronReportConfig1);
            this.panel1.Location = new System.Drawing.Point(10, 13);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(680, 439);
            this.panel1.TabIndex = 3;
            this.vTooltip1.SetToolTip(this.panel1, "");
            // 
            // vGroupBox1
            // 
            this.vGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox1.Controls.Add(this.vRadioButtonBrouillard);
            this.vGroupBox1.Controls.Add(this.vRadioButtonFJ);
            this.vGroupBox1.Controls.Add(this.brouillardCaisseParam1);
            this.vGroupBox1.Location = new System.Drawing.Point(375, 3);
            this.vGroupBox1.Name = "vGroupBox1";
            this.vGroupBox1.Size = new System.Drawing.Size(302, 236);
            this.vGroupBox1.TabIndex = 2;
            this.vGroupBox1.TabStop = false;
            this.vGroupBox1.Text = "Options de génération du document";
            this.vTooltip1.SetToolTip(this.vGroupBox1, "");
            // 
            // vRadioButtonBrouillard
            // 
            this.vRadioButtonBrouillard.AutoSize = true;
            this.vRadioButtonBrouillard.BackColor = System.Drawing.Color.Transparent;
            this.vRadioButtonBrouillard.Checked = true;
            this.vRadioButtonBrouillard.Location = new System.Drawing.Point(13, 47);
            this.vRadioButtonBrouillard.Name = "vRadioButtonBrouillard";
            this.vRadioButtonBrouillard.Size = new System.Drawing.Size(116, 17);
            this.vRadioButtonBrouillard.TabIndex = 2;
            this.vRadioButtonBrouillard.TabStop = true;
            this.vRadioButtonBrouillard.Text = "Brouillard de caisse";
            this.vTooltip1.SetToolTip(this.vRadioButtonBrouillard, "");
            this.vRadioButtonBrouillard.UseVisualStyleBackColor = true;
            this.vRadioButtonBrouillard.CheckedChanged += new System.EventHandler(this.vRadioButtonBrouillard_CheckedChanged);
            // 
            // vRadioButtonFJ
            // 
            this.vRadioButtonFJ.AutoSize = true;
            this.vRadioButtonFJ.BackColor = System.Drawing.Color.Transparent;
            this.vRadioButtonFJ.Location = new System.Drawing.Point(13, 24);
            this.vRadioButtonFJ.Name = "vRadioButtonFJ";
            this.vRadioButtonFJ.Size = new System.Drawing.Size(108, 17);
            this.vRadioButtonFJ.TabIndex = 1;
            this.vRadioButtonFJ.Text = "Feuille de journée";
            this.vTooltip1.SetToolTip(this.vRadioButtonFJ, "");
            this.vRadioButtonFJ.UseVisualStyleBackColor = true;
            this.vRadioButtonFJ.CheckedChanged += new System.EventHandler(this.vRadioButton1_CheckedChanged);
            // 
            // vExplainations1
            // 
            this.vExplainations1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vExplainations1.BackColor = System.Drawing.Color.Transparent;
            this.vExplainations1.ColorFix = true;
            this.vExplainations1.ForeColor = System.Drawing.SystemColors.Highlight;
            this.vExplainations1.Image = null;
            this.vExplainations1.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.vExplainations1.Location = new System.Drawing.Point(376, 242);
            this.vExplainations1.Name = "vExplainations1";
            this.vExplainations1.Size = new System.Drawing.Size(295, 55);
            this.vExplainations1.TabIndex = 1;
            this.vExplainations1.Text = "Utilisez le bouton de choix de filtres dans la \"configuration de sortie\" pour dé" +
                "finir les bornes de date, magasin et caisse à utiliser !";
            this.vExplainations1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vTooltip1.SetToolTip(this.vExplainations1, "");
            // 
            // brouillardCaisseParam1
            // 
            this.brouillardCaisseParam1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.brouillardCaisseParam1.BackColor = System.Drawing.SystemColors.Control;
            this.brouillardCaisseParam1.Location = new System.Drawing.Point(25, 70);
            this.brouillardCaisseParam1.Name = "brouillardCaisseParam1";
            this.brouillardCaisseParam1.Options = RepGestionBase.Utilitaire.TacheCron.CronArgsBrouillard.BrouillardOptions.Details;
            this.brouillardCaisseParam1.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.brouillardCaisseParam1.Size = new System.Drawing.Size(271, 162);
            this.brouillardCaisseParam1.TabIndex = 0;
            this.vTooltip1.SetToolTip(this.brouillardCaisseParam1, "");
            // 
            // cronReportConfig1
            // 
            this.cronReportConfig1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.cronReportConfig1.BackColor = System.Drawing.SystemColors.Control;
            this.cronReportConfig1.Filename = "";
            this.cronReportConfig1.Location = new System.Drawing.Point(3, 3);
            this.cronReportConfig1.Name = "cronReportConfig1";
            this.cronReportConfig1.ReportFilterActived = true;
            this.cronReportConfig1.SaisieFilename = true;
            this.cronReportConfig1.Size = new System.Drawing.Size(363, 433);
            this.cronReportConfig1.TabIndex = 0;
            this.vTooltip1.SetToolTip(this.cronReportConfig1, "");
            // 
            // ArgsBrouillardConf
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel1);
            this.Name = "ArgsBrouillardConf";
            this.Size = new System.Drawing.Size(700, 467);
            this.vTooltip1.SetToolTip(this, "");
            this.panel1.ResumeLayout(false);
            this.vGroupBox1.ResumeLayout(false);
            this.vGroupBox1.PerformLayout();
            this.ResumeLayout(false);

        }


        #endregion

        private Listes.BColumnHeader bColumnHeader1;
        private MelnoBex.VPanel panel1;
        private MelnoBex.VTooltip vTooltip1;
        private CronDesigner.LocalControls.CronReportConfig cronReportConfig1;
        private MelnoBex.Templates.VExplainations vExplainations1;
        private CronDesigner.LocalControls.BrouillardCaisseParam brouillardCaisseParam1;
        private MelnoBex.VGroupBox vGroupBox1;
        private MelnoBex.VRadioButton vRadioButtonBrouillard;
        private MelnoBex.VRadioButton vRadioButtonFJ;
    }
}
