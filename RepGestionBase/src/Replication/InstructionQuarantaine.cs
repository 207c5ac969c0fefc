/*
 * Sets the quarantine column of one row, found by its internal number, to the integer value of
 * Quarantaine. The incoming number is first converted to the local internal number, then the
 * UPDATE runs, nested instructions follow, and a NoReturn for the table is recorded last.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using RepCommon;
using RepGestionBase.Replication;
using LoadResources;
using RepGestionBase.Replication.Utilities;
using RepGestionSQL;

namespace RepGestionBase.Replication
{
    /// <summary>
    /// Stock les informations d'une instruction de mise en quarantaine
    /// </summary>
    public class InstructionQuarantaine : InstructionDelete
    {
        #region Attributs publiques

        [System.ComponentModel.DefaultValue(TypeQuarantaine.Enable)]
        [XmlAttribute("TQuarantaine")]
        public TypeQuarantaine Quarantaine
        {
            get { return this._Quarantaine; }
            set { this._Quarantaine = value; }
        }
        protected TypeQuarantaine _Quarantaine = TypeQuarantaine.Enable;

		#endregion

		#region Constructeurs

		public InstructionQuarantaine()
        {
        }

        public InstructionQuarantaine(String table, String Numero, TypeQuarantaine Quarantaine)
            : base(table, Numero)
        {
            this._Quarantaine = Quarantaine;
        }

        #endregion

        #region Méthodes utilitaires, usage interne

        /// <summary>
        /// Uses the already mapped _Numero, escaped and quoted, with the enum cast to int, giving
        /// for example UPDATE t SET quarantaine = 1 WHERE champ = 'N1'. If called before _WriteSql,
        /// it still holds the incoming number.
        /// </summary>
        protected internal override string _SqlQuery()
        {
            string sqlquery = string.Format("UPDATE {1} SET quarantaine = {0} WHERE {2} = '{3}'", (int)this._Quarantaine, this._Table, this._ChampInterne, _SqlEscape(this._Numero));
            return sqlquery;
        }

        protected internal override void _WriteSql(Operation Operation, double Version, NoReturns NoReturns)
        {
            string sql = "";
            try
            {
                this._InitEnvironement(Operation);
                NoReturn NewRetour = new NoReturn(this, this._Table);

                // Préparation requète
                IDbCommand Command = this._Operation._SqlConnection.CreateCommand();

                // Recherche interne du numéro
                this._Numero = this._ReturnRNoInterne(this._ChampInterne, this._Numero, this.Table);

                // Ecriture
                Command.CommandText = this._SqlQuery();

                // A missing row is only logged; the quarantine is skipped without error and
                // processing continues.
                if (Command.ExecuteNonQuery() == 0)
                {
                    _LogInfos(LoadPack.StringFormat("Numéro {1} n'existe pas dans la table {0}. La quarantaine est ignorée", this._Table, this._Numero));
                }

                // Ecriture des sous-instructions modification
                this.TypeInstruction = TypeInstruction.Replicateur;
                // Nested instructions run after the update, with the same operation and result
                // list.
                if (this.Instructions.Count != 0)
                {
                    foreach (Instruction Instruction in this.Instructions)
                        Instruction._WriteSql(Operation, Version, NoReturns);
                }

                // The NoReturn is added only when the update and every nested instruction have
                // succeeded.
                NoReturns.Add(NewRetour);
            }
            catch (Exception ex)
            {
                throw new logger.UEG_Exception(ex, 0, sql);
            }
        }

        #endregion
    }
}
