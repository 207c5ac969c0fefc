/*
 * Tracks the highest operation ID seen for each replication priority and each NUR. An op_id packs
 * the NUR in its low 14 bits and the ID in the bits above. A map can be built from the operations
 * table, from a saved string, or as the minimum of several maps. It is then turned into SQL
 * conditions that either clean old operations or select the ones a distant map has not reached.
 * Every access to the per-priority dictionaries locks the shared array, and the indexer setter
 * never lowers a stored ID.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RepGestionSQL;
using TemplateObjet;
using RepCommon.Constantes;
using System.Data;

namespace RepGestionBase.Replication.Utilities
{
    public class RepMap
    {
        

        /// <summary>
        /// One dictionary per priority, indexed by (int)RepPriorities, mapping NUR to ID; the array
        /// itself is the lock object for all reads and writes.
        /// </summary>
        private Dictionary<int, ulong>[] _P_NUR_IDs;

        /// <summary>
        /// Reading a NUR never stored for that priority gives 0. Writing keeps the larger value:
        /// setting 7 over a stored 10 leaves 10, while setting 12 raises it to 12; a first write
        /// stores any value, including 0.
        /// </summary>
        public ulong this[RepPriorities P, int NUR]
        {
            get
            {
                Dictionary<int, ulong> PriorityMap;
                lock (_P_NUR_IDs)
                {
                    PriorityMap = _P_NUR_IDs[(int)P];

                    if (!PriorityMap.ContainsKey(NUR))
                    {                        
                        return 0;
                    }
                    else
                    {
                        return PriorityMap[NUR];
                    }
                }
            }
            set
            {
                lock(_P_NUR_IDs)
                {
                    Dictionary<int, ulong> PriorityMap = _P_NUR_IDs[(int)P];

                    if (PriorityMap.ContainsKey(NUR))
                    {
                        if (PriorityMap[NUR] < value)
                        {
                            PriorityMap[NUR] = value;
                        }
                    }
                    else
                    {
                        PriorityMap.Add(NUR, value);
                    }
                }
            }
        }
        

        /// <summary>
        /// The array size comes from Daemon.NbPrioritiesHandled, and the loops over
        /// Enum.GetValues(RepPriorities) index into it, so every priority value must be below that
        /// count.
        /// </summary>
        public RepMap(ReplicationDaemon Daemon)
        {
            this._P_NUR_IDs = new Dictionary<int,ulong>[Daemon.NbPrioritiesHandled];
            for (int i = 0; i < _P_NUR_IDs.Length; i++)
            {
                _P_NUR_IDs[i] = new Dictionary<int, ulong>();
            }
        }

        public override string ToString()
        {
            lock (_P_NUR_IDs)
            {
                StringBuilder s = new StringBuilder();
                for (int i = 0; i < _P_NUR_IDs.Length; i++)
                {
                    if (s.Length > 0)
                    {
                        s.Append("| ");
                    }
                    // Each section is labelled by the first two letters of the priority
                    // description, upper-cased, so descriptions need at least two characters;
                    // pairs follow as NUR/ID, e.g. "XX : 3/10 5/4 ".
                    s.Append(EnumDescription.ReturnDescription(
                                 (RepPriorities)i).Substring(0, 2).ToUpper());
                    s.Append(" : ");
                    foreach (KeyValuePair<int, ulong> pair in _P_NUR_IDs[i])
                    {
                        s.Append(pair.Key);
                        s.Append('/');
                        s.Append(pair.Value);
                        s.Append(' ');
                    }
                }
                return s.ToString();
            }
        }

        /// <summary>
        /// Writes each priority as its index followed by packed op_ids, with sections joined by
        /// '|'. For example, NUR 3 with ID 10 at priority 0 gives (10 &lt;&lt; 14) + 3 = 163843, so
        /// the text starts "0 163843 |1 ". The NUR must be below 16384 to survive the packing.
        /// </summary>
        public string SaveToString()
        {
            lock (_P_NUR_IDs)
            {
                StringBuilder s = new StringBuilder();
                for (int i = 0; i < _P_NUR_IDs.Length; i++)
                {
                    if (s.Length > 0)
                    {
                        s.Append('|');
                    }
                    s.Append(i);
                    s.Append(' ');
                    foreach (KeyValuePair<int, ulong> pair in _P_NUR_IDs[i])
                    {
                        ulong v = (pair.Value << 14) + (ulong)pair.Key;
                        s.Append(v);
                        s.Append(' ');
                    }
                }
                return s.ToString();
            }
        }

        public static RepMap MinimumOf(ReplicationDaemon Daemon, params RepMap[] Maps)
        {
            return MinimumOf(Daemon, (IEnumerable<RepMap>)Maps);
        }

        /// <summary>
        /// For every NUR in any non-null map and for every priority, the result holds the smallest
        /// ID across the non-null maps, and a map without that NUR counts as 0. Example: A has
        /// priority 0 NUR 3→10, and B has NUR 3→7 and NUR 5→4. The result then has NUR 3→7, NUR
        /// 5→0, and 0 for both NURs at the other priorities.
        /// </summary>
        public static RepMap MinimumOf(ReplicationDaemon Daemon, IEnumerable<RepMap> Maps)
        {
            RepMap M = new RepMap(Daemon);
            // Serves only as a set of distinct NURs; only its keys matter.
            Dictionary<int, int> NURFound = new Dictionary<int, int>();

            // get NURs
            foreach (RepMap m in Maps)
            {
                if (m != null)
                {
                    foreach (Dictionary<int, ulong> d in m._P_NUR_IDs)
                    {
                        foreach (int i in d.Keys)
                        {
                            if (!NURFound.ContainsKey(i))
                            {
                                NURFound.Add(i, 0);
                            }
                        }
                    }
                }
            }

            // for each NUR, find the minimum ID
            foreach (int NUR in NURFound.Keys)
            {
                foreach (RepPriorities P in Enum.GetValues(typeof(RepPriorities)))
                {
                    // Whenever a NUR was found, at least one map is non-null and every lookup
                    // returns a stored value or 0, so ulong.MaxValue is always replaced.
                    ulong min = ulong.MaxValue;

                    foreach (RepMap m in Maps)
                    {
                        if (m != null)
                        {
                            ulong v = m[P, NUR];
                            if (v < min)
                            {
                                min = v;
                            }
                        }
                    }
                    // M is new, so the setter adds the entry even when the minimum is 0.
                    M[P, NUR] = min;
                }
            }

            return M;
        }

        /// <summary>
        /// Builds a SQL condition for unflagged operations whose ID is strictly below the stored ID
        /// of their NUR for each priority. This runs under the lock.
        /// </summary>
        public string GetCleanQuery()
        {            
            StringBuilder s = new StringBuilder();
            bool first = true;

            s.Append("flag = 0 AND ( ");

            bool firstnur;
            // The lock applies to the whole foreach that follows, since that is its single
            // statement.
            lock (_P_NUR_IDs)
            foreach (RepPriorities P in Enum.GetValues(typeof(RepPriorities)))
            {
                if (first)
                {
                    first = false;
                }
                else
                {
                    s.Append( " OR ");
                }

                s.Append("(priority = ");
                s.Append((int)P);
                s.Append(" AND (");

                firstnur = true;

                // A priority with no NUR gets an always-false condition.
                foreach (KeyValuePair<int, ulong> pair in _P_NUR_IDs[(int)P])
                {
                    if (firstnur)
                    {
                        firstnur = false;
                    }
                    else
                    {
                        s.Append( " OR ");
                    }
                    // Each term selects rows whose low 14 bits equal the NUR and whose high bits
                    // are below the stored ID; NUR 3 with ID 10 gives ((op_id & 16383) = 3 AND
                    // (op_id >> 14) < 10).
                    s.AppendFormat("((op_id & {0}) = {2} AND (op_id >> {1}) < {3})",
                                   16383, 14, pair.Key, pair.Value);
                }
                if (firstnur)
                {
                    s.Append("1 = 0");
                }
                s.Append("))");
            }

            s.Append(" )");
            
            return s.ToString();
        }


        /// <summary>
        /// Reads the SaveToString format back. Sections are split on '|'; in each, the first
        /// non-empty token is the priority index and every later token is a packed op_id, split
        /// through OpIdUtils into NUR and ID. Empty sections and empty tokens are skipped, and a
        /// non-numeric token makes Convert throw.
        /// </summary>
        public static RepMap CreateFromString(ReplicationDaemon Daemon, string Txt)
        {
            RepMap M = new RepMap(Daemon);
            string[] Maps = Txt.Split('|');

            foreach (string s in Maps)
            {
                if (s == "") { continue; }

                int P = -1;
                string[] IDs = s.Split(' ');
                foreach (string id in IDs)
                {
                    if (id == "") { continue; }

                    if (P < 0)
                    {
                        P = Convert.ToInt32(id);
                    }
                    else
                    {
                        ulong opid = Convert.ToUInt64(id);
                        M[(RepPriorities)P, OpIdUtils.NUR(opid)] = OpIdUtils.ID(opid);
                    }
                }
            }

            return M;
        }



        /// <summary>
        /// Returns the highest ID recorded for the NUR across all priorities, or 0 if no priority
        /// has it.
        /// </summary>
        public ulong GetMaxIDForNUR(int NUR)
        {
            ulong max = 0;

            lock (_P_NUR_IDs)
            {
                foreach (Dictionary<int, ulong> d in _P_NUR_IDs)
                {
                    if (d.ContainsKey(NUR))
                    {
                        ulong ID = d[NUR];
                        if (ID > max)
                        {
                            max = ID;
                        }
                    }
                }
                return max;
            }
        }

        /// <summary>
        /// Uses the given connection, or the daemon's pool when it is null. Rows are read in the
        /// DatasTraitment handler during Execute and stored through the indexer setter, which gives
        /// the highest ID per priority and NUR.
        /// </summary>
        public static RepMap BuildFromBase(ProgressTraitment LoadTraitment, ReplicationDaemon Daemon, IDbConnection SqlConnection)
        {
            RepMap newMap = new RepMap(Daemon);
            SQLDirectReader reader;
            
            StringBuilder sbQuery = new StringBuilder();
            // All rows in a group share the same low 14 bits, so the largest op_id also carries
            // the largest ID, and MAX(op_id) >> 14 yields that ID.
            sbQuery.AppendFormat("SELECT priority, (op_id & {0}), MAX(op_id) >> {1} FROM operations GROUP BY priority, (op_id & {0})",
                16383, 14);
            if (SqlConnection == null)
            {
                reader = new SQLDirectReader(Daemon.SqlPool, sbQuery.ToString());
            }
            else
            {
                reader = new SQLDirectReader(SqlConnection, sbQuery.ToString());
            }
                
            reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(
                (rd, dataResult) =>
                {
                    IDataReader sda = dataResult.DataReader;

                    while (sda.Read())
                    {
                        RepPriorities Priority = (RepPriorities)sda.GetInt32(0);
                        int NUR = sda.GetInt32(1);
                        ulong OpId = Convert.ToUInt64(sda.GetValue(2));

                        newMap[Priority, NUR] = OpId;
                    }
                });

            reader.Execute(LoadTraitment);

            return newMap;
        }

        /// <summary>
        /// Like BuildFromBase, but stores the lowest ID per priority and NUR; each group yields one
        /// row, so the setter's keep-the-larger rule never sees a second value for the same key.
        /// </summary>
        public static RepMap BuildMinMapFromBase(ProgressTraitment LoadTraitment, ReplicationDaemon Daemon, IDbConnection SqlConnection)
        {
            RepMap newMap = new RepMap(Daemon);
            SQLDirectReader reader;

            StringBuilder sbQuery = new StringBuilder();
            sbQuery.AppendFormat("SELECT priority, (op_id & {0}), MIN(op_id >> {1}) FROM operations GROUP BY priority, (op_id & {0})",
                16383, 14);
            if (SqlConnection == null)
            {
                reader = new SQLDirectReader(Daemon.SqlPool, sbQuery.ToString());
            }
            else
            {
                reader = new SQLDirectReader(SqlConnection, sbQuery.ToString());
            }

            reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(
                (rd, dataResult) =>
                {
                    IDataReader sda = dataResult.DataReader;

                    while (sda.Read())
                    {
                        RepPriorities Priority = (RepPriorities)sda.GetInt32(0);
                        int NUR = sda.GetInt32(1);
                        ulong OpId = Convert.ToUInt64(sda.GetValue(2));

                        newMap[Priority, NUR] = OpId;
                    }
                });

            reader.Execute(LoadTraitment);

            return newMap;
        }

        /// <summary>
        /// Unpacks the op_id and reports whether its ID is at or below the one stored for its NUR.
        /// Example: OpId 81923 is (5 &lt;&lt; 14) + 3, so NUR 3 and ID 5; a stored 7 gives true and
        /// a stored 4 gives false. An unknown NUR reads as 0, so only ID 0 counts there.
        /// </summary>
        public bool Exists(RepPriorities Priority, ulong OpId)
        {
            int NUR;
            ulong ID;

            NUR = (int)(OpId & 16383ul);
            ID  =       OpId >> 14;

            ulong MyID = this[Priority, NUR];

            if (ID <= MyID)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Appends one term to ConditionOut for each NUR at Priority where this map's ID is above
        /// DistantMap's. Terms are joined by OR and wrapped as "((...) OR (...) )". When nothing is
        /// newer, ConditionOut is left untouched and false is returned.
        /// </summary>
        public bool GenerateWhereConditionForPriority(RepMap DistantMap,
                                                      StringBuilder ConditionOut,
                                                      RepPriorities Priority)
        {
            bool toreturn = false;
            lock (_P_NUR_IDs)
            {
                bool first = true;
                foreach (KeyValuePair<int, ulong> pair in _P_NUR_IDs[(int)Priority])
                {
                    ulong rid = DistantMap[Priority, pair.Key];
                    if (pair.Value > rid)
                    {
                        if (first)
                        {
                            first = false;
                            ConditionOut.Append("((");
                        }
                        else
                        {
                            ConditionOut.Append("OR (");
                        }
                        ConditionOut.Append("(op_id & ");
                        ConditionOut.Append(16383);
                        ConditionOut.Append(") = ");
                        ConditionOut.Append(pair.Key);
                        ConditionOut.Append(" AND op_id >= ");
                        // The NUR equality fixes the low bits, so op_id >= (rid + 1) << 14 means
                        // ID > rid; a distant 7 gives op_id >= 131072, which covers IDs from 8
                        // upward.
                        ConditionOut.Append(((rid + 1) << 14));
                        ConditionOut.Append(") ");
                        toreturn = true;
                    }
                }
            }
            if (toreturn)
            {
                ConditionOut.Append(")");
            }
            return toreturn;
        }

    }
}
