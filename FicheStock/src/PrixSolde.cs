/*
 * Builds a floating tab listing, for the model criterion selected in a parent FSMere browse, each
 * sale plan's discounted price per store and size, beside the tariff price joined on the same
 * tarification. The constructor sets up the columns and the join query once. ContextControlChanged
 * then changes only the WHERE clause and reloads the list when the selected reference changes.
 */
using System;
using System.Windows.Forms;
using Browse;

namespace FicheStock
{
	/// <summary>
	/// Onglet « Prix soldés » de la fiche stock : pour le critère choisi dans FSMere, les prix
	/// soldés (prix_solde) de chaque plan de soldes (entsol), par magasin et par taille, à côté du
	/// prix de vente de la tarification par défaut.
	/// </summary>
	internal class PrixSolde : ObnoTor.FormFlottante.TabForm
	{
		private Browse.Browse browse2;
		private BrowseColumnHeader bPlan;
		private BrowseColumnHeader bDebut;
		private BrowseColumnHeader bFin;
		private BrowseColumnHeader bMagasin;
		private BrowseColumnHeader bTaille;
		private BrowseColumnHeader bPv;
		private BrowseColumnHeader bPvs;
		public IModele infoModele1;
		/// <summary>
		/// Last WHERE clause applied. It starts empty, and the generated clause is never empty, so
		/// the first visible context always triggers a load.
		/// </summary>
		private string _cacheRef = "";

		public PrixSolde()
		{
			this.infoModele1 = new IModele();
			this.browse2 = new Browse.Browse();
			this.bPlan = new BrowseColumnHeader();
			this.bDebut = new BrowseColumnHeader();
			this.bFin = new BrowseColumnHeader();
			this.bMagasin = new BrowseColumnHeader();
			this.bTaille = new BrowseColumnHeader();
			this.bPv = new BrowseColumnHeader();
			this.bPvs = new BrowseColumnHeader();
			this.SuspendLayout();

			this.bPlan.ChampSQL = "es.libelle";
			this.bPlan.Text = LoadResources.LoadPack.Translate("Plans de soldes");
			this.bPlan.Width = 150;
			this.bDebut.ChampSQL = "es.date_debut";
			this.bDebut.FormatChamp = Listes.ColumnCasing.Date;
			this.bDebut.Text = LoadResources.LoadPack.Translate("Début");
			this.bFin.ChampSQL = "es.date_fin";
			this.bFin.FormatChamp = Listes.ColumnCasing.Date;
			this.bFin.Text = LoadResources.LoadPack.Translate("Fin");
			this.bTaille.ChampSQL = "lt.libelle";
			this.bTaille.Text = LoadResources.LoadPack.Translate("Tailles");
			this.bPv.ChampSQL = "pt.pv";
			this.bPv.Text = LoadResources.LoadPack.Translate("P.V.");
			this.bPvs.ChampSQL = "ps.pvs";
			this.bPvs.Text = LoadResources.LoadPack.Translate("P.V. soldé");
			this.browse2.Columns.AddRange(new Listes.BColumnHeader[] { this.bPlan, this.bDebut, this.bFin, this.bMagasin, this.bTaille, this.bPv, this.bPvs });
			// The aliases passed here (mag, soc, and mon below) must match those declared in
			// SqlAddTable.
			AutoFormat.ForceFormat(this.bMagasin, FormatHeaderType.Magasin, "mag", "soc");
			AutoFormat.ForceFormat(this.bPv, FormatHeaderType.MonnaieMag, "mon");
			AutoFormat.ForceFormat(this.bPvs, FormatHeaderType.MonnaieMag, "mon");
			this.browse2.Dock = DockStyle.Fill;
			this.browse2.ActiveLecture = false;
			// Inner joins drop prix_solde rows with no plan or article. The LEFT JOINs keep a row
			// even when the article has no store, size or tariff price.
			this.browse2.SqlAddTable = "prix_solde AS ps JOIN entsol AS es ON (es.no_entsol = ps.no_entsol) JOIN article AS a ON (a.no_article = ps.no_article) LEFT JOIN magasin AS mag ON (mag.no_magasin = a.no_magasin) LEFT JOIN societe AS soc ON (soc.no_societe = mag.no_societe) LEFT JOIN monnaies AS mon ON (mon.no_monnaies = mag.no_monnaies) LEFT JOIN libtaille AS lt ON (lt.no_libtaille = a.no_libtaille) LEFT JOIN prix_tarification AS pt ON (pt.no_article = a.no_article AND pt.no_tarification = ps.no_tarification)";
			this.browse2.SqlChampDeReference = "ps.no_prix_solde";
			this.browse2.SqlAddOrder = "es.date_debut, mag.code_magasin, lt.ordre";
			this.browse2.NomDeSauveGarde = "browse2" + this.GetType().ToString();
			this.infoModele1.Dock = DockStyle.Top;
			this.Controls.Add(this.browse2);
			this.Controls.Add(this.infoModele1);
			this.Name = "PrixSolde";
			this.NomDeSauveGarde = "tabPrixSolde";
			this.Titre = LoadResources.LoadPack.Translate("Prix soldés");
			this.ResumeLayout(false);
		}

		public override void ContextControlChanged(Control ContextControl, bool IsVisible)
		{
			// Reacts only when the tab is shown and the context is a browse on an FSMere form.
			// Otherwise it just forwards to the base.
			if (IsVisible && ContextControl is Browse.Browse)
			{
				FSMere Mere = ContextControl.FindForm() as FSMere;
				if (Mere != null)
				{
					this.infoModele1.BrowseRef = ContextControl as Browse.Browse;
					this.infoModele1.ModifInfo(Mere.InfoCurrentModele);
					this.browse2.Text = this.infoModele1.NomDuModele();
					string l = ((Browse.Browse)ContextControl).ChampDeReference.ToString();
					// An empty reference becomes "0" so the clause stays well-formed: a.no_critmod
					// = '0'.
					if (l == "")
						l = "0";
					// Single quotes are doubled, so a reference O'1 gives a.no_critmod = 'O''1'.
					string Requete = string.Format("a.no_critmod = '{0}'", l.Replace("'", "''"));
					// Reselecting the same criterion or reshowing the tab skips GeneListe.
					if (Requete != this._cacheRef)
					{
						this._cacheRef = Requete;
						this.browse2.SqlAddWhere = Requete;
						this.browse2.GeneListe();
					}
				}
			}
			// Always reached, whether or not the list was reloaded.
			base.ContextControlChanged(ContextControl, IsVisible);
		}
	}
}
