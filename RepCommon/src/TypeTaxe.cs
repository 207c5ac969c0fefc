using System.ComponentModel;

namespace RepCommon
{
    /// <summary>
    /// Désigne si les prix sont affichés HT ou TTC
    /// </summary>
    public enum TypeTaxe : int
    {
        /// <summary>
        /// Les prix affichés sont TTC
        /// </summary>
        [Description("Inclus")]
        Inclus = 1,
        /// <summary>
        /// Les prix affichés sont HT
        /// </summary>
        [Description("Exclus")]
        Exclus = 10
    }
}
