using System;

using RepCommon;
using RepGestionBase.Replication;

namespace GestionBase.ClassWrite.StuctureTable
{
	/// <summary>
	/// Classe abstraite des Membres
	/// </summary>
	public abstract class AMembre : TClassWrite
	{
		#region variables interne a la classe

		/// <summary>
		/// Empty means no member number has been assigned yet; it is only read here, through
		/// No_Membre, and nothing in this class sets it.
		/// </summary>
		internal string _I_No_Membre = "";					// No de Membre
		/// <summary>
		/// Starts as null, unlike most string fields here, so a member with no client family keeps
		/// null until the setter runs.
		/// </summary>
		internal string _C_No_FamilleClient;				// No Famille Client
		internal string _C_No_Tarification;					// No Tarification
		internal string _C_Ident = "";							// Ident
		internal string _C_Nom = "";									// Nom
		internal string _C_Prenom = "";							// Prenom
		internal string _C_Tel1 = "";									// Téléphone 1
		internal string _C_Tel2 = "";									// Téléphone 2
		internal int _C_Sexe;													// Sexe
		internal string _C_Mail = "";									// Mail
		internal string _C_Memo = "";									// Memo
		internal string _C_MotDePasse = "";					// Mot de Passe
		internal bool _C_Chef = true;									// Chef de Famille
		internal int _C_JJ1;													// Jour Anniversaire 1
		internal int _C_JJ2;													// Jour Anniversaire 2
		internal int _C_JJ3;													// Jour Anniversaire 3
		internal int _C_MM1;													// Mois Anniversaire 1
		internal int _C_MM2;													// Mois Anniversaire 2
		internal int _C_MM3;													// Mois Anniversaire 3
		internal int _C_AA1;													// Année Anniversaire 1
		internal int _C_AA2;													// Année Anniversaire 2
		internal int _C_AA3;													// Année Anniversaire 3
		internal int _C_Crit1;												// Critère 1
		internal int _C_Crit2;												// Critère 2
		internal int _C_Crit3;												// Critère 3
		/// <summary>
		/// "%nil%" is the starting value of the photo sequence number, so a never-set sequence is a
		/// non-empty string, not "".
		/// </summary>
		internal string _C_No_SequencePhoto = "%nil%";// No Sequencephoto
		
		// Octet 0 :
		// 			Bit 0 : TypeMailingMembre Typedu mailing 0=membre,1=fidelite
		internal int _C_Flag;

		/// <summary>
		/// The six totals below have getters only and are stripped from every insert or update in
		/// InstructionWrite, so a write never sends them.
		/// </summary>
		internal decimal _C_TotalAvoir;				// Total des Avoirs
		internal decimal _C_TotalCredit;			// Total des Crédits
		internal decimal _C_TotalArrhes;			// Total des Arrhes
		internal decimal _C_TotalAcompte;			// Total des Acomptes
		internal decimal _C_TotalBonCad;			// Total des Bons Cadeaux
		internal decimal _C_TotalChCad;				// Total des Chèques Cadeaux
		#endregion

		#region variables de la classe
		/// <summary>
		/// Without this flag, an update drops the motdepasse field; set it to true before
		/// InstructionWrite to have a changed password written.
		/// </summary>
		private bool _ModifMotDePasse;
		public bool ModifMotDePasse
		{
			get { return _ModifMotDePasse; }
			set { _ModifMotDePasse = value; }
		}
		public decimal TotalAvoir 
		{	get {return (this._C_TotalAvoir);} }

		public decimal TotalCredit 	
		{	get {return (this._C_TotalCredit);} }

		public decimal TotalArrhes 	
		{	get {return (this._C_TotalArrhes);} }

		public decimal TotalAcompte
		{	get {return (this._C_TotalAcompte);} }

		public decimal TotalBonCad 	
		{	get {return (this._C_TotalBonCad);} }

		public decimal TotalChCad 	
		{	get {return (this._C_TotalChCad);} }

		// Type du mailing (uniquement le bit 0 du Flag)
		public TypeMailingMembre TypeMailingMembre
		{
			// Masks to bit 0, so any higher bits stored in _C_Flag never affect the mailing type.
			get {return (TypeMailingMembre)((int)this._C_Flag&1);}
			set 
			{	if((this._C_Flag & 1) != (int)value) 
				{	
					// Clears bit 0, then adds the value; this assumes the enum value is 0 or 1,
					// since a larger value would spill into the higher bits. Example: flag 6 set
					// to 1 gives (6 & ~1) + 1 = 7.
					this._C_Flag = (this._C_Flag & ~1)+(int)value;
					this._Modifier = true;
				}
			}
		}
		// Numéro de séquence photo
		new public string No_SequencePhoto
		{
			get { return this._C_No_SequencePhoto;}
			set 
			{	if(this._C_No_SequencePhoto != value) 
				{	this._C_No_SequencePhoto = value; 
					this._Modifier	= true;
				}
			}
		}

