using System;
using System.Data;

namespace RepGestionBase {
    /// <summary>
    /// Interface d'appel pour les plugin de type ligne de commande
    /// Cible le namespace RepGestionBase
    /// </summary>
    public interface ICmdPlugin {
        /// <summary>
        /// Méthode principale à appeler en premier via réflection
        /// </summary>
        /// <param name="SqlConnection">Connection SQL</param>
        /// <param name="Environment">Environnement d'accès</param>
        /// <param name="Arg">Paramètres passés par l'utilisateur</param>
        /// <param name="OperationTraitment">POur les update bars, tarom</param>
        /// <returns>Résultats de l'opération de réplication</returns>
        Replication.NoReturns Run(TemplateObjet.ProgressTraitment OperationTraitment, RepEnvironment Environment, IDbConnection SqlConnection, System.Globalization.CultureInfo SlotCulture, params string[] Arg);
        /// <summary>
        /// Obtenir les droits à contrôler
        /// </summary>
        JaldaNex.CSTRights NeedRights();
        /// <summary>
        /// Obtenir le nom du résultat
        /// </summary>
        string GetTraitmentName();
    }
}
