/*
 * Registers a licensed plugin named DataExport. Its entries are two scheduled tasks, one running
 * Export and one running ExportPhotos, each paired with a configuration control name and grouped
 * under a translated Import - Export heading.
 */
using EditionsSpec.Cron;
using LoadResources;
using JaldaNex;
using PlugIns;

namespace EditionsSpec.Common
{
    public class PluginExport : PlugIns.Plugin
    {
        protected override string GetName()
        {
            return "DataExport";
        }

        protected override JaldaNexOptions[] GetLicenceNeed()
        {
            // The plugin is tied to the single PluginDataExport licence option.
            return new JaldaNexOptions[] { JaldaNexOptions.PluginDataExport };
        }

        protected override PluginEntry[] GetEntries()
        {
            return new PluginEntry[]
            {
                new PluginCronTache(LoadPack.Translate("Exportation de données"),
                    typeof(Export),
                    "CronDesigner.CronTabConfControls.ArgsExportConf",
                    LoadPack.Translate("Import - Export")),
                new PluginCronTache(LoadPack.Translate("Exportation de photos"),
                    typeof(ExportPhotos),
                    "CronDesigner.CronTabConfControls.ArgsExportPhotosConf",
                    LoadPack.Translate("Import - Export"))
            };
        }
    }
}
