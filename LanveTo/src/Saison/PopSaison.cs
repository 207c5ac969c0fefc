/*
 * A pop-up that lists seasons and reports the one the user picks. Assigning Liste passes the list
 * to the browse control and rebuilds its rows right away. A click or the Return key both go to
 * _Choix. _Choix does nothing unless the browse reports a valid selection. Otherwise it reads the
 * GrilleSaison object stored in the second cell of the selected row and raises EvGrilleSaison with
 * it. The form has no control box, no icon, no title and no taskbar entry, so it appears as a
 * plain framed list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace LanveTo.Saison
{
    /// <summary>
    /// Fenêtre surgissante de AvSaison : la liste des saisons récentes (BrowseRechercheRapide).
    /// Un clic ou Entrée sur une ligne lève EvGrilleSaison avec la saison de la ligne.
    /// </summary>
    public class PopSaison : Form
    {
        private BrowseRechercheRapide browseRechercheRapide1;

        public event EventHandler<EventArgsSaison> EvGrilleSaison;

        public PopSaison()
        {
            this.browseRechercheRapide1 = new BrowseRechercheRapide();
            this.SuspendLayout();
            this.browseRechercheRapide1.Dock = DockStyle.Fill;
            this.browseRechercheRapide1.Name = "browseRechercheRapide1";
            this.browseRechercheRapide1.Click += new EventHandler(browseRechercheRapide1_Click);
            // Return is acted on when the key is released, and every other key is left to the
            // browse control.
            this.browseRechercheRapide1.KeyUp += new KeyEventHandler(browseRechercheRapide1_KeyUp);
            this.ClientSize = new Size(210, 120);
            this.Controls.Add(this.browseRechercheRapide1);
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PopSaison";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Saisons proposées : la liste est construite dès qu'elle est donnée.
        /// </summary>
        public List<GrilleSaison> Liste
        {
            get { return this.browseRechercheRapide1.Liste; }
            set
            {
                this.browseRechercheRapide1.Liste = value;
                this.browseRechercheRapide1.GeneListe();
            }
        }

        private void _Choix()
        {
            // This guard keeps Items from being indexed with an invalid Selected value, for
            // example when the list is empty or nothing is highlighted.
            if (!this.browseRechercheRapide1.SelectValide())
                return;
            // The second cell holds the GrilleSaison object itself rather than its text, so it is
            // cast and passed on unchanged.
            GrilleSaison grille = (GrilleSaison)this.browseRechercheRapide1.Items[this.browseRechercheRapide1.Selected].data[1].donnee;
            // With no subscriber the choice is silently dropped, and the pop-up stays as it is.
            if (EvGrilleSaison != null)
                EvGrilleSaison(this, new EventArgsSaison(grille));
        }

        private void browseRechercheRapide1_Click(object sender, EventArgs e)
        {
            _Choix();
        }

        private void browseRechercheRapide1_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                _Choix();
                // The Return key is marked as handled only after the choice has been raised.
                e.Handled = true;
            }
        }
    }
}
