/*
 * Registers the site-order import plugin. It requires the internet-site licence option and adds a
 * VAD category with an AutoGenerateFacture boolean, defaulting to true and stored in the current
 * base. It also exposes a cron task that runs ImportSOAPInternetSite under its configuration
 * argument key, plus a SOAP entry named soap-internet served by SOAPInternetSite.
 */
using System;
using PlugIns;
using TemplateObjet.ParamsControl;
using JaldaNex;
using sydaZo.Importation;

namespace sydaZo.Importation
{
    public class PluginImport : Plugin
    {
        protected override string GetName()
        {
            return "ImportSOAPInternetSite";
        }

        protected override JaldaNexOptions[] GetLicenceNeed()
        {
            return new JaldaNexOptions[] { JaldaNexOptions.OptionSiteInternet };
        }

        public override void SetParamsList(ParamsSet Params)
        {
            base.SetParamsList(Params);

            // Vente à distance
            Params.AddCategory(new ParamCategory("OptionsVente", "VAD", LoadResources.LoadPack.Translate("Vente à distance"), ""));
            Params.AddParam(new Param("VAD", "AutoGenerateFacture", LoadResources.LoadPack.Translate("Sortir automatiquement une facture lors de l'envoi d'un colis"), ParamType.Bool, true, ParamLocation.CurrentBase, LoadResources.LoadPack.Translate("Génère automatiquement la facture lorsque le colis est prêt à être envoyé.")));
        }

        protected override PluginEntry[] GetEntries()
        {
            // The cron task is declared with an empty rights array.
            return new PluginEntry[]{
                new PluginCronTache(LoadResources.LoadPack.Translate("Importation des commandes Internet"), typeof(ImportSOAPInternetSite), "ArgsImportSOAPInternetSiteConf", LoadResources.LoadPack.Translate("Import - Export"), new CSTRights[0]),
                new PluginSOAP("soap-internet", typeof(SOAPInternetSite))
            };
        }
    }
}
