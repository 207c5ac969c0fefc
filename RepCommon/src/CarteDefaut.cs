/*
 * Yes/no choice with French display labels: Non is 0, Oui is 1.
 */
namespace RepCommon
{
	public enum CarteDefaut
	{
		[System.ComponentModel.Description("Non")]
		Non = 0,
		[System.ComponentModel.Description("Oui")]
		Oui = 1
	}
}
