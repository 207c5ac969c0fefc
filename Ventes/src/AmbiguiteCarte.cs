/*
 * Shows the candidate cards in a detail list, one row per card in the order the list was given, so
 * a selected row index points straight back into _Cartes. The first row starts selected. OK or a
 * double-click on a row raises EventSelect with that card and closes the window. Cancel closes
 * without raising anything.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GestionBase.ClassWrite;
using LoadResources;
using MelnoBex.Templates;

namespace Ventes
{
    /// <summary>
    /// Choice among several cards that answer the customer searched at the till (OVentes.ChangeClient,
    /// non-modal): the cards are listed with their code, type, holder and validity; the one
    /// chosen is given by EventSelect, then the window closes.
    /// </summary>
    public class AmbiguiteCarte : ObnoTor.VForm
    {
        public class EventArgsCarte : EventArgs
        {
            public readonly LCarte Parametre;

            public EventArgsCarte(LCarte Parametre)
            {
                this.Parametre = Parametre;
            }
        }

        public event EventHandler<EventArgsCarte> EventSelect;

        private ListView listCartes;
        private VButtonTemplate vOk;
        private VButtonTemplate vAnnuler;
        /// <summary>
        /// Row i of listCartes is _Cartes[i]. Rows are never reordered here, and vOk_Click relies
        /// on that mapping.
        /// </summary>
        private readonly List<LCarte> _Cartes;

        public AmbiguiteCarte(List<LCarte> Cartes)
        {
            _Cartes = Cartes;
            InitializeComponent();
            foreach (LCarte Carte in Cartes)
            {
                // Only the first code of a card is shown, and a card with no codes shows an empty
                // code cell.
                string Code = Carte.CodeCartes.Count > 0 ? Carte.CodeCartes[0].Code.Code : "";
                string Titulaire = Carte.Membre != null ? (Carte.Membre.Nom + " " + Carte.Membre.Prenom).Trim() : "";
                // DateTime.MinValue means the card has no validity date, so the cell stays blank.
                string Validite = Carte.Date_Validite == DateTime.MinValue ? "" : Carte.Date_Validite.ToShortDateString();
                listCartes.Items.Add(new ListViewItem(new[] { Code, Carte.TypeCarte.Libelle, Titulaire, Validite }));
            }
            // Preselecting the first row lets OK work at once without a click. An empty list
            // leaves nothing selected.
            if (listCartes.Items.Count > 0)
                listCartes.Items[0].Selected = true;
        }

        private void vOk_Click(object sender, EventArgs e)
        {
            // With no selection the window stays open and no event is raised.
            if (listCartes.SelectedIndices.Count == 0)
                return;
            LCarte Choix = _Cartes[listCartes.SelectedIndices[0]];
            if (EventSelect != null)
                EventSelect(this, new EventArgsCarte(Choix));
            Close();
        }

        private void vAnnuler_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.listCartes = new ListView();
            this.vOk = new VButtonTemplate();
            this.vAnnuler = new VButtonTemplate();
            this.SuspendLayout();
            this.listCartes.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listCartes.Location = new Point(8, 8);
            this.listCartes.Name = "listCartes";
            this.listCartes.Size = new Size(470, 180);
            this.listCartes.View = View.Details;
            this.listCartes.FullRowSelect = true;
            this.listCartes.MultiSelect = false;
            this.listCartes.Columns.Add(LoadPack.Translate("Code"), 120);
            this.listCartes.Columns.Add(LoadPack.Translate("Type de carte"), 120);
            this.listCartes.Columns.Add(LoadPack.Translate("Titulaire"), 140);
            this.listCartes.Columns.Add(LoadPack.Translate("Validité"), 80);
            this.listCartes.DoubleClick += new EventHandler(this.vOk_Click);
            this.vOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.vOk.ButtonTemplate = VButtonTemplateType.OK;
            this.vOk.Location = new Point(290, 196);
            this.vOk.Name = "vOk";
            this.vOk.Size = new Size(90, 28);
            this.vOk.Click += new EventHandler(this.vOk_Click);
            this.vAnnuler.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.vAnnuler.ButtonTemplate = VButtonTemplateType.Cancel;
            this.vAnnuler.Location = new Point(388, 196);
            this.vAnnuler.Name = "vAnnuler";
            this.vAnnuler.Size = new Size(90, 28);
            this.vAnnuler.Click += new EventHandler(this.vAnnuler_Click);
            this.ClientSize = new Size(486, 232);
            this.Controls.Add(this.listCartes);
            this.Controls.Add(this.vOk);
            this.Controls.Add(this.vAnnuler);
            this.Name = "AmbiguiteCarte";
            this.Text = "Choix de la carte";
            this.ResumeLayout(false);
        }
    }
}
