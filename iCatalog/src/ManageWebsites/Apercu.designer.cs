namespace iCatalog.ManageWebsites
{
    partial class Apercu
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            this.vWebBrowser1 = new MelnoBex.VWebBrowser();
            this.SuspendLayout();
            // 
            // vWebBrowser1
            // 
            this.vWebBrowser1.AllowNavigation = false;
            this.vWebBrowser1.AllowWebBrowserDrop = false;
            this.vWebBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vWebBrowser1.IsWebBrowserContextMenuEnabled = false;
            this.vWebBrowser1.Location = new System.Drawing.Point(0, 0);
            this.vWebBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.vWebBrowser1.Name = "vWebBrowser1";
            this.vWebBrowser1.Size = new System.Drawing.Size(284, 264);
            this.vWebBrowser1.TabIndex = 0;
            this.vWebBrowser1.WebBrowserShortcutsEnabled = false;
            // 
            // Apercu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 264);
            this.Controls.Add(this.vWebBrowser1);
            this.Name = "Apercu";
            this.Text = "Apercu";
            this.ResumeLayout(false);

        }

        #endregion

        private MelnoBex.VWebBrowser vWebBrowser1;
    }
}
