/*
 * Product categories with explicit codes 13 and 18, plus French labels.
 */
namespace RepCommon
{
	public enum FIAnetTypeProduits
	{
		[System.ComponentModel.Description("Vêtements et accessoires")]
		Vetements = 13,
		[System.ComponentModel.Description("Articles et accessoires pour bébé")]
		Baby = 18
	}
}
