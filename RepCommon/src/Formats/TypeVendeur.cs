/*
 * Lists the display formats for salespeople in combo boxes. Each format puts the code, last name
 * and first name in the order shown by its Description.
 */
using System.ComponentModel;

namespace RepCommon.Formats
{
    /// <summary>
    /// Les formats des vendeurs pour l'affichage dans les combos
    /// </summary>
    public enum TypeVendeur
    {
        /// <summary>
        /// Code_Nom_Prenom is 0 and so is the default. Values run from 0 to 8 in declaration order,
        /// so any format saved as a number depends on that order.
        /// </summary>
        [Description("Code vendeur, nom et prénom")]
        Code_Nom_Prenom,
        [Description("Code vendeur")]
        Code,
        [Description("Nom et prénom")]
        Nom_Prenom,
        [Description("Code vendeur et nom")]
        Code_Nom,
        [Description("Code vendeur et prénom")]
        Code_Prenom,
        [Description("Nom")]
        Nom,
        [Description("Prénom")]
        Prenom,
        [Description("Prénom et nom")]
        Prenom_Nom,
        [Description("Code vendeur, prénom et nom")]
        Code_Prenom_Nom
    }
}
