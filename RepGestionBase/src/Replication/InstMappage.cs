/*
 * Adds a row to the mappage table only when no identical row exists. _WriteSql checks each field
 * name against the table schema, counts the rows whose columns equal all field values, and calls
 * _GestionMappage with vno_interne, rno_interne and nomtable when the count is zero.
 * _InitEnvironement rebuilds the control keys from the upward relations in the schema. _SqlQuery
 * renders the same fields as a literal INSERT.
 */
using System;
using System.Data;
using System.Xml.Serialization;

using System.ComponentModel.Design;

using RepCommon;
using RepGestionSQL;
using LoadResources;
using logger;

namespace RepGestionBase.Replication
{
    public partial class InstMappage : InstructionIU
    {
        public InstMappage() : base() { }

        public InstMappage(Field[] fields) : base("mappage", fields) { }

        public InstMappage(Fields fields) : base("mappage", fields) { }

        private static void _AddParam(IDbCommand Cmd, string Name, object Value)
        {
            IDbDataParameter Param = Cmd.CreateParameter();
            Param.ParameterName = Name;
            Param.Value = Convert.ToString(Value);
            Cmd.Parameters.Add(Param);
        }

        /// <summary>
        /// Case-insensitive search of the cached schema for this table. It returns false for a
        /// column the table does not have.
        /// </summary>
        private bool _ChampExiste(string Champ)
        {
            InfoTable IfsTable = _Operation._Environment.Daemon.SqlPool.BaseSchema.ReturnObject(_Table);
            foreach (DescriptionChamp Info in IfsTable.Champs)
            {
                if (String.Equals(Info.Nom, Champ, StringComparison.OrdinalIgnoreCase)) return true;
            }
            return false;
        }

        /// <summary>
        /// Columns and values follow field order, and the trailing ", " of each list is trimmed.
        /// For example, fields a and b give "INSERT INTO mappage (a, b) VALUES (va, vb)", where
        /// each value is rendered by SafeValue.
        /// </summary>
        protected internal override string _SqlQuery()
        {
            #region SqlValue
            String Champs = "";
            foreach (Field Field in _Fields)
            {
                Champs += Field.Champ + ", ";
            }
            Champs = Champs.TrimEnd(new Char[] { ',', ' ' });

            String Valeurs = "";
            foreach (Field Field in _Fields)
            {
                Valeurs += Field.SafeValue(_Operation._Environment, _Operation._SqlConnection, false) + ", ";
            }
            Valeurs = Valeurs.TrimEnd(new Char[] { ',', ' ' });
            #endregion

            return String.Format("INSERT INTO {0} ({1}) VALUES ({2})", _Table, Champs, Valeurs);
        }

        protected internal override void _WriteSql(Operation Operation, double Version, NoReturns NoReturns)
        {
            _InitEnvironement(Operation);
            NoReturn NoReturn = new NoReturn(this, Table);
            String Query = "";
            Boolean bNotExist = false;
            try
            {
                String tmp = "";
                #region RechercheExist
                int Index = 0;
                IDbCommand Cmd = _Operation._SqlConnection.CreateCommand();
                foreach (Field Field in _Fields)
                {
                    // Field names are placed into the SQL text as they are, so each one is checked
                    // against the schema first. An unknown name raises an ArgumentException
                    // carrying that name, and the catch below wraps it.
                    if (!_ChampExiste(Field.Champ)) throw new ArgumentException(Field.Champ);
                    // Values are bound as @p0, @p1 and so on, in field order.
                    String Nom = "@p" + Index++;
                    tmp += String.Format(" AND {0} = {1}", Field.Champ, Nom);
                    _AddParam(Cmd, Nom, Field.Value);
                }
                // Drops the leading " AND". For example, " AND a = @p0 AND b = @p1" becomes " a =
                // @p0 AND b = @p1". With no fields the string is empty, so Substring throws and
                // the catch wraps it.
                tmp = tmp.Substring(4);
                Query = String.Format("SELECT count(*) FROM {0} WHERE {1}", Table, tmp);
                Cmd.CommandText = Query;
                if (Convert.ToInt64(Cmd.ExecuteScalar()) == 0) bNotExist = true;
                #endregion
            }
            catch (Exception e)
            {
                // The wrapped error carries the query text as far as it was built, which is empty
                // if the failure came before the SELECT was formatted.
                throw new UEG_Exception(e, 0, Query);
            }
            if (bNotExist)
            {
                _GestionMappage(_Fields.ReturnObject("vno_interne").Value, _Fields.ReturnObject("rno_interne").Value, _Fields.ReturnObject("nomtable").Value);
            }
            TypeInstruction = TypeInstruction.Replicateur;
            NoReturns.Add(NoReturn);
        }

        /// <summary>
        /// Records the operation and replaces the control keys with one key per upward relation.
        /// Each key pairs the relation's first local column name with its foreign table.
        /// </summary>
        protected override void _InitEnvironement(Operation Operation)
        {
            _Operation = Operation;
            InfoTable IfsTable = _Operation._Environment.Daemon.SqlPool.BaseSchema.ReturnObject(_Table);
            this._ChampControl.Clear();
            foreach (DescriptionRelation Relation in IfsTable.RelationMontante)
            {
                this._ChampControl.Add(new Cle(new String[] { IfsTable.Champs[Relation.Index[0]].Nom, Relation.ForeignTable }));
            }
        }
    }
}
