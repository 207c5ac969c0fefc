/*
 * Describes one result column of a report: its header, its aggregation components, an optional
 * formula, a relative presentation mode and an optional detail element that splits the column into
 * sub-columns. The constructors build one component from the data type and aggregation through
 * CreateNoFormulaColumns and pick a label format. Before rendering, InitColumn sets the storage
 * index, creates or clears the per-detail state and compiles the formula. ResolveResolvables
 * copies the presentation flags that Format and DetailedFormat then read. SearchBiggestValue
 * measures formatted values for sizing, GenerateSortedDKeyList orders the detail keys, and the
 * title methods add aggregation and presentation markers to the base title.
 */
using System;
using TemplateObjet;
using ParamsControl = TemplateObjet.ParamsControl;
using LoadResources;
using VReport.Configuration;
using System.Globalization;
using RepGestionSQL;
using VReport.Constantes;
using VReport.Utilitaires;
using logger;
using DynamicCodes;
using System.Collections.Generic;
using System.Drawing;
using VReport.ReportDatas;

namespace VReport.Configuration
{
	/// <summary>
	/// Définit ce que l'on souhaite mettre dans une colonne des résultats de la requête
	/// </summary>
	[Serializable]
	public class ColumnParameter : VisualElementParameter, IDynamicCaller
	{
	
		public LocalizableString Header = new LocalizableString();
		
		/// <summary>
		/// When set, the column is split per value of this element: InitColumn then creates an
		/// empty ExDataInfos and initialises this element at the data index just before the
		/// column's own.
		/// </summary>
		public DetailParameter DetailsElement;
		/// <summary>
		/// Cleared by InitColumn when there is no detail element; it is neither cloned nor
		/// XML-serialised.
		/// </summary>
		[NonClone(),System.Xml.Serialization.XmlIgnore()]
		public List<ColumnParameter> SameDetailColumns;

		/// <summary>
		/// An empty string means no formula. Otherwise InitColumn compiles it into DynFormula,
		/// titles drop the aggregation sign, and GetCompleteLegend uses only Name.
		/// </summary>
		public string Formula = "";
		public bool FormulaHandleNull = false;
		/// <summary>
		/// When true, a decimal zero is shown as empty text by Format and DetailedFormat, and as no
		/// image by FormatImage.
		/// </summary>
		public bool ClearZeros = true;
		public string FixedSizeTo = null;
		public ReportRelativeOp Presentation = ReportRelativeOp.Normal;

		public bool ShowOnGraphics = true;
		public ElementCondition ShowLineMultiColumnsCondition = new ElementCondition();
		public ColumnComposanteParameter[] Composantes;

		/// <summary>
		/// Position of this column's value in DataSetLine.ColumnsDatas; set by InitColumn and read
		/// by GetFormatedFromResultLine and GetImageFromResultLine.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		[NonClone()]
		public int DataStockIndex;
		
		/// <summary>
		/// Composantes stays null here, so every member that reads Composantes[0] needs it assigned
		/// first, for example by CreateNoFormulaColumns.
		/// </summary>
		public ColumnParameter()
		{
			LibFormat = InitDefaultLibFormat(Type);
		}
		
		public ColumnParameter(CultureInfo Culture,int Order,string UID,
		                string Title,string Name,string Legend,
		                ElementFieldType DataType,
                        VReportAgregatMode Agregat)
		 : base(Culture,Order,UID,Title,Name,Legend,DataType)
		{
			CreateNoFormulaColumns(DataType,Agregat);
			LibFormat = InitDefaultLibFormat(Type);
		}

		public ColumnParameter(CultureInfo Culture,int Order,string UID,
		                       string Title,string Name,string Legend,
		                       ElementFieldType DataType,
		                       VReportAgregatMode Agregat,
		                       string LibRequest)
			: this(Culture,Order,UID,Title,Name,Legend,DataType,Agregat)
		{
			// Assigned after the chained constructor has already built the single component.
			this.LibRequest = LibRequest;
			LibFormat = InitDefaultLibFormat(Type);
		}

