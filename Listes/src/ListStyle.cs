/*
 * Holds the BStyle objects of a list view and keeps each style's _ListView pointing at the list
 * view that owns the collection. Styles that enter through Add, AddRange or Insert get it from
 * OnInsertComplete, SetRange sets it directly, and assigning ListView rewrites it on every style
 * already held. The other members forward to the underlying list for search, range and sorting.
 */
using System;
using System.Collections;

namespace Listes
{
    public class ListStyle : CollectionBase
    {
        private BListView _ListView;
        public BListView ListView
        {
            get
            {
                return _ListView;
            }
            set
            {
                // Reaches styles added earlier, for example those added while the parameterless
                // constructor left the list view null.
                _ListView = value;
                foreach (BStyle Src in this)
                    Src._ListView = _ListView;
            }
        }

        public virtual BStyle this[int index]
        {
            // The indexer is read-only; a style is replaced through RemoveAt and Insert, or
            // through SetRange.
            get { return (List[index] as BStyle); }
        }


        public ListStyle() : base() { }
        public ListStyle(BListView listview) : base() { _ListView = listview; }


        /// <summary>
        /// Goes through List, so CollectionBase validation rejects null and OnInsertComplete links
        /// the style to the list view.
        /// </summary>
        public virtual int Add(BStyle value)
        {
            return List.Add(value);
        }
        public virtual void AddRange(BStyle[] value)
        {
            for (int i = 0; i < value.Length; i++)
                List.Add(value[i]);
        }

 
		public virtual int IndexOf(BStyle value)
        {
            return List.IndexOf(value);
        }

        public virtual int IndexOf(BStyle value, int startIndex)
        {
            return InnerList.IndexOf(value, startIndex);
        }

        public virtual int IndexOf(BStyle value, int startIndex, int count)
        {
            return InnerList.IndexOf(value, startIndex, count);
        }

        /// <summary>
        /// ArrayList.GetRange returns a view on the inner list, so writes through it skip this
        /// collection's hooks.
        /// </summary>
        public virtual ArrayList GetRange(int index, int count)
        {
            return InnerList.GetRange(index, count);
        }

        public virtual void Insert(int index, BStyle value)
        {
            List.Insert(index, value);
        }

 
		public virtual int LastIndexOf(BStyle value)
        {
            return InnerList.LastIndexOf(value);
        }

        public virtual int LastIndexOf(BStyle value, int startIndex)
        {
            return InnerList.LastIndexOf(value, startIndex);
        }

        public virtual int LastIndexOf(BStyle value, int startIndex, int count)
        {
            return InnerList.LastIndexOf(value, startIndex, count);
        }

		public virtual void Remove(BStyle value)
        {
            List.Remove(value);
        }

        public virtual void RemoveAt(int index)
        {
            List.RemoveAt(index);
        }

        public virtual void SetRange(int index, BStyle[] value)
        {
            // Writes to InnerList directly: OnInsertComplete does not run, so the list view is set
            // on the new styles here.
            InnerList.SetRange(index, value);
            // InnerList accepts nulls, and they are skipped here.
            for (int i = 0; i < value.Length; i++)
                if (value[i] != null)
                    value[i]._ListView = _ListView;
        }
 
		/// <summary>
		/// Sorting only reorders InnerList; with no comparer the styles must implement IComparable,
		/// otherwise ArrayList throws InvalidOperationException.
		/// </summary>
		public virtual void Sort()
        {
            InnerList.Sort();
        }

        public virtual void Sort(IComparer comparer)
        {
            InnerList.Sort(comparer);
        }
        public virtual void Sort(int index, int count, IComparer comparer)
        {
            InnerList.Sort(index, count, comparer);
        }

        /// <summary>
		/// Perform additional processes after inserting a value into the collection.
		/// </summary>
		/// <param name="value">The object inserted into the collection.</param>
		protected override void OnInsertComplete(int index, Object value)
        {
			((BStyle)value)._ListView = _ListView;
        }
    }
}
