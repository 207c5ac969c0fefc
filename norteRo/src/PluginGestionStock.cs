/*
 * Registers the norteRo plugin and its two scheduled tasks: replenishment from alert stock levels,
 * and city geolocation. The geolocation entry lists the GeoLocalisation right, while the
 * replenishment entry lists none.
 */
#region Usings

using JaldaNex;

using PlugIns;
using LoadResources;
using norteRo.StockMini;
using norteRo.GeoLocalisation;

#endregion

namespace norteRo
{
    public class PluginGestionStock : PlugIns.Plugin
    {
        protected override string GetName()
        {
            return "norteRo";
        }

        protected override PluginEntry[] GetEntries()
        {
            // The third argument is passed unchanged to each PluginCronTache. The geolocation
            // entry passes an empty string.
            return new PluginEntry[]
				{
                    new PluginCronTache(LoadPack.Translate("Réapprovisionnement par stocks d'alerte"), typeof(TacheCronReappro), "StockIdeal.Reappro,StockIdeal", new CSTRights[] {}),
                    new PluginCronTache(LoadPack.Translate("Localisation de villes"), typeof(TacheCronCoordonnees), "", new CSTRights[] { CSTRights.GeoLocalisation }),
				};
        }
    }
}
