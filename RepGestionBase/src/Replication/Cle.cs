using System;
using System.Collections;
using System.Xml.Serialization;
using TemplateObjet;

namespace RepGestionBase.Replication
{
	/// <summary>
	/// Permet de définir les parties qui composent les index, ou de cibler un SQLInstruction précis
    /// Cette intéli' est un 'CollectionBase' équivalent à un ArrayList, mais plus typé, pour string, donc les éléments contenus dans une clé ne peuvent être que des string
	/// </summary>
	public class Cle : CollectionBase , IAutoObject, ICloneable, IComparable
	{
        /// <summary>
        /// Temporaire, reset à '' à hxaque upload de la clée
        /// </summary>
        public  string Contrainte
        {
            // Kept as-is; only the elements are lowercased by the constructors.
            get { return _Contrainte; }
            set { _Contrainte = value; }
        }

        /// <summary>
        /// Maps each element to its index so Add can spot duplicates without scanning the list.
        /// </summary>
        [NonSerialized]
        [XmlIgnore()]
        private Hashtable _ListeH=new Hashtable();
        private string _Contrainte="";

        #region Constructors
        /// <summary>
        /// Contructeur de cette classe par défaut, vide
        /// </summary>
        public Cle() { }
        /// <summary>
        /// Constructeur pour lier une cible à une table donnée
        /// </summary>
        /// <param name="donnee">Donnée à cibler, array de string</param>
        /// <param name="Contrainte">Table cible</param>
        public Cle(string[] donnee, string Contrainte)
        {
            _Contrainte = Contrainte;
            foreach (string valueItem in donnee)
            {
                // Added straight to List, bypassing Add, so _ListeH stays empty and the duplicate
                // check is not applied to these elements.
                List.Add(valueItem.ToLower());
            }
        }

        /// <summary>
        /// Constructeur pour lier une cible à une table donnée
        /// </summary>
        /// <param name="donnee">Donnée à cibler, un seul string</param>
        /// <param name="Contrainte">Table cible</param>
        public Cle(string donnee, string Contrainte)
        {
            _Contrainte = Contrainte;
            // Goes through Add, so a later Add of the same value replaces it instead of appending.
            Add(donnee.ToLower());
        }

        /// <summary>
        /// Contructeur, un argument sous forme d'array de string
        /// </summary>
        public Cle(string[] donnee)
        {
            foreach (string valueItem in donnee)
            {
                List.Add(valueItem.ToLower());
            }
        }

        /// <summary>
        /// Contructeur par défaut, un argument
        /// </summary>
        public Cle(string donnee)
        {
            Add(donnee.ToLower());
        }
        #endregion

        /// <summary>
        /// Permet de retrouver un string par index
        /// </summary>
        public string this[int index]
        {
            get { return (string)List[index]; }
            set { List[index] = value; }
        }

        #region équivalent aux méthodes d'un ArrayList

        /// <summary>
        /// Ajoute une string à cette Cle, équivalent d'un ArrayList.Add,
        /// de plus, contruit une table de hash de ces valeurs pour une plus
        /// grande rapidité, surtout pour 'OnClear'
        /// </summary>
        /// <param name="value">Element à ajouter</param>
        /// <returns>index de l'element qui vient d'être ajouté</returns>
        public int Add(string value)
        {
            int index = 0;
            // A value already present is written again at its index and 0 is returned, not its
            // real index.
            if (_ListeH.ContainsKey(value))
            {
                this[(int)_ListeH[value]] = value;
            }
            else
            {
                index = List.Add(value);
                _ListeH.Add(value, index);
            }
            return index;
        }

        /// <summary>
        /// Similaire à un InsertRange dans un ArrayList, ajoute une série d'éléments string
        /// </summary>
        /// <param name="value">Liste  d'élements à ajouter</param>
        public void ArrayAdd(string[] value)
        {
            foreach (string valueItem in value)
            {
                // Neither lowercased nor registered in _ListeH, unlike the constructors that go
                // through Add.
                List.Add(valueItem);
            }
        }     

