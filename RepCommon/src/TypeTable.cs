using System;
using System.ComponentModel;

namespace RepCommon
{
    /// <summary>
    /// Type de récupération des descriptions de tables et vues de la base de données
    /// </summary>
    public enum TypeTable
    {
        /// <summary>
        /// Tables
        /// </summary>
        Table = 0,
        /// <summary>
        /// Vues
        /// </summary>
        View = 1
    }

    /// <summary>
    /// None is zero and carries an empty icon, so an unset value shows no check mark.
    /// </summary>
    public enum TypeVteCloture
    {
        [Description("Non")]
        [TemplateObjet.IconAttribute("")]
        None=0,
        [TemplateObjet.IconAttribute("IconChecked16")]
        [Description("Oui")]
        Finished= 1
    }
}
