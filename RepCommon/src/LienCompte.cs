/*
 * Account scope with French labels: Societe is 0, Magasin is 1.
 */
namespace RepCommon
{
	public enum LienCompte
	{
		[System.ComponentModel.Description("Société")]
		Societe = 0,
		[System.ComponentModel.Description("Magasin")]
		Magasin = 1
	}
}
