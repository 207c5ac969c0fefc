/*
 * Pushes sale and promotion price details from prix_solde. Columns are mapped to the pushed names.
 * Joins to article, entsol, a tariff price and site publication restrict the rows to published,
 * non-quarantined items of the site's store. A separate condition compares each sale price with
 * the tariff price.
 */
using System.Linq;
using System.Text;
using RepGestionBase;
using RepGestionSQL;
using TemplateObjet;
using InfosReaders;
using LoadResources;
using sydaZo.GestionCdes;
using System.Web;
using NetworkLayer.Comm;
using NetworkLayer.Utilitaires;
using System.IO;


namespace sydaZo.IPSIO.ipsPushers
{
    internal class ipsPusherPrixSolde : ipsPusher
    {
        public ipsPusherPrixSolde()
            : base("promosdetail", "prix_solde", "t", 500, LoadPack.PseudoTranslate("Détails des soldes et promotions"))
        {
            // The first two maps pair a pushed name with its source column; the last three give
            // only the source column.
            _Maps = new ipsPusherMap[]
            {
                ipsPusherMap.Create("no_promosdetail", new string[]{"t.no_prix_solde"}),
                ipsPusherMap.Create("no_promos", new string[]{"t.no_entsol"}),
                ipsPusherMap.Create("a.no_critmod"),//No_critmod
                ipsPusherMap.Create("a.no_libtaille"),
                ipsPusherMap.Create("t.pvs")
            };
        }

        protected override void ComputeAdditionalGetDataQueryJoins(StringBuilder StringToComplete, ipsSite Config)
        {
            base.ComputeAdditionalGetDataQueryJoins(StringToComplete, Config);

            StringToComplete.Append(" LEFT JOIN article AS a ON (a.no_article = t.no_article) ");
            StringToComplete.Append(" LEFT JOIN entsol AS e ON (e.no_entsol = t.no_entsol) ");
            // p.pv from this join is what DeleteDetector compares with t.pvs.
            StringToComplete.Append(" LEFT JOIN prix_tarification AS p ON (p.no_article = t.no_article AND p.no_tarification = 16384) ");
            // {1} is left literal here for the caller to fill with the site.
            StringToComplete.Append(" LEFT JOIN si_critmod AS sic ON (sic.no_critmod = a.no_critmod AND sic.no_si_site = {1})");
            StringToComplete.Append(" LEFT JOIN critmod AS si ON (si.no_critmod = a.no_critmod)");
            StringToComplete.Append(" LEFT JOIN modele AS m ON (m.no_modele = si.no_modele)");
        }

        protected override bool ComputeAdditionalGetDataWhere(StringBuilder StringToComplete, ipsSite Config)
        {
            if (base.ComputeAdditionalGetDataWhere(StringToComplete, Config))
                StringToComplete.Append(" AND ");

            // {0} is filled immediately with the store number; a row with no si_critmod match has
            // NULL published, so the comparison fails and the row is excluded.
            StringToComplete.AppendFormat("(m.quarantaine = 0 AND si.quarantaine = 0 AND sic.published > 0 AND a.no_magasin = {0})", Config.NoMagasin);

            return true;
        }

        protected override void DeleteDetector(StringBuilder StringToComplete, ipsSite Config)
        {
            // The condition holds when the article and sale header are not quarantined, the header
            // has internet set, and the sale price differs from the tariff price.
            StringToComplete.AppendFormat("(a.quarantaine = 0 AND e.internet AND e.quarantaine = 0 AND t.pvs <> p.pv)");
        }
    }
}
