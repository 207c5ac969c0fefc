/*
 * Sets up the table pusher for product sub-families in the same way, adding the family and code
 * columns from t and the ordering from si.
 */
using NetworkLayer;


namespace sydaZo.IPSIO.ipsPushers
{
    class ipsPusherRFS : ipsPusherSiTable
    {
        public ipsPusherRFS()
            : base("sous_famille", "sous_famille", "t", 100, LoadResources.LoadPack.PseudoTranslate("Sous-familles de produits"))
        {
            // Each row carries both its own no_sous_famille and its no_famille, and COALESCE sends
            // an empty string instead of a null smart_url.
            _Maps = new ipsPusherMap[] { ipsPusherMap.Create("t.no_sous_famille"), ipsPusherMap.Create("t.no_famille"), ipsPusherMap.Create("t.code_rfs"),  ipsPusherMap.Create("t.code_sous_famille"), ipsPusherMap.Create("libelle", "si.libelle", "t.libelle"), ipsPusherMap.Create("si.no_sequencephoto"), ipsPusherMap.Create("smart_url", "COALESCE(si.smart_url, '')"), ipsPusherMap.Create("si.ordre"), ipsPusherMap.Create("si.summary"), ipsPusherMap.Create("si.description") };
        }

    }
}
