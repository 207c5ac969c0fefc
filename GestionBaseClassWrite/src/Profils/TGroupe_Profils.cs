/*
 * Holds one profile group: its name, its rights stored as a serialized string, and a member
 * collection that is not written with the group's own row. CreateGroupeProfils loads a group by
 * key, then Construction hands the loaded key to the members. InstructionWrite builds the
 * replication batch in a fixed order: delete the old composition links, write the group, write the
 * members, then link each member instruction to the group's instruction.
 */
using Parametre;

namespace GestionBase.ClassWrite.Profils
{
	public sealed class TGroupe_Profils : TClassWrite
	{
		[NonWrited]
		private TGroupeProfilsMembres _Membres = new TGroupeProfilsMembres();
		internal string _I_No_Groupe_Profils = "";
		internal string _C_GroupName = "";
		internal string _C_Rights = "";

		public TGroupeProfilsMembres Membres
		{
			get {return this._Membres;}
		}

		public string Nom
		{
			get {return this._C_GroupName;}
			set
			{
				// The name is kept in lower case. Comparing against the lowered value means that
				// setting "Admin" over a stored "admin" leaves the record unmodified.
				if (this._C_GroupName != value.ToLower())
				{
					this._C_GroupName = value.ToLower();
					_Modifier = true;
				}
			}
		}

		public JaldaNex.Rights Rights
		{
			get
			{
				return JaldaNex.Rights.FromString(_C_Rights, false);
			}
			set
			{
				// Rights are compared in their serialized form, so assigning equal rights does not
				// flag a change.
				string s = _C_Rights;
				_C_Rights = value.SaveToString();
				if (s != _C_Rights)
					_Modifier = true;
			}
		}

		public TGroupe_Profils()
		{
			this.Jointure = "RIGHT";
		}

		public static TGroupe_Profils CreateGroupeProfils(string No_Groupe_Profils, RepGestionSQL.SQLDirectReader Source)
		{
			TGroupe_Profils T=new TGroupe_Profils();
			T.Traitment = Source;
			T.Read("groupe_profils.no_groupe_profils = '" + (No_Groupe_Profils ?? "").Replace("'", "''") + "'");
			return T;
		}

		public override RepGestionBase.Replication.Instructions InstructionWrite()
		{
			AutoClean();

			RepGestionBase.Replication.Instructions Instructions = new RepGestionBase.Replication.Instructions();

			// Existing composition rows are deleted only for a group that already has a key and
			// whose members will emit instructions. The members are then rewritten in full after
			// the delete.
			if (this._I_No_Groupe_Profils.Length > 0 && this._Membres.IsCreateInstruction())
				Instructions.Add(new RepGestionBase.Replication.InstDeleteLien(@"groupe_profils_composition", this._I_No_Groupe_Profils, "No_Groupe_Profils"));

			Instructions.Add(base.InstructionWrite());
			if (this._Membres.IsCreateInstruction())
				Instructions.Add(this._Membres.InstructionWrite());

			if (this.Instruction != null)
			{
				foreach (TGroupe_Profils_Composition Temp in this._Membres)
				{
					if (Temp.Instruction != null)
						this.Instruction.Liens.Add(Temp.Instruction.IdInsttruction);
				}
			}

			return Instructions;
		}

		public override void Construction(System.Data.IDataReader Reader, TemplateObjet.HashTableClone ListeChampRequete, System.Collections.Generic.List<ITClassWrites> ListSDs)
		{
			base.Construction (Reader, ListeChampRequete, ListSDs);

			this._Membres.No_Groupe_Profils = this.No_Interne;
		}
	}
}
