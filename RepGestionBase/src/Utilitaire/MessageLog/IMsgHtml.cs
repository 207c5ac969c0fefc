using TemplateObjet;
using TemplateObjet.ParamsControl;

namespace RepGestionBase.Utilitaire.MessageLog
{
    /// <summary>
    /// Interface des messages de log transmettre mail car mutithreadés
    /// </summary>
    public interface IMsgHtml { 
        /// <summary>
        /// Message de log formaté en HTML pour alerter l'utilisateur
        /// </summary>
        /// <param name="UserParam">Paramètres où de lire la couleur actuelle de la skin</param>
        /// <returns>Format HTML pur du message alerte PC</returns>
        string ToStringForHtml(ParamsValues UserParam);
    }
}
