using System;
using RepCommon;
using RepGestionSQL;
using RepGestionBase.Replication;

namespace GestionBase.ClassWrite
{
	/// <summary>
	/// Liste des Lignes de Commandes
	/// </summary>
	public class TLigCdes : TClassWrites<TLigCde>
	{
		public TLigCdes()
		{
		}
	}

	/// <summary>
	/// Description des Lignes de Commandes
	/// </summary>
	public class TLigCde : TClassWrite
	{
		#region variables de la classe
		internal TDetCdes			_DetCdes;							// Detail des Commandes

		/// <summary>
		/// Starts as empty in the constructor; empty means the line has no internal number yet.
		/// </summary>
		internal  string _I_No_LigCde;									// No interne de la Ligne de Commande
		internal DateTime	_C_Date_Liv;								// Date de livraison
		internal  string _C_No_EntCde;									// No Entete cde
		internal  string _C_No_Critmod;									// No Critere Modele
		internal  string _C_Code_Ligne;								// Code de la Ligne
		internal  string _C_Ligmulti;									// Ligmulti
		/// <summary>
		/// NonReaded and NonWrited keep the critmod out of this line's own read and write; it is
		/// linked only through SetCritMod.
		/// </summary>
		[NonReaded][NonWrited]
		internal SCritMod				_CritMod;					// Critere Modele
		#endregion
		#region Propriétés
		/// <summary>
		/// Récupération du Details de commandes
		/// </summary>
		public TDetCdes DetCdes
		{ get {return this._DetCdes;}
		}

		/// <summary>
		/// Critère Modèle
		/// </summary>
		public SCritMod CritMod
		{	get {return (this._CritMod);}
		}

		/// <summary>
		/// No entcde
		/// </summary>
		public string No_EntCde
		{	get {return (this._C_No_EntCde);}
			set {	if (this._C_No_EntCde != value.ToLower()) 
						{	this._C_No_EntCde = value.ToLower(); 
							this._Modifier= true;
						}
			}
		}

		/// <summary>
		/// Date de livraison
		/// </summary>
		public DateTime Date_Liv
		{	get {return (this._C_Date_Liv);}
			set {	if (this._C_Date_Liv != value) 
						{	this._C_Date_Liv = value; 
							this._Modifier= true;
						}
			}
		}

		/// <summary>
		/// No_Critmod
		/// </summary>
		public string No_Critmod
		{	get {return (this._C_No_Critmod);}
			set {	if (this._C_No_Critmod != value.ToLower()) 
						{	this._C_No_Critmod = value.ToLower(); 
							this._Modifier= true;
						}
			}
		}

		/// <summary>
		/// Code_Ligne
		/// </summary>
		public string Code_Ligne
		{	get {return (this._C_Code_Ligne);}
			set {	if (this._C_Code_Ligne != value.ToLower()) 
						{	this._C_Code_Ligne = value.ToLower(); 
							this._Modifier= true;
						}
			}
		}

		/// <summary>
		/// Ligmulti
		/// </summary>
		public string Ligmulti
		{	get {return (this._C_Ligmulti);}
			set {	if (this._C_Ligmulti != value.ToLower()) 
						{	this._C_Ligmulti = value.ToLower(); 
							this._Modifier= true;
						}
			}
		}
		#endregion
		#region constructeur
		/// <summary>
		/// Constructeur de la classe TLigCde
		/// </summary>
		public TLigCde () : base()
		{
			this._DetCdes				= new TDetCdes ();

			this._I_No_LigCde = "";
			// The line is read with a RIGHT join.
			this.Jointure				= "RIGHT";
			// The line code is computed per no_entcde, and ligmulti by AutoMulti.
			this._AutoCalCul	= new AutoCalCul[]{ new AutoCode("code_ligne","no_entcde"), new AutoMulti("ligmulti")};
		}
		#endregion

		#region méthodes
		/// <summary>
		/// Création d'une ligne de commande à partir du critère modèle
		/// </summary>
		public static TLigCde CreateLigCde(string No_Critmod, SQLDirectReader Source)
		{	TLigCde critmodcde = new TLigCde();
			critmodcde.Traitment = Source;
			critmodcde.Read("ligcde.no_critmod = '"+(No_Critmod ?? "").Replace("'", "''")+"'");
			return(critmodcde);
		}

		/// <summary>
		/// Affecte le critmod à la ligne de commande
		/// </summary>
		/// <param name="CritMod">SCritMod</param>
		public void SetCritMod(SCritMod CritMod)
		{
			_CritMod = CritMod;
			// Copies the critmod number only when it differs. A null CritMod throws here.
			if(No_Critmod != _CritMod.No_Interne)
			{
				No_Critmod = _CritMod.No_Interne;
				_Modifier = true;
			}
		}

		/// <summary>
		/// Fixe le no interne de LigCde
		/// </summary>
		/// <param name="no_interne"></param>
		public void SetNoInterne(string no_interne)
		{	this._I_No_LigCde = no_interne;
		}

		public override Instructions InstructionWrite()
		{
			AutoClean();
			Instructions liste = base.InstructionWrite();

			// When the critmod is being inserted, it is linked to this line's instruction, so the
			// two instructions stay tied together. This assumes the base has already set
			// _Instruction.
			if(this._CritMod != null && this._CritMod._Instruction != null && this._CritMod._Instruction is InstructionInsert)
			{
				(this._CritMod._Instruction as InstructionInsert).Liens.Add(this._Instruction.IdInsttruction);
			}

			if(this.Instruction is InstructionUpdate)
			{
				foreach(Instruction instruction in this.Instruction.Instructions)
				{
					// On an update, any nested insert into the detail table gets ForceUpdateMaster
					// set to true; the table names are compared without regard to case.
					if((instruction is InstructionInsert) && (instruction.Table.ToLower()== (this.DetCdes.GetNameTable().ToLower())))
						(instruction as InstructionInsert).ForceUpdateMaster = true;
				}
			}

			return liste;
		}
		#endregion
	}
}
