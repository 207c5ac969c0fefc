using System;
using System.Collections;

namespace TemplateObjet.ParamsControl
{
	/// <summary>
	/// Description résumée de ParamCategory.
	/// </summary>
	public class ParamCategory : IAutoObject
	{
		public readonly string			Name;					//Le nom de la catégorie
		public readonly string			Category;				//La catégorie père de cette catégorie
		public readonly string			IconName;				//Le nom de l'icone du dll à afficher près de cette catégorie dans l'interface d'édition
		public readonly string			Title;					//Le titre de la catégorie
		/// <summary>
		/// Categories built without an index get 32768, so they sort after explicitly indexed ones.
		/// </summary>
		public readonly int				Index					= 32768; //Permet d'ordonner les catégories. Sert en interne pour trier les catégories

		public ParamCategory(string category, string name, string title, string iconName)
		{
			this.Name		= name.ToLower();
			this.Category	= category.ToLower();
			this.Title		= title;
			this.IconName	= iconName;
		}
		public ParamCategory(string category, string name, int index, string title, string iconName)
		{
			this.Name		= name.ToLower();
			this.Category	= category.ToLower();
			this.Title		= title;
			this.IconName	= iconName;
			this.Index		= index;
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

		/// <summary>
		/// Casts without checking, so a non-category throws. Sorts by Index, then by Title.
		/// </summary>
		public int CompareTo(object obj)
		{
			ParamCategory parent	= (ParamCategory)obj;
			int ret	= this.Index.CompareTo(parent.Index);
			if (ret == 0)
				return this.Title.CompareTo(parent.Title);
			return ret;
		}

		public int CompareTo(Hashtable Analyse, object obj)
		{
			return AutoObject.StaticCompareTo(Analyse, this, obj);
		}

		#endregion
	}
}
