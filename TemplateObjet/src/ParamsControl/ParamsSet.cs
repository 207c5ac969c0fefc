using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using LoadResources;

namespace TemplateObjet.ParamsControl
{
	/// <summary>
	/// Définit un ensemble d'option possible, par exemple pour un contrôle.
    /// note: le set est casse insensitif.
	/// </summary>
	public class ParamsSet : IEnumerable
	{
		/// <summary>
		/// Liste des options
		/// </summary>
		private	ParamListes												_Set = new ParamListes();		

		/// <summary>
		/// Liste des options triées
		/// </summary>
		private	ListeClone<Param>										_OrderedSet;

		/// <summary>
		/// Définie les dépendances des options entre elles.
		/// </summary>
		private	ListeClone<ParamDependency>								_Dependencies = new ListeClone<ParamDependency>();

		/// <summary>
		/// Liste des catégories d'options
		/// </summary>
		private	ParamCategories											_Categories = new ParamCategories();

		/// <summary>
		/// Liste des catégories triées.
		/// </summary>
		private	ListeClone<ParamCategory>								_OrderedCategories;
		

		/// <summary>
		/// Construit (vide).
		/// </summary>
		public ParamsSet()
		{
		}
		
		/// <summary>
		/// Vide les options et les dépendances d'options.
		/// </summary>
		public void	Clear()
		{
			lock(this)
			{
				_Set.Clear();
				_Categories.Clear();
				_Dependencies.Clear();

				_OrderedCategories = null;
				_OrderedSet = null;
			}
		}

		/// <summary>
		/// Ajoute une option.
        /// Si l'option existe déjà, il n'y aura pas d'ajout.
		/// </summary>
		/// <param name="OptionDescr"></param>
		public void	AddParam(Param OptionDescr)
		{
			lock(this)
			{
				if (!_Set.Contains(OptionDescr))
				{
					_Set.Add(OptionDescr);
					_OrderedSet = null;
				}
			}
		}

		/// <summary>
		/// Ajoute une dépendance d'option.
		/// </summary>
		/// <param name="Depend"></param>
		public	void	AddDependency(ParamDependency Depend)
		{
			lock(this)
			{
				_Dependencies.Add(Depend);
			}
		}

		/// <summary>
		/// Ajoute une catégorie d'options.
		/// </summary>
		/// <param name="OptionDescr"></param>
		public void	AddCategory(ParamCategory OptionDescr)
		{
			lock(this)
			{
				if (!_Categories.Contains(OptionDescr))
				{
					_Categories.Add(OptionDescr);
					_OrderedCategories = null;
				}
			}
		}

		/// <summary>
		/// Récupère la liste des options associées à cet ensemble d'options.
		/// </summary>
		/// <returns></returns>
        public System.Collections.IEnumerator GetEnumerator()
		{
			return _Set.GetEnumerator();
		}	

		/// <summary>
		/// Récupère la liste des dépendances entre options.
		/// </summary>
		/// <returns></returns>
        public System.Collections.IEnumerable GetDependencies()
		{
			return _Dependencies;
		}	

		/// <summary>
		/// Récupère si une catégory est présente.
		/// </summary>
		/// <param name="CategoryKey"></param>
		/// <returns></returns>
		public bool	ContainCategory(string CategoryKey)
		{
            // Keys are stored lowercase, so lookups lower the key first; a null key throws.
            if (_Categories.ContainsKey(CategoryKey.ToLower())) return true;
			return false;
		}

		/// <summary>
		/// Récupère la catégorie.
		/// </summary>
		/// <param name="CategoryKey">Catégory</param>
		/// <returns></returns>
		public ParamCategory	GetCategory(string CategoryKey)
		{
            string CKey = CategoryKey.ToLower();
			if (_Categories.ContainsKey(CKey))
				return _Categories[CKey];
			else return null;
		}

		/// <summary>
		/// Vérifie si une option (Param) est référencée dans cet ensemble.
		/// </summary>
		/// <param name="Key">Nom de l'option</param>
		/// <returns></returns>
		public Param	this[string Key]
		{
			get
            { 
                string LowerKey = Key.ToLower(); 
                if (_Set.ContainsKey(LowerKey)) return _Set[LowerKey];
			    return null;
            }
		}

        /// <summary>
        /// Retourne la liste ordonnées des options.
        /// </summary>
        public ListeClone<Param> Ordered
        {
            get
            {
                lock(this)
                {
                    if (_OrderedSet == null)
                    {
                        _OrderedSet = new ListeClone<Param>();

                        foreach (Param Param in _Set)
                            _OrderedSet.Add(Param);

                        _OrderedSet.Sort(new Comparison<Param>(Param.PrioritySorter));
                    }

                    return _OrderedSet;
                }
            }
        }


