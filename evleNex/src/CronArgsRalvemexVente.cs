namespace evleNex
{
    using System.IO.Compression;
    using NetworkLayer.Utilitaires;
    using TemplateObjet;

    /// <summary>
    /// Settings for the sales export task, saved as XML. Fields set with initializers keep those
    /// values when an element is absent, for example NbJour stays 10. Compression and CodeMagasin
    /// fall back to false and 0.
    /// </summary>
    public class CronArgsRalvemexVente : SerializableXml<CronArgsRalvemexVente>
    {
        /// <summary>
        /// URL du serveur de mail
        /// </summary>
        public VNWURL URL = new VNWURL();
        /// <summary>
        /// Adresse mail du destinataire
        /// </summary>
        public string EmailAddress = "";
        /// <summary>
        /// Sujet du mail
        /// </summary>
        public string EmailSubject = "";
        /// <summary>
        /// Compresser le fichier en GZIP
        /// </summary>
        public bool Compression;
        /// <summary>
        /// Code magasin utilisé pour la génération de fichier
        /// </summary>
        public int CodeMagasin;
        /// <summary>
        /// No de magasin utilisé pour la génération de fichier
        /// </summary>
        public string No_Magasin = "";
        /// <summary>
        /// Nb jour trop vieux à la date du jour pour qu'on envoi sur Ralvemex
        /// </summary>
        public int NbJour = 10;
    }
}
