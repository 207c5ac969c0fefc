using System;
using RepGestionBase.Replication;

namespace RepGestionBase {
    /// <summary>
    /// Interface d'appel pour les plugin de type instruction
    /// Cible le namespace RepGestionBase
    /// </summary>
    public interface IInstructionPlugin {
        /// <summary>
        /// Méthode principale exécuter une instruction plugin à appeler en premier via réflection
        /// </summary>
        /// <param name="Operation">Opération de réplication</param>
        /// <param name="Instruction">Instruction telle que cataloguée dans le schéma ou la base même</param>
        /// <param name="Arg">Optionnel, appel spécial</param>
        /// <returns>Résultats de l'opération de réplication</returns>
        Instructions Run(Operation Operation, Instruction Instruction, params object[] Arg);
        /// <summary>
        /// Type de ligne logger
        /// </summary>
        Utilitaire.Typeligne Typeligne { get; }
        /// <summary>
        /// Obtenir le nom du résultat
        /// </summary>
        string GetTraitmentName();
    }
}