        /// <summary>
        /// Replaces any existing components with exactly one component of the given type. The
        /// aggregation is assigned before RestrictAgregat is called, so that call acts on the
        /// requested mode.
        /// </summary>
        public void CreateNoFormulaColumns(ElementFieldType Type, VReportAgregatMode Agregat)
		{
			this.Type = Type;
			Composantes = new ColumnComposanteParameter[]
			                    {
			                    	new ColumnComposanteParameter(Type)
			                    };
			Composantes[0].AgregatMode = Agregat;
			Composantes[0].RestrictAgregat();
			LibFormat = InitDefaultLibFormat(this.Type);
		}
		/// <summary>
		/// Reference and the period types (Date, Semaine, Quinzaine, Mois, Trimestre) get Shortest;
		/// every other type, Money for example, gets Longest.
		/// </summary>
		public static ReportLibFormat InitDefaultLibFormat(ElementFieldType Type)
		{
			switch(Type)
			{
				case ElementFieldType.Reference:
				case ElementFieldType.Date:
				case ElementFieldType.Semaine:
				case ElementFieldType.Quinzaine:
				case ElementFieldType.Mois:
				case ElementFieldType.Trimestre:
					return ReportLibFormat.Shortest;
				default:
					return ReportLibFormat.Longest;
			}
		}
		/// <summary>
		/// Starts from the name, applies one wrapping for the presentation mode, and appends Legend
		/// in parentheses when it is not empty. For example, a Sum column named CA in Cumul mode
		/// gives the localised "&lt;Sum description&gt; de CA en données cumulées". The deviation
		/// modes lower-case the inner text. Normal has no case, so the text is left unchanged.
		/// </summary>
		public override string GetCompleteLegend(CultureInfo Culture)
		{
			string ShowLegend = "";
			// Invariant aggregation or a formula uses Name alone, even when it is empty. Only the
			// aggregated, non-formula path falls back to Title.
			if(Composantes[0].AgregatMode==VReportAgregatMode.Invariant || Formula!="")
			{
				ShowLegend = Name[Culture];
			}
			else
			{
				ShowLegend = Name[Culture];
				if(ShowLegend == "")
					ShowLegend = Title[Culture];
				ShowLegend = LoadPack.StringLangFormat(Culture,"{0} de {1}",EnumDescription.ReturnDescription(Culture,Composantes[0].AgregatMode),ShowLegend);
			}

			switch(Presentation)
			{
				case ReportRelativeOp.RelativeFromLevel:
					ShowLegend = LoadPack.StringLangFormat(Culture,"{0} en % par rapport au niveau supérieur",ShowLegend);
					break;
				case ReportRelativeOp.RelativeFromTotal:
					ShowLegend = LoadPack.StringLangFormat(Culture,"{0} en % par rapport au total général",ShowLegend);
					break;
                case ReportRelativeOp.RelativeFromColumn:
                    ShowLegend = LoadPack.StringLangFormat(Culture, "{0} en % par rapport au total de la colonne", ShowLegend);
                    break;
				case ReportRelativeOp.Cumul:
					ShowLegend = LoadPack.StringLangFormat(Culture,"{0} en données cumulées",ShowLegend);
					break;
				case ReportRelativeOp.CumulForEachLevel:
					ShowLegend = LoadPack.StringLangFormat(Culture,"{0} en données cumulées par niveau",ShowLegend);
					break;
				case ReportRelativeOp.PercentageCumulFromLevel:
					ShowLegend = LoadPack.StringLangFormat(Culture,"{0} en % de données cumulées relatives au niveau supérieur",ShowLegend);
					break;
				case ReportRelativeOp.PercentageCumulFromTotal:
					ShowLegend = LoadPack.StringLangFormat(Culture,"{0} en % de données cumulées relatives au total général",ShowLegend);
					break;
				case ReportRelativeOp.EcartMoyenneFromTotal:
					ShowLegend = LoadPack.StringLangFormat(Culture,"Ecart de la moyenne par rapport au total de {0}",ShowLegend.ToLower());
					break;
				case ReportRelativeOp.EcartMoyenneFromLevel:
					ShowLegend = LoadPack.StringLangFormat(Culture,"Ecart de la moyenne par rapport au niveau supérieur de {0}",ShowLegend.ToLower());
					break;
				case ReportRelativeOp.PercentageEcartMoyenneFromTotal:
					ShowLegend = LoadPack.StringLangFormat(Culture,"% d'écart de la moyenne par rapport au total de {0}",ShowLegend.ToLower());
					break;
				case ReportRelativeOp.PercentageEcartMoyenneFromLevel:
					ShowLegend = LoadPack.StringLangFormat(Culture,"% d'écart de la moyenne par rapport au niveau supérieur de {0}",ShowLegend.ToLower());
					break;
			}
			string FieldLegend = Legend[Culture];
			if(FieldLegend!="")
				ShowLegend  = ShowLegend + " (" + FieldLegend + ")";

			return ShowLegend;
		}

