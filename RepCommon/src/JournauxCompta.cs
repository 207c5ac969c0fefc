/*
 * Accounting journal types with French labels. Vente and Reglement are set to 0 and 1, and Frais
 * through Espece follow implicitly as 2 to 5.
 */
namespace RepCommon
{
	// Type de journaux comptables
	public enum JournauxCompta
	{
		[System.ComponentModel.Description("Ventes Client")]
		Vente = 0,
		[System.ComponentModel.Description("Règlement Client")]
		Reglement = 1,
		[System.ComponentModel.Description("Frais de caisse")]
		Frais,
		[System.ComponentModel.Description("Facture")]
		Facture,
		[System.ComponentModel.Description("Ventes simple")]
		VenteSimple,
		[System.ComponentModel.Description("Espèce")]
		Espece,
	}
}
