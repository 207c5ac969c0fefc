/*
 * TGencod is a code row of type Gencod that also carries a CritMod and a LibTaille number, and
 * TGencods is its collection. Its InstructionWrite emits one InstGencod, or an InstDoublon when
 * the type has been switched to Doublon. Under that instruction it nests an InstInsLien into
 * critcode carrying those two numbers and an empty no_code.
 */
using RepGestionBase.Replication;
using GestionBase.ClassWrite.StuctureTable;

namespace GestionBase.ClassWrite
{
    public class TGencods : TClassWrites<TGencod>
    { }

    public class TGencod : ACode
    {
        protected string _No_CritMod = "";
        protected string _No_LibTaille = "";

        /// <summary>
        /// This setter does not set _Modifier.
        /// </summary>
        public string No_CritMod
        {
            get { return _No_CritMod; }
            set { _No_CritMod = value; }
        }

        public string No_LibTaille
        {
            get { return _No_LibTaille; }
            set { _No_LibTaille = value; }
        }

        public TGencod()
        {
            _C_Type = (int)RepCommon.TTypeDeCode.Gencod;
        }

        public void SetNo_Code(string No_Code)
        {
            _I_No_Code = No_Code;
        }

        public override Instructions InstructionWrite()
        {
            AutoClean();
            Instructions result = new Instructions();

            // An empty list is returned when there is nothing to create; the built instruction is
            // also kept in _Instruction for callers that link to it.
            if (IsCreateInstruction())
            {
                Fields ListChamps = new Fields();
                AutoFields(ListChamps);
                Instruction instr = null;

                if (_C_Type == (int)RepCommon.TTypeDeCode.Doublon)
                {
                    instr = new InstDoublon(ListChamps, _No_CritMod, _No_LibTaille);
                    _Instruction = instr;
                }
                else
                {
                    instr = new InstGencod(ListChamps, _No_CritMod, _No_LibTaille);
                    _Instruction = instr;
                }

                Fields ListChampsLiens = new Fields();
                ListChampsLiens.Add(new Field("no_critmod", _No_CritMod));
                ListChampsLiens.Add(new Field("no_libtaille", _No_LibTaille));
                ListChampsLiens.Add(new Field("no_code", ""));

                InstInsLien instrGencod = new InstInsLien("critcode", ListChampsLiens);

                instr.Instructions.Add(instrGencod);
                result.Add(instr);
            }
            return result;
        }
    }
}
