/*
 * Sale price status: Normal 0, Solde 1 for sale, Promo 2 for promotion.
 */
namespace RepCommon
{
	public enum StatutVte
	{
		[System.ComponentModel.Description("Normal")]
		Normal = 0,
		[System.ComponentModel.Description("Soldé")]
		Solde = 1,
		[System.ComponentModel.Description("Promotion")]
		Promo = 2
	}
}
