using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

using System.ComponentModel;
using System.Windows.Forms;

using TemplateObjet;
using TemplateObjet.API;
using TemplateObjet.ParamsControl;

using RepGestionSQL;
using RepCommon;
using RepGestionBase;
using EditionsSpec.Utils;

using Filters;

using VReport;
using VReport.ReportDatas;
using VReport.Configuration;
using VReport.Constantes;
using VReport.Formaters;

using LoadResources;

namespace EditionsSpec.Historiques
{
	/// <summary>
	/// Edition des historiques par la date
	/// </summary>
	public class HistoriquePar : EasyVReport
	{
		/// <summary>
		/// Types des lignes disponibles
		/// </summary>
		public enum HistoParts : int
		{
			/// <summary>
			/// Les totaux de ventes
			/// </summary>
			[Description("Ventes")]
			Ventes=0,

			/// <summary>
			/// Les Livraisons
			/// </summary>
			[Description("Livraisons")]
			Livraisons=1,

			/// <summary>
			/// Le stock disponible
			/// </summary>
			[Description("Stock")]
			Stock=2,

			/// <summary>
			/// Les stats de bénéfice
			/// </summary>
			[Description("Rentabilité")]
			Rentabilite=3
		};

		/// <summary>
		/// Ligne dans l'historique
		/// </summary>
		public enum HistoLignes : int
		{
			/// <summary>
			/// Total des ventes totales
			/// </summary>
			[Description("Quantité totale")]
			VentesQteTotale = 2 * 100,
			[Description("Cumul")]
			VentesQteTotaleCumul = 2 * 200 + 1,

			/// <summary>
			/// Total des ventes soldées
			/// </summary>
			[Description("Quantité soldée")]
			VentesQteSoldes = 3 * 200,
			[Description("Cumul")]
			VentesQteSoldesCumul = 4 * 200 + 1,

			/// <summary>
			/// Chiffre d'affaires client net
			/// </summary>
			[Description("CA Net TTC")]
			VentesCANet = 5 * 200 + 2,
			[Description("Cumul")]
			VentesCANetCumul = 6 * 200 + 3,

			/// <summary>
			/// Quantité de ventes totale l'année dernière
			/// </summary>
			[Description("Quantité totale A-1")]
			VentesQteTotaleA1 = 7 * 200,

			/// <summary>
			/// Différence quantité vendue du même type année-1
			/// </summary>
			[Description("%var. Qté. totale A-1")]
			VentesVarQteTotaleA1 = 8 * 200 + 4,
			[Description("Cumul")]
			VentesVarQteTotaleA1Cumul = 9 * 200 + 5,

			/// <summary>
			/// Différence quantité vendue du même type année-1
			/// </summary>
			[Description("%var. CA Net A-1")]
			VentesVarCATotaleA1 = 10 * 200 + 4,
			[Description("Cumul")]
			VentesVarCATotaleA1Cumul = 11 * 200 + 5,




			/// <summary>
			/// Quantité totale livrée
			/// </summary>
			[Description("Quantité")]
			LivQte = 12 * 200,
			[Description("Cumul")]
			LivQteCumul = 13 * 200 + 1,

			/// <summary>
			/// PA total des livraisons
			/// </summary>
			[Description("PAHT")]
			LivPA = 14 * 200 + 2,
			[Description("Cumul")]
			LivPACumul = 15 * 200 + 3,

			/// <summary>
			/// PV total des livraisons
			/// </summary>
			[Description("PVTTC")]
			LivPV = 16 * 200 + 2,
			[Description("Cumul")]
			LivPVCumul = 17 * 200 + 3,

			/// <summary>
			/// Différence de quantité livrée année-1
			/// </summary>
			[Description("%var. Qté.")]
			LivVarA1Qte = 18 * 200 + 4,
			[Description("Cumul")]
			LivVarA1QteCumul = 19 * 200 + 5,




			/// <summary>
			/// Quantité en stock
			/// </summary>
			[Description("Quantité")]
			StockQte = 20 * 200,

			/// <summary>
			/// PAHT en stock
			/// </summary>
			[Description("PAHT")]
			StockPA = 22 * 200 + 2,

			/// <summary>
			/// PVTTC en stock
			/// </summary>
			[Description("PVTTC")]
			StockPV = 24 * 200 + 2,

			/// <summary>
			/// Marge mémorisée en stock
			/// </summary>
			[Description("Marge théorique")]
			StockMarge = 26 * 200 + 2,

