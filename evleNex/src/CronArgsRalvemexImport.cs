/*
 * Settings for an import task: a network URL plus e-mail recipient and subject strings, which
 * start empty.
 */
namespace evleNex
{
    public class CronArgsRalvemexImport : TemplateObjet.SerializableXml<CronArgsRalvemexImport>
    {
        public NetworkLayer.Utilitaires.VNWURL URL = new NetworkLayer.Utilitaires.VNWURL();
        public string EmailAddress = "";
        public string EmailSubject = "";
    }
}
