/*
 * Updates one row identified by its internal number, given directly or through a magic id resolved
 * from the operation's _DicMagic map. In record mode, _WriteSql fills empty magic fields from that
 * map, publishes filled ones, resolves the number and executes. In replicator mode, it checks that
 * the row exists and redirects to the holder of a matching unique field when that is another row.
 * Under TLR, it may also queue a full update. Both paths end with the instruction in replicator
 * mode and its NoReturn recorded, and the IInstructionCascade members switch the follow-up update
 * off through MAJUpdate.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

using logger;
using RepCommon;
using RepGestionSQL;
using TemplateObjet;

namespace RepGestionBase.Replication
{
    [Serializable]
    public class InsUpdateMagic : InstructionIU, IInstructionCascade
    {
        protected string _Numero = "";
        /// <summary>
        /// 0 means no magic id; otherwise the id replaces _Numero during record-mode writing.
        /// </summary>
        protected uint _NumeroMagic = 0;

        [XmlAttribute("Numero")]
        public string Numero { get { return _Numero; } set { _Numero = value; } }
        [XmlAttribute("Magic")]
        public uint NumeroMagic { get { return _NumeroMagic; } set { _NumeroMagic = value; } }
        /// <summary>
        /// When false, the TLR follow-up update in replicator mode is skipped; StopCascade clears
        /// it.
        /// </summary>
        public bool MAJUpdate = true;

        public InsUpdateMagic()
        {
        }

        public InsUpdateMagic(string table, Field[] fields, string Numero)
            : base(table, fields)
        {
            _Numero = Numero;
        }

        public InsUpdateMagic(string table, Fields fields, string Numero)
            : base(table, fields)
        {
            _Numero = Numero;
        }

        public InsUpdateMagic(string table, Field[] fields, MagicNumber Numero)
            : base(table, fields)
        {
            _NumeroMagic = Numero.Magic;
        }

        public InsUpdateMagic(string table, Fields fields, MagicNumber Numero)
            : base(table, fields)
        {
            _NumeroMagic = Numero.Magic;
        }
        public override bool CompareTo(Instruction Instr)
        {
            return AutoObject.StaticCompareTo(this, Instr) == 0;
        }
        protected internal override string _SqlQuery()
        {
            StringBuilder Insert = new StringBuilder();

            Insert.Append("UPDATE ");
            Insert.Append(_Table);
            Insert.Append(" SET ");

            // A UField adds its value to the column, as in qty = qty + 3, while every other field
            // overwrites it.
            foreach (Field Field in _Fields)
            {
                if (Field is UField)
                {
                    Insert.Append(Field.Champ);
                    Insert.Append(" = ");
                    Insert.Append(Field.Champ);
                    Insert.Append(" + ");
                    Insert.Append(Field.SafeValue(_Operation._Environment, _Operation._SqlConnection, false));
                    Insert.Append(", ");
                }
                else
                {
                    Insert.Append(Field.Champ);
                    Insert.Append(" = ");
                    Insert.Append(Field.SafeValue(_Operation._Environment, _Operation._SqlConnection, false));
                    Insert.Append(", ");
                }
            }

            // Drops the comma and space left after the last field.
            Insert = Insert.Remove(Insert.Length - 2, 2);

            // Single quotes in the number are doubled before it is placed in the literal.
            Insert.AppendFormat(" WHERE {0} = '{1}'", _ChampInterne, _Numero == null ? null : _Numero.Replace("'", "''"));

            return Insert.ToString();
        }
        protected internal override void _WriteSql(Operation Operation, double Version, NoReturns NoReturns)
        {
            _InitEnvironement(Operation);

            /* Construction d'un retour en cas de succès
             * .Contient le numéro interne qui vient en plus des champs (Table.Champ.Valeur)
             * .Contient la Table
             * .Contient un tableau de champs dit valeur, valeur-valeur, valeur-valeur-valeur autorisé
             */

            NoReturn Return = new NoReturn(this, _Table);

            if (TypeInstruction == TypeInstruction.Replicateur)
            {
                Fields.Add(new Field(ChampInterne(), _Numero));

                _ChangeNumeroKey();

                // _Numero is reread from the fields after _ChangeNumeroKey, so the existence check
                // and the WHERE clause use that value.
                _Numero = Fields.ValeurChamp(ChampInterne());

                if (_Exist(_Numero))
                {
                    if (!_ExistChampUnique(true))
                    {
                        _Execute();
                    }
                    else
                    {
                        // The unique value is already held by a row; when that is another row,
                        // mapping and internal numbers move from Actual to Unique and the update
                        // targets Unique.
                        string Unique = _ReturnChampUnique(), Actual = _Numero;
                        if (Unique == Actual)
                        {
                            _Execute();
                        }
                        else
                        {
                            _GestionMappage(Actual, Unique);
                            _WarpNoInterne(Actual, Unique);
                            _Fields.Add(new Field(_ChampInterne, Unique));
                            _Numero = Unique;
                            _Execute();
                        }
                    }

                    if (_Operation._Environment.Daemon.IsTLR && MAJUpdate)
                    {
                        // Only plain fields are queued, so UField increments are not sent a second
                        // time.
                        Fields flds = new Fields();

                        foreach (Field field in _Fields)
                        {
                            if (!(field is UField))
                            {
                                flds.Add(field);
                            }
                        }

                        InstructionUpdate toUp = new InstructionUpdate(_Table, flds, _Numero);
                        toUp.DNRAM = DNRAM;
                        AddUpdate(toUp);
                    }
                }
                else
                {
                    // A missing row is only logged as a warning; nothing is executed or thrown.
                    LogWarning(new UEG_Exception(33554547, _Fields.ValeurChamp(_ChampInterne), _Table));
                }
            }
            else
            {
                List<Field> LstField = new List<Field>();

                foreach (Field Field in _Fields)
                {
                    if (Field is MagicField)
                    {
                        uint currentMagic = (Field as MagicField).MagicID;
                        // An empty magic field takes the value registered under its id; without
                        // one the write fails.
                        if (Field.Value == "")
                        {
                            if (Operation._EspaceOperation._DicMagic.ContainsKey(currentMagic))
                            {
                                LstField.Add(new Field(Field.Champ, Operation._EspaceOperation._DicMagic[currentMagic].Valeur));
                            }
                            else
                            {
                                throw new UEG_Exception(16777373);
                            }
                        }
                        else
                        {
                            // A filled magic field publishes its value, and the first value
                            // registered for an id is kept.
                            if (!Operation._EspaceOperation._DicMagic.ContainsKey(currentMagic))
                            {
                                Operation._EspaceOperation._DicMagic.Add(currentMagic, new NoReturns.IDRetour(currentMagic, Field.Value, true));
                            }
                        }
                    }
                }

                foreach (Field Field in LstField)
                {
                    _Fields.Add(Field);
                }

                // The magic id, when set, overrides the number given to the constructor and must
                // already be registered.
                if (_NumeroMagic != 0)
                {
                    if (Operation._EspaceOperation._DicMagic.ContainsKey(_NumeroMagic))
                    {
                        _Numero = Operation._EspaceOperation._DicMagic[_NumeroMagic].Valeur;
                    }
                    else
                    {
                        throw new UEG_Exception(16777373);
                    }
                }

                // Convert.ToInt64 throws if the resolved number is not numeric, before anything is
                // executed.
                Return.No_Interne = Convert.ToInt64(_Numero);
                _Execute();
            }

            // Once marked as replicator, a later _WriteSql takes the existence-check path.
            TypeInstruction = TypeInstruction.Replicateur;

            NoReturns.Add(Return);
        }

        public void StopCascade()
        {
            MAJUpdate = false;
        }

        public bool DoCascade()
        {
            return MAJUpdate;
        }
        public void SetReplicateurInstruction()
        {
            TypeInstruction = TypeInstruction.Replicateur;
        }
        public Instruction GetInstruction()
        {
            return this;
        }
    }
}