		// No de Famille de Client
		public string No_FamilleClient
		{
			get {return (this._C_No_FamilleClient);}
			// The value is lower-cased before comparing, so "ABC" after "abc" is no change and
			// does not mark the row as modified. A null value throws on ToLower.
			set {	if (this._C_No_FamilleClient != value.ToLower()) 
						{	this._C_No_FamilleClient = value.ToLower(); 
							this._Modifier= true;
						}
			}
		}

		// No de Tarification
		public string No_Tarification
		{
			get {return (this._C_No_Tarification);}
			set {	if (this._C_No_Tarification != value.ToLower()) 
						{	this._C_No_Tarification = value.ToLower(); 
							this._Modifier= true;
						}
			}
		}

		/// <summary>
		/// Récupération de l'Ident
		/// </summary>
		public string Ident 
		{	get {	return this._C_Ident;}
			set 
			{	if (this._C_Ident != value.ToLower()) 
				{	this._C_Ident = value.ToLower(); 
					this._Modifier=true;
				}
			}
		}

		/// <summary>
		/// Récupération du Nom
		/// </summary>
		public string Nom
		{	get {	return this._C_Nom;}
			set 
			{	if (this._C_Nom != value.ToLower()) 
				{	this._C_Nom = value.ToLower(); 
					this._Modifier=true;
				}
			}
		}

		/// <summary>
		/// Récupération du Prénom
		/// </summary>
		public string Prenom 
		{	get {return this._C_Prenom;}
			set 
			{	if (this._C_Prenom != value.ToLower()) 
				{	this._C_Prenom = value.ToLower(); 
					this._Modifier=true;
				}
			}
		}

		/// <summary>
		/// Récupération du Telephone1
		/// </summary>
		public string Tel1 
		{	get {return this._C_Tel1;}
			set 
			{	if (this._C_Tel1 != value.ToLower()) 
				{	this._C_Tel1 = value.ToLower(); 
					this._Modifier=true;
				}
			}
		}

		/// <summary>
		/// Récupération du Telephone2
		/// </summary>
		public string Tel2 
		{	get {return this._C_Tel2;}
			set 
			{	if (this._C_Tel2 != value.ToLower()) 
				{	this._C_Tel2 = value.ToLower(); 
					this._Modifier=true;
				}
			}
		}

		/// <summary>
		/// Récupération du sexe
		/// </summary>
		public RepCommon.Sexe Sexe 
		{	get {return (RepCommon.Sexe)this._C_Sexe;}
			set 
			{	if (this._C_Sexe != (int)value) 
				{	this._C_Sexe = (int)value; 
					this._Modifier=true;
				}
			}
		}

		/// <summary>
		/// Récupération du Mail
		/// </summary>
		public string Mail 
		{	get {return this._C_Mail;}
			set 
			{	if (this._C_Mail != value.ToLower()) 
				{	this._C_Mail = value.ToLower(); 
					this._Modifier=true;
				}
			}
		}

		/// <summary>
		/// Récupération du Mot de Passe
		/// </summary>
		public string MotDePasse 
		{	get {return this._C_MotDePasse;}
			set 
			{	if (this._C_MotDePasse != value.ToLower()) 
				{	this._C_MotDePasse = value.ToLower(); 
					this._Modifier=true;
				}
			}
		}

		/// <summary>
		/// Récupération du Jour Anniversaire 1
		/// </summary>
		public int JJ1 
		{	get {return this._C_JJ1;}
			set 
			{	if (this._C_JJ1 != value) 
				{	this._C_JJ1 = value; 
					this._Modifier=true;
				}
			}
		}

		/// <summary>
		/// Récupération du Jour Anniversaire 2
		/// </summary>
		public int JJ2 
		{	get {return this._C_JJ2;}
			set 
			{	if (this._C_JJ2 != value) 
				{	this._C_JJ2 = value; 
					this._Modifier=true;
				}
			}
		}

		/// <summary>
		/// Récupération du Jour Anniversaire 3
		/// </summary>
		public int JJ3 
		{	get {return this._C_JJ3;}
			set 
			{	if (this._C_JJ3 != value) 
				{	this._C_JJ3 = value; 
					this._Modifier=true;
				}
			}
		}

		/// <summary>
		/// Récupération du Mois Anniversaire 1
		/// </summary>
		public int MM1 
		{	get {return this._C_MM1;}
			set 
			{	if (this._C_MM1 != value) 
				{	this._C_MM1 = value; 
					this._Modifier=true;
				}
			}
		}

