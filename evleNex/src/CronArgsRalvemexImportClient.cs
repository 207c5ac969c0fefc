/*
 * Client import settings: a network URL, e-mail recipient and subject, store number and card type
 * number, the strings starting empty.
 */
namespace evleNex
{
    public class CronArgsRalvemexImportClient : TemplateObjet.SerializableXml<CronArgsRalvemexImportClient>
    {
        public NetworkLayer.Utilitaires.VNWURL URL = new NetworkLayer.Utilitaires.VNWURL();
        public string EmailAddress = "";
        public string EmailSubject = "";
        public string No_Magasin = "";
        public string No_Type_Carte = "";
    }
}
