namespace Mailing
{
  using System.Windows.Forms;
  using ObnoTor;
  using LoadResources;

  /// <summary>
  /// Cette classe définit la table de saisie, ainsi que la liste des plugins
  /// </summary>
  public class PlugInfos : PlugIns.Plugin
  {
    /// <summary>
    /// Nom du plugin
    /// </summary>
    /// <returns>Nom du plugin</returns>
    protected override string GetName() { return "Mailing"; }

    /// <summary>
    /// Entrées du plugins
    /// </summary>
    /// <returns>Entrées du plugins</returns>
    protected override PlugIns.PluginEntry[] GetEntries() {

      // The translated "&Clients" label followed by "|" forms the parent menu path, so the Mailing
      // entry is placed under the Clients menu; the "|" separates menu levels.
      string mPath = LoadPack.Translate("&Clients") + "|";
      string mPluginPath = mPath + LoadPack.Translate("&Mailing");
      // A single entry opens ListeMailing, and the rights array lists the Mailing rights
      // it is registered with.
      return new PlugIns.PluginEntry[]{
				new VFormPluginEntry(string.Empty, mPluginPath, "clients", typeof(ListeMailing),
          new JaldaNex.CSTRights[] { JaldaNex.CSTRights.Mailing_read, JaldaNex.CSTRights.Mailing_write })

			}; //return

    }//GetEntries

  }//PlugInfos
}//Mailing