		/// <summary>
		/// Récupération du Mois Anniversaire 2
		/// </summary>
		public int MM2 
		{	get {return this._C_MM2;}
			set 
			{	if (this._C_MM2 != value) 
				{	this._C_MM2 = value; 
					this._Modifier=true;
				}
			}
		}

		/// <summary>
		/// Récupération du Mois Anniversaire 3
		/// </summary>
		public int MM3 
		{	get {return this._C_MM3;}
			set 
			{	if (this._C_MM3 != value) 
				{	this._C_MM3 = value; 
					this._Modifier=true;
				}
			}
		}

		/// <summary>
		/// Récupération de l'Année Anniversaire 1
		/// </summary>
		public int AA1 
		{	get {return this._C_AA1;}
			set 
			{	if (this._C_AA1 != value) 
				{	this._C_AA1 = value; 
					this._Modifier=true;
				}
			}
		}

		/// <summary>
		/// Récupération de l'Année Anniversaire 2
		/// </summary>
		public int AA2 
		{	get {return this._C_AA2;}
			set 
			{	if (this._C_AA2 != value) 
				{	this._C_AA2 = value; 
					this._Modifier=true;
				}
			}
		}

		/// <summary>
		/// Récupération de l'Année Anniversaire 3
		/// </summary>
		public int AA3 
		{	get {return this._C_AA3;}
			set 
			{	if (this._C_AA3 != value) 
				{	this._C_AA3 = value; 
					this._Modifier=true;
				}
			}
		}

		/// <summary>
		/// Récupération du Critère 1
		/// </summary>
		public int Crit1 
		{	get {return this._C_Crit1;}
			set 
			{	if (this._C_Crit1 != value) 
				{	this._C_Crit1 = value; 
					this._Modifier=true;
				}
			}
		}

		/// <summary>
		/// Récupération du Critère 2
		/// </summary>
		public int Crit2 
		{	get {return this._C_Crit2;}
			set 
			{	if (this._C_Crit2 != value) 
				{	this._C_Crit2 = value; 
					this._Modifier=true;
				}
			}
		}

		/// <summary>
		/// Récupération du Critère 3
		/// </summary>
		public int Crit3 
		{	get {return this._C_Crit3;}
			set 
			{	if (this._C_Crit3 != value) 
				{	this._C_Crit3 = value; 
					this._Modifier=true;
				}
			}
		}

		/// <summary>
		/// Récupération du Memo
		/// </summary>
		public string Memo 
		{	get {	return this._C_Memo;}
			set 
			{	if (this._C_Memo != value.ToLower()) 
				{	this._C_Memo = value.ToLower(); 
					this._Modifier=true;
				}
			}
		}

		/// <summary>
		/// Récupération du Chef de Famille
		/// </summary>
		public bool Chef 
		{	get {return this._C_Chef;}
			set 
			{	if (this._C_Chef != value) 
				{	this._C_Chef = value; 
					this._Modifier=true;
				}
			}
		}

		/// <summary>
		/// Récupération du No de Membre
		/// </summary>
		
		public string No_Membre 
		{	get {	return this._I_No_Membre;}
		}
		#endregion

		#region constructeur
		/// <summary>
		/// Constructeur de la classe TMembre
		/// </summary>
		public AMembre ()
		{
		}
		#endregion

		#region méthodes

		public override void AutoFields(Fields fields)
		{
			base.AutoFields (fields);
		}

		public override Instructions InstructionWrite()
		{
			Instructions list = base.InstructionWrite ();

			// Works only on the instruction the base built; a subclass that builds another kind of
			// instruction keeps every field.
			if(this.Instruction != null && this.Instruction is InstructionIU)
			{
				InstructionIU instruction = this.Instruction as InstructionIU;
				// The totals are removed by column name after the field list is built, so each
				// name must match the column name in lower case.
				instruction.Fields.Remove(instruction.Fields.ReturnObject("totalavoir"));
				instruction.Fields.Remove(instruction.Fields.ReturnObject("totalcredit"));
				instruction.Fields.Remove(instruction.Fields.ReturnObject("totalarrhes"));
				instruction.Fields.Remove(instruction.Fields.ReturnObject("totalacompte"));
				instruction.Fields.Remove(instruction.Fields.ReturnObject("totalboncad"));
				instruction.Fields.Remove(instruction.Fields.ReturnObject("totalchcad"));

				// On an insert the password is always written; on an update it is written only
				// when ModifMotDePasse is true, whatever the Modifier flag says.
				if(this.Instruction is InstructionInsert == false && ModifMotDePasse == false)
				{
					instruction.Fields.Remove(instruction.Fields.ReturnObject("motdepasse"));
				}
			}

			return list;
		}

		#endregion
	}
}
