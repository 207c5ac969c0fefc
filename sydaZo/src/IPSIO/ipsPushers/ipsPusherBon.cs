/*
 * Pushes voucher rows from the bon table (alias t) with their code and member. The overrides join
 * code and membre and keep only vouchers in the site's currency whose member has a mail or which
 * have no member. DeleteDetector tests quarantaine, n_retour and date_validite.
 */
using System.Text;

using RepGestionBase;

using TemplateObjet;
using RepGestionBase.Utilitaire;
using RepGestionBase.Utilitaire.TacheCron;

using RepGestionSQL;

using InfosReaders;
using RepCommon;

using LoadResources;

namespace sydaZo.IPSIO.ipsPushers
{
	class ipsPusherBon : ipsPusher
	{
		protected override void ComputeAdditionalGetDataQueryJoins(StringBuilder StringToComplete, ipsSite Config)
		{
			base.ComputeAdditionalGetDataQueryJoins(StringToComplete, Config);
			// LEFT JOIN keeps vouchers with no code or member; their c and m columns then come
			// back NULL.
			StringToComplete.Append(" LEFT JOIN code AS c ON (c.no_code = t.no_code) ");
			StringToComplete.Append(" LEFT JOIN membre AS m ON (m.no_membre = t.no_membre) ");
		}

		protected override bool ComputeAdditionalGetDataWhere(StringBuilder StringToComplete, ipsSite Config)
		{
			// The base returns whether it wrote a condition, and AND is added only then, so the
			// text never opens with a lone AND.
			if (base.ComputeAdditionalGetDataWhere(StringToComplete, Config))
			{
				StringToComplete.Append(" AND ");
			}
			StringToComplete.Append("(m.mail <> '' OR t.no_membre IS NULL) AND t.no_monnaies = ");
			StringToComplete.Append(Config.NoMonnaie);
			return true;
		}

		protected override void DeleteDetector(StringBuilder StringToComplete, ipsSite Config)
		{
			StringToComplete.Append("(t.quarantaine = 0 AND t.n_retour < 1 AND (t.date_validite IS NULL OR t.date_validite >= CURRENT_DATE))");
		}

		public ipsPusherBon()
			:
			base("bon", "bon", "t", 500, LoadResources.LoadPack.PseudoTranslate("Bons d'avoirs, achats, cadeaux"))
		{
			this._Maps = new ipsPusherMap[] 
			{              
                ipsPusherMap.Create("t.no_bon"),
				ipsPusherMap.Create("c.code"),
				ipsPusherMap.Create("no_client", "t.no_membre"),
				ipsPusherMap.Create("t.date_emis"),
				ipsPusherMap.Create("t.montant"),
				ipsPusherMap.Create("t.type_bon"),
				ipsPusherMap.Create("t.libelle"),
				ipsPusherMap.Create("t.flag"),
				ipsPusherMap.Create("t.date_validite")
			};
		}
	}
}
