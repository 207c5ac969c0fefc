/*
 * Builds write instructions for a modele row and for what it owns: four category objects, its
 * TCritMod entries and its theme links. Category setters lower-case the number and copy it into
 * the matching category object. InstructionWrite emits the modele insert or update only when the
 * modele or a category changed, and places each category's instructions before it with a link to
 * its id. It then passes the renderer hook, the themes and the critmods either the modele's nested
 * instruction list or, if nothing changed, the returned list.
 */
using System;
using System.Collections.Generic;
using GestionBase.ClassWrite.StuctureTable;
using RepCommon;
using RepGestionSQL;
using RepGestionBase.Replication;

namespace GestionBase.ClassWrite
{
	public class TModeles : TClassWrites<TModele>
	{
		public TModeles()
		{
		}
	}

	/// <summary>
	/// Adds to AModele the owned categories, sous-famille, critmods and themes, none of which are
	/// written as modele columns.
	/// </summary>
	public class TModele : AModele
	{
		[NonWrited]
		private TCritMods _CritMods = new TCritMods();
		[NonWrited]
        private TThemeModeles _ThemeModeles = new TThemeModeles();

		[NonWrited]
		internal LCategorie1 _Categorie1 = new LCategorie1();
		[NonWrited]
		internal LCategorie2 _Categorie2 = new LCategorie2();
		[NonWrited]
		internal LCategorie3 _Categorie3 = new LCategorie3();
		[NonWrited]
		internal LCategorie4 _Categorie4 = new LCategorie4();

		[NonWrited]
		internal TSous_Famille _Sous_Famille = new TSous_Famille();

		public override string No_Categorie1
		{
			get
			{
				return _C_No_Categorie1;
			}
			set
			{
				// Compares and stores the lower-cased value, and copies it into _Categorie1's own
				// number; a null value throws on ToLower. The other three category setters work
				// the same way.
				if(_C_No_Categorie1 != value.ToLower())
				{
					_C_No_Categorie1 = value.ToLower();
					_Categorie1._I_No_Categorie1 = _C_No_Categorie1;
					_Modifier = true;
				}
			}
		}
		public override string No_Categorie2
		{
			get
			{
				return _C_No_Categorie2;
			}
			set
			{
				if(_C_No_Categorie2 != value.ToLower())
				{
					_C_No_Categorie2 = value.ToLower();
					_Categorie2._I_No_Categorie2 = _C_No_Categorie2;
					_Modifier = true;
				}
			}
		}
		public override string No_Categorie3
		{
			get
			{
				return _C_No_Categorie3;
			}
			set
			{
				if(_C_No_Categorie3 != value.ToLower())
				{
					_C_No_Categorie3 = value.ToLower();
					_Categorie3._I_No_Categorie3 = _C_No_Categorie3;
					_Modifier = true;
				}
			}
		}
		public override string No_Categorie4
		{
			get
			{
				return _C_No_Categorie4;
			}
			set
			{
				if(_C_No_Categorie4 != value.ToLower())
				{
					_C_No_Categorie4 = value.ToLower();
					_Categorie4._I_No_Categorie4 = _C_No_Categorie4;
					_Modifier = true;
				}
			}
		}

		public TSous_Famille Sous_Famille
		{
			get
			{
				return _Sous_Famille;
			}
        }
		public LCategorie1 Categorie1
		{
			get
			{
				return _Categorie1;
			}
		}
		public LCategorie2 Categorie2
		{
			get
			{
				return _Categorie2;
			}
		}
		public LCategorie3 Categorie3
		{
			get
			{
				return _Categorie3;
			}
		}
		public LCategorie4 Categorie4
		{
			get
			{
				return _Categorie4;
			}
		}
		public TCritMods CritMods
		{
			get
			{
				return _CritMods;
			}
		}
        public TThemeModeles ThemeModeles
        {
            get
            {
                return _ThemeModeles;
            }
        }

		public string No_Modele
		{
			get
			{
				return _I_No_Modele;
			}
		}

