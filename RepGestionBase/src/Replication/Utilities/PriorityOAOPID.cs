/*
 * Holds a replication priority and two ulong ids; note that the constructor takes OPID before OA.
 */
using RepCommon.Constantes;

namespace RepGestionBase.Replication.Utilities
{
	public struct PriorityOAOPID
	{
		public RepPriorities Priority;
		public ulong OA;
		public ulong OpId;
		public PriorityOAOPID(RepPriorities Priority, ulong OPID, ulong OA)
		{
			this.Priority = Priority;
			this.OpId = OPID;
			this.OA = OA;
		}
	}
}
