/*
 * A first-level label that is stored lower-case and trimmed. It is written only as an
 * insert-if-absent keyed on Libelle.
 */
using System;
using System.Windows;
using RepGestionBase.Replication;

namespace GestionBase.ClassWrite
{
    public class LNiveau1 : TClassWrite
    {
        internal string _I_No_Niveau1 = "";
        internal string _C_Libelle = "";

        public string Libelle
        {
            get
            {
                return _C_Libelle;
            }
            set
            {
                // The comparison uses the normalized value, so setting " Rouge " after "rouge"
                // changes nothing. A real change also clears the stored key.
                if (_C_Libelle != value.ToLower().Trim())
                {
                    _C_Libelle = value.ToLower().Trim();
                    _I_No_Niveau1 = "";
                    _Modifier = true;
                }
            }
        }

        public override Instructions InstructionWrite()
        {
            AutoClean();

            Instructions Instruction = new Instructions();

            // A row that already has an internal number yields an empty instruction list.
            if (No_Interne == "")
            {
                InstInsNotExist Inst = new InstInsNotExist(GetNameTable(), new Field[] { new Field("Libelle", _C_Libelle) });
                Instruction.Add(Inst);
            }
            return Instruction;
        }
    }
}
