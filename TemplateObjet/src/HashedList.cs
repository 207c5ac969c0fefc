using System;
using System.Collections;
using LoadResources;

namespace TemplateObjet
{
	/// <summary>
	/// Collection contenant la description d'object identifié par une clefs
	/// </summary>
	public class HashedList<T> : ICollection, IEnumerable, IAutoObject, System.ICloneable, System.IComparable
	{
		#region Indexer
		/// <summary>
		/// Ancesseur pour les attributs de la collections
		/// </summary>
		/// <param name="Key">clé de l'attribut</param>
		/// <returns>retourne l'objet</returns>
		public T this[object Key]
		{
			// Throws InvalidCastException when the key is missing and T is a value type, because
			// the hashtable returns null. For a reference type T it returns null.
			get{return (T)_ITable[Key];}
		}
		#endregion
	
		#region Construteur
		public HashedList()
		{
		}
		#endregion
		#region Membres
		#region Variables privées 
		/// <summary>
		/// The table is keyed by GetKey. Subclasses override GetKey to choose which field of the
		/// item acts as its identity.
		/// </summary>
		protected HashTableClone	_ITable	= new HashTableClone();
		#endregion

		/// <summary>
		/// Retourne la clef de l'objet pour la table de Hashage
		/// </summary>
		/// <param name="item">Objet</param>
		/// <returns></returns>
		protected virtual object GetKey(T item)
		{
			// The default key is ToString(), so two items that print the same way collide.
			return item.ToString();
		}

		#endregion

		#region ICollection Members

		/// <summary>
		/// Ajoute un objet dans la collection
		/// </summary>
		/// <param name="item"></param>
		public void Add(T item)
		{
			// Hashtable.Add throws ArgumentException when the key is already present. Duplicates
			// are rejected, not replaced.
			_ITable.Add(GetKey(item), item);
		}

		/// <summary>
		/// Vide la collection
		/// </summary>
		public void Clear()
		{
			_ITable.Clear();
		}

		/// <summary>
		/// Test si un objet est contenu dans la collection
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public bool Contains(T item)
		{
			return _ITable.ContainsKey(GetKey(item));
		}

		/// <summary>
		/// Test si une clef existe dans la collection
		/// </summary>
		/// <param name="Key"></param>
		/// <returns></returns>
		public bool ContainsKey(object Key)
		{
			return _ITable.ContainsKey(Key);
		}

		public void CopyTo(Array array, int arrayIndex)
		{
			// Copies DictionaryEntry pairs, not T values, because this is the Hashtable's own
			// CopyTo.
			_ITable.CopyTo(array, arrayIndex);
		}

		public int Count
		{
			get { return _ITable.Count; }
		}

		public bool IsReadOnly
		{
			get { return _ITable.IsReadOnly; }
		}

		/// <summary>
		/// Returns false without throwing when the key is absent.
		/// </summary>
		public bool Remove(T item)
		{
			object Key = GetKey(item);
			if (_ITable.ContainsKey(Key))
			{
				_ITable.Remove(Key);
				return true;
			}
			return false;
		}
		#endregion

		#region IEnumerable Members


		public IEnumerator GetEnumerator()
		{
			// Enumerates values in hash order, which is not insertion order.
			return _ITable.Values.GetEnumerator();
		}

		#endregion

		#region ICollection Members


		public bool IsSynchronized
		{
			get { return _ITable.IsSynchronized; }
		}

		public object SyncRoot
		{
			get { return _ITable.SyncRoot; }
		}		
		#endregion

		#region IAutoObject Members

		/// <summary>
		/// Lists of the same type are ordered first by count, then item by item.
		/// </summary>
		public int CompareTo(object obj)
		{
			// A non-list is ordered by its type name. obj must not be null.
			if (!(obj is HashedList<T>)) return GetType().ToString().CompareTo(obj.GetType().ToString());
			HashedList<T> Temp = obj as HashedList<T>;
			if (this.Count > Temp.Count) return 1;
			if (this.Count < Temp.Count) return -1;
			int i = 0;
			foreach(T tItem in this)
			{
				// Each item is matched with the item of Temp that has the same key.
				int RetCmp = AutoObject.StaticCompareTo(tItem, Temp[GetKey(tItem)]);
				if (RetCmp != 0) return RetCmp;
				i++;
			}
			return 0;
		}

		public int CompareTo(Hashtable Analyse, object obj)
		{
			if (!(obj is HashedList<T>)) return GetType().ToString().CompareTo(obj.GetType().ToString());
			// Analyse records lists already visited so that cyclic graphs stop. A revisited list
			// compares as equal.
			if (Analyse.ContainsKey(this)) return 0;
			Analyse.Add(this, 0);
			HashedList<T> Temp = obj as HashedList<T>;
			if (this.Count > Temp.Count) return 1;
			if (this.Count < Temp.Count) return -1;
			int i = 0;
			foreach(T tItem in this)
			{
				int RetCmp = AutoObject.StaticCompareTo(Analyse, tItem, Temp[GetKey(tItem)]);
				if (RetCmp != 0) return RetCmp;
				i++;
			}
			return 0;
		}

		public object Clone()
		{
			return AutoObject.StaticClone(this);
		}

		public object Clone(Hashtable Analyse)
		{
			return AutoObject.StaticClone(Analyse, this);
		}
		#endregion
	}
}
