/*
 * Accounting link kinds with French labels. Aucun 0 and FClient 1 are explicit, and Reglement
 * through Marchandises take 2 to 6 implicitly, so inserting a member shifts them.
 */
namespace RepCommon
{
	// Type de liens comptables
	public enum LienCompta
	{
		[System.ComponentModel.Description("Aucun")]
		Aucun = 0,
		[System.ComponentModel.Description("Familles Clients")]
		FClient = 1,
		[System.ComponentModel.Description("Règlements")]
		Reglement,
		[System.ComponentModel.Description("Membres")]
		Membre,
		[System.ComponentModel.Description("TVA")]
		TVA,
		[System.ComponentModel.Description("Fournisseurs")]
		Fournisseur,
		[System.ComponentModel.Description("Produits")]
		Marchandises,
	}
}
