/*
 * Pushes per-store article rows read from the article table aliased t. It extends the base query
 * so that only rows published for the configured site, with neither the critmod nor its modele in
 * quarantaine, and with a store listed in NoMagasins, are kept.
 */
using System.Text;
using RepGestionSQL;
using LoadResources;

namespace sydaZo.IPSIO.ipsPushers
{
    // Article par magasin
    class ipsPusherArtMag : ipsPusher
    {
        protected override void ComputeAdditionalGetDataQueryJoins(StringBuilder StringToComplete, ipsSite Config)
        {
            // These are LEFT JOINs, but the WHERE clause tests sic, c and m columns, so a row with
            // no match yields NULL and is filtered out.
            base.ComputeAdditionalGetDataQueryJoins(StringToComplete, Config);
            // verif published
            StringToComplete.Append(" LEFT JOIN si_critmod AS sic ON (sic.no_critmod = t.no_critmod) ");

            // verif produit demarré
            StringToComplete.Append(" LEFT JOIN critmod AS c ON (c.no_critmod = t.no_critmod) ");
            // verif modele quarantaine
            StringToComplete.Append(" LEFT JOIN modele AS m ON (m.no_modele = c.no_modele) ");

        }

        protected override bool ComputeAdditionalGetDataWhere(StringBuilder StringToComplete, ipsSite Config)
        {
            // AND is needed only when the base already wrote a condition; this method always adds
            // its own, hence true.
            if (base.ComputeAdditionalGetDataWhere(StringToComplete, Config))
                StringToComplete.Append(" AND ");
            StringToComplete.AppendFormat("sic.no_si_site = '{0}' AND sic.published > 0 AND "+
                "c.quarantaine = 0 AND m.quarantaine = 0 AND t.no_magasin IN ({1})", Config.NoSiSite, Config.NoMagasins);
            return true;
        }

        public ipsPusherArtMag()
            : base("artmag", "article", "t", 500, LoadPack.PseudoTranslate("Articles par magasin"))
        {
            PerformKeepOnly = false;

            // no_artmag takes t.no_article, stock is sent net of t.qrev, and pvttc is the constant
            // 0.
            _Maps = new ipsPusherMap[]{
				ipsPusherMap.Create("no_artmag", "t.no_article"),
				ipsPusherMap.Create("t.no_critmod"),
				
				ipsPusherMap.Create("t.no_libtaille"),
				ipsPusherMap.Create("t.no_magasin"),
				
				ipsPusherMap.Create("stock", "t.stock - t.qrev"),
				
				ipsPusherMap.Create("pvttc", "0"),
			};
        }
    }
}
