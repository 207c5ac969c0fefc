using System;
using System.Drawing;
using VReport.Graphs.TypeDonnees;
using TemplateObjet.ParamsControl;
using System.Collections.Generic;

namespace VReport.Graphs.ObjectGraphique
{
  /// <summary>
  /// Interface du control graphe
  /// </summary>
    public interface IGraph
    {
		/// <summary>
		/// The graph draws into the given rectangle on the caller's Graphics, using the user's
		/// parameters.
		/// </summary>
		void OnPaint(ParamsValues UserParams, Rectangle Rectangle, Graphics Graphics);
		void GenerationGraph();
		/// <summary>
		/// Smallest area the graph can be drawn in.
		/// </summary>
		Size MinRegion();
		void AffectColor(ParamsValues UserParams);
		/// <summary>
		/// SaveXML and LoadXML must round-trip, since the designer stores the graph as this string.
		/// </summary>
		String SaveXML();
		void LoadXML(String XML);

      // Renvoyer les réferences des toolstips pour ecraser, modifier, supprimer
      List<InfoToolTip> ListInfoToolTips { get; }

      //propriétés modifiable dans le designer
		bool VisibleEchelle { get; set; }
		bool VisibleLegende { get; set; }
		bool Camembert { get; set; }
		/// <summary>
		/// Both are set from the designer.
		/// </summary>
		int Degres { get; set; }
    }
}
