/*
 * Pushes members from table membre (alias t) as clients. It joins familleclient to reach a store
 * number, keeps only members with a non-empty mail, and renames member columns to the client
 * fields being sent.
 */
using System.Linq;
using System.Text;
using RepGestionBase;
using LoadResources;

namespace sydaZo.IPSIO.ipsPushers
{
    class ipsPusherClient : ipsPusher
    {
        protected override void ComputeAdditionalGetDataQueryJoins(StringBuilder StringToComplete, ipsSite Config)
        {
            base.ComputeAdditionalGetDataQueryJoins(StringToComplete, Config);

            // Because this is a left join, members without a matching family are kept, and
            // fc.no_magasin is then NULL for them.
            StringToComplete.Append(" LEFT JOIN familleclient AS fc ON (fc.no_familleclient = t.no_familleclient) ");
        }

        /// <summary>
        /// Appends to whatever the base wrote, adding AND only when the base reports that it wrote
        /// a condition, and returns true because a condition is always written here. In SQL, a NULL
        /// mail also fails this test.
        /// </summary>
        protected override bool ComputeAdditionalGetDataWhere(StringBuilder StringToComplete, ipsSite Config)
        {
            if (base.ComputeAdditionalGetDataWhere(StringToComplete, Config))
                StringToComplete.Append(" AND ");

            StringToComplete.Append("(t.mail <> '')");

            return true;
        }

        protected override void DeleteDetector(StringBuilder StringToComplete, ipsSite Config)
        {
            StringToComplete.Append("true"); // Point de départ de la récupération est toujours valide, puisqu'il n'est pas controlable (voir ComputeAdditionalGetDataWhere)
        }

        public ipsPusherClient()
            : base("client", "membre", "t", 100, LoadPack.PseudoTranslate("Clients"))
        {
            // birthdate is built only when jj1 is 1 to 31, mm1 is 1 to 12 and aa1 is above 1900,
            // else it is NULL. These are range checks only, so day 31 of month 2 still passes
            // them. newsletter keeps the lowest bit of flag, so flag 5 gives 1 and flag 4 gives 0.
            _Maps = new[] {
                ipsPusherMap.Create("no_client", "t.no_membre"),
                ipsPusherMap.Create("t.mail"),
                ipsPusherMap.Create("mdp", "t.motdepasse"),
                ipsPusherMap.Create("titre", "t.ident"),
                ipsPusherMap.Create("t.nom"),
                ipsPusherMap.Create("t.prenom"),
                ipsPusherMap.Create("fc.no_magasin"),
                ipsPusherMap.Create("phone", "t.tel1"),
                ipsPusherMap.Create("birthdate", "CASE WHEN jj1 > 0 AND jj1 <= 31 AND mm1 > 0 AND mm1 <= 12 AND aa1 > 1900 THEN ConvertToDate(aa1 || '-' || mm1 || '-' || jj1)::DATE ELSE NULL END"),
                ipsPusherMap.Create("crit1"),
                ipsPusherMap.Create("crit2"),
                ipsPusherMap.Create("crit3"),
                ipsPusherMap.Create("newsletter", "t.flag&1"),
            };
        }
    }
}
