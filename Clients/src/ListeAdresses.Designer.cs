namespace Clients
{
    partial class ListeAdresses
    {
        private System.ComponentModel.IContainer components = null;
        private Clients.TabForms.BrowseAdresses browseAdresses1;

        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.browseAdresses1 = new Clients.TabForms.BrowseAdresses();
            this.SuspendLayout();
            // 
            // browseAdresses1
            // 
            this.browseAdresses1.BackColor = System.Drawing.SystemColors.Control;
            this.browseAdresses1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browseAdresses1.Location = new System.Drawing.Point(0, 0);
            this.browseAdresses1.Name = "browseAdresses1";
            this.browseAdresses1.Size = new System.Drawing.Size(603, 266);
            this.browseAdresses1.TabIndex = 0;
            this.vToolTip.SetToolTip(this.browseAdresses1, "");
            // 
            // ListeAdresses2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.browseAdresses1);
            this.Name = "ListeAdresses2";
            this.Size = new System.Drawing.Size(603, 266);
            this.Titre = "Adresses";
            this.vToolTip.SetToolTip(this, "");
            this.ResumeLayout(false);

        }

    }
}
