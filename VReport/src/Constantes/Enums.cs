using System;
using System.Collections.Generic;
using LoadResources;
using System.ComponentModel;
using VReport.Configuration;
using VReport.ReportDatas;

namespace VReport.Constantes
{
	// -----------------------------
	// Enumération des mois de l'année
	public enum Months
	{
		[Description("Janvier")]
		Janvier = 1,
		[Description("Février")]
		Fevrier = 2,
		[Description("Mars")]
		Mars = 3,
		[Description("Avril")]
		Avril = 4,
		[Description("Mai")]
		Mai = 5,
		[Description("Juin")]
		Juin = 6,
		[Description("Juillet")]
		Juillet = 7,
		[Description("Août")]
		Aout = 8,
		[Description("Septembre")]
		Septembre = 9,
		[Description("Octobre")]
		Octobre = 10,
		[Description("Novembre")]
		Novembre = 11,
		[Description("Décembre")]
		Decembre = 12
	}
		
	// -----------------------------
	// Enumération des jours de la semaine
	public enum DaysOfWeeks
	{
		[Description("Dimanche")]
		Dimanche = 0,
		[Description("Lundi")]
		Lundi = 1,
		[Description("Mardi")]
		Mardi = 2,
		[Description("Mercredi")]
		Mercredi = 3,
		[Description("Jeudi")]
		Jeudi = 4,
		[Description("Vendredi")]
		Vendredi = 5,
		[Description("Samedi")]
		Samedi = 6
	}

	// -----------------------------
	// Enumération des types de donnees gerees dans les rapports
	public enum ElementFieldType
	{
		/// <summary>
		/// These values are likely stored in report definitions, so renumbering members would
		/// change the meaning of saved reports.
		/// </summary>
		[Description("Référence")]
		Reference = 0,
		[Description("Texte")]
		Texte = 1,
		[Description("Date")]
		Date = 2,
		[Description("Monétaire")]
		Money = 3,
		[Description("Prix unitaire")]
		UnitPrice = 4,
		[Description("Quantité")]
		Quantity = 5,
		[Description("Pourcentage")]
		Percentage = 6,
		[Description("Multiplicateur")]
		Multiplic = 7,
		[Description("Oui/Non")]
		Bool = 8,
		[Description("Code Bon")]
		CodeBon = 9,
		[Description("Enumération")]
		Enum = 10,			
		[Description("Semaine")]
		Semaine = 11,
		[Description("Quinzaine")]
		Quinzaine = 12,
		[Description("Mois")]
		Mois = 13,
		[Description("Trimestre")]
		Trimestre = 14,
		[Description("Heure")]
		Heure = 15,
		[Description("Image")]
		Image = 16,
		[Description("Réf. de photo")]
		RefPhoto = 17
	}

	// -----------------------------
	// Enumeration des formats de libelle
	public enum ReportLibFormat
	{
		[Description("Utiliser un format court, si existant")]
		Shortest = 0,
		[Description("Utiliser un format long, si existant")]
		Longest = 1,
		[Description("Libellé complet au lieu de oui/non")]
		Complete = 2
	}

	// -----------------------------
	// Enumeration des colonnes de regroupement existantes
	public enum DataRelevance
	{
		[Description("Donnée primaire")]
		Primary		= 0,
		[Description("Donnée secondaire")]
		PropertiesOnLevel = 1,
		[Description("Donnée tertiaire")]
		PropertiesOnTotal	= 2
	}

	// -----------------------------
	// Enumeration des operateurs conditionnels pour les valeurs generiques
	public enum ConditionOperator
	{
		[Description("=")]
		Equality				= 0,
		[Description("<")]
		Op1LowerThanOp2			= 1,
		[Description(">")]
		Op1HigherThanOp2		= 2,
		[Description("<=")]
		Op1LowerOrEqualThanOp2	= 3,
		[Description(">=")]
		Op1HigherOrEqualThanOp2 = 4,
		[Description("<>")]
		NotEqual				= 5
	}

	// -----------------------------
	// Enumeration des fonctions d'agregat speciales aux valeurs non numeriques
	public enum VReportAgregatMode
	{
		[Description("Donnée invariante")]
		Invariant	= 0,
		[Description("Somme")]
		Sum			= 1,
		[Description("Maximum")]
		Maximum		= 2,
		[Description("Minimum")]
		Minimum		= 3,
		[Description("Moyenne arithmétique")]
		Average		= 4,
		[Description("Mise en liste")]
		List		= 5,
		// Named by 037 ManagedReports (QueryPlan.ComputeField): revenue and traffic columns take their
		// starting tables from their own field only. No merging rule here treats them.
		[Description("Chiffre d'affaires")]
		CA			= 6,
		[Description("Chiffre d'affaires cumulé")]
		CumulativeCA	= 7,
		[Description("Trafic")]
		Trafic		= 8,
		[Description("Trafic cumulé")]
		CumulativeTrafic	= 9
	}

