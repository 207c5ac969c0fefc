/*
 * Declares the push of table categorie4 under alias t, sending its number and label along with
 * photo sequence, description, smart URL and summary columns from alias si. A null smart_url is
 * sent as an empty string through COALESCE.
 */
using RepGestionBase;
using LoadResources;

namespace sydaZo.IPSIO.ipsPushers
{
    class ipsPusherCategorie4 : ipsPusherSiTable
    {
        public ipsPusherCategorie4()
            : base("categorie4", "categorie4", "t", 50, LoadPack.PseudoTranslate("Catégories n°4"))
        {
            _Maps = new[] { ipsPusherMap.Create("t.no_categorie4"), ipsPusherMap.Create("libelle", "si.libelle", "t.libelle"), ipsPusherMap.Create("si.no_sequencephoto"), ipsPusherMap.Create("si.description"), ipsPusherMap.Create("smart_url", "COALESCE(si.smart_url, '')"), ipsPusherMap.Create("si.summary") };
        }
    }
}
