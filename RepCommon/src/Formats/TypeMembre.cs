using System.ComponentModel;

namespace RepCommon.Formats
{
    /// <summary>
    /// Les formats de nom des membres pour l'affichage dans les menus
    /// </summary>
    public enum TypeMembre
    {
        /// <summary>
        /// NomPrenom is 0 and is the default when no format is set.
        /// </summary>
        [Description("Nom et prénom")]
        NomPrenom,
        /// <summary>
        /// Prénom et nom
        /// </summary>
        [Description("Prénom et nom")]
        PrenomNom
    }
}
