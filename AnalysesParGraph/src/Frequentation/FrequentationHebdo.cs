/*
 * Draws a histogram of sale-line counts per weekday, averaged over the distinct sale dates of each
 * weekday. Compute starts a Traitment whose work handler runs the GetSqlQuery text through
 * SQLDirectReader and fills a weekday-to-value dictionary. The completion handler reads it from
 * ContextReturnData, sorts the weekdays and replaces the "Freq." series. Without a filter, only
 * the current week is queried.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using DesignProgress;
using VReport.Graphs;
using VReport.Graphs.TypeDonnees;
using GraphStat;
using Filters;
using TemplateObjet;
using RepGestionSQL;
using LienSGBDM;
using System.Globalization;
using LoadResources;

namespace AnalysesParGraph.Frequentation
{
	public class FrequentationHebdo : FilteredStatistique
	{
		private System.ComponentModel.IContainer components;

		public FrequentationHebdo() :
			base()
		{
			//This call is required by the Windows Form Designer.
			InitializeComponent();

		}

		public override void Compute()
		{
			base.Compute();

			Traitment getResult = new Traitment();
			getResult.TraitmentProc += new Traitment.TraitmentEventHandler(getResult_TraitmentProc);
			getResult.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(getResult_TraitmentComplete);
			getResult.BeginExecute(this.FindForm());
		}

		public SQLSelectQuery GetSqlQuery()
		{
			SQLSelectQuery query = new SQLSelectQuery(0);

			// The second column passes the count of ligvte numbers and the count of distinct sale
			// dates to SDIV, grouped under the weekday number.
			query.AddSelectField("EXTRACT(dow from e.date_vte)", "SDIV(COUNT(l.no_ligvte), COUNT(DISTINCT e.date_vte))");
			query.FromClause = "detvte AS d LEFT JOIN article AS a ON (a.no_article = d.no_article) LEFT JOIN critmod AS c ON (c.no_critmod = a.no_critmod) LEFT JOIN modele AS m ON (m.no_modele = c.no_modele) LEFT JOIN ligvte AS l ON (d.no_ligvte = l.no_ligvte) LEFT JOIN entvte AS e ON (l.no_entvte = e.no_entvte)";

			frontEndFilterComponent1.FilterQuery(query.Query);

			// A non-empty XMLFilter selects the SQLFilter instead of the current-week default; the
			// non-null date condition is appended with AND in both cases.
			if (frontEndFilterComponent1.XMLFilter != "")
				query.WhereClause = frontEndFilterComponent1.SQLFilter;
			else
				query.WhereClause = "EXTRACT(week FROM e.date_vte) = EXTRACT(week FROM current_date) ";
			query.WhereClause += " AND e.date_vte IS NOT NULL";

			return query;
		}

		void getResult_TraitmentProc(Traitment Source, ProgressStats Stats)
		{
			SQLDirectReader reader = new SQLDirectReader(SGBDM.ListeConnexions, GetSqlQuery().Query);
			reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(reader_DatasTraitment);
			reader.Execute(Source);
			// The row handler leaves its dictionary on the reader, so it is copied to Source after
			// Execute for the completion handler.
			Source.ContextReturnData = reader.ContextReturnData;
		}

		void reader_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
		{
			Dictionary<int, decimal> res = new Dictionary<int, decimal>();

			// Rows sharing a weekday are summed into one entry, e.g. (1, 3.5) and (1, 2) give 5.5;
			// CancelCheck is called for each row.
			while (SqlDataResult.DataReader.Read())
			{
				Reader.CancelCheck();

				int date = SqlDataResult.DataReader.GetInt32(0);
				decimal val = SqlDataResult.DataReader.GetDecimal(1);

				if (!res.ContainsKey(date))
					res.Add(date, 0);
				res[date] += val;
			}

			Reader.ContextReturnData = res;
		}

		void getResult_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
		{
			// Nothing is drawn when Error is set.
			if (Error == null)
			{
				Dictionary<int, decimal> result = (Dictionary<int, decimal>)Source.ContextReturnData;
				Serie serie = new Serie(LoadResources.LoadPack.Translate("Freq."), "#0.##", TypeGraphSerie.Histogramme);
				List<int> tri = new List<int>();
				foreach (int key in result.Keys)
					tri.Add(key);
				// Keys are sorted ascending, e.g. {6, 1, 0} becomes 0, 1, 6. Each key is cast to
				// DayOfWeek, so 0 is labelled with Sunday's name in the current culture.
				tri.Sort(Comparaison);
				foreach (int key in tri)
					serie.Add(LoadResources.LoadPack.StringFormat("{0}", DateTimeFormatInfo.CurrentInfo.GetDayName((DayOfWeek)key).ToString()), result[key]);

				// EndGraph is in finally so it runs even if clearing or adding the series throws.
				this.BeginGraph();
				try
				{
					Stat.Clear();
					Stat.Add("Freq.", serie);
				}
				finally
				{
					this.EndGraph();
				}
			}
		}

		private int Comparaison(int x, int y)
		{
			return x.CompareTo(y);
		}

		#region Code généré par le Concepteur de composants

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
