/*
 * Exports parcel detail lines with their delivered quantity and an external order-detail key. The
 * joins walk from the parcel detail to its parcel, order detail, order line, order header,
 * article, size label and member. The where clause reuses ipsPusherOrder's filter on the order and
 * member aliases, so parcel details are limited by the same order rules.
 */
using System.Text;

namespace sydaZo.IPSIO.ipsPushers
{
    internal class ipsPusherColisDetail : ipsPusher
    {
        public ipsPusherColisDetail()
            : base("colisdetail", "si_colisdet", "t", 500, LoadResources.LoadPack.PseudoTranslate("Détails des colis"))
        {
            this._Maps = new ipsPushers.ipsPusher.ipsPusherMap[] 
            {
                ipsPushers.ipsPusher.ipsPusherMap.Create("no_colisdetail", "t.no_si_colisdet"),
                ipsPushers.ipsPusher.ipsPusherMap.Create("no_colis", "t.no_si_colis"),
                ipsPushers.ipsPusher.ipsPusherMap.Create("no_ext_orderdetail", "(c.no_si_entcdecli || '-' || a.no_critmod || '-' || a.no_libtaille)"),
                ipsPushers.ipsPusher.ipsPusherMap.Create("t.qte_liv")
            };
        }

        protected override void ComputeAdditionalGetDataQueryJoins(StringBuilder StringToComplete, ipsSite Config)
        {
            base.ComputeAdditionalGetDataQueryJoins(StringToComplete, Config);

            StringToComplete.Append(" LEFT JOIN si_colis AS cl ON (cl.no_si_colis = t.no_si_colis) ");
            StringToComplete.Append(" LEFT JOIN si_detcdecli AS dcc ON (dcc.no_si_detcdecli = t.no_si_detcdecli) ");
            StringToComplete.Append(" LEFT JOIN si_ligcdecli AS lc ON (lc.no_si_ligcdecli = dcc.no_si_ligcdecli) ");
            StringToComplete.Append(" LEFT JOIN si_entcdecli AS c ON (c.no_si_entcdecli = lc.no_si_entcdecli) ");
            StringToComplete.Append(" LEFT JOIN article AS a ON (a.no_article = dcc.no_article) ");
            StringToComplete.Append(" LEFT JOIN libtaille AS lt ON (lt.no_libtaille = a.no_libtaille) ");
            StringToComplete.Append(" LEFT JOIN membre AS m ON (m.no_membre = c.no_membre) ");
        }

        protected override bool ComputeAdditionalGetDataWhere(StringBuilder StringToComplete, ipsSite Config)
        {
            if (base.ComputeAdditionalGetDataWhere(StringToComplete, Config))
                StringToComplete.Append(" AND ");

            ipsPusherOrder.CompleteAdditionalGetDataWhereForOrder("c", "m", StringToComplete, Config);
            
            return true;
        }

        protected override void DeleteDetector(StringBuilder StringToComplete, ipsSite Config)
        {
            // True only when neither the order nor the parcel is quarantined, typecommande is 0
            // and the delivered quantity is positive.
            StringToComplete.Append("(c.quarantaine = 0 AND cl.quarantaine = 0 AND c.typecommande = 0 AND t.qte_liv > 0)");
        }
    }
}
