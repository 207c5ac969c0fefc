namespace MReportDesigner
{
    partial class ReportSelecter
    {
        private System.ComponentModel.IContainer components;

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
            this.categoriseurAnalyses1 = new MReportDesigner.Manager.CategoriseurAnalyses();
            this.vButtonCancel = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonOk = new MelnoBex.Templates.VButtonTemplate();
            this.SuspendLayout();
            // 
            // categoriseurAnalyses1
            // 
            this.categoriseurAnalyses1.BackColor = System.Drawing.SystemColors.Control;
            this.categoriseurAnalyses1.Dock = System.Windows.Forms.DockStyle.Top;
            this.categoriseurAnalyses1.ImgDefaultDossier = "EditionDossier48";
            this.categoriseurAnalyses1.Location = new System.Drawing.Point(0, 0);
            this.categoriseurAnalyses1.Name = "categoriseurAnalyses1";
            this.categoriseurAnalyses1.SelectedItem = null;
            this.categoriseurAnalyses1.Size = new System.Drawing.Size(576, 310);
            this.categoriseurAnalyses1.TabIndex = 0;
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
            this.vButtonCancel.Location = new System.Drawing.Point(496, 312);
            this.vButtonCancel.MultiLineLabel = true;
            this.vButtonCancel.Name = "vButtonCancel";
            this.vButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.vButtonCancel.TabIndex = 4;
            this.vButtonCancel.Text = "&Annuler";
            this.vButtonCancel.Click += new System.EventHandler(this.vButtonCancel_Click);
            // 
            // vButtonOk
            // 
            this.vButtonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonOk.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
            this.vButtonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.vButtonOk.IconSize = 32;
            this.vButtonOk.Image = null;
            this.vButtonOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonOk.ImageFromIconPack = "Ok";
            this.vButtonOk.Location = new System.Drawing.Point(415, 312);
            this.vButtonOk.MultiLineLabel = true;
            this.vButtonOk.Name = "vButtonOk";
            this.vButtonOk.Size = new System.Drawing.Size(75, 23);
            this.vButtonOk.TabIndex = 3;
            this.vButtonOk.Text = "&Valider";
            this.vButtonOk.Click += new System.EventHandler(this.vButtonOk_Click);
            // 
            // ReportSelecter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(576, 341);
            this.Controls.Add(this.vButtonCancel);
            this.Controls.Add(this.vButtonOk);
            this.Controls.Add(this.categoriseurAnalyses1);
            this.Name = "ReportSelecter";
            this.Text = "Choisissez une analyse";
            this.ResumeLayout(false);
        }

        private MReportDesigner.Manager.CategoriseurAnalyses categoriseurAnalyses1;
        protected MelnoBex.Templates.VButtonTemplate vButtonCancel;
        protected MelnoBex.Templates.VButtonTemplate vButtonOk;
    }
}
