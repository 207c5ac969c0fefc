/*
 * Settings for a client variant: a compression flag, a network URL and the e-mail recipient and
 * subject.
 */
namespace evleNex
{
    public class CronArgsRalvemexClient : TemplateObjet.SerializableXml<CronArgsRalvemexClient>
    {
        public bool Compression;
        public NetworkLayer.Utilitaires.VNWURL URL = new NetworkLayer.Utilitaires.VNWURL();
        public string EmailAddress = "";
        public string EmailSubject = "";
    }
}
