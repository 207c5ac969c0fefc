/*
 * Writes an extra barcode of the Doublon type into the code table, tied to a model criterion
 * (critmod) and a size (libtaille) through a critcode link row. _WriteSql strips the barcode and
 * reads every existing Doublon row with that barcode, together with its links. When one link
 * already has the same critmod and size, that code number is reused. Otherwise _InsertToUpdate
 * either rewrites the barcode of an existing code row or inserts a new row with a critcode child
 * through _BaseWriteSql. The critmod and size numbers are translated through _ReturnRNoInterne
 * before they are compared with database values.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

using System.ComponentModel.Design;
using System.Drawing.Design;

using RepCommon;
using logger;

namespace RepGestionBase.Replication
{
    public partial class InstDoublon : InstructionInsert
    {
        [XmlAttribute("No_CritMod")]
        public string No_CritMod
        {
            get { return _No_CritMod; }
            set { _No_CritMod = value; }
        }

        [XmlAttribute("No_LibTaille")]
        public string No_LibTaille
        {
            get { return _No_LibTaille; }
            set { _No_LibTaille = value; }
        }

        private string _No_CritMod = "";
        private string _No_LibTaille = "";
        
        public InstDoublon() : base() { }

        public InstDoublon(Field[] fields, string No_CritMod, string No_LibTaille): base("code", fields) 
        {
            _No_CritMod = No_CritMod;
            _No_LibTaille = No_LibTaille;
        }

        public InstDoublon(Fields fields, string No_CritMod, string No_LibTaille) : base("code", fields)
        {
            _No_CritMod = No_CritMod;
            _No_LibTaille = No_LibTaille;
        }

        /// <summary>
        /// The value is converted to a string before binding, so every parameter is sent as text
        /// whatever its source type.
        /// </summary>
        private static void _AddParam(IDbCommand Cmd, string Name, object Value)
        {
            IDbDataParameter Param = Cmd.CreateParameter();
            Param.ParameterName = Name;
            Param.Value = Convert.ToString(Value);
            Cmd.Parameters.Add(Param);
        }

        protected internal override void _WriteSql(Operation Operation, double Version, NoReturns NoReturns)
        {
            _InitEnvironement(Operation);                                                                                           // Dans _WriteSql => généralement obligatoire au démarrage de ecriture sql!!! pour toute les instructions dérivé de base
            NoReturn NoReturn = new NoReturn(this, _Table);

            _ChangeNumeroKey();

            // The "%nil%" marker is treated the same as having no code number.
            string CodeTmp = _Fields.ValeurChamp("no_code");
            if (CodeTmp == "%nil%") CodeTmp = "";

            // A critcode link as the first child overrides the critmod and size given in the
            // attributes. A known code number is also copied into that link so the link targets
            // the same code row. The cast assumes the child is an InstInsLien.
            if (_Instructions.Count > 0 && _Instructions[0].Table == "critcode")
            {
                _No_CritMod = ((InstInsLien)_Instructions[0]).Fields.ValeurChamp("no_critmod");
                _No_LibTaille = ((InstInsLien)_Instructions[0]).Fields.ValeurChamp("no_libtaille");
                if (CodeTmp != "") ((InstInsLien)_Instructions[0]).Fields.Add(new Field("no_code", CodeTmp));
            }
            // Both numbers go through _ReturnRNoInterne with their column and table before being
            // compared, at the match loop, with the critcode values read from the database.
            this._No_CritMod = _ReturnRNoInterne("no_critmod", this._No_CritMod, "critmod");
            this._No_LibTaille = _ReturnRNoInterne("no_libtaille", this._No_LibTaille, "libtaille");

            // Leading zeros and spaces are ignored, so "00123" and "123" are the same barcode and
            // the code is stored without them. An all-zero code becomes empty and is never
            // inserted.
            string CodeBarre = _Fields.ValeurChamp("code").Trim().TrimStart(new Char[] { '0' });
            if (CodeBarre != "") 
            {
                // Puts the stripped barcode in the code field so that stripped value is the one
                // written.
                _Fields.Add(new Field("code", CodeBarre));
                // Code de référenc
                string Query = String.Format("SELECT cc.no_critmod, cc.no_libtaille, c.no_code FROM code AS c LEFT JOIN critcode AS cc ON (cc.no_code = c.no_code) WHERE c.code = @code AND c.type = '{0}'", (int)TTypeDeCode.Doublon);
                // One row per pair of an existing Doublon code with this barcode and one of its
                // critcode links. A code with several links yields several rows.
                List<_ControlCrit> ControlCrit = new List<_ControlCrit>();

                IDbCommand Cmd = _Operation._SqlConnection.CreateCommand();
                Cmd.CommandText = Query;
                _AddParam(Cmd, "@code", CodeBarre);
                IDataReader Data = null;
                try
                {
                    Data = new RepGestionSQL.TextDataReader(Cmd.ExecuteReader());
                    while (Data.Read())
                    {
                        _ControlCrit tmp = new _ControlCrit();
                        tmp.No_CritMod = Data.GetString(0);
                        tmp.No_LibTaille = Data.GetString(1);
                        tmp.No_Code = Data.GetString(2);
                        ControlCrit.Add(tmp);
                    }
                }
                finally
                {
                    // The reader is closed before any further command runs on the same connection.
                    if (Data != null) Data.Close();
                    Data = null;
                }

                // A code number is reused only when both critmod and size match. For example,
                // barcode 123 linked to critmod 10 and size 2 is reused for (10, 2) but not for
                // (10, 3).
                bool bFind = false;
                foreach (_ControlCrit ct in ControlCrit)
                {
                    if (_No_CritMod == ct.No_CritMod && _No_LibTaille == ct.No_LibTaille)
                    {
                        bFind = true;
                        CodeTmp = ct.No_Code;
                        _Fields.Add(new Field("no_code", CodeTmp));
                        break;
                    }
                }

                // Here CodeTmp still holds the incoming code number, or "" if it was absent or
                // "%nil%".
                if (!bFind)
                {
                    _InsertToUpdate(CodeTmp, CodeBarre, NoReturns, Version);
                }
            }

            // The instruction is flagged as replicator and its NoReturn is added whether or not
            // anything was written.
            TypeInstruction = TypeInstruction.Replicateur;
            NoReturns.Add(NoReturn);
        }

        /// <summary>
        /// Builds the critcode link child with the current critmod and size and an empty code
        /// number. It does so only in replicator mode and only when no child exists yet, so a link
        /// that came with the data is not added twice.
        /// </summary>
        private void _LienCritCode()
        {
            if (TypeInstruction == TypeInstruction.Replicateur && _Instructions.Count == 0)
            {
                Fields Fields = new Fields();

                Fields.Add(new Field("no_critmod", _No_CritMod));
                Fields.Add(new Field("no_libtaille", _No_LibTaille));
                Fields.Add(new Field("no_code", ""));

                
                InstInsLien InsLien = new InstInsLien("critcode",Fields);

                Instructions.Add(InsLien);
            }
        }

        /// <summary>
        /// Inserts when no code number is known or none of the code rows carries it. In that case
        /// the link child is prepared first and the row goes through _BaseWriteSql. When the code
        /// row exists, only its barcode text is updated and its links are left unchanged.
        /// </summary>
        private void _InsertToUpdate(string no_code, string code, NoReturns NoReturns, double Version)
        {
        
            int doublon = 0;
            if (no_code != "")
            {
                string Query = "SELECT count(*) FROM code WHERE no_code = @no_code";
                IDbCommand Cmd = _Operation._SqlConnection.CreateCommand();
                Cmd.CommandText = Query;
                _AddParam(Cmd, "@no_code", no_code);
                doublon = Convert.ToInt32(Cmd.ExecuteScalar());
            }

            if (doublon == 0)
            {
                _LienCritCode();
                _BaseWriteSql(_Operation, Version, NoReturns);
            }
            else
            {
                String Query = "UPDATE code SET code = @code WHERE no_code = @no_code";
                IDbCommand Cmd = _Operation._SqlConnection.CreateCommand();
                Cmd.CommandText = Query;
                _AddParam(Cmd, "@code", code);
                _AddParam(Cmd, "@no_code", no_code);
                Cmd.ExecuteNonQuery();
            }
        }
        
        /// <summary>
        /// Replicator mode executes the row with its keys renumbered. On a TLR daemon with
        /// _ForceUpdateMaster set, it also queues an update keyed on the unique column. Other modes
        /// run the auto-calculations and allocate an internal number when none is found before
        /// executing. In both cases child instructions are written after this row, and the NoReturn
        /// is added last.
        /// </summary>
        protected internal void _BaseWriteSql(Operation Operation, double Version, NoReturns NoReturns)
        {
            NoReturn NoReturn = new NoReturn(this, Table);

            if (TypeInstruction == TypeInstruction.Replicateur)
            {
                _ChangeNumeroKey();
                _Execute();
                if (_Operation._Environment.Daemon.IsTLR && _ForceUpdateMaster == true)
                {
                    Fields FilterFields = new Fields();
                    foreach (Field Fields in _Fields)
                    {
                        // UField entries are left out of the update, as is the internal-number
                        // column removed just below.
                        if (!(Fields is UField)) FilterFields.Add(Fields);
                    }

                    FilterFields.Remove(FilterFields.ReturnObject(_ChampInterne));
                    string ChampUnique = _ReturnChampUnique(ref FilterFields);
                    InstructionUpdate InstUpdate = new InstructionUpdate(_Table, FilterFields, ChampUnique);
                    AddUpdate(InstUpdate);
                }
            }
            else				//TypeInstruction.Replicateur
            {
                foreach (AutoCalCul AutoCalCul in _AutoCalCuls)
                {
                    AutoCalCul.CalCul(this, NoReturns, Operation._EspaceOperation._DicMagic);
                }

                if (!this.RechercheNoInterne())
                {
                    NoReturn.No_Interne = this.CalNoInterne();
                    String InterneStr = NoReturn.No_Interne.ToString();
                    _Fields.Add(new Field(this.ChampInterne(), InterneStr));
                    _ForceNoInterne(InterneStr);
                }
                _Execute();
            }

            // The instruction is marked as replicator before its children are written.
            TypeInstruction = TypeInstruction.Replicateur;

            #region AddInstructions
            // Insertion des sous-instructions dans la liste des instructions 
            if (Instructions.Count != 0)
            {
                foreach (Instruction I in Instructions) I._WriteSql(Operation, Version, NoReturns);
            }
            #endregion
            NoReturns.Add(NoReturn);
        }

        /// <summary>
        /// One row read by the barcode lookup in _WriteSql.
        /// </summary>
        class _ControlCrit
        {
            public string No_CritMod = "";
            public string No_LibTaille = "";
            public string No_Code = "";
        }
    }
}
