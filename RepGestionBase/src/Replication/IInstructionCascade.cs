namespace RepGestionBase.Replication {
    /// <summary>
    /// Permet la cascadabilité d'une instruction
    /// </summary>
    public interface IInstructionCascade {
        /// <summary>
        /// Ne pas continuer la cascadabilité
        /// </summary>
        void StopCascade();
        /// <summary>
        /// Contrôle si l'instruction est cascadable
        /// </summary>
        bool DoCascade();
        /// <summary>
        /// Définit la cascadabilité d'une instruction
        /// </summary>
        void SetReplicateurInstruction();
        /// <summary>
        /// Obtenir l'instruction
        /// </summary>
        Instruction GetInstruction();
    }
}
