/*
 * Holds one debit line of the daily sheet: text fields that default to empty, and its Reglement
 * entries keyed by object.
 */
using System.Collections.Generic;

namespace EditionsSpec.FeuilleJournee
{
	class FeuilleJourneeDebitData
	{
		public string NoDebit = "";
		public string ClientNomPrenom = "";
		public string HeureDebit = "";
		public string Libelle = "";
		public Dictionary<object, FeuilleJourneeJourneeData.Reglement> Reglements = new Dictionary<object, FeuilleJourneeJourneeData.Reglement>();
	}
}
