using TemplateObjet;

namespace Filters.Extractor {
    /// <summary>
    /// Class représentant un cache d'une catégorie.
    /// </summary>
    public class ExtractCategoryXMLCache : SerializableXml<ExtractCategoryXMLCache> {
        /// <summary>
        /// Branches d'appel du cache.
        /// </summary>
        public string[] Branches;
        /// <summary>
        /// Items du cache.
        /// </summary>
        public ExtractItem[] ExtractItems;

        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public ExtractCategoryXMLCache() {
        }

        /// <summary>
        /// Initialise un cache.
        /// </summary>
        /// <param name="Branches">Branches d'apel du cache.</param>
        /// <param name="Extracts">Items du cache.</param>
        public ExtractCategoryXMLCache(string[] Branches,ExtractItem[] Extracts) {
            // The arrays are kept as passed, not copied, so later changes by the caller show
            // through in the cache.
            this.Branches = Branches;
            this.ExtractItems = Extracts;
        }
    }
}
