/*
 * Shows a client's account movements and purchases as two lists on separate tabs, reloading both
 * when the context control changes while visible or when the family checkbox is toggled.
 * ContextControlChanged stores the member number read from the context control, and Recharge
 * copies the checkbox state into both browsers and then reloads them with that number.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Listes;

namespace Clients
{
	/// <summary>
	/// Onglet « Comptes / Achats » des fiches clients : les mouvements de compte (BrowseMemComptes)
	/// et les achats (BrowseMemAchats) du client, lus par les requêtes en direct du réplicateur ;
	/// la case « Famille » étend les deux listes à toute la famille du client.
	/// </summary>
	public class ListeComptesAchats : ObnoTor.FormFlottante.TabForm
	{
		private MelnoBex.VTabControl vTabControl;
		private MelnoBex.VTabPage tabPageComptes;
		private MelnoBex.VTabPage tabPageAchats;
		private BrowseMemComptes browseComptes;
		private BrowseMemAchats browseAchats;
		private MelnoBex.VCheckBox vCheckBoxFamille;
		private string _No_Membre = "";

		public ListeComptesAchats()
		{
			InitializeComponent();
		}

		public override void ContextControlChanged(Control ContextControl, bool IsVisible)
		{
			// The member number is stored even while hidden, so a later checkbox toggle reloads
			// the current client.
			_No_Membre = ListeCartes.NoMembre(ContextControl);
			if (IsVisible)
				Recharge();
		}

		private void Recharge()
		{
			// FamilleClient is set before Reload so that each reload uses the current checkbox
			// state.
			browseComptes.FamilleClient = vCheckBoxFamille.Checked;
			browseAchats.FamilleClient = vCheckBoxFamille.Checked;
			browseComptes.Reload(_No_Membre);
			browseAchats.Reload(_No_Membre);
		}

		private void vCheckBoxFamille_CheckedChanged(object sender, EventArgs e)
		{
			Recharge();
		}

		private static BColumnHeader Colonne(string Texte, int Largeur, ColumnCasing Format)
		{
			BColumnHeader c = new BColumnHeader();
			c.Text = Texte;
			c.Width = Largeur;
			c.FormatChamp = Format;
			return c;
		}

		private void InitializeComponent()
		{
			this.vTabControl = new MelnoBex.VTabControl();
			this.tabPageComptes = new MelnoBex.VTabPage();
			this.tabPageAchats = new MelnoBex.VTabPage();
			this.browseComptes = new BrowseMemComptes();
			this.browseAchats = new BrowseMemAchats();
			this.vCheckBoxFamille = new MelnoBex.VCheckBox();
			this.SuspendLayout();
			// Colonnes dans l'ordre où BrowseMemComptes et BrowseMemAchats remplissent les lignes.
			this.browseComptes.Columns.AddRange(new BColumnHeader[] {
				Colonne("Date", 80, ColumnCasing.Date), Colonne("Type", 50, ColumnCasing.Normal), Colonne("Règlement", 110, ColumnCasing.ProcString),
				Colonne("Montant", 80, ColumnCasing.ProcMonnaies), Colonne("Magasin", 110, ColumnCasing.ProcString), Colonne("Code", 90, ColumnCasing.Code),
				Colonne("Différé", 80, ColumnCasing.Normal), Colonne("Caisse", 50, ColumnCasing.Normal), Colonne("Ticket", 60, ColumnCasing.ProcString),
				Colonne("Nom", 90, ColumnCasing.Nom), Colonne("Prénom", 90, ColumnCasing.Style) });
			this.browseComptes.Dock = DockStyle.Fill;
			this.browseComptes.Name = "browseComptes";
			this.browseAchats.Columns.AddRange(new BColumnHeader[] {
				Colonne("Date", 80, ColumnCasing.Date), Colonne("Qté", 40, ColumnCasing.Entier), Colonne("PV", 70, ColumnCasing.ProcMonnaies),
				Colonne("PVT", 70, ColumnCasing.ProcMonnaies), Colonne("Vendeur", 90, ColumnCasing.ProcString), Colonne("Référence", 110, ColumnCasing.ProcString),
				Colonne("Magasin", 110, ColumnCasing.ProcString), Colonne("Taille", 50, ColumnCasing.Normal), Colonne("Modèle", 80, ColumnCasing.Code),
				Colonne("Niveau 1", 70, ColumnCasing.Style), Colonne("Niveau 2", 70, ColumnCasing.Style), Colonne("Niveau 3", 70, ColumnCasing.Style),
				Colonne("Niveau 4", 70, ColumnCasing.Style), Colonne("Libellé", 110, ColumnCasing.Style), Colonne("Critère", 90, ColumnCasing.Style),
				Colonne("Marque", 80, ColumnCasing.Style), Colonne("Caisse", 50, ColumnCasing.Normal), Colonne("Ticket", 60, ColumnCasing.ProcString),
				Colonne("Nom", 90, ColumnCasing.Nom), Colonne("Prénom", 90, ColumnCasing.Style), Colonne("Code", 90, ColumnCasing.Code) });
			this.browseAchats.Dock = DockStyle.Fill;
			this.browseAchats.Name = "browseAchats";
			this.tabPageComptes.Controls.Add(this.browseComptes);
			this.tabPageComptes.Name = "tabPageComptes";
			this.tabPageComptes.Text = "Comptes";
			this.tabPageAchats.Controls.Add(this.browseAchats);
			this.tabPageAchats.Name = "tabPageAchats";
			this.tabPageAchats.Text = "Achats";
			this.vTabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.vTabControl.Controls.Add(this.tabPageComptes);
			this.vTabControl.Controls.Add(this.tabPageAchats);
			this.vTabControl.Location = new Point(0, 0);
			this.vTabControl.Name = "vTabControl";
			this.vTabControl.Size = new Size(470, 134);
			this.vCheckBoxFamille.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.vCheckBoxFamille.Location = new Point(4, 138);
			this.vCheckBoxFamille.Name = "vCheckBoxFamille";
			this.vCheckBoxFamille.Size = new Size(250, 18);
			this.vCheckBoxFamille.Text = "Toute la famille du client";
			this.vCheckBoxFamille.CheckedChanged += new EventHandler(this.vCheckBoxFamille_CheckedChanged);
			this.Controls.Add(this.vTabControl);
			this.Controls.Add(this.vCheckBoxFamille);
			this.FormSize = new Size(470, 160);
			this.Name = "ListeComptesAchats";
			this.Size = new Size(470, 160);
			this.Titre = "Comptes / Achats";
			this.ResumeLayout(false);
		}
	}
}
