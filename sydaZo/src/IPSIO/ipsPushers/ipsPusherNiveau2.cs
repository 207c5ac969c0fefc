/*
 * Pushes second-level variant records from table niveau2 under alias t, sending only the row
 * number and label, with a localised label handed to the base.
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
	class ipsPusherNiveau2 : ipsPusher
	{
		public	ipsPusherNiveau2()
			: base("niveau2", "niveau2", "t",
				100, LoadPack.PseudoTranslate("Niveaux 2 de déclinaison"))
		{
			_Maps = new ipsPusherMap[] {
											ipsPusherMap.Create("t.no_niveau2"),
											ipsPusherMap.Create("t.libelle")
											};
		}
	}
}
