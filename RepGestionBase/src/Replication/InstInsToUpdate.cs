/*
 * Writes a replicated row either as an INSERT or as an UPDATE of a row that already exists
 * locally, depending on whether a match is found on the unique columns or on the optional local
 * key columns. _WriteSql first prepares the environment and then settles the internal number: from
 * the incoming field in replicator mode, from CalNoInterne for a new local row, or from the
 * matched row otherwise. That number is added as a field and forced before executing. After that,
 * child instructions are written, and a NoReturn carrying the chosen number is recorded last.
 */
using System;

namespace RepGestionBase.Replication
{
    public class InstInsToUpdate : InstructionInsert
    {
        /// <summary>
        /// Column names used for the extra local lookup. The key-taking constructors lowercase
        /// these in place, so the caller's array is changed too.
        /// </summary>
        public string[] LocalKeys = null;
        public InstInsToUpdate() : base() { }
        public InstInsToUpdate(string table, params Field[] fields) : base(table, fields) { }
        public InstInsToUpdate(string table, Fields fields) : base(table, fields) { }
        public InstInsToUpdate(string table, string[] Keys, Field[] fields) : base(table, fields)
        { LocalKeys = Keys; for (int i = 0; i < LocalKeys.Length; i++) LocalKeys[i] = LocalKeys[i].ToLower(); }
        public InstInsToUpdate(string table, string[] Keys, Fields fields) : base(table, fields)
        { LocalKeys = Keys; for (int i = 0; i < LocalKeys.Length; i++) LocalKeys[i] = LocalKeys[i].ToLower(); }
        #region Privé
        /// <summary>
        /// Builds the SET list as "column = value" pairs from every field's SafeValue, joined by ",
        /// ", and strips the trailing separator. The WHERE clause compares the internal-number
        /// column to Numero as a quoted string, with single quotes doubled and null treated as
        /// empty. For example, Numero O'1 becomes '{0}' filled as 'O''1'.
        /// </summary>
        public virtual string SqlQueryUpdate(string Numero)
        {
            string Values = "";
            foreach (Field Field in _Fields)
                Values += Field.Champ + " = " + Field.SafeValue(_Operation._Environment, _Operation._SqlConnection, false) + ", ";
            Values = Values.TrimEnd(new char[] { ',', ' ' });
            return String.Format("UPDATE {0} SET {1} WHERE {2} = '{3}'", _Table, Values, _ChampInterne, (Numero ?? "").Replace("'", "''"));
        }
        protected internal override void _WriteSql(Operation Operation, double Version, NoReturns NoReturns)
        {
            _InitEnvironement(Operation);
            NoReturn noreturn = new NoReturn(this, _Table);
            // Replicator mode reuses the number carried by the incoming row instead of computing a
            // new one.
            if (TypeInstruction == RepCommon.TypeInstruction.Replicateur)
            {
                _ChangeNumeroKey();
                // The INSERT path is taken only when no unique-column match exists and the local
                // keys are either absent or find nothing.
                if (!_ExistChampUnique() && (LocalKeys == null || _ReturnChampUnique(LocalKeys) == ""))
                {
                    // The incoming internal-number field must parse as a 64-bit integer, or
                    // Convert.ToInt64 throws.
                    noreturn.No_Interne = Convert.ToInt64(_Fields.ValeurChamp(_ChampInterne));
                    _Fields.Add(new Field(ChampInterne(), noreturn.No_Interne.ToString()));
                    _ForceNoInterne(noreturn.No_Interne.ToString());
                    _Execute();
                }
                else
                {
                    string UneAutreValeur = "";
                    if (LocalKeys == null)
                        UneAutreValeur = _ReturnChampUnique();
                    else
                        UneAutreValeur = _ReturnChampUnique(LocalKeys);
                    string Value = _Fields.ValeurChamp(_ChampInterne);
                    // No local match by keys means the incoming number is kept, so no mapping is
                    // recorded.
                    if (UneAutreValeur == "") UneAutreValeur = Value;
                    // When the local row has a different number than the incoming one,
                    // _GestionMappage receives the incoming value first and the local value
                    // second.
                    if (UneAutreValeur != Value)
                        _GestionMappage(Value, UneAutreValeur);
                    noreturn.No_Interne = Convert.ToInt64(UneAutreValeur);
                    _Fields.Add(new Field(ChampInterne(), noreturn.No_Interne.ToString()));
                    _ForceNoInterne(noreturn.No_Interne.ToString());
                    // The UPDATE targets the local row's number, not the incoming one.
                    _Execute(SqlQueryUpdate(UneAutreValeur));
                }
            }
            else
            {
                if (!_ExistChampUnique() && (LocalKeys == null || _ReturnChampUnique(LocalKeys) == ""))
                {
                    // This creation hook runs only for a new non-replicated row, before its number
                    // is computed.
                    AvantCreation();
                    noreturn.No_Interne = CalNoInterne();
                    _Fields.Add(new Field(ChampInterne(), noreturn.No_Interne.ToString()));
                    _ForceNoInterne(noreturn.No_Interne.ToString());
                    _Execute();
                }
                else
                {
                    string UneAutreValeur = "";
                    if (LocalKeys == null)
                        UneAutreValeur = _ReturnChampUnique();
                    else
                        UneAutreValeur = _ReturnChampUnique(LocalKeys);
                    // A row matched only by the default unique columns is the one updated; an
                    // empty result from that lookup too is not replaced, so Convert.ToInt64
                    // throws on it.
                    if (UneAutreValeur == "") UneAutreValeur = _ReturnChampUnique();
                    noreturn.No_Interne = Convert.ToInt64(UneAutreValeur);
                    _Fields.Add(new Field(ChampInterne(), noreturn.No_Interne.ToString()));
                    _ForceNoInterne(noreturn.No_Interne.ToString());
                    _Execute(SqlQueryUpdate(UneAutreValeur));
                }
            }
            // The mode is switched after writing, so any later _WriteSql call on this object takes
            // the replicator branch.
            TypeInstruction = RepCommon.TypeInstruction.Replicateur;
            if (Instructions.Count != 0)
                foreach (Instruction instruction in Instructions)
                    instruction._WriteSql(Operation, Version, NoReturns);
            // Added after the children are written, so their NoReturn entries come before this
            // one.
            NoReturns.Add(noreturn);
        }

        /// <summary>
        /// Empty by default. Override it to act just before a new local row gets its internal
        /// number.
        /// </summary>
        protected virtual void AvantCreation()
        {
        }
		#endregion
	}
}
