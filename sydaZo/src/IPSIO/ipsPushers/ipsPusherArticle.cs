/*
 * Pushes article stock and price figures, building its own query instead of the base one. The
 * returned string still holds the literal placeholders {0}, {1} and {2}, which are filled when it
 * is later formatted: a revision and a limit for the change list, and article numbers and the site
 * for the detail query.
 */
using System;
using System.Linq;
using System.Text;
using RepCommon;

namespace sydaZo.IPSIO.ipsPushers
{
    class ipsPusherArticle : ipsPusher
    {
        /// <summary>
        /// TypeQuery 0 lists changed articles; 1 and 2 share the aggregated detail query; any other
        /// value throws.
        /// </summary>
        public override string ComputeGetDataQuery(ipsSite Config, int TypeQuery)
        {
            StringBuilder Query = new StringBuilder();
            switch (TypeQuery)
            {
                case 0:
                    Query.Append("SELECT art.ipsrev, art.no_article FROM article AS art WHERE ");
                    Query.Append(TableAlias);
                    // {0} is the last revision already pushed and {2} the row limit; ascending
                    // order keeps revisions in sequence.
                    Query.Append(@".ipsrev > {0} ORDER BY ipsrev ASC LIMIT {2}");
                    break;
                case 1:
                case 2:
                    Query.Append("SELECT ");
                    // True when a price exists, taken first from this store's tariff (pti) and
                    // otherwise from the lowest price found across related articles (pt).
                    Query.Append(@"CASE WHEN MIN(pti.pv) IS NOT NULL THEN MIN(pti.pv) ELSE MIN(pt.pv) END IS NOT NULL");
                    Query.Append(@", art.no_critmod, art.no_libtaille, ");
                    // Stock is split by store lists; for example an article with 3 units in an
                    // immediate-stock store and 2 in another gives stock_imm 3.
                    Query.Append(@"SUM(CASE WHEN art.no_magasin IN (");
                    Query.Append(Config.NoMagasinsStockImm);
                    Query.Append(@") THEN art.stock ELSE 0 END) AS stock_imm, ");
                    Query.Append(@"SUM(CASE WHEN art.no_magasin IN (");
                    Query.Append(Config.NoMagasinsStockDiff);
                    Query.Append(@") THEN art.stock ELSE 0 END) AS stock_diff, ");
                    Query.Append(@"CASE WHEN MIN(pti.pv) IS NOT NULL THEN MIN(pti.pv) ELSE MIN(pt.pv) END AS pvuttc, ");
                    Query.Append(@"COALESCE(SUM(resa.qte), 0) AS stock_resa ");
                    // AppendFormat fills {0} with the store number at once, so only the plain
                    // Append calls leave literal placeholders.
                    Query.AppendFormat("FROM article AS art LEFT JOIN prix_tarification AS pti ON (pti.no_article = art.no_article AND pti.no_tarification = 16384 AND art.no_magasin = {0}) ", Config.NoMagasin);
                    Query.Append(@" LEFT JOIN si_critmod AS sic ON (sic.no_critmod = art.no_critmod AND sic.no_si_site = {1})");
                    Query.Append(" LEFT JOIN critmod AS c ON (c.no_critmod = art.no_critmod)");
                    Query.Append(" LEFT JOIN modele AS m ON (m.no_modele = c.no_modele)");
                    Query.Append(@" LEFT JOIN ");
                    // Reserved quantity per article is ordered minus shipped minus cancelled, for
                    // example 5 - 2 - 1 = 2, over orders from the stock stores that are of type 1
                    // or 2, or type 0 from another site, excluding state 40 and orders whose
                    // cancellation date has passed.
                    Query.Append(@"(SELECT no_article, SUM(qte_cde - qte_exp - qte_annul) AS qte FROM si_detcdecli LEFT JOIN si_ligcdecli USING (no_si_ligcdecli) LEFT JOIN si_entcdecli AS le USING (no_si_entcdecli) WHERE ");
                    Query.Append(@"(le.no_magasin IN (");
                    Query.Append(Config.NoMagasinsStockImm);
                    Query.Append(@")" + " OR le.no_magasin IN (");
                    Query.Append(Config.NoMagasinsStockDiff);
                    Query.Append(@")) AND (le.typecommande IN (1, 2) OR (le.typecommande = 0 AND le.no_si_site <> " + Config.NoSiSite + @")) AND le.etat <> 40 AND (le.date_annulation IS NULL OR le.date_annulation > CURRENT_DATE) GROUP BY no_article)");
                    Query.Append(@" AS resa ON (resa.no_article = art.no_article) ");
                    // Lowest price per critmod and size among the articles that ArticlesConnexes
                    // returns for {0}, limited to the NoMagasinsPV stores.
                    Query.Append("LEFT JOIN (SELECT art_prix.no_critmod, art_prix.no_libtaille, MIN(pt.pv) AS pv FROM article AS art_prix LEFT JOIN prix_tarification AS pt ON ");
                    Query.Append("(pt.no_article = art_prix.no_article AND pt.no_tarification = 16384) WHERE art_prix.quarantaine = 0 AND art_prix.no_article IN (SELECT ArticlesConnexes(ARRAY[{0}] :: BIGINT[])) AND art_prix.no_magasin IN (");
                    Query.Append(Config.NoMagasinsPV);
                    Query.Append(") GROUP BY art_prix.no_critmod, art_prix.no_libtaille) AS pt ON (pt.no_critmod = art.no_critmod AND pt.no_libtaille = art.no_libtaille) ");
                    // Only non-quarantined articles, models and critmods that are published for
                    // site {1} are kept.
                    Query.Append("WHERE art.quarantaine = 0 AND art.no_article IN (SELECT ArticlesConnexes(ARRAY[{0}] :: BIGINT[])) ");
                    Query.Append("AND m.quarantaine = 0 AND c.quarantaine = 0 AND sic.published > 0 ");
                    // One result row per critmod and size pair, summing the stock across stores.
                    Query.Append("GROUP BY art.no_critmod, art.no_libtaille ");
                    break;
                default:
                    throw new ArgumentException();
            }
            return Query.ToString();
        }

        protected override int GetPKNb()
        {
            return 2;
        }

        public ipsPusherArticle()
            : base("article", "article", "art", 500, LoadResources.LoadPack.PseudoTranslate("Articles", new object[] { }))
        {
            PerformKeepOnly = false;
            // The maps name the columns of the aggregated query; pvuttc is sent under the name
            // pv_normal.
            this._Maps = new ipsPusherMap[] {
                ipsPusherMap.Create("art.no_critmod"),
                ipsPusherMap.Create("art.no_libtaille"),

                ipsPusherMap.Create("stock_imm"),
                ipsPusherMap.Create("stock_diff"),
                ipsPusherMap.Create("pv_normal", "pvuttc"),
                ipsPusherMap.Create("stock_resa")
            };
        }
    }
}
