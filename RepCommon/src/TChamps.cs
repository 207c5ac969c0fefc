/*
 * Typed list of TChamp items that also indexes each item by its Reference in a dictionary, so
 * lookups by name avoid a scan. Add, the indexer, Remove and the CollectionBase remove and clear
 * hooks keep that dictionary in step with the list. Insert is refused. Name lookups trim and
 * lowercase the key, so only items whose Reference is stored lowercase are found. Cloning and
 * comparison go through AutoObject.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using TemplateObjet;
using LoadResources;

namespace RepCommon
{
	public class TChamps<Champ>: CollectionBase, IAutoObject where Champ: TChamp
	{
		[NonSerialized(), XmlIgnore()]
		protected Dictionary<string, Champ> _ListeH = new Dictionary<string, Champ>();

		public virtual Champ this[int index]
		{
			get
			{
				return (Champ) this.List[index];
			}
			// Replaces the list slot and moves the dictionary entry from the old Reference to the
			// new one.
			set
			{
				Champ old = (Champ) this.List[index];
				this.List[index] = value;
				this._ListeH.Remove(old.Reference);
				this._ListeH[value.Reference] = value;
			}
		}
		/// <summary>
		/// A Reference already present replaces the old item in place and returns 0, not its
		/// position; otherwise the item is appended and its index returned.
		/// </summary>
		public virtual int Add(Champ value)
		{
			// adding a new table must replace the one with the same name
			int res = 0;
			if (this._ListeH.ContainsKey(value.Reference))
			{
				this[this.IndexOf(this._ListeH [value.Reference])] = value;
				this._ListeH [value.Reference] = value;
			}
			else
			{
				res = this.List.Add(value);
				this._ListeH.Add(value.Reference, value);
			}
			return res;
		}
		public virtual void Add(params Champ[] value)
		{
			foreach (Champ x in value)
				this.Add(x);
		}
		public virtual void Add(TChamps<Champ> value)
		{
			foreach (Champ x in value)
				this.Add(x);
		}
		public virtual int IndexOf(Champ value)
		{
			return this.List.IndexOf(value);
		}
		public virtual void Insert(int index, Champ value)
		{
			// Pour éviter les trous dans le dictionnaire
			throw new ArgumentException("Ne pas utiliser cette fonction", "value");
		}
		/// <summary>
		/// Base Clear empties the list, so the dictionary follows.
		/// </summary>
		protected override void OnClearComplete()
		{
			this._ListeH.Clear() ;
			base.OnClearComplete();
		}
		public void Remove(Champ value)
		{
			this._ListeH.Remove(value.Reference);
			this.List.Remove(value) ;		
		}
		public bool Contains(Champ value)
		{
			return this.List.Contains(value);
		}
		/// <summary>
		/// These type checks reject non-Champ values arriving through the untyped IList interface.
		/// </summary>
		protected override void OnInsert(int index, object value)
		{
			if ((value is Champ) == false)
				throw new ArgumentException(string.Format("Le type {0} n'est pas pris en compte dans le type {1}", value.GetType().ToString(), this.GetType().ToString()));
		}
		/// <summary>
		/// RemoveAt and IList removal drop the dictionary entry here too; removing an absent key
		/// does nothing.
		/// </summary>
		protected override void OnRemove(int index, object value)
		{
			if ((value is Champ) == false)
				throw new ArgumentException(string.Format("Le type {0} n'est pas pris en compte dans le type {1}", value.GetType().ToString(), this.GetType().ToString()));
			this._ListeH.Remove(((Champ) value).Reference);
		}
		protected override void OnSet(int index, object oldValue, object newValue)
		{
			if ((newValue is Champ) == false)
				throw new ArgumentException(string.Format("Le type {0} n'est pas pris en compte dans le type {1}", newValue.GetType().ToString(), this.GetType().ToString()));
		}
		protected override void OnValidate(object value)
		{
			if ((value is Champ) == false)
				throw new ArgumentException(string.Format("Le type {0} n'est pas pris en compte dans le type {1}", value.GetType().ToString(), this.GetType().ToString()));
		}
		/// <summary>
		/// Throws when the index is empty; returns default when the name is absent or the lookup
		/// fails, as with a null Name.
		/// </summary>
		public Champ ReturnObject (string Name)
		{
			if (this._ListeH.Count == 0)
				throw new Exception (LoadPack.Translate ("ReturnObject : aucun objet dans la liste de correspondance"));
			try
			{
				Name = Name.Trim().ToLower();
				if (this._ListeH.ContainsKey(Name)) 
					return this._ListeH [Name];
				else
					return default(Champ);
			}
			catch
			{
				return default(Champ);
			}
		}
		/// <summary>
		/// List position of the matching item, or -1 when absent or empty.
		/// </summary>
		public int ReturnPos(string Cle)
		{
			if (_ListeH.Count == 0)
				return -1;
			Cle = Cle.Trim().ToLower();
			if (_ListeH.ContainsKey(Cle))
				return IndexOf(_ListeH[Cle]);
			return -1;
		}
		public object Clone ()
		{
			return AutoObject.StaticClone (this);
		}
		public object Clone (Hashtable Analyse)
		{
			return AutoObject.StaticClone (Analyse, this);
		}
		/// <summary>
		/// Orders by count, then item by item through AutoObject.StaticCompareTo; another type is
		/// ordered by type name.
		/// </summary>
		public int CompareTo(object obj)
		{
			if (obj is TChamps<Champ>)
			{
				TChamps<Champ> aComparer = obj as TChamps<Champ>;
				if (this.Count > aComparer.Count)
					return 1;
				else if (this.Count < aComparer.Count)
					return -1;
				else
				{
					int i = 0;
					foreach (Champ x in this)
					{
						int t = AutoObject.StaticCompareTo (x, aComparer[i]);
						if (t != 0)
							return t;
						i++;
					}
				}
			}
			else
				return this.GetType().ToString().CompareTo(obj.GetType().ToString());
			return 0;
		}
		/// <summary>
		/// Analyse records collections already visited; a revisit returns 0, which stops cycles.
		/// </summary>
		public int CompareTo(Hashtable Analyse, object obj)
		{
			if (obj is TChamps<Champ>)
			{
				if (!Analyse.ContainsKey(this))
				{
					Analyse.Add(this, 0);
					TChamps<Champ> aComparer = obj as TChamps<Champ>;
					if (this.Count > aComparer.Count)
						return 1;
					else if (this.Count < aComparer.Count)
						return -1;
					else
					{
						int i = 0;
						foreach (Champ x in this)
						{
							int t = AutoObject.StaticCompareTo (Analyse, x, aComparer[i]);
							if (t != 0)
								return t;
							i++;
						}
					}
				}
			}
			else
				return this.GetType().ToString().CompareTo(obj.GetType().ToString());
			return 0;
		}
		public Champ[] ToArray ()
		{
			Champ[] Retour = new Champ[this.Count];
			int i = 0;
			foreach (Champ t in this)
			{
				Retour[i] = t ;
				i++;
			}
			return Retour;
		}
		/// <summary>
		/// Uses the items' own IComparable; the dictionary stores items, not positions, so it stays
		/// valid.
		/// </summary>
		public virtual void Sort()
		{
			this.InnerList.Sort();
		}
		public virtual void Sort(IComparer Comparer)
		{
			this.InnerList.Sort(Comparer);
		}
		public virtual void Sort(int Index, int Count, IComparer Comparer)
		{
			this.InnerList.Sort(Index, Count, Comparer);
		}
	}
}
