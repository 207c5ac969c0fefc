/*
 * TPaMonnaies holds an article's purchase prices in one currency, and TPaMonnaiess is its
 * collection. Its InstructionWrite builds an InstInsToUpdate when no internal number is known, or
 * an InstructionUpdate keyed by that number. It then runs OnInstructionsRenderer and InsertList on
 * the new instruction's children, or on the empty result when there is nothing to create.
 */
using RepCommon;
using RepGestionBase.Replication;
namespace GestionBase.ClassWrite
{
    public class TPaMonnaiess:TClassWrites<TPaMonnaies>
    {
    }

    public class TPaMonnaies : TClassWrite
    {
        internal string _C_No_Article;
        internal string _C_No_Monnaies;
        internal decimal _C_Pa_HC;
        internal decimal _C_PA;

        internal string _I_No_PaMonnaies = "";
        /// <summary>
        /// A public scratch value with no setter, so changing it never sets _Modifier.
        /// </summary>
        public decimal PaModif;

        public string No_Article
        {
            get { return _C_No_Article; }
            set
            {
                if (_C_No_Article != value)
                {
                    _C_No_Article = value;
                    _Modifier = true;
                }
            }
        }

        public string No_Monnaies
        {
            get { return _C_No_Monnaies; }
            set
            {
                if (_C_No_Monnaies != value)
                {
                    _C_No_Monnaies = value;
                    _Modifier = true;
                }
            }
        }

        public decimal Pa_HC
        {
            get { return _C_Pa_HC; }
            set
            {
                if (_C_Pa_HC != value)
                {
                    _C_Pa_HC = value;
                    _Modifier = true;
                }
            }
        }

        public decimal PA
        {
            get { return _C_PA; }
            set
            {
                if (_C_PA != value)
                {
                    _C_PA = value;
                    _Modifier = true;
                }
            }
        }

        /// <summary>
        /// Sets the internal number field without marking a change.
        /// </summary>
        public void SetNo_Interne(string No_Interne)
        {
            _I_No_PaMonnaies = No_Interne;
        }

        public override Instructions InstructionWrite()
        {
            AutoClean();
            Instructions result = new Instructions();

            if (IsCreateInstruction())
            {
                Fields ListChamps = new Fields();
                AutoFields(ListChamps);

                Instruction instr = null;

                if (No_Interne.Length == 0)
                {
                    instr = new InstInsToUpdate(GetNameTable(), ListChamps);
                }
                else
                {
                    // A field named after the first entry of _ListChamps is added carrying
                    // No_Interne, and the update is keyed on that same number.
                    ListChamps.Add(new Field(_ListChamps[0].Name, No_Interne));
                    instr = new InstructionUpdate(GetNameTable(), ListChamps, No_Interne);
                }
                _Instruction = instr;
                result.Add(instr);
                // The hooks and InsertList work on the new instruction's child list, so anything
                // they add is nested under it.
                OnInstructionsRenderer(instr.Instructions);
                InsertList(instr.Instructions);
            }
            else
            {
                OnInstructionsRenderer(result);
                InsertList(result);
            }
            return result;
        }
    }
}