		/// <summary>
		/// Null, DBNull, "-" and, with ClearZeros, a decimal zero give no image. Any other value is
		/// converted to a string and looked up through _TmpPhotoData, and any exception from that
		/// lookup also yields null.
		/// </summary>
		public System.Drawing.Image FormatImage(object Data)
		{
			if(Data==null || Data is DBNull || (Data is string && (string)Data=="-"))
				return null;
			if(ClearZeros && Data is decimal && ((decimal)Data)==0)
				return null;
			try
			{
				return _TmpPhotoData.GetPhoto(Convert.ToString(Data));
			}
			catch
			{
				return null;
			}
		}
		/// <summary>
		/// Percentage presentations are formatted here directly as p2 in RenderCulture, without
		/// TransformText and without the RelativeFromColumn exception that Format makes. With the
		/// difference flag, a positive 0.125 becomes "+" followed by 0.125 formatted as a
		/// two-decimal percentage.
		/// </summary>
		public PrintableString DetailedFormat(object Data)
		{
			if(resolvedIsPercentage)
			{
				if(ClearZeros && Data is decimal && ((decimal)Data)==0)
					return new PrintableString("");
				if(resolvedDataAreDiff && Data is decimal && ((decimal)Data)>0)
					return new PrintableString(((resolvedDataAreDiff ) ? "+" : "") + String.Format(RenderCulture,"{0:p2}",Data));
      			return new PrintableString(String.Format(RenderCulture,"{0:p2}",Data));
			}
			else
				return Format(Data);
		}
		/// <summary>
		/// Checks run in order: empty for null or DBNull, empty for zero under ClearZeros, then
		/// percentage, then average quantity, then list aggregation. Anything else goes to the base
		/// formatting.
		/// </summary>
		public override PrintableString Format(object Data)
		{
			if(Data==null || Data is DBNull)
				return new PrintableString("");
			if(ClearZeros && Data is decimal && ((decimal)Data)==0)
				return new PrintableString("");
			if(resolvedIsPercentage && Data is decimal)
			{
				// A RelativeFromColumn column with a detail element skips the percentage form and
				// continues to the branches below.
				if(Presentation!=ReportRelativeOp.RelativeFromColumn || DetailsElement==null)
					if(resolvedDataAreDiff && ((decimal)Data)>0)
						return new PrintableString(TransformText(((resolvedDataAreDiff ) ? "+" : "")  + String.Format(RenderCulture,"{0:p2}",Data)));
					else
						return new PrintableString(TransformText(String.Format(RenderCulture,"{0:p2}",Data))); 
			}
			// The decimal count comes from the user parameters; with TailleDecimal 2 the pattern
			// is "{0:n2}". A leading "+" is added only to positive values when the presentation is
			// a difference.
			if(Composantes[0].AgregatMode == VReportAgregatMode.Average && Type==ElementFieldType.Quantity)
			{
				if(Data==null)
					return new PrintableString("");
				if(resolvedDataAreDiff && ((decimal)Data)>0)
					return new PrintableString(TransformText(((resolvedDataAreDiff ) ? "+" : "")  + String.Format(RenderCulture,"{0:n" + UserParams.Comportement.TailleDecimal + "}",Data)));
				else
					return new PrintableString(TransformText(String.Format(RenderCulture,"{0:n" + UserParams.Comportement.TailleDecimal + "}",Data)));
			}
			else if(Composantes[0].AgregatMode == VReportAgregatMode.List && Data is List<object>)
			{
				// Each non-empty member gets a ", " prefix, and the first two characters are
				// removed afterwards. Members "A", "" and "B" build ", A, B" and return "A, B".
				System.Text.StringBuilder ListingBuilder = new System.Text.StringBuilder();
				foreach(object member in (List<object>)Data)
				{
					string MemberString = base.Format(member).Text;
					if(MemberString!="")
					{
						ListingBuilder.Append(", ");
						ListingBuilder.Append(MemberString);
					}
				}
				if(ListingBuilder.Length>=2)
					return new PrintableString(ListingBuilder.ToString(2,ListingBuilder.Length-2));
				else
					return new PrintableString("");
			}
			else
				return base.Format(Data);
		}

