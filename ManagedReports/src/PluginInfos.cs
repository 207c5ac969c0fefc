/*
 * Registers the ManagedReports plugin. It exposes no entries and adds its settings to the shared
 * parameter set. SetParamsList first lets the base add its own parameters. It then adds an
 * analysis category, a drawing-options category and three boolean options, all stored per current
 * base and defaulting to true.
 */
using ManagedReports.Elements;
using ManagedReports.Params;
using PlugIns;
using VReport.Constantes;
using VReport.Configuration;
using LoadResources;
namespace ManagedReports
{
    public class PluginInfos:PlugIns.Plugin
    {
        protected override string GetName()
        {
            return "ManagedReports";
        }

        protected override PlugIns.PluginEntry[] GetEntries()
        {
            // Returns an empty array rather than null, so callers can loop over it without a
            // check.
            return new PluginEntry[] { };
        }

        public override void SetParamsList(TemplateObjet.ParamsControl.ParamsSet Params)
        {
            base.SetParamsList(Params);
            // The second argument of this category is the first argument of the next category and
            // of each Param, which chains Theme → VReport → VReportO. The VReport category is
            // therefore added before anything that refers to it.
            Params.AddCategory(new TemplateObjet.ParamsControl.ParamCategory("Theme", "VReport", LoadPack.Translate("Analyses"), ""));
            Params.AddCategory(new TemplateObjet.ParamsControl.ParamCategory("VReport", "VReportO", LoadPack.Translate("Options de dessin"), ""));
            // Labels and help texts go through LoadPack.Translate, and the option keys share the
            // VReport_ prefix.
            Params.AddParam(new TemplateObjet.ParamsControl.Param("VReportO", "VReport_Legends", LoadPack.Translate("Légendes des données"), TemplateObjet.ParamsControl.ParamType.Bool, true, TemplateObjet.ParamsControl.ParamLocation.CurrentBase, LoadPack.Translate("Par défaut, édite les légendes des colonnes sur les éditions")));
            Params.AddParam(new TemplateObjet.ParamsControl.Param("VReportO", "VReport_Filters", LoadPack.Translate("Filtres des données"), TemplateObjet.ParamsControl.ParamType.Bool, true, TemplateObjet.ParamsControl.ParamLocation.CurrentBase, LoadPack.Translate("Par défaut, édite le résumé des filtres des données sur les éditions")));
            Params.AddParam(new TemplateObjet.ParamsControl.Param("VReportO", "VReport_NoEmptyLines", LoadPack.Translate("Oter les lignes vides des analyses"), TemplateObjet.ParamsControl.ParamType.Bool, true, TemplateObjet.ParamsControl.ParamLocation.CurrentBase, LoadPack.Translate("Par défaut, n'édite pas les lignes entièrement vierges lors des analyses")));
        }
    }
}
