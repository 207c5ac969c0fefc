using System;

namespace RepGestionBase.Utilitaire.IMessage.Compatibilty
{
    /// <summary>
    /// Obsolete: Class de Messages compatible Client
    /// </summary>
    [Serializable]
    public class RensarenMsgAttachment
    {
        /// <summary>
        /// Obtenir le buffer desérialisé
        /// </summary>
        /// <returns></returns>
        public byte[] GetBuffer()
        {
            // Throws FormatException when B64Encoded is not valid Base64; the default empty string
            // gives an empty array.
            return Convert.FromBase64String(B64Encoded);
        }
        /// <summary>
        /// Nom du fichier avec extension
        /// </summary>
        public string Name = "";
        /// <summary>
        /// Contenu sérialisé
        /// </summary>
        public string B64Encoded = "";
        /// <summary>
        /// Constructeur
        /// </summary>
        [Obsolete("Ne pas utiliser RensarenMsgAttachment, utilisez MetierMsgAttachment")]
        public RensarenMsgAttachment()
        {
        }
    }
}
