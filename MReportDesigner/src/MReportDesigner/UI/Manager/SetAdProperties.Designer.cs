namespace MReportDesigner.UI.Manager
{
    partial class SetAdProperties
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
            this.vButtonCancel = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonOK = new MelnoBex.Templates.VButtonTemplate();
            this.vGroupBox2 = new MelnoBex.VGroupBox();
            this.vNumericUpDown1 = new MelnoBex.VNumericUpDown();
            this.vLabel1 = new MelnoBex.VLabel();
            this.vGroupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // vButtonCancel
            // 
            this.vButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonCancel.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
            this.vButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButtonCancel.IconSize = 32;
            this.vButtonCancel.Image = null;
            this.vButtonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonCancel.ImageFromIconPack = "Annuler";
            this.vButtonCancel.Location = new System.Drawing.Point(158, 71);
            this.vButtonCancel.MultiLineLabel = true;
            this.vButtonCancel.Name = "vButtonCancel";
            this.vButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.vButtonCancel.TabIndex = 3;
            this.vButtonCancel.Text = "&Annuler";
            this.vToolTip.SetToolTip(this.vButtonCancel, "Annule la modification des données et revient aux valeurs précédentes");
            this.vButtonCancel.UseVisualStyleBackColor = true;
            this.vButtonCancel.Click += new System.EventHandler(this.vButtonTemplate1_Click);
            // 
            // vButtonOK
            // 
            this.vButtonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonOK.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
            this.vButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.vButtonOK.IconSize = 32;
            this.vButtonOK.Image = null;
            this.vButtonOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonOK.ImageFromIconPack = "Ok";
            this.vButtonOK.Location = new System.Drawing.Point(77, 71);
            this.vButtonOK.MultiLineLabel = true;
            this.vButtonOK.Name = "vButtonOK";
            this.vButtonOK.Size = new System.Drawing.Size(75, 23);
            this.vButtonOK.TabIndex = 2;
            this.vButtonOK.Text = "&Valider";
            this.vToolTip.SetToolTip(this.vButtonOK, "Valide les modifications et ferme la fenêtre");
            this.vButtonOK.UseVisualStyleBackColor = true;
            this.vButtonOK.Click += new System.EventHandler(this.vButtonTemplate2_Click);
            // 
            // vGroupBox2
            // 
            this.vGroupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBox2.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox2.Controls.Add(this.vNumericUpDown1);
            this.vGroupBox2.Controls.Add(this.vLabel1);
            this.vGroupBox2.Location = new System.Drawing.Point(11, 12);
            this.vGroupBox2.Name = "vGroupBox2";
            this.vGroupBox2.Size = new System.Drawing.Size(222, 50);
            this.vGroupBox2.TabIndex = 4;
            this.vGroupBox2.TabStop = false;
            this.vGroupBox2.Text = "Propriété des photos";
            this.vToolTip.SetToolTip(this.vGroupBox2, "");
            // 
            // vNumericUpDown1
            // 
            this.vNumericUpDown1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.vNumericUpDown1.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDown1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDown1.Location = new System.Drawing.Point(161, 19);
            this.vNumericUpDown1.Minimum = new decimal(new int[] { 5, 0, 0, 0 });
            this.vNumericUpDown1.Name = "vNumericUpDown1";
            this.vNumericUpDown1.Size = new System.Drawing.Size(55, 21);
            this.vNumericUpDown1.TabIndex = 1;
            this.vToolTip.SetToolTip(this.vNumericUpDown1, "");
            // 
            // vLabel1
            // 
            this.vLabel1.AutoSize = true;
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.Location = new System.Drawing.Point(14, 21);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(141, 13);
            this.vLabel1.TabIndex = 0;
            this.vLabel1.Text = "Largeur des photos, en mm :";
            this.vToolTip.SetToolTip(this.vLabel1, "");
            // 
            // SetAdProperties
            // 
            this.AcceptButton = this.vButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.vButtonCancel;
            this.ClientSize = new System.Drawing.Size(239, 100);
            this.Controls.Add(this.vGroupBox2);
            this.Controls.Add(this.vButtonOK);
            this.Controls.Add(this.vButtonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SetAdProperties";
            this.Text = "Fenêtre de Propriétés avançées";
            this.vToolTip.SetToolTip(this, "");
            this.vGroupBox2.ResumeLayout(false);
            this.vGroupBox2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private MelnoBex.Templates.VButtonTemplate vButtonCancel;
        private MelnoBex.Templates.VButtonTemplate vButtonOK;
        private MelnoBex.VGroupBox vGroupBox2;
        private MelnoBex.VNumericUpDown vNumericUpDown1;
        private MelnoBex.VLabel vLabel1;
    }
}
