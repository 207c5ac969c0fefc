/*
 * Pushes keyword groups from table groupetheme under alias t, renaming t.no_groupetheme to
 * no_groupetag so the pushed field name differs from the column name.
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
	class ipsPusherGroupeTag : ipsPusher
	{
		public	ipsPusherGroupeTag()
			: base("groupetag", "groupetheme", "t",
				100, LoadPack.PseudoTranslate("Groupes de mots clés"))
		{
			_Maps = new ipsPusherMap[] {
											ipsPusherMap.Create("no_groupetag", "t.no_groupetheme"),
											ipsPusherMap.Create("t.libelle")
											};
		}
	}
}
