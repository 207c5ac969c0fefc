/*
 * Declares the plugin that names the module and lists its system cron tasks, each entry tying a
 * translated label to the class in TachesCron that runs it.
 */
namespace RepDaemon
{
	using JaldaNex;
	using LoadResources;
	using PlugIns;
	using global::RepDaemon.TachesCron;

	/// <summary>
	/// Module "RepDaemon" : les tâches CRON système que CronTache.CreateCronTaskForNewRep crée pour
	/// chaque nouveau service ("RepDaemon|RepDaemon.TachesCron.*").
	/// </summary>
	public class PluginRepDaemon : Plugin
	{
		protected override string GetName()
		{
			return "RepDaemon";
		}

		protected override PluginEntry[] GetEntries()
		{
			// Four entries in a fixed order; each passes two empty strings and an empty rights
			// array, so no right is listed for any task.
			return new PluginEntry[]
			{
				new PluginCronTache(LoadPack.Translate("Purge du répertoire temporaire"), typeof(PurgeTempFiles), "", "", new CSTRights[0]),
				new PluginCronTache(LoadPack.Translate("Remise en exploitation des opérations râtées"), typeof(RepostOperations), "", "", new CSTRights[0]),
				new PluginCronTache(LoadPack.Translate("Recherche de mises à jour"), typeof(SearchUpdate), "", "", new CSTRights[0]),
				new PluginCronTache(LoadPack.Translate("Maintenance hebdomadaire de la base"), typeof(BDDMaintenance), "", "", new CSTRights[0])
			};
		}
	}
}