        /// <summary>
        /// Retourne l'index d'un élement string dans cette Cle
        /// </summary>
        /// <param name="value">Element dont l'index est recherché</param>
        /// <returns>l'index de l'élement, -1 si l'element est introuvable</returns>
        public int IndexOf(string value)
        {
            return List.IndexOf(value);
        }

        /// <summary>
        /// Ins&egrave;re un nouvel &eacute;l&eacute;ment dans la collection, &agrave; l'index sp&eacute;cifi&eacute;.
        /// </summary>
        /// <param name="index">L'index sous forme de valeur int&eacute;grale &agrave; partir de z&eacute;ro.</param>
        /// <param name="value">L'&eacute;l&eacute;ment string &agrave; ins&eacute;rer.</param>
        public void Insert(int index, string value)
        {
            // Inserting would shift the indexes stored in _ListeH, so inserting is refused.
            throw new ArgumentException("Ne pas utiliser cette fonntion", "value");
        }

        /// <summary>
        /// Supprime la premi&egrave;re occurrence d'un &eacute;l&eacute;ment sp&eacute;cifique de la collection.
        /// </summary>
        /// <param name="value">L'&eacute;l&eacute;ment string &agrave; supprimer de la collection.</param>
        /// <exception cref="System.ArgumentException">
        ///  <paramref name="value"/> n'est pas trouv&eacute; dans la collection.</exception>
        public void Remove(string value)
        {
            // Indexes of the elements stored after the removed one are shifted down in _ListeH.
            int index = List.IndexOf(value);
            _ListeH.Remove(value);
            List.Remove(value);
            foreach (object key in new ArrayList(_ListeH.Keys))
            {
                if (index >= 0 && (int)_ListeH[key] > index) _ListeH[key] = (int)_ListeH[key] - 1;
            }
        }

        /// <summary>
        /// Appell&eacute; correctement apr&egrave;s vidage de la collection.
        /// Nettoyage de la hashtable
        /// </summary>
        protected override void OnClearComplete() 
        {
            // Keeps the index table empty when the list is emptied.
            _ListeH.Clear();
            base.OnClearComplete();
        }

        /// <summary>
        /// D&eacute;termine si un &eacute;l&eacute;ment est dans la collection.
        /// </summary>
        /// <param name="value">L'objet string &agrave; localiser.</param>
        /// <returns>true if it exists, false if not</returns>
        public bool Contains(string value)
        {
            return List.Contains(value);
        }

        /// <summary>
        /// Contr&ocirc;le s'il s'agit d'un string ou pas
        /// </summary>
        /// <param name="index">index de l'&eacute;l&eacute;ment qui sera ins&eacute;r&eacute;.</param>
        /// <param name="value">Valeur de l'entr&eacute;e &agrave; ins&eacute;rer.</param>
        /// <exception cref="System.ArgumentException"><paramref name="value"/> must be of type string.</exception>
        protected override void OnInsert(int index, object value)
        {
            if (!(value is string)) throw new ArgumentException("value must be of type string.", "value");
        }

        /// <summary>
        /// Contr&ocirc;le s'il s'agit d'un string ou pas
        /// </summary>
        /// <param name="index">Index de l'&eacute;l&eacute;ment &agrave; supprimer.</param>
        /// <param name="value">Valeur de l'&eacute;l&eacute;ment &agrave; supprimer.</param>
        /// <exception cref="System.ArgumentException"><paramref name="value"/> must be of type string.</exception>
        protected override void OnRemove(int index, object value)
        {
            if (!(value is string)) throw new ArgumentException("value must be of type string.", "value");
        }

