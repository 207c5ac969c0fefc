/*
 * Sets the quarantine column of many rows of one table in a single UPDATE, choosing rows whose
 * internal key is in a list of numbers. After the update, child instructions run in order on the
 * same operation. The return entry for this table is added to NoReturns only after all of them
 * complete without throwing.
 */
using LoadResources;
using logger;
using RepCommon;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Xml.Serialization;

namespace RepGestionBase.Replication
{

    public class InstQuarantaineMasse : InstructionDelete
    {
        /// <summary>
        /// Because DefaultValue matches the field initializer, XmlSerializer omits TQuarantaine
        /// when it is Enable, and deserialization still yields Enable.
        /// </summary>
        [System.ComponentModel.DefaultValueAttribute(TypeQuarantaine.Enable)]
        [XmlAttribute("TQuarantaine")]
        public TypeQuarantaine Quarantaine
        {
            get { return _Quarantaine; }
            set { _Quarantaine = value; }
        }

        protected RepCommon.TypeQuarantaine _Quarantaine = TypeQuarantaine.Enable;
        protected List<string> _ListNo = new List<string>();

        public List<string> ListNo
        {
            get { return _ListNo; }
            set { _ListNo = value; }
        }


        public InstQuarantaineMasse()
        {
        }

        public InstQuarantaineMasse(string table, List<string> Numeros, TypeQuarantaine Quarantaine)
            : base(table, "")
        {
            _Quarantaine = Quarantaine;
            // The caller's list is stored, not copied, so later changes to it change which rows
            // are updated.
            _ListNo = Numeros;
        }

        // suppression normal, remise en quarantaine
        public InstQuarantaineMasse(string table, List<string> Numeros)
            : this(table, Numeros, TypeQuarantaine.Enable)
        {
        }

        protected internal override string _SqlQuery()
        {
            // The quarantine value goes in as the enum's integer. The listed numbers pass through
            // TraitementMasseMappage before GenerationIN builds the IN list.
            string query = string.Format("UPDATE {1} SET Quarantaine = {0} WHERE {2} IN({3})", (int)_Quarantaine, _Table, _ChampInterne, StringSQL.GenerationIN(TraitementMasseMappage(_ListNo)));
            return query;
        }

        protected internal override void _WriteSql(Operation Operation, double Version, NoReturns NoReturns)
        {
            string query ="";

            try
            {
                _InitEnvironement(Operation);

                NoReturn NoReturn = new NoReturn(this, this._Table);

                IDbCommand cmd = _Operation._SqlConnection.CreateCommand();
                cmd.CommandText = _SqlQuery();
                // When no row matches, it is logged as information rather than treated as an
                // error, and processing continues.
                if (cmd.ExecuteNonQuery() == 0)
                {
                    _LogInfos(LoadPack.StringFormat("Aucun numéro trouver dans la liste de la table {0}", _Table, _Numero));
                }

                TypeInstruction = TypeInstruction.Replicateur;

                if (Instructions.Count != 0) {
                    foreach (Instruction instruction in Instructions)
                    {
                        instruction._WriteSql(Operation, Version, NoReturns);
                    }
                }

                NoReturns.Add(NoReturn);

            }
            catch (System.Exception ex)
            {
                throw new UEG_Exception(ex, 0, query);
            }
        }




    }
}
