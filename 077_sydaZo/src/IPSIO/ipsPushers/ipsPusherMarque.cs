using RepGestionBase;
using RepGestionBase.Params;
using RepGestionBase.Utilitaire.Database;
using RepGestionBase.Utilitaire.Security;

using TemplateObjet;
using RepGestionBase.Utilitaire;
using RepGestionBase.Utilitaire.TacheCron;

using RepGestionSQL;
using RepGestionSQL.Requetes;
using RepGestionSQL.Requetes.Stockees;
using RepGestionSQL.Requetes.Stockees.StringGroupConcat;
using RepGestionSQL.Objets;
using RepGestionSQL.Objets.Param;

using InfosReaders;
using InfosReaders.InfosArticle;
using InfosReaders.InfosColors;
using InfosReaders.InfosPreaffectation;
using RepCommon;

using LoadResources;

namespace sydaZo.IPSIO.ipsPushers
{
	class ipsPusherMarque : ipsPusherSiTable
	{
		public ipsPusherMarque()
			: base("marque", "marque", "t", 100, LoadResources.LoadPack.PseudoTranslate("Marques"))
		{
			this._Maps = new ipsPusherMap[] 
			{
				ipsPusherMap.Create("no_marque", "t.no_marque"),
				ipsPusherMap.Create("nom", "si.libelle", "t.nom"),
				ipsPusherMap.Create("no_sequencephoto"),
				ipsPusherMap.Create("smart_url"),
				ipsPusherMap.Create("summary"),
				ipsPusherMap.Create("description"),
				ipsPusherMap.Create("description2"),
			};
		}
	}
}
