using System;
using RepCommon;

namespace GestionBase.ClassWrite.StuctureTable
{
	/// <summary>
	/// Définition de la class abstraite des Modeles
	/// </summary>
	public abstract class AModele : TClassWrite
	{
		#region variables de la classe
		internal string	_I_No_Modele = "";							// No interne du Modele
		/// <summary>
		/// The foreign-key numbers start as the text "null", not an empty string or a null
		/// reference, so an unset link always has this literal value.
		/// </summary>
		internal string _C_No_Sous_Famille="null";			// No de Sous Famille
		internal string _C_No_Marque="null";						// No de Marque
		internal string _C_No_Grille_Taille="null";			// No de Grille de Taille
		internal string _C_No_Groupe_Taxe="null";				// No de Groupe de Taxe
		internal string _C_No_Etiquette="null";					// No d'Etiquette de Style

		/// <summary>
		/// The low four bits hold TypeModeles; the other bits are kept by that setter.
		/// </summary>
		internal int    _C_Flag;													// Type Modèle
		internal string _C_Code_Modele = "";						// Code du Modele
		internal string _C_Libelle = "";								// Libellé du Modèle
		internal int		_C_Encombrement = 0;						// Encombrement du Colis

		internal string _C_No_Categorie1 ="null";						// No Categorie 1
		internal string _C_No_Categorie2 ="null";						// No Categorie 2
		internal string _C_No_Categorie3 ="null";						// No Categorie 3
		internal string _C_No_Categorie4 ="null";						// No Categorie 4
		#endregion
		/// <summary>
		/// Permet de récupérer le type de modèle
		/// </summary>
		public TypeModeles TypeModeles
		{
			// Masks to bits 0 to 3, so type values range from 0 to 15.
			get {return (TypeModeles)((int)_C_Flag & 15);}
			set
			{
				if(TypeModeles != value)
				{
					this._Modifier = true;
					// Clears the low four bits, then adds the value, which must fit in 0 to 15 or
					// it changes the higher bits. Example: flag 0x23 set to 5 gives 0x20 + 5 =
					// 0x25.
					_C_Flag = (_C_Flag & ~15) + (int)value;
				}
			}
		}

		/// <summary>
		/// Permet de récupérer le no de Sous Famille
		/// </summary>
		public string No_Sous_Famille
		{
			get {return (this._C_No_Sous_Famille);}
			set {	if (this._C_No_Sous_Famille != value.ToLower()) 
						{	this._C_No_Sous_Famille = value.ToLower(); 
							this._Modifier= true;
						}
			}
		}

		/// <summary>
		/// Permet de récupérer le no de Marque
		/// </summary>
		public string No_Marque
		{
			get {return (this._C_No_Marque);}
			set {	if (this._C_No_Marque != value.ToLower()) 
						{	this._C_No_Marque = value.ToLower(); 
							this._Modifier= true;
						}
			}
		}

		/// <summary>
		/// Permet de récupérer le no de Grille_Taille
		/// </summary>
		public string No_Grille_Taille
		{
			get {return (this._C_No_Grille_Taille);}
			set {	if (this._C_No_Grille_Taille != value.ToLower()) 
						{	this._C_No_Grille_Taille = value.ToLower(); 
							this._Modifier= true;
						}
			}
		}

		/// <summary>
		/// Permet de récupérer le no de Groupe de Taxe
		/// </summary>
		public string No_Groupe_Taxe
		{
			get {return (this._C_No_Groupe_Taxe);}
			set {	if (this._C_No_Groupe_Taxe != value.ToLower()) 
						{	this._C_No_Groupe_Taxe = value.ToLower(); 
							this._Modifier= true;
						}
			}
		}

		/// <summary>
		/// Permet de récupérer le no d'Etiquette
		/// </summary>
		public string No_Etiquette
		{
			get {return (this._C_No_Etiquette);}
			set {	if (this._C_No_Etiquette != value.ToLower()) 
						{	this._C_No_Etiquette = value.ToLower(); 
							this._Modifier= true;
						}
			}
		}

		/// <summary>
		/// Permet de récupérer le code modèle
		/// </summary>
		public string Code_Modele
		{
			get {return (this._C_Code_Modele);}
			// The model code is lower-cased and trimmed, so " AB1 " and "ab1" are the same value
			// and cause no write.
			set {	if (this._C_Code_Modele != value.ToLower().Trim()) 
						{	this._C_Code_Modele = value.ToLower().Trim(); 
							this._Modifier= true;
						}
			}
		}

		/// <summary>
		/// Permet de récupérer le libelle Modele
		/// </summary>
		public string Libelle
		{
			get {return (this._C_Libelle);}
			set {	if (this._C_Libelle != value.ToLower()) 
						{	this._C_Libelle = value.ToLower(); 
							this._Modifier= true;
						}
			}
		}

		/// <summary>
		/// Permet de récupérer l'encombrement du Modele
		/// </summary>
		public int Encombrement
		{
			get {return (this._C_Encombrement);}
			set {	if (this._C_Encombrement != value) 
						{	this._C_Encombrement = value; 
							this._Modifier= true;
						}
			}
		}

		/// <summary>
		/// Permet de récupérer le no de Categorie Niveau 1
		/// </summary>
		public virtual string No_Categorie1
		{
			// Virtual so SModele can also push the number into its category object; these setters
			// only lower-case the value and mark the row.
			get {return (this._C_No_Categorie1);}
			set {	if (this._C_No_Categorie1 != value.ToLower()) 
						{	this._C_No_Categorie1 = value.ToLower(); 
							this._Modifier= true;
						}
			}
		}

		/// <summary>
		/// Permet de récupérer le no de Categorie Niveau 2
		/// </summary>
		public virtual string No_Categorie2
		{
			get {return (this._C_No_Categorie2);}
			set {	if (this._C_No_Categorie2 != value.ToLower()) 
						{	this._C_No_Categorie2 = value.ToLower(); 
							this._Modifier= true;
						}
			}
		}

		/// <summary>
		/// Permet de récupérer le no de Categorie Niveau 3
		/// </summary>
		public virtual string No_Categorie3
		{
			get {return (this._C_No_Categorie3);}
			set {	if (this._C_No_Categorie3 != value.ToLower()) 
						{	this._C_No_Categorie3 = value.ToLower(); 
							this._Modifier= true;
						}
			}
		}

		/// <summary>
		/// Permet de récupérer le no de Categorie Niveau 4
		/// </summary>
		public virtual string No_Categorie4
		{
			get {return (this._C_No_Categorie4);}
			set {	if (this._C_No_Categorie4 != value.ToLower()) 
						{	this._C_No_Categorie4 = value.ToLower(); 
							this._Modifier= true;
						}
			}
		}
		#region Constructeurs
		protected AModele()
		{
		}
		#endregion

		#region méthodes
		/// <summary>
		/// Permet de modifier le No Modele
		/// </summary>
		/// <param name="No_Interne">No_Modele</param>
		public void SetNoInterne(string No_Interne)
		{	this._I_No_Modele = No_Interne;
		}
		#endregion
	}
}
