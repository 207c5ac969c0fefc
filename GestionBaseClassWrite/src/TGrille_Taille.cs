/*
 * Holds a grille_taille row with its label, group number, a list of size labels and a separate
 * CompatibiliteTaille list. InstructionWrite inserts or updates the row when it has changes and
 * nests the label instructions under that row's instruction, otherwise puts them at top level;
 * compatibility entries are appended last in every case. ListLib first queues an Ordre reset for
 * each already-stored label that will be written, then queues each label's own instructions.
 */
using RepGestionBase.Replication;
using RepGestionSQL;
using TemplateObjet;
using System.Collections.Generic;

namespace GestionBase.ClassWrite
{
	public class TGrille_Taille : TClassWrite
	{
		internal string _I_No_Grille_Taille = "";
		internal string _C_Libelle = "";
		internal string _C_No_Groupe_Taille = "";

		[NonWrited]
		private TLibTailles _LibTailles = new TLibTailles();
        [NonWrited]
        public List<TLibTaille> CompatibiliteTaille = new List<TLibTaille>();

        public string No_Groupe_Taille
		{
			get {return _C_No_Groupe_Taille;}
			set
			{
				if (_C_No_Groupe_Taille != value)
				{
					_C_No_Groupe_Taille = value;
					_Modifier = true;
				}
			}
		}

		public string Libelle
		{
			get { return _C_Libelle; }
			set
			{
				if (_C_Libelle != value.ToLower())
				{
					_C_Libelle = value.ToLower();
					_Modifier = true;
				}
			}
		}

		public string No_Grille_Taille
		{
			get { return _I_No_Grille_Taille; }
		}

		public TLibTailles LibTailles
		{
			get{return _LibTailles;}
		}

		public TGrille_Taille()
		{}

		public static TGrille_Taille CreateGrille_Taille (string No_Grille_Taille, SQLDirectReader Source)
		{
			TGrille_Taille _TT = new TGrille_Taille();
			_TT.Traitment = Source;
			_TT.Read("grille_taille.no_grille_taille = '" + (No_Grille_Taille ?? "").Replace("'", "''") + "'");
			return _TT;
		}
        
        public override Instructions InstructionWrite()
        {
            AutoClean();
			Instructions Collect = new Instructions();
            if (IsCreateInstruction())
            {
                Fields ListFields = new Fields();
                AutoFields(ListFields);
                Instruction Instruction;
                // An empty id means a new row and an insert; otherwise the id is added under the
                // name of the first entry in _ListChamps and the row is updated.
                if (No_Interne.Length == 0)
                {
                    Instruction = new InstructionInsert(GetNameTable(), ListFields);
                }
                else
                {
                    ListFields.Add(new Field(_ListChamps[0].Name, No_Interne));
                    Instruction = new InstructionUpdate(GetNameTable(), ListFields, No_Interne);
                }
                Collect.Add(Instruction);
                // Label instructions go inside the grid's own instruction, grouped with it rather
                // than placed in Collect.
                ListLib(Instruction.Instructions);
            }
            else
            {
                ListLib(Collect);
            }
			// Compatibility entries are written whether or not the grid itself changed.
			foreach (TLibTaille ltl in CompatibiliteTaille)
            {
				Collect.Add(ltl.InstructionWrite());
			}
			return Collect;
        }

        private void ListLib(Instructions List)
        {
			// Every reset is queued before any label write: with a stored label "5" and a new
			// label, both changed, the order is reset 5, write 5, write new.
			foreach (TLibTaille LibTaille in _LibTailles)
			{
				if (LibTaille._I_No_LibTaille.Length != 0)
				{
					if (LibTaille.IsCreateInstruction())
					{
						/*518
						 * Update pour annuler les critères fixant Ordre comme 'unique'
						 * de la table libtaille pour lesquels, il n'y a plus de tailles.
						 */
						List.Add(new InstUpdateNoInterne("LibTaille",
							new Field[] { new Field("Ordre", "%nil%") },
							LibTaille._I_No_LibTaille));
					}
				}
			}

			foreach (TLibTaille LibTaille in _LibTailles)
			{
				if (LibTaille.IsCreateInstruction())
				{
                    List.Add(LibTaille.InstructionWrite());
				}
			}
        }

		public void SetNo_Grille_Taille (string No_Grille_Taille)
		{
			_I_No_Grille_Taille = No_Grille_Taille;
		}
	}
}
