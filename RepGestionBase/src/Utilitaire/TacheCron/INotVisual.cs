using System;
using System.IO;

using TemplateObjet;
using TemplateObjet.ParamsControl;


namespace RepGestionBase.Utilitaire.TacheCron {
    /// <summary>
    /// Définie les champs d'envois
    /// </summary>
    [Flags]
    public enum SendWorkMethods {
        /// <summary>
        /// Chemin sur le serveur
        /// </summary>
        [System.ComponentModel.Description("Chemin sur le serveur")]
        File = (1 << 0),
        /// <summary>
        /// Serveur externe via FTP
        /// </summary>
        [System.ComponentModel.Description("Sur un serveur externe via FTP")]
        FTP = (1 << 1),
        /// <summary>
        /// Courr.Electronique
        /// </summary>
        [System.ComponentModel.Description("Envoi par courrier électronique")]
        Email = (1 << 2),
        /// <summary>
        /// Message interne
        /// </summary>
        [System.ComponentModel.Description("Envoi par messagerie interne")]
        IMsg = (1 << 3),
        // 007 CronDesigner (SendWorkControl): no delivery chosen, and the set of the three
        // deliveries an export offers (ConsiderOnly).
        Aucun = 0,
        SendAlways = File | FTP | Email
    }

    /// <summary>
    /// Controle de Configuration de l'Envois de Courier Electronique
    /// </summary>
    public interface ICronConfControl {
        /// <summary>
        /// Obtenir la chaine serialisée
        /// </summary>
        /// <returns></returns>
        string SaveToString();
        /// <summary>
        /// Mettre à jour les controles avec la chaine XML
        /// </summary>
        /// <param name="XML"></param>
        void LoadFromString(string XML);
        /// <summary>
        /// Envoyer les donées vers le profil
        /// </summary>
        /// <param name="NoProfil">Profil à MAJ</param>
        void PostData(string NoProfil);
    }
}
