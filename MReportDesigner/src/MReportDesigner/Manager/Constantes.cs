using System;
using System.ComponentModel;
using Templates;

namespace MReportDesigner.Manager
{
    /// <summary>
    /// Type de minireport
    /// </summary>
    public enum TypeMiniReport
    {
        Client,
        Critmod,
    }

    /// <summary>
    /// Choix du type de graphique
    /// </summary>
    public enum GraphChoix
    {
        /// <summary>
        /// Description text is the label for each chart choice; Aucun means no chart is produced.
        /// </summary>
        [Description("Ne pas générer de graphique")]
        Aucun,
        [Description("Générer un histogramme")]
        Histo,
        [Description("Générer des courbes")]
        Courbe,
        [Description("Générer un graph. de répartition")]
        Camembert,
    }
}
