/*
 * Registers the plugin under the name CleanBase with one entry: a scheduled task that runs
 * TacheTFS. The entry has translated labels and an options type named by string, and it is
 * reserved to the Admin_TFS right.
 */
using PlugIns;
using RepGestionBase.Utilitaire.TacheCron;
using RepGestionSQL;
using TemplateObjet;
using LoadResources;

namespace solreVo {
	/// <summary>
	/// Information about this plugin
	/// </summary>
	public class PlugInfos : Plugin {
		protected override string GetName() {
			return "CleanBase";
		}

		protected override PluginEntry[] GetEntries() {
			PluginEntry[] ret = new PluginEntry[] {
				new PluginCronTache(LoadPack.Translate("Travaux de fin de saison"),
				typeof(TacheTFS),
				"CleanBase.CleanOptions, CleanBase",
				LoadPack.Translate("Historiques"),
				new JaldaNex.CSTRights[] { JaldaNex.CSTRights.Admin_TFS })
			};
			return ret;
		}
	}
}
