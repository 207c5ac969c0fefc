/*
 * Debit kind: Normal is 0, FraisDeCaisse is 1.
 */
namespace RepCommon
{
	public enum TypeDebit
	{
		Normal = 0,
		FraisDeCaisse = 1
	}
}
