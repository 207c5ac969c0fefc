/*
 * Pushes product variant rows from critmod, aliased t, through column maps, a delete-detection
 * predicate and extra joins. The joins add the four niveau tables and modele as m, which the
 * libelle map, the flags map and the predicate refer to.
 */
using System.Text;
using LoadResources;


namespace sydaZo.IPSIO.ipsPushers
{
    internal class ipsPusherCritmod : ipsPusherSiTable
    {
        public ipsPusherCritmod()
            : base("critmod", "critmod", "t", 100, LoadPack.PseudoTranslate("Déclinaisons des produits"))
        {
            // Flags is si.flags with its lowest bit ORed in when m.flag & 15 equals 2; for
            // example, m.flag 18 gives 2, so si.flags 4 becomes 5. Libelle lists three source
            // expressions, and the last joins the four niveau labels with spaces through nested
            // ADDSTR.
            _Maps = new ipsPusherMap[]
            {
                ipsPusherMap.Create("t.no_critmod"),
                ipsPusherMap.Create("t.no_modele"),
                ipsPusherMap.Create("t.no_collection"),
                ipsPusherMap.Create("t.no_sequencephoto"),
                ipsPusherMap.Create("t.no_niveau1"),
                ipsPusherMap.Create("t.no_niveau2"),
                ipsPusherMap.Create("t.no_niveau3"),
                ipsPusherMap.Create("t.no_niveau4"),
                ipsPusherMap.Create("si.summary"),
                ipsPusherMap.Create("libelle", new string[] { "si.libelle", "t.libelle", "ADDSTR(niveau1.libelle, ' ', ADDSTR(niveau2.libelle, ' ', ADDSTR(niveau3.libelle, ' ', niveau4.libelle)))" }),
                ipsPusherMap.Create("si.description"),
                ipsPusherMap.Create("si.date_first_publish"),
                ipsPusherMap.Create("si.new_until"),
                ipsPusherMap.Create("flags", new string[] { string.Format("si.flags | CASE WHEN (m.flag & {0} = {1}) THEN 1 ELSE 0 END", 15, 2) })
            };
        }

        /// <summary>
        /// The predicate is true only when neither the model nor the variant is in quarantine and
        /// si.published is positive.
        /// </summary>
        protected override void DeleteDetector(StringBuilder StringToComplete, ipsSite Config)
        {
            StringToComplete.Append("(m.quarantaine = 0 AND t.quarantaine = 0 AND si.published > 0)");
        }

        protected override void ComputeAdditionalGetDataQueryJoins(StringBuilder StringToComplete, ipsSite Config)
        {
            base.ComputeAdditionalGetDataQueryJoins(StringToComplete, Config);
            // LEFT JOIN keeps a variant that lacks a niveau or model row, leaving those columns
            // NULL.
            StringToComplete.Append(" LEFT JOIN niveau1 USING (no_niveau1) LEFT JOIN niveau2 USING (no_niveau2) LEFT JOIN niveau3 USING (no_niveau3) LEFT JOIN niveau4 USING (no_niveau4) LEFT JOIN modele m USING (no_modele)");
        }
    }
}
