using System.ComponentModel;

namespace RepCommon.Formats
{
    /// <summary>
    /// Les formats de nom des membres pour l'affichage dans les menus
    /// </summary>
    public enum TypeMembre
    {
        /// <summary>
        /// NomPremom is 0 and is the default when no format is set.
        /// </summary>
        [Description("Nom et prénom")]
        NomPremom,
        /// <summary>
        /// Prénom et nom
        /// </summary>
        [Description("Prénom et nom")]
        PrenomNom
    }
}
