/*
 * Bundles a replication priority with two unsigned identifiers, PKID and OPID, set by the
 * constructor, while OA always starts at zero.
 */
using Constantes = RepCommon.Constantes;
using RepCommon;

namespace RepGestionBase.Replication.Utilities
{
    public class GenedOps
    {
        public ulong PKID;
        public ulong OPID;
        public ulong OA;
        public Constantes.RepPriorities Priority;
        public GenedOps(Constantes.RepPriorities Priority, ulong PKID, ulong OPID)
        {
            this.Priority = Priority;
            this.PKID = PKID;
            this.OPID = OPID;
            OA = 0;
        }
    }
}