			/// <summary>
			/// Différence de stock année-1
			/// </summary>
			[Description("%var. Qté.")]
			StockVarQte = 28 * 200 + 4,

			/// <summary>
			/// Différence de stock année-1
			/// </summary>
			[Description("%var. PAHT.")]
			StockVarPA = 30 * 200 + 4,





			/// <summary>
			/// Marge mémorisée en stock
			/// </summary>
			[Description("Marge réelle")]
			RentMargeReelle = 32 * 200 + 2,
			[Description("Cumul")]
			RentMargeReelleCumul = 34 * 200 + 3,

			/// <summary>
			/// % Marge mémorisée en stock
			/// </summary>
			[Description("% Marge réelle")]
			RentPMargeReelle = 36 * 200 + 4,
			[Description("Cumul")]
			RentPMargeReelleCumul = 38 * 200 + 5,

			/// <summary>
			/// Marge mémorisée en stock
			/// </summary>
			[Description("% Marge théorique")]
			RentPMargeBrut = 40 * 200 + 4,
			[Description("Cumul")]
			RentPMargeBrutCumul = 42 * 200 + 5,

			/// <summary>
			/// Taux des remises l'année dernière
			/// </summary>
			[Description("%var. Remises")]
			RentVarA1Remises = 44 * 200 + 4,

			/// <summary>
			/// Différence de marge année-1
			/// </summary>
			[Description("%var. Marge réelle")]
			RentVarA1MargeReelle = 46 * 200 + 4,
			[Description("Cumul")]
			RentVarA1MargeReelleCumul = 48 * 200 + 5,
		};





		/// <summary>
		/// Classe interne de calcul par date
		/// </summary>
		private class HistoCalculParDate
		{
			/// <summary>
			/// Totaux
			/// </summary>
			private decimal[] Values;

			/// <summary>
			/// Totaux cumulés
			/// </summary>
			private decimal[] Cumuls;

			/// <summary>
			/// Calcul de pourcentage
			/// </summary>
			/// <param name="a"></param>
			/// <param name="b"></param>
			/// <returns></returns>
			public static HistoCalculParDate operator %(HistoCalculParDate a, HistoCalculParDate b)
			{
				HistoCalculParDate ret = new HistoCalculParDate(a.Values.Length);
				for (int i = 0; i < a.Values.Length; i++)
				{
					// This is a relative change (a - b) / b. A zero base leaves the cell at 0
					// instead of dividing by zero. For example, a = 120 and b = 100 gives 0.2.
					if (b.Values[i] != 0)
						ret.Values[i] = (a.Values[i] - b.Values[i]) / b.Values[i];
					// The cumulative change is computed from the running totals, not from the
					// monthly changes, and it gets its own zero check.
					if (b.Cumuls[i] != 0)
						ret.Cumuls[i] = (a.Cumuls[i] - b.Cumuls[i]) / b.Cumuls[i];
				}
				return ret;
			}

			public static HistoCalculParDate operator /(HistoCalculParDate a, HistoCalculParDate b)
			{
				HistoCalculParDate ret = new HistoCalculParDate(a.Values.Length);
				for (int i = 0; i < a.Values.Length; i++)
				{
					// A zero divisor leaves the cell at 0, so a ratio is 0 for months with no net
					// or gross revenue.
					if (b.Values[i] != 0)
						ret.Values[i] = (a.Values[i] / b.Values[i]);
					if (b.Cumuls[i] != 0)
						ret.Cumuls[i] = (a.Cumuls[i] / b.Cumuls[i]);
				}
				return ret;
			}

			/// <summary>
			/// No division is done here, so no check is needed. The result keeps both the values
			/// and the running totals of a minus b, which lets derived margins still be shown as
			/// Cumul lines.
			/// </summary>
			public static HistoCalculParDate operator -(HistoCalculParDate a, HistoCalculParDate b)
			{
				HistoCalculParDate ret = new HistoCalculParDate(a.Values.Length);
				for (int i = 0; i < a.Values.Length; i++)
					ret.Values[i] = a.Values[i] - b.Values[i];
				for (int i = 0; i < a.Values.Length; i++)
					ret.Cumuls[i] = a.Cumuls[i] - b.Cumuls[i];
				return ret;
			}

