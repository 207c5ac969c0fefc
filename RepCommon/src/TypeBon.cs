/*
 * Document kinds numbered 0 to 3, orders, receptions, transfers and articles, with French labels.
 */
namespace RepCommon
{
	public enum TypeBon
	{
		[System.ComponentModel.Description("Commandes")]
		Commande = 0,
		[System.ComponentModel.Description("Réceptions")]
		Reception = 1,
		[System.ComponentModel.Description("Transferts")]
		Transfert = 2,
		[System.ComponentModel.Description("Articles")]
		Article = 3
	}
}
