/*
 * Registers the Echeancier plugin with its name, a priority of 7001 and two entries under a
 * translated Stock, Livraisons && Ajustements menu path.
 */
using ObnoTor;
using LoadResources;
using Browse;
using PlugIns;
using JaldaNex;

namespace Echeancier
{
    /// <summary>
    /// Description résumée de EcheancierInfos.
    /// </summary>
    [LicenceType("SENT-VEG-AF356802")]
    public class PluginInfos : Plugin
    {

        protected override string GetName()
        {
            return "Echeancier";
        }

        protected override int GetPriority()
        {
            return 7001;
        }

        /// <summary>
        /// Méthode que l'on surcharge
        /// </summary>
        protected override PluginEntry[] GetEntries()
        {
            // The segments are joined with "|" and the path ends with one, so each entry only
            // appends its own caption.
            string Menu = LoadPack.Translate("&Stock") + "|" + LoadPack.Translate("&Livraisons && Ajustements") + "|";

            // The first entry has a "-" caption, no form type and NeverAccess rights; the second
            // opens ListeEcheanciers and lists the Echeanciers right.
            return new PluginEntry[] { new VFormPluginEntry("", Menu + "-", "", null, (CSTRights[])(new CSTRights[] { CSTRights.NeverAccess })),
                                       new VFormPluginEntry("", Menu + LoadPack.Translate("&Echéanciers fournisseur"), "",
                                                            typeof(ListeEcheanciers), (CSTRights[])(new CSTRights[] { CSTRights.Echeanciers, CSTRights.Echeanciers })) };
 
        }
    }
}
