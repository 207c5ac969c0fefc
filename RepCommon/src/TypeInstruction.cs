/*
 * Instruction target: Client is 0, Replicateur is 1.
 */
namespace RepCommon
{
	public enum TypeInstruction
	{
		Client = 0,
		Replicateur = 1
    }
}
