/*
 * Pairs a replication priority with an unsigned 64-bit value named OA.
 */
namespace RepGestionBase.Replication.Utilities {
    public struct PriorityOA {
        public RepCommon.Constantes.RepPriorities Priority;
        public ulong OA;
    }
}
