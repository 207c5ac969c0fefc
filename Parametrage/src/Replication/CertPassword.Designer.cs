namespace Parametrage.Replication
{
    partial class CertPassword
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        private void InitializeComponent()
        {
            this.vButtonTemplate1 = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonTemplate2 = new MelnoBex.Templates.VButtonTemplate();
            this.vLabel1 = new MelnoBex.VLabel();
            this.vLabel2 = new MelnoBex.VLabel();
            this.vTextBox1 = new MelnoBex.VTextBox();
            this.SuspendLayout();
            //
            // vButtonTemplate1
            //
            this.vButtonTemplate1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonTemplate1.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
            this.vButtonTemplate1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.vButtonTemplate1.IconSize = 32;
            this.vButtonTemplate1.Image = null;
            this.vButtonTemplate1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplate1.ImageFromIconPack = "Ok";
            this.vButtonTemplate1.Location = new System.Drawing.Point(166, 96);
            this.vButtonTemplate1.MultiLineLabel = true;
            this.vButtonTemplate1.Name = "vButtonTemplate1";
            this.vButtonTemplate1.Size = new System.Drawing.Size(75, 23);
            this.vButtonTemplate1.TabIndex = 3;
            this.vButtonTemplate1.Text = "&Valider";
            this.vToolTip.SetToolTip(this.vButtonTemplate1, "Valide les modifications et ferme la fenêtre");
            this.vButtonTemplate1.UseVisualStyleBackColor = true;
            this.vButtonTemplate1.Click += new System.EventHandler(this.vButtonTemplate1_Click);
            //
            // vButtonTemplate2
            //
            this.vButtonTemplate2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonTemplate2.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
            this.vButtonTemplate2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButtonTemplate2.IconSize = 32;
            this.vButtonTemplate2.Image = null;
            this.vButtonTemplate2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplate2.ImageFromIconPack = "Annuler";
            this.vButtonTemplate2.Location = new System.Drawing.Point(247, 96);
            this.vButtonTemplate2.MultiLineLabel = true;
            this.vButtonTemplate2.Name = "vButtonTemplate2";
            this.vButtonTemplate2.Size = new System.Drawing.Size(75, 23);
            this.vButtonTemplate2.TabIndex = 4;
            this.vButtonTemplate2.Text = "&Annuler";
            this.vToolTip.SetToolTip(this.vButtonTemplate2, "Annule la modification des données et revient aux valeurs précédentes");
            this.vButtonTemplate2.UseVisualStyleBackColor = true;
            this.vButtonTemplate2.Click += new System.EventHandler(this.vButtonTemplate2_Click);
            //
            // vLabel1
            //
            this.vLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(12, 9);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(310, 47);
            this.vLabel1.TabIndex = 0;
            this.vLabel1.Text = "Un mot de passe est nécessaire pour accéder aux données chiffrées de ce certificat. Merci de bien vouloir le saisir dans le champ ci-dessous :";
            this.vToolTip.SetToolTip(this.vLabel1, "");
            //
            // vLabel2
            //
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(26, 68);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(82, 17);
            this.vLabel2.TabIndex = 1;
            this.vLabel2.Text = "&Mot de passe :";
            this.vToolTip.SetToolTip(this.vLabel2, "");
            //
            // vTextBox1
            //
            this.vTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBox1.ForceColor = false;
            this.vTextBox1.Location = new System.Drawing.Point(114, 65);
            this.vTextBox1.Name = "vTextBox1";
            this.vTextBox1.Size = new System.Drawing.Size(208, 20);
            this.vTextBox1.TabIndex = 2;
            this.vToolTip.SetToolTip(this.vTextBox1, "");
            this.vTextBox1.UseSystemPasswordChar = true;
            //
            // CertPassword
            //
            this.AcceptButton = this.vButtonTemplate1;
            this.CancelButton = this.vButtonTemplate2;
            this.ClientSize = new System.Drawing.Size(334, 131);
            this.Controls.Add(this.vTextBox1);
            this.Controls.Add(this.vLabel2);
            this.Controls.Add(this.vLabel1);
            this.Controls.Add(this.vButtonTemplate2);
            this.Controls.Add(this.vButtonTemplate1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CertPassword";
            this.Text = "Mot de passe du certificat";
            this.vToolTip.SetToolTip(this, "");
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private MelnoBex.Templates.VButtonTemplate vButtonTemplate1;
        private MelnoBex.Templates.VButtonTemplate vButtonTemplate2;
        private MelnoBex.VLabel vLabel1;
        private MelnoBex.VLabel vLabel2;
        private MelnoBex.VTextBox vTextBox1;
    }
}
