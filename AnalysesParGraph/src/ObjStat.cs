/*
 * A docking user control that owns three filter components, each driven by its own filter context
 * menu, and gives subclasses hooks to supply the query, finish setup and compute. Init binds all
 * three filters to the one query from ConstructSQLQuery before PostInitialisation and Compute.
 */
using System.ComponentModel;

using RepGestionSQL;

namespace AnalysesParGraph
{
	/// <summary>
	/// Description résumée de ObjStat.
	/// </summary>
	public class ObjStat : MelnoBex.VUserControl
	{
		/// <summary> 
		/// Variable nécessaire au concepteur.
		/// </summary>
		protected ExtractionWindow.FilterContextMenu filterContextMenu1;
		protected ExtractionWindow.FilterContextMenu filterContextMenu2;
		protected ExtractionWindow.FilterContextMenu filterContextMenu3;
		protected ExtractionWindow.FrontEndFilterComponent frontEndFilterComponent1;

		/// <summary>
		/// Order matters: components exist first, each filter is bound to the base query,
		/// subclasses finish setting up, then the first computation runs.
		/// </summary>
		public virtual void Init()
		{
			InitializeComponent();

			Dock = System.Windows.Forms.DockStyle.Fill;


			// Unless a subclass overrides ConstructSQLQuery, this is the query of an empty
			// SQLSelectQuery(0).
			string Qry = ConstructSQLQuery().Query;
			frontEndFilterComponent1.FilterQuery(Qry);
			frontEndFilterComponent2.FilterQuery(Qry);
			frontEndFilterComponent3.FilterQuery(Qry);


			PostInitialisation();
			Compute();
		}

		/// <summary>
		/// Empty hook; it runs after the filters are bound and before the first Compute.
		/// </summary>
		protected virtual void PostInitialisation()
		{
		}

		/// <summary>
		/// Does nothing here, so a subclass without an override shows no result when Init or a
		/// filter menu calls it.
		/// </summary>
		public virtual void Compute()
		{
		}

		protected virtual SQLSelectQuery ConstructSQLQuery()
		{
			return new SQLSelectQuery(0);
		}

		/// <summary>
		/// Passed to each FrontEndFilterComponent constructor; the context menus are created
		/// without it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		protected ExtractionWindow.FrontEndFilterComponent frontEndFilterComponent2;
		protected ExtractionWindow.FrontEndFilterComponent frontEndFilterComponent3;

		#region Designer generated code - ne pas modifier
		
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.filterContextMenu1 = new ExtractionWindow.FilterContextMenu();
			this.filterContextMenu2 = new ExtractionWindow.FilterContextMenu();
			this.filterContextMenu3 = new ExtractionWindow.FilterContextMenu();
			this.frontEndFilterComponent1 = new ExtractionWindow.FrontEndFilterComponent(this.components);
			this.frontEndFilterComponent2 = new ExtractionWindow.FrontEndFilterComponent(this.components);
			this.frontEndFilterComponent3 = new ExtractionWindow.FrontEndFilterComponent(this.components);
			base.SuspendLayout();
			// 
			// filterContextMenu3
			// 
			this.filterContextMenu3.EnabledOwnFilters = true;
			this.filterContextMenu3.ExtractComponent = 
				this.frontEndFilterComponent3;
			this.filterContextMenu3.List = null;
			this.filterContextMenu3.No_Profil = "";
			this.filterContextMenu3.SelectedFilter +=
				new ExtractionWindow.FilterContextMenu.FilterCMEventHandler(
				this.filterContextMenu3_SelectedFilter);
			// 
			// filterContextMenu2
			// 
			this.filterContextMenu2.EnabledOwnFilters = true;
			this.filterContextMenu2.ExtractComponent = this.frontEndFilterComponent2;
			this.filterContextMenu2.List = null;
			this.filterContextMenu2.No_Profil = "";
			this.filterContextMenu2.SelectedFilter +=
				new ExtractionWindow.FilterContextMenu.FilterCMEventHandler(
				this.filterContextMenu2_SelectedFilter);
			// 
			// filterContextMenu1
			// 
			this.filterContextMenu1.EnabledOwnFilters = true;
			this.filterContextMenu1.ExtractComponent = this.frontEndFilterComponent1;
			this.filterContextMenu1.List = null;
			this.filterContextMenu1.No_Profil = "";
			this.filterContextMenu1.SelectedFilter +=
				new ExtractionWindow.FilterContextMenu.FilterCMEventHandler(
				this.filterContextMenu1_SelectedFilter);
			// 
			// frontEndFilterComponent1
			// 
			this.frontEndFilterComponent1.IncludeQuarantineDatas =
				Filters.Extractor.Filters.QuarantineState.No;
			this.frontEndFilterComponent1.Name_OwnedFilter = "";
			this.frontEndFilterComponent1.No_OwnedFilter = "";
			this.frontEndFilterComponent1.XMLFilter = "";
			// 
			// frontEndFilterComponent2
			// 
			this.frontEndFilterComponent2.IncludeQuarantineDatas =
				Filters.Extractor.Filters.QuarantineState.No;
			this.frontEndFilterComponent2.Name_OwnedFilter = "";
			this.frontEndFilterComponent2.No_OwnedFilter = "";
			this.frontEndFilterComponent2.XMLFilter = "";
			// 
			// frontEndFilterComponent3
			// 
			this.frontEndFilterComponent3.IncludeQuarantineDatas =
				Filters.Extractor.Filters.QuarantineState.No;
			this.frontEndFilterComponent3.Name_OwnedFilter = "";
			this.frontEndFilterComponent3.No_OwnedFilter = "";
			this.frontEndFilterComponent3.XMLFilter = "";
			// 
			// ObjStat
			// 
			this.Name = "ObjStat";
			this.ResumeLayout(false);

		}
		#endregion

		#region Events
		

		/// <summary>
		/// Any of the three filter menus triggers a full recomputation with the newly chosen
		/// filter.
		/// </summary>
		private void filterContextMenu1_SelectedFilter(ExtractionWindow.FilterContextMenu FilterMenu)
		{
			Compute();
		}

		private void filterContextMenu2_SelectedFilter(ExtractionWindow.FilterContextMenu FilterMenu)
		{
			Compute();
		}

		private void filterContextMenu3_SelectedFilter(ExtractionWindow.FilterContextMenu FilterMenu)
		{
			Compute();
		}
		

		#endregion

		/// <summary>
		/// Constructeur
		/// </summary>
		public ObjStat()
		{
		}
	}
}
