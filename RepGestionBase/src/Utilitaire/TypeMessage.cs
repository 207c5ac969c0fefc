using System;

namespace RepGestionBase.Utilitaire {
    /// <summary>
    /// Type de message
    /// </summary>
    public enum TypeMessage {
        /// <summary>
        /// Chaîne
        /// </summary>
        String = 0,
        /// <summary>
        /// Débit
        /// </summary>
        Debit = 1,
        /// <summary>
        /// Connexion
        /// </summary>
        Login = 2,
        /// <summary>
        /// Maintenance
        /// </summary>
        Maintenance = 3,
    }
}
