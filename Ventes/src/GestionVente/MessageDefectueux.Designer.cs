namespace Ventes.GestionVente
{
    partial class MessageDefectueux
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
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
            vAnnuler = new MelnoBex.Templates.VButtonTemplate();
            vOk = new MelnoBex.Templates.VButtonTemplate();
            vLabel1 = new MelnoBex.VLabel();
            vTextBox1 = new MelnoBex.VTextBox();
            SuspendLayout();
            // 
            // vAnnuler
            // 
            vAnnuler.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            vAnnuler.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
            vAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            vAnnuler.IconSize = 32;
            vAnnuler.Image = null;
            vAnnuler.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            vAnnuler.ImageFromIconPack = "Annuler";
            vAnnuler.Location = new System.Drawing.Point(205, 328);
            vAnnuler.MultiLineLabel = true;
            vAnnuler.Name = "vAnnuler";
            vAnnuler.Size = new System.Drawing.Size(75, 23);
            vAnnuler.TabIndex = 3;
            vAnnuler.Text = "&Annuler";
            vToolTip.SetToolTip(vAnnuler, "Annule la modification des données et revient aux valeurs précédentes");
            vAnnuler.UseVisualStyleBackColor = true;
            vAnnuler.Click += this.vAnnuler_Click;
            // 
            // vOk
            // 
            vOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            vOk.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
            vOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            vOk.IconSize = 32;
            vOk.Image = null;
            vOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            vOk.ImageFromIconPack = "Ok";
            vOk.Location = new System.Drawing.Point(124, 328);
            vOk.MultiLineLabel = true;
            vOk.Name = "vOk";
            vOk.Size = new System.Drawing.Size(75, 23);
            vOk.TabIndex = 2;
            vOk.Text = "&Valider";
            vToolTip.SetToolTip(vOk, "Valide les modifications et ferme la fenêtre");
            vOk.UseVisualStyleBackColor = true;
            vOk.Click += this.vOk_Click;
            // 
            // vLabel1
            // 
            vLabel1.AutoSize = true;
            vLabel1.BackColor = System.Drawing.Color.Transparent;
            vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabel1.Location = new System.Drawing.Point(12, 9);
            vLabel1.Name = "vLabel1";
            vLabel1.Size = new System.Drawing.Size(172, 13);
            vLabel1.TabIndex = 0;
            vLabel1.Text = "Informations sur l\'article défectueux";
            vToolTip.SetToolTip(vLabel1, "");
            // 
            // vTextBox1
            // 
            vTextBox1.AcceptsReturn = true;
            vTextBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            vTextBox1.ForceColor = false;
            vTextBox1.Location = new System.Drawing.Point(15, 25);
            vTextBox1.Multiline = true;
            vTextBox1.Name = "vTextBox1";
            vTextBox1.Size = new System.Drawing.Size(265, 297);
            vTextBox1.TabIndex = 1;
            vToolTip.SetToolTip(vTextBox1, "");
            // 
            // MessageDefectueux
            // 
            AcceptButton = vOk;
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            CancelButton = vAnnuler;
            ClientSize = new System.Drawing.Size(292, 363);
            Controls.Add(vTextBox1);
            Controls.Add(vLabel1);
            Controls.Add(vOk);
            Controls.Add(vAnnuler);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            Name = "MessageDefectueux";
            Text = "Gestion des défectueux";
            vToolTip.SetToolTip(this, "");
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private MelnoBex.Templates.VButtonTemplate vAnnuler;
        private MelnoBex.Templates.VButtonTemplate vOk;
        private MelnoBex.VLabel vLabel1;
        private MelnoBex.VTextBox vTextBox1;
    }
}
