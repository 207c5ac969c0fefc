/*
 * Three states numbered 0 to 2: Waiting, Online, Ready.
 */
namespace RepCommon
{
	public enum RepSyncStates
	{
		Waiting = 0,
		Online = 1,
		Ready = 2
	}
}
