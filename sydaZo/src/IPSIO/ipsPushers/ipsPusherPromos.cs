/*
 * Pushes sales and promotions from entsol, aliased t, exposing t.no_entsol as no_promos and
 * copying the label, dates, promotion and code.
 */
using System.Text;
using LoadResources;


namespace sydaZo.IPSIO.ipsPushers
{
    internal class ipsPusherPromos : ipsPusher
    {
        public ipsPusherPromos()
            : base("promos", "entsol", "t", 100, LoadPack.PseudoTranslate("Soldes et Promotions"))
        {
            _Maps = new ipsPusherMap[]
            {
                ipsPusherMap.Create("no_promos", new string[] { "t.no_entsol" }),
                ipsPusherMap.Create("t.libelle"),
                ipsPusherMap.Create("t.date_debut"),
                ipsPusherMap.Create("t.date_fin"),
                ipsPusherMap.Create("t.promotion"),
                ipsPusherMap.Create("t.code")
            };
        }

        /// <summary>
        /// The delete-detection predicate is true only for rows not in quarantine and flagged
        /// internet.
        /// </summary>
        protected override void DeleteDetector(StringBuilder StringToComplete, ipsSite Config)
        {
            StringToComplete.Append("(t.quarantaine = 0 AND t.internet)");
        }
    }
}
