/*
 * Settings for a client balance report, deriving from SerializableXml: a sort, option flags
 * defaulting to AvecCouleur and ExclureSoldeNul, an empty filter, and a membre query.
 */
using TemplateObjet;

namespace EditionsSpec.BalanceClients
{
	public class BalanceClientsArgs : SerializableXml<BalanceClientsArgs>
	{
		public BalanceClientsSorts Sort;
		public BalanceClientsOptions Options = BalanceClientsOptions.AvecCouleur | BalanceClientsOptions.ExclureSoldeNul;
		public string Filter = "";
		public string ClientsLib = "SELECT no_membre, '', CONCAT(UPPER(nom)::varchar, ' '::varchar, INITCAP(prenom)::varchar) FROM membre";
	}
}
