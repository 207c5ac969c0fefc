/*
 * Holds the settings of a scheduled export task: flags choosing which exports run and whether
 * output is compressed, a network URL, company, store and site codes, a day count defaulting to 5,
 * transport code mappings and the e-mail recipient and subject.
 */
namespace evleNex
{
    public class CronArgsRalvemex : TemplateObjet.SerializableXml<CronArgsRalvemex>
    {
        public bool ExportArticle;
        public bool ExportCde;
        public bool ExportTranfert;
        public bool ExportCdeClient;
        public bool Compression;
        public NetworkLayer.Utilitaires.VNWURL URL = new NetworkLayer.Utilitaires.VNWURL();
        public string CodeSociete = "";
        public string No_Magasin = "";
        public string No_Si_Site = "";
        public int NJour = 5;
        public System.Collections.Generic.List<CodeTransPort> CodeTransPorts = new System.Collections.Generic.List<CodeTransPort>();
        public string EmailAddress = "";
        public string EmailSubject = "";
        public string CodeTransport = "ZIEGLER";

        public class CodeTransPort
        {
            public string Code = "";
            public string No_Transporteur = "";
        }
    }
}
