/*
 * Registers this add-in with the plugin host: a fixed name and priority, then a menu separator and
 * two form entries, one opening the store form and one the salesperson form. Each label is
 * translated one part at a time and joined with "|", so the shared prefix ends with "|" and each
 * entry appends its own label after it.
 */
using PlugIns;
using ObnoTor;

namespace Objectif
{
	/// <summary>
	/// Registers the add-in and its two menu entries, both gated by the Ventes_ReadObjectif right.
	/// </summary>
	public class PluginInfos : Plugin
	{
		protected override string GetName()
		{
			return "Objectif";
		}
		protected override int GetPriority()
		{
			return 9999;
		}

		protected override PluginEntry[] GetEntries()
		{
			string PluginMenuName = LoadResources.LoadPack.Translate("&Ventes") + "|" +
				LoadResources.LoadPack.Translate("&Saisie des objectifs") + "|";

			// The separator uses only the first level of the prefix, and it requires the same
			// right as both forms.
			return new PluginEntry[]
					{
						new PluginMenuSeparator(LoadResources.LoadPack.Translate("&Ventes") + "|", new JaldaNex.CSTRights[]{JaldaNex.CSTRights.Ventes_ReadObjectif})
						, new VFormPluginEntry("", PluginMenuName+LoadResources.LoadPack.Translate("Objectifs &magasin"), "", typeof(SaisieObjectifsMagasin), JaldaNex.CSTRights.Ventes_ReadObjectif)
						, new VFormPluginEntry("", PluginMenuName+LoadResources.LoadPack.Translate("Objectifs &vendeur"), "", typeof(SaisieObjectifsVendeur), JaldaNex.CSTRights.Ventes_ReadObjectif)
					};
		}
	}
}
