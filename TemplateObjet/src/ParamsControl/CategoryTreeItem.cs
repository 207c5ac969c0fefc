using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace TemplateObjet.ParamsControl
{
    /// <summary>
    /// Définit un arbre de catégory de paramètres, permet
    /// aussi de récupérer la liste des paramètres alloués à 
    /// cette catégorie.
    /// </summary>
    public class CategoryTreeItem : IEnumerable, System.IComparable
    {
        /// <summary>
        /// Items triés.
        /// </summary>
        private CategoryTreeItem[]              _Ordered;

        /// <summary>
        /// Liste ordonnées des paramètres.
        /// </summary>
        private ListeClone<Param>               _OrderedSet;

        /// <summary>
        /// Liste des paramètres.
        /// </summary>
        private List<Param>                     _Params = new List<Param>();

		/// <summary>
		/// Liste des catégories.
		/// </summary>
		private Dictionary<string, CategoryTreeItem> _Items = new Dictionary<string, CategoryTreeItem>();

        /// <summary>
        /// Category encapsulée.
        /// </summary>
        public readonly ParamCategory            Category;

        /// <summary>
        /// Construit avec la catégorie encapsulé.
        /// </summary>
        /// <param name="category"></param>
        internal CategoryTreeItem(ParamCategory category)
        {
            Category = category;
        }

        /// <summary>
        /// Récupère la liste des Params, ainsi que tous les params des sous-catégories (recursivement).
        /// </summary>
        public Param[] AllParams
        {
            get
            {
            List<Param> RetList = new List<Param>();
            // Child parameters come before this item's own parameters.
            foreach (CategoryTreeItem Child in Ordered)
                RetList.AddRange(Child.AllParams);
            RetList.AddRange(_Params);
            return RetList.ToArray();
            }
        }

        /// <summary>
        /// Recupère la liste des paramètres.
        /// </summary>
        public Param[]        Params
        {
            get { return _Params.ToArray(); }
        }

        /// <summary>
        /// Récupère la liste des CategorieTreeItem enfants, dansl'ordre d'insertion (non trié).
        /// </summary>
        public CategoryTreeItem[]	UnOrdered
        {
            get
            {
                lock (this)
                {
                    CategoryTreeItem[] RetList = new CategoryTreeItem[_Items.Count];
                    _Items.Values.CopyTo(RetList, 0);
                    return RetList;
                }
            }
        }

		/// <summary>
		/// Recupère la liste des CategorieTreeItem enfants, triés dans l'ordre des Priorities définit dans les paramètres.
		/// </summary>
		public  CategoryTreeItem[]	Ordered 
        {
            get
            {
                lock (this)
                {
                    if (_Ordered == null)
                    {
                        List<CategoryTreeItem> RetList = new List<CategoryTreeItem>();
                        foreach (CategoryTreeItem pc in _Items.Values)
                            RetList.Add(pc);

                        RetList.Sort();

                        _Ordered = RetList.ToArray();
                    }
                    return _Ordered;
                }
            }
        }

        /// <summary>
        /// Recupère la liste des CategorieTreeItem enfants, triés dans l'ordre inverse des Priorities définit dans les paramètres.
        /// </summary>
        public CategoryTreeItem[]	IOrdered
        {
            get
            {
                lock (this)
                {
                    CategoryTreeItem[] Orderes = Ordered;
                    CategoryTreeItem[] RetList = new CategoryTreeItem[Orderes.Length];
                    int Cur = Orderes.Length - 1;
                    foreach (CategoryTreeItem pc in Orderes)
                        RetList[Cur--] = pc;
                    return RetList;
                }
            }
        }


		/// <summary>
		/// Ajoute une catégorie dans ce categorie Item.
		/// </summary>
		/// <param name="TreeItem"></param>
		internal void	Add(CategoryTreeItem TreeItem)
		{
			// A duplicate name is ignored and the first tree item added is kept.
			if (!_Items.ContainsKey(TreeItem.Category.Name))
			{
				_Items.Add(TreeItem.Category.Name , TreeItem);
				// Invalidates the cached sort so the next Ordered call rebuilds it.
				_Ordered = null;
			}
		}

        /// <summary>
        /// Ajoute un paramètre dans cette catégorie.
        /// </summary>
        /// <param name="Param"></param>
        internal void AddParam(Param Param)
        {
            // Does not reset _OrderedSet, so a ParamOrdered already built will not show parameters
            // added afterwards.
            _Params.Add(Param);
        }

        /// <summary>
        /// Récupère la liste des paramètres tiré par le paramètre Priority.
        /// </summary>
        public ListeClone<Param> ParamOrdered
        {
            get
            {
                lock (this)
                {
                    if (_OrderedSet == null)
                    {
                        _OrderedSet = new ListeClone<Param>();

                        foreach (Param Param in _Params)
                            _OrderedSet.Add(Param);

                        _OrderedSet.Sort(new Comparison<Param>(Param.PrioritySorter));
                    }

                    return _OrderedSet;
                }
            }
        }


        /// <summary>
        /// CLone ce CategoryTreeItem sans récupérer les enfants.
        /// </summary>
        /// <returns></returns>
        public CategoryTreeItem CloneWithoutSubCategories()
        {
            // Shares the same ParamCategory and Param instances; only the list is new.
            CategoryTreeItem RetVal = new CategoryTreeItem(Category);
            RetVal._Params.AddRange(_Params);
            return RetVal;
        }

        /// <summary>
        /// Récupère l'énumérateur pour les enfants.
        /// </summary>
        /// <returns></returns>
        public IEnumerator GetEnumerator()
        {
            return _Items.Values.GetEnumerator();
        }

        /// <summary>
        /// Comparaison avec un autre CategoryTreeItem.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public int CompareTo(object obj)
        {
            if (obj is CategoryTreeItem)
                return Category.CompareTo((obj as CategoryTreeItem).Category);
            // Non-tree items compare as equal.
            return 0;
        }
    }
}
