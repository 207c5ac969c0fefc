/*
 * Sale type with French labels: Normal is 0, Location is 1.
 */
namespace RepCommon
{
	public enum TTypeVente
	{
		[System.ComponentModel.Description("Normal")]
		Normal = 0,
		[System.ComponentModel.Description("Location")]
		Location = 1
	}
}
