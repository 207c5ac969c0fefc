using RepCommon;
using GestionBase.ClassWrite.StuctureTable;
using RepGestionSQL;

namespace GestionBase.ClassWrite
{
    /// <summary>
    /// Cette classe représente les articles lié au sélecteur
    /// </summary>
    public class LArticle : AArticle
    {
        /// <summary>
        /// Retourne la TLibTaille lié au sélecteur
        /// </summary>
        public TLibTaille LibTaille { get { return _LibTaille; } }

        /// <summary>
        /// The size label is loaded through the join but is never written back with the article.
        /// </summary>
        [NonWrited]
        internal TLibTaille _LibTaille = new TLibTaille();
    }
}
