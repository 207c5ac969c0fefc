/*
 * Declares the pusher for the categorie2 table, queried under alias t and run at order 50, and
 * sets its column maps. The libelle map lists a cache expression and a source expression, and
 * smart_url falls back to an empty string through COALESCE.
 */
using VReport;

namespace sydaZo.IPSIO.ipsPushers
{
    class ipsPusherCategorie2 : ipsPusherSiTable
    {
        public ipsPusherCategorie2()
            : base("categorie2", /*Nom de la table*/ "categorie2", /*Alias in query*/ "t", /*Execution order*/ 50, LoadResources.LoadPack.PseudoTranslate("Catégories n°2"))
        {
            _Maps = new ipsPusherMap[]
            {
                ipsPusherMap.Create("t.no_categorie2"),
                ipsPusherMap.Create("libelle", new string[]{"si.libelle" /*cache*/, "t.libelle" /*source*/}),
                ipsPusherMap.Create("si.no_sequencephoto"),
                ipsPusherMap.Create("si.description"),
                ipsPusherMap.Create("smart_url", new string[]{"COALESCE(si.smart_url, '')" /*cache*/}),
                ipsPusherMap.Create("si.summary"),
            };
        }
    }
}
