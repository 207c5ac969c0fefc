/*
 * Draws a histogram of net sales per store, each store labelled by its code and name joined
 * through ADDSTR. Compute starts a Traitment whose work handler runs the GetSqlQuery text through
 * SQLDirectReader and fills a label-to-amount dictionary. The completion handler reads it back
 * from ContextReturnData and replaces the chart series. Without a filter, only today's sales are
 * counted.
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

namespace AnalysesParGraph
{
	public class CATempsReel : FilteredStatistique
	{
		private System.ComponentModel.IContainer components;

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
		#region Code g

		public CATempsReel() :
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

			// Stores come first in the join, but the WHERE conditions on e.date_vte drop any store
			// with no matching sale row.
			query.AddSelectField("ADDSTR(m.code_magasin, '-', m.nom)", "SUM((d.pvt - d.remise))");
			query.FromClause = "magasin AS m LEFT JOIN entvte AS e ON (m.no_magasin = e.no_magasin) LEFT JOIN ligvte AS l ON (l.no_entvte = e.no_entvte) LEFT JOIN detvte AS d ON (d.no_ligvte = l.no_ligvte)";

			frontEndFilterComponent1.FilterQuery(query.Query);

			// When XMLFilter is non-empty, its SQLFilter replaces the today-only default; the
			// non-null date condition is appended in both cases.
			if (frontEndFilterComponent1.XMLFilter != "")
				query.WhereClause = frontEndFilterComponent1.SQLFilter;
			else
				query.WhereClause = "e.date_vte = current_date ";
			query.WhereClause += " AND e.date_vte IS NOT NULL";

			query.AddOrderByField("m.code_magasin");
			return query;
		}

		void getResult_TraitmentProc(Traitment Source, ProgressStats Stats)
		{
			SQLDirectReader reader = new SQLDirectReader(SGBDM.ListeConnexions, GetSqlQuery().Query);
			reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(reader_DatasTraitment);
			reader.Execute(Source);
			// Copied after Execute returns, because the row handler leaves its dictionary on the
			// reader.
			Source.ContextReturnData = reader.ContextReturnData;
		}

		void reader_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
		{
			Dictionary<string, decimal> res = new Dictionary<string, decimal>();

			// Rows with the same store label are summed into one entry, and CancelCheck is called
			// for each row.
			while (SqlDataResult.DataReader.Read())
			{
				Reader.CancelCheck();

				string date = SqlDataResult.DataReader.GetString(0);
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
				Dictionary<string, decimal> result = (Dictionary<string, decimal>)Source.ContextReturnData;
				Serie serie = new Serie(LoadResources.LoadPack.Translate("C.A"), "#0.00", TypeGraphSerie.Histogramme);
				// No sort is done here; series points follow the dictionary's enumeration.
				foreach (KeyValuePair<string, decimal> val in result)
					serie.Add(LoadResources.LoadPack.StringFormat("{0}", val.Key), val.Value);

				// EndGraph is in finally so it runs even if clearing or adding the series throws.
				this.BeginGraph();
				try
				{
					Stat.Clear();
					Stat.Add("C.A", serie);
				}
				finally
				{
					this.EndGraph();
				}
			}
		}

		#endregion
	}
}
