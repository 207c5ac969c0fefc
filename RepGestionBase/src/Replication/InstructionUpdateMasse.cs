/*
 * Applies one UPDATE to every row whose internal key is in ListNo. Plain fields are assigned, and
 * UField fields are added to the current column value. When executed as a replicator on a TLR
 * daemon with MAJUpdate set, it queues a follow-up InstructionUpdateMasse through AddUpdate. That
 * copy holds only the assigned fields, and the IInstructionCascade members let callers switch this
 * off. Nested instructions then run, and the NoReturn is added last.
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
    public class InstructionUpdateMasse : InstructionIU, IInstructionCascade
    {
        protected List<string> _ListNo = new List<string>();

        public List<string> ListNo { get { return _ListNo; } set { _ListNo = value; } }
        public bool MAJUpdate = true;

        public InstructionUpdateMasse()
        {
        }

        public InstructionUpdateMasse(string table, Field[] fields, List<string> Numeros)
            : base(table, fields)
        {
            _ListNo = Numeros;
        }

        public InstructionUpdateMasse(string table, Fields fields, List<string> Numeros)
            : base(table, fields)
        {
            _ListNo = Numeros;
        }
        public override bool CompareTo(Instruction Instr)
        {
            // Two instructions are equal when AutoObject.StaticCompareTo returns 0.
            return AutoObject.StaticCompareTo(this, Instr) == 0;
        }
        protected internal override string _SqlQuery()
        {
            StringBuilder Insert = new StringBuilder();

            Insert.Append("UPDATE ");
            Insert.Append(_Table);
            Insert.Append(" SET ");

            // Each field adds "col = value, " or, for a UField, "col = col + value, ". Fields a
            // (UField, 5) and b give "UPDATE t SET a = a + 5, b = 'x', " before the trailing
            // separator is cut.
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

            // Removes the final ", " appended by the last field.
            Insert = Insert.Remove(Insert.Length - 2, 2);

            // The numbers pass through TraitementMasseMappage before being joined into the IN list
            // on _ChampInterne.
            Insert.AppendFormat(" WHERE {0} IN({1})", _ChampInterne, StringSQL.GenerationIN((IEnumerable<string>)TraitementMasseMappage(_ListNo)));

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

            _ChangeNumeroKey();

            if (TypeInstruction == TypeInstruction.Replicateur)
            {
                _Execute();

                // The follow-up is queued only on a TLR daemon while MAJUpdate is true. It keeps
                // only non-UField fields, so the copy assigns values and never increments.
                if (_Operation._Environment.Daemon.IsTLR && MAJUpdate)
                {
                    Fields flds = new Fields();

                    foreach (Field field in _Fields)
                    {
                        if (!(field is UField))
                        {
                            flds.Add(field);
                        }
                    }

                    {
                        InstructionUpdateMasse toUp = new InstructionUpdateMasse(_Table, flds, _ListNo);

                        // The queued copy inherits DNRAM from this instruction.
                        toUp.DNRAM = DNRAM;

                        AddUpdate(toUp);
                    }
                }
            }
            else
            {
                _Execute();
            }

            // Forced to Replicateur before the nested instructions run, whatever the initial type
            // was.
            TypeInstruction = TypeInstruction.Replicateur;

            if (Instructions.Count != 0)
            {
                foreach (Instruction Instr in Instructions)
                {
                    Instr._WriteSql(Operation, Version, NoReturns);
                }
            }

            NoReturns.Add(Return);
        }
        /// <summary>
        /// After StopCascade, a later _WriteSql queues no follow-up update.
        /// </summary>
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
