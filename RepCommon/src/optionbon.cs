/*
 * Single option value, Editer, set to 1; zero has no member.
 */
namespace RepCommon
{
	public enum OptionBon
	{
		Editer = 1
	}
}
