/*
 * Defines the option flags of an edition, the category code of an element and the way an element
 * may be used in a report. EMEditionOptions is a Flags set, so several options combine into one
 * int. EMElementClass and EMElementUsingMode are plain codes that hold one value at a time. Most
 * values carry a French System.ComponentModel Description, which code reading those attributes can
 * show as a label.
 */
using System;

namespace ManagedReports.Constantes
{
    /// <summary>
    /// Every member except PrimaryGraph is its own power of two, from 1 up to 1 &lt;&lt; 11.
    /// Options therefore combine with | and are tested with &amp;, without clashing.
    /// </summary>
    [Flags()]
    public enum EMEditionOptions : int
    {
        [System.ComponentModel.Description("Afficher les filtres choisis")]
        Filters = 1,
        [System.ComponentModel.Description("L'édition a été émise par ZALVAREN Informatique")]
        Original = 1 << 1,
        [System.ComponentModel.Description("L'édition est publique et concerne tous les profils")]
        Public = 1 << 2,
        [System.ComponentModel.Description("L'édition est en mode portrait")]
        ModePortrait = 1 << 3,
        [System.ComponentModel.Description("Réservé")]
        NoEvolutionWhenComp = 1 << 4,
        /// <summary>
        /// The three primary chart kinds take bits 5, 6 and 7, which are 32, 64 and 128.
        /// </summary>
        PrimaryHistogramme = 1 << 5,
        PrimaryCourbe = 1 << 6,
        PrimaryCamembert = 1 << 7,
        /// <summary>
        /// Adding the three values gives the same result as OR-ing them only because their bits do
        /// not overlap: 32 + 64 + 128 = 224. A test such as (options &amp; PrimaryGraph) != 0 is
        /// therefore true when any primary chart bit is set.
        /// </summary>
        PrimaryGraph = PrimaryHistogramme + PrimaryCourbe + PrimaryCamembert,
        RQ = 1 << 8,
        /// <summary>
        /// Named by ScratchFromThis (cleared on a copy) and PreCompute (hides the chart); no bit
        /// stood for them.
        /// </summary>
        EditModeEnabled = 1 << 9,
        HideChart = 1 << 10,
        /// <summary>
        /// Named by 029 MReportDesigner (ReportConfig): the fixed filters window keeps quarantined
        /// data only when the analysis includes it.
        /// </summary>
        QuarantineIncluded = 1 << 11,
    }

    /// <summary>
    /// The codes are consecutive, from 0x00 to 0x10, which makes 17 values. This enum has no Flags
    /// attribute, so the codes are not meant to be combined.
    /// </summary>
    public enum EMElementClass : int
    {
        [System.ComponentModel.Description("Divers")]
        Misc = 0x00,
        [System.ComponentModel.Description("Classification")]
        Classification = 0x01,
        [System.ComponentModel.Description("Stock")]
        Stock = 0x02,
        [System.ComponentModel.Description("Ventes")]
        Ventes = 0x03,
        [System.ComponentModel.Description("Mouvements")]
        Mouvements = 0x04,
        [System.ComponentModel.Description("Commandes")]
        Commandes = 0x05,
        [System.ComponentModel.Description("Inventaires")]
        Inventaires = 0x06,
        [System.ComponentModel.Description("Historiques")]
        Historiques = 0x07,
        [System.ComponentModel.Description("Internet")]
        Internet = 0x08,
        [System.ComponentModel.Description("Clientèle")]
        Clients = 0x09,
        [System.ComponentModel.Description("Soldes")]
        Soldes = 0x0A,
        [System.ComponentModel.Description("Règlements")]
        Reglements = 0x0B,
        [System.ComponentModel.Description("Entités")]
        Entites = 0x0C,
        [System.ComponentModel.Description("Bons")]
        Bons = 0x0D,
        [System.ComponentModel.Description("Mailings")]
        Mailings = 0x0E,
        [System.ComponentModel.Description("Objectifs")]
        Objectifs = 0x0F,
        [System.ComponentModel.Description("Echeances")]
        Echeances = 0x10,
    }

    /// <summary>
    /// This enum has no Flags attribute. ExclusiveData = 3 is its own mode, even though it equals
    /// Row | Data in numbers.
    /// </summary>
    public enum EMElementUsingMode : int
    {
        [System.ComponentModel.Description("Toute utilisation")]
        All=0,
        [System.ComponentModel.Description("Donnée de totalisation")]
        Row=1,
        [System.ComponentModel.Description("Donnée de colonne")]
        Data=2,
        [System.ComponentModel.Description("Donnée de colonne exclusivement")]
        ExclusiveData = 3,
    }
}
