/*
 * Declares the export of categorie3 rows, taking label, photo sequence, description, summary and
 * smart URL from the si alias, with no_categorie3 from the table itself; smart_url is coalesced so
 * a null becomes an empty string.
 */
using sydaZo.IPSIO.ipsPushers;

namespace sydaZo.IPSIO.ipsPushers
{
    internal class ipsPusherCategorie3 : ipsPusherSiTable
    {
        public ipsPusherCategorie3()
            : base("categorie3", "categorie3", "t", 50, LoadResources.LoadPack.PseudoTranslate("Catégories n°3"))
        {
            this._Maps = new ipsPushers.ipsPusher.ipsPusherMap[] 
            {
                ipsPushers.ipsPusher.ipsPusherMap.Create("t.no_categorie3"),
                ipsPushers.ipsPusher.ipsPusherMap.Create("libelle", "si.libelle", "t.libelle"),
                ipsPushers.ipsPusher.ipsPusherMap.Create("si.no_sequencephoto"),
                ipsPushers.ipsPusher.ipsPusherMap.Create("si.description"),
                ipsPushers.ipsPusher.ipsPusherMap.Create("smart_url", "COALESCE(si.smart_url, '')"),
                ipsPushers.ipsPusher.ipsPusherMap.Create("si.summary")
            };
        }
    }
}
