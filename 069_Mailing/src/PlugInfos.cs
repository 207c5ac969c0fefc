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
      VFormPluginEntry.Path mPluginPath = new VFormPluginEntry.Path(string.Empty, mPath + LoadPack.Translate("&Mailing"));
      // A single entry opens ListeMailing, and the rights array lists the read-only product rights
      // it is registered with.
      return new PlugIns.PluginEntry[]{
				new VFormPluginEntry(mPluginPath, typeof(ListeMailing),
          new JaldaNex.CSTRights[] { JaldaNex.CSTRights.Produit_LectureSeule, JaldaNex.CSTRights.Produit_SuperLectureSeule })

			}; //return

    }//GetEntries

  }//PlugInfos
}//Mailing
