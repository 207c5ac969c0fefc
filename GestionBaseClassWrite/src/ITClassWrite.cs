namespace GestionBase.ClassWrite
{
	using System;
	using System.Data;
    using System.Collections.Generic;

    using RepGestionSQL;
    using TemplateObjet;
	using RepGestionBase.Replication;

	/// <summary>
	/// Description résumée de ITClassWrite.
	/// </summary>
    public interface ITClassWrite: IAutoObject, ICloneable, IComparable
	{
		#region Propriétés Privées

		bool Modifier {
			get; 
		}
		List<ChampTCW> ListChamps { 
			get ;
		}
		string Conditions {
			get; 
			set; 
		}
		string AliasTable { 
			get ;
			set;
		}
		string Jointure {
			get;
			set;
		}
		string AddOn {
			get;
			set;
		}
		string AddJoin {
			get;
			set;
		}
		SQLDirectReader Traitment {
			get;
			set;
		}
		Instruction Instruction {
			get;
		}
		bool IsCreateInstruction();
        Instructions InstructionWrite();
		#endregion

		#region Méthodes Privées
		string SqlChamp();
		/// <summary>
		/// Cpt is passed by ref, so each call can advance one counter that the caller shares across
		/// several join clauses.
		/// </summary>
		string SqlJoin(ref int Cpt);
        /// <summary>
        /// This overload joins against a given link table and link number rather than the record's
        /// own link.
        /// </summary>
        string SqlJoin(string TableLien, string No_Lien, ref int Cpt);
		string GetNameTable();			
		/// <summary>
		/// Fills the record from the current row of Reader; ListSDs carries the related record
		/// lists filled during the same read.
		/// </summary>
		void Construction(IDataReader Reader, HashTableClone ListeChampRequete, List<ITClassWrites> ListSDs);
		void ExecuteReader();
		string GetAliasTable();
		#endregion

		#region Methodes

        void Read(string Conditions);
		// Retourne la valeur du champ LienRef
		string ReturnLien (string LienRef);
		//Force le reader à charger un nouvel enregistrement
		void ForceNew ();

		//permet d'indiquer si au moins un des champs de l'objet à été modifié ou si il a été crée
        bool IsGetModif();

		/// <summary>
		/// Read-side copy, declared apart from the ICloneable Clone.
		/// </summary>
		object
			CloneLecture();

		IDbConnection GetConnection();
		#endregion
	}
	/// <summary>
	/// Description résumée de ITClassWrites.
	/// </summary>
	public interface ITClassWrites : System.Collections.IList, ITClassWrite
	{
		/// <summary>
		/// Tells whether the list's records expose a field of this name.
		/// </summary>
		bool IsChamp(string champ);
		void Implementation(TClassWrites ClassWrites);
	}
}
