/*
 * A chart data series: a list of Donnee values with its own axis titles, visibility and graph
 * type. Its Total is either the sum of the values or a fixed figure.
 */
using System;
using System.Collections.Generic;

using VReport.Graphs;
using VReport.Graphs.TypeDonnees;

namespace web_ui.Controls
{
    /// <summary>
    /// Liste de données qui peut avoir une légende de son propre
    /// Cela permet de personnaliser pour chaque serie plusieurs parametres (taille des textes, etc...)
    /// </summary>
    public class WSerie : List<Donnee>
    {
        public WGraphTitle XTitle = new WGraphTitle();

        public WGraphTitle YTitle = new WGraphTitle();

        /// <summary>
        /// Once SetTotal has been called, _ForceTotal stays true, since no member here clears it.
        /// Later Adds then no longer change Total.
        /// </summary>
        bool _ForceTotal;
        decimal _Total;

        private Boolean _Visible = true;
        public Boolean Visible
        {
            get { return this._Visible; }
            set { this._Visible = value; }
        }

        private WGraphType _TypeGraph;
        public WGraphType TypeGraph
        {
            get { return this._TypeGraph; }
            set { this._TypeGraph = value; }
        }

        /// <summary>
        /// Values 2 and 3.5 give 5.5. An empty series gives 0.
        /// </summary>
        public Decimal Total()
        {
            if (this._ForceTotal)
                return this._Total;

            Decimal Somme = new decimal(0);

            foreach (Donnee D in this)
                Somme += D.Valeur;

            return Somme;
        }

        public void SetTotal(Decimal Total)
        {
            this._Total = Total;
            this._ForceTotal = true;
        }



        public void Add(string Legende, decimal Valeur)
        {
            base.Add(new Donnee(Legende, Valeur));
        }
    }


}
