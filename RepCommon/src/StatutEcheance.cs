/*
 * Instalment status from 0 to 2: unpaid, paid but not debited, and paid and debited.
 */
namespace RepCommon
{

	public enum StatutEcheance
	{
		[System.ComponentModel.Description("Echéance non réglée")]
		NonRéglée = 0,
		[System.ComponentModel.Description("Réglée mais non débitée")]
		RégléeNonDébitée = 1,
		[System.ComponentModel.Description("Réglée et débitée")]
		RégléeEtDébitée = 2
	} 
}
