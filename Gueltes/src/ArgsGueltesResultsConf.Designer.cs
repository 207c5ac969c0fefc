namespace Gueltes
{
    partial class ArgsGueltesResultsConf
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new MelnoBex.VPanel();
            this.cronReportConfig1 = new CronDesigner.LocalControls.CronReportConfig();
            this.vGroupBox1 = new MelnoBex.VGroupBox();
            this.vCheckBoxSeparate = new MelnoBex.VCheckBox();
            this.vCheckBoxDetail = new MelnoBex.VCheckBox();
            this.vCheckBoxMag = new MelnoBex.VCheckBox();
            this.vExplainations1 = new MelnoBex.Templates.VExplainations();
            this.vTooltip1 = new MelnoBex.VTooltip();
            this.panel1.SuspendLayout();
            this.vGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.cronReportConfig1);
            this.panel1.Controls.Add(this.vGroupBox1);
            this.panel1.Location = new System.Drawing.Point(10, 13);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(680, 439);
            this.panel1.TabIndex = 3;
            this.vTooltip1.SetToolTip(this.panel1, "");
            // 
            // cronReportConfig1
            // 
            this.cronReportConfig1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cronReportConfig1.BackColor = System.Drawing.SystemColors.Control;
            this.cronReportConfig1.Filename = "";
            this.cronReportConfig1.Location = new System.Drawing.Point(329, 0);
            this.cronReportConfig1.Name = "cronReportConfig1";
            this.cronReportConfig1.ReportFilterActived = true;
            this.cronReportConfig1.SaisieFilename = false;
            this.cronReportConfig1.Size = new System.Drawing.Size(351, 436);
            this.cronReportConfig1.TabIndex = 0;
            this.vTooltip1.SetToolTip(this.cronReportConfig1, "");
            // 
            // vGroupBox1
            // 
            this.vGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox1.Controls.Add(this.vCheckBoxSeparate);
            this.vGroupBox1.Controls.Add(this.vCheckBoxDetail);
            this.vGroupBox1.Controls.Add(this.vCheckBoxMag);
            this.vGroupBox1.Controls.Add(this.vExplainations1);
            this.vGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.vGroupBox1.Name = "vGroupBox1";
            this.vGroupBox1.Size = new System.Drawing.Size(323, 439);
            this.vGroupBox1.TabIndex = 0;
            this.vGroupBox1.TabStop = false;
            this.vGroupBox1.Text = "Paramètre des résultats";
            this.vTooltip1.SetToolTip(this.vGroupBox1, "");
            // 
            // vCheckBoxSeparate
            // 
            this.vCheckBoxSeparate.AutoSize = true;
            this.vCheckBoxSeparate.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxSeparate.ImageFromIconPack = null;
            this.vCheckBoxSeparate.Location = new System.Drawing.Point(22, 141);
            this.vCheckBoxSeparate.Name = "vCheckBoxSeparate";
            this.vCheckBoxSeparate.Size = new System.Drawing.Size(253, 17);
            this.vCheckBoxSeparate.TabIndex = 9;
            this.vCheckBoxSeparate.Text = "Séparer les résultats pour distribution individuelle";
            this.vTooltip1.SetToolTip(this.vCheckBoxSeparate, "");
            this.vCheckBoxSeparate.UseVisualStyleBackColor = true;
            // 
            // vCheckBoxDetail
            // 
            this.vCheckBoxDetail.AutoSize = true;
            this.vCheckBoxDetail.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxDetail.Checked = true;
            this.vCheckBoxDetail.CheckState = System.Windows.Forms.CheckState.Checked;
            this.vCheckBoxDetail.ImageFromIconPack = null;
            this.vCheckBoxDetail.Location = new System.Drawing.Point(22, 95);
            this.vCheckBoxDetail.Name = "vCheckBoxDetail";
            this.vCheckBoxDetail.Size = new System.Drawing.Size(111, 17);
            this.vCheckBoxDetail.TabIndex = 8;
            this.vCheckBoxDetail.Text = "Résultats détaillés";
            this.vTooltip1.SetToolTip(this.vCheckBoxDetail, "");
            this.vCheckBoxDetail.UseVisualStyleBackColor = true;
            // 
            // vCheckBoxMag
            // 
            this.vCheckBoxMag.AutoSize = true;
            this.vCheckBoxMag.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxMag.ImageFromIconPack = null;
            this.vCheckBoxMag.Location = new System.Drawing.Point(22, 118);
            this.vCheckBoxMag.Name = "vCheckBoxMag";
            this.vCheckBoxMag.Size = new System.Drawing.Size(248, 17);
            this.vCheckBoxMag.TabIndex = 7;
            this.vCheckBoxMag.Text = "Résultats par magasin plutôt que par vendeurs.";
            this.vTooltip1.SetToolTip(this.vCheckBoxMag, "");
            this.vCheckBoxMag.UseVisualStyleBackColor = true;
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
            this.vExplainations1.Location = new System.Drawing.Point(6, 27);
            this.vExplainations1.Name = "vExplainations1";
            this.vExplainations1.Size = new System.Drawing.Size(311, 49);
            this.vExplainations1.TabIndex = 6;
            this.vExplainations1.Text = "Choisissez les options d\'édition des résultats du plan d\'intéressement et " +
    "utilisez les filtres ci-contre pour choisir les plans de gueltes dont il faut c" +
    "alculer le résultat...";
            this.vExplainations1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vTooltip1.SetToolTip(this.vExplainations1, "");
            // 
            // ArgsGueltesResultsConf
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel1);
            this.Name = "ArgsGueltesResultsConf";
            this.Size = new System.Drawing.Size(700, 467);
            this.vTooltip1.SetToolTip(this, "");
            this.panel1.ResumeLayout(false);
            this.vGroupBox1.ResumeLayout(false);
            this.vGroupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private MelnoBex.VPanel panel1;
        private MelnoBex.VGroupBox vGroupBox1;
        private MelnoBex.VTooltip vTooltip1;
        private CronDesigner.LocalControls.CronReportConfig cronReportConfig1;
        private MelnoBex.VCheckBox vCheckBoxSeparate;
        private MelnoBex.VCheckBox vCheckBoxDetail;
        private MelnoBex.VCheckBox vCheckBoxMag;
        private MelnoBex.Templates.VExplainations vExplainations1;
    }
}