        /// <summary>
        /// Null until InitColumn compiles a non-empty Formula; it is not reset when Formula is
        /// empty.
        /// </summary>
        public DynamicMathFormula DynFormula = null;
        /// <summary>
        /// With a detail element, the column's own data index is DataIndex+1 and the detail element
        /// uses DataIndex. Without one, all per-detail state (ExDataInfos, its sorted keys and
        /// SameDetailColumns) is cleared.
        /// </summary>
        internal void InitColumn(CultureInfo RenderCulture,ParamsControl.ParamsValues UserParams,ISqlConnectionsPool SQLLink,ProgressTraitment InitTraitment,int DataIndex,int DataStockIndex)
		{
			this.DataStockIndex = DataStockIndex;
			if(DetailsElement!=null)
			{
				base.Init(RenderCulture,UserParams,SQLLink,InitTraitment,DataIndex+1);
	            ExDataInfos = new ExtendedInfos();
				DetailsElement.Init(RenderCulture,UserParams,SQLLink,InitTraitment,DataIndex);
			}
			else
			{
				base.Init(RenderCulture,UserParams,SQLLink,InitTraitment,DataIndex);
		        ExDataInfos = null;
		        ExDataInfosSortedKeys = null;
		        SameDetailColumns = null;
			}

			if(Formula!="")
            {
                try
                {
                    DynFormula = DynamicMathFormula.CacheDynamicMathFormula(Formula);
                }
                catch (Exception ex)
                {
                    // On a compile error a warning is logged with Title and Name, and the formula
                    // "null" is compiled instead. The column then produces missing data rather
                    // than stopping initialisation.
                    RensarenLogs.logs.AddEntry(LogType.Warning, new Exception(LoadResources.LoadPack.StringFormat("Erreur sur la formule de la donnée «{0} - {1}», les données issues de cette formule seront manquantes!", Title.ToString(), Name.ToString()), ex));
                    DynFormula = DynamicMathFormula.CacheDynamicMathFormula("null");
                }
            }
		}

		/// <summary>
		/// Requires ExDataInfos to be non-null, which InitColumn only guarantees when a detail
		/// element is set.
		/// </summary>
		internal void InitBiggestValue()
		{
			foreach(ColumnParameter.ExtendedInfo info in ExDataInfos)
				info.BiggestValue = null;
		}

		/// <summary>
		/// Measures the main value at Index through Format. Each detail sub-column whose DataIndex
		/// lies inside Datas is measured through DetailedFormat into its own BiggestValueInfo,
		/// created on first use. It returns the highest line count, so counts of 1 and 3 give 3.
		/// </summary>
		internal int SearchBiggestValue(List<object> Datas,int Index)
		{
			int Best = BiggestValue.Add(this,Datas[Index]);
			if(DetailsElement!=null)
			{
				int DatasCount = Datas.Count;
				foreach(ColumnParameter.ExtendedInfo SubInfo in ExDataInfos)
					if(SubInfo.DataIndex>=0 && SubInfo.DataIndex<DatasCount)
					{
						if(SubInfo.BiggestValue==null)
							SubInfo.BiggestValue = new BiggestValueInfo();
						int BestSubWidth = SubInfo.BiggestValue.AddDetailed(this,Datas[SubInfo.DataIndex]);
						if(BestSubWidth>Best)
							Best = BestSubWidth;
					}
			}
			return Best;
		}
		
