using PlugIns;
using JaldaNex;
using LoadResources;
using obteLin;

namespace obteLin
{
    public class PlugInfos : Plugin
    {
        protected override string GetName()
        {
            // This name identifies the plugin.
            return "piu-Historique";
        }

        protected override PluginEntry[] GetEntries()
        {
            // This registers one scheduled task. Its arguments type is given by assembly-qualified
            // name, and it requires the Admin_Historique right.
            return new PluginEntry[] 
            {
                new PluginCronTache (LoadResources.LoadPack.Translate("Travaux d'historique"), typeof( TacheHistorique ) , "Historique.ArgsHistorique, Historique", LoadResources.LoadPack.Translate("Historiques"),  new CSTRights[] { CSTRights.Admin_Historique} ),
            };
        }
    }
}
