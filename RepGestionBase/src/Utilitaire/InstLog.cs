namespace RepGestionBase.Utilitaire {
    /// <summary>
    /// Interface Instruction avec LogWriter
    /// </summary>
    public interface InstLog {
        /// <summary>
        /// Obtenir le Logwriter du processus différé
        /// </summary>
        LogWriter LogWriter { get; }
    }
}
