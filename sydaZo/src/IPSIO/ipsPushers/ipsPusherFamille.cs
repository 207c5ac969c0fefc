/*
 * Pushes product families: the constructor gives the base the source table famille under alias t,
 * a number and a localised label, then lists the columns to send.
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
	class ipsPusherFamille : ipsPusherSiTable
	{
		public	ipsPusherFamille()
			: base("famille", "famille", "t",
				50, LoadPack.PseudoTranslate("Familles de produit"))
		{
			// A single-argument map takes the expression as its own name; libelle draws on both
			// si.libelle and t.libelle, and smart_url uses COALESCE to send an empty string
			// instead of NULL.
			_Maps = new ipsPusherMap[] {
											ipsPusherMap.Create("t.no_famille"),
											ipsPusherMap.Create("t.no_rayon"),
											ipsPusherMap.Create("t.code_famille"),
											ipsPusherMap.Create("t.code_rf"),
											ipsPusherMap.Create("libelle", "si.libelle", "t.libelle"),
											ipsPusherMap.Create("si.no_sequencephoto"),
											ipsPusherMap.Create("smart_url", "COALESCE(si.smart_url, '')"),
											ipsPusherMap.Create("si.ordre"),
											ipsPusherMap.Create("si.summary"),
											ipsPusherMap.Create("si.description")
											};
		}
	}
}
