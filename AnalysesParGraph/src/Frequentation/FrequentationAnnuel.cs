/*
 * Draws a histogram of sale-line counts per year. Compute starts a Traitment whose work handler
 * runs the GetSqlQuery text through SQLDirectReader and fills a year-to-count dictionary. The
 * completion handler reads it back from ContextReturnData, sorts it by year and turns it into the
 * chart series. No default date range applies, so without a filter every year with dated sales is
 * shown.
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
using LoadResources;

namespace AnalysesParGraph.Frequentation
{
	public class FrequentationAnnuel : FilteredStatistique
	{
		private System.ComponentModel.IContainer components;

		public FrequentationAnnuel() :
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

			// Counts non-null ligvte numbers among the joined detail rows, one count per extracted
			// year.
			query.AddSelectField("EXTRACT(year from e.date_vte)", "COUNT(l.no_ligvte)");
			query.FromClause = "detvte AS d LEFT JOIN article AS a ON (a.no_article = d.no_article) LEFT JOIN critmod AS c ON (c.no_critmod = a.no_critmod) LEFT JOIN modele AS m ON (m.no_modele = c.no_modele) LEFT JOIN ligvte AS l ON (d.no_ligvte = l.no_ligvte) LEFT JOIN entvte AS e ON (l.no_entvte = e.no_entvte)";

			frontEndFilterComponent1.FilterQuery(query.Query);

			// The test here is on SQLFilter itself. An empty filter gives just "e.date_vte IS NOT
			// NULL", while a filter F gives "F AND e.date_vte IS NOT NULL".
			query.WhereClause = frontEndFilterComponent1.SQLFilter;
			if (string.IsNullOrEmpty(frontEndFilterComponent1.SQLFilter))
				query.WhereClause = "e.date_vte IS NOT NULL";
			else
				query.WhereClause += " AND e.date_vte IS NOT NULL";

			return query;
		}

		void getResult_TraitmentProc(Traitment Source, ProgressStats Stats)
		{
			SQLDirectReader reader = new SQLDirectReader(SGBDM.ListeConnexions, GetSqlQuery().Query);
			reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(reader_DatasTraitment);
			reader.Execute(Source);
			// Copied after Execute returns, since the row handler leaves the dictionary on the
			// reader.
			Source.ContextReturnData = reader.ContextReturnData;
		}

		void reader_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
		{
			Dictionary<int, decimal> res = new Dictionary<int, decimal>();

			// Rows sharing a year are summed into one entry; counts are read with GetDecimal and
			// stored as decimal.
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
			if (Error == null)
			{
				Dictionary<int, decimal> result = (Dictionary<int, decimal>)Source.ContextReturnData;
				Serie serie = new Serie(LoadResources.LoadPack.Translate("Freq."), "#0.##", TypeGraphSerie.Histogramme);
				List<int> tri = new List<int>();
				foreach (int key in result.Keys)
					tri.Add(key);
				// An ascending sort puts the lowest year first. Labels are the plain year numbers,
				// and values use the "#0.##" format.
				tri.Sort(Comparaison);
				foreach (int key in tri)
					serie.Add(LoadResources.LoadPack.StringFormat("{0}", key), result[key]);

				// EndGraph is in finally so it runs even if clearing or adding the "Freq." series
				// throws.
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
			this.SuspendLayout();
			// 
			// FrequentationAnnuel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "FrequentationAnnuel";
			this.Size = new System.Drawing.Size(1228, 599);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
