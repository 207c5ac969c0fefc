/*
 * A list typed to TypeCollection on top of CollectionBase. The indexer and the Add, IndexOf,
 * Insert, Remove and Contains methods cast between TypeCollection and object. The OnInsert,
 * OnRemove, OnSet and OnValidate hooks throw ArgumentException for any item that is not a
 * TypeCollection. Because CollectionBase runs these hooks itself, the check also covers items
 * added through the non-generic IList view. The class is marked Serializable.
 */
using System;
using System.Collections;

namespace RepCommon
{
    /// <summary>
    /// Summary description for CollectionClass.
    /// </summary>
    [Serializable()]
    public class CollectionClass<TypeCollection> : CollectionBase
    {
        public TypeCollection this[int index]
        {
            // Items are stored as object, so a value-type TypeCollection is boxed on write and
            // unboxed by this cast.
            get { return (TypeCollection)this.List[index]; }
            set { this.List[index] = value; }
        }
        public int Add(TypeCollection value)
        {
            return (this.List.Add(value));
        }
        public int IndexOf(TypeCollection value)
        {
            return (this.List.IndexOf(value));
        }
        public void Insert(int index, TypeCollection value)
        {
            this.List.Insert(index, value);
        }
        protected override void OnClearComplete()
        {
            base.OnClearComplete ();
        }
        public void Remove(TypeCollection value)
        {
            this.List.Remove(value);
        }
        public bool Contains(TypeCollection value)
        {
            return (this.List.Contains(value));

        }
        protected override void OnInsert(int index, object value)
        {
            if (!(value is TypeCollection))
                throw new ArgumentException(string.Format("Le type {0} n'est pas pris en compte dans le type {1}", value.GetType().ToString(), this.GetType().ToString()));
        }

        protected override void OnRemove(int index, object value)
        {
            if (!(value is TypeCollection))
                throw new ArgumentException(string.Format("Le type {0} n'est pas pris en compte dans le type {1}", value.GetType().ToString(), this.GetType().ToString()));
        }

        protected override void OnSet(int index, object oldValue, object newValue)
        {
            if (!(newValue is TypeCollection))
                throw new ArgumentException(string.Format("Le type {0} n'est pas pris en compte dans le type {1}", newValue.GetType().ToString(), this.GetType().ToString()));
        }

        /// <summary>
        /// CollectionBase calls OnValidate before the insert, remove and set hooks, so each of
        /// those checks repeats this one.
        /// </summary>
        protected override void OnValidate(object value)
        {
            if (!(value is TypeCollection))
                throw new ArgumentException(string.Format("Le type {0} n'est pas pris en compte dans le type {1}", value.GetType().ToString(), this.GetType().ToString()));
        }
    }
}
