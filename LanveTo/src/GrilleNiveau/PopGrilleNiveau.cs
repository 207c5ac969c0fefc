/*
 * Small fixed window with no control box that shows a list of GrilleNiveau objects in a
 * BrowseRechercheRapide and reports the one the user picks. The Liste setter hands the list to the
 * browse control and builds its rows at once. A click and the Return key both go through _Choix,
 * which does nothing unless the selection is valid, then takes the GrilleNiveau carried by the
 * selected row and raises EvGrilleNiveau with it. The window does not close or hide itself here,
 * so whoever handles the event decides what happens to it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace LanveTo.GrilleNiveau
{
    /// <summary>
    /// Fenêtre surgissante de AvGrilleNiveau : la liste des grilles récentes (BrowseRechercheRapide).
    /// Un clic ou Entrée sur une ligne lève EvGrilleNiveau avec la grille de la ligne.
    /// </summary>
    public class PopGrilleNiveau : Form
    {
        private BrowseRechercheRapide browseRechercheRapide1;

        /// <summary>
        /// Raised once per accepted click or Return; no event fires when the selection is not
        /// valid.
        /// </summary>
        public event EventHandler<EventArgsGrilleNiveau> EvGrilleNiveau;

        public PopGrilleNiveau()
        {
            this.browseRechercheRapide1 = new BrowseRechercheRapide();
            this.SuspendLayout();
            this.browseRechercheRapide1.Dock = DockStyle.Fill;
            this.browseRechercheRapide1.Name = "browseRechercheRapide1";
            this.browseRechercheRapide1.Click += new EventHandler(browseRechercheRapide1_Click);
            this.browseRechercheRapide1.KeyUp += new KeyEventHandler(browseRechercheRapide1_KeyUp);
            this.ClientSize = new Size(210, 120);
            this.Controls.Add(this.browseRechercheRapide1);
            this.ControlBox = false;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PopGrilleNiveau";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Grilles proposées : la liste est construite dès qu'elle est donnée.
        /// </summary>
        public List<GrilleNiveau> Liste
        {
            get { return this.browseRechercheRapide1.Liste; }
            set
            {
                // The getter returns the list held by the browse control, so it reflects whatever
                // was last assigned here.
                this.browseRechercheRapide1.Liste = value;
                this.browseRechercheRapide1.GeneListe();
            }
        }

        private void _Choix()
        {
            if (!this.browseRechercheRapide1.SelectValide())
                return;
            // The cast expects the row's second cell to carry the GrilleNiveau object itself.
            GrilleNiveau grille = (GrilleNiveau)this.browseRechercheRapide1.Items[this.browseRechercheRapide1.Selected].data[1].donnee;
            if (EvGrilleNiveau != null)
                EvGrilleNiveau(this, new EventArgsGrilleNiveau(grille));
        }

        private void browseRechercheRapide1_Click(object sender, EventArgs e)
        {
            _Choix();
        }

        private void browseRechercheRapide1_KeyUp(object sender, KeyEventArgs e)
        {
            // Handled on key release, and the key is marked handled so it goes no further.
            if (e.KeyCode == Keys.Return)
            {
                _Choix();
                e.Handled = true;
            }
        }
    }
}
