using RepGestionBase.Replication;

namespace RepGestionBase.Metier {
    /// <summary>
    /// Interface pour les plugins Métier
    /// Cible le namespace RepGestionBase.Metier
    /// </summary>
    public interface IMetier {
        /// <summary>
        /// Déconnection métier telle qu'appellée par le RepOpen
        /// </summary>
        void Logout();
        /// <summary>
        /// Commité une transaction diverse
        /// </summary>
        void Commit();
        /// <summary>
        /// Rollback une transaction diverse
        /// </summary>
        void RollBack();
        /// <summary>
        /// Fonctionnalité spécifique d'écriture
        /// </summary>
        Instructions InstructionWrite();
        /// <summary>
        /// Fonctionnalité spécifique de chargement
        /// </summary>
        /// <param name="Param">Paramètres de chargement</param>
        void Load(params object[] Param);
    }
}
