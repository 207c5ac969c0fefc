/*
 * Pushes first-level variant records from table niveau1 under alias t, sending only the row number
 * and label, with a localised label handed to the base.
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
	class ipsPusherNiveau1 : ipsPusher
	{
		public	ipsPusherNiveau1()
			: base("niveau1", "niveau1", "t",
				100, LoadPack.PseudoTranslate("Niveaux 1 de déclinaison"))
		{
			_Maps = new ipsPusherMap[] {
											ipsPusherMap.Create("t.no_niveau1"),
											ipsPusherMap.Create("t.libelle")
											};
		}
	}
}
