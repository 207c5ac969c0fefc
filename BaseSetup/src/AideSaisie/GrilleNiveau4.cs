/*
 * A form derived from GrilleNiveau that fixes its grid type to TypeGrille.Niveau4.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BaseSetup.AideSaisie
{
    public class GrilleNiveau4 : GrilleNiveau
    {
        protected override void Dispose(bool disposing)
        {
            // Disposes the container only on explicit disposal, then defers to the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "GrilleNiveau4";
        }
        #endregion

        public GrilleNiveau4()
        {
            InitializeComponent();
            // Set after InitializeComponent, once designer settings are applied.
            Grille = TypeGrille.Niveau4;
        }
    }
}
