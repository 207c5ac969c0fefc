/*
 * Pushes shipping-fee grid details (si_det_fports) for one site. The detail row has no site, so
 * the joins reach its grid and then the grid's carrier, whose no_si_site is filtered. The
 * DeleteDetector condition needs the detail, its grid and its carrier all to have quarantaine = 0.
 */
using System.Text;

using RepGestionBase;

using TemplateObjet;
using RepGestionBase.Utilitaire;

using RepGestionSQL;

using InfosReaders;
using RepCommon;

using LoadResources;

namespace sydaZo.IPSIO.ipsPushers
{
	class ipsPusherDetailsGrillePorts : ipsPusher
	{
		public ipsPusherDetailsGrillePorts()
			:
			base("detailgrilleports", "si_det_fports", "t", 100, LoadResources.LoadPack.PseudoTranslate("Détails des frais de port"))
		{
			this._Maps = new ipsPusherMap[] 
			{
				ipsPusherMap.Create("no_detailgrilleports", "t.no_si_det_fports"),
				ipsPusherMap.Create("no_grilleports", "t.no_si_grille_fports"),
				ipsPusherMap.Create("t.valeurpalier"),
				ipsPusherMap.Create("t.montantfrais"),
			};
		}

		protected override void ComputeAdditionalGetDataQueryJoins(StringBuilder StringToComplete, ipsSite Config)
		{
			base.ComputeAdditionalGetDataQueryJoins(StringToComplete, Config);
			StringToComplete.Append("LEFT JOIN si_grille_fports AS gfp ON (gfp.no_si_grille_fports = t.no_si_grille_fports) ");
			StringToComplete.Append("LEFT JOIN si_transporteur AS tr ON (tr.no_si_transporteur = gfp.no_si_transporteur) ");
		}

		protected override bool ComputeAdditionalGetDataWhere(StringBuilder StringToComplete, ipsSite Config)
		{
			if (base.ComputeAdditionalGetDataWhere(StringToComplete, Config))
			{
				StringToComplete.Append(" AND ");
			}
			// The site is written as the literal {1} format slot rather than a value read from
			// Config.
			StringToComplete.Append("tr.no_si_site = {1}");
			return true;
		}

		protected override void DeleteDetector(StringBuilder StringToComplete, ipsSite Config)
		{
			StringToComplete.Append("(tr.quarantaine = 0 AND gfp.quarantaine = 0 AND t.quarantaine = 0)");
		}
	}
}
