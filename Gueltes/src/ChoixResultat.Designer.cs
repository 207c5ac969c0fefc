namespace Gueltes
{
    partial class ChoixResultat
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

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.vExplainations1 = new MelnoBex.Templates.VExplainations();
            this.vButtonTemplateOK = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonTemplateCancel = new MelnoBex.Templates.VButtonTemplate();
            this.vCheckBoxMag = new MelnoBex.VCheckBox();
            this.vCheckBoxDetail = new MelnoBex.VCheckBox();
            this.vCheckBoxSeparate = new MelnoBex.VCheckBox();
            this.SuspendLayout();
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
            this.vExplainations1.Location = new System.Drawing.Point(12, 7);
            this.vExplainations1.Name = "vExplainations1";
            this.vExplainations1.Size = new System.Drawing.Size(375, 21);
            this.vExplainations1.TabIndex = 0;
            this.vExplainations1.Text = "Choisissez les options d\'édition des résultats du plan d\'intéressement :";
            this.vExplainations1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vExplainations1, "");
            // 
            // vButtonTemplateOK
            // 
            this.vButtonTemplateOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonTemplateOK.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
            this.vButtonTemplateOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.vButtonTemplateOK.IconSize = 32;
            this.vButtonTemplateOK.Image = null;
            this.vButtonTemplateOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplateOK.ImageFromIconPack = "Ok";
            this.vButtonTemplateOK.Location = new System.Drawing.Point(231, 110);
            this.vButtonTemplateOK.MultiLineLabel = true;
            this.vButtonTemplateOK.Name = "vButtonTemplateOK";
            this.vButtonTemplateOK.Size = new System.Drawing.Size(75, 23);
            this.vButtonTemplateOK.TabIndex = 1;
            this.vButtonTemplateOK.Text = "&Valider";
            this.vToolTip.SetToolTip(this.vButtonTemplateOK, "Valide les modifications et ferme la fenêtre");
            this.vButtonTemplateOK.UseVisualStyleBackColor = true;
            this.vButtonTemplateOK.Click += new System.EventHandler(this.vButtonTemplateOK_Click);
            // 
            // vButtonTemplateCancel
            // 
            this.vButtonTemplateCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonTemplateCancel.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
            this.vButtonTemplateCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButtonTemplateCancel.IconSize = 32;
            this.vButtonTemplateCancel.Image = null;
            this.vButtonTemplateCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplateCancel.ImageFromIconPack = "Annuler";
            this.vButtonTemplateCancel.Location = new System.Drawing.Point(312, 110);
            this.vButtonTemplateCancel.MultiLineLabel = true;
            this.vButtonTemplateCancel.Name = "vButtonTemplateCancel";
            this.vButtonTemplateCancel.Size = new System.Drawing.Size(75, 23);
            this.vButtonTemplateCancel.TabIndex = 2;
            this.vButtonTemplateCancel.Text = "&Annuler";
            this.vToolTip.SetToolTip(this.vButtonTemplateCancel, "Annule la modification des données et revient aux valeurs précédentes");
            this.vButtonTemplateCancel.UseVisualStyleBackColor = true;
            this.vButtonTemplateCancel.Click += new System.EventHandler(this.vButtonTemplateCancel_Click);
            // 
            // vCheckBoxMag
            // 
            this.vCheckBoxMag.AutoSize = true;
            this.vCheckBoxMag.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxMag.ImageFromIconPack = null;
            this.vCheckBoxMag.Location = new System.Drawing.Point(36, 58);
            this.vCheckBoxMag.Name = "vCheckBoxMag";
            this.vCheckBoxMag.Size = new System.Drawing.Size(248, 17);
            this.vCheckBoxMag.TabIndex = 3;
            this.vCheckBoxMag.Text = "Résultats par magasin plutôt que par vendeurs.";
            this.vToolTip.SetToolTip(this.vCheckBoxMag, "Présente le rapport d\'intéressement en mode collectif pour chaque magasin.");
            this.vCheckBoxMag.UseVisualStyleBackColor = true;
            // 
            // vCheckBoxDetail
            // 
            this.vCheckBoxDetail.AutoSize = true;
            this.vCheckBoxDetail.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxDetail.Checked = true;
            this.vCheckBoxDetail.CheckState = System.Windows.Forms.CheckState.Checked;
            this.vCheckBoxDetail.ImageFromIconPack = null;
            this.vCheckBoxDetail.Location = new System.Drawing.Point(36, 35);
            this.vCheckBoxDetail.Name = "vCheckBoxDetail";
            this.vCheckBoxDetail.Size = new System.Drawing.Size(111, 17);
            this.vCheckBoxDetail.TabIndex = 4;
            this.vCheckBoxDetail.Text = "Résultats détaillés";
            this.vToolTip.SetToolTip(this.vCheckBoxDetail, "Présente un rapport d\'intéressement détaillé plutôt que sommaire.");
            this.vCheckBoxDetail.UseVisualStyleBackColor = true;
            // 
            // vCheckBoxSeparate
            // 
            this.vCheckBoxSeparate.AutoSize = true;
            this.vCheckBoxSeparate.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxSeparate.ImageFromIconPack = null;
            this.vCheckBoxSeparate.Location = new System.Drawing.Point(36, 81);
            this.vCheckBoxSeparate.Name = "vCheckBoxSeparate";
            this.vCheckBoxSeparate.Size = new System.Drawing.Size(253, 17);
            this.vCheckBoxSeparate.TabIndex = 5;
            this.vCheckBoxSeparate.Text = "Séparer les résultats pour distribution individuelle";
            this.vToolTip.SetToolTip(this.vCheckBoxSeparate, "Sépare les résultats pour qu\'ils puissent être distribués aux concernés");
            this.vCheckBoxSeparate.UseVisualStyleBackColor = true;
            // 
            // ChoixResultat
            // 
            this.AcceptButton = this.vButtonTemplateOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.vButtonTemplateCancel;
            this.ClientSize = new System.Drawing.Size(399, 145);
            this.Controls.Add(this.vCheckBoxSeparate);
            this.Controls.Add(this.vCheckBoxDetail);
            this.Controls.Add(this.vCheckBoxMag);
            this.Controls.Add(this.vButtonTemplateCancel);
            this.Controls.Add(this.vButtonTemplateOK);
            this.Controls.Add(this.vExplainations1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChoixResultat";
            this.Text = "Edition du résultat de plans d\'intéressement";
            this.vToolTip.SetToolTip(this, "");
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private MelnoBex.Templates.VExplainations vExplainations1;
        private MelnoBex.Templates.VButtonTemplate vButtonTemplateOK;
        private MelnoBex.Templates.VButtonTemplate vButtonTemplateCancel;
        private MelnoBex.VCheckBox vCheckBoxMag;
        private MelnoBex.VCheckBox vCheckBoxDetail;
        private MelnoBex.VCheckBox vCheckBoxSeparate;
    }
}
