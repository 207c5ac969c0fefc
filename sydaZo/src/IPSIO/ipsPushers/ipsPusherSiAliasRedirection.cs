/*
 * Pushes permanent redirections from si_alias_redirection, renaming the row number to
 * no_aliasredirection and sending source URL, destination URL and redirection date.
 */
using System.IO;
using System.Text;
using System.Xml.Serialization;
using TemplateObjet;
using RepGestionBase;
using RepGestionBase.Replication;
using RepGestionSQL;
using RepCommon;
using LoadResources;


namespace sydaZo.IPSIO.ipsPushers
{
	class ipsPusherSiAliasRedirection : ipsPusher
	{
		// Pour les aliases, jamais de delete, jamais de quarantaine
		protected override void DeleteDetector(StringBuilder StringToComplete, ipsSite Config)
		{
			// Config is ignored, so every site gets the same condition: only a test that the row's
			// quarantaine flag is zero.
			StringToComplete.Append("(t.quarantaine = 0)");
		}

		public			ipsPusherSiAliasRedirection()
			: base("aliasredirection", "si_alias_redirection", "t"
				, 50, LoadPack.PseudoTranslate("Redirections permanentes"))
		{
			_Maps = new ipsPusherMap[] {
											ipsPusherMap.Create("no_aliasredirection", "t.no_si_alias_redirection"),
											ipsPusherMap.Create("t.url_source"),
											ipsPusherMap.Create("t.url_destination"),
											ipsPusherMap.Create("t.date_redirection")
											};
		}
	}
}
