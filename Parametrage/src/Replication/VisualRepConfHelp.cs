/*
 * A help dialog for the replication schema window. It shows four translated paragraphs about the
 * schema, the service list, the token manager and export/import. The dialog closes through its
 * Close button, which is also the form's CancelButton, so Escape closes it too.
 */
using System;
using System.Windows.Forms;
using LoadResources;

namespace Parametrage.Replication
{
    /// <summary>
    /// Aide de la fenêtre du schéma de la réplication (bouton "?" de VisualRepConf) : ce que
    /// montrent ses listes et ce que font ses boutons.
    /// </summary>
    public class VisualRepConfHelp : ObnoTor.VForm
    {
        private System.ComponentModel.IContainer components = null;
        private MelnoBex.Templates.VExplainations vExplainations1;
        private MelnoBex.Templates.VButtonTemplate vClose;

        public VisualRepConfHelp()
        {
            InitializeComponent();
        }

        private void vClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each paragraph is translated on its own and then joined with two line breaks, so the
        /// paragraphs stay apart.
        /// </summary>
        private void InitializeComponent()
        {
            this.vExplainations1 = new MelnoBex.Templates.VExplainations();
            this.vClose = new MelnoBex.Templates.VButtonTemplate();
            this.SuspendLayout();
            // 
            // vExplainations1
            // 
            this.vExplainations1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.vExplainations1.BackColor = System.Drawing.Color.Transparent;
            this.vExplainations1.ColorFix = true;
            this.vExplainations1.ForeColor = System.Drawing.SystemColors.Highlight;
            this.vExplainations1.Location = new System.Drawing.Point(12, 9);
            this.vExplainations1.Name = "vExplainations1";
            this.vExplainations1.Size = new System.Drawing.Size(456, 220);
            this.vExplainations1.TabIndex = 0;
            this.vExplainations1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.vExplainations1.Text =
                LoadPack.Translate("Le schéma montre les services de réplication et le service supérieur de chacun.") + Environment.NewLine + Environment.NewLine
                + LoadPack.Translate("La liste des services donne l'adresse, le port et le magasin par défaut de chaque service : Créer, Modifier et Supprimer agissent sur cette liste.") + Environment.NewLine + Environment.NewLine
                + LoadPack.Translate("Le gestionnaire de jetons répartit les jetons de la licence entre les services ; les transferts de jetons en cours sont listés en bas.") + Environment.NewLine + Environment.NewLine
                + LoadPack.Translate("Exporter enregistre le schéma dans un fichier, Importer le relit.");
            // 
            // vClose
            // 
            this.vClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.vClose.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Close;
            this.vClose.DialogResult = DialogResult.Cancel;
            this.vClose.Location = new System.Drawing.Point(388, 236);
            this.vClose.Name = "vClose";
            this.vClose.Size = new System.Drawing.Size(80, 24);
            this.vClose.TabIndex = 1;
            this.vClose.Text = LoadPack.Translate("&Fermer");
            this.vClose.Click += new EventHandler(this.vClose_Click);
            // 
            // VisualRepConfHelp
            // 
            this.CancelButton = this.vClose;
            this.ClientSize = new System.Drawing.Size(480, 268);
            this.Controls.Add(this.vExplainations1);
            this.Controls.Add(this.vClose);
            this.Name = "VisualRepConfHelp";
            this.Text = LoadPack.Translate("Aide : schéma de la réplication");
            this.ResumeLayout(false);
        }
    }
}