			/// <summary>
			/// Ajout d'une valeur au calcul
			/// </summary>
			/// <param name="Parent"></param>
			/// <param name="Date"></param>
			/// <param name="Value"></param>
			public void Add(HistoriquePar Parent, DateTime Date, decimal Value)
			{
				// A negative index means the month is not one of the report columns, and the value
				// is dropped.
				int index = Parent.GetColumnIndexForDate(Date);
				if (index < 0)
					return;	// Date non concernée par le calcul
				// Ajout de la valeur à la case
				Values[index] += Value;
				// Ajout dans les cumuls
				for (int i = index; i < Cumuls.Length; i++)
					Cumuls[i] += Value;
			}

			/// <summary>
			/// Génération des données
			/// </summary>
			/// <param name="Ref"></param>
			/// <param name="Parts"></param>
			/// <param name="Ligne"></param>
			/// <returns></returns>
			public object[] GenerateDataSet(object Ref, HistoParts Parts, HistoLignes Ligne)
			{
				// Three leading cells hold the reference, the section and the line type, followed
				// by one cell per month column.
				object[] ret = new object[3 + Values.Length];
				int index = 0;
				ret[index++] = Ref;
				ret[index++] = (int)Parts;
				ret[index++] = (int)Ligne;
				// An odd enum value selects the running totals and an even one the monthly values,
				// so every Cumul line must keep bit 0 set and every plain line must keep it clear.
				// For example VentesQteTotaleCumul = 401 is odd, VentesQteTotale = 200 is even.
				if (((int)Ligne & 1) == 1)
				{
					for (int i = 0; i < Cumuls.Length; i++)
						ret[index++] = Cumuls[i];
				}
				else
				{
					for (int i = 0; i < Values.Length; i++)
						ret[index++] = Values[i];
				}
				return ret;
			}

			/// <summary>
			/// Constructeur suivant le parent
			/// </summary>
			/// <param name="Parent"></param>
			public HistoCalculParDate(HistoriquePar Parent)
				: this(Parent.NbMonths)
			{
			}

			/// <summary>
			/// Both arrays have the same length, one cell per month column. The operators depend on
			/// this when they index b and ret with a's length.
			/// </summary>
			private HistoCalculParDate(int nb)
			{
				Values = new decimal[nb];
				Cumuls = new decimal[nb];
			}
		};

		/// <summary>
		/// Classe interne de calcul au sein d'une case
		/// </summary>
		private class HistoDetail
		{
			/// <summary>
			/// Total des ventes sur la case
			/// </summary>
			public HistoCalculParDate VteQteTotale;

			/// <summary>
			/// Total des ventes soldées
			/// </summary>
			public HistoCalculParDate VteQteSolde;

			/// <summary>
			/// Chiffre d'affaires net des ventes
			/// </summary>
			public HistoCalculParDate VteCAnet;

			/// <summary>
			/// Chiffre d'affaires brut des ventes
			/// </summary>
			public HistoCalculParDate VteCAbrut;

			/// <summary>
			/// PA des ventes
			/// </summary>
			public HistoCalculParDate VtePA;

			/// <summary>
			/// Marge réelle sur la case
			/// </summary>
			public HistoCalculParDate MargeNet { get { return VteCAnet - VtePA; } }

			/// <summary>
			/// Marge théorique sur la case
			/// </summary>
			public HistoCalculParDate MargeBrut { get { return VteCAbrut - VtePA; } }

			/// <summary>
			/// Remises appliquées
			/// </summary>
			public HistoCalculParDate Remises { get { return VteCAbrut - VteCAnet; } }

			/// <summary>
			/// Quantité livrée
			/// </summary>
			public HistoCalculParDate LivQte;

			/// <summary>
			/// PA de livraison
			/// </summary>
			public HistoCalculParDate LivPA;

			/// <summary>
			/// PV de livraison
			/// </summary>
			public HistoCalculParDate LivPV;

			/// <summary>
			/// Quantité en stock
			/// </summary>
			public HistoCalculParDate StockQte;

			/// <summary>
			/// PA du stock
			/// </summary>
			public HistoCalculParDate StockPA;

			/// <summary>
			/// PV du stock
			/// </summary>
			public HistoCalculParDate StockPV;

			/// <summary>
			/// Constructeur
			/// </summary>
			/// <param name="Parent"></param>
			public HistoDetail(HistoriquePar Parent)
			{
				VteQteTotale = new HistoCalculParDate(Parent);
				VteQteSolde = new HistoCalculParDate(Parent);
				VteCAnet = new HistoCalculParDate(Parent);
				VteCAbrut = new HistoCalculParDate(Parent);
				VtePA = new HistoCalculParDate(Parent);
				
				LivQte = new HistoCalculParDate(Parent);
				LivPA = new HistoCalculParDate(Parent);
				LivPV = new HistoCalculParDate(Parent);
				
				StockQte = new HistoCalculParDate(Parent);
				StockPA = new HistoCalculParDate(Parent);
				StockPV = new HistoCalculParDate(Parent);
			}

