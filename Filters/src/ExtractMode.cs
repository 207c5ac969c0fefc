namespace Filters
{
    /// <summary>
    /// Mode d'affichage des filtres
    /// </summary>
    public enum ExtractMode
    {
        /// <summary>
        /// Display mode for the filters.
        /// </summary>
        Full, None, OnlyOne
    }
}
