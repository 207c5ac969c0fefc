/*
 * Pushes shop records from the magasin table. The si columns in the maps come through the
 * ipsPusherSiTable base, since this class adds no join of its own.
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
	class ipsPusherMagasin : ipsPusherSiTable
	{
		public ipsPusherMagasin() : base("magasin", "magasin", "t", 100, LoadResources.LoadPack.PseudoTranslate("Informations magasins"))
		{
			// COALESCE yields '' and 0 when there is no si row or these fields are NULL, so
			// description and published are never pushed as NULL.
			this._Maps = new ipsPusherMap[] 
			{
				ipsPusherMap.Create("t.no_magasin"),
				ipsPusherMap.Create("t.code_magasin"),
				ipsPusherMap.Create("nom", "si.libelle", "t.nom"),
				ipsPusherMap.Create("t.adresse1"),
				ipsPusherMap.Create("t.adresse2"),
				ipsPusherMap.Create("t.adresse3"),
				ipsPusherMap.Create("t.code_postal"),
				ipsPusherMap.Create("t.ville"),
				ipsPusherMap.Create("t.no_pays"),
				ipsPusherMap.Create("t.tel1"),
				ipsPusherMap.Create("t.tel2"),
				ipsPusherMap.Create("t.tel3"),
				ipsPusherMap.Create("t.fax"),
				ipsPusherMap.Create("t.mail1"),
				ipsPusherMap.Create("t.quarantaine"),
				ipsPusherMap.Create("si.no_sequencephoto"),
				ipsPusherMap.Create("description", "COALESCE(si.description, '')"),
				ipsPusherMap.Create("published", "COALESCE(si.published, 0)"),
			};
		}
	}
}
