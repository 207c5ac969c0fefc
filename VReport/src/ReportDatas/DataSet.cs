using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using VReport.Configuration;
using TemplateObjet;
using TemplateObjet.ParamsControl;
using VReport.Constantes;
using RepGestionSQL;
using VReport.Graphs;

using VReport.Graphs.TypeDonnees;

namespace VReport.ReportDatas
{
	/// <summary>
	/// Liste de ligne composant l'ensemble
	/// </summary>
	public class DataSet : IEnumerable<DataSetLine>
	{
		/// <summary>
		/// Range le plus haut dans chaque direction pour les valeurs de référence.
		/// </summary>
		public BiggestValueInfo BiggestReferenceValue;

		/// <summary>
		/// Renderer culture.
		/// </summary>
		/// <value>The render culture.</value>
		public CultureInfo RenderCulture = LoadResources.LoadPack.CurrentCulture;

		/// <summary>
		/// Fait la corelation enter des index de premières données par rapport aux index de données vraies.
		/// </summary>
		readonly Dictionary<int, int> _CorrelColumnToOriginalData = new Dictionary<int, int>();
		/// <summary>
		/// Le nombre de données attendus par AddData (somme des composantes de chaque colonne).
		/// </summary>
		internal int _nbWaitedDatas;
		/// <summary>
		/// Le nombre de niveaux.
		/// </summary>
		internal int _nbLevels;
		/// <summary>
		/// Le nombre de détails du rapport.
		/// </summary>
		internal int _nbDetails;
		/// <summary>
		/// Le nombre de sondages du rapport.
		/// </summary>
		internal int _nbSurveys;
		/// <summary>
		/// Le nombre de données utilisées.
		/// </summary>
		internal int _nbDatas;
		/// <summary>
		/// Le nombre de données cumumées utilisées.
		/// </summary>
		internal int _nbExtendedDatas;
		/// <summary>
		/// Le nombre de ligne ajoutées en saisie classique
		/// </summary>
		internal int _nbAddedDataRows;
		/// <summary>
		/// Le nombre de lignes approximatif qu'il va y avoir.
		/// </summary>
		internal int _nbApproxRow;
		/// <summary>
		/// L'index des détails dans l'arborescence des lignes
		/// </summary>
		internal int _indexDetails;
		/// <summary>
		/// L'index des libellés unitaires.
		/// </summary>
		internal int _indexLevels;

		/// <summary>
		/// tous les définitions utilisés dans ce set
		/// </summary>
		internal ElementParameter[] _AllsDef;

		/// <summary>
		/// les définitions de colonnes utilisées dans ce set
		/// </summary>
		internal ColumnParameter[] _ColumnsDef;

		/// <summary>
		/// les définitions de colonnes utilisées dans ce set et qui ont un détail
		/// </summary>
		internal ColumnParameter[] _DetailedColumnsDef;

		/// <summary>
		/// les définitions de libellés utilisés dans ce set
		/// </summary>
		internal LevelParameter[] _LevelsDef;

		/// <summary>
		/// les définitions de detail utilisés dans ce set
		/// </summary>
		internal DetailParameter[] _DetailsDef;

		/// <summary>
		/// les définitions de sondages utilisés dans ce set
		/// </summary>
		internal SurveyParameter[] _SurveysDef;

		internal VReport _parentReport;

		/// <summary>
		/// Le niveau Total
		/// </summary>
		internal DataSetLine _TotalLevel;

		/// <summary>
		/// Conserve les données calculées.
		/// </summary>
		List<DataSetLine> _CacheDatas;

		/// <summary>
		/// Settings the data.
		/// </summary>
		/// <value>The data.</value>
		public virtual List<DataSetLine> Datas { get {
				return _CacheDatas;
			} }

		/// <summary>
		/// Libellé de monnaie utilisé.
		/// </summary>
		protected string _LibelleMonnaie = "";

		/// <summary>
		/// Retourne le rapport utilisé pour générer ce jeu de données.
		/// </summary>
		public VReport Report { get { return _parentReport; } }

		/// <summary>
		/// Retourne le libellé de monnaie utilisé.
		/// </summary>
		public string LibelleMonnaie { get { return _LibelleMonnaie; } }

		/// <summary>
		/// Retourne la ligne du niveau Total.
		/// </summary>
		public DataSetLine MainTotalLevelLine { get { return _TotalLevel; } }

