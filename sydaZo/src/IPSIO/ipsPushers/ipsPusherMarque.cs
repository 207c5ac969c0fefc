/*
 * Pushes brands from the marque table through the ipsPusherSiTable base, which supplies the si
 * alias read for the name.
 */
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
	class ipsPusherMarque : ipsPusherSiTable
	{
		public ipsPusherMarque()
			: base("marque", "marque", "t", 100, LoadResources.LoadPack.PseudoTranslate("Marques"))
		{
			// nom lists si.libelle before t.nom; the other unprefixed columns are tied to neither
			// alias.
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
