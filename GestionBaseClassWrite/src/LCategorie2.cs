/*
 * Category record identified by its label: setting Libelle normalises the label, and
 * InstructionWrite emits a conditional insert only while no internal number is known.
 */
using System;
using RepCommon;
using RepGestionSQL;
using TemplateObjet;
using RepGestionBase;
using RepGestionBase.Replication;
using GestionBase.ClassWrite.StuctureTable;

namespace GestionBase.ClassWrite
{
	public class LCategorie2 : TClassWrite
	{
		#region Variables
		internal string _I_No_Categorie2 = "";

		internal string _C_Libelle = "";
		#endregion

		#region Attributs

		public string Libelle
		{
			set
			{
				// The stored label is compared lowercased against the new value lowercased and
				// trimmed, so " ABC " matches "abc". A real change stores the normalised form and
				// clears the category number, so the object is no longer tied to the previous
				// label's number.
				if (_C_Libelle.ToLower() != value.ToLower().Trim())
				{
					_C_Libelle = value.ToLower().Trim();
					_I_No_Categorie2 = "";
					_Modifier = true;
				}
			}
			get
			{
				return _C_Libelle;
			}
		}

		#endregion

		#region méthodes

		public override Instructions InstructionWrite()
		{
			AutoClean();
            Instructions ins = new Instructions();
			// Only an object without an internal number yields an instruction: an InstInsNotExist
			// on the Libelle field alone. Otherwise the returned list is empty.
			if (No_Interne == "")
			{
				InstInsNotExist instins = new InstInsNotExist(GetNameTable(), new Field[] { new Field("Libelle", _C_Libelle) });
				ins.Add(instins);
			}
			return ins;
		}

		#endregion

	}
}
