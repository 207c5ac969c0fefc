/*
 * Splits ids: Masque keeps the low 14 bits, DecalageDroit shifts past them, and Compteur is 2^14.
 */
namespace RepCommon
{
	public enum ConstId : long
	{
		DecalageDroit = 14,
		Masque = 16383,
		Compteur = 16384
	}
}
