/*
 * Pushes product photos from the photo table, alias t, sending number, md5, size and data;
 * AutoCreate gives this table a message with no compression or encryption.
 */
namespace sydaZo.IPSIO.ipsPushers
{
    class ipsPusherPhoto : ipsPusher
    {
        public ipsPusherPhoto()
            : base("photo", "photo", "t", 1, LoadResources.LoadPack.PseudoTranslate("Photos des produits", new object[] { }))
        {

            this._Maps = new ipsPusherMap[] {
                ipsPusherMap.Create("t.no_photo"),
                ipsPusherMap.Create("t.md5"),
                ipsPusherMap.Create("t.size"),
                ipsPusherMap.Create("t.data"),
            };
        }
    }
}
