/*
 * Holds one SequenceTouches row and a collection of them. Its setters set _Modifier only on a real
 * change, and writing the row always produces an insert.
 */
using System.Windows;
using RepGestionBase.Replication;

namespace GestionBase.ClassWrite
{
    public class TSequenceTouchess : TClassWrites<TSequenceTouches>
    {
    }

    public class TSequenceTouches : TClassWrite
    {
        internal string _I_No_SequenceTouches = "";
        internal string _C_No_Touches;
        internal int _C_Touche;
        internal string _C_Ordre;

        public string No_Touches
        {
            get { return _C_No_Touches; }
            set
            {
                if (_C_No_Touches != value)
                {
                    _C_No_Touches = value;
                    _Modifier = true;
                }
            }
        }

        public int Touche
        {
            get { return _C_Touche; }
            set
            {
                if (_C_Touche != value)
                {
                    _C_Touche = value;
                    _Modifier = true;
                }
            }
        }

        public string Ordre
        {
            get { return _C_Ordre; }
            set
            {
                if (_C_Ordre != value)
                {
                    _C_Ordre = value;
                    _Modifier = true;
                }
            }
        }

        /// <summary>
        /// AutoClean runs first, then AutoFields fills the field list for one InstructionInsert on
        /// the "SequenceTouches" table. The result holds exactly that insert whatever the row's
        /// state, so writing the same object twice yields two inserts and never an update.
        /// </summary>
        public override Instructions InstructionWrite()
        {
            AutoClean();

            Fields Fields = new Fields();

            AutoFields(Fields);

            Instructions Instruction = new Instructions();

            Instruction.Add(new InstructionInsert("SequenceTouches", Fields));

            return Instruction;
        }
    }
}
