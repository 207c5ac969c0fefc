/*
 * Represents one link between a profile and a profile group, turned into a single link-insert
 * instruction for the groupe_profils_composition table. The two-argument constructor fills both
 * keys and sets the inherited _Modifier flag. InstructionWrite calls AutoClean first, stores the
 * link instruction in the inherited _Instruction field and returns it as a one-item list.
 */
using System.Collections.Generic;
using RepGestionBase.Replication;
using RepCommon;

namespace GestionBase.ClassWrite.Profils
{
    public class TGroupe_Profils_Composition : TClassWrite
    {
        internal string _I_No_Profil = "";
        internal string _C_No_Groupe_Profils = "";

        public string No_Profil
        {
            get
            {
                return _I_No_Profil;
            }
        }
        
        public string No_Groupe_Profils
        {
            get
            {
                return _C_No_Groupe_Profils;
            }
        }

        public TGroupe_Profils_Composition()
        {
        }

        public TGroupe_Profils_Composition(string No_Interne, string No_Groupe_Profils)
            : this()
        {
            // The first argument is stored as the profile number.
            _I_No_Profil = No_Interne;
            _C_No_Groupe_Profils = No_Groupe_Profils;
            _Modifier = true;
        }

        public override Instructions InstructionWrite()
        {
            AutoClean();
            Instructions List = new Instructions();
            _Instruction = new InstInsLien("groupe_profils_composition", new Field[] { new Field("No_Profil", _I_No_Profil), new Field("No_Groupe_Profils", _C_No_Groupe_Profils) });
            List.Add(_Instruction);
            return List;
        }
    }
}
