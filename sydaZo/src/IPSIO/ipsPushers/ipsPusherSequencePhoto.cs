/*
 * Pushes photo sequences through the base pusher in batches of 1000, each with its number, its
 * name and its photo numbers gathered into one text array.
 */
using RepCommon;

namespace sydaZo.IPSIO.ipsPushers
{
    class ipsPusherSequencePhoto : ipsPusher
    {
        public ipsPusherSequencePhoto()
            : base("sequencephoto", "sequencephoto", "t", 1000, LoadResources.LoadPack.PseudoTranslate("Attributions des photos", new object[] { }))
        {
            // The photo numbers are read in ascending index order before being accumulated into
            // the array.
            this._Maps = new ipsPusherMap[] {
                ipsPusherMap.Create("t.no_sequencephoto"),
                ipsPusherMap.Create("t.nom"),
                ipsPusherMap.Create("photos", "(SELECT ARRAY_ACCUM(ophotos.no_photo) :: text FROM (SELECT lsp.no_photo FROM listesequencephoto AS lsp WHERE lsp.no_sequencephoto = t.no_sequencephoto ORDER BY index ASC) AS ophotos) ")
            };
        }
    }
}