        /// <summary>
        /// Contr&ocirc;le s'il s'agit d'un string ou pas
        /// </summary>
        /// <param name="index">Index de l'&eacute;l&eacute;ment &agrave; remplacer.</param>
        /// <param name="oldValue">Ancienne valeur de l'&eacute;l&eacute;ment &agrave; remplacer.</param>
        /// <param name="newValue">Nouvelle valeur de l'&eacute;l&eacute;ment &agrave; remplacer.</param>
        /// <exception cref="System.ArgumentException"><paramref name="newValue"/> must be of type string.</exception>
        protected override void OnSet(int index, object oldValue, object newValue)
        {
            if (!(newValue is string)) throw new ArgumentException("newValue must be of type string.", "newValue");
        }

        /// <summary>
        /// Contr&ocirc;le s'il s'agit d'un string ou pas
        /// </summary>
        /// <param name="value">Valeur de l'&eacute;l&eacute;ment &agrave; valider.</param>
        /// <exception cref="System.ArgumentException"><paramref name="value"/> must be of type string.</exception>
        protected override void OnValidate(object value)
        {
            if (!(value is string)) throw new ArgumentException("value must be of type string.");
        }
        #endregion

        #region clone et comparaison
        /// <summary>
        /// Cloner un objet générateur
        /// </summary>
        /// <returns>Le clone de cet objet, l'égalité (==, equals) est donc fausse</returns>
        public object Clone()
        {
            // AutoObject produces a new instance, so == and Equals against the source are false.
            return AutoObject.StaticClone(this);
        }

        /// <summary>
        /// Cloner un objet générateur, gère les références
        /// </summary>
        /// <param name="Analyse">Table de Hash utilisé pour la gestion des références entre objets. Permet de gérer les références</param>
        /// <returns>Le clone de cet objet avec gestion des références. Les clones créés à partir d'un même objet et de la même table de hash conservent les références.</returns>
        public object Clone(System.Collections.Hashtable Analyse)
        {
            return AutoObject.StaticClone(Analyse, this);
        }

        /// <summary>
        /// Comparaison entre 2 objet, en considèrant le nombre d'élements, puis leur comparaison deux par deux
        /// <seealso cref="CompareTo(Hashtable,object)"/>
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>-1,0 ou 1</returns>
        public int CompareTo(object obj)
        {
            if (obj is Cle)
            {
                Cle valueCle = obj as Cle;
                // Shorter keys sort first, whatever their content, e.g. ["z"] < ["a","b"].
                if (Count > valueCle.Count) return 1;
                if (Count < valueCle.Count) return -1;

                int ctr = 0;
                foreach (string valueCtrl in this)
                {
                    // Uses culture-sensitive string comparison, element by element.
                    int comparaison = valueCtrl.CompareTo(valueCle[ctr]);
                    if (comparaison != 0) return comparaison;
                    ctr++;
                }
            }
            else
                return this.GetType().ToString().CompareTo(obj.GetType().ToString());
            return 0;
        }

        /// <summary>
        /// Comparaison entre 2 objets, en considèrant le nombre d'elements, puis leur comparaison deux par deux, AVEC gestion des références
        /// <seealso cref="CompareTo(Hashtable,object)"/>
        /// </summary>
        /// <param name="Analyse">Dummy to avoid loops</param>
        /// <param name="obj"></param>
        /// <returns>-1,0 ou 1</returns>
        public int CompareTo(Hashtable Analyse,object obj)
        {
            if (obj is Cle)
            {
                // A key seen earlier in this comparison returns 0 at once, which breaks cycles
                // between referenced objects.
                if (!Analyse.ContainsKey(this))
                {
                    Analyse.Add(this, 0);
                    Cle valueCle = obj as Cle;
                    if (Count > valueCle.Count) return 1;
                    if (Count < valueCle.Count) return -1;

                    int ctr = 0;
                    foreach (string valueCtrl in this)
                    {
                        int comparaison = valueCtrl.CompareTo(valueCle[ctr]);
                        if (comparaison != 0) return comparaison;
                        ctr++;
                    }
                }
            }
            else
                return this.GetType().ToString().CompareTo(obj.GetType().ToString());
            return 0;
        }
        #endregion
    }
}
