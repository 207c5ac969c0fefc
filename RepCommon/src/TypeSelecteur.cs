using System.ComponentModel;

namespace RepCommon
{
    /// <summary>
    /// Représente les différents type de chèques à attribuer sur le CA du client
    /// </summary>
    public enum TypeSelecteur
    {
        /// <summary>
        /// Values start at 0 here, while TypeSelecteurChAuto renumbers the same kinds from 0.
        /// </summary>
        [Description("Cadeaux")]
        Cadeaux = 0,
        [Description("Pourcentage du prix de l'article")]
        ArticleP100 = 1,
        [Description("Montant fixe")]
        ArticleFix = 2,
        [Description("Aucun")]
        Aucun = 3
    }

    /// <summary>
    /// Représente les différents type de chèques à attribuer sur le CA du client
    /// </summary>
    public enum TypeSelecteurChAuto
    {
        /// <summary>
        /// ArticleP100 is 0 here but 1 in TypeSelecteur, so convert by name, not by number.
        /// </summary>
        [Description("Pourcentage du prix de l'article")]
        ArticleP100 = 0,
        [Description("Montant fixe")]
        ArticleFix = 1
    }
}
