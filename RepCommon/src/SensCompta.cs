/*
 * Accounting direction: Vente 0 for sales, Achats 1 for purchases.
 */
namespace RepCommon
{
	public enum SensCompta
	{
		[System.ComponentModel.Description("Ventes")]
		Vente = 0,
		[System.ComponentModel.Description("Achats")]
		Achats = 1,
	}
}
