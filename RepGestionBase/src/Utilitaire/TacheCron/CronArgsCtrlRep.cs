/*
 * Holds the replication control action for the scheduled cleaner task, serialisable to XML,
 * together with the enum of pause and resume actions.
 */
using TemplateObjet;
using System.ComponentModel;

namespace RepGestionBase.Utilitaire.TacheCron
{
    public class CronArgsCtrlRep : SerializableXml<CronArgsCtrlRep>
    {
        //Liste des actions possible lors du control de la réplication par le nettoyeur
        public enum TypeCtrlRep
        {
            /// <summary>
            /// Each Description gives readable text for the action, about sending data to or
            /// receiving data from the supervisor service.
            /// </summary>
            [Description("Arrêter l'envoi des données vers le service superviseur")]
            PauseUpload,
            [Description("Reprendre l'envoi des données vers le service superviseur")]
            ResumeUpload,
            [Description("Arrêter la réception des données depuis le service superviseur")]
            PauseDownload,
            [Description("Reprendre la réception des données depuis le service superviseur")]
            ResumeDownload,
            [Description("Arrêter l'envoi vers, et la réception des données depuis, le service superviseur")]
            PauseUploadAndDownload,
            [Description("Reprendre l'envoi vers, et la réception des données depuis, le service superviseur")]
            ResumeUploadAndDownload
        }

        /// <summary>
        /// Defaults to resuming both directions when no value is set.
        /// </summary>
        public TypeCtrlRep TypeCtrl = TypeCtrlRep.ResumeUploadAndDownload ;
    }
}