	// -----------------------------
	// Enumeration des ordres de tri
	public enum ReportSortOrder
	{
		[Description("Pas de tri")]
		NotSorted	= 0,
		[Description("Ordre croissant")]
		Ascending	= 1,
		[Description("Ordre décroissant")]
		Descending	= 2
	}

	// -----------------------------
	// Enumeration des operateurs relatifs
	// Il y a deux catégories d'operateur : ceux pouvant gerer les colonnes de données vierges (non marquées NeedOriginalDataBackup)
	// et les autres nécessitant la sauvegarde d'une copie des données originales a chaque variation pour calculer les valeurs relatives )
	public enum ReportRelativeOp
	{
		/// <summary>
		/// Each relative operator's behaviour comes from its attributes, read by reflection; a new
		/// member needs a ReportRelativeOpComportement attribute, and a DataSetCalculInfos
		/// attribute if it is computed from a copy.
		/// </summary>
		[Description("Normale")]
		[ReportRelativeOpComportement(false, false, false)]
		Normal						= 0,
		/// <summary>
		/// These three have no DataSetCalculInfos, so ReturnAttribute gives null for them and no
		/// DataSetCalcul is created.
		/// </summary>
		[Description("En relatif du total général")]
		[ReportRelativeOpComportement(false, true, false)]
		RelativeFromTotal			= 1,
		[Description("En relatif du niveau supérieur")]
		[ReportRelativeOpComportement(false, true, false)]
		RelativeFromLevel			= 2,
		[Description("En relatif du total de colonne")]
		[ReportRelativeOpComportement(false, true, false)]
		RelativeFromColumn			= 3,

		[Description("Données cumulées")]
		[ReportRelativeOpComportement(true, false, false)]
		[DataSetCalculInfos(typeof(DataSetCalculCumul), DataSetCalculInfosAttribute.DataSetCalculMethod.FromTotal)]
		Cumul						= 4,
		[Description("Données cumulées en relatif du total général")]
		[ReportRelativeOpComportement(true, true, false)]
		[DataSetCalculInfos(typeof(DataSetCalculCumulRelFromTotal), DataSetCalculInfosAttribute.DataSetCalculMethod.FromTotal)]
		PercentageCumulFromTotal	= 5,
		[Description("Données cumulées par niveau")]
		[ReportRelativeOpComportement(true, false, false)]
		[DataSetCalculInfos(typeof(DataSetCalculCumul), DataSetCalculInfosAttribute.DataSetCalculMethod.FromLevel)]
		CumulForEachLevel			= 6,
		[Description("Données cumulées en relatif du niveau supérieur")]
		[ReportRelativeOpComportement(true, true, false)]
		[DataSetCalculInfos(typeof(DataSetCalculCumulRelFromLevel), DataSetCalculInfosAttribute.DataSetCalculMethod.FromLevel)]
		PercentageCumulFromLevel	= 7,
		[Description("Ecart avec la moyenne du total général")]
		[ReportRelativeOpComportement(true, false, true)]
		[DataSetCalculInfos(typeof(DataSetCalculEcartMoyenneAbs), DataSetCalculInfosAttribute.DataSetCalculMethod.FromTotal)]
		EcartMoyenneFromTotal		= 8,
		[Description("Ecart avec la moyenne du niveau supérieur")]
		[ReportRelativeOpComportement(true, false, true)]
		[DataSetCalculInfos(typeof(DataSetCalculEcartMoyenneAbs), DataSetCalculInfosAttribute.DataSetCalculMethod.FromLevel)]
		EcartMoyenneFromLevel		= 9,
		/// <summary>
		/// The attributes are listed in a different order here, which has no effect because the
		/// lookup is by type.
		/// </summary>
		[Description("% d'écart avec la moyenne du total général")]
		[DataSetCalculInfos(typeof(DataSetCalculEcartMoyenneRel), DataSetCalculInfosAttribute.DataSetCalculMethod.FromTotal)]
		[ReportRelativeOpComportement(true, true, true)]
		PercentageEcartMoyenneFromTotal = 10,
		[Description("% d'écart avec la moyenne du niveau supérieur")]
		[ReportRelativeOpComportement(true, true, true)]
		[DataSetCalculInfos(typeof(DataSetCalculEcartMoyenneRel), DataSetCalculInfosAttribute.DataSetCalculMethod.FromLevel)]
		PercentageEcartMoyenneFromLevel = 11
	}

