/*
 * Sets up pushing of parcel rows from si_colis (alias t), joining each parcel to its order header
 * (c) and customer (m) so the order filter and the deletion test can use them.
 */
using System.Linq;
using System.Text;

namespace sydaZo.IPSIO.ipsPushers
{
    class ipsPusherColis : ipsPusher
    {
        protected override void ComputeAdditionalGetDataQueryJoins(System.Text.StringBuilder StringToComplete, ipsSite Config)
        {
            // The c and m aliases added here are the ones the WHERE helper and DeleteDetector
            // depend on.
            base.ComputeAdditionalGetDataQueryJoins(StringToComplete, Config);
            StringToComplete.Append(" LEFT JOIN si_entcdecli AS c ON (c.no_si_entcdecli = t.no_si_entcdecli) ");
            StringToComplete.Append(" LEFT JOIN membre AS m ON (m.no_membre = c.no_membre) ");
        }

        protected override bool ComputeAdditionalGetDataWhere(System.Text.StringBuilder StringToComplete, ipsSite Config)
        {
            // " AND " is added only when the base has already written a condition; true is
            // returned because the order condition is always added after it.
            if (base.ComputeAdditionalGetDataWhere(StringToComplete, Config))
            {
                StringToComplete.Append(" AND "); //Car on a déjà une condition dans le WHERE
            }

            ipsPusherOrder.CompleteAdditionalGetDataWhereForOrder("c", "m", StringToComplete, Config);

            return true;
        }


        protected override void DeleteDetector(System.Text.StringBuilder StringToComplete, ipsSite Config)
        {
            // A parcel counts as live only while both it and its order are not quarantined.
            StringToComplete.Append("(t.quarantaine = 0 AND c.quarantaine = 0)");
        }

        public ipsPusherColis()
            : base("colis", "si_colis", "t", 500, LoadResources.LoadPack.PseudoTranslate("Colis", new object[] { }))
        {
            // The parcel and order numbers are sent as no_colis and no_ext_orderhead.
            this._Maps = new ipsPusherMap[]{
                ipsPusherMap.Create("no_colis", "t.no_si_colis"),
                ipsPusherMap.Create("no_ext_orderhead", "c.no_si_entcdecli"),
                ipsPusherMap.Create("no_adresse", "t.no_adresses"),
                ipsPusherMap.Create("t.id_colis"), 
                ipsPusherMap.Create("t.date_envoi"), 
                ipsPusherMap.Create("t.date_recu"),
                ipsPusherMap.Create("no_transporteur", "t.no_si_transporteur"),
            };
        }
    }
}
