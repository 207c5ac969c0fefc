/*
 * Declares the AnalysesParGraph plugin to the host with its name, a priority of 300 and one menu
 * entry. The entry is built from translated paths under the Analyses menu and ties the key "stats"
 * to the StatsWindow type and the ManagedReport_Graphique right.
 */
using PlugIns;

using JaldaNex;

using LoadResources;

using ObnoTor;

namespace AnalysesParGraph
{
    public class PlugInfos : Plugin
    {
        protected override string GetName()
        {
            // The name is a fixed literal and is not passed through Translate, unlike the menu
            // texts.
            return "AnalysesParGraph";
        }

        protected override PluginEntry[] GetEntries()
        {
            // The "|" separates menu levels, so both entries sit under the translated Analyses
            // menu.
            string basemenu = LoadPack.Translate("&Analyses")+"|";
        
            return new PluginEntry[]
            {
                new PluginMenuEntry(basemenu +
                    LoadPack.Translate("&Gestionnaire d'analyses"), basemenu + LoadPack.Translate("&Statistiques par graphiques"),
                    "stats", typeof(StatsWindow),
                    CSTRights.ManagedReport_Graphique)

            };
        }

        protected override int GetPriority()
        {
            return 300;
        }
    }
}
