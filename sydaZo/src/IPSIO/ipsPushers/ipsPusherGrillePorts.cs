/*
 * Pusher for shipping-cost grids read from si_grille_fports, run at order 100. It joins each grid
 * to its carrier, limits rows to carriers of the current site and maps the grid and carrier key
 * columns to other output names.
 */
using System.Linq;
using System.Text;
using VReport;

namespace sydaZo.IPSIO.ipsPushers
{
    class ipsPusherGrillePorts : ipsPusher
    {
        public ipsPusherGrillePorts()
            : base("grilleports", /*Nom de la table*/ "si_grille_fports", /*Alias in query*/ "t", /*Execution order*/ 100, LoadResources.LoadPack.PseudoTranslate("Grilles de frais de port"))
        {
            _Maps = new ipsPusherMap[]
            {
                ipsPusherMap.Create("no_grilleports", new string[] {"t.no_si_grille_fports"}),
                ipsPusherMap.Create("t.no_pays"),
                ipsPusherMap.Create("no_transporteur", new string[] {"t.no_si_transporteur"}),
                ipsPusherMap.Create("t.typepalier"),
            };
        }
        protected override void ComputeAdditionalGetDataQueryJoins(System.Text.StringBuilder StringToComplete, ipsSite Config)
        {
            base.ComputeAdditionalGetDataQueryJoins(StringToComplete, Config);
            // The where clause and the delete detector both refer to alias tr, so this join must
            // stay.
            StringToComplete.Append("LEFT JOIN si_transporteur AS tr ON (tr.no_si_transporteur = t.no_si_transporteur) ");
        }
        protected override bool ComputeAdditionalGetDataWhere(System.Text.StringBuilder StringToComplete, ipsSite Config)
        {
            // The base reports whether it already wrote a condition; AND is needed only then to
            // chain this one.
            if (base.ComputeAdditionalGetDataWhere(StringToComplete, Config))
            {
                StringToComplete.Append(" AND ");
            }
            // {1} is a composite-format placeholder, not SQL text, and true tells the caller a
            // condition was written.
            StringToComplete.Append("tr.no_si_site = {1}");
            return true;
        }
        protected override void DeleteDetector(System.Text.StringBuilder StringToComplete, ipsSite Config)
        {
            StringToComplete.Append("(tr.quarantaine = 0)");
        }
    }
}
