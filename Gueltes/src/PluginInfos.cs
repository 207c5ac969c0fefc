using System.Windows.Forms;
using PlugIns;
using ObnoTor;
using LoadResources;
using JaldaNex;
using Filters;

namespace Gueltes
{
    /// <summary>
    /// Registers the commission plans module: a Sales menu separator, the plan list entry, and
    /// per-model and per-customer plan actions, all behind the right of the plans (CSTRights.Gueltes).
    /// </summary>
    public class PluginInfos: Plugin
    {
        public PluginInfos(): base() {}
		
		override protected string GetName()
		{
				return "Gueltes"; 
		}

        override protected int GetPriority()
        {
            // Ordering value returned to the plugin base class.
            return 7001;
        }

        /// <summary>
        /// Describes the entries for PlugIn
        /// </summary>
        protected override PluginEntry[] GetEntries()
        {
            // The trailing "|" appears to separate menu path levels, so this string names the
            // "Plans de Gueltes" submenu under Ventes, and the list entry below is placed inside
            // it.
            string strMenuVentes = LoadPack.Translate("&Ventes") + "|" + LoadPack.Translate("&Plans de Gueltes") + "|";

            return new PluginEntry[]
                                {new PluginMenuSeparator(LoadPack.Translate("&Ventes") + "|", CSTRights.Gueltes),
                                    new VFormPluginEntry("", strMenuVentes + LoadPack.Translate("&Plans de Gueltes"), "", typeof(ListePlansGueltes),CSTRights.Gueltes),
                                    new PluginSelectModele(LoadPack.Translate("Plan de gueltes sur modèles"), typeof(DefinePlan), CSTRights.Gueltes),
                                    new PluginSelectClient(LoadPack.Translate("Plan de gueltes sur clients"), typeof(DefinePlan), CSTRights.Gueltes)
                                };
        }
    }
}