		public TModele()
		{
		}

		/// <summary>
		/// Reads one modele by number; null becomes empty, and quotes are doubled before the number
		/// goes into the SQL literal.
		/// </summary>
		public static TModele CreateModele(string No_Modele, SQLDirectReader Source)
		{
			TModele Modele = new TModele();
			Modele.Traitment = Source;
			Modele.Read("modele.no_modele = '"+(No_Modele ?? "").Replace("'", "''")+"'");
			return Modele;
		}
        /// <summary>
        /// Reads the modele that owns the given critmod, through a subquery on critmod.
        /// </summary>
        public static TModele CreateModeleOnCritmod(string No_Critmod, SQLDirectReader Source)
        {
			TModele Modele = new TModele();
			Modele.Traitment = Source;
			Modele.Read("modele.no_modele IN (SELECT cm.no_modele FROM critmod AS cm WHERE cm.no_critmod = '"+(No_Critmod ?? "").Replace("'", "''")+"')");
			return Modele;
		}
        /// <summary>
        /// Reads a modele by barcode through the chain modele, critmod, critcode, code. Only
        /// modeles whose chain reaches a row with a matching code.code pass the IN test.
        /// </summary>
        public static TModele CreateModeleOnCodeBarre(string CodeBarre, SQLDirectReader Source)
        {
			TModele Modele = new TModele();
			Modele.Traitment = Source;
			Modele.Read("modele.no_modele IN (SELECT m.no_modele FROM modele AS m LEFT JOIN critmod AS cm ON (cm.no_modele = m.no_modele) LEFT JOIN critcode AS cc ON (cm.no_critmod = cc.no_critmod) LEFT JOIN code AS cod ON (cod.no_code = cc.no_code) WHERE cod.code = '"+(CodeBarre ?? "").Replace("'", "''")+"')");
			return Modele;
		}

