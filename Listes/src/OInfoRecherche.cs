/*
 * Describes one search setting as a designer component: a data value, a column casing (Normal by
 * default) and an ascending-order flag (true by default). OInfoRecherches is a plain list of them.
 */
using System.Collections.Generic;

using System.ComponentModel;

namespace Listes
{
    public class OInfoRecherches : List<OInfoRecherche>
    {
    }

    public class OInfoRecherche : Component
    {
        protected internal object Donnee;

        private ColumnCasing _ColumnCasing = ColumnCasing.Normal;
        public ColumnCasing ColumnCasing
        {
            get { return _ColumnCasing;  }
            set { _ColumnCasing = value; }
        }

        private bool _OrdreCroissant = true;
     
        public bool OrdreCroissant
        {
            get { return _OrdreCroissant; }
            set { _OrdreCroissant = value; }
        }

        public OInfoRecherche()
        {
        }
        /// <summary>
        /// Donnee has no public accessor, so only this constructor or derived and same-assembly
        /// code can set it.
        /// </summary>
        internal protected OInfoRecherche(object Donnee, ColumnCasing ColumnCasing, bool OrdreCroissant)
        {
            this._ColumnCasing = ColumnCasing;
            this.Donnee = Donnee;
            this._OrdreCroissant = OrdreCroissant;
        }
    }
}