		internal ProgressTraitment _ComputeTraitment;

		/// <summary>
		/// Indique qu'il faut traiter les sous total générale.
		/// </summary>
		internal bool _HandleGT;

		/// <summary>
		/// Constructeur pour une récupération depuis une autre classe héritté.
		/// </summary>
		/// <param name="InitTraitment">Init traitment.</param>
		/// <param name="SQLLink">SQL link.</param>
		/// <param name="ParentReport">Parent report.</param>
		/// <param name="CultureProvider">Culture provider.</param>
		public DataSet(TemplateObjet.ProgressTraitment InitTraitment, RepGestionSQL.ISqlConnectionsPool SQLLink, VReport ParentReport, CultureInfo CultureProvider)
		{
			RenderCulture = CultureProvider;
			Init(InitTraitment, SQLLink, ParentReport);
		}

		/// <summary>
		/// Obtient un maximum sur les différentes valeurs rencontrées sur chaque ligne.
		/// </summary>
		public virtual void InitBiggestValues()
		{
			foreach (LevelParameter lp in _LevelsDef)
			{
				lp.BiggestValue = new BiggestValueInfo();
			}
			foreach (ColumnParameter cp in _ColumnsDef)
			{
				cp.BiggestValue = new BiggestValueInfo();
			}
			// With detailed grand totals the total line is left out, so its amounts do not
			// dominate the maximums of the ordinary lines.
			if ((Report.Options & ReportOptions.GT_DetailedLines) > 0)
			{
				foreach (DataSetLine dsl in this.Datas)
				{
					if (dsl != this._TotalLevel)
					{
						dsl.InitBiggestValue();
					}
				}
			}
			else
			{
				foreach (DataSetLine dsl in Datas)
				{
					dsl.InitBiggestValue();
				}
			}

			foreach (SurveyParameter sp in _SurveysDef)
			{
				sp.OnInitBiggestValue(this);
			}

			// The reference maximum is gathered from levels only, after every line has updated its
			// level's value.
			BiggestReferenceValue = new BiggestValueInfo();
			foreach (LevelParameter lp in _LevelsDef)
			{
				BiggestReferenceValue.TakeBiggest(lp.BiggestValue);
			}
		}

		/// <summary>
		/// Mettre à jour les données pour tous les libellés et colonne.
		/// </summary>
		public void ConsolidateData(ProgressTraitment Traitment, ParamsValues UserParam, RepGestionSQL.ISqlConnectionsPool Lieur)
		{
			// Columns sharing a detail element are grouped first so that each column's detail key
			// list holds the keys of its partners before consolidation.
			RegroupDetailedColumns();

			foreach (ColumnParameter cp in _parentReport.ColumnsDesc)
			{
				cp.ConsolidateData(Traitment, UserParam, Lieur, this);
				if (cp.DetailsElement != null)
				{
					cp.DetailsElement.ConsolidateData(Traitment, UserParam, Lieur, this, cp);
				}
			}

			foreach (LevelParameter lp in _parentReport.LevelsDesc)
			{
				lp.ConsolidateData(Traitment, UserParam, Lieur, this);
			}

			foreach (DetailParameter dp in _parentReport.DetailsDesc)
			{
				dp.ConsolidateData(Traitment, UserParam, Lieur, this);
			}

			foreach (SurveyParameter sp in _parentReport.SurveysDesc)
			{
				sp.ConsolidateData(Traitment, UserParam, Lieur, this);
			}
		}
		
		/// <summary>
		/// Linearize this instance.
		/// </summary>
		/// <returns>The linearize.</returns>
		protected virtual List<DataSetLine> OnLinearize(ProgressTraitment Traitment)
		{
			List<DataSetLine> res = new List<DataSetLine>(_nbApproxRow);

			// Original data is restored before flattening so the column calculations below start
			// from the values stored before any earlier pass.
			_TotalLevel.RepopulateOriginalData();
			_TotalLevel.Linearize(res);
			CalculColumnsAdditions(Traitment, res);
			return res;
		}