		public override Instructions InstructionWrite()
		{
			AutoClean();
			Instructions List = new Instructions();

			// A change in any category is enough to rewrite the modele as well, so the category
			// instructions always have a modele instruction to link to.
			if(IsCreateInstruction() || 
				_Categorie1._Modifier || 
				_Categorie2._Modifier || 
				_Categorie3._Modifier || 
				_Categorie4._Modifier) {

				Fields Fields = new Fields();
				// Code_Modele is lower-cased before AutoFields copies it into the field list.
				_C_Code_Modele = _C_Code_Modele.ToLower();
				AutoFields(Fields);
				Instruction Inst = null;
				// An empty key means a new modele, so it is inserted. Otherwise the key is added
				// as a field and the row is updated by that key.
				if(_I_No_Modele.Length == 0) 
				{
					Inst = new InstructionInsert("Modele", Fields);
				} 
				else 
				{
					Fields.Add(new Field("No_Modele", _I_No_Modele));
					Inst = new InstructionUpdate("Modele", Fields, _I_No_Modele);
				}
				this._Instruction = Inst;
				Instructions sList1 = _Categorie1.InstructionWrite();
				Instructions sList2 = _Categorie2.InstructionWrite();
				Instructions sList3 = _Categorie3.InstructionWrite();
				Instructions sList4 = _Categorie4.InstructionWrite();
				// The first instruction of each category, when there is one, lists the modele
				// instruction's id in its Liens; ListCrit does the same for critmod levels.
				if(sList1.Count > 0)
				{
				    sList1[0].Liens.Add(Inst.IdInsttruction);
				}
				if(sList2.Count > 0)
				{
				    sList2[0].Liens.Add(Inst.IdInsttruction);
				}
				if(sList3.Count > 0)
				{
				    sList3[0].Liens.Add(Inst.IdInsttruction);
				}
				if(sList4.Count > 0)
				{
				    sList4[0].Liens.Add(Inst.IdInsttruction);
				}
				List.Add(sList1);
				List.Add(sList2);
				List.Add(sList3);
				List.Add(sList4);
				List.Add(Inst);
                // In this branch the renderer output, theme links and critmods are nested in the
                // modele instruction's Instructions, not in the returned list.
                OnInstructionsRenderer(Inst.Instructions);
                ListTheme(Inst.Instructions);
                ListCrit(Inst.Instructions);
			} else {
                // Neither the modele nor its categories changed, so the children go straight into
                // the returned list.
                OnInstructionsRenderer(List);
                ListTheme(List);
                ListCrit(List);
			}
			return List;
		}
		/// <summary>
		/// Writes each critmod that changed, or whose levels changed, with this modele's key as
		/// No_Modele. The others only get their renderer hook, called on the outer list.
		/// </summary>
		private void ListCrit(Instructions List)
		{
			foreach(TCritMod CritMod in this.CritMods) 
			{
				if(CritMod.IsCreateInstruction() || 
					CritMod._Niveau1._Modifier || 
					CritMod._Niveau2._Modifier || 
					CritMod._Niveau3._Modifier || 
					CritMod._Niveau4._Modifier) {
					// For example, a new critmod (empty key) whose quarantine is Enable is not
					// written and falls through to the outer hook; once it has a key, it is
					// written.
					if(CritMod._I_No_CritMod.Length != 0 || CritMod._C_Quarantaine != TypeQuarantaine.Enable)
					{
						Instruction Inst = null;

						Fields Fields = new Fields();

						CritMod.AutoFields(Fields);
						Fields.Add(new Field("No_Modele", _I_No_Modele));
						if(CritMod._I_No_CritMod.Length == 0) 
						{
							Inst = new InstructionInsert("Critmod", Fields);
						} 
						else 
						{
							Fields.Add(new Field("No_Critmod", CritMod._I_No_CritMod));
							Inst = new InstructionUpdate("Critmod", Fields, CritMod._I_No_CritMod);
						}
						CritMod._Instruction = Inst;
						Instructions sList1 = CritMod._Niveau1.InstructionWrite();
						Instructions sList2 = CritMod._Niveau2.InstructionWrite();
						Instructions sList3 = CritMod._Niveau3.InstructionWrite();
						Instructions sList4 = CritMod._Niveau4.InstructionWrite();
						if(sList1.Count > 0)
						{
						    sList1[0].Liens.Add(Inst.IdInsttruction);
						}
						if(sList2.Count > 0)
						{
						    sList2[0].Liens.Add(Inst.IdInsttruction);
						}
						if(sList3.Count > 0)
						{
						    sList3[0].Liens.Add(Inst.IdInsttruction);
						}
						if(sList4.Count > 0)
						{
						    sList4[0].Liens.Add(Inst.IdInsttruction);
						}
						List.Add(sList1);
						List.Add(sList2);
						List.Add(sList3);
						List.Add(sList4);
						List.Add(Inst);
                        CritMod.OnInstructionsRenderer(Inst.Instructions);
						// Skips the outer renderer call below, because the hook already ran on the
						// critmod's nested list.
						continue;
					}
				}
                CritMod.OnInstructionsRenderer(List);
			}
		}
        private void ListTheme(Instructions List)
		{
			// When the theme set changed, an existing modele's stored ThemeModele links are
			// deleted and every current theme is inserted again; a new modele has nothing to
			// delete.
			if(_ThemeModeles.IsCreateInstruction()) {
			    if(_I_No_Modele.Length != 0)
			    {
			        List.Add(new InstDeleteLien("ThemeModele", _I_No_Modele, "No_Modele"));
			    }
				Fields Fields = new Fields();

				// A single Fields object is reused: each theme's No_Theme replaces the previous
				// one, and each insert copies the fields as they stand.
				Fields.Add(new Field("No_Modele", _I_No_Modele));
                foreach (TThemeModele Theme in _ThemeModeles)
				{
				   Fields.Add(new Field("No_Theme", Theme._I_No_Theme));
				   List.Add(new InstInsLien("ThemeModele", Fields));
                }
            }
		}
	}
}
