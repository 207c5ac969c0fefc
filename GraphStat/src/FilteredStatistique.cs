using System.Windows.Forms;
using ExtractionWindow;
using LoadResources;
using MelnoBex;

namespace GraphStat
{
	/// <summary>
	/// Statistique lue en base sous le filtre de l'utilisateur : les graphiques dérivés lisent leurs
	/// séries dans Compute, en passant leur requête à frontEndFilterComponent1 (FilterQuery) et en
	/// reprenant son SQLFilter. Le bouton Filtres ouvre le menu des filtres de cette requête ; chaque
	/// choix relance Compute.
	/// </summary>
	public class FilteredStatistique : Statistique
	{
		private System.ComponentModel.IContainer components;
		protected FrontEndFilterComponent frontEndFilterComponent1;
		protected FilterContextMenu filterContextMenu1;
		private VButton vButtonFiltres;

		public FilteredStatistique()
		{
			components = new System.ComponentModel.Container();
			frontEndFilterComponent1 = new FrontEndFilterComponent(components);
			frontEndFilterComponent1.IncludeQuarantineDatas = Filters.Extractor.Filters.QuarantineState.No;
			filterContextMenu1 = new FilterContextMenu();
			filterContextMenu1.ExtractComponent = frontEndFilterComponent1;
			filterContextMenu1.SelectedFilter += new FilterContextMenu.FilterCMEventHandler(filterContextMenu1_SelectedFilter);

			vButtonFiltres = new VButton();
			vButtonFiltres.Name = "vButtonFiltres";
			vButtonFiltres.Text = LoadPack.Translate("&Filtres");
			vButtonFiltres.Dock = DockStyle.Top;
			vButtonFiltres.Click += new System.EventHandler(vButtonFiltres_Click);
			Controls.Add(vButtonFiltres);

			Dock = DockStyle.Fill;
		}

		/// <summary>
		/// Lit les séries et redessine ; les graphiques dérivés commencent par appeler celle-ci.
		/// </summary>
		public virtual void Compute()
		{
		}

		private void vButtonFiltres_Click(object sender, System.EventArgs e)
		{
			filterContextMenu1.Show(vButtonFiltres);
		}

		private void filterContextMenu1_SelectedFilter(FilterContextMenu FilterMenu)
		{
			Compute();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}
	}
}
