/*
 * Builds and runs a managed report. The EMEdition parameters (levels, details, columns and
 * options) are first matched against the database elements that the user's profile has rights on.
 * They are then turned into a VReport description and a QueryPlan, whose filtered queries are
 * executed with their rows streamed into a DataSet that is consolidated, linearized and passed
 * through formatters. LoadReport (rights, then elements) must run before Compute, because
 * PreCompute initializes the edition items against ElementsCollection. When a comparative
 * FilterComponent is set, a second query set fills extra column slots and evolution columns are
 * derived from both results. The built DataSet stays in _EditionSet, where RefreshOptions,
 * CanExtractToFilter and ExtractToXMLFilter read it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using RepGestionSQL;
using RepCommon;
using VReport;
using VReport.Graphs;
using VReport.ReportDatas;
using TemplateObjet;
using TemplateObjet.API;
using TemplateObjet.ParamsControl;
using ManagedReports.Elements;
using VReport.Constantes;
using ManagedReports.Params;
using VReport.Configuration;
using LoadResources;
using Filters;
using RepGestionBase;
using ManagedReports;
using ManagedReports.QueryComputer;
using ManagedReports.Constantes;
using Filters.Extractor;
using static Filters.Extractor.Filters;
using VReport.Graphs.TypeDonnees;
using InfosReaders;
using JaldaNex.Distribution;
using logger;
using static PlugIns.PluginSelectList;
using VReport.Formaters;
using System.Globalization;
using System.Text.RegularExpressions;

namespace ManagedReports
{
	/// <summary>
	/// Classe de gestion des rapports managés qui permettent de faire les choses de 
	/// façon plus simple et efficace.
	/// Architecture : Cette classe contient un Dataset. Si en entrée, on spécifie des 
	/// paramètres (UserParam, Parametres), on peut avoir en sortie un dataset chargé
	/// de données. Si on utilise un Rapport, le rapport sera directement abouti.
	/// Le Status actuel du Traitement ne peut être affectué à deux choses en même temps 
	/// => Un Status = une classe
	/// </summary>
	public class ManagedReport
	{
		#region Propriétés

		/// <summary>
		/// Contient les paramètres utilisateur courant sur lequels sera configuré le
		/// rapport actuel.
		/// </summary>
		public ParamsValues UserParam;

		/// <summary>
		/// Holds the dataset built by the last Compute. It stays null until Compute reaches dataset
		/// creation, and RefreshOptions, CanExtractToFilter and ExtractToXMLFilter check it for
		/// null.
		/// </summary>
		private VReport.ReportDatas.DataSet _EditionSet;
		
		/// <summary>
		/// Contient les paramètres qui ont servis à construire un dataset et un rapport.
		/// Suivant le type d'usage, il doit vous permettre de modifier ces paramètres pour
		/// générer un autre Dataset.
		/// </summary>
		public EMEdition Parametres
		{
			set
			{
				// Replaces the whole parameter object. SetFilters reads EMOptions from it, so a
				// component set earlier keeps the RestrictQuarantines value computed from the old
				// options.
				_Params=value;
			}
			get
			{
				return _Params;
			}
		}

		/// <summary>
		/// Indique le composant Filtres a utilisé pour produire les résultats locaux [Aucun résultat par défaut]
		/// </summary>
		private FilterComponent _MainExtractComponent=null;

		/// <summary>
		/// Indique le composant Filtres comparatif a utilisé pour produire les résultats comparatifs locaux [Aucun résultat par défaut]
		/// </summary>
		private FilterComponent _ComparativeExtractComponent=null;

		/// <summary>
		/// Indique la requête correspondant au filtrage du rapport.
		/// </summary>
		public string FilterQuery
		{
			get
			{
				return _FilterQuery;
			}
		}
		/// <summary>
		/// Set by PreCompute from the plan's filter query, and reused by Compute when a currency
		/// restriction is applied; empty until then.
		/// </summary>
		private string _FilterQuery="";

		/// <summary>
		/// Indique si les filtres ont changés depuis la dernière édition.
		/// </summary>
		public bool FilterChanged
		{
			get
			{
				// Without a main component there is nothing to compare, so no change is reported.
				if (_MainExtractComponent==null)
					return false;
				else
				{
					// The main filter counts as changed whenever its current SQL differs from the
					// one stored at the end of the last Compute.
					if (this._LastMainSQLFilter!=this._MainExtractComponent.SQLFilter) 
						return true;
					if (_ComparativeExtractComponent==null)
					{
						// With no comparative component now, a change is reported only if the last
						// run used a non-empty comparative filter.
						if (this._LastComparativeSQLFilter!="") 
							return true;
					}
					else
					{
						if (this._LastComparativeSQLFilter!=_ComparativeExtractComponent.SQLFilter) 
							return true;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Indique le dernier filtre principal utilisé
		/// </summary>
		private string _LastMainSQLFilter="";

		/// <summary>
		/// Indique le dernier filtre comparatif utilisé
		/// </summary>
		private string _LastComparativeSQLFilter="";

		/// <summary>
		/// Indique si les contraintes de Monnaies doivent être passées
		/// </summary>
		public bool MoneyChecksByPass
		{
			get
			{
				return this._ByPassMoneyChecks;
			}
			set
			{
				this._ByPassMoneyChecks=value;
			}
		}
		/// <summary>
		/// When true, Compute does not throw MultiMoneyReportException for an edition spanning
		/// several currencies; the currency then stays the one passed in MngReportArgs.
		/// </summary>
		private bool _ByPassMoneyChecks=false;

		/// <summary>
		/// Connection pool used for the rights query, the debugger header, store lookups, view
		/// schemas and the report queries. Connections taken directly here are handed back with
		/// Delock in finally blocks.
		/// </summary>
		public readonly ISqlConnectionsPool DbLinker;

		/// <summary>
		/// Passed as the last argument of ApplyFilters for the main filter component in Compute.
		/// </summary>
		public bool PublishFilters = true;

		/// <summary>
		/// When true, Compute replaces view references in its main queries with temporary tables
		/// that it creates first.
		/// </summary>
		public bool UseSolidView = true;

		/// <summary>
		/// Culture given to the dataset built by Compute and shown in the final log notice.
		/// </summary>
		public CultureInfo RenderCulture = LoadResources.LoadPack.CurrentCulture;

		private List<EMEditionColumn> _wrkColumns = new List<EMEditionColumn>();

		private List<EMEditionLevel> _wrkLevels = new List<EMEditionLevel>();

		private List<EMEditionDetail> _wrkDetails = new List<EMEditionDetail>();

		public ManagedReport(ISqlConnectionsPool DbLinker, ParamsValues UserParam)
		{
			this.DbLinker = DbLinker;
			this.UserParam = UserParam;
			// _Params is created by its field initializer before this body runs, so the default
			// author, dates, path and title can be written straight into it. Path and title are
			// set only for the current culture.
			_Params.Author = string.Format("{0} ({1})", UserParam.Username, UserParam.Licence.Name);
			_Params.DateCreate = DateTime.Now;
			_Params.DateLastModif = DateTime.Now;
			_Params.Path[LoadResources.LoadPack.CurrentCulture] = LoadResources.LoadPack.Translate("Mes analyses");
			_Params.Title[LoadResources.LoadPack.CurrentCulture] = LoadResources.LoadPack.Translate("Rapport sans nom");
		}

		/// <summary>
		/// Same defaults as the two-argument constructor. A non-null collection replaces the empty
		/// ElementsCollection; a null one keeps it.
		/// </summary>
		public ManagedReport(ISqlConnectionsPool DbLinker, ParamsValues UserParam, EMElementsCollection Collection) : this(DbLinker, UserParam)
		{
			if (Collection != null)
				ElementsCollection = Collection;
		}

		/// <summary>
		/// Sets the main filter component. RestrictQuarantines is taken from the RQ option at this
		/// moment, so a later change to EMOptions needs another call to take effect.
		/// </summary>
		public void SetFilters(FilterComponent Filters)
		{
			this._MainExtractComponent=Filters;
			if (this._MainExtractComponent!=null)
				this._MainExtractComponent.RestrictQuarantines=(Parametres.EMOptions & EMEditionOptions.RQ)>0;
		}

		/// <summary>
		/// Comparative counterpart of SetFilters. A non-null component switches PreCompute and
		/// Compute into comparison mode; null returns them to a single-filter report.
		/// </summary>
		public void SetComparativeFilters(FilterComponent Filters)
		{
			this._ComparativeExtractComponent=Filters;
			if (this._ComparativeExtractComponent!=null)
				this._ComparativeExtractComponent.RestrictQuarantines=(Parametres.EMOptions & EMEditionOptions.RQ)>0;
		}

		/// <summary>
		/// Arguments for Compute: formatters run after consolidation, an optional forced currency,
		/// and an optional debugger that collects the query plan.
		/// </summary>
		public class MngReportArgs
		{
			public readonly VReportFormater[] Formaters;
			public InfosMonnaie Monnaie = null;
			public QueryPlanDebugger Debugger = null;

			public MngReportArgs(params VReportFormater[] Formaters)
			{
				this.Formaters = Formaters;
			}
		}

		/// <summary>
		/// Handlers receive the plan after its start indices are set and before QueryPlan.Work
		/// runs.
		/// </summary>
		public delegate void AlterCervoWorkEventHandler(ManagedReport Report, QueryPlan Plan);

		/// <summary>
		/// Event qui permet d'altèrer la requêteur serveur pour faire des choses dans la requête
		/// juste avant son compute
		/// </summary>
		public event AlterCervoWorkEventHandler AlterCervoWork;

		/// <summary>
		/// When a handler is attached, Compute uses its return value as the dataset instead of
		/// constructing one itself. With several handlers, only the last returned value is used.
		/// </summary>
		public delegate VReport.ReportDatas.DataSet CreateDataSetEventHandler(ProgressTraitment Traitment, ISqlConnectionsPool DbLinker, VReport.VReport ParentReport, CultureInfo RenderCulture);

		public event CreateDataSetEventHandler CreateDataSet;


		/// <summary>
		/// Résume la distribution du EMEdition pour la réinjecter sur une instance quelconque
		/// </summary>
		/// <returns></returns>
		public DistributionFile<EMEdition> GetDistribution()
		{
			// PreOrder runs on _Params itself before it is wrapped.
			_Params.PreOrder();
			DistributionFile<EMEdition> Distribution = new DistributionFile<EMEdition>(_Params);
			return Distribution;
		}

		public void LoadFromDistribution(DistributionFile<EMEdition> Distribution)
		{
			// Replaces the parameters wholesale. ElementsCollection and rights are not reloaded
			// here, and the filter components keep their current RestrictQuarantines value.
			_Params=Distribution.Data;
		}
		#endregion

		#region Méthodes

		/// <summary>
		/// Contient les droits courants sur la liste de tous les éléments en DB
		/// </summary>
		private Dictionary<string,bool> _RightElements = new Dictionary<string, bool>();

		public void InvalidateStyle()
		{
		}

		/// <summary>
		/// Méthode d'invalidation du rapport issu des paramètres. Il recharge la liste des éléments disponibles
		/// pour le profil courant.
		/// </summary>
		public void InvalidateData()
		{
		}

		/// <summary>
		/// Contient la liste des éléments courants
		/// </summary>
		public readonly EMElementsCollection ElementsCollection=new EMElementsCollection();

		/// <summary>
		/// Contient la reflection des paramètres verrouillés
		/// </summary>
		internal EMEdition _Params=new EMEdition();

		#region Méthodes de gestion de l'initialisation et des droits
		/// <summary>
		/// Charge le rapport : tri des paramètres, droits puis éléments
		/// </summary>
		/// <param name="Traitment"></param>
		/// <param name="Stats"></param>
		public void LoadReport(ProgressTraitment Traitment, ProgressStats Stats)
		{
			// Progress moves through three sub-steps: sorting and rights first, then elements.
			Stats.ChangeToStep(0,3);
			Stats.CurrentNbMade += 1;
			// Sorting by each item's order puts columns, levels and details in display order
			// before PreCompute adds them to the report in list order.
			_Params.Columns.Sort(EMEditionColumn.SortByOrder);
			_Params.Levels.Sort(EMEditionLevel.SortByOrder);
			_Params.Details.Sort(EMEditionDetail.SortByOrder);
			// Rights are loaded before elements because LoadElements marks each element from
			// _RightElements.
			LoadRights(Traitment);
			Stats.ChangeToStep(1,3);
			Stats.CurrentNbMade += 1;
			LoadElements(Traitment);
		}

		/// <summary>
		/// Charge les éléments disponibles en leur appliquant les droits chargés
		/// </summary>
		/// <param name="InitTraitment"></param>
		public void LoadElements(ProgressTraitment InitTraitment)
		{
			// Locked on the instance like the write in LoadRights, so rights are not replaced
			// while elements are being flagged.
			lock (this)
			{
				// The general collection is fetched again on each call, and the local collection
				// is cleared and refilled from it.
				EMElementsCollection GeneralCollection = EMElementsCollection.GetGeneralCollection(InitTraitment, DbLinker, null);
				ElementsCollection.Clear();
				foreach (EMElement Element in GeneralCollection)
				{
					// An element is allowed only when its number is in the rights table with a
					// true value; numbers that are missing are denied.
					Element.RightsAreOKAY = false;
					if (_RightElements.ContainsKey(Element.InternalNo) && _RightElements[Element.InternalNo])
						Element.RightsAreOKAY = true;
					// SQL elements are added once (Contains check). Operation elements are linked
					// against the full general collection, not the filtered one, and are always
					// added. Elements of any other type are dropped.
					if (Element is EMSQLElement)
					{
						if (!ElementsCollection.Contains(Element))
							ElementsCollection.Add(Element);
					}
					else if (Element is EMOperationElement)
					{
						(Element as EMOperationElement).LinkWithContext(GeneralCollection);
						ElementsCollection.Add(Element);
					}
				}
			}
		}

		/// <summary>
		/// Charge les Droits du rapport
		/// </summary>
		/// <param name="InitTraitment"></param>
		public void LoadRights(ProgressTraitment InitTraitment)
		{
			Dictionary<string,bool> Rights;
			// The connection comes from the pool and is returned with Delock even if the query
			// throws.
			IDbConnection SqlConnection = DbLinker.GetConnection(InitTraitment);
			try
			{
				Rights = LoadRightsFromDB(InitTraitment,SqlConnection,UserParam.No_Profil);
			}
			finally
			{
				DbLinker.Delock(SqlConnection);
			}

			// The new rights are copied in under the instance lock after the database work, so the
			// lock is not held during the query.
			lock (this)
			{
				_RightElements.Clear();

				foreach (KeyValuePair<string,bool> Pair in Rights)
				{
					_RightElements.Add(Pair.Key,Pair.Value);
				}
			}
		}

        public static Dictionary<string, bool> LoadRightsFromDB(ProgressTraitment InitTraitment, IDbConnection SqlConnection, string NoProfil)
        {
			Dictionary<string, bool> rights = new Dictionary<string, bool>();
            // Single quotes in the profile number are doubled before it is placed in the string
            // literal; a null profile becomes an empty string.
            SQLDirectReader rightReader = new SQLDirectReader(SqlConnection, string.Format("SELECT no_mr_element, can FROM mr_element_right WHERE no_profil = '{0}'", (NoProfil ?? "").Replace("'", "''")));
            // Column 0 is the element number and column 1 a smallint where any value above 0
            // grants the right. Dictionary.Add throws if the same element number appears twice.
            rightReader.DatasTraitment += delegate (SQLDirectReader Reader, SQLReaderResult ReaderResults) {
                int nbtrait = 0;
                while (ReaderResults.DataReader.Read()) {
                    // Cancellation is checked periodically rather than on every row. nbtrait
                    // reaches 101 after 101 rows, so the first check happens on row 102 and then
                    // every 101 rows.
                    if (nbtrait > 100)
                    {
                        Reader.CancelCheck();
                        nbtrait = 0;
                    }
                    nbtrait++;
                    string nu = ReaderResults.DataReader.GetString(0);
                    bool ok = false;
                    if (ReaderResults.DataReader.GetInt16(1) > 0)
                        ok = true;
                    rights.Add(nu, ok);
                }
            };
            // The dictionary filled by the handler is returned after Execute; an empty result
            // means that no element is allowed.
            rightReader.Execute(InitTraitment);
			return rights;
        }
        #endregion

        /// <summary>
		/// Initialise les éléments du rapport en martelant les droits disponibles aux divers param du rapport
		/// </summary>
		public void InitializeElements()
		{
			foreach (EMEditionColumn Col in _Params.Columns)
			{
				// PUISQUE c'est une comparaison => il faut effectuer le regroupement au milieu BAM !
				try
				{
					// The grouping flag is rewritten on every call, so switching the comparative
					// filter on or off takes effect at the next PreCompute.
					if (Col.ColumnsDetail!=null) 
					{
						if (_ComparativeExtractComponent==null) // Si c'est un rapport normal => pas de regroupement
							Col.ColumnsDetail.TemporaryDeactivated=false;
						else // Si c'est un rapport comparatif, forcer le regroupement de façon à effectuer la comparaison pour chaque bloc de Détail
							Col.ColumnsDetail.TemporaryDeactivated=true;
					}
					// Each item resolves against ElementsCollection, so LoadElements must have run
					// first. A failing item is logged and skipped, and the others still get
					// initialized.
					Col.Initialize(ElementsCollection);
				}
				catch(Exception exp)
				{
					RensarenLogs.logs.AddEntry(LogType.Error,exp);
				}
			}
			// Levels and details are initialized the same way, with each error logged without
			// stopping the loop.
			foreach (EMEditionLevel Lev in _Params.Levels)
			{
				try
				{
					Lev.Initialize(ElementsCollection);
				}
				catch(Exception exp)
				{
					RensarenLogs.logs.AddEntry(LogType.Error,exp);
				}
			}
			foreach (EMEditionDetail Det in _Params.Details)
			{
				try
				{
					Det.Initialize(ElementsCollection);
				}
				catch(Exception exp)
				{
					RensarenLogs.logs.AddEntry(LogType.Error,exp);
				}
			}
		}

		#region Compte rendu d'avancement

		/// <summary>
		/// Calcule les stats de Chargement d'un rapport
		/// </summary>
		/// <param name="Traitment"></param>
		/// <param name="Culture"></param>
		/// <param name="Formaters"></param>
		public static void StepsCompute(ProgressTraitment Traitment, CultureInfo Culture, params VReportFormater[] Formaters)
		{
			// Clears and rebuilds the step list: four fixed steps (build, server query, shaping,
			// filter update), then one step per formatter. Compute walks through the same
			// sequence, so it should be given the same formatters.
			Traitment.Stats.ClearSteps();
			Traitment.Stats.AddStep(new ProgressStep(LoadResources.LoadPack.Translate("Construction de l'édition"),LoadResources.LoadPack.Translate("Le logiciel rassemble vos demandes afin de composer de lui même les interrogations serveurs à effectuer..."),false));
			Traitment.Stats.AddStep(new ProgressStep(LoadResources.LoadPack.Translate("Interrogation du serveur"),LoadResources.LoadPack.Translate("Les requêtes sont envoyées au serveur de bases de données, ce dernier calcule le résultat et le renvoi. Cette opération peut prendre beaucoup de temps..."),false));
			Traitment.Stats.AddStep(new ProgressStep(LoadResources.LoadPack.StringFormat("Mise en forme des données en {0}",Culture.DisplayName),LoadResources.LoadPack.Translate("Les données collectées sont mises en forme, puis triées, enfin, les formules et calculs sont appliqués..."),false));
			Traitment.Stats.AddStep(new ProgressStep(LoadResources.LoadPack.Translate("Mise à jour des filtres"),LoadResources.LoadPack.Translate("Le logiciel interroge le serveur afin de mettre les filtres sélectionnés à jour..."),false));
			// A null formatter array adds only the four fixed steps.
			if (Formaters!=null) 
			{
				foreach (VReportFormater Form in Formaters)
				{
					// The formatter's ToString result is used as a translation key for the step
					// title.
					Traitment.Stats.AddStep(new ProgressStep(LoadResources.LoadPack.Translate(Form.ToString()),LoadResources.LoadPack.Translate("Les données sont formatées, stylisées et exportées à votre convenance avant de vous être finalement affichées..."),false));
				}
			}
		}
		#endregion

		#region Collecte de données

		private void CollectData(SQLDirectReader Reader, SQLReaderResult ReaderResult) 
		{
			// Each row of a main query result is read into one buffer sized NbDataWaited and
			// handed to the dataset together with the query's relevance.
			System.Data.IDataReader OleDBReader=ReaderResult.DataReader;;

			object[] Data=new object[_EditionSet.NbDataWaited];
			// Queries that are not MRSQLSelectQuery are treated as Primary.
			DataRelevance Relevance = DataRelevance.Primary;
			if (ReaderResult.Query is MRSQLSelectQuery)
				Relevance=(ReaderResult.Query as MRSQLSelectQuery).Relevance;

			while(OleDBReader.Read()) 
			{
				Reader.CancelCheck(); // L'opération peut s'avérée longue ...
				// GetValues fills at most the buffer length, and the same array is used again for
				// every row.
				OleDBReader.GetValues(Data);
				this._EditionSet.AddData2(Relevance,Data);
			}
		}
		
		private void CollectComparativeData(SQLDirectReader Reader, SQLReaderResult ReaderResult) 
		{
			System.Data.IDataReader OleDBReader=ReaderResult.DataReader;;

			// The plan arrives through ContextData, which Compute sets before
			// ComparativeReader.Execute.
			QueryPlan Plan = (QueryPlan)Reader.ContextData;

			object[] Data=new object[_EditionSet.NbDataWaited];
			while(OleDBReader.Read()) 
			{
				object[] RealData = new object[OleDBReader.FieldCount];
				Reader.CancelCheck(); // L'opération peut s'avérée longue ...
				OleDBReader.GetValues(RealData);

				// Comparative rows are laid out in the dataset's slot order: labels stay at the
				// front, the primary column slots are left null, and the comparative values
				// follow. Example: with StartIndexColumns 3 and StartIndexForComparativeData 5,
				// Data[0..2] take the labels, Data[3..4] are null, and RealData[3..] fills
				// Data[5..].
				int StartIndexForComparativeData=Plan.StartIndexForComparativeData;
				int StartIndexForData=Plan.StartIndexColumns;

				int i=0;

				for (int ColumnIndex=0;ColumnIndex<StartIndexForData;ColumnIndex++)
				{
					Data[i++] = RealData[ColumnIndex];
				}

				for (int ColumnIndex=StartIndexForData;ColumnIndex<StartIndexForComparativeData;ColumnIndex++)
				{
					Data[i++] = null;
				}

				for (int ColumnIndex=StartIndexForData;ColumnIndex<RealData.Length;ColumnIndex++)
				{
					Data[i++] = RealData[ColumnIndex];
				}

				// Comparative rows go through AddData, without the relevance that CollectData
				// passes to AddData2.
				this._EditionSet.AddData(Data);
			}
		}

		#endregion
		
		/// <summary>
		/// Mettre à jour l'ordre de tri des Levels et details d'un rapport à partir des paramètres
		/// du rapport.
		/// </summary>
		/// <param name="Report">Rapport dont il faut mettre à jour le tri</param>
		public void RecomputeSorting(VReport.VReport Report)
		{
			// One sorter built from the edition's sort UID is shared by every level and detail of
			// the report.
			DataSetSorter Sorter=new DataSetSorter(this._Params.SortUID);
			foreach (LevelParameter L in Report.LevelsDesc)
				L.SortDescription = Sorter;
			foreach (DetailParameter D in Report.DetailsDesc)
				D.SortDescription = Sorter;
		}

		/// <summary>
		/// Runs the preparation only for its side effects: items initialized, plan worked, filter
		/// query pushed into the main component. The report and plan are discarded.
		/// </summary>
		public void PreCompute(ProgressTraitment Traitment)
		{
			QueryPlan Plan;
			PreCompute(Traitment,null,out Plan);

		}

		public QueryPlanDebugger Explain(ProgressTraitment Traitment)
		{
			// The debugger is created before the plan so its header entries (version, database,
			// edition UID) come first; PreCompute then appends the plan details to it.
			QueryPlanDebugger Debugger = CreateQueryPlanDebugger(Traitment);
			QueryPlan Plan;
			PreCompute(Traitment,Debugger,out Plan);
			return Debugger;
		}


		public virtual FilterComponent GetNewFilterComponent()
		{
			// Returns a new user filter component with the built-in categories on each call.
			// Compute and PreCompute build all their working filter copies through it, so an
			// override changes all of them.
			UserFilterComponent Filters = new UserFilterComponent(DbLinker,UserParam,"");
			Filters.AddBuiltinCategories();
			return Filters;
		}
		

		public InfosMonnaie[] GetFilterMoneyUsed(InfosMagasins magasins)
		{
			// Uses the stored main and comparative components and loads the store list from the
			// database.
			return GetFilterMoneyUsed(null,magasins,this._MainExtractComponent,this._ComparativeExtractComponent);
		}


		public InfosMonnaie[] GetFilterMoneyUsed(ProgressTraitment traitment,InfosMagasins magasins, FilterComponent mainFilterComponent, FilterComponent secondFilterComponent)
		{
			// Currency only matters when at least one computed level, detail or column has a
			// Reference or Money element.
			bool Used = false;
			foreach (EMEditionLevel Level in _Params.Levels)
			{
				if (Level.Compute)
				{
					if (Level._Element.Type==ElementFieldType.Reference || Level._Element.Type==ElementFieldType.Money)
						Used = true;
				}
			}
			foreach (EMEditionDetail Level in _Params.Details)
			{
				if (Level.Compute)
				{
					if (Level._Element.Type==ElementFieldType.Reference || Level._Element.Type==ElementFieldType.Money)
						Used = true;
				}
			}
			foreach (EMEditionColumn Level in _Params.Columns)
			{
				if (Level.Compute)
				{
					if (Level._Element.Type==ElementFieldType.Reference || Level._Element.Type==ElementFieldType.Money)
						Used = true;
				}
			}
			// An empty array is returned when no such element is computed or when the main
			// component cannot span several currencies. Callers read length 0 as no constraint.
			if (!Used || !mainFilterComponent.CanMultiMonnaies())
				return new InfosMonnaie[]{};

			if (magasins==null)
			{
				// With no store list given, one is loaded from the database with a fresh filter
				// component.
				magasins = InfosMagasin.CreateFromBase(traitment,DbLinker,GetNewFilterComponent());
			}

			List<InfosMonnaie> infosMonnaieList = new List<InfosMonnaie>();
			infosMonnaieList.AddRange(magasins.GetSelectedMonnaies(mainFilterComponent));
			if (secondFilterComponent!=null)
			{
				// Currencies of the second component are appended only if not already present, so
				// each currency appears once. Example: main gives A, second gives A and B, result
				// is A, B.
				foreach (InfosMonnaie MonnaieInfos in magasins.GetSelectedMonnaies(secondFilterComponent))
				{
					if (!infosMonnaieList.Contains(MonnaieInfos))
						infosMonnaieList.Add(MonnaieInfos);
				}
			}
			return infosMonnaieList.ToArray();
		}


		public void AssureComparativeColumnsAreGood()
		{
			foreach (EMEditionColumn Col in _Params.Columns)
			{
				// Comparison columns follow the visibility of their source column, and the
				// comparative copy is shown only if CompareWF is also set.
				if (Col.CompareModeFilter2Column!=null)
					Col.CompareModeFilter2Column.Visible=Col.Visible && Col.CompareWF;
				if (Col.CompareModeEvolutionPercColumn!=null)
					Col.CompareModeEvolutionPercColumn.Visible=Col.Visible;
				if (Col.CompareModeEvolutionQteColumn!=null)
					Col.CompareModeEvolutionQteColumn.Visible=Col.Visible;
			}
		}

		private QueryPlanDebugger CreateQueryPlanDebugger(ProgressTraitment Traitment)
		{
			// The header needs the server version, which DbConnection exposes, so the pooled
			// IDbConnection is cast. The connection is returned with Delock afterwards.
			QueryPlanDebugger DebugLog = new QueryPlanDebugger(LoadResources.LoadPack.StringFormat("Calcul du plan de requêtes pour le rapport «{0}»", _Params.Title.ToString()));
			System.Data.Common.DbConnection SqlConnection = (System.Data.Common.DbConnection)DbLinker.GetConnection(Traitment);
			try
			{
				DebugLog.AddInner(new QueryPlanDebugger(LoadResources.LoadPack.StringFormat("Version de Rensaren : {0}", LoadResources.LoadPack.ProductTrunk + "/" + LoadResources.LoadPack.ProductRelease)));
				DebugLog.AddInner(new QueryPlanDebugger(LoadResources.LoadPack.StringFormat("Base de données : {0}", SqlConnection.GetType().ToString() + " " + SqlConnection.ServerVersion)));
				DebugLog.AddInner(new QueryPlanDebugger(LoadResources.LoadPack.StringFormat("GUID Analyse : {0}", _Params.EditionUID)));
			}
			finally
			{
				DbLinker.Delock(SqlConnection);
			}
			return DebugLog;
		}

		public void RefreshOptions()
		{
			// Does nothing before a Compute has created a dataset with a report.
			if (this._EditionSet!=null && this._EditionSet.Report!=null)
			{
				// Each of the three chart flags is copied from EMOptions onto the report: set when
				// present, cleared otherwise.
				if ((_Params.EMOptions & EMEditionOptions.PrimaryHistogramme)!=0) 
					_EditionSet.Report.Options |= ReportOptions.PrimaryHistogramme;
				else
					_EditionSet.Report.Options &= ~ReportOptions.PrimaryHistogramme;
				
				if ((_Params.EMOptions & EMEditionOptions.PrimaryCourbe)!=0) 
					_EditionSet.Report.Options |= ReportOptions.PrimaryCourbe;
				else
					_EditionSet.Report.Options &= ~ReportOptions.PrimaryCourbe;
				
				if ((_Params.EMOptions & EMEditionOptions.PrimaryCamembert)!=0) {
					_EditionSet.Report.Options |= ReportOptions.PrimaryCamembert;
				} else {
					_EditionSet.Report.Options &= ~ReportOptions.PrimaryCamembert;
				}
			}
        }

        private VReport.VReport PreCompute(ProgressTraitment Traitment, QueryPlanDebugger DebugLog, out QueryPlan Cervo)
		{
			// Items are initialized again against ElementsCollection on every run, so they reflect
			// the current elements and the current comparative setting.
			InitializeElements();

			Traitment.CancelCheck();

			VReport.VReport Report=new VReport.VReport(UserParam);
			
			// An empty title keeps the report's default name.
			if (Parametres.Title.ToString()!="" ) 
				Report.SetName(Parametres.Title);
			
			// HideChart turns the primary graph off; otherwise the graph is forced on.
			if ((_Params.EMOptions & EMEditionOptions.HideChart) > 0)
				Report.Options &= ~VReport.Constantes.ReportOptions.PrimaryGraph;
			else
				Report.Options |= VReport.Constantes.ReportOptions.PrimaryGraph;

			// NbData counts data slots in row order: levels, then details, then columns. Example:
			// two levels and one detail of one slot each give StartIndexForColumns 3.
			int NbData=0;

			// On ajoute dans un premier temps la liste des libellés calculés avec mesure niveaux (desc et détails)
			foreach (EMEditionLevel Level in this._Params.Levels)
			{
				// Only computed items are added, in the list order that LoadReport sorted.
				if (Level.Compute)
				{
					Report.LevelsDesc.Add(Level._Element);
					NbData += Level._Element.NbDataUsed;
				}
			}
			
			Traitment.CancelCheck();

			foreach (EMEditionDetail Detail in this._Params.Details)
			{
				if (Detail.Compute)
				{
					Report.DetailsDesc.Add(Detail._Element);
					NbData += Detail._Element.NbDataUsed;
				}
			}

			Traitment.CancelCheck();

			// Les tris des levels et détails (afin, assurément, d'obtenir le résultat pour les survey tel qu'il est présenté)
			RecomputeSorting(Report);

			Traitment.CancelCheck();

			// On ajoute ensuite les colonnes à compter
			int StartIndexForColumns = NbData;

			// Ensures that the GrTaillesSurveyParameter is added at most once, even if several
			// columns use that detail.
			bool mesTaillesWasAdded = false;
			// In comparison mode the primary columns and their details take slots first. The
			// comparative copies and evolution columns add report columns but no NbData, so NbData
			// after the first loop marks where the comparative data start. Example: 3 label slots
			// and two one-slot columns give NbData 5.
			if (_ComparativeExtractComponent!=null) {
				// Cas des données comparatives
				foreach (EMEditionColumn Column in this._Params.Columns)
				{
					// Links from an earlier run are cleared before being rebuilt, so a column that
					// is no longer computed loses its comparison columns.
					Column.CompareModeFilter2Column = null;
					Column.CompareModeEvolutionQteColumn = null;
					Column.CompareModeEvolutionPercColumn = null;

					if (Column.Compute) 
					{
						NbData+=Column._Element.NbDataUsed;
						if (Column.ColumnsDetail!=null && Column.ColumnsDetail.Compute) 
						{
							Column._Element.DetailsElement=Column.ColumnsDetail._Element;
							NbData+=Column.ColumnsDetail._Element.NbDataUsed;

							// A detail whose template UID equals this fixed UID adds one
							// GrTaillesSurveyParameter.
							if (Column.ColumnsDetail.Compute && Column.ColumnsDetail.TemplateElement.UID=="{bf3f6e05-8e02-4246-bee7-3e7713b55e17}" && !mesTaillesWasAdded)
							{
								Report.SurveysDesc.Add(new GrTaillesSurveyParameter());
								mesTaillesWasAdded=true;
							}
						}
						else
							Column._Element.DetailsElement=null;
							
						// Primary columns get the main-filter header in every neutral culture.
						foreach (System.Globalization.CultureInfo Culture in LoadResources.LoadPack.NeutralCultures)
						{
							Column._Element.Header[Culture] = LoadResources.LoadPack.Translate(Culture,"Filtre principal");
						}
						Report.ColumnsDesc.Add(Column._Element);
					}
				}

				Traitment.CancelCheck();

				// Second pass: each computed column gets one clone for the comparative filter. The
				// clone has no details, stays off the graphs, is visible according to CompareWF,
				// and is added after all primary columns.
				foreach (EMEditionColumn Column in this._Params.Columns)
				{
					if (Column.Compute) 
					{
						ColumnParameter CloneColumn = (ColumnParameter)AutoObject.StaticClone(Column._Element);
						CloneColumn.DetailsElement=null;
						foreach (System.Globalization.CultureInfo Culture in LoadResources.LoadPack.NeutralCultures)
						{
							CloneColumn.Header[Culture] = LoadResources.LoadPack.Translate(Culture,"Filtre comparatif");
						}
						CloneColumn.Visible=Column.CompareWF;
						CloneColumn.ShowOnGraphics=false;
						Column.CompareModeFilter2Column=CloneColumn;
						Report.ColumnsDesc.Add(CloneColumn);
					}
				}

				// Third pass: evolution columns are cloned only for computable elements and marked
				// DataAreDiff. The quantity clone is typed Quantity and hidden from graphs; the
				// percentage clone is typed Percentage. Compute fills their values after
				// consolidation.
				foreach (EMEditionColumn Column in _Params.Columns)
				{
					if (Column.Compute) 
					{
						if ((Column.EvolutionQteWF) && Column._Element.IsEvolutionComputable) 
						{
							ColumnParameter CloneColumn = (ColumnParameter)AutoObject.StaticClone(Column._Element);
							CloneColumn.DetailsElement=null;
							CloneColumn.DataAreDiff=true;
							CloneColumn.ShowOnGraphics=false;
							CloneColumn.Type=ElementFieldType.Quantity;

							foreach (System.Globalization.CultureInfo Culture in LoadResources.LoadPack.NeutralCultures)
							{
								CloneColumn.Header[Culture] = LoadResources.LoadPack.Translate(Culture,"Evolutions FC > FP");
							}
							Column.CompareModeEvolutionQteColumn=CloneColumn;
							Report.ColumnsDesc.Add(CloneColumn);
						}
						if ((Column.EvolutionPercWF) && Column._Element.IsEvolutionComputable) 
						{
							ColumnParameter CloneColumn = (ColumnParameter)AutoObject.StaticClone(Column._Element);
							CloneColumn.DetailsElement=null;
							CloneColumn.DataAreDiff=true;
							CloneColumn.Type=ElementFieldType.Percentage;
							foreach (System.Globalization.CultureInfo Culture in LoadResources.LoadPack.NeutralCultures)
							{
								CloneColumn.Header[Culture] = LoadResources.LoadPack.Translate(Culture,"Evolutions FC > FP");
							}
							Column.CompareModeEvolutionPercColumn=CloneColumn;
							Report.ColumnsDesc.Add(CloneColumn);
						}
					}
				}
			}
			else
			{
				// Normal mode: comparison links are cleared and headers blanked, so columns left
				// over from a comparative run lose their filter labels.
				foreach (EMEditionColumn Col in this._Params.Columns)
				{
					Col.CompareModeFilter2Column=null;
					Col.CompareModeEvolutionQteColumn=null;
					Col.CompareModeEvolutionPercColumn=null;
					if (Col.Compute) 
					{
						NbData+=Col._Element.NbDataUsed;

						if (Col.ColumnsDetail!=null && Col.ColumnsDetail.Compute) 
						{
							Col._Element.DetailsElement=Col.ColumnsDetail._Element;
							NbData+=Col.ColumnsDetail._Element.NbDataUsed;

							if (Col.ColumnsDetail.Compute && Col.ColumnsDetail.TemplateElement.UID=="{bf3f6e05-8e02-4246-bee7-3e7713b55e17}" && !mesTaillesWasAdded)
							{
								Report.SurveysDesc.Add(new GrTaillesSurveyParameter());
								mesTaillesWasAdded=true;
							}
						}
						else
							Col._Element.DetailsElement=null;

						foreach (System.Globalization.CultureInfo Culture in LoadResources.LoadPack.NeutralCultures)
						{
							Col._Element.Header[Culture] = ""; // Colonne normale
						}
						Report.ColumnsDesc.Add(Col._Element);
					}
				}
			}
			// Aligns the visibility of the clones with their source columns.
			this.AssureComparativeColumnsAreGood();

			Traitment.CancelCheck();

			// On teste si un Debug est requis (mode debug uniquement !)
			if (DebugLog==null)
			{
				// When the caller supplies no debugger, one is created only if the log runs in
				// debug mode.
				if (RensarenLogs.logs.WorstMode==LogType.Debug)
				{
					DebugLog = CreateQueryPlanDebugger(Traitment);
				}
			}

			// On calcule la requête de calcul
			Cervo=new QueryPlan(this,DebugLog);
			// The plan needs StartIndexColumns to split labels from columns. In comparison mode it
			// also needs StartIndexForComparativeData, which CollectComparativeData uses for its
			// layout; without a comparative filter that value is not set here.
			Cervo.StartIndexColumns=StartIndexForColumns;
			if (_ComparativeExtractComponent!=null)
				Cervo.StartIndexForComparativeData = NbData;
			if (this.AlterCervoWork!=null)
				this.AlterCervoWork(this,Cervo);
			// Work computes the queries; AlterCervoWork handlers have already run by this point.
			Cervo.Work();

			// The full plan trace is written to the debug log.
			if (DebugLog!=null)
				RensarenLogs.logs.AddDebugMsg(DebugLog.ToString());

			// A default component is created here, after Work, so the code below can rely on
			// _MainExtractComponent being set.
			if (this._MainExtractComponent==null)
				SetFilters(GetNewFilterComponent());

			// Quelques filtres sont restés localement,filtrages initial.
			this._FilterQuery= Cervo.FilterQuery;

			// With RQ set, a temporary component carrying the edition's basic filters decides
			// whether quarantine data are included, and that setting is copied onto the main and
			// comparative components.
			if ((this._Params.EMOptions & EMEditionOptions.RQ) >0) 
			{
				FilterComponent TempFC2 = GetNewFilterComponent();
				TempFC2.MakeSameExtractionThan(this._MainExtractComponent);
				TempFC2.XMLFilter=this._Params.EditionBasicFilters; // Utiliser l'accesseur XMLFilter permet l'invalidation auto !
				_MainExtractComponent.IncludeQuarantineDatas=TempFC2.IncludeQuarantineDatas;
				if (_ComparativeExtractComponent!=null) 
					// si ce n'est pas null, alors on aligne aussi le second !
					_ComparativeExtractComponent.IncludeQuarantineDatas=TempFC2.IncludeQuarantineDatas;

			}

			// The main component receives the plan's filter query.
			this._MainExtractComponent.FilterQuery(this._FilterQuery);

			if (DebugLog != null)
			{
				// The trace goes on with the label requests of reference-typed items. Each lookup
				// sits in an empty catch, so building the trace cannot stop the computation.
				DebugLog = DebugLog.AddInner(new QueryPlanDebugger(LoadResources.LoadPack.Translate("Données annexes")));
				DebugLog = DebugLog.AddInner(new QueryPlanDebugger(LoadResources.LoadPack.Translate("Requête d'obtention des libellés des références...")));
				// Compte rendu des requêtes annexes pour les libellés.
				foreach (EMEditionLevel DL in this._Params.Levels)
				{
					try
					{
						if (DL.TemplateElement.Type==ElementFieldType.Reference)
							DebugLog.AddInner(new QueryPlanDebugger(string.Format(LoadResources.LoadPack.Translate("Niveau «{0}» : {1}"),DL,DL._Element.LibRequest)));
					}
					catch 
					{
					}
				}
				foreach (EMEditionDetail DL in this._Params.Details)
				{
					try
					{
						if (DL.TemplateElement.Type==ElementFieldType.Reference)
							DebugLog.AddInner(new QueryPlanDebugger(string.Format(LoadResources.LoadPack.Translate("Détail «{0}» : {1}"),DL,DL._Element.LibRequest)));
					}
					catch 
					{
					}
				}
				foreach (EMEditionColumn DL in this._Params.Columns)
				{
					try
					{
						if (DL.ColumnsDetail!=null && DL.ColumnsDetail.TemplateElement.Type==ElementFieldType.Reference) 
							DebugLog.AddInner(new QueryPlanDebugger(string.Format(LoadResources.LoadPack.Translate("Détail «{0} » de colonne «{1}» : {2}"),DL.ColumnsDetail,DL,DL.ColumnsDetail._Element.LibRequest)));
						if (DL.TemplateElement.Type==ElementFieldType.Reference) 
							DebugLog.AddInner(new QueryPlanDebugger(string.Format(LoadResources.LoadPack.Translate("Colonne «{0}» : {1}"),DL,DL._Element.LibRequest)));
					}
					catch 
					{
					}
				}

				// The filter-query entry is added under a node taken from the current node's
				// Section.
				DebugLog = DebugLog.Section;
				DebugLog = DebugLog.AddInner(new QueryPlanDebugger(LoadResources.LoadPack.Translate("Requête de filtrage choisie")));

				DebugLog.AddInner(new QueryPlanDebugger(Cervo.FilterQuery));

			}
			return Report;
		}

		/// <summary>
		/// Permet de calculer un graphique synthétique à partir d'un DataSet calculé. Dans l'optique où le DataSet a déjà calculé un Graphique,
		/// s'il existe, appelez la méthode DataSet.GetSyntheticGraph 
		/// </summary>
		/// <param name="DataSet"></param>
		/// <param name="StatGraph"></param>
		/// <param name="GraphOptions"></param>
		/// <returns></returns>
		public Stat MakeSyntheticGraph(VReport.ReportDatas.DataSet DataSet, Stat StatGraph,  ReportOptions GraphOptions)
		{
			// Reuses the given Stat or creates one, and always clears it. The clear sits between
			// BeginStat and EndStat, with EndStat in a finally so it runs even if Clear throws.
			// With a null DataSet the cleared Stat is returned.
			Stat Result = StatGraph;
			if (Result == null)
				Result = new Stat();
			Result.BeginStat();
			try
			{
				Result.Clear();
			}
			finally
			{
				Result.EndStat();
			}
			
			if (DataSet != null)
				Result = DataSet.MakeSyntheticGraph(Result, GraphOptions);

			return Result;
		}


		/// <summary>
		/// Calcule le dataset en fonction des paramètres internes du rapport et de la requête.
		/// Si la requête est valide, alors, le dataset est calculé et est directement dispo à l'adresse
		/// de la référence _EditionSet, dont vous pourrez disposer à votre convenance par la suite.
		/// Si la requête n'est pas valide, ou si une erreur d'étape est survenue, alors, vous recevrez
		/// un dataset null
		/// </summary>
		/// <param name="Traitment"></param>
        /// <param name="Stats"></param>
        public void Compute(ProgressTraitment Traitment, ProgressStats Stats)
		{
			// The return slot is reset first, so an exception in Compute leaves it null.
			// ContextData must hold a MngReportArgs.
			Traitment.ContextReturnData=null;
			
			MngReportArgs Args = (MngReportArgs)Traitment.ContextData;
			Traitment.ContextReturnData=Compute(Traitment,Stats,Args);
        }
        
        public VReport.ReportDatas.DataSet Compute(ProgressTraitment Traitment, ProgressStats Stats, MngReportArgs Args)
        {
            // One timestamp per progress step, with Stats.NbSteps entries. Compute moves through
            // four steps plus one per formatter, as StepsCompute lays out, so Stats needs at least
            // that many.
            DateTime[] ComputedDates = new DateTime[Stats.NbSteps];
            DateTime StartDate = DateTime.Now;

			Stats.ChangeToStep(0,1); // On démarre - 1ère étape = Calcul du rapport à partir des éléments spécifiés!
			// The store list is loaded once and reused by every currency check and restriction
			// below.
			InfosMagasins magasins = InfosMagasin.CreateFromBase(Traitment,DbLinker,GetNewFilterComponent());

			InfosMonnaie Monnaie = Args.Monnaie;


			// Si le Debugger n'est pas null => logging

            QueryPlan plan;
			// PreCompute uses the caller's debugger, if any, and returns the report description
			// plus the plan.
			VReport.VReport _Report = this.PreCompute(Traitment, Args.Debugger, out plan);


			// Extraction des données conditionnées originelle (pour dédectionner le multi monnaie)
			FilterComponent mainFilterComponent = GetNewFilterComponent();
			// The plan is filtered through a copy of the main component, built with the same
			// extraction and XML filter.
			mainFilterComponent.MakeSameExtractionThan(this._MainExtractComponent);
			mainFilterComponent.XMLFilter = this._MainExtractComponent.XMLFilter;
			// A forced currency first gives the copy the filter query and then narrows it with
			// RestrictToMoney. Both branches then apply the copy to the plan.
			if (Monnaie!=null)
			{
				mainFilterComponent.FilterQuery(this._FilterQuery);
				magasins.RestrictToMoney(mainFilterComponent,Monnaie);

				// On conditionne 
				plan.ApplyFilters(Traitment,mainFilterComponent,true,this.PublishFilters);
			}
			else
				plan.ApplyFilters(Traitment,mainFilterComponent,true,this.PublishFilters);

			
			// The edition's basic filters are applied as a second component on top of the main
			// one.
			if (_Params.EditionBasicFilters!=null && _Params.EditionBasicFilters!="")
			{
				FilterComponent mainFilterExtraComponent = GetNewFilterComponent();
				mainFilterExtraComponent.MakeSameExtractionThan(this._MainExtractComponent);
				mainFilterExtraComponent.XMLFilter = this._Params.EditionBasicFilters;
				// Si le XMLFilter est vide, le Filter query sera aussi réinitialisé !

				if ((_Params.EMOptions & EMEditionOptions.RQ) == 0) {
					// Without RQ, quarantine data are included, and the component is invalidated
					// after the change.
					mainFilterExtraComponent.IncludeQuarantineDatas = QuarantineState.Yes;
					mainFilterExtraComponent.Invalidate();
				}

				plan.ApplyFilters(Traitment,mainFilterExtraComponent, true, false);

				// The currency check first uses the main filter, and is repeated with the basic
				// filters only if the main filter spans several currencies. Example: main spans 2
				// and basic keeps 1, so that one becomes Monnaie; still 2 throws
				// MultiMoneyReportException unless bypassed.
				InfosMonnaie[] SelectedMonnaies = GetFilterMoneyUsed(Traitment,magasins,mainFilterComponent,null);
				if (SelectedMonnaies.Length>1)
				{
					SelectedMonnaies = GetFilterMoneyUsed(Traitment,magasins,mainFilterExtraComponent,null);
				}
				if (SelectedMonnaies.Length>1 && !this._ByPassMoneyChecks )
				{
					throw new MultiMoneyReportException();
				}
				// With zero currencies, the one from Args (possibly null) is kept.
				if (SelectedMonnaies.Length==1)
					Monnaie = SelectedMonnaies[0];
			}
			else
			{
				InfosMonnaie[] SelectedMonnaies = GetFilterMoneyUsed(Traitment,magasins,mainFilterComponent,null);
				if (SelectedMonnaies.Length>1 && !this._ByPassMoneyChecks )
				{
					throw new MultiMoneyReportException();
				}
				if (SelectedMonnaies.Length==1)
					Monnaie = SelectedMonnaies[0];
			}

			_Report.SkipQuarantaine = !plan.HaveQuarantines; // On skip la quarantaine si aucun champ de quarantaine n'est pris

			// With no query to run, null is returned before any dataset is created, leaving
			// _EditionSet as it was.
			SQLQuery[] Queries = plan.FilteredQueries;
			if (Queries.Length<1)
				return null;

			Traitment.CancelCheck();

			/////////////////////////////////////////////////////////////////////////////
            // VIEWS MAKER
            /////////////////////////////////////////////////////////////////////////////
            if (this.UseSolidView)
            {
                // Each view referenced by a query whose name does not start with _view_d_ is
                // materialized once. Any old temporary table is dropped, a new one is created from
                // the view, and each of its columns starting with no_ is indexed. Example:
                // a_view_b becomes a_solid_view_b. These statements go before the first query that
                // needs the view.
                List<RepGestionSQL.SQLQuery> newqueries = new List<RepGestionSQL.SQLQuery>();
                List<string> tempviews = new List<string>();
                foreach (RepGestionSQL.SQLQuery quer in Queries)
                {
                    // View names are looked up in a lower-cased copy, so they match those returned by
                    // ExtractTablesFromQuery.
                    string query = quer.Query;
                    string lowerQuery = query.ToLower();
                    if (lowerQuery.IndexOf("_view_")>=0)
                    {
                        var tables = FilterComponent.ExtractTablesFromQuery(lowerQuery);
                        foreach (TableFromQuery tab in tables)
                        {
                            if (tab.Table.IndexOf("_view_")>=0 && !tempviews.Contains(tab.Table))
                            {
								if (!tab.Table.StartsWith("_view_d_"))
								{
									tempviews.Add(tab.Table);
									string tableSolid = tab.Table.Replace("_view_", "_solid_view_");
									newqueries.Add(new RepGestionSQL.SQLQuery(0, string.Format("DROP TABLE IF EXISTS {0}", tableSolid)));
									newqueries.Add(new RepGestionSQL.SQLQuery(0, string.Format("CREATE LOCAL TEMPORARY TABLE {0} AS SELECT * FROM {1}", tableSolid, tab.Table)));
									// Column names come from the schema of the original view.
									InfoTable itab = DbLinker.BaseSchema.ReturnObject(tab.Table);
									foreach (DescriptionChamp c in itab.Champs) {
										if (c.Nom.StartsWith("no_")) {
											newqueries.Add(new RepGestionSQL.SQLQuery(0, string.Format("CREATE INDEX ix_{0}{1} ON {0} USING btree({1})", tableSolid, c.Nom)));
										}
									}
								}
							}
                        }
                        // Every view materialized so far, including those from earlier queries, is
                        // replaced as a whole word, ignoring case. $ is doubled so it stays
                        // literal in the regex replacement.
                        foreach (string v in tempviews)
                        {
                            query = Regex.Replace(query, @"\b" + Regex.Escape(v) + @"\b", v.Replace("_view_", "_solid_view_").Replace("$", "$$"), RegexOptions.IgnoreCase);
                        }
                        // The rewritten query keeps the original UID; the setup statements use UID
                        // 0.
                        newqueries.Add(new RepGestionSQL.SQLQuery(quer.UID, query));
                    }
                    else
                    {
                        // Queries without a view are passed on unchanged.
                        newqueries.Add(quer);
                    }
                }
                if (newqueries.Count>0)
                    Queries = newqueries.ToArray();
            }

            /////////////////////////////////////////////////////////////////////////////
			// ** SOUMISSION DES DONNÉES PRINCIPALES
            /////////////////////////////////////////////////////////////////////////////
            ComputedDates[Stats.CurrentStepIndex] = DateTime.Now;
            Stats.ChangeToStep(Stats.CurrentStepIndex + 1, 1); // **Datas collecting on server**

			// The main reader logs each statement before it runs and streams rows into
			// CollectData.
			SQLDirectReader MainReader = new SQLDirectReader(this.DbLinker, Queries);
			MainReader.TryToDoNotPreloadReader = true;
			MainReader.BeforeSQLExecute += new SQLDirectReader.BeforeSQLExecuteEventHandler(MainReader_BeforeSQLExecute);
			MainReader.DatasTraitment+=new SQLDirectReader.DataTraitmentEventHandler(CollectData);

			// The dataset must exist before Execute, because CollectData writes into _EditionSet
			// as rows arrive.
			if (this.CreateDataSet==null)
				this._EditionSet=new VReport.ReportDatas.DataSet(Traitment,this.DbLinker,_Report,this.RenderCulture);
			else
				this._EditionSet=this.CreateDataSet(Traitment,this.DbLinker,_Report,this.RenderCulture);

			// Copies the chart options onto the new dataset's report.
			RefreshOptions();

			MainReader.Execute(Traitment);

			Traitment.CancelCheck();

			// Filters shown on the report are replaced with the plan's textual description of the
			// main filtering.
			_Report.ClearShowedFilters();
			_Report.AddShowedFilter(plan.TextualFilters);

			///////////////////////////////////////////////////////////////////////
			// ** COLLECTE DES DONNÉES COMPARATIVES
			///////////////////////////////////////////////////////////////////////
			if (this._ComparativeExtractComponent!=null) 
			{
				RensarenLogs.logs.AddDebugMsg(LoadResources.LoadPack.Translate("Requêtes pour les données comparatives..."));
				
				// B1) On recompose une requête identique au filtre principal mais avec le filtre comparatif !
				FilterComponent comparativeFilterComponent = GetNewFilterComponent();
				// The same plan is filtered again with a copy of the comparative component, so
				// FilteredQueries then returns the comparative queries. These are run as returned,
				// without view materialization.
				comparativeFilterComponent.MakeSameExtractionThan(this._ComparativeExtractComponent);
				comparativeFilterComponent.XMLFilter = this._ComparativeExtractComponent.XMLFilter;
				// A forced or detected currency restricts the comparative copy in the same way as
				// the main one.
				if (Monnaie!=null)
				{
					comparativeFilterComponent.FilterQuery(this._FilterQuery);						
					magasins.RestrictToMoney(comparativeFilterComponent,Monnaie);
				}
				plan.ApplyFilters(Traitment,comparativeFilterComponent,false,true);

				if (_Params.EditionBasicFilters!=null && _Params.EditionBasicFilters!="")
				{
					FilterComponent comparativeFilterExtraComponent = GetNewFilterComponent();
					comparativeFilterExtraComponent.MakeSameExtractionThan(this._ComparativeExtractComponent);
					comparativeFilterExtraComponent.XMLFilter = this._Params.EditionBasicFilters;

					if ((_Params.EMOptions & EMEditionOptions.RQ) == 0) {
						comparativeFilterExtraComponent.IncludeQuarantineDatas = QuarantineState.Yes;
						comparativeFilterExtraComponent.Invalidate();
					}

					plan.ApplyFilters(Traitment,comparativeFilterExtraComponent,true,false);

					// Currency check as for the main filter, except that a single comparative
					// currency does not change Monnaie.
					InfosMonnaie[] SelectedMonnaies = GetFilterMoneyUsed(Traitment,magasins,comparativeFilterComponent,null);
					if (SelectedMonnaies.Length>1)
					{
						SelectedMonnaies = GetFilterMoneyUsed(Traitment,magasins,comparativeFilterExtraComponent,null);
					}
					if (SelectedMonnaies.Length>1 && !this._ByPassMoneyChecks )
					{
						throw new MultiMoneyReportException();
					}
				}
				else
				{
					InfosMonnaie[] SelectedMonnaies = GetFilterMoneyUsed(Traitment,magasins,comparativeFilterComponent,null);
					if (SelectedMonnaies.Length>1 && !this._ByPassMoneyChecks )
					{
						throw new MultiMoneyReportException();
					}
				}

				SQLQuery[] ComparativeQueries = plan.FilteredQueries;
				// An empty comparative query set returns null after the main data have already
				// been collected into _EditionSet.
				if (ComparativeQueries.Length<1)
					return null;

				// B2) On l'envoie au serveur
				SQLDirectReader ComparativeReader = new SQLDirectReader(this.DbLinker,ComparativeQueries);
				ComparativeReader.TryToDoNotPreloadReader = true;
				ComparativeReader.BeforeSQLExecute +=new SQLDirectReader.BeforeSQLExecuteEventHandler(MainReader_BeforeSQLExecute);
				ComparativeReader.DatasTraitment+=new SQLDirectReader.DataTraitmentEventHandler(CollectComparativeData);
				// CollectComparativeData reads the slot offsets from this plan.
				ComparativeReader.ContextData=plan;

				ComparativeReader.Execute(Traitment);

				_Report.ClearShowedComparativeFilters();
				_Report.AddShowedComparativeFilter(plan.TextualFilters);
			}

			// Consolidation step: the data are consolidated and then linearized before evolution
			// values are computed.
			ComputedDates[Stats.CurrentStepIndex]=DateTime.Now;
			Stats.ChangeToStep(Stats.CurrentStepIndex+1,1); // * Consolidation des données

			this._EditionSet.ConsolidateData(Traitment,this.UserParam,this.DbLinker);

			this._EditionSet.Linearize(Traitment);

			if (this._ComparativeExtractComponent!=null) 
			{
				foreach (EMEditionColumn Col in this._Params.Columns)
				{
					// Evolution values are computed per line only for columns that have a
					// comparative copy and at least one evolution column.
					if (Col.CompareModeFilter2Column!=null && (Col.CompareModeEvolutionQteColumn!=null || Col.CompareModeEvolutionPercColumn!=null)) 
					{
						foreach (DataSetLine Line in _EditionSet)
						{
							try 
							{
								// Val1 is the main value and Val2 the comparative one, and
								// Convert.ToDecimal turns null into 0. Example: 120 and 100 give a
								// quantity of 20 and a percentage of 0.2; a Val2 of 0 gives 1 if
								// Val1 is non-zero, else 0. A value that cannot be converted
								// leaves that line's evolution cells untouched.
								decimal Val1 = Convert.ToDecimal(Line.ColumnsDatas[Col._Element.DataStockIndex]);
								decimal Val2 = Convert.ToDecimal(Line.ColumnsDatas[Col.CompareModeFilter2Column.DataStockIndex]);
								if (Col.CompareModeEvolutionQteColumn!=null)
									Line.ColumnsDatas[Col.CompareModeEvolutionQteColumn.DataStockIndex] = Val1 - Val2;
								if (Col.CompareModeEvolutionPercColumn!=null) 
								{
									if (Val2!=0)
										Line.ColumnsDatas[Col.CompareModeEvolutionPercColumn.DataStockIndex] = (Val1 - Val2) / Val2;
									else if (Val1!=0)
										Line.ColumnsDatas[Col.CompareModeEvolutionPercColumn.DataStockIndex] = 1m;
									else
										Line.ColumnsDatas[Col.CompareModeEvolutionPercColumn.DataStockIndex] = 0m;
								}
							}
							catch 
							{
							}
						}
					}
				}
			}


			ComputedDates[Stats.CurrentStepIndex] = DateTime.Now;
			Stats.ChangeToStep(Stats.CurrentStepIndex + 1, 1); // * Filters update

			// On réinitialise les filtres utilisés ...
			this._LastMainSQLFilter = this._MainExtractComponent.SQLFilter;
			if (this._ComparativeExtractComponent != null)
				this._LastComparativeSQLFilter = this._ComparativeExtractComponent.SQLFilter;
			else
				this._LastComparativeSQLFilter = "";

			// The dataset's currency label is the styled currency name, or empty when no currency
			// was forced or detected.
			if (Monnaie!=null)
				this._EditionSet.SetLibelleMonnaie(FormatString.Style(Monnaie.Nom));
			else
				this._EditionSet.SetLibelleMonnaie("");

            /////////////////////////////////////////////////////////////////////////////
            // ** PROGRESSION :** GÉNÉRATION DES ÉTAPES DE FORMATAGES
            /////////////////////////////////////////////////////////////////////////////
			if (Args.Formaters!=null) 
			{
				// Each formatter renders the finished dataset in its own progress step, with a
				// cancellation check after each one.
				foreach (VReportFormater Form in Args.Formaters)
				{
					ComputedDates[Stats.CurrentStepIndex]=DateTime.Now;
					Stats.ChangeToStep(Stats.CurrentStepIndex+1,1);

					Form.Render(this._EditionSet);
					Traitment.CancelCheck();
				}
			}

            // Records the last step's end time and counts that step as done.
            ComputedDates[Stats.CurrentStepIndex]=DateTime.Now;
            Stats.CurrentNbMade += 1;

			// Donne le compte rendu des étapes !
			double ElapsedMs = (DateTime.Now-StartDate).TotalMilliseconds;
			// Rows per second divides the added data rows by the elapsed seconds. Example: 5000
			// rows in 2000 ms give 2500.00.
			string Result = LoadResources.LoadPack.StringFormat("Edition {0} en {3} générée en {1:F0}ms ({2})",
				this.Parametres.Title.ToString(),
				ElapsedMs,
				LoadResources.LoadPack.StringFormat("{0} lignes de données analysées pour {1} lignes synthétiques générées ({2:F2} enregistrements/seconde)",_EditionSet.NbAddedDataRows,_EditionSet.NbGeneratedRows,(double)(_EditionSet.NbAddedDataRows)/(ElapsedMs/1000)),
				RenderCulture.DisplayName);
			int i=0;
			// Each step's duration is its recorded time minus the previous step's, starting from
			// the start time.
			foreach(DateTime _CompDate in ComputedDates)
			{
				Result += " - "+string.Format("{0} : {1:F0}ms",Stats[i++].Title,(_CompDate-StartDate).TotalMilliseconds);
				StartDate=_CompDate;
			}
			RensarenLogs.logs.AddNotice(Result);

			return _EditionSet;
		}

		/// <summary>
		/// Logs each statement before execution; both the main and comparative readers use it.
		/// </summary>
		private void MainReader_BeforeSQLExecute(SQLDirectReader Reader, SQLDirectReader.BeforeSQLExecuteEventArgs Args)
		{
			RensarenLogs.logs.AddNotice(LoadResources.LoadPack.StringFormat("Requête exécutée pour l'édition : {0}",Args.Query.Query));
		}

		/// <summary>
		/// Counts computed levels from 1 and returns the position of the last computed level whose
		/// element UID matches any of the given UIDs, or -1 if none does. Example: levels A
		/// (computed), B (not), C (computed, matching) give 2.
		/// </summary>
		int SearchLevelForUIDs(params string[] UIDs)
		{
			if (this._wrkLevels == null) 
				return -1;
			int i=-1;
			int j=0;
			foreach (EMEditionLevel Level in this._Params.Levels)
			{
				if (Level.Compute) 
				{
					j++;
					foreach (String UID in UIDs) 
					{
						if (Level.UID_Element==UID)
						{
							i = j;
						}
					}
				}
			}
			return i;
		}

		private TypeParamConvertorAttribute GetExtractToFilterTypesConvertor(TypeParam ExportFilterType)
		{
			// The converter is an attribute on the enum value; a value without one throws.
			TypeParamConvertorAttribute Convertor = (TypeParamConvertorAttribute)EnumDescription.ReturnAttribute(typeof(TypeParamConvertorAttribute),ExportFilterType);
			if (Convertor==null)
				throw new Exception(LoadResources.LoadPack.StringFormat("Le type d'exportation de filtre spécifié «{0}» est mal défini !", ExportFilterType));
			return Convertor;
		}
		
		
		public bool CanExtractToFilter(TypeParam ExportFilterType)
		{
			// Extraction needs a computed dataset and a computed level matching the converter's
			// UIDs.
			if (this._EditionSet==null)
				return false;
			if (SearchLevelForUIDs(GetExtractToFilterTypesConvertor(ExportFilterType).UIDs)>=0)
				return true;
			return false;
		}
		

		public string ExtractToXMLFilter(TypeParam ExportFilterType)
		{
			TypeParamConvertorAttribute TPConvert = GetExtractToFilterTypesConvertor(ExportFilterType);

			// No matching level, or no dataset, yields an empty XML filter.
			int i = SearchLevelForUIDs(GetExtractToFilterTypesConvertor(ExportFilterType).UIDs);
			if (i<0) 
				return ""; 
			if (this._EditionSet == null) 
				return "";

			// Starts from a filter on the converter's tables with every id excluded, then includes
			// the key of each dataset line whose Level equals the position found.
			FilterComponent TempFilters = GetNewFilterComponent();
			TempFilters.FilterQuery("FROM "+TPConvert.FiltreTables);
			TempFilters.ExcludeAll(TPConvert.FiltreId);
			foreach (DataSetLine Line in this._EditionSet) 
			{
				if (Line.Level==i) 
				{
					// A line is exported only if it and all of its ancestors are shown.
					bool Exportable=true;
					DataSetLine L = Line;
					while (L!=null) 
					{
						if (L.IsShown()==false) 
						{
							Exportable=false;
							break;
						}
						L = L.Parent;
					}
					if (Exportable && Line.Key!=null)
					{
						// Null keys and keys whose string is empty are skipped.
						string Value = Line.Key.ToString();
						if (Value!="")
							TempFilters.Include(TPConvert.FiltreId,Line.Key.ToString());
					}
				}
			}

			// Returns the XML form of the built filter.
			return TempFilters.XMLFilter;
        }

        #endregion
    }
}
