/*
 * Three relation kinds numbered 0 to 2: Full, Partial, None.
 */
namespace RepCommon
{
	public enum RelationType
	{
		Full = 0,
		Partial = 1,
		None = 2
    }
}
