/*
 * Three int values: Ticket 1, Etiquette 2, Magasin 3; no member is zero.
 */
namespace RepCommon
{
	public enum LogoMagasin : int
	{
		Ticket = 1,
		Etiquette = 2,
		Magasin = 3
	}
}
