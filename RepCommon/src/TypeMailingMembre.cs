/*
 * Mailing preference: Mailling is 0, PasMailling is 1.
 */
namespace RepCommon
{
	public enum TypeMailingMembre
	{
		Mailling = 0,
		PasMailling = 1
	}
}