        /// <summary>
        /// Retourne la liste ordonnées des categories.
        /// </summary>
        public ListeClone<ParamCategory> OrderedCategories
        {
            get
            {
                lock (this)
                {
                    if (_OrderedCategories == null)
                    {
                        _OrderedCategories = new ListeClone<ParamCategory>();

                        foreach (ParamCategory Category in _Categories)
                            _OrderedCategories.Add(Category);

                        _OrderedCategories.Sort();
                    }

                    return _OrderedCategories;
                }
            }
        }


        /// <summary>
        /// Retourne la longueur.
        /// </summary>
		public int	Length
		{
			get { return _Set.Count; }
		}

		/// <summary>
		/// Recupère la catégory la plus haute dans la hierarchie du Param.
        /// Un Param peut être dépendant de Category-2 > Category-1 > Category > NomParam.
        /// Cette méthode retourne la Category-2, soit la categorie la plus haute.
		/// </summary>
		/// <param name="key"></param>
		/// <returns></returns>
		public ParamCategory	GetTopRootCategory(Param Param)
		{
			if (Param.Category != "")
				return _RecursiveTopRootCategory(Param.Category.ToLower());
            else return null;
		}

		/// <summary>
		/// Recherche récursive.
		/// </summary>
		/// <param name="categoryName"></param>
		/// <returns></returns>
		private ParamCategory _RecursiveTopRootCategory(string CategoryName)
		{
            if (_Categories.ContainsKey(CategoryName))
            {
                ParamCategory Category = _Categories[CategoryName];

                if (Category.Category != "")
                    return _RecursiveTopRootCategory(Category.Category.ToLower());
                return Category;
            }
            else return null;
		}

        /// <summary>
        /// Création d'un tableau de categorie de paramètres, chaque catégorie contient un accès aux paramêtres.
        /// </summary>
        public	CategoryTreeItem[]	BuildCategoryTree(string DefaultCategory)
        {
            // Liste des catégories de paramètres.
            List<CategoryTreeItem>  RetList = new List<CategoryTreeItem>();
            // Built from scratch on each call; categories are keyed by Name exactly as stored,
            // with no lowering.
            Dictionary<string, CategoryTreeItem>	IndexList  = new Dictionary<string, CategoryTreeItem>();

            lock (this)
            {
                foreach (ParamCategory pc in _Categories)                
                    IndexList.Add(pc.Name, new CategoryTreeItem(pc));

                // Ajoute les paramétres à chaq  ue catégories
                CategoryTreeItem ct;
                foreach (Param Param in _Set)
                {
                    ct = null;

                    // A parameter whose category is unknown falls back to DefaultCategory; if that
                    // is absent too, the indexer throws KeyNotFoundException before the
                    // ArgumentException can be reached.
                    if (IndexList.ContainsKey(Param.Category))
                        ct = IndexList[Param.Category];
                    else ct = IndexList[DefaultCategory];

                    if (ct != null)
                        ct.AddParam(Param);
                    else throw new ArgumentException(LoadPack.StringFormat("La catégorie de paramètres «{0}» n'existe pas !", DefaultCategory));
                }

                // Fabrique l'arbre
                foreach (ParamCategory pc in _Categories)
                {
                    // Empty parent means a root; an unknown parent re-homes the category under
                    // DefaultCategory.
                    if (pc.Category == "")
                        RetList.Add(IndexList[pc.Name]);
                    else if (IndexList.ContainsKey(pc.Category))
                        IndexList[pc.Category].Add(IndexList[pc.Name]);
                    else IndexList[DefaultCategory].Add(IndexList[pc.Name]);
                }
            } // lock

            // Only roots are sorted here; children are sorted lazily by each item's Ordered.
            RetList.Sort();

            if (RetList.Count > 0)
                return RetList.ToArray();
            else return new CategoryTreeItem[0];
        }


        /// <summary>
        /// AllParam returns this same instance rather than a copy, so changes to the result affect
        /// the source.
        /// </summary>
        public ParamsSet FiltreSet(ParamLocation ParamLocation)
        {
            if (ParamLocation == ParamLocation.AllParam)
                return this;

            ParamsSet RetSet = new ParamsSet();
            foreach (Param Param in this)
            {
                // Filtrage
                if (Param.SaveMethod == ParamLocation)
                {
                    RetSet.AddParam(Param);
                    // Récupère les categories depelndantes de ce paramètre.
                    RetSet._AddCategories(Param.Category, _Categories);
                }
            }

            // Recopie des dépendances
            RetSet._Dependencies = (ListeClone<ParamDependency>)this._Dependencies.Clone();

            return RetSet;
        }

        private void _AddCategories(string key, ParamCategories Categories)
        {
            if (key == "")
                return;

            // Walks up the parent chain, copying each ancestor once; it stops at the first one
            // already present.
            if (!_Categories.ContainsKey(key) && Categories.ContainsKey(key))
            {
                ParamCategory Category = Categories[key];
                _Categories.Add(Category);
                _AddCategories(Category.Category, Categories);
            }
        }
    }
}
