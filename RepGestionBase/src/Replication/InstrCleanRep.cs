/*
 * Cleans replicated operations using a replication map stored as a string. The map is parsed,
 * handed to the daemon and the SQL pool, and used to delete matching rows from the operations
 * table. Any nested instructions then run in the same operation. Whether or not an error occurs, a
 * queue statistics refresh is scheduled to run once the operation commits.
 */
using System;

using logger;
using RepCommon;
using RepGestionBase.Replication;
using RepGestionSQL;
using RepGestionBase.Replication.Utilities;
using TemplateObjet;
using System.Xml.Serialization;

namespace RepGestionBase.Replication
{
    [Serializable]
    public class InstrCleanRep : InstructionDelete
    {
        /// <summary>
        /// Holds the map in its SaveToString form so the instruction can be serialized; a null or
        /// empty value makes _WriteSql skip the cleaning step.
        /// </summary>
        protected string _RepMap = "";

        public string CleanRepMap { get { return _RepMap; } set { _RepMap = value; } }

        public override bool CompareTo(Instruction Instr)
        {
            // Two instructions count as equal only when AutoObject.StaticCompareTo reports no
            // difference.
            return AutoObject.StaticCompareTo(this, Instr) == 0;
        }

        public InstrCleanRep()
        {
        }

        public InstrCleanRep(string CleanRepMap)
        {
            _RepMap = CleanRepMap;
        }

        public InstrCleanRep(RepMap CleanRepMap)
        {
            _RepMap = CleanRepMap.SaveToString();
        }

        protected internal override void _WriteSql(Operation Operation, double Version, NoReturns NoReturns)
        {
            try
            {
                _InitEnvironement(Operation);

                if ((_RepMap != null) && (_RepMap != ""))
                {
                    RepMap rpmap = RepMap.CreateFromString(_Operation._Environment.Daemon, _RepMap);
                    _Operation._Environment.Daemon.SqlPool.SetInternalDataValue(_Operation._OperationProgressTraitment, _Operation._SqlConnection, SqlConnectionsPool.InternalDataTypes.CleanRepMap, _RepMap);
                    _Operation._Environment.Daemon.LocalOldOpsReplicationMap = rpmap;

                    // The WHERE clause of the delete comes entirely from the map's GetCleanQuery.
                    SQLDirectReader read = new SQLDirectReader(_Operation._SqlConnection, "DELETE FROM operations WHERE " + rpmap.GetCleanQuery());
                    read.Execute(_Operation._OperationProgressTraitment);
                }

                TypeInstruction = TypeInstruction.Replicateur;

                if (Instructions.Count != 0)
                {
                    foreach (Instruction Instr in Instructions)
                    {
                        Instr._WriteSql(Operation, Version, NoReturns);
                    }
                }
            }
            finally
            {
                // Sits in finally so the refresh is queued even when the delete or a nested
                // instruction throws, but only when a map was given.
                if ((_RepMap != null) && (_RepMap != ""))
                {
                    _Operation._EspaceOperation.CallsAfterCommit.Add(new EspaceOperation.DelegateToCall(new System.Threading.ThreadStart(_Operation._Environment.Daemon.RefreshQueueStats)));
                }
            }
        }
    }
}
