/*
 * Sex values with French labels: Inconnu 0, Homme 1, Femme 2.
 */
namespace RepCommon
{
	public enum Sexe
	{
		[System.ComponentModel.Description("Inconnu")]
		Inconnu = 0,
		[System.ComponentModel.Description("Homme")]
		Homme = 1,
		[System.ComponentModel.Description("Femme")]
		Femme = 2
	}
}