		/// <summary>
		/// The aggregation sign is shown only for non-formula columns when the report options lack
		/// NoColumnTotalizationSigle. ToString below ignores that option.
		/// </summary>
		public override void ResolveTitle(VReport parentReport)
		{
			CompleteLocalizedTitle = ComputeCompleteTitle(RenderCulture,
			                                              ComputeCompleteTitle(RenderCulture,this),
			                                              (this.Formula=="" && (parentReport.Options&ReportOptions.NoColumnTotalizationSigle)==0),
			                                              Composantes[0].AgregatMode,
			                                              Presentation);
		}
		public override string ToString()
		{
			return ComputeCompleteTitle(RenderCulture,
			                            ComputeCompleteTitle(RenderCulture,this),
			                            this.Formula=="",
			                            Composantes[0].AgregatMode,
			                            Presentation);
		}


        #region Manipulation des titres de colonnes
		/// <summary>
		/// Sum is prefixed with Σ, Average with ≈, Maximum with "+" and Minimum with "-"; any other
		/// mode leaves the title unchanged.
		/// </summary>
		public static string GetTitleWithAgregat(CultureInfo renderCulture,VReportAgregatMode aggrMode,string baseTitre)
		{
			switch(aggrMode)
			{
				case VReportAgregatMode.Sum:
					return '\u03A3' + baseTitre;
				case VReportAgregatMode.Average:
					return '\u2248' + baseTitre;
				case VReportAgregatMode.Maximum:
					return '+' + baseTitre;
				case VReportAgregatMode.Minimum:
					return '-' + baseTitre;
				default:
					return baseTitre;
			}
		}
		
