using System;
using System.ComponentModel;

namespace RepGestionBase.Utilitaire {
    /// <summary>
    /// Type de lignes
    /// </summary>
    public enum Typeligne {
        /// <summary>
        /// Information
        /// </summary>
        [Description("Information")]
        Information,
        /// <summary>
        /// Attention
        /// </summary>
        [Description("Alerte")]
        Warning,
        /// <summary>
        /// Erreur
        /// </summary>
        [Description("Erreur")]
        Erreur,
        /// <summary>
        /// Erreur critique
        /// </summary>
        [Description("Erreur critique")]
        Critique,
        /// <summary>
        /// Seulement pour le masque
        /// </summary>
        [Description("")]
        Max = 62 | 1
    }
}
