/*
 * Charts, per hour of the day, a value that SQL computes as SDIV of the count of sale lines over
 * the count of distinct sale dates. Compute starts a background Traitment whose worker handler
 * builds the query through GetSqlQuery, reads it with a dedicated SQLDirectReader and folds the
 * rows into an hour-to-value dictionary passed back through ContextReturnData. The completion
 * handler then sorts the hours and replaces the chart's single series, bracketed by BeginGraph and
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
	public class FrequentationHoraire : FilteredStatistique
	{
		private System.ComponentModel.IContainer components;

		public FrequentationHoraire() : base()
		{
			//
			// Requis pour la prise en charge du concepteur Windows Forms
			//
			InitializeComponent();
		}

		/// <summary>
		/// base.Compute runs first; the read is only started by BeginExecute, so the chart is
		/// refreshed when the completion handler fires, not when this method returns.
		/// </summary>
		public override void Compute()
		{
			base.Compute ();

			Traitment t = new Traitment();
			t.TraitmentProc +=new Traitment.TraitmentEventHandler(getResult_TraitmentProc);
			t.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(getResult_TraitmentComplete);
			t.BeginExecute(FindForm(), new Object[0]);
		}

		public SQLSelectQuery GetSqlQuery()
		{
			SQLSelectQuery query = new SQLSelectQuery(0);
			query.AddSelectField(new string[]{
											  "EXTRACT(hour from heure)",
											  "SDIV(COUNT(l.no_ligvte), COUNT(DISTINCT e.date_vte))"});

			query.FromClause = "detvte AS d LEFT JOIN article AS a ON (a.no_article = d.no_article) LEFT JOIN critmod AS c ON (c.no_critmod = a.no_critmod) LEFT JOIN modele AS m ON (m.no_modele = c.no_modele) LEFT JOIN ligvte AS l ON (d.no_ligvte = l.no_ligvte) LEFT JOIN entvte AS e ON (l.no_entvte = e.no_entvte)";

			// The filter component receives the bare query before any WHERE clause is set; when
			// the user has an XML filter, its SQL text becomes the whole WHERE clause.
			frontEndFilterComponent1.FilterQuery(query.Query);

			if(frontEndFilterComponent1.XMLFilter != "")
			{
				query.WhereClause	= frontEndFilterComponent1.SQLFilter;
			}
			else
			{
				// Without a user filter, only sales dated on the server's current_date are
				// counted.
				query.WhereClause = "EXTRACT(hour from heure) >= 0 AND e.date_vte = current_date ";
			}

			// Appended in both branches; rows whose sale header is missing from the LEFT JOIN have
			// a null date and are dropped here.
			query.WhereClause += " AND e.date_vte IS NOT NULL";
									
			
			
			return query;
		}
		#region traitement ProgressWindow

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
			// Rows that repeat an hour are summed: rows (9, 2.5) and (9, 1.5) leave 9 → 4.0.
			Dictionary<int, decimal> valeursTemp = new Dictionary<int,decimal>();

			while(SqlDataResult.DataReader.Read())
			{
				// Checked on every row, before its columns are read.
				Reader.CancelCheck();

				int heure = SqlDataResult.DataReader.GetInt32(0);
				decimal ca = SqlDataResult.DataReader.GetDecimal(1);
				
				if(!valeursTemp.ContainsKey(heure))
					valeursTemp.Add(heure, new decimal(0));
				
				valeursTemp[heure] += ca;
			}

			// Picked up by getResult_TraitmentProc, which copies it onto the Traitment for the
			// completion handler.
			Reader.ContextReturnData = valeursTemp;
		}

		private void getResult_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
		{
			// On error the chart is left as it was and ExceptionHandled is not changed.
			if(Error == null)
			{
				Dictionary<int, decimal> valeur = (Dictionary<int,decimal>)Source.ContextReturnData;
				Serie frequentation = new Serie(LoadPack.Translate("Freq."), "#0.##", TypeGraphSerie.Histogramme);

				List<int> tri = new List<int>();
				foreach(int heure in valeur.Keys)
				{
					tri.Add(heure);
				}

				//tri des heures
				tri.Sort(new Comparison<int>(Comparaison));

				//copie dans un liste triée en sortie
				foreach(int heure in tri)
				{
					// The hours were sorted ascending just above, so keys 14, 9, 11 are plotted as
					// "9 h", "11 h", "14 h".
					frequentation.Add(LoadPack.StringFormat("{0} h", heure), valeur[heure]);
				}
				
				
				BeginGraph();
				try
				{
					// Clearing first leaves exactly one series, keyed "Freq.", after each
					// recompute; the finally makes EndGraph run even if adding fails.
					Stat.Clear();
					Stat.Add("Freq." , frequentation);
				}
				finally
				{
					EndGraph();
				}
			}
		}
		#endregion traitement ProgressWindow

		/// <summary>
		/// Plain ascending order on hour numbers, used as the sort comparison.
		/// </summary>
		private int Comparaison(int x, int y)
		{
			return x.CompareTo(y);
		}

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Nettoyage des ressources utilisées.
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
		#endregion
	}
}
