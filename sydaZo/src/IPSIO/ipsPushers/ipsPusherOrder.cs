/*
 * Pushes customer order headers from si_entcdecli, aliased t, renaming columns and building a
 * composite order code in SQL. The query joins the delivery address as al and the member as m. Its
 * WHERE filter keeps recent orders of the configured site whose member has a mail, and the payment
 * pusher reuses it. Delete detection uses a constant true predicate.
 */
using System;
using System.Text;
using LoadResources;


namespace sydaZo.IPSIO.ipsPushers
{
    internal class ipsPusherOrder : ipsPusher
    {
        public ipsPusherOrder()
            : base("orderhead", "si_entcdecli", "t", 500, LoadPack.PseudoTranslate("Commandes clients"))
        {
            // Code concatenates typecommande, the 3rd and 4th characters of the order year,
            // code_ent & 16383 padded to 4 digits and code_ent >> 14 padded to 6. For example,
            // code_ent 16390 with typecommande 1 gives 1, the two year digits, 0006 and 000001.
            _Maps = new ipsPusherMap[]
            {
                ipsPusherMap.Create("no_ext_orderhead", new string[] { "t.no_si_entcdecli" }),
                ipsPusherMap.Create("t.code_ent"),
                ipsPusherMap.Create("code", new string[] { "t.typecommande::VARCHAR || SUBSTRING(EXTRACT(YEAR FROM t.date_cde)::VARCHAR, 3, 2) || LPAD((t.code_ent&16383)::VARCHAR, 4, '0') || LPAD((t.code_ent >> 14)::VARCHAR, 6, '0')" }),
                ipsPusherMap.Create("remise_ttc", new string[] { "remise_client" }),
                ipsPusherMap.Create("fdp_ttc", new string[] { "t.frais_de_port" }),
                ipsPusherMap.Create("t.date_annulation"),
                ipsPusherMap.Create("t.etat"),
                ipsPusherMap.Create("t.date_cde"),
                ipsPusherMap.Create("no_adresse_livraison", new string[] { "al.no_adresses" }),
                ipsPusherMap.Create("no_adresse_facturation", new string[] { "t.no_adresses" }),
                ipsPusherMap.Create("no_client", new string[] { "t.no_membre" }),
                ipsPusherMap.Create("no_transporteur", new string[] { "t.no_si_transporteur" }),
                ipsPusherMap.Create("t.texte")
            };
        }

        protected override void ComputeAdditionalGetDataQueryJoins(StringBuilder StringToComplete, ipsSite Config)
        {
            base.ComputeAdditionalGetDataQueryJoins(StringToComplete, Config);
            StringToComplete.Append(" LEFT JOIN si_entcde_adr_liv AS al ON (al.no_si_entcde_adr_liv = t.no_si_entcde_adr_liv) ");
            StringToComplete.Append(" LEFT JOIN membre AS m ON (m.no_membre = t.no_membre) ");
        }

        /// <summary>
        /// Run in year Y, this keeps orders with a non-null code_ent, date_cde_year &gt;= Y-2 and
        /// the site's number. It also keeps only those whose client alias has a member number and a
        /// non-empty mail.
        /// </summary>
        public static void CompleteAdditionalGetDataWhereForOrder(string OrderAlias, string ClientAlias, StringBuilder StringToComplete, ipsSite Config)
        {
            StringToComplete.AppendFormat("({0}.code_ent IS NOT NULL) AND {0}.date_cde_year >= {1} AND {0}.no_si_site = {2}", OrderAlias, DateTime.Now.Year - 2, Config.NoSiSite);
            StringToComplete.AppendFormat(" AND ({0}.no_membre IS NOT NULL AND {0}.mail <> '')", ClientAlias);
        }

        protected override bool ComputeAdditionalGetDataWhere(StringBuilder StringToComplete, ipsSite Config)
        {
            // The AND joiner is added only when the base already wrote a condition, and true is
            // always returned because the order filter is always appended.
            if (base.ComputeAdditionalGetDataWhere(StringToComplete, Config))
            {
                StringToComplete.Append(" AND ");
            }
            CompleteAdditionalGetDataWhereForOrder("t", "m", StringToComplete, Config);
            return true;
        }

        protected override void DeleteDetector(StringBuilder StringToComplete, ipsSite Config)
        {
            StringToComplete.Append("true");
        }
    }
}
