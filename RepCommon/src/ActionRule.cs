/*
 * Names five rule values, Cascade through NoAction, numbered zero to four.
 */
namespace RepCommon
{
	public enum ActionRule
	{
		Cascade,
		SetToNull,
		SetToDefault,
		Restrict,
		NoAction
	}
}
