using System.ComponentModel;

namespace RepGestionBase.Utilitaire.IMessage {
    /// <summary>
    /// Priorité des messages
    /// </summary>
    public enum IMailPriorities {
        /// <summary>
        /// Haute
        /// </summary>
        [Description("Haute")]
        High = 10,
        /// <summary>
        /// Moyenne
        /// </summary>
        [Description("Moyenne")]
        Medium = 50,
        /// <summary>
        /// Basse
        /// </summary>
        [Description("Basse")]
        Low = 90
    }
}
