/*
 * Two plugins that register the report element screens in the application menu. Each returns
 * priority 9000 and its own name, and lists entries whose menu path is built from translated
 * labels joined by '|'. Each entry opens a form type and requires the right to manage report
 * elements. The first also asks for the hcReportManager licence option. The second adds only the
 * import form and does not override GetLicenceNeed.
 */
using PlugIns;
using JaldaNex;
using LoadResources;

namespace ManagedReports
{
    //Plugin des Elements
    public class PluginInfosElement : Plugin
    {
        protected override int GetPriority()
        {
            return 9000;
        }
        protected override string GetName()
        {
            return "MReportDesignerE";
        }

        protected override JaldaNexOptions[] GetLicenceNeed()
        {
            return new JaldaNexOptions[] { JaldaNexOptions.hcReportManager };
        }

        protected override PluginEntry[] GetEntries()
        {
            // The path ends with '|' so each entry can append its own label; the two element
            // managers sit one level deeper, under the elements submenu.
            string menu = LoadPack.Translate("&Base de travail") + "|" + LoadPack.Translate("&Configuration des analyses") + "|";
            string menuElements = menu + LoadPack.Translate("&Eléments d'édition") + "|";
            // The separator is given the parent path rather than the elements submenu, before the
            // export entry.
            return new PluginEntry[]{
            new ObnoTor.VFormPluginEntry("", menuElements + LoadPack.Translate("&Briques élémentaires"), "", 
                typeof(MReportDesigner.UI.SQLElementsManager) ,new CSTRights[] { CSTRights.ManagedReport_ManageReportElements }),
            new ObnoTor.VFormPluginEntry("", menuElements + LoadPack.Translate("&Calculs d'édition"), "", 
                typeof(MReportDesigner.UI.OperationElementsManager) , new CSTRights[] { CSTRights.ManagedReport_ManageReportElements }),
            new ObnoTor.PluginMenuSeparator(menu , new CSTRights[] { CSTRights.ManagedReport_ManageReportElements }),
            new ObnoTor.VFormPluginEntry("", menu + LoadPack.Translate("&Exporter des éléments"), "", 
                typeof(MReportDesigner.UI.ElementExportForm) , new CSTRights[] { CSTRights.ManagedReport_ManageReportElements }),
            };
        }
    }
    public class PluginPUInfosElement : Plugin
    {
        protected override int GetPriority()
        {
            return 9000;
        }
        protected override string GetName()
        {
            return "MReportDesignerEP";
        }

        protected override PluginEntry[] GetEntries()
        {
            // Builds the same translated parent path as the first plugin, with the import entry
            // appended directly to it.
            string menu = LoadPack.Translate("&Base de travail") + "|" + LoadPack.Translate("&Configuration des analyses") + "|";
            return new PluginEntry[]{
            new ObnoTor.VFormPluginEntry("", menu + LoadPack.Translate("&Importer des éléments"), "",
                typeof(MReportDesigner.UI.ElementImportForm) , new CSTRights[] { CSTRights.ManagedReport_ManageReportElements })
            };
        }
    }
}