			/// <summary>
			/// Ajout d'une valeur de ventes
			/// </summary>
			/// <param name="Parent"></param>
			/// <param name="Date"></param>
			/// <param name="QteVte"></param>
			/// <param name="CAnet"></param>
			/// <param name="QteSolde"></param>
			public void Add(HistoriquePar Parent, DateTime Date, int QteVte, int QteSolde, int QteLiv, int QteStock,
				decimal CAnet, decimal LivPA, decimal LivPV, decimal StockPA, decimal StockPV, decimal CAbrut, decimal VtePA)
			{
				VteQteTotale.Add(Parent, Date, Convert.ToDecimal(QteVte));
				VteQteSolde.Add(Parent, Date, Convert.ToDecimal(QteSolde));
				VteCAnet.Add(Parent, Date, CAnet);
				VteCAbrut.Add(Parent, Date, CAbrut);
				this.VtePA.Add(Parent, Date, VtePA);
				LivQte.Add(Parent, Date, Convert.ToDecimal(QteLiv));
				this.LivPA.Add(Parent, Date, Convert.ToDecimal(LivPA));
				this.LivPV.Add(Parent, Date, Convert.ToDecimal(LivPV));
				StockQte.Add(Parent, Date, Convert.ToDecimal(QteStock));
				this.StockPA.Add(Parent, Date, Convert.ToDecimal(StockPA));
				this.StockPV.Add(Parent, Date, Convert.ToDecimal(StockPV));
			}
		};

		/// <summary>
		/// Classe interne de calcul
		/// </summary>
		private class HistoCalculs
		{
			/// <summary>
			/// Données de cette année
			/// </summary>
			public readonly HistoDetail Annee0;

			/// <summary>
			/// Comparaison par rapport à l'an dernier
			/// </summary>
			public readonly HistoDetail Annee1;

			/// <summary>
			/// Ajout d'une valeur de ventes
			/// </summary>
			/// <param name="Parent"></param>
			/// <param name="Date"></param>
			/// <param name="QteVte"></param>
			/// <param name="CAnet"></param>
			/// <param name="QteSolde"></param>
			public void Add(HistoriquePar Parent, DateTime Date, int QteVte, int QteSolde, int QteLiv, int QteStock,
				decimal CAnet, decimal LivPA, decimal LivPV, decimal StockPA, decimal StockPV, decimal CAbrut, decimal VtePA)
			{
				HistoDetail Annee;
				// Dates later than one year before DateRef count as the current period and all
				// others as the previous year. With DateRef at 31 March, 31 March of the previous
				// year goes to Annee1 and 1 April of the previous year goes to Annee0.
				if (Date > Parent.DateRef.AddYears(-1))
					Annee = Annee0;
				else
					Annee = Annee1;

				Annee.Add(Parent, Date, QteVte, QteSolde, QteLiv, QteStock, CAnet, LivPA, LivPV, StockPA, StockPV, CAbrut, VtePA);
			}

			/// <summary>
			/// Constructeur
			/// </summary>
			/// <param name="HistoParent"></param>
			public HistoCalculs(HistoriquePar HistoParent)
			{
				Annee0 = new HistoDetail(HistoParent);
				Annee1 = new HistoDetail(HistoParent);
			}
		};

		/// <summary>
		/// Librarie de filtres appliqués
		/// </summary>
		public Filters.FilterComponent Filter;

		/// <summary>
		/// Constructeur
		/// </summary>
		public HistoriquePar(ParamsValues UserParams)
			: this(UserParams, DateTime.Now, HistoriqueParChoix.RFS, 12)
		{
		}

		/// <summary>
		/// Nombre de mois dans l'historique
		/// </summary>
		public int NbMonths = 12;

		/// <summary>
		/// Page de référence utilisée dans le calcul
		/// </summary>
		public HistoriqueParChoix ChoixRef = HistoriqueParChoix.RFS;

		/// <summary>
		/// Date de référence de l'historique
		/// </summary>
		private DateTime _DateRef = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddMonths(1).AddDays(-1);

		/// <summary>
		/// Plage de mois contenue dans l'historique
		/// </summary>
		protected readonly int[] _MonthMap = new int[12];

