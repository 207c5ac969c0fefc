// file:	Batiments\Objets\Graphs\ObjectGraphique\AGraph.cs
//
// summary:	Implements the a graph class

using System;
using System.Collections.Generic;
using System.Drawing;

using TemplateObjet.ParamsControl;
using VReport.Constantes;
using VReport.Graphs.TypeDonnees;

namespace VReport.Graphs.ObjectGraphique
{
    /// <summary> Abstract classe utiliser par les types de graphes. </summary>
    public abstract class AGraph : IGraph
    {
        /// <summary>
        /// This Stat is supplied by the constructor and is available to the derived graph types.
        /// </summary>
        protected Stat _Stat;

        #region Méthodes abstraites
        /// <summary> Paint le graphe </summary>
        /// <param name="UserParams"> The parameter </param>
        /// <param name="Rectangle"> The rectangle. </param>
        /// <param name="Graphics">  A Graphics to process. </param>
        public abstract void OnPaint(ParamsValues UserParams, Rectangle Rectangle, Graphics Graphics);
        /// <summary> Generation graph. </summary>
        public abstract void GenerationGraph();
        /// <summary> Minimum region. </summary>
        /// <returns> A System.Drawing.Size. </returns>
        public abstract Size MinRegion();
        /// <summary> Affect color. </summary>
        /// <param name="UserParams"> Options for controlling the u. </param>
        public abstract void AffectColor(ParamsValues UserParams);
        /// <summary> Sauve xml. </summary>
        /// <returns> A string. </returns>
        public abstract string SaveXML();
        /// <summary> Charge xml. </summary>
        /// <param name="XML"> The XML. </param>
        public abstract void LoadXML(string XML);
        #endregion

        #region implément vers IGraph
        /// <summary>Get the list of tool tips information.</summary>
        public abstract List<InfoToolTip> ListInfoToolTips { get; }

        /// <summary>True if echelle is visible; false if not. </summary>
        public abstract bool VisibleEchelle { get; set; }
        /// <summary>True if legende is visible; false if not. </summary>
        public abstract bool VisibleLegende { get; set; }
        /// <summary> Type du graph.</summary>
        public abstract bool Camembert { get; set; }
        /// <summary> Angle du graph.</summary>
        public abstract int Degres { get; set; }
        #endregion

        /// <summary> Constructeur.</summary>
        public AGraph(Stat Stat)
        {
            // Stat is stored as given, with no null check and no copy.
            _Stat = Stat;
        }
    }
}
