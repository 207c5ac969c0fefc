
namespace VReport.Graphs
{
    // -----------------------------
    // Enumeration des types de graphique
    public enum TypeGraph
    {
      /// <summary>
      /// Members carry no explicit values, so adding one anywhere but at the end renumbers the ones
      /// after it.
      /// </summary>
      Histogramme,
      HistogrammeCumuler,
    }
    // -----------------------------
    // Enumeration des types de serie de graphe
    public enum TypeGraphSerie
    {
        Histogramme,
        Ligne
    }
}