		/// <summary>
		/// Date de référence de l'historique
		/// </summary>
		public DateTime DateRef
		{
			get
			{
				return _DateRef;
			}
			set
			{
				// On met le dernier jour du mois
				_DateRef = new DateTime(value.Year, value.Month, 1).AddMonths(1).AddDays(-1); ;
			}
		}

		/// <summary>
		/// Constructeur
		/// </summary>
		public HistoriquePar(ParamsValues UserParams, DateTime DateReferente, HistoriqueParChoix ReferencePage, int NbMonths)
			: base(UserParams)
		{
			SetName(LoadPack.Translate("Historiques généraux"));
			this.NbMonths = NbMonths;
			this.ChoixRef = ReferencePage;
			this.DateRef = DateReferente;
		}

		/// <summary>
		/// Texte de libellé pour l'éditeur
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return LoadPack.Translate("Planche contact");
		}

		/// <summary>
		/// Formatage par défaut du formateur
		/// </summary>
		/// <returns></returns>
		public override VReportFormater CreateDefaultFormater()
		{
			return new EditionsSpec.EditionsPhotos.HistoriqueParFormater();
		}

		/// <summary>
		/// Création de la requête de sélection du filtre de l'historique pour la création
		/// des important des pages.
		/// </summary>
		/// <returns></returns>
		public static string GetQueryForFilter()
		{
			return "FROM historique";
		}

		/// <summary>
		/// Retourne l'index de colonne suivant le mois de la date passée en entrée
		/// </summary>
		/// <param name="Date"></param>
		/// <returns></returns>
		internal int GetColumnIndexForDate(DateTime Date)
		{
			// Only the month is used, never the year, so a date from the previous year lands in
			// the same column as the same month of the current year. HistoCalculs.Add decides
			// which year's detail it goes into.
			return _MonthMap[Date.Month - 1];
		}

