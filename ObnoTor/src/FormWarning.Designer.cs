namespace ObnoTor
{
    partial class FormWarning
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

        private void InitializeComponent()
        {
            this.vButtonClose = new MelnoBex.Templates.VButtonTemplate();
            this.vCheckmessage = new MelnoBex.VCheckBox();
            this.vWebBrowser1 = new MelnoBex.VWebBrowser();
            this.vPanel1 = new MelnoBex.VPanel();
            this.vPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // vButtonClose
            // 
            this.vButtonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonClose.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Close;
            this.vButtonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButtonClose.IconSize = 32;
            this.vButtonClose.Image = null;
            this.vButtonClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonClose.ImageFromIconPack = "Fermer";
            this.vButtonClose.Location = new System.Drawing.Point(507, 275);
            this.vButtonClose.MultiLineLabel = true;
            this.vButtonClose.Name = "vButtonClose";
            this.vButtonClose.Size = new System.Drawing.Size(75, 23);
            this.vButtonClose.TabIndex = 2;
            this.vButtonClose.Text = "&Fermer";
            this.vToolTip.SetToolTip(this.vButtonClose, "Ferme la fenêtre");
            this.vButtonClose.UseVisualStyleBackColor = true;
            this.vButtonClose.Click += new System.EventHandler(this.vButtonClose_Click);
            // 
            // vCheckmessage
            // 
            this.vCheckmessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vCheckmessage.AutoSize = true;
            this.vCheckmessage.BackColor = System.Drawing.Color.Transparent;
            this.vCheckmessage.ImageFromIconPack = null;
            this.vCheckmessage.Location = new System.Drawing.Point(12, 279);
            this.vCheckmessage.Name = "vCheckmessage";
            this.vCheckmessage.Size = new System.Drawing.Size(200, 17);
            this.vCheckmessage.TabIndex = 1;
            this.vCheckmessage.Text = "Ne plus faire apparaître ce message ";
            this.vToolTip.SetToolTip(this.vCheckmessage, "");
            this.vCheckmessage.UseVisualStyleBackColor = true;
            // 
            // vWebBrowser1
            // 
            this.vWebBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vWebBrowser1.Location = new System.Drawing.Point(2, 2);
            this.vWebBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.vWebBrowser1.Name = "vWebBrowser1";
            this.vWebBrowser1.Size = new System.Drawing.Size(566, 253);
            this.vWebBrowser1.TabIndex = 0;
            this.vToolTip.SetToolTip(this.vWebBrowser1, "");
            // 
            // vPanel1
            // 
            this.vPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.vPanel1.Controls.Add(this.vWebBrowser1);
            this.vPanel1.ExStyle = MelnoBex.PanelExStyle.LightDown;
            this.vPanel1.Location = new System.Drawing.Point(12, 12);
            this.vPanel1.Name = "vPanel1";
            this.vPanel1.Padding = new System.Windows.Forms.Padding(2);
            this.vPanel1.Size = new System.Drawing.Size(570, 257);
            this.vPanel1.TabIndex = 0;
            this.vToolTip.SetToolTip(this.vPanel1, "");
            // 
            // FormWarning
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.vButtonClose;
            this.ClientSize = new System.Drawing.Size(594, 310);
            this.Controls.Add(this.vPanel1);
            this.Controls.Add(this.vCheckmessage);
            this.Controls.Add(this.vButtonClose);
            this.Name = "FormWarning";
            this.Text = "Alertes de l'utilisateur";
            this.vToolTip.SetToolTip(this, "");
            this.AvantSauvegardXml += new System.EventHandler(this.FormWarning_AvantSauvegardXml);
            this.ApresLectureXml += new System.EventHandler(this.FormWarning_ApresLectureXml);
            this.vPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private MelnoBex.Templates.VButtonTemplate vButtonClose;
        private MelnoBex.VCheckBox vCheckmessage;
        private MelnoBex.VWebBrowser vWebBrowser1;
        private MelnoBex.VPanel vPanel1;
    }
}