		/// <summary>
		/// The aggregation sign is applied first, then the presentation prefix goes in front of it.
		/// For example, "CA" with Sum and RelativeFromTotal becomes "%ΣCA", and with Average and
		/// Cumul becomes "(c) ≈CA".
		/// </summary>
		public static string ComputeCompleteTitle(CultureInfo renderCulture,
		                                          string baseTitre,
		                                          bool showAggr,
		                                          VReportAgregatMode aggrMode,
                                                  ReportRelativeOp opMode)
		{
			string retour = baseTitre;
			if(showAggr)
				retour = GetTitleWithAgregat(renderCulture,aggrMode,retour);
			
			switch(opMode)
			{
                case ReportRelativeOp.Normal:
                    break;
				case ReportRelativeOp.RelativeFromColumn:
					retour = "%o." + retour;
					break;
				case ReportRelativeOp.RelativeFromLevel:
					retour = "%n." + retour;
					break;
				case ReportRelativeOp.RelativeFromTotal:
					retour = "%" + retour;
					break;
				case ReportRelativeOp.Cumul:
					retour = "(c) " + retour;
					break;
				case ReportRelativeOp.CumulForEachLevel:
					retour = "(cn) " + retour;
					break;
				case ReportRelativeOp.PercentageCumulFromLevel:
					retour = "(%cn) " + retour;
					break;
				case ReportRelativeOp.PercentageCumulFromTotal:
					retour = "(%c) " + retour;
					break;
				case ReportRelativeOp.EcartMoyenneFromTotal:
					retour = "[+/-] " + retour;
					break;
				case ReportRelativeOp.EcartMoyenneFromLevel:
					retour = "(+/-) " + retour;
					break;
				case ReportRelativeOp.PercentageEcartMoyenneFromTotal:
					retour = "[%+/-] " + retour;
					break;
				case ReportRelativeOp.PercentageEcartMoyenneFromLevel:
					retour = "(%+/-) " + retour;
					break;
					
			}
			return retour;
		}
		/// <summary>
		/// One detail sub-column. DataIndex is its position in a data row, MergeKey is the detail
		/// value that identifies it, and BiggestValue is filled by SearchBiggestValue.
		/// </summary>
		public class ExtendedInfo
		{
			public readonly int DataIndex;
			public readonly object MergeKey;
			public BiggestValueInfo BiggestValue;
			internal ExtendedInfo(int Index,object Data)
			{
				DataIndex = Index;
				BiggestValue = null;
				MergeKey = Data;
			}
		}
        public class ExtendedInfos : HashedList<ExtendedInfo>
		{
            /// <summary>
            /// Supplies MergeKey as the key HashedList uses for each item.
            /// </summary>
            protected override object GetKey(ExtendedInfo item)
			{
				return item.MergeKey;
			}
        }
        [System.Xml.Serialization.XmlIgnore()]
        [NonClone()]
        public ExtendedInfos ExDataInfos;
        /// <summary>
        /// Does nothing when ExDataInfos is null. Otherwise DetailsElement must be set, as
        /// InitColumn only creates ExDataInfos alongside it. Reference details are ordered by
        /// DetailsElement.OrderKey, and other types by their raw keys.
        /// </summary>
        public void GenerateSortedDKeyList()
        {
			if(ExDataInfos!=null)
			{
				ExDataInfosSortedKeys = new List<object>();
				if(this.DetailsElement.Type == ElementFieldType.Reference)
				{
					List<object[]> subKeys = new List<object[]>();
					foreach(ExtendedInfo subInfo in ExDataInfos)
		                subKeys.Add(new object[]{subInfo.MergeKey,this.DetailsElement.OrderKey(subInfo.MergeKey)});
					subKeys.Sort(ColumnDetailsSorter);
					foreach(object[] subKey in subKeys)
						ExDataInfosSortedKeys.Add(subKey[0]);
				}
				else
				{
					foreach(ExtendedInfo subInfo in ExDataInfos)
		                ExDataInfosSortedKeys.Add(subInfo.MergeKey);
					ExDataInfosSortedKeys.Sort(ExDataInfosComparer);
	       		}
			}
        }
        [System.Xml.Serialization.XmlIgnore()]
        [NonClone()]
        public List<object> ExDataInfosSortedKeys;
        /// <summary>
        /// DBNull and "¤" count as null, nulls sort before every other value, and two nulls are
        /// equal. So [DBNull, "B", "¤", "A"] sorts the two null-like keys first, then "A", "B".
        /// Other values must implement IComparable.
        /// </summary>
        int ExDataInfosComparer(object Obj1, object Obj2)
        {
            if (Obj1 is DBNull)
                Obj1 = null;
            if (Obj2 is DBNull)
                Obj2 = null;
            if(Obj1 is string && ((string)Obj1) == "¤")
                Obj1 = null;
            if(Obj2 is string && ((string)Obj2) == "¤")
                Obj2 = null;
            if (Obj1 == null || Obj2 == null)
            {
                if (Obj1 == null && Obj2 != null)
                    return -1;
                else if (Obj1 != null && Obj2 == null)
                    return 1;
                return 0;
            }
            return ((IComparable)Obj1).CompareTo(Obj2);
        }
        /// <summary>
        /// Compares the order keys stored at index 1, so these must implement IComparable.
        /// </summary>
        int ColumnDetailsSorter(object[]obj1,object[]obj2)
		{
			return ((IComparable)obj1[1]).CompareTo(obj2[1]);
		}

        /// <summary>
        /// Produces "UID/Presentation/AgregatMode" using the enum names, for example
        /// "X1/Cumul/Sum".
        /// </summary>
        public string GetUIDForOperand()
        {
            return UID + "/" + Presentation.ToString() + "/" + Composantes[0].AgregatMode.ToString();
        }

