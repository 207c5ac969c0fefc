/*
 * Filters the rows of a TClassTable down to those whose quarantaine field equals
 * TypeQuarantaine.Disable, and exposes them as an IEnumerable<TClassTable> and as its own
 * non-generic enumerator. The constructor keeps a reference to the table's _ClassTables list.
 * Reset rebuilds the filtered list from that list. The generic GetEnumerator calls Reset each
 * time, and a first MoveNext calls it too, so the result reflects the rows present at that moment.
 * The non-generic GetEnumerator returns this object, so all callers share one position.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using RepCommon;

namespace RepMetier
{
    public class EnumerableNonQuarantaine : IEnumerable<TClassTable>, IEnumerator
    {
        private List<TClassTable> _List;
        private List<TClassTable> _ListNonQuarantaine;
        private int _IEnumeratorPos =-1;

        public EnumerableNonQuarantaine(TClassTable TClassTable)
        {
            _List = TClassTable._ClassTables;
            // A single table, not a collection, is added to its own _ClassTables so that
            // enumerating it yields that one row. The Contains check stops a second construction
            // from adding it twice.
            if (!(TClassTable is TClassTables) && !TClassTable._ClassTables.Contains(TClassTable))
                TClassTable._ClassTables.Add(TClassTable);
        }

        #region IEnumerable<TClassTable> Members

        /// <summary>
        /// Returns an enumerator over the rows kept by Reset.
        /// </summary>
        public IEnumerator<TClassTable> GetEnumerator()
        {
            Reset();
            return _ListNonQuarantaine.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this;
        }

        #endregion

        #region IEnumerator Members

        public object Current
        {
            get 
            {
                if (this._IEnumeratorPos >= 0 && this._IEnumeratorPos < _ListNonQuarantaine.Count)
                    return _ListNonQuarantaine[this._IEnumeratorPos];

                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// If Reset has not run yet, MoveNext runs it first to build _ListNonQuarantaine.
        /// </summary>
        public bool MoveNext()
        {
            if (_ListNonQuarantaine == null)
                Reset();
            this._IEnumeratorPos++;
            return this._IEnumeratorPos < _ListNonQuarantaine.Count;
        }

        public void Reset()
        {
            this._IEnumeratorPos = -1;
            _ListNonQuarantaine = new List<TClassTable>();

            foreach (TClassTable TClassTable in this._List)
            {
                if (TClassTable._TableDonnee.ContainsKey("quarantaine"))
                {
                    if ((int)TClassTable._TableDonnee["quarantaine"].Valeur == (int)TypeQuarantaine.Disable)
                        _ListNonQuarantaine.Add(TClassTable);
                }
                else
                {
                    // Dans le cas où la TClassTable n'a pas de champ quarantaine, on prends tout 
                    _ListNonQuarantaine = _List;
                    break;
                }
            }
        }

        #endregion
    }
}
