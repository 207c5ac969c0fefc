/*
 * Accumulates one day's cash-sheet totals for a store and till. These cover turnover split by sale
 * nature, item counts and discount amounts, plus payments grouped by payment key both day-wide and
 * per debit. AddDebitLine folds one SQL row, read through the column describer's indexes, into the
 * counters. AddReglement adds each payment to the day-wide Reglements and to the matching debit's
 * own Reglements, creating entries on first use. Dictionary keys are raw objects taken from the
 * data, so matching relies on their Equals.
 */
using System.Collections.Generic;
using System;
using InfosReaders;
using VReport;
using RepGestionSQL;
using System.Data.OleDb;
using System.Select.Attribut;
using VReport.Constantes;
using VReport.Formaters;

namespace EditionsSpec.FeuilleJournee
{
	class FeuilleJourneeJourneeData
	{
		/// <summary>
		/// Keyed by debit number; entries are created lazily by AddReglement.
		/// </summary>
		public Dictionary<object,FeuilleJourneeDebitData> Debits = new Dictionary<object,FeuilleJourneeDebitData>();

		/// <summary>
		/// Count and sum of payments for one key, used both day-wide and inside each debit.
		/// </summary>
		public class Reglement
		{
			public int Qty=0;
			public decimal Amount=0;
		}

		public Dictionary<object,Reglement> Reglements = new Dictionary<object,Reglement>();
		/// <summary>
		/// Filled by AddDebitLine with the value of column 2 for rows that sold items.
		/// </summary>
		public Dictionary<object,bool> DebitsAvecAchat = new Dictionary<object,bool>();
		public Dictionary<object,bool> ClientsAvecAchat = new Dictionary<object,bool>();

		public InfosMagasin Magasin;
		public DateTime Date=DateTime.Now;
		public int NoCaisse;
		public string Libelle="";
		public decimal CA_Normal=0;
		public decimal CA_Solde=0;
		public decimal CA_Retour=0;
		public decimal CA_Defectueux=0;
		public decimal CA_Promotion=0;
		public int NbRetours=0;
		public int NbDefectueux=0;
		public int NbVendus=0;
		public decimal FondCaisseInitial=0;
		public decimal RemiseEnBanqueEspece=0;


		/// <summary>
		/// Sum of sale prices on lines whose Critere column is null or DBNull.
		/// </summary>
		public decimal Amount_RFS=0;
		public decimal Amount_Solde=0;
		public decimal Amount_Promo=0;
		public decimal Amount_Remises=0;
		public decimal Amount_Gratuit=0;

		/// <summary>
		/// Ajout d'un réglement (objets devant AVOIR une durée de vie supérieure au rapport)
		/// </summary>
		public void AddReglement(object NoDebit, object NoReglement, decimal Amount)
		{
			// Zero amounts create no entries and do not raise Qty.
			if(Amount==0)
				return;

			if(!Reglements.ContainsKey(NoReglement))
				Reglements.Add(NoReglement, new Reglement());
			Reglement r = Reglements[NoReglement];
			// Two payments of 10 and 5 under the same key give Qty 2 and Amount 15, both here and
			// in the debit.
			r.Qty++;
			r.Amount+=Amount;

			if (!Debits.ContainsKey(NoDebit))
				Debits.Add(NoDebit, new FeuilleJourneeDebitData());

			if (!Debits[NoDebit].Reglements.ContainsKey(NoReglement))
				Debits[NoDebit].Reglements.Add(NoReglement, new Reglement());
			r = Debits[NoDebit].Reglements[NoReglement];
			r.Qty++;
			r.Amount+=Amount;
		}

		public void AddDebitLine(FeuilleJourneeColumnsDescriber ColumnsDescriber, object[] SqlRow)
		{
			decimal prix=0;
			decimal ecart=0;
			decimal rabais=0;
			int qte = 0;

			FeuilleJourneeTypeLigne typeLigne = FeuilleJourneeTypeLigne.Normale;

			// DBNull columns keep the defaults: type Normale and zero for quantity and amounts.
			if (!(SqlRow[ColumnsDescriber.NatureVente.DataIndex] is DBNull))
				typeLigne = (FeuilleJourneeTypeLigne)Convert.ToInt32(SqlRow[ColumnsDescriber.NatureVente.DataIndex]);

			if(!(SqlRow[ColumnsDescriber.Qte.DataIndex] is DBNull))
				qte = Convert.ToInt32(SqlRow[ColumnsDescriber.Qte.DataIndex]);

			if (!(SqlRow[ColumnsDescriber.Ecart.DataIndex] is DBNull))
				ecart = Convert.ToDecimal(SqlRow[ColumnsDescriber.Ecart.DataIndex]);

			if (!(SqlRow[ColumnsDescriber.RemiseCaisse.DataIndex] is DBNull))
				rabais = Convert.ToDecimal(SqlRow[ColumnsDescriber.RemiseCaisse.DataIndex]);

			if (!(SqlRow[ColumnsDescriber.PrixVente.DataIndex] is DBNull))
				prix = Convert.ToDecimal(SqlRow[ColumnsDescriber.PrixVente.DataIndex]);


			// Critere is tested for both null and DBNull, unlike the other columns.
			if(SqlRow[(int)ColumnsDescriber.Critere.DataIndex]==null || SqlRow[(int)ColumnsDescriber.Critere.DataIndex] is DBNull)
				this.Amount_RFS += prix;

			if(rabais!=0)
				Amount_Remises+=rabais;

			object NoClient=null;
			if(!(SqlRow[2] is DBNull))
				NoClient=SqlRow[2];


			int itemCount = 0;

			switch(typeLigne)
			{
				case FeuilleJourneeTypeLigne.Normale:
					// Turnover is net of the till discount: prix 50 with rabais 5 adds 45.
					this.CA_Normal += prix-rabais;
					itemCount+=qte;
					break;
				// Defective lines count against both NbDefectueux and NbRetours and add nothing to
				// itemCount; with qte -1 both counters rise by one.
				case FeuilleJourneeTypeLigne.Defectueux:
					this.CA_Defectueux += prix-rabais;
					this.NbDefectueux -= qte;
					this.NbRetours -= qte;
					break;
				// Free lines add the price gap, not the price, yet still count as sold items.
				case FeuilleJourneeTypeLigne.Gratuit:
					this.Amount_Gratuit+=ecart;
					itemCount+=qte;
					break;
				case FeuilleJourneeTypeLigne.Promotion:
					this.CA_Promotion += prix-rabais;
					this.Amount_Promo+=ecart;
					itemCount+=qte;
					break;
				// Returns add to NbRetours only and are not counted as sold items.
				case FeuilleJourneeTypeLigne.Retour:
					this.CA_Retour += prix-rabais;
					this.NbRetours -= qte;
					break;
				case FeuilleJourneeTypeLigne.Solde:
					this.CA_Solde += prix-rabais;
					this.Amount_Solde+=ecart;
					itemCount+=qte;
					break;
			}

			// The debit (SqlRow[2], l.n_debit) is recorded once, however many lines it holds.
			if(itemCount!=0)
			{
				// Only Normale, Gratuit, Promotion and Solde lines with a nonzero quantity reach
				// here.
				this.NbVendus+= itemCount;

				// Rows whose column 2 is DBNull are skipped, and a repeated value is added only
				// once.
				if(NoClient!=null && !this.DebitsAvecAchat.ContainsKey(NoClient))
					this.DebitsAvecAchat.Add(NoClient,true);
			}
		}
	}
}
