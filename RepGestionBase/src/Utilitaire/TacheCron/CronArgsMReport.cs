/*
 * Carries the settings of a scheduled analysis report: output options and an edition number. It is
 * serialized to XML, and its default file name combines the product name, a translated label and
 * date tokens.
 */
using System;
using NetworkLayer.Utilitaires;

namespace RepGestionBase.Utilitaire.TacheCron
{
    [Serializable]
    public class CronArgsMReport : TemplateObjet.SerializableXml<CronArgsMReport>
    {
        public CronArgsReport ReportOptions = new CronArgsReport();
        public string NoEdition = "";

        public CronArgsMReport()
        {
            ReportOptions.Name = LoadResources.LoadPack.ProductName + "-" + LoadResources.LoadPack.Translate("Analyse") + "-{y}-{m}-{d}-{h}-{i}";
        }
    }
}
