/*
 * Pushes payment rows from si_modreg, aliased t, linked to their order header through
 * no_ext_orderhead. Joins reach the order as c, its member as m, the payment type as r, and a
 * voucher and its code through b and cd. The WHERE filter reuses the order pusher's rule on c and
 * m, so payments follow the same order selection.
 */
using System.Text;
using LoadResources;


namespace sydaZo.IPSIO.ipsPushers
{
    internal class ipsPusherReglement : ipsPusher
    {
        public ipsPusherReglement()
            : base("reglement", "si_modreg", "t", 500, LoadPack.PseudoTranslate("Règlements"))
        {
            // Transaction_id is the voucher code when t.no_bon is set, or '' if that voucher has
            // no code row; otherwise it is t.transacid.
            _Maps = new ipsPusherMap[]
            {
                ipsPusherMap.Create("no_reglement", new string[] { "t.no_si_modreg" }),
                ipsPusherMap.Create("no_ext_orderhead", new string[] { "t.no_si_entcdecli" }),
                ipsPusherMap.Create("amount", new string[] { "t.rg" }),
                ipsPusherMap.Create("t.date_reg"),
                ipsPusherMap.Create("type_reg", new string[] { "r.type_reg" }),
                ipsPusherMap.Create("transaction_id", new string[] { "CASE WHEN t.no_bon IS NOT NULL THEN COALESCE(cd.code, '') ELSE t.transacid END" })
            };
        }

        protected override void ComputeAdditionalGetDataQueryJoins(StringBuilder StringToComplete, ipsSite Config)
        {
            base.ComputeAdditionalGetDataQueryJoins(StringToComplete, Config);
            StringToComplete.Append(" LEFT JOIN si_entcdecli AS c ON (c.no_si_entcdecli = t.no_si_entcdecli) ");
            StringToComplete.Append(" LEFT JOIN membre AS m ON (m.no_membre = c.no_membre) ");
            StringToComplete.Append(" LEFT JOIN reglement AS r ON (r.no_reglement = t.no_reglement) ");
            StringToComplete.Append(" LEFT JOIN bon AS b ON (b.no_bon = t.no_bon) ");
            StringToComplete.Append(" LEFT JOIN code AS cd ON (cd.no_code = b.no_code) ");
        }

        protected override bool ComputeAdditionalGetDataWhere(StringBuilder StringToComplete, ipsSite Config)
        {
            if (base.ComputeAdditionalGetDataWhere(StringToComplete, Config))
            {
                StringToComplete.Append(" AND ");
            }
            // Because c and m are LEFT JOINs, requiring a non-null c.code_ent and m.no_membre
            // drops payments that have no matching order or member.
            ipsPusherOrder.CompleteAdditionalGetDataWhereForOrder("c", "m", StringToComplete, Config);
            return true;
        }

        protected override void DeleteDetector(StringBuilder StringToComplete, ipsSite Config)
        {
            StringToComplete.Append("(t.quarantaine = 0)");
        }
    }
}
