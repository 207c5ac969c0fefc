/*
 * Sets up a table pusher for categorie1: the base gets the table names, the alias t and a label,
 * and the constructor lists the mapped columns.
 */
using NetworkLayer;


namespace sydaZo.IPSIO.ipsPushers
{
    class ipsPusherCategorie1: ipsPusherSiTable
    {
        public ipsPusherCategorie1()
            : base("categorie1", "categorie1", "t", 50, LoadResources.LoadPack.PseudoTranslate("Catégories n°1"))
        {
            // COALESCE sends an empty string instead of a null smart_url.
            _Maps = new ipsPusherMap[] { ipsPusherMap.Create("t.no_categorie1"),ipsPusherMap.Create("libelle", "si.libelle", "t.libelle"), ipsPusherMap.Create("si.no_sequencephoto"), ipsPusherMap.Create("si.description"), ipsPusherMap.Create("smart_url", "COALESCE(si.smart_url, '')"), ipsPusherMap.Create("si.summary") };
        }

        
    }
}
