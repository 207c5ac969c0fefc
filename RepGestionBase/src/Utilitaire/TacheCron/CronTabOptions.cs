using System;
using System.ComponentModel;

namespace RepGestionBase.Utilitaire.TacheCron {
    /// <summary>
    /// Options de tâche
    /// </summary>
    [Flags]
    public enum CronTabOptions {
        /// <summary>
        /// Envoi un message lecture interne après la tâche
        /// </summary>
        [System.ComponentModel.Description("Envoi un message après la tâche")]
        SendToProfil = 1 << 0,
        /// <summary>
        /// Ne pas enregistrer ou logguer l'exécution de la tâche
        /// </summary>
        [System.ComponentModel.Description("Tâche système")]
        SystemTask = 1 << 1,
        /// <summary>
        /// Ne pas logguer le résultat à moins d'une erreur
        /// </summary>
        [System.ComponentModel.Description("Seulement en cas d'erreur")]
        SendOnlyWhenError = 1 << 2,

        /// <summary>
        /// Prévenir les clients connectés qu'un service serveur vient de changner (transferts auto)
        /// </summary>
        [System.ComponentModel.Description("Prévenir les connectés au service")] 
        WarnEverybody = 1 << 3,
        /// <summary>
        /// Auto-supprimer la tâche après son exécution
        /// </summary>
        [System.ComponentModel.Description("Supprimer la tâche après son exécution")]
        DeleteAfterExecution = 1 << 4,
 
        /// <summary>
        /// Inform on the OSDs
        /// </summary>
        [System.ComponentModel.Description("Afficher la progression sur l'OSD pour le propriétaire")]
        OSDInform = 1 << 5,
        /// <summary>
        /// Inform on the OSDs for each user
        /// </summary>
        [System.ComponentModel.Description("Afficher la progression sur l'OSD pour tous")]
        OSDInformAll = 1 << 6,
        /// <summary>
        /// Ne pas exécuter la tâche si l'heure prévue est passée
        /// </summary>
        [System.ComponentModel.Description("Ne pas exécuter si heure manquée")] 
        DoNotIfInLate = 1 << 7,
    }
}
