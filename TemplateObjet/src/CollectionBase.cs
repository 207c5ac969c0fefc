using System;
using System.Collections.Generic;

namespace TemplateObjet
{
	/// <summary>
	/// Collection generique d'objets
	/// </summary>
	/// <typeparam name="T">Type de donnée de la collection</typeparam>
	public class CollectionBase<T> : System.Collections.CollectionBase 
	{
        /// <summary>Retourne l'objet stocké dans l'index index</summary>
        public T this[int index]
        {
            // The cast throws InvalidCastException if the stored item is not a T, which OnValidate
            // prevents for items added through List.
            get { return (T)this.List[index]; }
            set { this.List[index] = value; }
        }

        /// <summary>
        /// Ajoute un nouvel élément
        /// </summary>
		public int Add(T value)
		{
			return this.List.Add(value);
		}

		/// <summary>
        /// Retourne la position de l'élement dans la collection, -1 si il n'est pas trouvé
        /// </summary>
		public int IndexOf(T value)
		{
			return this.List.IndexOf(value);
		}

		public void Insert(int index, T value)
		{
			this.List.Insert(index, value);
		}

		/// <summary>
        /// Supprime un élément de la liste
        /// </summary>
		public void Remove(T value)
		{
			this.List.Remove(value);
		}

		/// <summary>
        /// Retourne vrai si l'element est trouvé, sinon faux
        /// </summary>
		public bool Contains(T value)
		{
			return this.List.Contains(value);
		}

		/// <summary>
		/// These empty overrides add no behaviour; overriding them in a subclass hooks every change
		/// made through List.
		/// </summary>
		protected override void OnInsert(int index, object value)
		{
		}

		protected override void OnRemove(int index, object value)
		{
		}

		protected override void OnSet(int index, object oldValue, object newValue)
		{
		}

        protected override void OnValidate(object value)
		{
			// Every add, insert or set through List passes here, so a wrong type is rejected
			// before the collection changes. A null value fails the is test and is rejected too.
			if (!(value is T))
			{
                throw new ArgumentException("value must be of type T.", "value");
			}
		}

        /// <summary>
        /// Retourne cette collection en soiu la forme d'une liste générique
        /// </summary>
        public virtual List<T> ToList()
        {
            // This returns a new list copied in index order, so changing it leaves the collection
            // untouched.
            List<T> RetList = new List<T>();
            foreach (T o in this)
                RetList.Add(o);
            return RetList;
        }
	}
}
