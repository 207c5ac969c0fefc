/*
 * Base for price-per-tarification records holding a tarification number, an article number and a
 * price PV, with setters that flag _Modifier only on change. InstructionWrite collects the fields
 * and picks the instruction to build: for a new row, NonModif chooses InstPrix instead of
 * InstInsToUpdate; for a known row, the internal number is appended as a key field. The built
 * instruction is stored in _Instruction and its sub-instructions are passed to InsertList.
 */
using RepCommon;
using RepGestionSQL;
using TemplateObjet;
using RepGestionBase;
using RepGestionBase.Replication;
using GestionBase.ClassWrite.StuctureTable;

namespace GestionBase.ClassWrite.StuctureTable
{
	public abstract class APrix_Tarification : TClassWrite
	{
		public bool NonModif = false;

		#region Variables
		internal string _I_No_Prix_Tarification = "";

		internal string _C_No_Tarification;
		internal string _C_No_Article;
		internal decimal _C_PV;
		#endregion

		#region Attributs

		public string No_Tarification
		{
			set
			{
				if (_C_No_Tarification != value)
				{
					_C_No_Tarification = value;
					_Modifier = true;
				}
			}
			get { return _C_No_Tarification; }
		}

		public string No_Article
		{
			set
			{
				if (_C_No_Article != value)
				{
					_C_No_Article = value;
					_Modifier = true;
				}
			}
			get { return _C_No_Article; }
		}

		public decimal PV
		{
			set
			{
				if (_C_PV != value)
				{
					_C_PV = value;
					_Modifier = true;
				}
			}
			get { return _C_PV; }
		}

		#endregion

		#region méthodes

		public override Instructions InstructionWrite()
		{
			AutoClean();
			Instructions inss = new Instructions();
			if (IsCreateInstruction())
			{
				Fields fieldss = new Fields();
				AutoFields(fieldss);
				Instruction ins = null;
				if (No_Interne.Length == 0)
				{
					// A row without an internal number becomes either InstPrix or InstInsToUpdate,
					// depending on NonModif; both get the fields from AutoFields.
					if(NonModif)
						ins = new InstPrix(fieldss);
					else
						ins = new InstInsToUpdate(GetNameTable(), fieldss);
				}
				else
				{
					// The key is added after AutoFields, under the name of the first entry of
					// _ListChamps, so it comes last in the field list.
					fieldss.Add(new Field(_ListChamps[0].Name, No_Interne));
					ins = new InstInsToUpdate(GetNameTable(), fieldss);
				}
				_Instruction = ins;
				inss.Add(ins);
				InsertList(ins.Instructions);
			}
			else
			{
				// With nothing to write, the empty list is still passed to InsertList, and an
				// empty list is returned.
				InsertList(inss);                              
			}
			return inss;
		}
		#endregion
	}
}
