/*
 * Charts, per calendar month, a value SQL computes as SDIV of the count of sale lines over the
 * count of distinct sale years. Compute launches a Traitment; its worker handler runs the
 * GetSqlQuery text through a dedicated SQLDirectReader, whose row handler sums values per month
 * into a dictionary returned via ContextReturnData. On success the completion handler orders the
 * months, labels them with abbreviated month names and rebuilds the chart between BeginGraph and
 * EndGraph.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using LoadResources;
using Filters;
using TemplateObjet;
using VReport.Graphs.TypeDonnees;
using RepGestionSQL;
using MelnoBex;
using LienSGBDM;
using DesignProgress;
using VReport.Graphs;
using GraphStat;

namespace AnalysesParGraph.Frequentation
{
	/// <summary>
	/// Description résumée de FrequentationMensuel.
	/// </summary>
	public class FrequentationMensuel : FilteredStatistique
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Releases the designer container only on an explicit dispose, then lets the base class
		/// dispose the control.
		/// </summary>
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

		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne pas modifier
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		public FrequentationMensuel()
		{
			//
			// Requis pour la prise en charge du concepteur Windows Forms
			//
			InitializeComponent();
		}

		/// <summary>
		/// The query runs after BeginExecute returns, so results appear only once
		/// getResult_TraitmentComplete runs.
		/// </summary>
		public override void Compute()
		{			
			base.Compute ();

			Traitment t = new Traitment();
			t.TraitmentProc+=new Traitment.TraitmentEventHandler(getResult_TraitmentProc);
			t.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(getResult_TraitmentComplete);
			t.BeginExecute(FindForm(), new Object[0]);
		}

		public SQLSelectQuery GetSqlQuery()
		{
			SQLSelectQuery query = new SQLSelectQuery(0);
			query.AddSelectField(new string[]{
												 "EXTRACT(month FROM e.date_vte)",
												 "SDIV(COUNT(l.no_ligvte), COUNT(DISTINCT EXTRACT(year from e.date_vte)))"});

			query.FromClause = "detvte AS d LEFT JOIN article AS a ON (a.no_article = d.no_article) LEFT JOIN critmod AS c ON (c.no_critmod = a.no_critmod) LEFT JOIN modele AS m ON (m.no_modele = c.no_modele) LEFT JOIN ligvte AS l ON (d.no_ligvte = l.no_ligvte) LEFT JOIN entvte AS e ON (l.no_entvte = e.no_entvte)";

												 
			// The filter component sees the query before any WHERE clause; a non-empty XML filter
			// makes its SQL text the entire WHERE clause, replacing the default below.
			frontEndFilterComponent1.FilterQuery(query.Query);
			
			if(frontEndFilterComponent1.XMLFilter != "")
			{
				query.WhereClause	= frontEndFilterComponent1.SQLFilter;
			}
			else
			{
				// Default when no filter is set: only the local machine's current year, inserted
				// into the SQL as a literal number.
				query.WhereClause = string.Format("EXTRACT(year FROM e.date_vte) = {0} ", DateTime.Now.Year);
			}
				
			// Added after either branch; sale lines with no matching header through the LEFT JOIN
			// have a null date and are excluded.
			query.WhereClause += " AND e.date_vte IS NOT NULL";
									
			return query;
		}
		private void getResult_TraitmentProc(Traitment Source, ProgressStats Stats)
		{
			//création d'une connexion dédiée
			SQLDirectReader myReader = new SQLDirectReader(SGBDM.ListeConnexions, GetSqlQuery().Query);
			myReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(reader_DatasTraitment);

			myReader.Execute(Source);
			Source.ContextReturnData = myReader.ContextReturnData;
		}

		private void reader_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
		{
			// One entry per month; if a month comes back in several rows their values add up, e.g.
			// (3, 1.2) and (3, 0.8) give 3 → 2.0.
			Dictionary<int, decimal> valeursTemp = new Dictionary<int,decimal>();

			while(SqlDataResult.DataReader.Read())
			{
				// Cancellation is checked on each row while reading.
				Reader.CancelCheck();

				int mois = SqlDataResult.DataReader.GetInt32(0);
				decimal ca = SqlDataResult.DataReader.GetDecimal(1);
				
				if(!valeursTemp.ContainsKey(mois))
					valeursTemp.Add(mois, new decimal(0));
				
				valeursTemp[mois] += ca;
			}

			// Read back by getResult_TraitmentProc and stored on the Traitment for the completion
			// handler.
			Reader.ContextReturnData = valeursTemp;
		}

		private void getResult_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
		{
			// When the worker failed nothing is redrawn.
			if(Error == null)
			{
				Dictionary<int, decimal> valeur = (Dictionary<int,decimal>)Source.ContextReturnData;
				Serie frequentation = new Serie(LoadPack.Translate("Freq."), "#0.##", TypeGraphSerie.Histogramme);

				List<int> tri = new List<int>();
				foreach(int mois in valeur.Keys)
				{
					tri.Add(mois);
				}

				//tri des mois
				tri.Sort(new Comparison<int>(Comparaison));

				//copie dans un liste triée en sortie
				foreach(int mois in tri)
				{
					// Months were sorted ascending above; the fixed year 2000 only serves to build
					// a date, and "MMM" gives the current culture's abbreviated month name, so
					// month 3 becomes the abbreviation for March. A month outside 1 to 12 makes
					// the DateTime constructor throw.
					frequentation.Add(LoadPack.StringFormat("{0}", new DateTime(2000, mois, 1).ToString("MMM")), valeur[mois]);
				}
								
				BeginGraph();
				try
				{
					// Replaces any previous series so only "Freq." remains; EndGraph still runs if
					// this throws.
					Stat.Clear();
					Stat.Add("Freq." , frequentation);
				}
				finally
				{
					EndGraph();
				}
			}
		}

		/// <summary>
		/// Ascending comparison of month numbers for List.Sort.
		/// </summary>
		private int Comparaison(int x, int y)
		{
			return x.CompareTo(y);
		}
	}
}
