/*
 * Builds a chart of net sales per month, averaged over the years the filter covers. Compute starts
 * a background Traitment. Its work handler runs the query from GetSqlQuery through an
 * SQLDirectReader. reader_DatasTraitment folds the rows into a month-to-amount dictionary, which
 * reaches the completion handler through ContextReturnData. The completion handler then sorts the
 * months and replaces the graph's series.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using DesignProgress;

using VReport.Graphs;
using VReport.Graphs.TypeDonnees;

using TemplateObjet;

using LienSGBDM;

using RepGestionSQL;

using LoadResources;


namespace AnalysesParGraph.CA
{
	/// <summary>
	/// Résumé de CAMensuel.
	/// </summary>
	public class CAMensuel : GraphStat.FilteredStatistique
	{
		private System.ComponentModel.IContainer components;
 
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Composants Designer
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		public CAMensuel()
		{
			// 
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();

			
		}

		public override void Compute()
		{
			base.Compute ();

			Traitment getResult = new Traitment();
			getResult.TraitmentProc += new Traitment.TraitmentEventHandler(getResult_TraitmentProc);
			getResult.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(getResult_TraitmentComplete);
			getResult.BeginExecute(FindForm());
		}

		public SQLSelectQuery GetSqlQuery()
		{
			SQLSelectQuery sqlQuery = new SQLSelectQuery(0);
			// The second field passes two values to SDIV: the sum of pvt minus remise, and the
			// number of distinct sale years.
			sqlQuery.AddSelectField("EXTRACT(month FROM e.date_vte)", 
				"SDIV(SUM(d.pvt - d.remise), COUNT(DISTINCT EXTRACT(year from e.date_vte)))");

			sqlQuery.FromClause = "detvte AS d LEFT JOIN article AS a ON (a.no_article = d.no_article) " +
				"LEFT JOIN critmod AS c ON (c.no_critmod = a.no_critmod) " +
				"LEFT JOIN modele AS m ON (m.no_modele = c.no_modele) " +
				"LEFT JOIN ligvte AS l ON (d.no_ligvte = l.no_ligvte) " +
				"LEFT JOIN entvte AS e ON (l.no_entvte = e.no_entvte)" ;

			frontEndFilterComponent1.FilterQuery(sqlQuery.Query);
			// An empty XMLFilter means no user filter, so the query falls back to sales of the
			// current calendar year.
			if(frontEndFilterComponent1.XMLFilter != "")
			{
				sqlQuery.WhereClause = frontEndFilterComponent1.SQLFilter;
				
			}
			else
			{
				sqlQuery.WhereClause = 
					string.Format("EXTRACT(year FROM e.date_vte) = {0} ", 
					DateTime.Now.Year);
			}
			// Rows without a sale date are excluded, because no month can be extracted from them.
			sqlQuery.WhereClause += " AND e.date_vte IS NOT NULL";
			return sqlQuery;
		}

		#region Calcul

		private void getResult_TraitmentProc(Traitment Source,ProgressStats Stats)
		{
			SQLDirectReader sqlReader = new SQLDirectReader(SGBDM.ListeConnexions, GetSqlQuery().Query);
			sqlReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(reader_DatasTraitment);
			sqlReader.Execute(Source);

			// Hands the dictionary built by reader_DatasTraitment to the Traitment, where
			// getResult_TraitmentComplete casts it back.
			Source.ContextReturnData = sqlReader.ContextReturnData;
		}

		private void reader_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
		{
			Dictionary<int,decimal> dic = new Dictionary<int, decimal>();

			while(SqlDataResult.DataReader.Read())
			{
				// Checking on every row lets a cancellation stop the read partway through.
				Reader.CancelCheck();
				int mois = SqlDataResult.DataReader.GetInt32(0);
				decimal ca = SqlDataResult.DataReader.GetDecimal(1);
				

				// Amounts are added rather than assigned, so a month returned on several rows is
				// summed.
				if(!dic.ContainsKey(mois))
					dic.Add(mois, 0);

				dic[mois] += ca;
			}

			Reader.ContextReturnData = dic;
		}


		private void getResult_TraitmentComplete(Traitment Source, System.Exception Error, ref bool ExceptionHandled)
		{
			// When an error occurs nothing is redrawn, and the previous chart stays visible.
			if(Error == null)
			{
				Dictionary<int,decimal> breakdown = (Dictionary<int,decimal>)Source.ContextReturnData;
				Serie ca = new Serie(LoadPack.Translate("C.A"), "#0.00", TypeGraphSerie.Histogramme);
				List<int> keys = new List<int>();

				foreach (int month in breakdown.Keys)
				{
					keys.Add(month);
				}

				// Dictionary key order is not guaranteed, so the months are sorted to run January
				// to December.
				keys.Sort(Comparaison);

				foreach (int month in keys)
				{
					// The year and day only serve to build a date, and only the abbreviated month
					// name is used; a month outside 1–12 would throw.
					ca.Add(LoadPack.StringFormat("{0}", new DateTime(2000, month, 1).ToString("MMM")), breakdown[month]);
				}

				BeginGraph();
				// The finally block makes sure EndGraph still runs if clearing or adding the
				// series throws.
				try
				{
					Stat.Clear();
					Stat.Add("C.A", ca);
				}
				finally
				{
					EndGraph();
				}
			}
		}

		private int Comparaison(int x, int y)
		{
			return x.CompareTo(y);
		}

		#endregion
	}
}
