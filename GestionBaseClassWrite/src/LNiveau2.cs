/*
 * Same shape as LNiveau1, for the second level. The label is stored lower-cased and trimmed, and a
 * write emits an insert-if-not-exists on Libelle only while No_Interne is empty.
 */
using System;
using System.Windows;
using RepGestionBase.Replication;

namespace GestionBase.ClassWrite
{
    public class LNiveau2 : TClassWrite
    {
        internal string _I_No_Niveau2 = "";

        internal string _C_Libelle = "";

        public string Libelle
        {
            get { return _C_Libelle; }
            set
            {
                // The value is lower-cased and trimmed before the comparison, so "ABC " matches a
                // stored "abc" and leaves the row, its key and _Modifier untouched.
                if (_C_Libelle != value.ToLower().Trim())
                {
                    _C_Libelle = value.ToLower().Trim();
                    _I_No_Niveau2 = "";
                    _Modifier = true;
                }
            }
        }

        public override Instructions InstructionWrite()
        {
            AutoClean();

            Instructions Instruction = new Instructions();

            if (No_Interne == "")
            {
                InstInsNotExist Inst = new InstInsNotExist(GetNameTable(), new Field[] { new Field("Libelle", _C_Libelle) });
                Instruction.Add(Inst);
            }
            return Instruction;
        }
    }
}
