/*
 * Pushes price ranges from si_gamme_prix for one site, keeping rows with t.no_si_site = {1}.
 * DeleteDetector tests only quarantaine = 0. No join is added, so only the t alias is used, and
 * the price bounds are sent under the names mini and maxi.
 */
using System.Text;

using InfosReaders;
using RepCommon;

using RepGestionBase;
using RepGestionBase.Utilitaire;
using RepGestionBase.Utilitaire.TacheCron;

using RepGestionSQL;

using TemplateObjet;

using LoadResources;

namespace sydaZo.IPSIO.ipsPushers
{
	class ipsPusherGammePrix : ipsPusher
	{
		protected override bool ComputeAdditionalGetDataWhere(StringBuilder StringToComplete, ipsSite Config)
		{
			if (base.ComputeAdditionalGetDataWhere(StringToComplete, Config))
			{
				StringToComplete.Append(" AND ");
			}
			StringToComplete.Append("t.no_si_site = {1}");
			return true;
		}

		protected override void DeleteDetector(StringBuilder StringToComplete, ipsSite Config)
		{
			StringToComplete.Append("(t.quarantaine = 0)");
		}

		public ipsPusherGammePrix()
			: base("gamme_prix", "si_gamme_prix", "t", 1000, LoadResources.LoadPack.PseudoTranslate("Gammes de prix"))
		{
			this._Maps = new ipsPusherMap[] 
			{
				ipsPusherMap.Create("t.no_si_gamme_prix"),
				ipsPusherMap.Create("t.libelle"),
				ipsPusherMap.Create("mini", "t.prixmini"),
				ipsPusherMap.Create("maxi", "t.prixmaxi"),
			};
		}
	}
}
