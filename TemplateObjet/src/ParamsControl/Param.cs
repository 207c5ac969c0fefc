using System;
using System.ComponentModel;
using System.Collections;

namespace TemplateObjet.ParamsControl
{
	/// <summary>
	/// Description résumée de Param.
	/// </summary>
	public class Param : IAutoObject
	{
		public readonly string			Name;					//Nom du paramètre
		public readonly string			Title;					//Titre à afficher
		public readonly string			Description;			//Description du paramètre à utiliser pour une éventuelle aide
		public readonly string			Category;				//Le nom de la catégorie où doit se trouver le param dans l'interface d'édition
		/// <summary>
		/// 32768 is the sort position for parameters built without an explicit index, so they come
		/// after low indexes.
		/// </summary>
		public readonly int				Index						= 32768;	//Permet d'ordonner les paramètres. Sert en interne pour trier les paramètres d'une catégorie
		public readonly object			DefaultValue;			//La valeur par défaut du paramètre
		public readonly ParamType		Type;					//Le type du paramètre enum param type, servira a créer le controle en automatique mais me badge entre les formats
		public readonly ParamLocation	SaveMethod;				//Spécifie ou sera stocké la valeur.
		public readonly object[]		Configuration;			//Eventuel configuration supplementaire, (le pattern d'une maskinput,...)

		/// <summary>
		/// Sorts by Index ascending, then by Title. A null Title throws when two indexes are equal.
		/// </summary>
		public static int PrioritySorter(Param p1, Param p2)
		{
			if (p1.Index < p2.Index) return -1;
			else if (p1.Index > p2.Index) return 1;
			else return p1.Title.CompareTo(p2.Title);
		}

		public Param(string category, string name, string title, ParamType type, object defaultValue, ParamLocation saveMethod, string description, params object[] config)
		{
			// Name and category are lowercased so that lookups ignore case. A null name or
			// category throws NullReferenceException.
			this.Name			= name.ToLower();
			this.Title			= title;
			this.Category		= category.ToLower();
			this.DefaultValue	= defaultValue;
			this.SaveMethod		= saveMethod;
			this.Type			= type;
			this.Description	= description;
			this.Configuration	= config;
		}
		public Param(string category, string name, int index, string title, ParamType type, object defaultValue, ParamLocation saveMethod, string description, params object[] config)
		{
			this.Name			= name.ToLower();
			this.Title			= title;
			this.Category		= category.ToLower();
			this.DefaultValue	= defaultValue;
			this.SaveMethod		= saveMethod;
			this.Type			= type;
			this.Description	= description;
			this.Configuration	= config;
			this.Index			= index;
		}

		#region IAutoObject Members

		public object Clone()
		{
			return AutoObject.StaticClone(this);
		}

		public object Clone(Hashtable Analyse)
		{
			return AutoObject.StaticClone(Analyse, this);
		}

		public int CompareTo(object obj)
		{
			return AutoObject.StaticCompareTo(this, obj);
		}

		public int CompareTo(Hashtable Analyse, object obj)
		{
			return AutoObject.StaticCompareTo(Analyse, this, obj);
		}

		#endregion
	}
}
