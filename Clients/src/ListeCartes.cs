/*
 * Lists a customer's loyalty cards from table carte, with the card type from typecarte and the
 * code reached through codecarte. It also provides NoMembre, the rule by which this tab, ListeBons
 * and ListeCarteInterne read the customer number from their context control. The list is
 * regenerated on each visible context change, and the entry form receives the number as context.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Browse;
using Listes;

namespace Clients
{
	/// <summary>
	/// Onglet « Cartes » des fiches clients (ListeClients, ClientsModif, MembreModif) : les cartes
	/// de fidélité du client (table carte), modifiées par ModifCarte comme dans AllCartes.
	/// </summary>
	public class ListeCartes : ObnoTor.FormFlottante.TabForm
	{
		private Browse.Browse browse;
		private BrowseColumnHeader bColCode;
		private BrowseColumnHeader bColType;
		private BrowseColumnHeader bColValidite;
		private BrowseColumnHeader bColPoints;
		private BrowseColumnHeader bColVente;
		private MelnoBex.Templates.VButtonTemplate vButtonCreer;
		private MelnoBex.Templates.VButtonTemplate vButtonModifier;
		private MelnoBex.Templates.VButtonTemplate vButtonSupprimer;
		private string _No_Membre = "";

		public ListeCartes()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Numéro du client de la fiche ou de la ligne courante : la ligne choisie d'une liste de
		/// clients, la fiche client ou la fiche membre ouverte ("" sans client).
		/// </summary>
		internal static string NoMembre(Control ContextControl)
		{
			// A browse list yields its ChampDeReference only when SelectValide reports a valid
			// selection. A ClientsModif or MembreModif form yields its Reference. Any other
			// control yields "", which the tabs turn into a "false" filter.
			if (ContextControl is Browse.Browse)
				return ((Browse.Browse)ContextControl).SelectValide() ? Convert.ToString(((Browse.Browse)ContextControl).ChampDeReference) : "";
			if (ContextControl is ClientsModif)
				return ((ClientsModif)ContextControl).Reference;
			if (ContextControl is MembreModif)
				return ((MembreModif)ContextControl).Reference;
			return "";
		}

		public override void ContextControlChanged(Control ContextControl, bool IsVisible)
		{
			_No_Membre = NoMembre(ContextControl);
			if (!IsVisible)
				return;
			// A customer not yet saved has no number, and nothing to list.
			browse.SqlAddWhere = _No_Membre == "" ? "false" : "c.no_membre = '" + _No_Membre.Replace("'", "''") + "'";
			browse.GeneListe();
		}

		private void browse_EventCreationModification(object sender, BrowseEventDataArgs e)
		{
			e.BrowseContext = _No_Membre;
		}

		private void InitializeComponent()
		{
			this.browse = new Browse.Browse();
			this.bColCode = new BrowseColumnHeader();
			this.bColType = new BrowseColumnHeader();
			this.bColValidite = new BrowseColumnHeader();
			this.bColPoints = new BrowseColumnHeader();
			this.bColVente = new BrowseColumnHeader();
			this.vButtonCreer = new MelnoBex.Templates.VButtonTemplate();
			this.vButtonModifier = new MelnoBex.Templates.VButtonTemplate();
			this.vButtonSupprimer = new MelnoBex.Templates.VButtonTemplate();
			this.SuspendLayout();
			this.bColCode.ChampSQL = "cd.code";
			this.bColCode.Text = "Code";
			this.bColCode.Width = 110;
			this.bColCode.FormatChamp = ColumnCasing.Code;
			this.bColType.ChampSQL = "tc.libelle";
			this.bColType.Text = "Type de carte";
			this.bColType.Width = 140;
			this.bColType.FormatChamp = ColumnCasing.Style;
			this.bColValidite.ChampSQL = "c.date_validite";
			this.bColValidite.Text = "Date de validité";
			this.bColValidite.Width = 100;
			this.bColValidite.FormatChamp = ColumnCasing.Date;
			this.bColPoints.ChampSQL = "c.n_point";
			this.bColPoints.Text = "Points";
			this.bColPoints.Width = 60;
			this.bColPoints.FormatChamp = ColumnCasing.Entier;
			this.bColVente.ChampSQL = "c.total_vente";
			this.bColVente.Text = "Total des ventes";
			this.bColVente.Width = 100;
			this.bColVente.FormatChamp = ColumnCasing.Numeric;
			this.browse.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.browse.Columns.AddRange(new BColumnHeader[] { this.bColCode, this.bColType, this.bColValidite, this.bColPoints, this.bColVente });
			this.browse.BCreer = this.vButtonCreer;
			this.browse.BModifier = this.vButtonModifier;
			this.browse.BSupprimer = this.vButtonSupprimer;
			this.browse.Location = new Point(0, 0);
			this.browse.Name = "browse";
			this.browse.Rights = JaldaNex.CSTRights.Client_WriteCarte;
			this.browse.Size = new Size(470, 130);
			this.browse.SqlAddTable = "carte AS c LEFT JOIN typecarte AS tc ON (tc.no_typecarte = c.no_typecarte) LEFT JOIN codecarte AS cc ON (cc.no_carte = c.no_carte) LEFT JOIN code AS cd ON (cd.no_code = cc.no_code)";
			this.browse.SqlChampDeReference = "c.no_carte";
			this.browse.TypeFormSaisie = "Clients.ModifCarte,Clients";
			this.browse.EventCreation += new EventData(this.browse_EventCreationModification);
			this.browse.EventModification += new EventData(this.browse_EventCreationModification);
			this.vButtonCreer.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.vButtonCreer.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Create;
			this.vButtonCreer.Location = new Point(0, 134);
			this.vButtonCreer.Name = "vButtonCreer";
			this.vButtonCreer.Size = new Size(100, 24);
			this.vButtonModifier.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.vButtonModifier.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Modify;
			this.vButtonModifier.Location = new Point(104, 134);
			this.vButtonModifier.Name = "vButtonModifier";
			this.vButtonModifier.Size = new Size(100, 24);
			this.vButtonSupprimer.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.vButtonSupprimer.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Delete;
			this.vButtonSupprimer.Location = new Point(208, 134);
			this.vButtonSupprimer.Name = "vButtonSupprimer";
			this.vButtonSupprimer.Size = new Size(100, 24);
			this.Controls.Add(this.browse);
			this.Controls.Add(this.vButtonCreer);
			this.Controls.Add(this.vButtonModifier);
			this.Controls.Add(this.vButtonSupprimer);
			this.FormSize = new Size(470, 160);
			this.Name = "ListeCartes";
			this.Size = new Size(470, 160);
			this.Titre = "Cartes";
			this.ResumeLayout(false);
		}
	}
}