	// -----------------------------
	// Enumeration des modes de rendu du rapport
	[Flags]
	public enum ReportRenderMode
	{
		Render = 1,
	}

	// -----------------------------
	// Enumeration des options de rapport
	[Flags]
	public enum ReportOptions
	{
		[Description("Afficher les légendes des colonnes")]
		Legends						= 1,
		[Description("Afficher la description")]
		Description					= 2,
		[Description("Afficher les filtres s'il y en a")]
		Filters						= 4,
		/// <summary>
		/// Value 8 is not assigned.
		/// </summary>
		[Description("Tri désactivé")]
		NoSort						= 16,
		[Description("Références en majuscules")]
		UpCaseRef					= 32,
		[Description("Sortie FAX")]
		Fax							= 64,
		[Description("Pas de lignes vides")]
		ClearEmptyLines				= 128,
		[Description("Pas de ligne de totalisation")]
		NoMainTotalLine				= 256,
		[Description("Pas de colonne de référence")]
		NoRefColumn					= 512,
		[Description("Mode paysage")]
		Landscape					= 1024,
		[Description("Légende des tris")]
		SortLegend					= 2048,
		[Description("Pas de sigle sur les colonnes")]
		NoColumnTotalizationSigle	= 4096,
		PrimaryHistogramme			= 8192,
		PrimaryCourbe				= 16384,
		PrimaryCamembert			= 32768,
		/// <summary>
		/// Equals 8192 | 16384 | 32768, so testing against it matches any of the three chart flags.
		/// </summary>
		PrimaryGraph				= 57344,

		Brouillon					= 65536,

		/// <summary>
		/// These values go past 16 bits; the enum's int type still holds every bit up to 30.
		/// </summary>
		NoSpecialFirstPage			= 131072,   
		SkipPagesHeader				= 262144,
		[Description("Première ligne masquée")]
		HiddenFirstLine				= 524288,
		[Description("Total général détaillé")]
		GT_DetailedLines			= 1048576,
		[Description("Total général sans libellé")]
		HasSameTotalLines			= 2097152,
		[Description("Noir et blanc")]
		NoirAndBlanc				= 4194304,

		// Ce que l'aperçu permet à l'utilisateur (posé par l'impression d'une liste, 058 BListView.ConstructReport)
		CanChangeFilters			= 8388608,
		IsDragable					= 16777216,
		CanUpdateSort				= 33554432,
		CanAddSortOrAgregat			= 67108864,
		CanIndependentAgregat		= 134217728,
		// Set or cleared by the slips of 077 sydaZo (Bons/): options this engine does not have.
		// They are 0, so setting or clearing them changes nothing.
		ShowCumulativeTotal = 0,
		UseBackColorsOnColumns = 0,
		ViewAlmostFooters = 0,
		ViewAlmostHeaders = 0,
		ViewSubTotalOnHeaderPage = 0,
		ViewableLastLevel = 0,
		TitlesInUppercase = 0,
		GraphsButtons = 0,
		ActionButtons = 0,
		ColumnsFiltering = 0,
		AcceptWebSql = 0,
		NoLevelsSelection = 0,
		HasCalculatedRow = 0,
		HasCalculatedLevel = 0,
		ShowEmptyRowWithoutData = 0,
		UseRestrictionBySelectorSelection = 0,
		ShowPaginationColumn = 0,
		IsPersonnalisableByUserSelector = 0,
		ShowLogoWhenPrinting = 0,
		POption2 = 0,
		// Set or cleared by the editions of 075 EditionsSpec: options this engine does not have either;
		// 0 like the ones above.
		AccepteCount = 0, AccepteDetail = 0, AccepteLevels = 0, AccepteNewPage = 0,
		AccepteSortAndFilter = 0, AccepteTotaux = 0, AddColumnMarginOption = 0, AddLeftCol = 0,
		AddTheoricColumns = 0, Agregat = 0, AlignRight = 0, AllowConstructionStats = 0,
		AllowExport = 0, AllowLevelRedim = 0, AllowNew = 0, AutoLevelTotals = 0,
		CONDENSED = 0, ClearUnusedAgregats = 0, ColsCaptionAlignInCenter = 0, ColumnDescUsingLanguage = 0,
		Crosstable = 0, DetailLevel = 0, DrawGroupNamesAtEveryPage = 0, Duplicate = 0,
		ExportAllowCreate = 0, ExportFormulaDef = 0, Footer = 0, ForceDrillDown = 0,
		FormulaPanel = 0, GroupBy = 0, GroupFooter = 0, GroupHeader = 0,
		Grouping = 0, Header = 0, HideHtmlTableColumnHeaders = 0, HideZeroesCount = 0,
		HorizontalScroll = 0, HtmlBackground = 0, KeepCacheIfPossible = 0, KeepReportEvenIfNoData = 0,
		Levels = 0, LineSubTotal = 0, LinesPage = 0, MergeAdjacentColumns = 0,
		MultiSheet = 0, NO_WATERMARK = 0, NoBlankBeforeLevel0 = 0, NoPageFooterOnLastPage = 0,
		NoRepeatHeadersOnPageBreak = 0, OptimiseSize = 0, PageNumberingRelativeToHeaderAndFooter = 0, ReduceColumnWidth = 0,
		RelativeLevels = 0, RemoveFormatSHTML = 0, RemoveLinePdf = 0, RemoveSepLinePdf = 0,
		RepeatSubTotal = 0, SQLResults = 0, ShadowSubTotal = 0, ShowCounters = 0,
		ShowDetails = 0, ShowNoData = 0, SimpleReport = 0, StarWithPage = 0,
		StretchToFit = 0, TableHasTotal = 0, TableLine = 0, TablePage = 0,
		ThreeBlocs = 0, TreeView = 0, TriDescendant = 0, UnRowPerGroup = 0,
		UseQueryResultAsColumnCache = 0, VisibleOnlyColumns = 0, WithCurrency = 0, WithOutPuceAndIndent = 0,
		WithWeek = 0, WithZ = 0, PageHeaderOnAllPages = 0,
		// Set or cleared by 029 MReportDesigner (chart of the analysis manager, quick-analysis
		// preview): options this engine does not have either; 0 like the ones above.
		ChartPerDimension = 0, ChartPerLevel = 0, RapportEditorTrame = 0, SimpleRenderEnabled = 0,
		EnhancedQualityMode = 0,
		// Set by the commission plan report of 020 cyvaVia (ManageGuelte): details and totals are
		// always shown by this engine; 0 like the ones above.
		DetailsVisibleByDefault = 0, ShowByDefautPandGrandTotal = 0, SwitchablePandGrandTotal = 0
	}

