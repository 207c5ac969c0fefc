/*
 * Pushes keywords from table theme under alias t, renaming the theme and theme-group numbers to
 * no_tag and no_groupetag, the same name ipsPusherGroupeTag uses for its group number.
 */
using System.IO;
using System.Xml.Serialization;
using TemplateObjet;
using RepGestionBase;
using RepGestionBase.Replication;
using RepGestionSQL;
using RepCommon;
using LoadResources;


namespace sydaZo.IPSIO.ipsPushers
{
	class ipsPusherTag : ipsPusherSiTable
	{
		public	ipsPusherTag()
			: base("tag", "theme", "t", 500, LoadPack.PseudoTranslate("Mots clés"))
		{
			// smart_url falls back to an empty string when si.smart_url is NULL.
			_Maps = new ipsPusherMap[] {
											ipsPusherMap.Create("no_tag", "t.no_theme"),
											ipsPusherMap.Create("no_groupetag", "t.no_groupetheme"),
											ipsPusherMap.Create("libelle", "si.libelle", "t.libelle"),
											ipsPusherMap.Create("smart_url", "COALESCE(si.smart_url, '')"),
											ipsPusherMap.Create("si.summary"),
											ipsPusherMap.Create("si.description"),
											ipsPusherMap.Create("si.no_sequencephoto")
											};
		}
	}
}
