/*
 * Declares the push of table collection under alias t, sending only its number and label.
 */
using RepGestionBase;
using LoadResources;

namespace sydaZo.IPSIO.ipsPushers
{
    class ipsPusherCollection : ipsPusher
    {
        public ipsPusherCollection()
            : base("collection", "collection", "t", 100, LoadPack.PseudoTranslate("Collections"))
        {
            _Maps = new[] { ipsPusherMap.Create("t.no_collection"), ipsPusherMap.Create("t.libelle") };
        }
    }
}