	// -----------------------------------------
	// Enumeration des types de pages auxquelles se rapportent les caractéristiques d'une page d'un rapport
	[Flags]
	public enum ReportPageType
	{
		/// <summary>
		/// Flag values, so one page setting can cover both kinds of page together.
		/// </summary>
		Paire		= 1,
		Garde		= 2
	}

	// -----------------------------------------
	// Enumeration des styles de bordure proposes
	public enum ElementBorderStyle
	{
		[Description("Aucune")]
		None	= 0,
		[Description("Légère")]
		Fine	= 1,
		[Description("Marquée")]
		Fat		= 2,
		[Description("Double")]
		Double	= 3
	}

	// -----------------------------------------
	// Enumeration des positions des totaux dans les élément de rapport
	public enum PositionTotal
	{
		[Description("En haut")]
		Haut		= 0,
		[Description("En bas")]
		Bas			= 1,
		[Description("En haut et en bas")]
		LesDeux		= 2
	}

	// -----------------------------------------
	// Enumeration des transformations de texte
	public enum TextTransformations
	{
		[Description("Aucune")]
		None		= 0,
		[Description("Majuscules")]
		Upper		= 1,
		[Description("Minuscules")]
		Lower		= 2,
		[Description("Capitaliser")]
		Capitalize	= 3,
		[Description("Capitaliser tout")]
		CapitalizeAllWords = 4,
		/// <summary>
		/// Indique à un champs devant être codé en un code barre EAN13
		/// </summary>
		[Description("Code-barres EAN13")]
		EAN13 = 5,
		[Description("Prix d'achat codé")]
		EncodedPrice = 6,
		// Transformation d'une valeur vrai/faux en icone
		[Description("Icônes, si disponibles")]
		Iconize = 7,
		[Description("'Oui' coché, 'Non' caché")]
		IconizeYes = 8,
		[Description("'Non' marqué, 'Oui' caché")]
		IconizeNo = 9,
		[Description("'Oui' coché, 'Non' marqué")]
		IconizeYesNo = 10
	}

	// -----------------------------------------
	// Enumeration des différents types de magasins
	//	La logique item(index) doit rester la même : Normal = 0 et Depot = 1 dans toute l'application 
	//	(en se modelant sur les logique item<énuméré> en BdD sinon Normal = 1 et Depot= 2 )
	public enum TypeMag
	{
		[Description("Normal")]
		Normal			= 0,
		[Description("Dépôt")]
		Depot			= 1,
	}
}
