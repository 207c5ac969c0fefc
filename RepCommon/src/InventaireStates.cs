/*
 * Inventory states numbered 0 to 3, New, Opening, Open and Closed, with French labels.
 */
namespace RepCommon
{
	public enum InventaireStates
	{
		[System.ComponentModel.Description("Nouveau")]
		New		= 0,
		[System.ComponentModel.Description("En préparation")]
		Opening	= 1,
		[System.ComponentModel.Description("Ouvert")]
		Open	= 2,
		[System.ComponentModel.Description("Clôturé")]
		Closed	= 3
	}
}
