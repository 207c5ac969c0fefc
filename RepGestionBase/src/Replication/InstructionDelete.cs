/*
 * Turns a replicated delete into SQL and runs it. The received number is first mapped to the
 * internal number of the target table. Then the row whose internal field matches is deleted, child
 * instructions are written through the same operation, and a NoReturn entry for the table is
 * recorded. Any failure is rethrown with the SQL text as its message.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using logger;
using LoadResources;
using RepCommon;
using RepGestionBase.Replication;
using RepGestionBase.Replication.Utilities;
using RepGestionSQL;
using TemplateObjet;

namespace RepGestionBase.Replication
{
    /// <summary>
    /// Stock les informations d'une instruction de suppression
    /// </summary>
    public class InstructionDelete : Instruction
    {
        #region Attributs publiques

        [XmlAttribute("Numero")]
        public string Numero
        {
            get { return this._Numero; }
            set { this._Numero = value; }
        }
        protected string _Numero = "";

		#endregion

		#region Constructeurs

		public InstructionDelete()
        {
        }

        public InstructionDelete(String table, String Numero)
            : base(table)
        {
            this._Numero = Numero;
        }

        #endregion

        #region Méthodes utilitaires, usage interne

        /// <summary>
        /// Comparaison d'instruction logique, pour effacer des lignes du message qui sont inutiles pour cet emetteur
        /// </summary>
        /// <param name="Instr"></param>
        /// <returns></returns>
        public override bool CompareTo(Instruction Instr)
        {
            // Two instructions are equal only when AutoObject.StaticCompareTo returns 0.
            return AutoObject.StaticCompareTo(this, Instr) == 0;
        }

        /// <summary>
        /// Double les apostrophes d'une valeur insérée dans une chaîne SQL
        /// </summary>
        protected static string _SqlEscape(string Value)
        {
            // Doubles single quotes so the value stays one SQL literal, e.g. O'Neil becomes
            // O''Neil; null is returned as null.
            return Value == null ? null : Value.Replace("'", "''");
        }

        protected internal override string _SqlQuery()
        {
            // Only the number is quoted and escaped. For example, table T, field F and number 12
            // give DELETE FROM T WHERE F = '12'.
            string sqlquery = string.Format("DELETE FROM {0} WHERE {1} = '{2}'", this._Table, this._ChampInterne, _SqlEscape(this._Numero));
            return sqlquery;
        }

        protected internal override void _WriteSql(Operation Operation, double Version, NoReturns NoReturns)
        {
            try
            {
                // Runs before the command is created from this._Operation's connection.
                this._InitEnvironement(Operation);
                NoReturn NewRetour = new NoReturn(this, this._Table);

                // Préparation requète
                IDbCommand Command = this._Operation._SqlConnection.CreateCommand();

                // Recherche interne du numéro
                this._Numero = this._ReturnRNoInterne(this._ChampInterne, this._Numero, this.Table);

                // Ecriture
                Command.CommandText = this._SqlQuery();

                // A delete that affects no rows is not an error; it is logged and the rest of the
                // instruction still runs.
                if (Command.ExecuteNonQuery() == 0)
                {
                    _LogInfos(LoadPack.StringFormat("Numéro {1} n'existe pas dans la table {0}. La suppression est ignorée", this._Table, this._Numero));
                }

                // Ecriture des sous-instructions modification
                this.TypeInstruction = TypeInstruction.Replicateur;
                // Child instructions are written after the delete, with the same operation,
                // version and return list.
                if (this.Instructions.Count != 0)
                {
                    foreach (Instruction Instruction in this.Instructions)
                        Instruction._WriteSql(Operation, Version, NoReturns);
                }

                // The NoReturn is added only if every step above succeeded.
                NoReturns.Add(NewRetour);
            }
            catch (Exception ex)
            {
                // The message holds the query built from the current _Numero, which may already be
                // the mapped internal number.
                throw new Exception(this._SqlQuery(), ex);
            }
        }

        #endregion
    }
}
