/*
 * Keeps items in a list that holds their order, plus a Hashtable that maps each item's key to its
 * list index, so items can be read by position or by key. Remove and every Sort rebuild the whole
 * table, because the stored indices must always match the list. Keys come from GetKey, which is
 * the item's ToString unless overridden, so two items with the same key cannot both be added.
 * Comparison and cloning are handed to the AutoObject static helpers.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace TemplateObjet
{
    public class OrderedHashedList<T> : System.Collections.ICollection , System.Collections.IEnumerable , IAutoObject , ICloneable , IComparable where T: TemplateObjet.IAutoObject
    {
        protected ListeClone<T> _IOrdered = new ListeClone<T>();
        protected Hashtable _ITable = new Hashtable();

        public T this[object Key]
        {
            get
            {
                // An absent key gives a null that cannot be cast to int, so the lookup throws
                // instead of returning a default.
                return _IOrdered[(int)_ITable[Key]];
            }
        }
    
        /// <summary>
        /// An override must give each item a key that stays constant while the item is stored, or
        /// Contains, IndexOf and Remove lose track of it.
        /// </summary>
        protected virtual object GetKey(T item)
        {
            return item.ToString();
        }

        /// <summary>
        /// Hashtable.Add throws on a duplicate key before the item is put in the list,
        /// which keeps the list and the table in step.
        /// </summary>
        public virtual void Add(T item)
        {
            _ITable.Add(GetKey(item), _IOrdered.Count);
            _IOrdered.Add(item);
        }

        public virtual void Clear()
        {
            _IOrdered.Clear();
            _ITable.Clear();
        }

        public bool Contains(T item)
        {
            return _ITable.ContainsKey(GetKey(item));
        }
        public bool ContainsKey(object Key)
        {
            return _ITable.ContainsKey(Key);
        }

        public void CopyTo(Array array, int arrayIndex)
        {
            _IOrdered.CopyTo(array as T[], arrayIndex);
        }

        public int Count
        {
            get { return _IOrdered.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public virtual bool Remove(T item)
        {
            object Key = GetKey(item);
            if (_ITable.ContainsKey(Key))
            {
                // Removing shifts every later item down one place, so the table is cleared and
                // refilled from the list instead of being patched.
                _IOrdered.RemoveAt((int)_ITable[Key]);
                _ITable.Clear();
                for (int i = 0; i < _IOrdered.Count; i++)
                    _ITable.Add(GetKey(_IOrdered[i]), i);
                return true;
            }
            return false;
        }
        public T[] ToArray()
        {
            return _IOrdered.ToArray();
        }
        public T GetAtIndex(int Index)
        {
            return _IOrdered[Index];
        }
        public int IndexOf(T item)
        {
            // Throws, as the indexer does, when the item's key is not stored.
            return (int)_ITable[GetKey(item)];
        }

        public void Sort()
        {
            _IOrdered.Sort();
            ReHash();
        }

        public void Sort(Comparer<T> Comparer)
        {
            _IOrdered.Sort(Comparer);
            ReHash();
        }

        public void Sort(System.Comparison<T> Comparison)
        {
            _IOrdered.Sort(Comparison);
            ReHash();
        }

        /// <summary>
        /// Reassigns indices 0 to Count−1 following the new list order.
        /// </summary>
        private void ReHash()
        {
            _ITable.Clear();
            for (int i = 0; i < _IOrdered.Count; i++)
                _ITable.Add(GetKey(_IOrdered[i]), i);
        }

        public IEnumerator GetEnumerator()
        {
            return _IOrdered.GetEnumerator();
        }

        public bool IsSynchronized
        {
            get { return _ITable.IsSynchronized; }
        }

        public object SyncRoot
        {
            get { return _ITable.SyncRoot; }
        }

        #region IAutoObject Membres
        public int CompareTo(object obj)
        {
            return AutoObject.StaticCompareTo(this, obj);
        }

        public int CompareTo(Hashtable Analyse, object obj)
        {
            return AutoObject.StaticCompareTo(Analyse, this, obj);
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
