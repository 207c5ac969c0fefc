/*
 * Turns a user's filter selection over a SQL query into WHERE and HAVING text, an XML form of that
 * selection, and a readable summary. FilterQuery splits the query's FROM clause into tables and,
 * using the connection schema from GetLieur, maps each allowed extraction category to the first
 * table and field it can use. Edits to the selection only clear bIsSelectionCacheValid; the
 * SQLFilter, SQLFilterHaving, XMLFilter and ColonneQuarantaine getters rebuild every cached string
 * through RefreshCache, which also adds session-forced filters and quarantine conditions. Dynamic
 * filters are child components keyed "group-id-saveIndex", and CalculListe embeds their SQL as IN
 * subqueries. ReconstructBuildinCategories fills the static categories, dynamic definitions and
 * DataFilters, and must run before AddBuiltinCategories, which enumerates _BuiltinCategories.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Globalization;
using System.Reflection;
using System.Threading;

using System.Xml.Serialization;
using System.Xml.XPath;
using System.Xml.Schema;
using System.Data;
using System.IO;
using System.ComponentModel;
using System.ComponentModel.Design;

using TemplateObjet;
using ParamsControl = TemplateObjet.ParamsControl;
using RepCommon;
using RepGestionSQL;
using LoadResources;
using VReport;


using PlugIns;

using Filters.Extractor;
using Filters.Dynamique;

namespace Filters
{
	public abstract class FilterComponent : System.ComponentModel.Component, IEnumerable
	{
		#region Constantes
		/// <summary>
		/// Column name looked up in each queried table's schema by FilterQuery; it is also written
		/// into the COALESCE expressions that RefreshCache builds for quarantine.
		/// </summary>
		private const string QuarantaineField = "quarantaine";
		#endregion
		#region Variables_Privées
		private bool _ActiveHaving = false;
		private bool _ControlInterface = true;
		/// <summary>
		/// Set by ApplyForcedDataFilters and handed to every child built by CreateFilterComponent
		/// or CreateFromFilterComponent.
		/// </summary>
		private string _ForcedXMLFilter = "";

		private bool _ActifDynamique = true;
		/// <summary>
		/// Static, so all instances share it; ReconstructBuildinCategories replaces it, and its
		/// DicDonnee maps a dynamic filter id to the ParamDynamique that supplies the child's query
		/// and search columns.
		/// </summary>
		private static FiltreDynamique _FiltreDynamique = null;
		#endregion
		#region Variables_Internes
		/// <summary>
		/// Category ids skipped by FilterQuery; _IncludeId, when not empty, restricts matching to
		/// the ids it lists.
		/// </summary>
		protected List<string >_ExcludeId = new List<string>();
		protected List<string >_IncludeId = new List<string>();
		internal string _NoOwnedFilter = "";
		internal string _NameOwnedFilter = "";
		#endregion
		#region Variables_Protégées
		/// <summary>
		/// Derived list: CategoriesOK minus every category whose lower-cased Id is in CategoriesKO,
		/// rebuilt by ComputePossibleCategories.
		/// </summary>
		private List<ExtractCategory> PossiblesCategories = new List<ExtractCategory>();
		private List<ExtractCategory> CategoriesOK = new List<ExtractCategory>();
		/// <summary>
		/// Stores lower-cased ids, so the KO test in ComputePossibleCategories ignores case.
		/// </summary>
		private List<string> CategoriesKO = new List<string>();
		/// <summary>
		/// Filled by FilterQuery with one entry per category Id (the first table and field that
		/// matched); only keys found here produce SQL in ComputeSQLForFilters or text in
		/// GetTextualFilters.
		/// </summary>
		private Dictionary<string, SQLExtractedCategory> _ChoosenExtractionCategories = new Dictionary<string, SQLExtractedCategory>();
		/// <summary>
		/// Child components for dynamic filters, keyed "{group}-{dynamic id}-{save index}", the
		/// same format that the XMLFilter setter, CalculListe and RefreshCache rebuild.
		/// </summary>
		private Dictionary<string, FilterComponent> _FilterComponents = new Dictionary<string, FilterComponent>();
		/// <summary>
		/// Lower-cased table names that FilterQuery ignores; filled by FixExcludeTable.
		/// </summary>
		private Dictionary<string, bool> _ExcludeTable = new Dictionary<string, bool>();

		private string _SQLQuery = "";
		
		private static ExtractCategory[] _BuiltinCategories = null;

		/// <summary>
		/// Lower-cased category id to table name; null until PreciseTableToUse first runs and again
		/// after ResetPreciseTableToUse.
		/// </summary>
		private Dictionary<string, string> _PrecisingTables;
		/// <summary>
		/// Static map from a FROM clause to the forced SQL filter for it; _CreateDataFilters resets
		/// the values to empty and ApplyForcedDataFilters fills them.
		/// </summary>
		public static Dictionary<string, string> DataFilters = new Dictionary<string,string>();
		/// <summary>
		/// Selection and children that RefreshCache turns into extra SQL and ANDs onto SQLCache;
		/// the indexer and IsAuthorizedByForcedFilter also consult the selection.
		/// </summary>
		public Filters.Extractor.Filters CurrentSessionForcedFilters = new Filters.Extractor.Filters();
		public Dictionary<string, FilterComponent> CurrentSessionForcedFilterComponents = new Dictionary<string, FilterComponent >();

		private string _ColonneQuarantaine = null;
		#endregion
		#region Variables_Publiques
		private Filters.Extractor.Filters _Selection = new Filters.Extractor.Filters();
		/// <summary>
		/// Caches that RefreshCache writes; the getters return them unchanged while
		/// bIsSelectionCacheValid is true.
		/// </summary>
		private string SQLCache = "";
		private string SQLCacheHaving = "";
		private string XMLCache = "";
		public ParamsControl.ParamsValues UserParams = null;

		/// <summary>
		/// While true, items that the forced filters exclude report as not authorized in
		/// IsAuthorizedByForcedFilter and in the two-key indexer.
		/// </summary>
		public bool DoNotLoadForcedFilters = true;

		/// <summary>
		/// Aliases (not table names) of queried tables whose schema has the quarantine column;
		/// RefreshCache uses them to build the quarantine conditions.
		/// </summary>
		private List<string> QuarantineTables = new List<string>();
		#endregion
		#region Variables_privées_en_lecture_seule
		#region Variables_Lecture
		private bool _RestrictQuarantines = false;
		/// <summary>
		/// Static mutex shared by every instance, so GetTextualFilters runs one call at a time
		/// across all components.
		/// </summary>
		private static Mutex _Lecture = new Mutex();
		#endregion
		#endregion
		#region Variables_privées
		/// <summary>
		/// Cleared by each selection edit, query change or child change, and set true only at the
		/// end of RefreshCache.
		/// </summary>
		private bool bIsSelectionCacheValid = false;

		private bool bQuarantineAvailable = false;
		private bool bFilterActive = false;

		private IContainer components;
		/// <summary>
		/// Updated only by the two-key indexer setter.
		/// </summary>
		private DateTime _LastModifiedSelectionCache = DateTime.Now;
		#endregion

		/// <summary>
		/// Registers the component with a designer container when one is given; the other
		/// constructors pass null.
		/// </summary>
		public FilterComponent(IContainer container)
		{
			if (container != null)
			{
				container.Add(this);
			}
			InitializeComponent();
		}

		public FilterComponent() : this((IContainer)null)
		{
		}

		/// <summary>
		/// Stores the query without running FilterQuery; ComputePossibleCategories runs it once
		/// categories are added, because _SQLQuery is then not empty.
		/// </summary>
		public FilterComponent(string SqlQuery) : this((IContainer)null)
		{
			_SQLQuery = SqlQuery;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new Container();
		}

		/// <summary>
		/// Its BaseSchema is what FilterQuery checks table names, fields and the quarantine column
		/// against.
		/// </summary>
		public abstract ISqlConnectionsPool GetLieur();
		public abstract RepClient.RepStream GetRepLink();
		//Création des filtres pour les exports de base

		static void _CreateDataFilters()
		{
			// Cleared first so that a repeated ReconstructBuildinCategories does not throw on
			// duplicate Add; each value stays empty until ApplyForcedDataFilters fills it.
			FilterComponent.DataFilters.Clear();
			FilterComponent.DataFilters.Add("sous_famille AS sf", "");
			FilterComponent.DataFilters.Add("magasin AS mag LEFT JOIN societe AS soc ON (mag.no_societe = soc.no_societe)", "");
			FilterComponent.DataFilters.Add("familleclient", "");
			FilterComponent.DataFilters.Add("fournisseur", "");
			FilterComponent.DataFilters.Add("marque", "");
			FilterComponent.DataFilters.Add("categorie1", "");
			FilterComponent.DataFilters.Add("categorie2", "");
			FilterComponent.DataFilters.Add("categorie3", "");
			FilterComponent.DataFilters.Add("categorie4", "");
			FilterComponent.DataFilters.Add("entvte", "");
			FilterComponent.DataFilters.Add("vendeur", "");
			FilterComponent.DataFilters.Add("_view_magasinc", "");
			FilterComponent.DataFilters.Add("_view_magasind", "");
			FilterComponent.DataFilters.Add("achats", "");
			FilterComponent.DataFilters.Add("compte", "");
			FilterComponent.DataFilters.Add("enttra", "");
			FilterComponent.DataFilters.Add("ligtra", "");
		}

		/// <summary>
		/// For each FROM clause in DataFilters, runs the session component's FilterQuery on "FROM
		/// key " and stores the resulting SQLFilter as that clause's forced filter.
		/// </summary>
		public void ApplyForcedDataFilters(FilterComponent SessionForcedFilters, string XMLFilter)
		{
			this._ForcedXMLFilter = XMLFilter;
			// Keys are copied first because writing DataFilters[Key] while enumerating its Keys
			// collection would make the enumerator throw.
			string[] AllKeys = new string[FilterComponent.DataFilters.Count];
			FilterComponent.DataFilters.Keys.CopyTo(AllKeys, 0);
			// Dynamic mode and built-in categories are set before the XML is loaded, so the setter
			// can create dynamic children and FilterQuery has categories to match.
			SessionForcedFilters.ActifDynamique = true;
			SessionForcedFilters.AddBuiltinCategories();
			SessionForcedFilters.XMLFilter = XMLFilter;
			// These are shared references, not copies, so later changes to the session component's
			// selection or children reach this component's forced SQL.
			this.CurrentSessionForcedFilters = SessionForcedFilters._Selection;
			this.CurrentSessionForcedFilterComponents = SessionForcedFilters._FilterComponents;
			foreach (string Key in AllKeys)
			{
				SessionForcedFilters.FilterQuery("FROM " + Key + " ");
				// Set to Yes on each pass, so no quarantine condition is added to the stored
				// filters; the setter invalidates the cache only when the state actually changes.
				SessionForcedFilters.IncludeQuarantineDatas = Filters.Extractor.Filters.QuarantineState.Yes;
				FilterComponent.DataFilters[Key] = SessionForcedFilters.SQLFilter;
			}
		}

		public static FiltreDynamique FiltreDynamique { get { return _FiltreDynamique; } }

		[Category("Comportement")]
		[Description("Evènement de changement de sélection")]
		public event EventHandler SelectionChanged;

		public Dictionary<string, FilterComponent> FilterComponents { get { return _FilterComponents; } }

		[Browsable(false)]
		public string ForcedXMLFilter { get { return _ForcedXMLFilter; } }

		[Category("Comportement" ), Description("Changement de requête de base")]
		public event EventHandler QueryFilterChanged;

		/// <summary>
		/// When false, AddBuiltinCategories ignores the user's settings and adds every built-in
		/// category.
		/// </summary>
		[Browsable(false), DefaultValue(true)]
		public bool ControlInterphace { get { return _ControlInterface; } set { _ControlInterface = value; } }


		/// <summary>
		/// Raises QueryFilterChanged first, then SelectionChanged, whenever the query or the
		/// quarantine restriction changes.
		/// </summary>
		protected virtual void OnQueryFilterChanged()
		{
			if(QueryFilterChanged != null)
				QueryFilterChanged(this, new EventArgs());
			if(SelectionChanged != null)
				SelectionChanged(this, new EventArgs());
		}

		/// <summary>
		/// When false, the XMLFilter setter creates no children, RefreshCache keeps dynamic saves
		/// as they are, CalculListe returns "0", and the four-argument dynamic methods do nothing.
		/// </summary>
		[Browsable(true), DefaultValue(true), Category("Données"), Description("Active ou non la gestion des filtres dynamique")]
		public bool ActifDynamique { get { return _ActifDynamique; } set { _ActifDynamique = value; } }
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<string> ExcludeId { get { return _ExcludeId; } set{ _ExcludeId = value; } }
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public List<string> IncludeId{ get { return _IncludeId; } set{ _IncludeId = value; } }

		[Category("FilterComponent")]
		public string FilteredSQLQuery { get { return _SQLQuery; } }

		[Browsable(false)]
		public string No_OwnedFilter { get { return _NoOwnedFilter; } set { _NoOwnedFilter = value; } }
		[Browsable(false)]
		public string Name_OwnedFilter { get { return _NameOwnedFilter; } set { _NameOwnedFilter = value; } }

		/// <summary>
		/// Categories marked Having are matched by FilterQuery, and SQLFilterHaving is built, only
		/// while this is true.
		/// </summary>
		[Browsable(true), DefaultValue(false)]
		public bool ActiveHaving { get { return _ActiveHaving; } set { _ActiveHaving = value; } }

		[Browsable(true), DefaultValue(false)]
		public bool RestrictQuarantines
		{
			get { return _RestrictQuarantines; }
			// The setter raises both change events; MakeSameExtractionThan copies the value
			// through this setter.
			set { _RestrictQuarantines = value; OnQueryFilterChanged(); }
		}
		#region Interface IEnumerable
		/// <summary>
		/// Yields KeyValuePair&lt;string, SQLExtractedCategory&gt; entries of the chosen
		/// categories; CategoriesList depends on that element type.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return _ChoosenExtractionCategories.GetEnumerator();
		}
		#endregion

		#region Gestion publique
		#region Proprietés

		/// <summary>
		/// Reading does not refresh the cache, so the value reflects the last RefreshCache: true
		/// when the XML cache was not empty.
		/// </summary>
		[Browsable(false)]
		public bool FilterActive
		{
			get
			{
				return bFilterActive;
			}
		}
		[Browsable(false)]
		public string SQLFilter
		{
			get
			{
				// Locks this as well as _Selection, unlike the other cached getters, which lock
				// only _Selection.
				lock (this)
				{
					lock (_Selection)
					{
						if (!bIsSelectionCacheValid) { RefreshCache(); }
						return SQLCache;
					}
				}
			}
		}

		/// <summary>
		/// Holds "" unless ActiveHaving is true and at least one Having category produced SQL.
		/// </summary>
		[Browsable(false)]
		public string SQLFilterHaving
		{
			get
			{
				lock (_Selection)
				{
					if (!bIsSelectionCacheValid) { RefreshCache(); }
					return SQLCacheHaving;
				}
			}
		}

		/// <summary>
		/// Bitwise OR of the quarantine columns of the queried tables, or "0" when none has the
		/// column; refreshed on read like the other caches.
		/// </summary>
		[Browsable(false)]
		public string ColonneQuarantaine
		{
			get
			{
				lock (_Selection)
				{
					if (!bIsSelectionCacheValid) { RefreshCache(); }
					return _ColonneQuarantaine;
				}
			}
		}

		[Category("Données"), Description("Obtient ou définit la sélection en format XML")]
		public string XMLFilter
		{
			get
			{
				lock (_Selection)
				{
					if (!bIsSelectionCacheValid) { RefreshCache(); }
					return XMLCache;
				}
			}
			set
			{
				lock (_Selection)
				{
					//Pour chaque Filtre trouver Group, Idfiltre, Id calcul et chercher si le filtre existe. 
					//Si non le créer sinon mettre à jour la sélection.
					_Selection.LoadFromXML(value);
					// For every dynamic save in the loaded XML, the child with the matching key
					// gets the save's XML; a missing child is created first, but only when its id
					// exists in DicDonnee. Saves without a child are dropped at the next
					// RefreshCache.
					if(ActifDynamique)
					{
						foreach(var kwpFilterDictionary in _Selection)
						{
							foreach(var kwpDynamiqueSaves in kwpFilterDictionary.Value.DataDynamique)
							{
								foreach(var DynamiqueSave in kwpDynamiqueSaves.Value.Values)
								{
									string FilterComponentKey = string.Format("{0}-{1}-{2}", kwpFilterDictionary.Key, DynamiqueSave.Id, kwpDynamiqueSaves.Key);
									if (!_FilterComponents.ContainsKey(FilterComponentKey))
									{
										if(_FiltreDynamique.DicDonnee.ContainsKey(DynamiqueSave.Id))
										{
											FilterComponent childFilterComponent = CreateFilterComponent(FilterComponentKey, _FiltreDynamique.DicDonnee[DynamiqueSave.Id]);
											childFilterComponent.XMLFilter = DynamiqueSave.XMLFilter;
										}
									}else
									{
										if(_FiltreDynamique.DicDonnee.ContainsKey(DynamiqueSave.Id))
										{
											FilterComponent childFilterComponent = _FilterComponents[FilterComponentKey];
											childFilterComponent.XMLFilter = DynamiqueSave.XMLFilter;
										}
									}
								}
							}
						}
					}
					// SQLCache is emptied as well as flagged invalid, so no caller sees the old
					// SQL before the next refresh.
					bIsSelectionCacheValid = false;
					SQLCache = "";
				}
				// Raised after the lock is released and suppressed in design mode.
				if (SelectionChanged != null && !Parametre.Params.DesignMode) { SelectionChanged(this, EventArgs.Empty); }
			}
		}

		[Browsable(false)]
		public Filters.Extractor.Filters RAWFilter
		{
			get { return _Selection; }
			set
			{
				lock (_Selection)
				{
					// Replacing the selection does not touch the chosen categories; the next read
					// rebuilds SQL from the new object.
					_Selection = value;
					bIsSelectionCacheValid = false;
					if (SelectionChanged != null) { SelectionChanged(this, EventArgs.Empty); }
				}
			}
		}

		/// <summary>
		/// Ends by assigning "" through the XMLFilter setter, which reloads the selection,
		/// invalidates the cache and raises SelectionChanged.
		/// </summary>
		public void ResetFilter()
		{
			XMLCache = "";
			this._NoOwnedFilter = "";
			this._NameOwnedFilter = "";
			XMLFilter = "";
		}
		#endregion

		#region Méthodes statiques

		/// <summary>
		/// Builds a filter on "FROM entvte": Magasin excludes all and then includes each given
		/// store, Date.Vte gets the date range, and Caisse, unless AllCaisse, includes each number
		/// from CaisseDeb to CaisseFin inclusive. With CaisseDeb 3 and CaisseFin 5, items "3", "4"
		/// and "5" are included; with CaisseDeb above CaisseFin no item is included.
		/// </summary>
		public static FilterComponent CreateForEntvte(ISqlConnectionsPool Lieur, ParamsControl.ParamsValues UserParams, DateTime DateDeb, DateTime DateFin, bool AllCaisse, int CaisseDeb, int CaisseFin, IEnumerable<string> Mags)
		{
			var FC = new UserFilterComponent(Lieur, UserParams, "", "FROM entvte");
			Extractor.Filter filterMagasin = null;
			FC.RAWFilter.ExcludeAll("Magasin");
			filterMagasin = FC.RAWFilter["Magasin"];
			foreach (string item in Mags)
			{
				filterMagasin.Datas.Add(item, Extractor.Filter.FilterMode.Include);
			}

			FC.RAWFilter.ExcludeAll("Date.Vte");
			((Extractor.DateFilter)FC.RAWFilter["Date.Vte"]).FirstDate = DateDeb;
			((Extractor.DateFilter)FC.RAWFilter["Date.Vte"]).LastDate = DateFin;

			if (!AllCaisse)
			{
				FC.RAWFilter.ExcludeAll("Caisse");
				filterMagasin = FC.RAWFilter["Caisse"];
				for (int i = CaisseDeb; i <= CaisseFin; i++)
				{
					filterMagasin.Datas.Add(i.ToString(), Extractor.Filter.FilterMode.Include);
				}
			}
			return FC;
		}
		#endregion

		/// <summary>
		/// Refreshes the cache before taking the mutex, then builds one line per selected category
		/// that the query matched, skips empty texts, adds one line for the quarantine state and
		/// sorts the list.
		/// </summary>
		public FilterShowData[] GetTextualFilters(ProgressTraitment ReaderTraitment, CultureInfo Culture)
		{
			if (!bIsSelectionCacheValid) { RefreshCache(); }
			List<FilterShowData> ListShowData = new List<FilterShowData>();
			try
			{
				_Lecture.WaitOne();
				lock (_Selection)
				{
					foreach (KeyValuePair<string, Extractor.Filter> CurFilter in _Selection)
					{
						if (_ChoosenExtractionCategories.ContainsKey(CurFilter.Key))
						{
							SQLExtractedCategory ExtractedCategory = _ChoosenExtractionCategories[CurFilter.Key];
							// Category data loaded more than an hour ago is reloaded first; data
							// loaded 90 minutes ago gives 1.5 > 1 and is reloaded.
							if ((DateTime.Now - ExtractedCategory.Category.DataValidityDate).TotalHours > 1d)
							{
								ExtractedCategory.Category.Load(ReaderTraitment, this);
							}
							string TextFilter = CurFilter.Value.GetTextualRepresentation(Culture, ExtractedCategory.Category, UserParams);
							if (TextFilter != "")
							{
								ListShowData.Add(new FilterShowData(ExtractedCategory.Category.ExtractInfos.GetLocalizedTitle(ExtractedCategory.UserParams), TextFilter + "."));
							}
						}
					}
				}
			}
			finally
			{
				_Lecture.ReleaseMutex();
			}
			switch (_Selection.QuarantineMethod)
			{
				case Filters.Extractor.Filters.QuarantineState.Yes:
					ListShowData.Add(new FilterShowData(LoadPack.Translate(Culture, "Quarantaine désactivée"), LoadPack.Translate(Culture, "les données mises en quarantaine apparaissent") + "."));
					break;
				case Filters.Extractor.Filters.QuarantineState.No:
					ListShowData.Add(new FilterShowData(LoadPack.Translate(Culture, "Quarantaine activée"), LoadPack.Translate(Culture, "les données mises en quarantaine sont filtrées et n'apparaissent pas") + "."));
					break;
				case Filters.Extractor.Filters.QuarantineState.Only:
					ListShowData.Add(new FilterShowData(LoadPack.Translate(Culture, "Quarantaine visualisée"), LoadPack.Translate(Culture, "seules les données mises en quarantaine apparaissent") + "."));
					break;
			}
			ListShowData.Sort();
			return ListShowData.ToArray();
		}

		public bool IsAuthorizedByForcedFilter(string CategoryID, string NoItem)
		{
			// Returns false only when all three conditions hold, so a category without a forced
			// filter is authorized.
			if (DoNotLoadForcedFilters && CurrentSessionForcedFilters.ContainsKey(CategoryID) && CurrentSessionForcedFilters[CategoryID][NoItem] == Extractor.Filter.FilterMode.Exclude)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Set by FilterQuery when at least one queried table has the quarantine column.
		/// </summary>
		public bool QuarantineAvailable
		{
			get
			{
				return bQuarantineAvailable;
			}
		}

		[Category("Comportement"), Description("Indique si l'on doit include dans la sélection les données placées en quarantaine")]
		public Filters.Extractor.Filters.QuarantineState IncludeQuarantineDatas
		{
			get
			{
				return _Selection.QuarantineMethod;
			}
			set
			{
				if (_Selection != null)
				{
					// Invalidates only on a real change, so setting the same state leaves the
					// cache valid, but SelectionChanged is still raised.
					if (_Selection.QuarantineMethod != value) { bIsSelectionCacheValid = false; }
					_Selection.QuarantineMethod = value;
					if (SelectionChanged != null && !Parametre.Params.DesignMode) { SelectionChanged(this, EventArgs.Empty); }
				}
			}
		}

		public ExtractCategory[] GetPossiblesCategories()
		{
			return PossiblesCategories.ToArray();
		}

		/// <summary>
		/// Collects category XML resources from this assembly and throws on a duplicate Id. Plugin
		/// categories go through the same duplicate test, but an error there is caught and logged,
		/// so that plugin's later categories are skipped while its earlier ones stay. The statics
		/// are assigned only at the end, so a throw leaves the previous state in place.
		/// </summary>
		public static void ReconstructBuildinCategories()
		{

			List<ExtractCategory> List = new List<ExtractCategory>();
			Dictionary<string, string> TestDoublon = new Dictionary<string, string>();
			FiltreDynamique FiltreDynamiqueGlobal = new FiltreDynamique();
			string[] BuildInCategories = AutoDetectBuildInCategories(Assembly.GetExecutingAssembly());
			if (BuildInCategories != null)
			{
				foreach (string ResName in BuildInCategories)
				{
					ExtractCategory XCat = new ExtractCategory(Assembly.GetExecutingAssembly(), ResName);
					if (TestDoublon.ContainsKey(XCat.ExtractInfos.Id))
						throw new Exception(LoadPack.StringFormat("La catégorie de filtre «{0}» rentre en conflit avec la catégorie «{1}» préalablement chargée !!", ResName, TestDoublon[XCat.ExtractInfos.Id]));
					TestDoublon.Add(XCat.ExtractInfos.Id, ResName);
					List.Add(XCat);
				}
			}
			FiltreDynamiqueGlobal.AddAssembly(Assembly.GetExecutingAssembly(), "TypeDynamique");

			foreach (Plugin Plugin in PluginManager.DefaultManager)
			{
				if (Plugin != null)
				{
					try
					{
						IEnumerable<ExtractCategory> PlugInCats = (IEnumerable<ExtractCategory>)Plugin.GetFiltersCategories();
						if (PlugInCats != null)
						{
							foreach (ExtractCategory XCat in PlugInCats)
							{
								if (TestDoublon.ContainsKey(XCat.ExtractInfos.Id))
									throw new Exception(LoadPack.StringFormat("La catégorie de filtre «{0}» rentre en conflit avec la catégorie «{1}» préalablement chargée !!", XCat.ExtractInfos.ExtractTitle, TestDoublon[XCat.ExtractInfos.Id]));
								TestDoublon.Add(XCat.ExtractInfos.Id, XCat.ExtractInfos.Id);
								List.Add(XCat);
							}
						}

						string FiltresDynamique = Plugin.GetFiltersDynamiqueCategories();
						if (FiltresDynamique != null)
						{
							// The plugin list is comma separated and trimmed; "A, B," gives "A"
							// and "B", and the empty tail is skipped.
							string[] ListFilter = FiltresDynamique.Split(',');
							foreach (string CurFilter in ListFilter)
							{
								string _CurFilter = CurFilter.Trim();
								if (_CurFilter != "")
								{
									FiltreDynamiqueGlobal.AddAssembly(Plugin.Assembly, _CurFilter);
								}
							}
						}
					}
					catch (Exception ex)
					{
						logger.RensarenLogs.logs.AddWarning(new Exception(LoadPack.StringFormat("Erreur au chargement des catégories de filtre possible pour le plugin «{0}»", Plugin.ToString()), ex));
					}
				}
			}
			_FiltreDynamique = FiltreDynamiqueGlobal;
			_BuiltinCategories = List.ToArray();
			_CreateDataFilters();
		}

		/// <summary>
		/// A null argument adds nothing but still recomputes the possible categories and, when a
		/// query is set, reruns FilterQuery.
		/// </summary>
		public void AddPossibleExtraction(IEnumerable<ExtractCategory> Categories)
		{
			lock (this)
			{
				if (Categories != null) { CategoriesOK.AddRange(Categories); }
				ComputePossibleCategories();
			}
		}


		public void AddImpossibleExtraction(IEnumerable<string> Categories_Id)
		{
			lock (this)
			{
				// Ids are lower-cased to match the test in ComputePossibleCategories; a null
				// argument clears the whole KO list instead.
				if (Categories_Id != null) { foreach (string CatKO in Categories_Id) { CategoriesKO.Add(CatKO.ToLower()); } }
				else { CategoriesKO.Clear(); }
				ComputePossibleCategories();
			}
		}

		public void RevokeImpossibleExtraction(IEnumerable<string> Categories_Id)
		{
			lock (this)
			{
				// List.Remove drops one occurrence per id, so an id added twice stays KO after one
				// revoke.
				if (Categories_Id != null) { foreach (string CatKO in Categories_Id) { CategoriesKO.Remove(CatKO.ToLower()); } }
				ComputePossibleCategories();
			}
		}

		/// <summary>
		/// Copies both lists (the category objects themselves are shared) and the quarantine
		/// restriction, then rebuilds the possible categories and reruns the query.
		/// </summary>
		public void MakeSameExtractionThan(FilterComponent Filter)
		{
			lock (this)
			{
				this.CategoriesKO.Clear();
				this.CategoriesOK.Clear();
				this.CategoriesOK.AddRange(Filter.CategoriesOK);
				this.CategoriesKO.AddRange(Filter.CategoriesKO);
				RestrictQuarantines = Filter._RestrictQuarantines;
				ComputePossibleCategories();
			}
		}

		/// <summary>
		/// The lock on this is re-entrant, so callers that already hold it do not block;
		/// FilterQuery is rerun so the chosen categories follow the new list.
		/// </summary>
		private void ComputePossibleCategories()
		{
			lock (this)
			{
				PossiblesCategories.Clear();
				foreach (ExtractCategory Cat in CategoriesOK)
				{
					if (!CategoriesKO.Contains(Cat.ExtractInfos.Id.ToLower())) { PossiblesCategories.Add(Cat); }
				}
				if (_SQLQuery != "") { FilterQuery(_SQLQuery); }
			}
		}

		/// <summary>
		/// Keeps resource names where ".Categories." appears after the first character and ".xml"
		/// appears after it; "Filters.Categories.Magasin.xml" qualifies. Returns null rather than
		/// an empty array when none match.
		/// </summary>
		public static string[] AutoDetectBuildInCategories(Assembly Assembly)
		{
			List<string> ListResources = new List<string>();
			string[] AllResources = Assembly.GetManifestResourceNames();
			foreach (string ResName in AllResources) { if (ResName.IndexOf(".Categories.") > 0 && ResName.IndexOf(".xml") > 0) ListResources.Add(ResName); }
			if(ListResources.Count > 0)
				return ListResources.ToArray();
			return null;
		}

		#region Méthodes outils
		public bool Contains(string IdExtraction) { return _ChoosenExtractionCategories.ContainsKey(IdExtraction); }

		/// <summary>
		/// Lower-cases the query, drops every character inside parentheses (subqueries, bracketed
		/// ON conditions), pads commas with spaces and reads tokens after "from" up to where,
		/// order, group, limit or having. A ')' without a matching '(' leaves Deep below zero, so
		/// nothing after it is kept.
		/// </summary>
		public static TableFromQuery[] ExtractTablesFromQuery(string SqlQuery)
		{
			Dictionary<string, TableFromQuery> Tables = new Dictionary<string, TableFromQuery>();
			List<TableFromQuery> TablesList = new List<TableFromQuery>();
			int Deep = 0;
			StringBuilder CleanQueryBuilder = new StringBuilder(SqlQuery.Length);
			foreach (char chr in SqlQuery.ToLower())
			{
				if (chr == '(')
					Deep += 1;
				else
					if (chr == ')')
						Deep -= 1;
					else
						if (Deep == 0)
							CleanQueryBuilder.Append(chr);
			}
			string CleanQuery = CleanQueryBuilder.Replace(",", " , ").ToString();
			CleanQueryBuilder = null;

			bool FromToken = false, InformationToken = false;
			bool OnToken = false;
			TableFromQuery CurTable = null;
			// Splits on space, newline and carriage return only, so a tab does not separate
			// tokens.
			foreach (string Token in CleanQuery.Split(' ', '\n', '\r'))
			{
				if (Token != "")
				{
					if (FromToken)
					{
						if (Token == "where" || Token == "order" || Token == "group" || Token == "limit" || Token == "having")
						{
							break;
						}
						switch (Token)
						{
							case "as":
								break;
							case "full":
							case "right":
							case "left":
							case "inner":
							case "outer":
							case "join":
							case ",":
								InformationToken = true;
								OnToken = false;
								break;
							case "on":
							case "using":
								OnToken = true;
								break;
							default:
								// After from, join or a comma the next word is a new table whose
								// alias starts as its name; the following plain word replaces the
								// alias, and words after on or using are ignored until the next
								// join or comma. A table already seen is not added again, and
								// CurTable is null so no alias is taken for it.
								if (!OnToken)
								{
									if (InformationToken)
									{
										CurTable = null;
										if (!Tables.ContainsKey(Token))
										{
											CurTable = new TableFromQuery(Token, Token, Tables.Count);
											Tables.Add(Token, CurTable);
											TablesList.Add(CurTable);
										}
										InformationToken = false;
									}
									else
									{
										if (CurTable != null) { CurTable.Alias = Token; }
									}
								}
								break;
						}
					}
					else
					{
						if (Token == "from")
						{
							FromToken = true;
							InformationToken = true;
						}
					}
				}
			}
			// For "from magasin as mag left join societe as soc on (…)" the result is magasin/mag
			// then societe/soc, numbered 0 and 1 from Tables.Count.
			return TablesList.ToArray();
		}

		/// <summary>
		/// Throws when ReconstructBuildinCategories has not run, since _BuiltinCategories is then
		/// null.
		/// </summary>
		public void AddBuiltinCategories()
		{
			List<ExtractCategory> CatToAdd = new List<ExtractCategory>();
			foreach (ExtractCategory CurCategory in _BuiltinCategories)
			{
				if(UserParams != null && _ControlInterface)
				{
					ParamsControl.PreParamsComportement CurComportement = UserParams.Comportement;
					if (CurComportement != null)
					{
						// With user params and interface control on, a category whose matching
						// user setting is -1 is left out.
						if (
							(CurCategory.ExtractInfos.Id == "Categorie1" && CurComportement.UCategorie1 == -1) ||
							(CurCategory.ExtractInfos.Id == "Categorie2" && CurComportement.UCategorie2 == -1) ||
							(CurCategory.ExtractInfos.Id == "Categorie3" && CurComportement.UCategorie3 == -1) ||
							(CurCategory.ExtractInfos.Id == "Categorie4" && CurComportement.UCategorie4 == -1) ||
							(CurCategory.ExtractInfos.Id == "Niveau1" && CurComportement.UNiveau1 == -1) ||
							(CurCategory.ExtractInfos.Id == "Niveau2" && CurComportement.UNiveau2 == -1) ||
							(CurCategory.ExtractInfos.Id == "Niveau3" && CurComportement.UNiveau3 == -1) ||
							(CurCategory.ExtractInfos.Id == "Niveau4" && CurComportement.UNiveau4 == -1))
						{
							continue;
						}
					}
				}
				CatToAdd.Add(CurCategory);
			}
			// With no category to add, FilterQuery (which calls this while it has none) would be
			// called again by AddPossibleExtraction and recurse without end.
			if (CatToAdd.Count > 0) AddPossibleExtraction(CatToAdd);
		}

		/// <summary>
		/// In design mode returns without changing anything or raising events.
		/// </summary>
		public void FilterQuery(string SqlQuery)
		{
			if (Parametre.Params.DesignMode)
				return;

			//Analyser la requête SQL pour en tirer les tables mère liées
			lock (_Selection)
			{
				_SQLQuery = SqlQuery;
				bIsSelectionCacheValid = false;
				// The chosen categories are rebuilt from scratch; an empty query leaves none, but
				// the change events are still raised at the end.
				_ChoosenExtractionCategories.Clear();
				if (SqlQuery != "")
				{
					// Adding the built-in categories reruns this method through
					// ComputePossibleCategories before the table matching below continues.
					if (CategoriesOK.Count <= 0)
					{
						AddBuiltinCategories();
					}
					var Tables = ExtractTablesFromQuery(SqlQuery);

					Dictionary<string, string> TablesName = new Dictionary<string, string>();
					bQuarantineAvailable = false;
					QuarantineTables.Clear();
					ISqlConnectionsPool Conn = GetLieur();
					foreach (TableFromQuery Table in Tables)
					{
						// Excluded tables are left out of TablesName, so no category can match
						// them and their quarantine column is not used.
						if (!_ExcludeTable.ContainsKey(Table.Table))
						{
							InfoTable InfoTable = Conn.BaseSchema.ReturnObject(Table.Table);
							if (InfoTable != null && InfoTable.Champs.ReturnObject(QuarantaineField) != null)
							{
								bQuarantineAvailable = true;
								QuarantineTables.Add(Table.Alias);
							}
							// Table names from ExtractTablesFromQuery are unique, so this Add
							// cannot hit a duplicate key.
							TablesName.Add(Table.Table, Table.Alias);
						}
					}
					if (PossiblesCategories.Count > 0)
					{
						Dictionary<string, int> DictExcludeCategorie = new Dictionary<string, int>();
						foreach (string Item in _ExcludeId)
						{
							if (!DictExcludeCategorie.ContainsKey(Item))
								DictExcludeCategorie.Add(Item, 0);
						}
						Dictionary<string, int> DictIncludeCategorie = new Dictionary<string, int>();
						foreach (string Item in _IncludeId)
						{
							if (!DictIncludeCategorie.ContainsKey(Item))
								DictIncludeCategorie.Add(Item, 0);
						}
						foreach (ExtractCategory Category in PossiblesCategories)
						{
							if (!DictExcludeCategorie.ContainsKey(Category.ExtractInfos.Id))
							{
								// A Having category is considered only when ActiveHaving is on; a
								// non-empty include list limits matching to the ids it holds.
								if (!Category.ExtractInfos.Having || _ActiveHaving)
								{
									if (DictIncludeCategorie.Count == 0 || DictIncludeCategorie.ContainsKey(Category.ExtractInfos.Id))
									{
										var CurrentCategorys = Category.ExtractInfos.ConcernedFields;
										// When a table is pinned for this category, wildcard
										// fields are cloned by an XML round trip and set to that
										// table, so the shared category definition is not changed,
										// and explicit fields are kept only if they name that
										// table.
										if (_PrecisingTables != null)
										{
											string CategoryNextError = Category.ExtractInfos.Id.ToLower();
											if (_PrecisingTables.ContainsKey(CategoryNextError))
											{
												string Table2Use = _PrecisingTables[CategoryNextError].ToLower();
												List<ExtractFieldInfos> listCategorysConcerned = new List<ExtractFieldInfos>();
												foreach (ExtractFieldInfos CurCategory in Category.ExtractInfos.ConcernedFields)
												{
													if (CurCategory.Table == "*")
													{
														ExtractFieldInfos dupCategory = SerializableXml<ExtractFieldInfos>
															.LoadFromXML(CurCategory.ToXml());
														dupCategory.Table = Table2Use;
														listCategorysConcerned.Add(dupCategory);
													}
													else
													{
														if (CurCategory.Table.ToLower() == Table2Use)
														{
															listCategorysConcerned.Add(CurCategory);
														}
													}
												}
												CurrentCategorys = listCategorysConcerned.ToArray();
											}
										}
										foreach (ExtractFieldInfos FCI in CurrentCategorys)
										{
											// A wildcard field is searched in the query's tables,
											// skipping its exception tables; the first table whose
											// schema has the field wins. A table missing from the
											// schema makes the lookup throw, and it is skipped.
											if (FCI.Table == "*")
											{
												//On balaye toutes les tables pour savoir si elle ne contiendrait pas le champs...
												foreach (KeyValuePair<string, string> Table in TablesName)
												{
													string Tables2Search = Table.Key;
													if (FCI.ExceptionsTables != null)
													{
														bool Exit = false;
														foreach (string TableException in FCI.ExceptionsTables)
														{
															if (TableException == Tables2Search)
															{
																Exit = true;
																break;
															}
														}
														if (Exit)
															continue;

													}
													try
													{
														if (Conn.BaseSchema.ReturnObject(Tables2Search).Champs.ReturnPos(FCI.Field) >= 0)
														{
															var sqlEC = new SQLExtractedCategory(UserParams, Category, TablesName, Tables2Search, FCI);
															if (!_ChoosenExtractionCategories.ContainsKey(Category.ExtractInfos.Id))
																_ChoosenExtractionCategories.Add(Category.ExtractInfos.Id, sqlEC);
															break;
														}
													}
													catch (Exception)
													{
													}
												}
												// Moves to the next field; later matches for the
												// same category are ignored by the ContainsKey test.
												continue;
											}
											//L'alias d'une table dans la requête correspond à la table réelle dans laquelle est situé le champ...
											if (TablesName.ContainsKey(FCI.Table))
											{
												var sqlEC = new SQLExtractedCategory(UserParams, Category, TablesName, FCI.Table, FCI);
												if (_ChoosenExtractionCategories.ContainsKey(Category.ExtractInfos.Id))
													break;
												_ChoosenExtractionCategories.Add(Category.ExtractInfos.Id, sqlEC);
												//Next...
												break;
											}
										}
									}
								}
							}
						}
					}
				}
			}
			// Raised outside the lock, so handlers may read SQLFilter, which locks again and
			// refreshes.
			OnQueryFilterChanged();
		}


		/// <summary>
		/// Registers every possible category with no table and an empty field, for use without a
		/// query; Dictionary.Add throws if an id is already chosen.
		/// </summary>
		public void RegisterAllFilters()
		{
			AddBuiltinCategories();
			foreach (ExtractCategory Category in PossiblesCategories)
			{
				_ChoosenExtractionCategories.Add(Category.ExtractInfos.Id, new SQLExtractedCategory(UserParams, Category, null, "", new ExtractFieldInfos()));
			}
		}


		/// <summary>
		/// Case-insensitive search of the possible categories; returns null when none matches.
		/// </summary>
		public ExtractCategory GetCategoryById(string Category_Id)
		{
			lock (this)
			{
				string TestCat = Category_Id.ToLower();
				foreach (ExtractCategory Cat in PossiblesCategories)
				{
					if (Cat.ExtractInfos.Id.ToLower() == TestCat) { return Cat; }
				}
			}
			return null;
		}

		/// <summary>
		/// Utilisée pour désigner si des champs donnés pour la génération de catégorie doivent spécifiquement utiliser une table en particulier (table 2 remplacer par les premiers)
		/// </summary>
		/// <param name="Category_Id"></param>
		/// <param name="Table"></param>
		public void PreciseTableToUse(string Category_Id, string Table)
		{
			// Built-in categories are added first so there are categories to pin, which also
			// reruns FilterQuery when a query is already set.
			if (CategoriesOK.Count <= 0)
			{
				AddBuiltinCategories();
			}
			// The key is lower-cased because FilterQuery looks it up with the lower-cased category
			// Id; a second call for the same id replaces the table.
			string CategoryNextError = Category_Id.ToLower();
			if(_PrecisingTables == null)
			{
				_PrecisingTables = new Dictionary<string, string>();
			}
			if(_PrecisingTables.ContainsKey(CategoryNextError))
			{
				_PrecisingTables[CategoryNextError] = Table;
			}else
			{
				_PrecisingTables.Add(CategoryNextError, Table);
			}
			// With no query set, the pin takes effect at the next FilterQuery.
			if (_SQLQuery != "") { FilterQuery(_SQLQuery); }
		}

		/// <summary>
		/// Remet à zéro tous les TablesUse
		/// </summary>
		public void ResetPreciseTableToUse()
		{
			// FilterQuery is not rerun here, so the chosen categories keep their pinned tables
			// until the query is filtered again.
			if(_PrecisingTables != null)
			{
				_PrecisingTables.Clear();
				_PrecisingTables = null;
			}

		}
		/// <summary>
		/// Loads the data of each category chosen by the current query, under the same lock as the
		/// category-list methods.
		/// </summary>
		public void LoadAllDatas(ProgressTraitment TraitmentReader)
		{
			lock (this)
			{
				foreach (KeyValuePair<string, SQLExtractedCategory> Current in _ChoosenExtractionCategories)
				{
					Current.Value.Category.Load(TraitmentReader, this);
				}
			}
		}

		/// <summary>
		/// Clears this component's cache flag and, recursively, that of every child and their
		/// children.
		/// </summary>
		public void Invalidate()
		{
			this.bIsSelectionCacheValid = false;
			foreach (FilterComponent filterComponent in this._FilterComponents.Values)
			{
				filterComponent.Invalidate();
			}
		}
		/// <summary>
		/// Vide tous les filtres sur une catégorie donnée.
		/// </summary>
		/// <param name="CategoryID">Catégorie à exclure</param>
		public void ExcludeAll(string CategoryID)
		{
			// Creates the category's filter when missing before marking every item excluded.
			if (!_Selection.ContainsKey(CategoryID)) { _Selection.CreateFilter(CategoryID); }
			_Selection[CategoryID].ExcludeAll();
			bIsSelectionCacheValid = false;
			if (SelectionChanged != null) { SelectionChanged(this, EventArgs.Empty); }
		}

		public void Remove(string CategoryID)
		{
			if (_Selection.ContainsKey(CategoryID)) _Selection.Remove(CategoryID);
		}

		/// <summary>
		/// Sélecitonne tous les filtres sur une catégorie donnée.
		/// </summary>
		/// <param name="CategoryID">Catégorie à exclure</param>
		public void IncludeAll(string CategoryID)
		{
			// Creates the category's filter when missing before marking every item included.
			if (!_Selection.ContainsKey(CategoryID)) { _Selection.CreateFilter(CategoryID); }
			_Selection[CategoryID].IncludeAll();
			bIsSelectionCacheValid = false;
			if (SelectionChanged != null) { SelectionChanged(this, EventArgs.Empty); }
		}

		/// <summary>
		/// Ajoute une donnée dans la sélection
		/// </summary>
		/// <param name="CategoryID">Element de la catégorie exlu</param>
		public void Include(string CategoryID, string No_Item)
		{
			// Sets one item to Include, replacing any earlier mode for it.
			if (!_Selection.ContainsKey(CategoryID)) { _Selection.CreateFilter(CategoryID); }
			_Selection[CategoryID][No_Item] = Extractor.Filter.FilterMode.Include;
			bIsSelectionCacheValid = false;
			if (SelectionChanged != null) { SelectionChanged(this, EventArgs.Empty); }
		}
		/// <summary>
		/// Ajoute une donnée dans la sélection
		/// </summary>
		/// <param name="CategoryID">Element de la catégorie exlu</param>
		public void Include(string GroupDynamiqueID, string FiltreDynamiqueID, string CategoryID, string No_Item)
		{
			// Marks the group dynamic, makes sure save 0 exists with the translated default name
			// and an entry for this dynamic id, creates the child if needed, includes the item in
			// the child, and copies the child's XML back into the save. The dynamic id must be in
			// DicDonnee or the child must already exist, otherwise the lookup below throws
			// KeyNotFoundException.
			if (this.ActifDynamique)
			{
				SetModeDynamique(GroupDynamiqueID, true);
				SetCalculDynamique(GroupDynamiqueID, true);

				//Création du filtre si inexistant
				Filter cutFilter = _Selection[GroupDynamiqueID];
				if (cutFilter.DataDynamique.Count == 0)
				{
					DynamiqueSaves dynamiqueSave = new DynamiqueSaves(LoadPack.Translate("Sans nom"), 0);
					cutFilter.DataDynamique.Add(0, dynamiqueSave);
				}
				if (!cutFilter.DataDynamique[0].ContainsKey(FiltreDynamiqueID))
				{
					//Ajout du Filtre dans la sauvegarde si inexistant.
					DynamiqueSave CurrentFiltre = new DynamiqueSave(FiltreDynamiqueID, "");
					cutFilter.DataDynamique[0].Add(FiltreDynamiqueID, CurrentFiltre);
				}

				string FilterComponentKey = string.Format("{0}-{1}-{2}", GroupDynamiqueID, FiltreDynamiqueID, 0);
				//Exécution sur filtre dynamique.
				if (!_FilterComponents.ContainsKey(FilterComponentKey))
				{
					if(_FiltreDynamique.DicDonnee.ContainsKey(FiltreDynamiqueID))
					{
						var ParamDynamique = _FiltreDynamique.DicDonnee[FiltreDynamiqueID];
						this.CreateFilterComponent(FilterComponentKey, ParamDynamique);
					}
				}

				FilterComponent ChildFilterComponent = _FilterComponents[FilterComponentKey];
				// The child raises SelectionChanged, which the parent's handler turns into an
				// invalid parent cache.
				ChildFilterComponent.Include(CategoryID, No_Item);
				ChildFilterComponent._Selection[CategoryID].SaveMode = Extractor.Filter.FilterMode.Include;
				// Reading the child's XMLFilter refreshes the child, and storing it in the save
				// puts it into the parent's serialized selection.
				cutFilter.DataDynamique[0][FiltreDynamiqueID].XMLFilter = ChildFilterComponent.XMLFilter;
			}
		}

		/// <summary>
		/// Ajoute une donnée dans la sélection
		/// </summary>
		/// <param name="CategoryID">Element de la catégorie exlu</param>
		public void Exclude(string GroupDynamiqueID, string FiltreDynamiqueID, string CategoryID, string No_Item)
		{
			// Same steps and precondition as the four-argument Include, but excludes the item in
			// the child.
			if (this.ActifDynamique)
			{
				SetModeDynamique(GroupDynamiqueID, true);
				SetCalculDynamique(GroupDynamiqueID, true);

				//Création du filtre si inexistant
				Filter cutFilter = _Selection[GroupDynamiqueID];
				if (cutFilter.DataDynamique.Count == 0)
				{
					DynamiqueSaves dynamiqueSave = new DynamiqueSaves(LoadPack.Translate("Sans nom"), 0);
					cutFilter.DataDynamique.Add(0, dynamiqueSave);
				}
				if (!cutFilter.DataDynamique[0].ContainsKey(FiltreDynamiqueID))
				{
					//Ajout du Filtre dans la sauvegarde si inexistant.
					DynamiqueSave CurrentFiltre = new DynamiqueSave(FiltreDynamiqueID, "");
					cutFilter.DataDynamique[0].Add(FiltreDynamiqueID, CurrentFiltre);
				}

				string FilterComponentKey = string.Format("{0}-{1}-{2}", GroupDynamiqueID, FiltreDynamiqueID, 0);
				//Exécution sur filtre dynamique.
				if (!_FilterComponents.ContainsKey(FilterComponentKey))
				{
					if(_FiltreDynamique.DicDonnee.ContainsKey(FiltreDynamiqueID))
					{
						var ParamDynamique = _FiltreDynamique.DicDonnee[FiltreDynamiqueID];
						this.CreateFilterComponent(FilterComponentKey, ParamDynamique);
					}
				}

				FilterComponent ChildFilterComponent = _FilterComponents[FilterComponentKey];
				ChildFilterComponent.Exclude(CategoryID, No_Item);
				ChildFilterComponent._Selection[CategoryID].SaveMode = Extractor.Filter.FilterMode.Include;
				cutFilter.DataDynamique[0][FiltreDynamiqueID].XMLFilter = ChildFilterComponent.XMLFilter;
			}
		}

		/// <summary>
		/// Exclu toutes les données pour cette catégorie
		/// </summary>
		public void ExcludeAll(string GroupDynamiqueID, string FiltreDynamiqueID, string CategoryID)
		{
			// Same steps and precondition as the four-argument Include, but excludes every item of
			// the category in the child.
			if (this.ActifDynamique)
			{
				SetModeDynamique(GroupDynamiqueID, true);
				SetCalculDynamique(GroupDynamiqueID, true);

				//Création du filtre si inexistant
				Filter cutFilter = _Selection[GroupDynamiqueID];
				if (cutFilter.DataDynamique.Count == 0)
				{
					DynamiqueSaves dynamiqueSave = new DynamiqueSaves(LoadPack.Translate("Sans nom"), 0);
					cutFilter.DataDynamique.Add(0, dynamiqueSave);
				}
				if (!cutFilter.DataDynamique[0].ContainsKey(FiltreDynamiqueID))
				{
					//Ajout du Filtre dans la sauvegarde si inexistant.
					DynamiqueSave CurrentFiltre = new DynamiqueSave(FiltreDynamiqueID, "");
					cutFilter.DataDynamique[0].Add(FiltreDynamiqueID, CurrentFiltre);
				}

				string FilterComponentKey = string.Format("{0}-{1}-{2}", GroupDynamiqueID, FiltreDynamiqueID, 0);
				//Exécution sur filtre dynamique.
				if (!_FilterComponents.ContainsKey(FilterComponentKey))
				{
					if(_FiltreDynamique.DicDonnee.ContainsKey(FiltreDynamiqueID))
					{
						var ParamDynamique = _FiltreDynamique.DicDonnee[FiltreDynamiqueID];
						this.CreateFilterComponent(FilterComponentKey, ParamDynamique);
					}
				}

				FilterComponent ChildFilterComponent = _FilterComponents[FilterComponentKey];
				ChildFilterComponent.ExcludeAll(CategoryID);
				ChildFilterComponent._Selection[CategoryID].SaveMode = Extractor.Filter.FilterMode.Include;
				cutFilter.DataDynamique[0][FiltreDynamiqueID].XMLFilter = ChildFilterComponent.XMLFilter;
			}
		}

		/// <summary>
		/// Ajoute ou remplace une donnée dans la sélection
		/// </summary>
		/// <param name="CategoryID">Element de la catégorie exlu</param>
		public void Exclude(string CategoryID, string No_Item)
		{
			// Sets one item to Exclude, replacing any earlier mode for it.
			if (!_Selection.ContainsKey(CategoryID)) { _Selection.CreateFilter(CategoryID); }
			_Selection[CategoryID][No_Item] = Extractor.Filter.FilterMode.Exclude;
			bIsSelectionCacheValid = false;
			if (SelectionChanged != null) { SelectionChanged(this, EventArgs.Empty); }
		}

		/// <summary>
		/// Force la sélection avec une liste particulière et exclu les autres
		/// </summary>
		public void ForceSelectListe(string CategoryID, List<string> ListNo)
		{
			// The filter is created outside the lock; then its items are replaced by exactly
			// ListNo, each set to Include, and SaveMode is set to Include.
			if (!_Selection.ContainsKey(CategoryID))
			{
				_Selection.CreateFilter(CategoryID);
			}
			lock (_Selection)
			{
				_Selection[CategoryID].Datas.Clear();
				foreach (string NoItem in ListNo)
				{
					_Selection[CategoryID].Datas.Add(NoItem, Extractor.Filter.FilterMode.Include);
				}
				_Selection[CategoryID].SaveMode = Extractor.Filter.FilterMode.Include;
			}
			bIsSelectionCacheValid = false;
			if (SelectionChanged != null) { SelectionChanged(this, EventArgs.Empty); }
		}


		/// <summary>
		/// Returns null when the category has no filter; nothing is created.
		/// </summary>
		public Extractor.Filter GetRawFilter(string CategoryId)
		{
			if (_Selection.ContainsKey(CategoryId)) { return _Selection[CategoryId]; }
			return null;
		}

		public DateFilter GetRawDateFilter(string CategoryId) { return GetRawDateFilter(CategoryId, false); }
		public DecimalFilter GetRawDecimalFilter(string CategoryId) { return GetRawDecimalFilter(CategoryId, false); }

		/// <summary>
		/// Returns null when the filter is absent and not created, or when it is not a DateFilter;
		/// the type CreateFilter returns for the id decides the latter.
		/// </summary>
		public DateFilter GetRawDateFilter(string CategoryId, bool CreateIfNotExists)
		{
			Extractor.Filter Cut = GetRawFilter(CategoryId);
			if (Cut == null)
			{
				if (CreateIfNotExists) { Cut = _Selection.CreateFilter(CategoryId); }
			}
			if (Cut is DateFilter) { return (DateFilter)Cut; }
			return null;
		}

		/// <summary>
		/// Returns null when the filter is absent and not created, or when it is not a
		/// DecimalFilter.
		/// </summary>
		public DecimalFilter GetRawDecimalFilter(string CategoryId, bool CreateIfNotExists)
		{
			Extractor.Filter Cut = GetRawFilter(CategoryId);
			if (Cut == null)
			{
				if (CreateIfNotExists) { Cut = _Selection.CreateFilter(CategoryId); }
			}
			if (Cut is DecimalFilter) { return (DecimalFilter)Cut; }
			return null;
		}

		/// <summary>
		/// Same setup and precondition as the four-argument Include, then sets the child's
		/// quarantine state and invalidates the child and its own children.
		/// </summary>
		public void SetQuarantaineForDynamicFilter(string GroupDynamiqueID, string FiltreDynamiqueID, Filters.Extractor.Filters.QuarantineState QuarantineState)
		{
			if (this.ActifDynamique)
			{
				SetModeDynamique(GroupDynamiqueID, true);
				SetCalculDynamique(GroupDynamiqueID, true);

				//Try Create en 0...
				Filter cutFilter = _Selection[GroupDynamiqueID];
				if (cutFilter.DataDynamique.Count == 0)
				{
					//Ajout du FiltreDynamiqueID dans la sauvegarde si inexistant...
					DynamiqueSaves dynamiqueSave = new DynamiqueSaves(LoadPack.Translate("Sans nom"), 0);
					cutFilter.DataDynamique.Add(0, dynamiqueSave);
				}
				if (!cutFilter.DataDynamique[0].ContainsKey(FiltreDynamiqueID))
				{
					//Ajout du Filtre dans la sauvegarde si inexistant.
					DynamiqueSave CurrentFiltre = new DynamiqueSave(FiltreDynamiqueID, "");
					cutFilter.DataDynamique[0].Add(FiltreDynamiqueID, CurrentFiltre);
				}

				string FilterComponentKey = string.Format("{0}-{1}-{2}", GroupDynamiqueID, FiltreDynamiqueID, 0);
				//Exécution sur filtre dynamique.
				if (!_FilterComponents.ContainsKey(FilterComponentKey))
				{
					if(_FiltreDynamique.DicDonnee.ContainsKey(FiltreDynamiqueID))
					{
						ParamDynamique ParamDynamique = _FiltreDynamique.DicDonnee[FiltreDynamiqueID];
						this.CreateFilterComponent(FilterComponentKey, ParamDynamique);
					}
				}

				FilterComponent ChildFilterComponent = _FilterComponents[FilterComponentKey];
				ChildFilterComponent.IncludeQuarantineDatas = QuarantineState;
				ChildFilterComponent.Invalidate();
			}
		}

		/// <summary>
		/// Even a read prepares save 0 and may create the child, so the parent's selection changes;
		/// returns null when dynamic mode is off.
		/// </summary>
		public DateFilter GetRawDateFilter(string GroupDynamiqueID, string FiltreDynamiqueID, string CategoryID, bool CreateIfNotExists)
		{
			if (this.ActifDynamique)
			{
				SetModeDynamique(GroupDynamiqueID, true);
				SetCalculDynamique(GroupDynamiqueID, true);

				//Try Create en 0...
				Filter cutFilter = _Selection[GroupDynamiqueID];
				if (cutFilter.DataDynamique.Count == 0)
				{
					//Ajout du FiltreDynamiqueID dans la sauvegarde si inexistant...
					DynamiqueSaves dynamiqueSave = new DynamiqueSaves(LoadPack.Translate("Sans nom"), 0);
					cutFilter.DataDynamique.Add(0, dynamiqueSave);
				}
				if (!cutFilter.DataDynamique[0].ContainsKey(FiltreDynamiqueID))
				{
					//Ajout du Filtre dans la sauvegarde si inexistant.
					DynamiqueSave CurrentFiltre = new DynamiqueSave(FiltreDynamiqueID, "");
					cutFilter.DataDynamique[0].Add(FiltreDynamiqueID, CurrentFiltre);
				}

				string FilterComponentKey = string.Format("{0}-{1}-{2}", GroupDynamiqueID, FiltreDynamiqueID, 0);
				//Exécution sur filtre dynamique.
				if (!_FilterComponents.ContainsKey(FilterComponentKey))
				{
					if(_FiltreDynamique.DicDonnee.ContainsKey(FiltreDynamiqueID))
					{
						ParamDynamique ParamDynamique = _FiltreDynamique.DicDonnee[FiltreDynamiqueID];
						this.CreateFilterComponent(FilterComponentKey, ParamDynamique);
					}
				}

				FilterComponent ChildFilterComponent = _FilterComponents[FilterComponentKey];
				return ChildFilterComponent.GetRawDateFilter(CategoryID, CreateIfNotExists);
			}
			return null;
		}

		/// <summary>
		/// Same side effects as the dynamic GetRawDateFilter, returning the child's decimal filter
		/// instead.
		/// </summary>
		public DecimalFilter GetRawDecimalFilter(string GroupDynamiqueID, string FiltreDynamiqueID, string CategoryID, bool CreateIfNotExists)
		{
			if (this.ActifDynamique)
			{
				SetModeDynamique(GroupDynamiqueID, true);
				SetCalculDynamique(GroupDynamiqueID, true);

				//Try Create en 0...
				Filter cutFilter = _Selection[GroupDynamiqueID];
				if (cutFilter.DataDynamique.Count == 0)
				{
					//Ajout du FiltreDynamiqueID dans la sauvegarde si inexistant...
					DynamiqueSaves dynamiqueSave = new DynamiqueSaves(LoadPack.Translate("Sans nom"), 0);
					cutFilter.DataDynamique.Add(0, dynamiqueSave);
				}
				if (!cutFilter.DataDynamique[0].ContainsKey(FiltreDynamiqueID))
				{
					//Ajout du Filtre dans la sauvegarde si inexistant.
					DynamiqueSave CurrentFiltre = new DynamiqueSave(FiltreDynamiqueID, "");
					cutFilter.DataDynamique[0].Add(FiltreDynamiqueID, CurrentFiltre);
				}

				string FilterComponentKey = string.Format("{0}-{1}-{2}", GroupDynamiqueID, FiltreDynamiqueID, 0);
				//Exécution sur filtre dynamique.
				if (!_FilterComponents.ContainsKey(FilterComponentKey))
				{
					if(_FiltreDynamique.DicDonnee.ContainsKey(FiltreDynamiqueID))
					{
						ParamDynamique ParamDynamique = _FiltreDynamique.DicDonnee[FiltreDynamiqueID];
						this.CreateFilterComponent(FilterComponentKey, ParamDynamique);
					}
				}

				FilterComponent ChildFilterComponent = _FilterComponents[FilterComponentKey];
				return ChildFilterComponent.GetRawDecimalFilter(CategoryID, CreateIfNotExists);
			}
			return null;
		}

		/// <summary>
		/// Reading creates an empty filter for a missing category, so the category then takes part
		/// in the selection's enumeration and XML.
		/// </summary>
		public DictionaryBis<int, DynamiqueSaves> GetDataDynamique(string CategoryID)
		{
			if (!_Selection.ContainsKey(CategoryID)) { _Selection.CreateFilter(CategoryID); }
			return _Selection[CategoryID].DataDynamique;
		}

		public Boolean GetCalculDynamique(string CategoryID)
		{
			if (!_Selection.ContainsKey(CategoryID)) { _Selection.CreateFilter(CategoryID); }
			return _Selection[CategoryID].CalculDynamique;
		}

		public Boolean GetModeDynamique(string CategoryID)
		{
			if (!_Selection.ContainsKey(CategoryID)) { _Selection.CreateFilter(CategoryID); }
			return _Selection[CategoryID].ModeDynamique;
		}

		/// <summary>
		/// Invalidates the cache but raises no SelectionChanged; the four-argument dynamic methods
		/// call this and SetModeDynamique first.
		/// </summary>
		public void SetCalculDynamique(string CategoryID, Boolean CalculDynamique)
		{
			if (!_Selection.ContainsKey(CategoryID)) { _Selection.CreateFilter(CategoryID); }
			_Selection[CategoryID].CalculDynamique = CalculDynamique;
			bIsSelectionCacheValid = false;
		}

		public void SetModeDynamique(string CategoryID, Boolean ModeDynamique)
		{
			if (!_Selection.ContainsKey(CategoryID)) { _Selection.CreateFilter(CategoryID); }
			_Selection[CategoryID].ModeDynamique = ModeDynamique;
			bIsSelectionCacheValid = false;
		}

		/// <summary>
		/// A key already present keeps its existing child; the new one is ignored.
		/// </summary>
		internal void AddFilterComponent(string Cle, FilterComponent FilterComponent)
		{
			if (!_FilterComponents.ContainsKey(Cle))
			{
				_FilterComponents.Add(Cle, FilterComponent);
				bIsSelectionCacheValid = false;
			}
		}

		public FilterComponent GetFilterComponent(string Cle)
		{
			if (_FilterComponents.ContainsKey(Cle))
				return _FilterComponents[Cle];
			return null;
		}

		public IEnumerable<FilterComponent> GetFilterComponentsList()
		{
			if (_FilterComponents == null)
				return new FilterComponent[] { };
			return _FilterComponents.Values;
		}

		/// <summary>
		/// Save entries that still point to the removed key are dropped by the next RefreshCache,
		/// which deletes entries without a child.
		/// </summary>
		public void RemoveFilterComponent(string Cle)
		{
			if (_FilterComponents.ContainsKey(Cle))
			{
				_FilterComponents.Remove(Cle);
				bIsSelectionCacheValid = false;
			}
		}

		/// <summary>
		/// Returns the existing child when the key is known. A new child starts with quarantine set
		/// to No, Having on and dynamic mode off (no nested children), and the parent listens to
		/// its SelectionChanged.
		/// </summary>
		public FilterComponent CreateFilterComponent(string Cle, ParamDynamique ParamDynamique)
		{
			FilterComponent FilterComponentAdd = this.GetFilterComponent(Cle);
			if (FilterComponentAdd == null)
			{
				FilterComponentAdd = new UserFilterComponent(GetLieur(), UserParams, _ForcedXMLFilter);
				FilterComponentAdd.SelectionChanged += filterComponent_SelectionChanged;
				FilterComponentAdd.IncludeQuarantineDatas = Extractor.Filters.QuarantineState.No;
				FilterComponentAdd.ActiveHaving = true;
				FilterComponentAdd.ActifDynamique = false;
				string PreciseTableToUse = ParamDynamique.PreciseTableToUse;
				if (PreciseTableToUse != "" && PreciseTableToUse != null)
				{
					// Pins are written "category,table" separated by ';', so "a,t1;b,t2" pins a to
					// t1 and b to t2; an entry without a comma makes index 1 throw
					// IndexOutOfRangeException.
					var PreciseTables = PreciseTableToUse.Split(';');
					foreach (string PreciseTable in PreciseTables)
					{
						var PreciseTableSplit = PreciseTable.Split(',');
						FilterComponentAdd.PreciseTableToUse(PreciseTableSplit[0].Trim(), PreciseTableSplit[1].Trim());
					}
				}
				string ExcludeIds = ParamDynamique.ExcludeId;

				if (ExcludeIds != "" && ExcludeIds != null)
				{
					// Ids are ';'-separated and trimmed; a trailing ';' adds an empty id.
					var ListExcludes = ExcludeIds.Split(';');
					foreach (string ExcludeId in ListExcludes)
					{
						FilterComponentAdd._ExcludeId.Add(ExcludeId.Trim());
					}
				}
				string IncludeIds = ParamDynamique.IncludeId;
				if (IncludeIds != "" && IncludeIds != null)
				{
					var ListIncludes = IncludeIds.Split(';');
					foreach (string IncludeId in ListIncludes)
					{
						FilterComponentAdd._IncludeId.Add(IncludeId.Trim());
					}
				}
				// The child's categories are matched against the definition's own query before it
				// is registered with the parent.
				FilterComponentAdd.FilterQuery(ParamDynamique.SQLQuerie);

				this.AddFilterComponent(Cle, FilterComponentAdd);
			}
			return FilterComponentAdd;
		}

		/// <summary>
		/// Any child change invalidates the parent, so its next SQLFilter rebuilds the IN subquery
		/// with the child's new SQL.
		/// </summary>
		void filterComponent_SelectionChanged(object sender, EventArgs e)
		{
			bIsSelectionCacheValid = false;
		}

		/// <summary>
		/// Retourne le calcul de la requête dynamique.
		/// </summary>
		/// <param name="CategoryID">Element de la catégorie exlu</param>
		public string CalculListe(string CategoryID)
		{
			return this.CalculListe(_Selection, CategoryID, _FilterComponents);
		}

		//Can throw an exception
		private string CalculListe(Filters.Extractor.Filters SelectFilters, string CategoryID, Dictionary<string, FilterComponent> FilterComponents)
		{
			// Returns "0" when the group is not dynamic, has no saves, or dynamic mode is off.
			// Otherwise the search query and search column come from the first entry of the first
			// save, and only when that entry has a live child with a known definition; each save
			// then adds one condition on that column.
			if (!SelectFilters.ContainsKey(CategoryID)) { SelectFilters.CreateFilter(CategoryID); }
			if (!SelectFilters[CategoryID].ModeDynamique || SelectFilters[CategoryID].DataDynamique.Count == 0 || !_ActifDynamique)
				return "0";
			StringBuilder StrBuilder = new StringBuilder();
			string QuerieChampsRecherche = "";
			string ChampsRecherche = "";

			//Tries de FiltreDynamique resultat dans la clause IN du filtre Client recherche ;
			foreach (var KeyDynamiqueSaves in SelectFilters[CategoryID].DataDynamique)
			{
				foreach (var DynamiqueSave in KeyDynamiqueSaves.Value.Values)
				{
					string FilterComponentKey = string.Format("{0}-{1}-{2}", CategoryID, DynamiqueSave.Id, KeyDynamiqueSaves.Key);
					if (FilterComponents.ContainsKey(FilterComponentKey) && _FiltreDynamique.DicDonnee.ContainsKey(DynamiqueSave.Id))
					{
						QuerieChampsRecherche = _FiltreDynamique.DicDonnee[DynamiqueSave.Id].SQLRecherche;
						ChampsRecherche = _FiltreDynamique.DicDonnee[DynamiqueSave.Id].ChampsRecherche;
						break; // Pour avoir le premièr element
					}
				}
				break; // Pour avoir le premièr element
			}
			StrBuilder.AppendFormat("{0} WHERE ", QuerieChampsRecherche);
			foreach (var KeyDynamiqueSaves in SelectFilters[CategoryID].DataDynamique)
			{
				// A save with no entries turns into "col <> 0 AND " for Include or "col = 0 AND "
				// for Exclude.
				if (KeyDynamiqueSaves.Value.Count == 0)
				{
					if (KeyDynamiqueSaves.Value.FilterMode == Extractor.Filter.FilterMode.Include)
					{
						StrBuilder.AppendFormat("{0} <> 0 AND ", ChampsRecherche);
					}
					else
					{
						StrBuilder.AppendFormat("{0} = 0 AND ", ChampsRecherche);
					}
				}
				else
				{
					StringBuilder sbUnionIntersect = new StringBuilder();
					sbUnionIntersect.Append("(");
					foreach (var DynamiqueSave in KeyDynamiqueSaves.Value.Values)
					{
						string FilterComponentChild = string.Format("{0}-{1}-{2}", CategoryID, DynamiqueSave.Id, KeyDynamiqueSaves.Key);
						if (FilterComponents.ContainsKey(FilterComponentChild) && _FiltreDynamique.DicDonnee.ContainsKey(DynamiqueSave.Id))
						{
							ParamDynamique ParamDynamique = _FiltreDynamique.DicDonnee[DynamiqueSave.Id];
							FilterComponent aFilter = FilterComponents[FilterComponentChild];

							// Each live entry adds its definition query, its child's WHERE text
							// and, when the child has a HAVING, a GROUP BY and HAVING, followed by
							// " INTERSECT ", so the subquery keeps only rows every entry returns.
							sbUnionIntersect.Append(ParamDynamique.SQLQuerie);
							string afilter = aFilter.SQLFilter;
							if (afilter != "")
							{
								sbUnionIntersect.Append(" WHERE ");

								sbUnionIntersect.Append(afilter);
							}
							string ahaving = aFilter.SQLFilterHaving;
							if (ahaving != "")
							{
								//-- Pour la reconstitution du GROUP BY on suppose le GROUP BY comme étant
								//les clauses les plus à gauche du SELECT...
								string sQuery = ParamDynamique.SQLQuerie.ToLower();
								// Removes every "select" and "distinct" from the lower-cased query
								// and keeps what precedes "from"; "SELECT DISTINCT no_client FROM
								// entvte" gives "no_client".
								sQuery = sQuery.Replace("select", "");
								sQuery = sQuery.Replace("distinct", "");
								sQuery = sQuery.Substring(0, sQuery.IndexOf("from") - 1).Trim();

								sbUnionIntersect.Append(" GROUP BY ");
								sbUnionIntersect.Append(sQuery);

								sbUnionIntersect.Append(" HAVING ");
								sbUnionIntersect.Append(ahaving);
							}
							sbUnionIntersect.Append(" INTERSECT ");
						}
					}
					//On supprime le dernier INTERSECT
					sbUnionIntersect.Remove(sbUnionIntersect.Length - 10, 9);
					sbUnionIntersect.Append(")");

					// Include gives "col IN(subquery) OR " and Exclude gives "col NOT IN(subquery)
					// OR ".
					if (KeyDynamiqueSaves.Value.FilterMode == Extractor.Filter.FilterMode.Include)
					{
						StrBuilder.AppendFormat("{1} IN({0}) OR ", sbUnionIntersect.ToString(), ChampsRecherche);
					}
					else
					{
						StrBuilder.AppendFormat("{1} NOT IN({0}) OR ", sbUnionIntersect.ToString(), ChampsRecherche);
					}
				}
			}
			// Both separators end in a 3-letter word plus a space ("AND " or " OR "), so removing
			// 3 characters from Length - 4 deletes the last one and keeps a trailing space.
			StrBuilder.Remove(StrBuilder.Length - 4, 3);
			return StrBuilder.ToString();
		}

		/// <summary>
		/// Child components keyed with this save index stay in the dictionary.
		/// </summary>
		public void RemoveDataDynamique(string CategoryID, int Id)
		{
			if (_Selection[CategoryID].DataDynamique.ContainsKey(Id))
			{
				_Selection[CategoryID].DataDynamique.Remove(Id);
			}
		}

		/// <summary>
		/// Names are trimmed and lower-cased to match the lower-cased names that
		/// ExtractTablesFromQuery returns; a duplicate throws after the old list has been cleared.
		/// They take effect at the next FilterQuery.
		/// </summary>
		public void FixExcludeTable(params string[] TablesExclude)
		{
			this._ExcludeTable.Clear();
			foreach (string Table in TablesExclude)
			{
				_ExcludeTable.Add(Table.Trim().ToLower(), true);
			}
		}

		/// <summary>
		/// True when the query matched any of the five named categories.
		/// </summary>
		public bool CanMultiMonnaies()
		{
			return _ChoosenExtractionCategories.ContainsKey("Magasin") || _ChoosenExtractionCategories.ContainsKey("MagasinCli") || _ChoosenExtractionCategories.ContainsKey("Societe") || _ChoosenExtractionCategories.ContainsKey("Pays") || _ChoosenExtractionCategories.ContainsKey("Monnaie");
		}

		[Browsable(false)]
		public int Count
		{
			get
			{
				return _ChoosenExtractionCategories.Count;
			}
		}

		[Browsable(false)]
		public int PossiblesCategoriesCount
		{
			get
			{
				return PossiblesCategories.Count;
			}
		}

		[Browsable(false)]
		public DateTime LastModifiedSelectionCache
		{
			get
			{
				return _LastModifiedSelectionCache;
			}
		}

		[Browsable(false)]
		public bool this[string CategoryID, string NoItem]
		{
			get
			{
				lock (_Selection)
				{
					// A forced exclusion wins over the selection; a category with no filter
					// reports true; otherwise the item's mode must be Include.
					if (DoNotLoadForcedFilters && CurrentSessionForcedFilters.ContainsKey(CategoryID) && CurrentSessionForcedFilters[CategoryID][NoItem] == Extractor.Filter.FilterMode.Exclude)
					{
						return false;
					}
					if (_Selection.ContainsKey(CategoryID))
					{
						return _Selection[CategoryID][NoItem] == Extractor.Filter.FilterMode.Include;
					}
					return true;
				}
			}
			set
			{
				lock (_Selection)
				{
					if (!_Selection.ContainsKey(CategoryID)) { _Selection.CreateFilter(CategoryID); }
					if (value)
						_Selection[CategoryID][NoItem] = Extractor.Filter.FilterMode.Include;
					else
						_Selection[CategoryID][NoItem] = Extractor.Filter.FilterMode.Exclude;
					bIsSelectionCacheValid = false;
					// The setter is the only place that moves the modification timestamp.
					_LastModifiedSelectionCache = DateTime.Now;
					if (SelectionChanged != null) { SelectionChanged(this, EventArgs.Empty); }
				}
			}
		}

		[Browsable(false)]
		public string CategoriesList
		{
			get
			{
				// Lists the lower-cased ids that are both chosen and present in the selection,
				// with commas on both sides; Magasin and Date.Vte give ",magasin,date.vte," and
				// none gives ",", so every id sits between two commas.
				string ListCategories = "";
				foreach (KeyValuePair<string, SQLExtractedCategory> Current in this)
				{
					if (_Selection.ContainsKey(Current.Key))
					{
						ListCategories = ListCategories + ',' + Current.Key.ToLower();
					}
				}
				return ListCategories + ',';
			}
		}

		[Browsable(false)]
		public int PossiblesCategoriesNb
		{
			get
			{
				return PossiblesCategories.Count;
			}
		}

		[Browsable(false)]
		public SQLExtractedCategory this[string CategoryID]
		{
			get
			{
				// Returns null when the query did not match the category.
				if (_ChoosenExtractionCategories.ContainsKey(CategoryID)) { return _ChoosenExtractionCategories[CategoryID]; }
				return null;
			}
		}
		#endregion
		#endregion

		#region Méthodes privées

		//Méthode privée pour calcul de la requête SQL...
		private string ComputeSQLForFilters(Filters.Extractor.Filters Filters, Boolean Having, Dictionary<string, FilterComponent> FilterComponents)
		{
			// The result always starts with "(" and ends with ")", so "()" means no SQL was
			// produced, which RefreshCache tests for. Categories are matched against this
			// component's chosen categories even when Filters is the forced selection.
			StringBuilder SQLWhere = new StringBuilder();
			lock (Filters)
			{
				SQLWhere.Append("(");

				bool firstElement = true;
				foreach (KeyValuePair<string, Extractor.Filter> CurFilter in Filters)
				{
					StringBuilder SQLComplement = new StringBuilder();
					try
					{
						string Key = CurFilter.Key;
						Filters.Extractor.Filter Filter = CurFilter.Value;
						if (_ChoosenExtractionCategories.ContainsKey(Key))
						{
							// Only categories matched by the current query produce SQL. Errors in
							// one category are passed on to the caller.
							if (_ChoosenExtractionCategories[Key].Category.ExtractInfos.Having != Having) { continue; }
							if (!firstElement) { SQLComplement.Append(" AND "); }
							// A dynamic filter with calculation on becomes "(qualified name
							// IN(CalculListe result))"; otherwise the filter writes its own SQL,
							// told by the last argument whether it is dynamic without calculation.
							if (Filter.ModeDynamique && Filter.CalculDynamique)
							{
								string Liste = CalculListe(Filters, Key, FilterComponents);
								if (Liste != "")
								{
									SQLComplement.Append("(");
									SQLComplement.Append(_ChoosenExtractionCategories[Key].SQLQualifiedName);
									SQLComplement.Append(" IN(");
									SQLComplement.Append(Liste);
									SQLComplement.Append("))");
									firstElement = false;
									SQLWhere.Append(SQLComplement.ToString());
								}
							}
							else
							{
								// The " AND " sits in the per-filter builder, so it reaches the
								// result only when the filter actually wrote SQL.
								if (Filter.GenerateSQL(SQLComplement, _ChoosenExtractionCategories[Key], (Filter.ModeDynamique && !Filter.CalculDynamique)))
								{
									SQLWhere.Append(SQLComplement.ToString());
									firstElement = false;
								}
							}
						}
					}
					catch { throw; }
				}
				SQLWhere.Append(")");
			}
			return SQLWhere.ToString();
		}

		private void RefreshCache()
		{
			// Copies each live child's XML into its save entry, removes entries without a child
			// and then saves left empty; deletions are gathered first because removing from a
			// collection while enumerating it would throw.
			if (_ActifDynamique)
			{
				foreach (var KeyDynamiqueSaves in _Selection)
				{
					var listDelete = new List<int>();
					foreach (var DynamiqueSaves in KeyDynamiqueSaves.Value.DataDynamique)
					{
						var LocalListDelete = new List<string>();
						foreach(var DynamiqueSave in DynamiqueSaves.Value.Values)
						{
							string FilterComponentKey = string.Format("{0}-{1}-{2}", KeyDynamiqueSaves.Key, DynamiqueSave.Id, DynamiqueSaves.Key);
							if (_FilterComponents.ContainsKey(FilterComponentKey))
							{
								string xmlFilter = _FilterComponents[FilterComponentKey].XMLFilter;
								DynamiqueSave.XMLFilter = xmlFilter;
							}else
							{
								LocalListDelete.Add(DynamiqueSave.Id);
							}
						}
						foreach (string Value in LocalListDelete)
						{
							DynamiqueSaves.Value.Remove(Value);
						}
						if(DynamiqueSaves.Value.Count == 0)
						{
							listDelete.Add(DynamiqueSaves.Key);
						}
					}
					//Suppr à partir de la liste...
					foreach (var delete in listDelete)
					{
						KeyDynamiqueSaves.Value.DataDynamique.Remove(delete);
					}
				}
			}

			SQLCache = ComputeSQLForFilters(_Selection, false, _FilterComponents);
			//Having...
			if (_ActiveHaving) { SQLCacheHaving = ComputeSQLForFilters(_Selection, true, _FilterComponents); }
			XMLCache = _Selection.ToXML();

			// "()" means no Having SQL, and without ActiveHaving the Having cache is always
			// emptied.
			if (SQLCacheHaving == "()" || !_ActiveHaving) { SQLCacheHaving = ""; }
			if (SQLCache == "()")
			{
				SQLCache = "";
				// With no WHERE text, no Having text and quarantine set to No, the XML is emptied
				// as well, so FilterActive becomes false.
				if (IncludeQuarantineDatas == Filters.Extractor.Filters.QuarantineState.No && SQLCacheHaving == "") { XMLCache = ""; }
			}

			string ForcedSQLCache = ComputeSQLForFilters(CurrentSessionForcedFilters, false, CurrentSessionForcedFilterComponents);
			// The forced SQL is added only when it holds more than "()", which has length 2.
			if (ForcedSQLCache.Length > 3)
			{
				if (SQLCache.Length > 0) { SQLCache += " AND "; }
				SQLCache += ForcedSQLCache;
			}

			if (XMLCache == "")
				bFilterActive = false;
			else
				bFilterActive = true;

			if (bQuarantineAvailable)
			{
				if (IncludeQuarantineDatas == Filters.Extractor.Filters.QuarantineState.No)
				{
					// Quarantaine...
					string Quarantaine = "";
					if (QuarantineTables.Count > 0)
					{
						// With aliases v and l this builds "( COALESCE(v.quarantaine, 0) |
						// COALESCE(l.quarantaine, 0) ) = 0": removing the first "|" and adding the
						// parentheses. The bitwise OR is 0 only when every column is 0 or null.
						StringBuilder Sb = new StringBuilder();
						foreach (string Table in QuarantineTables)
						{
							Sb.AppendFormat("| COALESCE({0}.{1}, 0) ", Table, QuarantaineField);
						}
						Sb.Remove(0, 1);
						Sb.Insert(0, '(');
						Sb.Append(") = 0");
						Quarantaine = Sb.ToString();
					}
					if (Quarantaine != "")
					{
						if (SQLCache != "")
							SQLCache += "AND ";
						SQLCache += "(" + Quarantaine.Trim() + ") ";
					}
				}
				else
				{
					// Only reverses the test to "<> 0", keeping just quarantined rows; the Yes
					// state adds no condition.
					if (IncludeQuarantineDatas == Filters.Extractor.Filters.QuarantineState.Only)
					{
						// Quarantaine...
						string Quarantaine = "";
						if (QuarantineTables.Count > 0)
						{
							StringBuilder Sb = new StringBuilder();
							foreach (string Table in QuarantineTables)
							{
								Sb.AppendFormat("| COALESCE({0}.{1}, 0) ", Table, QuarantaineField);
							}
							Sb.Remove(0, 1);
							Sb.Insert(0, '(');
							Sb.Append(") <> 0");
							Quarantaine = Sb.ToString();
						}
						if (Quarantaine != "")
						{
							if (SQLCache != "")
								SQLCache += "AND ";
							SQLCache += "(" + Quarantaine.Trim() + ") ";
						}
					}
				}
			}

			if (QuarantineTables.Count > 0)
			{
				using(var sw = new StringWriter())
				{
				foreach (string Table in QuarantineTables)
				{
						sw.Write(string.Format("| COALESCE({0}.{1}, 0) ", Table, QuarantaineField));
				}
					sw.Flush();
					// Substring(2) drops the leading "| ", giving "COALESCE(v.quarantaine, 0) |
					// COALESCE(l.quarantaine, 0)" for aliases v and l.
					_ColonneQuarantaine = sw.ToString().Substring(2).Trim();
				}
			}
			else
			{
				_ColonneQuarantaine = "0";
			}
			// Set last, so a throw in any step above leaves the cache invalid and the next read
			// tries again.
			bIsSelectionCacheValid = true;
		}

		public Filters.FilterComponent CreateFromFilterComponent()
		{
			// Copies the extraction lists, flags and query before the XML, so categories are
			// already matched and dynamic mode is set when the setter creates children; reading
			// this component's XMLFilter refreshes it first.
			FilterComponent _Filter = new UserFilterComponent(GetLieur(), UserParams, _ForcedXMLFilter);
			_Filter.MakeSameExtractionThan(this);
			_Filter.ActifDynamique = ActifDynamique;
			_Filter.ActiveHaving = ActiveHaving;
			_Filter.FilterQuery(FilteredSQLQuery);
			_Filter.XMLFilter = XMLFilter;
			return _Filter;
		}

		#endregion
	}
}
