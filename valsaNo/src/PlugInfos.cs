/*
 * Registers the "ECompta" plugin with one scheduled-task entry. The entry runs TacheCompta, shows
 * a translated export title in the Import - Export group, names ECompta.ComptaOptions as its
 * options type, and requires CSTRights.Params_ReadCompta.
 */
using JaldaNex;
using LoadResources;

namespace valsaNo
{
    #region Class : PlugInfos

    public class PlugInfos : PlugIns.Plugin
    {
        #region Fonction protected

        #region Override : GetName

        protected override string GetName()
        {
            return "ECompta";
        }

        #endregion

        #region Override : GetEntries

        protected override PlugIns.PluginEntry[] GetEntries()
        {
            // The entry's label and group are passed through LoadPack.Translate, so they show in
            // the user's language.
            return (new[] { new PlugIns.PluginCronTache(LoadPack.Translate("Exportation comptabilité"),
                                                   typeof(TacheCompta),
                                                   "ECompta.ComptaOptions, ECompta",
                                                   LoadPack.Translate("Import - Export"), CSTRights.Params_ReadCompta) });
        }
        #endregion

        #endregion
    }

    #endregion
}