		/// <summary>
		/// Génération du rapport dans la requête
		/// </summary>
		/// <param name="BuildTraitment"></param>
		/// <param name="SqlPool"></param>
		/// <param name="RenderCulture"></param>
		/// <returns></returns>
		protected override SQLQuery[] ConstructReport(ProgressTraitment BuildTraitment, ISqlConnectionsPool SqlPool, CultureInfo RenderCulture)
		{
			// On veut des lignes et pas de pages
			Options &= ~ReportOptions.TablePage;
			// Table and page layouts are turned off so the report is drawn as a crosstable of
			// lines against month columns.
			Options &= ~ReportOptions.LinesPage;
			Options &= ~ReportOptions.TableLine;

			// Options supplémentaires
			Options |= ReportOptions.Crosstable | ReportOptions.TableHasTotal;

			// The title uses the month and year of the reference date.
			SetName(LoadPack.StringLangFormat(RenderCulture, "Historiques généraux pour {0}", FormatString.Style(_DateRef.ToString("Y"))));

			// Pas d'entête personnalisé
			RefTitle[RenderCulture] = "-";

			// Filtres appliqués
			if (Filter != null)
				TextualShowedFilters.AddRange(Filter.GetTextualFilters(BuildTraitment, RenderCulture));

			StringBuilder sb = new StringBuilder();

			// Choix effectué en référence
			ChoixHistoriqueParAttribute choix = (ChoixHistoriqueParAttribute)
				EnumDescription.ReturnAttribute(typeof(ChoixHistoriqueParAttribute), ChoixRef);

			// Dernière année
			sb.Append("SELECT ");
			sb.Append(choix.SqlField);
			sb.Append(", h.date, h.qt_vte, h.qt_vts, h.qt_liv, h.qt_st, h.v_pv_r, ");
			sb.Append("h.r_pa, h.r_pv, h.s_pa, h.s_pv, h.v_pv_t, h.v_pa");
			// Two date ranges are loaded: the NbMonths months ending at DateRef, and the same
			// months one year earlier. These are needed for the A-1 comparison lines. The start
			// date is the day after the last day of the month NbMonths back.
			sb.AppendFormat(" FROM historique AS h LEFT JOIN sous_famille AS rfs ON (rfs.no_sous_famille = h.no_sous_famille) LEFT JOIN famille AS f ON (f.no_famille = rfs.no_famille) WHERE ((h.date BETWEEN '{0}' AND '{1}') OR (h.date BETWEEN '{2}' AND '{3}'))", StringSQL.FormatSQLDate(_DateRef.AddMonths(-NbMonths).AddDays(1)), StringSQL.FormatSQLDate(_DateRef), StringSQL.FormatSQLDate(_DateRef.AddMonths(-NbMonths).AddDays(1).AddYears(-1)), StringSQL.FormatSQLDate(_DateRef.AddYears(-1)));
			if (Filter != null)
			{
				Filter.FilterQuery("FROM historique AS h");
				// The filter clause is added with AND after the date condition, which is already
				// enclosed in parentheses.
				if (Filter.SQLFilter != "")
				{
					sb.Append(" AND ");
					sb.Append(Filter.SQLFilter);
				}
			}

			// Tri suivant le choix de l'utilisateur
			sb.Append(" ORDER BY ");
			// Rows must be sorted by the grouping field, because EasyReadDatas starts a new group
			// each time that value changes. Without this sort, one group would be split into
			// several report rows.
			sb.Append(choix.SqlField);

			int Indice = 0;

			LevelParameter Level = EasyCreateLevel(RenderCulture, choix.UID, choix.LibUID);
			Level.TextTransformation = TextTransformations.Capitalize;
			Level.BreakPage = true;
			// The data index order (reference, section, line) follows the first three cells built
			// by HistoCalculParDate.GenerateDataSet.
			Level.DataIndex = Indice++;
			LevelsDesc.Add(Level);

			// Section
			Level = new LevelParameter(RenderCulture, Indice, "{PARTS}", LoadPack.Translate("Section"), LoadPack.Translate("Section"), "", ElementFieldType.Reference);
			Level.DataIndex = Indice++;
			Level.GetLibelle += new ElementParameter.GetLibelleHandler(GetPartsCb);
			LevelsDesc.Add(Level);

			// Type de ligne
			Level = new LevelParameter(RenderCulture, Indice, "{LIGNES}", LoadPack.Translate("Détails"), LoadPack.Translate("Détails"), "", ElementFieldType.Reference);
			Level.DataIndex = Indice++;
			Level.GetLibelle += new ElementParameter.GetLibelleHandler(GetLigneCb);
			LevelsDesc.Add(Level);

			// Colonnes
			int Count = 0;
			int i;
			// Every month starts at -1 so months outside the NbMonths window are ignored by Add.
			// The map has only 12 slots, so NbMonths above 12 would make later months overwrite
			// earlier ones.
			for (i = 0; i < 12; i++)
				_MonthMap[i] = -1;
			// Columns run from the oldest month to DateRef. For example, with NbMonths = 12 and
			// DateRef in March, column 0 is April and column 11 is March.
			for (i = NbMonths - 1; i >= 0; i--)
			{
				// Indiquer les index des mois
				_MonthMap[_DateRef.AddMonths(-i).Month - 1] = Count;
				ColumnParameter Column = new ColumnParameter(RenderCulture, Count++, "{MONTH " + i + "}",
					FormatString.Style(_DateRef.AddMonths(-i).ToString("MMM", RenderCulture)),
					FormatString.Style(_DateRef.AddMonths(-i).ToString("MMM", RenderCulture)),
					"", ElementFieldType.Quantity, VReportAgregatMode.Sum);
				// Les colonnes pour les pourcentages
				Column.CreateNoFormulaColumns(ElementFieldType.Percentage, VReportAgregatMode.Sum);
				ColumnsDesc.Add(Column);
			}

			
			// On retourne la requête
			return new SQLQuery[] { new SQLQuery(0, sb.ToString()) };
		}

		/// <summary>
		/// Lit les données de la requête dans le fichier rapport
		/// </summary>
		/// <param name="Reader"></param>
		/// <param name="DataSet"></param>
		/// <param name="SqlDataResult"></param>
		protected override void EasyReadDatas(SQLDirectReader Reader, DataSet DataSet, SQLReaderResult SqlDataResult)
		{
			HistoCalculs Calculs = null;
			// Référence en cours
			object RefCourante = null;
			while (SqlDataResult.DataReader.Read())
			{
				Reader.CancelCheck();

				// A change of reference closes the previous group. Its lines are written before
				// the accumulators are reset.
				if (!SqlDataResult.DataReader.GetValue(0).Equals(RefCourante))
				{
					// Début d'une nouvelle ligne, génération des données de la ligne
					// précédente
					if(Calculs != null)
						GenerateDataSet(DataSet, RefCourante, Calculs);

					RefCourante = SqlDataResult.DataReader.GetValue(0);
					Calculs = new HistoCalculs(this);
				}

				// The column order must match the SELECT list. The reader takes ints for the
				// quantities and decimals for the amounts, so the database types of these columns
				// have to match.
				Calculs.Add(this, SqlDataResult.DataReader.GetDateTime(1), SqlDataResult.DataReader.GetInt32(2), SqlDataResult.DataReader.GetInt32(3), SqlDataResult.DataReader.GetInt32(4), SqlDataResult.DataReader.GetInt32(5), SqlDataResult.DataReader.GetDecimal(6), SqlDataResult.DataReader.GetDecimal(7), SqlDataResult.DataReader.GetDecimal(8), SqlDataResult.DataReader.GetDecimal(9), SqlDataResult.DataReader.GetDecimal(10), SqlDataResult.DataReader.GetDecimal(11), SqlDataResult.DataReader.GetDecimal(12));
			}

			// Dernière ligne
			if(Calculs != null)
				GenerateDataSet(DataSet, RefCourante, Calculs);
		}

