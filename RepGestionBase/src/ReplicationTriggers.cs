/*
 * Abstract hooks for a replication backend: Register receives an operation with its connection and
 * progress tracking, and Commit receives the connection and the collected results.
 */
using System.Data;
using RepGestionSQL;
using LoadResources;
using RepCommon;
using RepGestionBase.Replication;
using NetworkLayer;
using TemplateObjet;
using PlugIns;
using Npgsql;
using logger;

namespace RepGestionBase
{
    public abstract class ReplicationTriggers
    {
        public abstract void Commit(ProgressTraitment Traitment, IDbConnection SqlConnection, NoReturns Results);

        public abstract void Register(ProgressTraitment Traitment, IDbConnection SqlConnection, Operation Op);
    }

}
