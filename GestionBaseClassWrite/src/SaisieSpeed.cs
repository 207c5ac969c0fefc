using System;
using Parametre;
using TemplateObjet;
using TemplateObjet.API;
using RepCommon;

namespace GestionBase.ClassWrite
{
	public class RLigMvts : TClassWrites<RLigMvt>
	{
		public RLigMvts () :
			base()
		{
		}
	}

	/// <summary>
	/// Stock movement line that owns its detail lines.
	/// </summary>
	public class RLigMvt : ALigMvt
	{

		public bool PM
		{
			get {return this._PM;}
			set {this._PM = value;}
		}

		private bool _PM;
		internal RDetMvts _DetMvts = new RDetMvts();

		public RDetMvts DetMvts
		{
			get {return this._DetMvts;}
		}

		public RLigMvt():
			base()
		{
		}

		public override RepGestionBase.Replication.Instructions InstructionWrite()
		{
			AutoClean();

			RepGestionBase.Replication.Instructions Instructions = base.InstructionWrite();

			// Gérer le cas ou il faut ajouter le champ no_ligmvt dans l'instruction du détail.
			if (this.Instruction is RepGestionBase.Replication.InstructionUpdate)
			{
				// Only inserts aimed at the detail table are flagged. Table names are compared
				// case-insensitively, and other nested instructions are left as they are.
				foreach (RepGestionBase.Replication.Instruction Temp in this.Instruction.Instructions)
				{
					if (Temp is RepGestionBase.Replication.InstructionInsert && Temp.Table.ToLower() == this.DetMvts.GetNameTable().ToLower())
						((RepGestionBase.Replication.InstructionInsert) Temp).ForceUpdateMaster = true;
				}
			}

			return Instructions;
		}

		/// <summary>
		/// Positionne le no d'interne. La clée est : No_LigMvt
		/// </summary>
		/// <param name="No_LigMvt"></param>
		public void SetNo_Interne(string No_LigMvt)
		{
			// Sets the key directly without marking the object modified, so this alone produces no
			// update.
			this._I_No_LigMvt = No_LigMvt;
		}
	}
}
