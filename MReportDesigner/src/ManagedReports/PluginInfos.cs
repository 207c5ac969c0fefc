/*
 * Registers the analyses menu entries and a profile tab with the plugin host, each gated by a
 * CSTRights right. It also adds one user parameter for VReport. The menu entries share the
 * translated "&Analyses" path, with "|" separating menu levels.
 */
using ObnoTor;
using LanveTo;
using LoadResources;
using JaldaNex;
using PlugIns;
using TemplateObjet.ParamsControl;
using System.Windows.Forms;
using TemplateObjet;
using LienSGBDM;
using ManagedReports;

namespace ManagedReports
{
    public class PluginInfos : Plugin
    {
        protected override string GetName()
        {
            return @"MReportDesigner";
        }

        protected override PluginEntry[] GetEntries()
        {
            // The trailing "|" lets each entry append its own label as the next menu level.
            string strMenuPath = LoadPack.Translate ("&Analyses") + @"|";
            return new PluginEntry[] 
            { 
				new PluginMenuSeparator(strMenuPath, new CSTRights [] {CSTRights.ManagedReport_GestionEdition}),
                new PluginMenuEntry("", strMenuPath+ LoadPack.Translate("&Gestionnaire d'analyses") , "analyses", typeof(MReportDesigner.UI.Manager.ReportBuilder), new CSTRights [] {CSTRights.ManagedReport_GestionEdition}),
				new PluginMenuEntry("", strMenuPath + LoadPack.Translate("&Interrogation de la base de données") , "executesql", typeof(ManagedReports.QueryLauncher), new CSTRights [] {CSTRights.ManagedReport_RequeteSQL}),
                new PluginWindowsAddonTab("BaseSetup.ParamProfilsModif", "vContainer", "-", "",  typeof (MReportDesigner.UI.ProfilCompletePage),  new CSTRights [] {CSTRights.Admin_ChangeProfils}),
            };
        }

        public override void SetParamsList(TemplateObjet.ParamsControl.ParamsSet Params)
        {
            // The base list is filled before this plugin adds its category and parameter.
            base.SetParamsList(Params);

            // The category has to exist before the parameter, whose first argument names
            // "VReportDiv" as its category.
            Params.AddCategory(new ParamCategory("VReport", "VReportDiv", LoadPack.Translate("Divers"), ""));

            // A boolean parameter, false by default and stored at ParamLocation.CurrentProfil;
            // VReport_WheelToZoom is the key it is read by.
            Params.AddParam(new Param("VReportDiv", "VReport_WheelToZoom", LoadPack.Translate("Utiliser la roulette pour contrôler le zoom plutôt que le défilement vertical"),
                ParamType.Bool, false, ParamLocation.CurrentProfil, LoadPack.Translate("Utiliser la roulette pour contrôler le zoom plutôt que le défilement vertical")));
        }        
    }
}
