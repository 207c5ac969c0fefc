/*
 * Lists the slips (bons) of one table for the user to pick from. The constructor points the browse
 * grid at that table, joined to its store, company and supplier, and filters it with the caller's
 * condition. Select copies the chosen row's reference number into Selection and closes with OK.
 * Close leaves with Cancel. The two subclasses fix the table and title, and expose Selection.
 */
using System;
using System.Windows.Forms;
using MelnoBex.Templates;

namespace Echeancier
{
	/// <summary>
	/// Choix d'un bon pour l'échéancier (SaisieEcheancier) : la liste des bons de la table que la
	/// condition de l'appelant retient (alias e le bon, mag son magasin, soc la société du magasin,
	/// f le fournisseur) ; « Sélectionner » ferme la fenêtre sur le bon choisi (DialogResult OK),
	/// « Fermer » sans choix.
	/// </summary>
	public class SelectBon : ObnoTor.VForm
	{
		protected Browse.Browse browseBons;
		private Browse.BrowseColumnHeader bColCode;
		private Browse.BrowseColumnHeader bColDate;
		private Browse.BrowseColumnHeader bColFournisseur;
		private Browse.BrowseColumnHeader bColMagasin;
		private Browse.BrowseColumnHeader bColMontant;
		private VButtonTemplate vButtonSelect;
		private VButtonTemplate vButtonFermer;

		/// <summary>Numéro du bon choisi ; "" sans choix.</summary>
		protected string Selection = "";

		public SelectBon(string Table, string Condition, string Titre)
		{
			InitializeComponent();
			Text = LoadResources.LoadPack.Translate(Titre);
			// The LEFT JOINs keep slips with no store or supplier in the list. The aliases e, mag,
			// soc and f are the names the column fields and the caller's Condition refer to.
			browseBons.SqlAddTable = Table + " AS e LEFT JOIN magasin AS mag ON (mag.no_magasin = e.no_magasin) LEFT JOIN societe AS soc ON (soc.no_societe = mag.no_societe) LEFT JOIN fournisseur AS f ON (f.no_fournisseur = e.no_fournisseur)";
			// Example: Table "entcde" gives e.no_entcde, the value copied into Selection on
			// selection.
			browseBons.SqlChampDeReference = "e.no_" + Table;
			browseBons.SqlAddWhere = Condition;
			Browse.AutoFormat.ForceFormat(bColCode, Browse.FormatHeaderType.Code_Ent, "e");
		}

		private void vButtonSelect_Click(object sender, EventArgs e)
		{
			// With no valid row selected, the dialog stays open and Selection keeps its previous
			// value.
			if (!browseBons.SelectValide())
				return;
			Selection = Convert.ToString(browseBons.ChampDeReference);
			DialogResult = DialogResult.OK;
			Close();
		}

		private void vButtonFermer_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void InitializeComponent()
		{
			this.browseBons = new Browse.Browse();
			this.bColCode = new Browse.BrowseColumnHeader();
			this.bColDate = new Browse.BrowseColumnHeader();
			this.bColFournisseur = new Browse.BrowseColumnHeader();
			this.bColMagasin = new Browse.BrowseColumnHeader();
			this.bColMontant = new Browse.BrowseColumnHeader();
			this.vButtonSelect = new VButtonTemplate();
			this.vButtonFermer = new VButtonTemplate();
			this.SuspendLayout();
			// 
			// bColCode .. bColMontant
			// 
			this.bColCode.Text = "N° de bon";
			this.bColCode.Width = 80;
			this.bColDate.ChampSQL = "e.date_ent";
			this.bColDate.FormatChamp = Listes.ColumnCasing.Date;
			this.bColDate.Text = "Date";
			this.bColDate.Width = 80;
			this.bColFournisseur.ChampSQL = "f.nom";
			this.bColFournisseur.FormatChamp = Listes.ColumnCasing.Style;
			this.bColFournisseur.Text = "Fournisseur";
			this.bColFournisseur.Width = 130;
			this.bColMagasin.ChampSQL = "mag.nom";
			this.bColMagasin.FormatChamp = Listes.ColumnCasing.Style;
			this.bColMagasin.Text = "Magasin";
			this.bColMagasin.Width = 110;
			this.bColMontant.ChampSQL = "e.pa";
			this.bColMontant.FormatChamp = Listes.ColumnCasing.Decimal;
			this.bColMontant.Text = "Prix d'achat";
			this.bColMontant.Width = 90;
			// 
			// browseBons
			// 
			this.browseBons.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.browseBons.Columns.AddRange(new Listes.BColumnHeader[] { this.bColCode, this.bColDate, this.bColFournisseur, this.bColMagasin, this.bColMontant });
			this.browseBons.BSelect = this.vButtonSelect;
			this.browseBons.Location = new System.Drawing.Point(8, 8);
			this.browseBons.Name = "browseBons";
			this.browseBons.Size = new System.Drawing.Size(520, 260);
			this.browseBons.TabIndex = 0;
			this.browseBons.TailleHeader = 20;
			this.browseBons.Tailleligne = 18;
			this.browseBons.TailleSupHeader = 20;
			// 
			// vButtonSelect
			// 
			this.vButtonSelect.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.vButtonSelect.ButtonTemplate = VButtonTemplateType.Select;
			this.vButtonSelect.ImageFromIconPack = "Ok";
			this.vButtonSelect.Location = new System.Drawing.Point(356, 276);
			this.vButtonSelect.Name = "vButtonSelect";
			this.vButtonSelect.Size = new System.Drawing.Size(91, 23);
			this.vButtonSelect.TabIndex = 1;
			this.vButtonSelect.Text = "Sé&lectionner";
			this.vButtonSelect.Click += new EventHandler(this.vButtonSelect_Click);
			// 
			// vButtonFermer
			// 
			this.vButtonFermer.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.vButtonFermer.ButtonTemplate = VButtonTemplateType.Close;
			this.vButtonFermer.ImageFromIconPack = "Fermer";
			this.vButtonFermer.Location = new System.Drawing.Point(453, 276);
			this.vButtonFermer.Name = "vButtonFermer";
			this.vButtonFermer.Size = new System.Drawing.Size(75, 23);
			this.vButtonFermer.TabIndex = 2;
			this.vButtonFermer.Text = "&Fermer";
			this.vButtonFermer.Click += new EventHandler(this.vButtonFermer_Click);
			// 
			// SelectBon
			// 
			this.AcceptButton = this.vButtonSelect;
			this.CancelButton = this.vButtonFermer;
			this.ClientSize = new System.Drawing.Size(536, 307);
			this.Controls.Add(this.browseBons);
			this.Controls.Add(this.vButtonSelect);
			this.Controls.Add(this.vButtonFermer);
			this.Name = "SelectBon";
			this.ResumeLayout(false);
		}
	}

	/// <summary>Choix d'un bon de réception (entmvt) à rattacher à l'échéancier.</summary>
	public class SelectBonReception : SelectBon
	{
		public SelectBonReception(string Condition)
			: base("entmvt", Condition, "Sélection d'un bon de réception")
		{
		}

		/// <summary>
		/// Stays "" unless the dialog was closed through Select.
		/// </summary>
		public string NoBonReceptionSelected
		{
			get { return Selection; }
		}
	}

	/// <summary>Choix d'un bon de commande (entcde) à rattacher à l'échéancier.</summary>
	public class SelectBonCommande : SelectBon
	{
		public SelectBonCommande(string Condition)
			: base("entcde", Condition, "Sélection d'un bon de commande")
		{
		}

		public string NoBonCdeSelected
		{
			get { return Selection; }
		}
	}
}
