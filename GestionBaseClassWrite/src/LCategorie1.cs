/*
 * Stores a category label in trimmed lower case and, when No_Interne is empty, writes it as one
 * InstInsNotExist on its table using that label.
 */
using RepGestionBase.Replication;
using System;

namespace GestionBase.ClassWrite
{
	public class LCategorie1 : TClassWrite
	{
		internal string _I_No_Categorie1 = "";
		internal string _C_Libelle = "";
		
		public string Libelle
		{
			get { return _C_Libelle; }
			set
			{
                // Case and surrounding spaces are ignored: with "robes" stored, assigning " ROBES
                // " changes nothing, while a different label clears the id; value must not be
                // null.
                if (_C_Libelle.ToLower() != value.ToLower().Trim())
                {
                    _C_Libelle = value.ToLower().Trim();
                    _I_No_Categorie1 = "";
                    _Modifier = true;
                }
			}
		}
		
		public LCategorie1() {}

        public override Instructions InstructionWrite()
        {
            AutoClean();
            Instructions Collect = new Instructions();
            if (No_Interne == "")
            {
                InstInsNotExist Instruction = new InstInsNotExist(GetNameTable(), new Field[] { new Field("Libelle", _C_Libelle) });
                Collect.Add(Instruction);
            }
            return Collect;
        }
	}
}