		/// <summary>
		/// Calculs des additions de colonnes sur chaque ligne.
		/// </summary>
		/// <param name="CalculTraitment">Calcul traitment.</param>
		/// <param name="publishingList">Publishing list.</param>
		private void CalculColumnsAdditions(ProgressTraitment CalculTraitment, List<DataSetLine> publishingList)
		{
			foreach (ColumnParameter cp in _ColumnsDef)
			{
				if (cp.Presentation != ReportRelativeOp.Normal)
				{
					DataSetCalculInfosAttribute dsc = DataSetCalculInfosAttribute.ReturnAttribute(cp.Presentation);
					if (dsc != null)
					{
						DataSetCalcul calcul = dsc.CreateDataSetCalcul(this, cp);
						// Only the FromTotal and FromLevel methods are applied; any other method
						// does nothing here.
						switch (dsc.Method)
						{
							case DataSetCalculInfosAttribute.DataSetCalculMethod.FromTotal:
								calcul.CalculOnSameContext(CalculTraitment, publishingList);
								break;
							case DataSetCalculInfosAttribute.DataSetCalculMethod.FromLevel:
								calcul.CalculOnLevelContext(CalculTraitment, publishingList);
								break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Linearize this instance.
		/// </summary>
		/// <returns>The linearize.</returns>
		public List<DataSetLine> Linearize(ProgressTraitment Traitment)
		{
			// The correlation map is rebuilt on each linearization; indices handed out by
			// AssureExistsAndGetOriginalDataIndex before this call no longer apply.
			_CorrelColumnToOriginalData.Clear();
			foreach (ColumnParameter cp in this._ColumnsDef)
			{
				cp.ResolveResolvables();
			}
			this._ComputeTraitment = Traitment;
			// Order matters: sorts are prepared, totals are finalised, then values are relativised
			// from those totals, and only then is the tree flattened and the column calculations
			// applied.
			PrepareDataSort();
			_TotalLevel.DataFinalize();
			DataRelativize();
			List<DataSetLine> res = OnLinearize(Traitment);
			foreach (ColumnParameter cp in _ColumnsDef)
			{
				// Sorted detail key lists are built after flattening, once every detail value has
				// been seen.
				cp.GenerateSortedDKeyList();
			}
			_CacheDatas = res;
			return _CacheDatas;
		}

		/// <summary>
		/// Liste les valeurs pour les colonnes détails d'une colonne.
		/// </summary>
		/// <returns>The different values.</returns>
		/// <param name="ep">Ep.</param>
		public List<object> GetDifferentColumnsDetailsValues(ColumnParameter ep)
		{
			List<object> res = new List<object>(ep.ExDataInfos.Count);
			foreach (ColumnParameter.ExtendedInfo exi in ep.ExDataInfos)
			{
				res.Add(exi.MergeKey);
			}
			return res;
		} // fin

		/// <summary>
		/// Liste les valeurs pour les élements (libellé, colonne, détail ou sondage).
		/// </summary>
		/// <returns>The different values.</returns>
		/// <param name="ep">L'élement à chercher (libellé, colonne, détail).</param>
		public List<object> GetDifferentValues(ElementParameter ep)
		{
			// The dictionary only removes duplicates; the values are its keys and their order is
			// not defined.
			Dictionary<object,bool> dic = new Dictionary<object, bool>();
			if (ep is ColumnParameter)
			{ // Pour une colonne
				this._TotalLevel.GetDifferentValuesOnColumn(((ColumnParameter)ep).DataStockIndex, dic);
			}
			else if (ep is DetailParameter)
			{ // Pour un détail
				// idx is one-based: the first detail gives 1. If ep is not found the loop ends
				// with idx equal to the detail count.
				int idx = 0;
				foreach (DetailParameter d in _DetailsDef)
				{
					idx++;
					if (d == ep)
					{
						break;
					}
				}
				this._TotalLevel.GetDifferentValuesOnDetail(idx, dic);
			} 
			else if (ep is LevelParameter)
			{ // pour un libellé
				// Same one-based search as for details; the first level gives 1.
				int idx = 0;
				foreach (LevelParameter d in _LevelsDef)
				{
					idx++;
					if (d == ep)
					{
						break;
					}
				}
				this._TotalLevel.GetDifferentValuesOnLevel(idx, dic);
			} 
			else if (ep is SurveyParameter)
			{ // Pour un sondage
				// Surveys have no value list and give null rather than an empty list, so callers
				// must test for null.
				return null;
			}
			List<object> newres = new List<object>();
			newres.AddRange(dic.Keys);
			return newres;
		}
		
		/// <summary>
		/// Relativiser les résultats s'il y en a besoin.
		/// </summary>
		private void DataRelativize()
		{
			bool b = false;
			foreach (ColumnParameter cp in this._ColumnsDef)
			{
				if (cp.Presentation == ReportRelativeOp.RelativeFromColumn ||
					cp.Presentation == ReportRelativeOp.RelativeFromLevel ||
					cp.Presentation == ReportRelativeOp.RelativeFromTotal)
				{
					b = true;
					break;
				}
			}
			if (!b)
			{
				return;
			}
			this._TotalLevel.Relativize();
		}

		/// <summary>
		/// Préparer le tri des données.
		/// </summary>
		private void PrepareDataSort()
		{
			foreach (DetailParameter idd in this._DetailsDef)
			{
				idd.SortDescription.PrepareSort(this);
			}
			foreach (LevelParameter idd in this._LevelsDef)
			{
				idd.SortDescription.PrepareSort(this);
			}
		}

		/// <summary>
		/// Resort this instance.
		/// </summary>
		/// <returns>The resort.</returns>
		public List<DataSetLine> Resort(ProgressTraitment Traitment)
		{
			this._ComputeTraitment = Traitment;
			PrepareDataSort();
			// Resort only re-sorts and re-flattens; it skips finalisation and relativisation, so
			// it expects Linearize to have run on the same data first.
			this._CacheDatas = OnLinearize(Traitment);
			return this._CacheDatas;
		}

		/// <summary>
		/// Modifie la culture de rendu des données.
		/// </summary>
		/// <param name="NewRenderCulture">New render culture.</param>
		public void ChangeCulture(CultureInfo NewRenderCulture)
		{
			RenderCulture = NewRenderCulture;
			foreach (ElementParameter dp in _AllsDef)
			{
				dp.RenderCulture = NewRenderCulture;
				dp.ResolveTitle(Report);
			}
		}

		/// <summary>
		/// Raw dump of datas.
		/// </summary>
		/// <returns>Raw dump.</returns>
		/// <param name="Format">Si true indique que l'on dump après le formattage.</param>
		public string RawDump(bool Format)
		{
			StringBuilder sb = new StringBuilder();
			foreach (DataSetLine line in this.Datas)
			{
				sb.AppendLine(line.ToString(Format));
			}
			return sb.ToString();
		}
		#region Data collect facilities for calcul elements (datasets)

		/// <summary>
		/// Réordonne les colonnes par leur ordre de présentation.
		/// </summary>
		public void ReOrganizeColumns()
		{
			List<ColumnParameter> CopyParamCol = new List<ColumnParameter>(this._ColumnsDef);
			CopyParamCol.Sort(VisualElementParameter.SortByOrder);
			// The report's own column list is sorted in place too, so order-dependent code that
			// reads ColumnsDesc stays in step with _ColumnsDef.
			_parentReport.ColumnsDesc.Sort(VisualElementParameter.SortByOrder);
			this._ColumnsDef = CopyParamCol.ToArray();
		}

		/// <summary>
		/// Réordonne les libellés par leur ordre de présentation.
		/// </summary>
		public void ReOrganizeLevels()
		{
			List<LevelParameter> CopyParamCol = new List<LevelParameter>(this._LevelsDef);
			CopyParamCol.Sort(VisualElementParameter.SortByOrder);
			this._LevelsDef = CopyParamCol.ToArray();
		}

		/// <summary>
		/// Réordonne les détails par leur ordre de présentation.
		/// </summary>
		public void ReOrganizeDetails()
		{
			List<DetailParameter> CopyParamCol = new List<DetailParameter>(this._DetailsDef);
			CopyParamCol.Sort(VisualElementParameter.SortByOrder);
			this._DetailsDef = CopyParamCol.ToArray();
		}

		/// <summary>
		/// Refresh the conditions.
		/// </summary>
		public void RefreshConditions()
		{
			foreach (ColumnParameter cp in _ColumnsDef)
			{
				if (cp.StyleCondition.IsActive)
				{
					cp.StyleCondition.ResolveOperandes(this);
				}
				if (cp.ShowLineMultiColumnsCondition.IsActive)
				{
					cp.ShowLineMultiColumnsCondition.ResolveOperandes(this);
				}
			}
			foreach (LevelParameter lp in _LevelsDef)
			{
				if (lp.StyleCondition.IsActive)
				{
					lp.StyleCondition.ResolveOperandes(this);
				}
				if (lp.ShowCondition.IsActive)
				{
					lp.ShowCondition.ResolveOperandes(this);
				}
			}
			foreach (DetailParameter ep in _DetailsDef)
			{
				if (ep.StyleCondition.IsActive)
				{
					ep.StyleCondition.ResolveOperandes(this);
				}
				if (ep.ShowCondition.IsActive)
				{
					ep.ShowCondition.ResolveOperandes(this);
				}
			}
		}
		
		/// <summary>
		/// Réordonne tous les élements de ce jeux de données par leur ordre de présentation.
		/// </summary>
		public void ReOrganizeAll()
		{
			ReOrganizeColumns();
			ReOrganizeDetails();
			ReOrganizeLevels();
		}

		/// <summary>
		/// Init the specified RenderCulture and SQLLink.
		/// </summary>
		/// <param name="SQLLink">SQL link</param>
		public void Init(TemplateObjet.ProgressTraitment InitTraitment, RepGestionSQL.ISqlConnectionsPool SQLLink, VReport ParentReport)
		{
			_parentReport = ParentReport;
			// _AllsDef holds every element in a fixed order: levels, then details, then surveys,
			// then columns; idx walks that order across the four loops.
			_AllsDef = new ElementParameter[_parentReport.LevelsDesc.Count + 
				                               _parentReport.DetailsDesc.Count + 
				                               _parentReport.ColumnsDesc.Count + 
				                               _parentReport.SurveysDesc.Count];
			int idx = 0;

			this._nbLevels = 0;
			this._LevelsDef = new LevelParameter[_parentReport.LevelsDesc.Count];
			foreach (LevelParameter lp in _parentReport.LevelsDesc)
			{
				_LevelsDef[this._nbLevels] = lp;
				_AllsDef[idx++] = lp;
				lp.Init(RenderCulture, ParentReport.UserParams, SQLLink, InitTraitment, this._nbLevels++);
			}

			this._nbDetails = 0;
			this._DetailsDef = new DetailParameter[_parentReport.DetailsDesc.Count];
			foreach (DetailParameter ep in _parentReport.DetailsDesc)
			{
				_DetailsDef[this._nbDetails] = ep;
				_AllsDef[idx++] = ep;
				// Details are numbered after levels, so with 2 levels and 3 details the details
				// get positions 2, 3 and 4.
				ep.Init(RenderCulture, ParentReport.UserParams, SQLLink, InitTraitment, this._nbLevels + this._nbDetails++);
			}

			_indexLevels = 0;
			_indexDetails = _indexLevels + _nbLevels;
			int iSondage = 0;
			this._nbSurveys = 0;
			_SurveysDef = new SurveyParameter[_parentReport.SurveysDesc.Count];
			foreach (SurveyParameter s in _parentReport.SurveysDesc)
			{
				_SurveysDef[this._nbSurveys] = s;
				_AllsDef[idx++] = s;
				// Surveys take the positions after levels and details; iSondage counts the data
				// slots they consume so columns continue after them.
				s.SurveyInit(RenderCulture, ParentReport.UserParams, SQLLink, InitTraitment, 
				             this._nbLevels + this._nbDetails + this._nbSurveys++, iSondage);
				iSondage += s.NbDataUsed;
			}

			this._nbExtendedDatas = 0;
			int iColIdx = 0;
			this._ColumnsDef = new ColumnParameter[_parentReport.ColumnsDesc.Count];
			// iColonnes indexes the incoming row: it starts after the label values, and each
			// column adds one slot for its detail key if any, then NbDataUsed slots. Example: 2
			// levels, 1 detail, no survey, then a detailed column using 2 values: that column is
			// initialised at 3, uses slot 3 for its key and 4-5 for its values, and the next
			// column starts at 6.
			int iColonnes = this._nbLevels + this._nbDetails + this._nbSurveys;
			List<ColumnParameter> ConcernedByDetails = new List<ColumnParameter>();
			foreach (ColumnParameter cp in _parentReport.ColumnsDesc)
			{
				_ColumnsDef[iColIdx++] = cp;
				_AllsDef[idx++] = cp;
				cp.InitColumn(RenderCulture, ParentReport.UserParams, SQLLink, InitTraitment, 
				              iColonnes, iSondage);
				if (cp.DetailsElement != null)
				{
					iColonnes++;
					ConcernedByDetails.Add(cp);
				}
				int NbData = cp.NbDataUsed;
				iColonnes += NbData;
				// iSondage counts only stored data values (no label or detail-key slots), so it
				// ends as the width of each line's data array, _nbDatas.
				iSondage += NbData;
			}

			this._DetailedColumnsDef = ConcernedByDetails.ToArray();

			// Conditions are resolved here because their operands refer to the column and level
			// definitions just set up.
			RefreshConditions();

			this._nbDatas = iSondage;
			_nbWaitedDatas = iColonnes;

			// Clear creates the total line sized with _nbDatas, so it must run after that count is
			// known.
			Clear();
		} // fin Init

		/// <summary>
		/// Clear this instance.
		/// </summary>
		public void Clear()
		{
            // The total line is keyed "TOTAL" and holds _nbDatas values; resetting it drops every
            // added row and the cached lines.
            _TotalLevel = new DataSetLine(this, null, 0, 0, "TOTAL", _nbDatas);
			_CacheDatas = null;
			_nbApproxRow = 1;
			_nbAddedDataRows = 0;
		} // fin Clear

		/// <summary>
		/// Add specified data.
		/// </summary>
		/// <param name="Mode">Le mode de données.</param>
		/// <param name="Datas">The datas to add ne pas oublier les libellés.</param>
		public void AddData2(DataRelevance Mode, params object[] Datas)
		{
			// The row must carry exactly one value per level, detail and survey, then per column
			// one slot for its detail key (when it has one) followed by one slot per component;
			// any other length is rejected before anything is counted or stored.
			if (Datas.Length != _nbWaitedDatas)
			{
				throw new ArgumentException(LoadResources.LoadPack.StringFormat("Nombre incorrect de données (Passées : {0}, nécessaires : {1} !", Datas.Length, _nbWaitedDatas));
			}
			for (int i = 0; i < _nbLevels + _nbDetails + _nbSurveys; i++)
			{
				// The "¤" marker in a label position stands for an absent key and is turned into
				// null, so such rows group under a null key instead of a literal string.
				if (Datas[i] is String && (String)Datas[i] == "¤")
				{
					Datas[i] = null;
				}
			}
			// On ajoute au total
			this._nbAddedDataRows++;
			// Any added row makes the cached display lines stale, so Datas returns null until
			// Linearize or Resort runs again.
			this._CacheDatas = null;

			foreach (ColumnParameter cp in _ColumnsDef)
			{
				// opération avec les valeurs nulles
				for (int i = 0; i < cp.NbDataUsed; i++)
				{
					int DataIndex = cp.DataIndex + i;
					// DBNull coming from a database reader is treated the same as null, so it is
					// never converted and never stored as a value.
					if (Datas[DataIndex] is System.DBNull)
					{
						Datas[DataIndex] = null;
					}
					object curData = Datas[DataIndex];
					if (curData != null)
					{
						// A value that cannot be converted is left as it arrived; the empty catch
						// keeps one bad cell from rejecting the whole row, so later code can still
						// meet a non-decimal in a numeric slot.
						try
						{
							switch (cp.Composantes[i].Type)
							{
								case ElementFieldType.Money:
								case ElementFieldType.UnitPrice:
								case ElementFieldType.Quantity:
								case ElementFieldType.Percentage:
								case ElementFieldType.Multiplic:
									// Conversion en decimal lorsqu'il s'agit d'un chiffre.
									if (!(curData is decimal))
									{
										// Numeric components are normalised to decimal so totals
										// and comparisons work on a single type whatever the
										// source gave (int, double, string).
										Datas[DataIndex] = System.Convert.ToDecimal(curData);
									}
									break;
								case ElementFieldType.Texte:
									if (!(curData is String))
									{
										Datas[DataIndex] = curData.ToString();
									}
									break;
								case ElementFieldType.Reference:
									break;
								case ElementFieldType.Bool:
									break;
								case ElementFieldType.CodeBon:
									break;
								case ElementFieldType.Enum:
									break;
								default:
									break;
							}
						}
						catch
						{ }
					}
				}
			}
			// The row enters the tree through the total line, which spreads it down into levels
			// and details.
			this._TotalLevel.AddData(Datas, Mode);
		} // fin AddData

		/// <summary>
		/// Ajoute des données.
		/// </summary>
		/// <param name="Datas">Les données à ajouter.</param>
		public void AddData(params object[] Datas)
		{
			this.AddData2(DataRelevance.Primary, Datas);
		}

		#endregion

		public TypeGraphSerie TypeOfSyntheticGraph(ReportOptions Options)
		{
			TypeGraphSerie Res = TypeGraphSerie.Histogramme;
			// Time-based first levels default to a line chart; the option flags below can still
			// switch to the other kind when the chosen kind is not enabled.
			switch (Report.LevelsDesc[0].Type)
			{
				case ElementFieldType.Date:
				case ElementFieldType.Semaine:
				case ElementFieldType.Quinzaine:
				case ElementFieldType.Mois:
				case ElementFieldType.Trimestre:
				case ElementFieldType.Heure:
					Res = TypeGraphSerie.Ligne;
					break;

			}

			// If neither option flag is set the result flips twice and ends as a line chart.
			if ((Options & ReportOptions.PrimaryCourbe) == 0 && Res == TypeGraphSerie.Ligne)
			{
				Res = TypeGraphSerie.Histogramme;
			}
			if ((Options & ReportOptions.PrimaryHistogramme) == 0 && Res == TypeGraphSerie.Histogramme)
			{
				Res = TypeGraphSerie.Ligne;
			}

			return Res;
		}

		/// <summary>
		/// Create a "synthetics" graphics 
		/// </summary>
		public Stat MakeSyntheticGraph(Stat StatGraph, ReportOptions Options)
		{
			// No chart is built with no level lines or more than 200 of them; a new empty Stat is
			// returned and the one passed in is left untouched.
			if (MainTotalLevelLine == null ||
				MainTotalLevelLine.Childs == null ||
				MainTotalLevelLine.Childs.Count == 0 ||
				MainTotalLevelLine.Childs.Count > 200)
			{
				return new Stat();
			}

			Stat Res = StatGraph;
			if (Res == null)
				Res = new Stat();
			// BeginStat is always matched by EndStat in the finally block, even when an exception
			// is rethrown.
			Res.BeginStat();
			try
			{
				Res.Clear();
				if (this == null || MainTotalLevelLine == null)
				{
					return Res;
				}

				List<ColumnParameter> cols = new List<ColumnParameter>();

				foreach (ColumnParameter col in Report.ColumnsDesc)
				{
					if (col.Visible && col.ShowOnGraphics)
					{
						col.ResolveTitle(Report);
						switch (col.Type)
						{
							case ElementFieldType.Money:
							case ElementFieldType.UnitPrice:
							case ElementFieldType.Quantity:
							case ElementFieldType.Percentage:
							case ElementFieldType.Multiplic:
								cols.Add(col);
								break;
						}
					}
				}
				if (cols.Count > 0 && Report.LevelsDesc.Count > 0 && MainTotalLevelLine.Childs != null) // Pas de libellés, pas d'histogramme..
				{
					// The format is kept from the previous column when the type is Percentage,
					// since the switch does not change it for that type.
					string unit = "#0.00";
					// Pour chaque colonne..
					TypeGraphSerie st = TypeOfSyntheticGraph(Options);
					Dictionary<ColumnParameter, Serie> toadd = new Dictionary<ColumnParameter, Serie>();
					foreach (ColumnParameter col in cols)
					{
						switch (col.Type)
						{
							case ElementFieldType.Money:
							case ElementFieldType.Multiplic:
							case ElementFieldType.UnitPrice:
								unit = "#0.00";
								break;
							case ElementFieldType.Quantity:
								unit = "#0";
								break;
							default:
								break;
						}
						foreach (DataSetLine dl in this.MainTotalLevelLine.Childs)
						{
							string LabelName = Report.LevelsDesc[0].Format(dl.Key).Text;
							if (!toadd.ContainsKey(col))
							{
								toadd.Add(col, new Serie(col.CompleteLocalizedTitle, unit, st));
							}
							// Cells holding "-" are skipped, leaving a gap in the series instead
							// of a zero; any other non-numeric content makes Convert.ToDecimal
							// throw.
							if (!(dl.ColumnsDatas[col.DataStockIndex] is String) || (String)dl.ColumnsDatas[col.DataStockIndex] != "-")
							{
								toadd[col].Add(LabelName, System.Convert.ToDecimal(dl.ColumnsDatas[col.DataStockIndex]));
							}
						}
					}
					if (toadd.Count > 0)
					{
						foreach (KeyValuePair<ColumnParameter, Serie> kv in toadd)
						{
							// Series are keyed by the column type name, so two columns of the same
							// type give the same key.
							Res.Add(kv.Key.Type.ToString(), kv.Value);
						}
					}
				}
			}
			catch
			{
				throw;
			}
			finally
			{
				Res.EndStat();
			}
			return Res;
		}
		/// <summary>
		/// Gets the enumerator.
		/// </summary>
		/// <returns>The enumerator.</returns>
		public IEnumerator<DataSetLine> GetEnumerator()
		{
			return Datas.GetEnumerator();
		}
		
		/// <summary>
		/// Gets the enumerator.
		/// </summary>
		/// <returns>The enumerator.</returns>
		IEnumerator IEnumerable.GetEnumerator()
		{
			return Datas.GetEnumerator();
		}

		/// <summary>
		/// Obtains the infos.
		/// </summary>
		/// <param name="nbLevels">Nb levels.</param>
		/// <param name="nbDetails">Nb details.</param>
		public void ObtainInfos(out int nbLevels, out int nbDetails)
		{
			nbLevels = this._nbLevels;
			nbDetails = this._nbDetails;
		}

		/// <summary>
		/// Indique quel est le libellé de monnaie utilisé.
		/// </summary>
		/// <param name="LibelleMonnaie">Le libellé de monnaie utilisé (si null mettre une chaine vide).</param>
		public void SetLibelleMonnaie(string LibelleMonnaie)
		{
			// Null is replaced by an empty string so the money label is never null.
			this._LibelleMonnaie = LibelleMonnaie;
			if (this._LibelleMonnaie == null)
			{
				this._LibelleMonnaie = "";
			}
		} // fin SetLibelleMonnaie

		/// <summary>
		/// Get the number of first data wanted.
		/// </summary>
		public int NbDataWaited { get { return _nbWaitedDatas; } }

		/// <summary>
		/// Gets the number of added data rows.
		/// </summary>
		/// <value>The number of added data rows.</value>
		public int NbAddedDataRows { get { return _nbAddedDataRows; } }

		/// <summary>
		/// Gets the number of the composantes generated rows.
		/// </summary>
		/// <value>The number of the composantes generated rows.</value>
		public int NbGeneratedRows { get { return this._nbApproxRow; } }

		/// <summary>
		/// liste les colonnes qui sont en détail
		/// </summary>
		private void RegroupDetailedColumns()
		{
			foreach (ColumnParameter cp in this._DetailedColumnsDef)
			{
				cp.SameDetailColumns = null;
				foreach (ColumnParameter ccp in this._DetailedColumnsDef)
				{
					if (cp != ccp && ccp.DetailsElement.UID == cp.DetailsElement.UID)
					{
						if (cp.SameDetailColumns == null)
						{
							cp.SameDetailColumns = new List<ColumnParameter>();
						}
						cp.SameDetailColumns.Add(ccp);
						foreach (ColumnParameter.ExtendedInfo exi in ccp.ExDataInfos)
						{
							// Keys seen only in a partner column are added with index -1, which
							// marks them as borrowed and not stored by this column.
							if (!cp.ExDataInfos.Contains(exi))
							{
								cp.ExDataInfos.Add(new ColumnParameter.ExtendedInfo(-1, exi.MergeKey));
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// assures the existence of the index and return the corrected index.
		/// </summary>
		/// <returns>The exists and get original data index.</returns>
		/// <param name="DataIndex">Data index.</param>
		public int AssureExistsAndGetOriginalDataIndex(int DataIndex)
		{
			// The map is locked because indices may be requested from several threads at once.
			lock (_CorrelColumnToOriginalData)
			{
				if (_CorrelColumnToOriginalData.ContainsKey(DataIndex))
				{
					return _CorrelColumnToOriginalData[DataIndex];
				}
				// New indices are handed out in order of first request: 0, 1, 2 and so on; a
				// repeated DataIndex keeps its first index.
				int NewIndex = _CorrelColumnToOriginalData.Count;
				_CorrelColumnToOriginalData.Add(DataIndex, NewIndex);
				return NewIndex;
			}
		}

		/// <summary>
		/// Indicate if the DataIndex exists
		/// </summary>
		/// <returns>The index index exists.</returns>
		/// <param name="DataIndex">Data index.</param>
		public bool OriginalDataIndexExists(int DataIndex)
		{
			lock (_CorrelColumnToOriginalData)
			{
				if (_CorrelColumnToOriginalData.ContainsKey(DataIndex))
				{
					return true;
				}
				return false;
			}
		}
	} // fin Class DataSet
} // fin Namespace
