/*
 * Stores an LNiveau4 label in trimmed lower case and inserts it with InstInsNotExist on its table
 * only when No_Interne is empty.
 */
using System;

namespace GestionBase.ClassWrite
{
	using System;
	using RepGestionBase.Replication;

	public class LNiveau4 : TClassWrite
	{
		internal string _I_No_Niveau4 = "";
		internal string _C_Libelle = "";

		public string Libelle
		{
			get { return _C_Libelle; }
			set
			{
				if (_C_Libelle != value.ToLower().Trim())
				{
					_C_Libelle = value.ToLower().Trim();
					// Any new label drops the stored id; for example " Pulls" is stored as "pulls"
					// and _I_No_Niveau4 becomes empty.
					_I_No_Niveau4 = "";
					_Modifier = true;
				}
			}
		}

		public LNiveau4() {}

		public override Instructions InstructionWrite()
		{
			AutoClean();
			Instructions Collect = new Instructions();
			if (No_Interne == "")
			{
				InstInsNotExist Instruction = new InstInsNotExist(GetNameTable(),
					new Field[] { new Field("Libelle", _C_Libelle) });
				Collect.Add(Instruction);
			}
			return Collect;
		}
	}
}