		private void GenerateDataSet(DataSet DataSet, object Ref, HistoCalculs Calculs)
		{
			// Ventes : quantité totale
			DataSet.AddData(Calculs.Annee0.VteQteTotale.GenerateDataSet(Ref, HistoParts.Ventes, HistoLignes.VentesQteTotale));
			DataSet.AddData(Calculs.Annee0.VteQteTotale.GenerateDataSet(Ref, HistoParts.Ventes, HistoLignes.VentesQteTotaleCumul));
			// Quantité soldée
			DataSet.AddData(Calculs.Annee0.VteQteSolde.GenerateDataSet(Ref, HistoParts.Ventes, HistoLignes.VentesQteSoldes));
			DataSet.AddData(Calculs.Annee0.VteQteSolde.GenerateDataSet(Ref, HistoParts.Ventes, HistoLignes.VentesQteSoldesCumul));
			// CA Net
			DataSet.AddData(Calculs.Annee0.VteCAnet.GenerateDataSet(Ref, HistoParts.Ventes, HistoLignes.VentesCANet));
			DataSet.AddData(Calculs.Annee0.VteCAnet.GenerateDataSet(Ref, HistoParts.Ventes, HistoLignes.VentesCANetCumul));

			// L'année n-1
			DataSet.AddData(Calculs.Annee1.VteQteTotale.GenerateDataSet(Ref, HistoParts.Ventes, HistoLignes.VentesQteTotaleA1));
			DataSet.AddData((Calculs.Annee0.VteQteTotale % Calculs.Annee1.VteQteTotale).GenerateDataSet(Ref, HistoParts.Ventes, HistoLignes.VentesVarQteTotaleA1));
			DataSet.AddData((Calculs.Annee0.VteQteTotale % Calculs.Annee1.VteQteTotale).GenerateDataSet(Ref, HistoParts.Ventes, HistoLignes.VentesVarQteTotaleA1Cumul));
			DataSet.AddData((Calculs.Annee0.VteCAnet % Calculs.Annee1.VteCAnet).GenerateDataSet(Ref, HistoParts.Ventes, HistoLignes.VentesVarCATotaleA1));
			DataSet.AddData((Calculs.Annee0.VteCAnet % Calculs.Annee1.VteCAnet).GenerateDataSet(Ref, HistoParts.Ventes, HistoLignes.VentesVarCATotaleA1Cumul));

			// Livraisons
			DataSet.AddData(Calculs.Annee0.LivQte.GenerateDataSet(Ref, HistoParts.Livraisons, HistoLignes.LivQte));
			DataSet.AddData(Calculs.Annee0.LivQte.GenerateDataSet(Ref, HistoParts.Livraisons, HistoLignes.LivQteCumul));
			DataSet.AddData(Calculs.Annee0.LivPA.GenerateDataSet(Ref, HistoParts.Livraisons, HistoLignes.LivPA));
			DataSet.AddData(Calculs.Annee0.LivPA.GenerateDataSet(Ref, HistoParts.Livraisons, HistoLignes.LivPACumul));
			DataSet.AddData(Calculs.Annee0.LivPV.GenerateDataSet(Ref, HistoParts.Livraisons, HistoLignes.LivPV));
			DataSet.AddData(Calculs.Annee0.LivPV.GenerateDataSet(Ref, HistoParts.Livraisons, HistoLignes.LivPVCumul));

			// Année n-1
			DataSet.AddData((Calculs.Annee0.LivQte % Calculs.Annee1.LivQte).GenerateDataSet(Ref, HistoParts.Livraisons, HistoLignes.LivVarA1Qte));
			DataSet.AddData((Calculs.Annee0.LivQte % Calculs.Annee1.LivQte).GenerateDataSet(Ref, HistoParts.Livraisons, HistoLignes.LivVarA1QteCumul));

			// Stock
			DataSet.AddData(Calculs.Annee0.StockQte.GenerateDataSet(Ref, HistoParts.Stock, HistoLignes.StockQte));
			DataSet.AddData(Calculs.Annee0.StockPA.GenerateDataSet(Ref, HistoParts.Stock, HistoLignes.StockPA));
			DataSet.AddData(Calculs.Annee0.StockPV.GenerateDataSet(Ref, HistoParts.Stock, HistoLignes.StockPV));
			// This is the theoretical stock margin: the sale value of the stock minus its purchase
			// value.
			DataSet.AddData((Calculs.Annee0.StockPV - Calculs.Annee0.StockPA).GenerateDataSet(Ref, HistoParts.Stock, HistoLignes.StockMarge));

			// Année n-1
			DataSet.AddData((Calculs.Annee0.StockQte % Calculs.Annee1.StockQte).GenerateDataSet(Ref, HistoParts.Stock, HistoLignes.StockVarQte));
			DataSet.AddData((Calculs.Annee0.StockPA % Calculs.Annee1.StockPA).GenerateDataSet(Ref, HistoParts.Stock, HistoLignes.StockVarPA));


			// Rentabilité

			// Marge
			DataSet.AddData(Calculs.Annee0.MargeNet.GenerateDataSet(Ref, HistoParts.Rentabilite, HistoLignes.RentMargeReelle));
			DataSet.AddData(Calculs.Annee0.MargeNet.GenerateDataSet(Ref, HistoParts.Rentabilite, HistoLignes.RentMargeReelleCumul));
			// This is the real margin ratio: net margin divided by net revenue. It is 0 for months
			// with no net revenue.
			DataSet.AddData((Calculs.Annee0.MargeNet / Calculs.Annee0.VteCAnet).GenerateDataSet(Ref, HistoParts.Rentabilite, HistoLignes.RentPMargeReelle));
			DataSet.AddData((Calculs.Annee0.MargeNet / Calculs.Annee0.VteCAnet).GenerateDataSet(Ref, HistoParts.Rentabilite, HistoLignes.RentPMargeReelleCumul));
			DataSet.AddData((Calculs.Annee0.MargeBrut / Calculs.Annee0.VteCAbrut).GenerateDataSet(Ref, HistoParts.Rentabilite, HistoLignes.RentPMargeBrut));
			DataSet.AddData((Calculs.Annee0.MargeBrut / Calculs.Annee0.VteCAbrut).GenerateDataSet(Ref, HistoParts.Rentabilite, HistoLignes.RentPMargeBrutCumul));

			// Année n-1
			HistoCalculParDate RemisesA0 = Calculs.Annee0.Remises / Calculs.Annee0.VteCAbrut;
			HistoCalculParDate RemisesA1 = Calculs.Annee1.Remises / Calculs.Annee1.VteCAbrut;
			DataSet.AddData((RemisesA0 % RemisesA1).GenerateDataSet(Ref, HistoParts.Rentabilite, HistoLignes.RentVarA1Remises));
			DataSet.AddData((Calculs.Annee0.MargeNet % Calculs.Annee1.MargeNet).GenerateDataSet(Ref, HistoParts.Rentabilite, HistoLignes.RentVarA1MargeReelle));
			DataSet.AddData((Calculs.Annee0.MargeNet % Calculs.Annee1.MargeNet).GenerateDataSet(Ref, HistoParts.Rentabilite, HistoLignes.RentVarA1MargeReelleCumul));
		}

		private static void GetPartsCb(ElementParameter Source, object Data, ref ElementParameter.ElementLib Libelle)
		{
			// The section number stored in the data cell is turned back into its enum value to
			// show its description.
			Libelle = new ElementParameter.ElementLib(System.Convert.ToInt32(Data), EnumDescription.ReturnDescription((HistoParts)Data));
		}

		private static void GetLigneCb(ElementParameter Source, object Data, ref ElementParameter.ElementLib Libelle)
		{
			// The line type stored in the data cell is turned back into its HistoLignes value to
			// show its description.
			Libelle = new ElementParameter.ElementLib(System.Convert.ToInt32(Data), EnumDescription.ReturnDescription((HistoLignes)Data));
		}
	}
}
