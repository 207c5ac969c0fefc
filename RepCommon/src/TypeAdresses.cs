/*
 * Address kind: Facturation 0 for billing, Livraison 1 for delivery.
 */
namespace RepCommon
{
	public enum TypeAdresses
	{
		[System.ComponentModel.Description("Facturation")]
		Facturation = 0,
		[System.ComponentModel.Description("Livraison")]
		Livraison = 1
	}
}
