/*
 * Extends AEntSol with a collection of entsolmagasin links and sets Jointure to "RIGHT". When an
 * existing record's link collection has changes to write, InstructionWrite first deletes its
 * entsolmagasin rows by No_Entsol and then appends the base instructions. AutoFields swaps the
 * libelle field for an AutoIncrementStringField with the same column and value.
 */
using System;
using RepGestionBase.Replication;
using RepGestionSQL;
using TemplateObjet;

namespace GestionBase.ClassWrite
{
	public class TEntSol : AEntSol
	{
		private TEntsolMagasins _EntsolMagasin = new TEntsolMagasins();

		public TEntsolMagasins EntsolMagasin
        {
			get{return _EntsolMagasin;}
		}

		public TEntSol()
		{
			Jointure = "RIGHT";
		}

		public static TEntSol CreateOnEntSol(string No_EntSol, SQLDirectReader Source)
		{
			TEntSol et = new TEntSol();
			et.Traitment = Source;
			et.Read(string.Format("entsol.no_entsol = '{0}'", (No_EntSol ?? "").Replace("'", "''")));
			return et;
		}

		public void SetNo_EntSol(string No_EntSol)
		{
			_I_No_EntSol = No_EntSol;
		}

		public override Instructions InstructionWrite()
		{
			AutoClean();
			Instructions _Instructions = new Instructions();
			if (_I_No_EntSol.Length > 0 && _EntsolMagasin.IsCreateInstruction())
            {
				_Instructions.Add(new InstDeleteLien("entsolmagasin", _I_No_EntSol, "No_Entsol"));
			}
			// Added after the delete so the removal comes first in the returned list.
			_Instructions.Add(base.InstructionWrite());
			return _Instructions;
		}

		public override void AutoFields(Fields fields)
		{
				base.AutoFields(fields);
				Field F = fields.ReturnObject("libelle");
				if (F != null)
				{
					fields.Remove(F);
					fields.Add(new AutoIncrementStringField(F.Champ, F.Value));
				}
				
		}
	}
}
