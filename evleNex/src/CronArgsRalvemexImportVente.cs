/*
 * Sales import settings: a network URL, e-mail recipient and subject, card type number and seller
 * number, the strings starting empty.
 */
namespace evleNex
{
    public class CronArgsRalvemexImportVente : TemplateObjet.SerializableXml<CronArgsRalvemexImportVente>
    {
        public NetworkLayer.Utilitaires.VNWURL URL = new NetworkLayer.Utilitaires.VNWURL();
        public string EmailAddress = "";
        public string EmailSubject = "";
        public string No_Type_Carte = "";
        public string No_Vendeur = "";
    }
}
