/*
 * Keeps a named list of data points with a format string, a visibility flag and a graph type.
 * Total sums the point values unless a total has been forced through the four-argument constructor
 * or SetTotal. Once forced, the stored total is returned whatever the list holds. The two sort
 * methods reorder the list in place by value, and SortBigMini then interleaves the two ends of the
 * ascending order.
 */
using System;
using System.Collections.Generic;

namespace VReport.Graphs.TypeDonnees
{
    public class Serie:List<Donnee>
    {
        #region membre privé
        private string _Name ;
        private string _FormatText;
        private bool _Visible=true;
        private bool _ForceTotal = false;
        private decimal _Total=0;
        private TypeGraphSerie  _TypeGraph;
        internal int Couleur;
        #endregion
        #region propriétés public
        public string  Name
        {
        	get
        	{
        		return this._Name;
        	}
        }
        
        public string  FormatText
        {
        	get
        	{
        		return this._FormatText;
        	}
        }

        public bool  Visible
        {
        	get
        	{
        		return this._Visible;
        	}
        	set
        	{
        		this._Visible = value;
        	}
        }
        
        public TypeGraphSerie  TypeGraph
        {
        	get
        	{
        		return this._TypeGraph;
        	}
        	set
        	{
        		this._TypeGraph = value;
        	}
        }
        
        #endregion

        #region méthode public constructeur
        public Serie(string Name, string Format, TypeGraphSerie TypeSerie)
        {
            this._Name = Name;
            this._FormatText = Format;
            this._TypeGraph = TypeSerie;
        }

        public Serie(string Name, string Format, TypeGraphSerie TypeSerie, decimal Total)
        {
            this._Name = Name;
            this._FormatText = Format;
            this._TypeGraph = TypeSerie;
            this._Total = Total;
            this._ForceTotal = true;
        }
        #endregion
        #region méthode public
        /// <summary>
        /// Fonction totale des valeurs
        /// </summary>
        public decimal Total()
        {
            // A forced total wins even if points are later added or removed; nothing here clears
            // the flag.
            if (_ForceTotal)
                return _Total;

            // On an empty, unforced series this returns 0.
            decimal iTotal = 0;
            foreach (Donnee LaDonnee in this)
            {
                iTotal += LaDonnee.Valeur;
            }
            return iTotal;
        }
        /// <summary>
        /// Force le totale à une valeur
        /// </summary>
        public void SetTotal(decimal Total)
        {
            _Total = Total;
            _ForceTotal = true;
        }

        public void Add(string Legende, decimal Valeur)
        {
            this.Add(new Donnee(Legende, Valeur));
        }

        public void SortByValue()
        {
            this.Sort(CompareDonnee);
        }

        public void SortBigMini()
        {
            this.Sort(CompareDonnee);
            Donnee[] OrdBigMini = new Donnee[this.Count];
            int  IEnd = OrdBigMini.Length - 1;
            int IBegin = 0;
            bool  skbigmini = false;
            // Takes items alternately from the low and high ends of the ascending list, so values
            // 1,2,3,4,5 become 1,5,2,4,3; with an odd count the middle value lands last.
            for (int i = 0; i < OrdBigMini.Length; i++)
            {
               if (skbigmini)
                    OrdBigMini[i] = this[IEnd--];
                else
                    OrdBigMini[i] = this[IBegin++];
               skbigmini = !skbigmini;
            }
            // Clearing and refilling replaces the contents while keeping the same series object;
            // an empty series stays empty.
            this.Clear();
            this.AddRange(OrdBigMini);
        }
        #endregion
        #region méthode private
        /// <summary>
        /// Ascending comparison on Valeur; equal values compare as 0, and List.Sort is not stable,
        /// so their relative order may change.
        /// </summary>
        private int CompareDonnee(Donnee a, Donnee b)
        {
            if (a.Valeur > b.Valeur) return 1;
            if (a.Valeur < b.Valeur) return -1;
            return 0;
        }
        #endregion
    }
}
