/*
 * Lists the ways a store's name can be formatted in combo boxes. The member name gives the order
 * of the parts, and the Description gives the label shown.
 */
using System.ComponentModel;

namespace RepCommon.Formats
{
    /// <summary>
    /// Les formats du nom des magasins pour l'affichage dans les combos
    /// </summary>
    public enum TypeMagasin
    {
        /// <summary>
        /// CodeMag_NomMag is 0, so it is the format used when none has been set.
        /// </summary>
        [Description("Code magasin, nom du magasin")]
        CodeMag_NomMag,
        [Description("Code magasin, nom et ville du magasin")]
        CodeMag_NomMag_VilleMag,
        [Description("Code magasin, nom de la société et de la ville du magasin")]
        CodeMag_NomSoc_VilleMag,
        [Description("Nom de la société et de la ville du magasin")]
        NomSoc_VilleMag,
        [Description("Nom du magasin et de sa ville")]
        NomMag_VilleMag,
        [Description("Code du magasin")]
        CodeMag,
        [Description("Code magasin et ville du magasin")]
        CodeMagVille
    }
}
