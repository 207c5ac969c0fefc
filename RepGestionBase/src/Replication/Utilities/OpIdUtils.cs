using Constantes = RepCommon.Constantes;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;


using NetworkLayer;
using RepCommon;
using RepCommon.Constantes;
using LoadResources;
using JaldaNex;
using RepGestionSQL;
using logger;
using RepGestionBase.Replication;

using Npgsql;

using TemplateObjet;

namespace RepGestionBase.Replication.Utilities
{
    /// <summary>
    /// Classe utilitaire permettant de gérer des OpIds.
    /// </summary>
    public static class OpIdUtils
    {
        /// <summary>
        /// Renvoi le numéro utilisateur d'un OpId.
        /// </summary>
        public static int NUR(ulong OpId)
        {
            // The low 14 bits hold the user number (0 to 16383). Example: OpId 0x10005 gives 5.
            return (int)(OpId & 0x3fff);
        }

        /// <summary>
        /// Renvoi la composante ID d'un OpId.
        /// L'ID permet d'identifier une operation de manière unique. Chaque noeud dispose d'un lot d'ID.
        /// </summary>
        public static ulong ID(ulong OpId)
        {
            // The remaining high bits hold the ID. Example: OpId 0x10005 gives 4.
            return OpId >> 14;
        }

        /// <summary>
        /// Compare deux OpIds
        /// </summary>
        public static int Compare(ulong OpId1, ulong OpId2)
        {
            // Only the ID part is compared; two OpIds that differ only in user number compare
            // equal.
            ulong iOpId1 = (OpId1 >> 14);
            ulong iOpId2 = (OpId2 >> 14);
            if (iOpId1 > iOpId2) return 1;
            if (iOpId1 < iOpId2) return -1;
            return 0;
        }

        /// <summary>
        /// Formate avec le format utilisé dans le code.
        /// </summary>
        public static string Format(ulong OpId)
        {
            // Prints "user/id". Example: 0x10005 becomes "5/4". 0 is shown as "n/a".
            if (OpId != 0)
                return String.Format("{0}/{1}", OpId & 0x3FFF, OpId >> 14);
            else
                return LoadPack.Translate("n/a");
        }

        /// <summary>
        /// Interroge la base pour savoir si un OpId existe déjà.
        /// </summary>
        /// <param name="SqlConnection">Connection à la base sql</param>
        /// <param name="Priority">Priorité du réseau</param>
        /// <param name="OpId">Op à rechercher</param>
        public static bool InBaseExists(TemplateObjet.ProgressTraitment CheckTraitment,ReplicationDaemon parentDaemon, System.Data.IDbConnection SqlConnection, Constantes.RepPriorities Priority, ulong OpId)
        {
            OperationFlag FlagOpNotUsed;
            return InBaseExists(CheckTraitment, parentDaemon,SqlConnection, Priority, OpId, out FlagOpNotUsed);
        }

        /// <summary>
        /// Interroge la base pour savoir si un OpId existe déjà.
        /// </summary>
        /// <param name="SqlConnection">Connection à la base sql</param>
        /// <param name="Priority">Priorité du réseau</param>
        /// <param name="OpId">Op à rechercher</param>
        /// <param name="FlagOp">Flag de l'op</param>
        public static bool InBaseExists(TemplateObjet.ProgressTraitment CheckTraitment, ReplicationDaemon parentDaemon,System.Data.IDbConnection SqlConnection, Constantes.RepPriorities Priority, ulong OpId, out OperationFlag FlagOp)
        {
            int nbOp=0;
            OperationFlag flag = OperationFlag.None;

            RepGestionSQL.SQLDirectReader sqlReader = new RepGestionSQL.SQLDirectReader(
                SqlConnection,
                "SELECT COUNT(*), SUM(flag) FROM operations WHERE op_id = " + System.Convert.ToString(OpId, System.Globalization.CultureInfo.InvariantCulture));
            sqlReader.DatasTraitment += delegate(RepGestionSQL.SQLDirectReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult)
            {
                System.Data.IDataReader rdSources = SqlDataResult.DataReader;
                while (rdSources.Read())
                {
                    nbOp = rdSources.GetInt32(0);
                    // SUM is NULL when no row matches, so that case is read as FLAG_NONE.
                    flag = rdSources.IsDBNull(1) ? OperationFlag.None : (OperationFlag)rdSources.GetInt32(1);
                }
            };
            sqlReader.Execute(CheckTraitment);
            // A row in operations settles the answer; the map is consulted only for ops missing
            // from the table.
            if (nbOp > 0)
            {
                FlagOp = flag;
                return true;
            }
            else
            {
                FlagOp = OperationFlag.None;
            }

            RepMap ReceivedOp = parentDaemon.LocalOldOpsReplicationMap;
            // An op whose ID is below the mark recorded for its user and priority counts as
            // already received, even though it is no longer in the table.
            if (OpId >> 14 < ReceivedOp[Priority, (int)(OpId & 0x3FFF)]) return true;
            return false;
        }

        /// <summary>
        /// Condition is inserted verbatim into the WHERE clause, so callers must pass well-formed
        /// SQL. An empty Condition returns every op_id. SqlLink, when given, takes precedence over
        /// SqlPool.
        /// </summary>
        public static ulong[] GetFromBase(TemplateObjet.ProgressTraitment Traitment, ISqlConnectionsPool SqlPool, System.Data.IDbConnection SqlLink, string Condition)
        {
            List<ulong> operations = new List<ulong>();

            StringBuilder stb = new StringBuilder();
            stb.Append("SELECT op_id FROM operations");
            if (Condition != "")
            {
                stb.Append(" WHERE ");
                stb.Append(Condition);
            }

            RepGestionSQL.SQLDirectReader reader;
            if (SqlLink == null)
                reader = new RepGestionSQL.SQLDirectReader(SqlPool, stb.ToString());
            else
                reader = new RepGestionSQL.SQLDirectReader(SqlLink, stb.ToString());

            reader.DatasTraitment += delegate(RepGestionSQL.SQLDirectReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult)
            {
                System.Data.IDataReader rdSources = SqlDataResult.DataReader;
                while (rdSources.Read())
                {
                    // Lets a cancellation stop long result sets between rows.
                    Reader.CancelCheck();
                    // Convert.ToUInt64 accepts whatever numeric type the provider returns for
                    // op_id.
                    operations.Add(Convert.ToUInt64(rdSources.GetValue(0)));
                }
            };

            reader.Execute(Traitment);
            return operations.ToArray();
        }
    }
}
