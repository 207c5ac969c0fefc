/*
 * Defines a cron import task that takes its server address from serializable XML arguments. It
 * hands each SOAP message to the plugin registered under the entry name soap-internet, passing it
 * the progress tracker, SQL connection, message, user rights, licence and environment.
 */
using PlugIns;
using RepCommon;
using RepGestionBase;
using RepGestionBase.Utilitaire.TacheCron;
using RepGestionSQL;
using TemplateObjet;
using GestionBase.ClassWrite;
using LoadResources;


namespace sydaZo.Importation
{
    public class ImportSOAPInternetSiteCronArgs : SerializableXml<ImportSOAPInternetSiteCronArgs>
    {
        /// <summary>
        /// The default server address is host localhost, port 110, and GetImportConfiguration
        /// returns it.
        /// </summary>
        public NetworkLayer.Utilitaires.VNWURL ServerURL = new NetworkLayer.Utilitaires.VNWURL("localhost", 110);
    }

    public class ImportSOAPInternetSite : RepGestionBase.Utilitaire.TacheCron.CronTacheImportSOAP<ImportSOAPInternetSiteCronArgs>
    {
        protected override NetworkLayer.Utilitaires.VNWURL GetImportConfiguration()
        {
            return _Configuration.ServerURL;
        }

        protected override void ProcessSOAP(ProgressTraitment ProcessTraitment, CronTacheImportSOAP<ImportSOAPInternetSiteCronArgs>.SOAPEnvironment SOAP_Env)
        {
            PluginSOAP _SOAP = PluginManager.DefaultManager.SearchSOAPByEntryName("soap-internet");
            // Without that plugin the message cannot be processed, so the task fails with
            // NotSupportedException.
            if (_SOAP == null)
            {
                throw new System.NotSupportedException(LoadPack.Translate("Le plugin iCatalog n'a pas été trouvé !"));
            }
            _SOAP.Launch(new PluginSOAP.PluginSOAPEnvironment(
                                    ProcessTraitment,
                                    SOAP_Env.SqlConnection,
                                    SOAP_Env.SOAPMessage,
                                    Environment.UserRights,
                                    Environment.Daemon.Licence,
                                    Environment));
        }
    }
}
