/*
 * Registers the SelectionUniversel plugin with the host plugin framework by supplying a name, a
 * priority value and three menu entries. Each entry builds its menu path by joining translated
 * labels with "|", ties it to a form type and requires the Connected right. Two entries open the
 * action forms for model and client lists or filters, and the third opens the filter list form.
 */
using System.Windows.Forms;
using PlugIns;
using ObnoTor;
using JaldaNex;
using LoadResources;

namespace SelectionUniversel
{
	public class PluginInfos:Plugin
	{
		protected override string GetName()
		{
			return "SelectionUniversel";
		}
		protected override int GetPriority()
		{
			return 5001;
		}
		protected override PluginEntry[] GetEntries()
		{
			// Unlike the first two entries, the third also passes a non-empty first path, under
			// the System menu.
			return new PluginEntry[]
			{
				new VFormPluginEntry("", LoadPack.Translate("&Analyses") + "|" + LoadPack.Translate("Travaux sur listes ou filtres de &modèles"), "", typeof(SelectionUniversel.SelectionAction.ModeleAction),
                    new JaldaNex.CSTRights[] { JaldaNex.CSTRights.Connected }),
                new VFormPluginEntry("", LoadPack.Translate("&Analyses") + "|" + LoadPack.Translate("Travaux sur listes ou filtres de &clients"), "", typeof(SelectionUniversel.SelectionAction.ClientAction),
                    new JaldaNex.CSTRights[] { JaldaNex.CSTRights.Connected }),
		  		new VFormPluginEntry(LoadPack.Translate("S&ystème")+"|"+LoadPack.Translate("Gestion des &tâches automatisées..."), LoadPack.Translate("S&ystème") + "|" + LoadPack.Translate("Gestion des &filtres"), "", typeof(SelectionUniversel.Filtres.ListeFiltre), 
		    		new JaldaNex.CSTRights[] { JaldaNex.CSTRights.Connected })};
        }
	}
}
