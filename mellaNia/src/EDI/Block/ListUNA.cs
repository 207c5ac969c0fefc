/*
 * A List that gives its UNA to every item placed in it through Add, AddRange, Insert or
 * InsertRange, so those items write with the container's separators.
 */
using System;
using System.Collections.Generic;

namespace mellaNia.EDI.Block
{
    class ListUNA<T>:List<T>
        where T : IWriteEDI
    {
        private UNA _UNA;

        public ListUNA(UNA UNA)
        {
            _UNA = UNA;
        }

        /// <summary>
        /// These methods hide the List members rather than override them, so calls made through a
        /// List&lt;T&gt; or interface reference reach the base methods and skip SetUNA.
        /// </summary>
        public new void Add(T Donnee)
        {
            base.Add(Donnee);
            Donnee.SetUNA(_UNA);
        }

        public new void AddRange(System.Collections.Generic.IEnumerable<T> Donnees)
        {
            base.AddRange(Donnees);
            foreach (T donnee in Donnees)
            {
                donnee.SetUNA(_UNA);
            }
        }

        public new void Insert(int Index, T Item)
        {
            base.Insert(Index, Item);
            Item.SetUNA(_UNA);
        }

        public new void InsertRange(int Index, System.Collections.Generic.IEnumerable<T> Items)
        {
            base.InsertRange(Index, Items);

            foreach (T item in Items)
            {
                item.SetUNA(_UNA);
            }
        }
    }
}