        /// <summary>
        /// With three or more parts, UID, presentation and aggregation must all match, and
        /// Enum.Parse throws on an unknown name. With fewer parts the whole string is compared to
        /// UID, so "X1/Normal" never matches a column whose UID is "X1".
        /// </summary>
        public bool IsColumnSearchedForOperandResolution(string OperandUID)
        {
            string[] uids = OperandUID.Split('/');
            if(uids.Length>2)
            {
                if (uids[0] != UID)
                    return false;
                ReportRelativeOp subPresentation = (ReportRelativeOp)Enum.Parse(typeof(ReportRelativeOp),uids[1]);
                if (subPresentation != this.Presentation)
                    return false;
                VReportAgregatMode subAgregatMode = (VReportAgregatMode)Enum.Parse(typeof(VReportAgregatMode), uids[2]);
                return subAgregatMode == this.Composantes[0].AgregatMode;
            }
            else
                return UID == OperandUID;
        }
        #endregion

        [System.Xml.Serialization.XmlIgnore()]
        internal bool resolvedNeedOriginalData;
        [System.Xml.Serialization.XmlIgnore()]
        internal bool resolvedIsPercentage;
        /// <summary>
        /// Must run before Format or DetailedFormat rely on these flags. When the presentation has
        /// no attribute, the flags keep their previous values.
        /// </summary>
        internal void ResolveResolvables()
        {
            ReportRelativeOpComportementAttribute opDef = ReportRelativeOpComportementAttribute.ReturnAttribute(this.Presentation);
            if (opDef != null)
            {
                resolvedNeedOriginalData = opDef.NeedOriginalDataBackup;
                resolvedIsPercentage = opDef.IsPercentage;
                resolvedDataAreDiff = opDef.IsDataDiff;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public override int NbDataUsed
        {
            // One data value per component.
            get{return this.Composantes.Length;}
        }

        /// <summary>
        /// Normal always comes first. Money, Quantity, Percentage and Multiplic get the cumulative,
        /// deviation and relative modes. UnitPrice gets only the deviation and relative modes, and
        /// every other type gets only Normal.
        /// </summary>
        public static object[] GetAvailablePresentations(ElementFieldType type)
        {
            List<object> ops = new List<object>();
            ops.Add(ReportRelativeOp.Normal);
            switch (type)
            {
                case ElementFieldType.Money:
                case ElementFieldType.Quantity:
                case ElementFieldType.Percentage:
                case ElementFieldType.Multiplic:
                    ops.Add(ReportRelativeOp.Cumul);
                    ops.Add(ReportRelativeOp.PercentageCumulFromTotal);
                    ops.Add(ReportRelativeOp.CumulForEachLevel);
                    ops.Add(ReportRelativeOp.PercentageCumulFromLevel);
                    ops.Add(ReportRelativeOp.EcartMoyenneFromTotal);
                    ops.Add(ReportRelativeOp.EcartMoyenneFromLevel);
                    ops.Add(ReportRelativeOp.PercentageEcartMoyenneFromTotal);
                    ops.Add(ReportRelativeOp.PercentageEcartMoyenneFromLevel);
                    ops.Add(ReportRelativeOp.RelativeFromColumn);
                    ops.Add(ReportRelativeOp.RelativeFromLevel);
                    ops.Add(ReportRelativeOp.RelativeFromTotal);
                    break;
                case ElementFieldType.UnitPrice:
                    ops.Add(ReportRelativeOp.EcartMoyenneFromTotal);
                    ops.Add(ReportRelativeOp.EcartMoyenneFromLevel);
                    ops.Add(ReportRelativeOp.PercentageEcartMoyenneFromTotal);
                    ops.Add(ReportRelativeOp.PercentageEcartMoyenneFromLevel);
                    ops.Add(ReportRelativeOp.RelativeFromColumn);
                    ops.Add(ReportRelativeOp.RelativeFromLevel);
                    ops.Add(ReportRelativeOp.RelativeFromTotal);
                    break;
            }
            return ops.ToArray();
        }

        public PrintableString GetFormatedFromResultLine(DataSetLine line)
        {
            return this.Format(line.ColumnsDatas[this.DataStockIndex]);
        }

        public Image GetImageFromResultLine(DataSetLine line)
        {
            return this.FormatImage(line.ColumnsDatas[this.DataStockIndex]);
        }
	}
}
