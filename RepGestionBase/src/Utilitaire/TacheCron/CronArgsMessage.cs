using TemplateObjet;

namespace RepGestionBase.Utilitaire.TacheCron
{
    /// <summary>
    /// Permet de sérialiser ou vice versa les arguments pour l'envoi d'un message de la tâche cron.
    /// </summary>
    public class CronArgsMessage : SerializableXml<CronArgsMessage>
    {
        /// <summary>
        /// Message envoyé au réseau
        /// </summary>
        public string Message="";

        /// <summary>
        /// Spécifie si le message doit être envoyé à tout le réseau ou non.
        /// </summary>
        public bool SendToAllNetwork=false;
    }
}
