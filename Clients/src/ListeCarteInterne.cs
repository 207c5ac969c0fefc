/*
 * Lists, on a customer-record tab, the card rows of cp_carte for one customer, joined to cp_param
 * for the card type and to code for the card code. Creating or modifying a row opens the entry
 * form with the customer number as browse context.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Browse;
using Listes;

namespace Clients
{
	/// <summary>
	/// Onglet « Cartes internes » des fiches clients : les cartes pré-payées du client (table
	/// cp_carte), modifiées par la fiche de carte de 014 GestionVteBis (ModifCartePaiement).
	/// </summary>
	public class ListeCarteInterne : ObnoTor.FormFlottante.TabForm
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

		public ListeCarteInterne()
		{
			InitializeComponent();
		}

		public override void ContextControlChanged(Control ContextControl, bool IsVisible)
		{
			// Stored even while the tab is hidden, so the create or modify handler passes the
			// customer of the latest context.
			_No_Membre = ListeCartes.NoMembre(ContextControl);
			if (!IsVisible)
				return;
			// A customer not yet saved has no number, and nothing to list.
			browse.SqlAddWhere = _No_Membre == "" ? "false" : "cp.no_membre = '" + _No_Membre.Replace("'", "''") + "'";
			browse.GeneListe();
		}

		private void browse_EventCreationModification(object sender, BrowseEventDataArgs e)
		{
			// An empty string here means there is no saved customer.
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
			this.bColType.ChampSQL = "p.libelle";
			this.bColType.Text = "Type de carte";
			this.bColType.Width = 140;
			this.bColType.FormatChamp = ColumnCasing.Style;
			this.bColValidite.ChampSQL = "cp.date_validite";
			this.bColValidite.Text = "Date de validité";
			this.bColValidite.Width = 100;
			this.bColValidite.FormatChamp = ColumnCasing.Date;
			this.bColPoints.ChampSQL = "cp.date_emit";
			this.bColPoints.Text = "Emise le";
			this.bColPoints.Width = 60;
			this.bColPoints.FormatChamp = ColumnCasing.Date;
			this.bColVente.ChampSQL = "cp.valeur";
			this.bColVente.Text = "Valeur";
			this.bColVente.Width = 100;
			this.bColVente.FormatChamp = ColumnCasing.Numeric;
			this.browse.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.browse.Columns.AddRange(new BColumnHeader[] { this.bColCode, this.bColType, this.bColValidite, this.bColPoints, this.bColVente });
			this.browse.BCreer = this.vButtonCreer;
			this.browse.BModifier = this.vButtonModifier;
			this.browse.BSupprimer = this.vButtonSupprimer;
			this.browse.Location = new Point(0, 0);
			this.browse.Name = "browse";
			this.browse.Rights = JaldaNex.CSTRights.Params_WriteCartePaie;
			this.browse.Size = new Size(470, 130);
			this.browse.SqlAddTable = "cp_carte AS cp LEFT JOIN cp_param AS p ON (p.no_cp_param = cp.no_cp_param) LEFT JOIN code AS cd ON (cd.no_code = cp.no_code)";
			this.browse.SqlChampDeReference = "cp.no_cp_carte";
			this.browse.TypeFormSaisie = "GestionVteBis.Cartepaiement.ModifCartePaiement,GestionVteBis";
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
			this.Name = "ListeCarteInterne";
			this.Size = new Size(470, 160);
			this.Titre = "Cartes internes";
			this.ResumeLayout(false);
		}
	}
}
