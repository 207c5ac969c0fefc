/*
 * Lists, on a customer-record tab, the rows of table bon that belong to one customer, with their
 * code joined from table code. ContextControlChanged takes the customer number through
 * ListeCartes.NoMembre and regenerates the list only while the tab is visible. The create and
 * modify handlers then pick the entry form and pass it that number.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Browse;
using Listes;

namespace Clients
{
	/// <summary>
	/// Onglet « Bons » des fiches clients : les bons émis pour le client (table bon : avoirs,
	/// arrhes et acomptes des commandes...), créés et ouverts dans les fiches de bon de 019
	/// GestionVte.
	/// </summary>
	public class ListeBons : ObnoTor.FormFlottante.TabForm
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

		public ListeBons()
		{
			InitializeComponent();
		}

		public override void ContextControlChanged(Control ContextControl, bool IsVisible)
		{
			_No_Membre = ListeCartes.NoMembre(ContextControl);
			// The number is stored before the visibility check, so a hidden tab still hands the
			// right customer to a later create or modify.
			if (!IsVisible)
				return;
			// A customer not yet saved has no number, and nothing to list.
			browse.SqlAddWhere = _No_Membre == "" ? "false" : "b.no_membre = '" + _No_Membre.Replace("'", "''") + "'";
			browse.GeneListe();
		}

		private void browse_EventCreation(object sender, BrowseEventDataArgs e)
		{
			// As in 019 ListeBon: CreationBons makes the vouchers (for the customer handed on),
			// ModifBons edits and deletes one.
			browse.TypeFormSaisie = "GestionVte.Bons.CreationBons, GestionVte";
			e.BrowseContext = _No_Membre;
		}

		/// <summary>
		/// Sets the form type back to ModifBons after a creation has switched it to CreationBons.
		/// </summary>
		private void browse_EventModification(object sender, BrowseEventDataArgs e)
		{
			browse.TypeFormSaisie = "GestionVte.Bons.ModifBons, GestionVte";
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
			this.bColType.ChampSQL = "b.libelle";
			this.bColType.Text = "Libellé";
			this.bColType.Width = 140;
			this.bColType.FormatChamp = ColumnCasing.Style;
			this.bColValidite.ChampSQL = "b.date_validite";
			this.bColValidite.Text = "Date de validité";
			this.bColValidite.Width = 100;
			this.bColValidite.FormatChamp = ColumnCasing.Date;
			this.bColPoints.ChampSQL = "b.date_emis";
			this.bColPoints.Text = "Emis le";
			this.bColPoints.Width = 60;
			this.bColPoints.FormatChamp = ColumnCasing.Date;
			this.bColVente.ChampSQL = "b.montant";
			this.bColVente.Text = "Montant";
			this.bColVente.Width = 100;
			this.bColVente.FormatChamp = ColumnCasing.Numeric;
			this.browse.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.browse.Columns.AddRange(new BColumnHeader[] { this.bColCode, this.bColType, this.bColValidite, this.bColPoints, this.bColVente });
			this.browse.BCreer = this.vButtonCreer;
			this.browse.BModifier = this.vButtonModifier;
			this.browse.BSupprimer = this.vButtonSupprimer;
			this.browse.Location = new Point(0, 0);
			this.browse.Name = "browse";
			this.browse.Rights = JaldaNex.CSTRights.Bons_Write;
			this.browse.Size = new Size(470, 130);
			this.browse.SqlAddTable = "bon AS b LEFT JOIN code AS cd ON (cd.no_code = b.no_code)";
			this.browse.SqlChampDeReference = "b.no_bon";
			this.browse.TypeFormSaisie = "GestionVte.Bons.ModifBons, GestionVte";
			this.browse.EventCreation += new EventData(this.browse_EventCreation);
			this.browse.EventModification += new EventData(this.browse_EventModification);
			this.browse.EventSuppression += new EventData(this.browse_EventModification);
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
			this.Name = "ListeBons";
			this.Size = new Size(470, 160);
			this.Titre = "Bons";
			this.ResumeLayout(false);
		}
	}
}
