using System;
using System.Linq;
using System.Threading;
using RepGestionBase.Replication;
using SiteInternetStub;
using sydaZo.GestionCdes;
using sydaZo.GestionCdes.FIAnet;
using sydaZo.Importation.Requests;
using TemplateObjet;
using Xunit;

namespace sydaZo.Tests
{
	/// <summary>
	/// The server as it runs (RepDaemon.Run) with a web site of si_site whose address and FIA-NET
	/// setting point at the stand-in of stubs/SiteInternet: what the back office publishes is
	/// pushed to the site, the site's requests come in as orders, a paid order is screened.
	/// </summary>
	[Collection("serveur")]
	public class LiaisonSiteTests : IDisposable
	{
		readonly ServeurSite _S = new ServeurSite("OptionSiteInternet", "1", "OptionsFianet", "3");
		readonly ServeurSiteInternet _Site = new ServeurSiteInternet();

		public LiaisonSiteTests()
		{
			ConfigSite Config = new ConfigSite { FIAnet_Id = "4242", FIAnet_Login = "boutique", FIAnet_Password = "secret", FIAnet_URL = "http://127.0.0.1:" + _Site.Port };
			_S.Sql("INSERT INTO si_template (no_si_template, libelle, path) VALUES (2, 'canevas', 'canevas')");
			_S.Sql("UPDATE si_site SET no_si_template = 2, main_domain_name = '127.0.0.1:" + _Site.Port + "', auth_id = '0123456789abcdef0123', params = '" + Config.ToXml().Replace("'", "''") + "'");
			_S.Daemon.Run();
		}

		public void Dispose()
		{
			_S.Daemon.Stop();
			_Site.Dispose();
			_S.Dispose();
		}

		static void Attend(Func<bool> Condition)
		{
			for (int i = 0; i < 1200 && !Condition(); i++)
				Thread.Sleep(100);
			Assert.True(Condition());
		}

		void DuSite(SOAPRequest Requete)
		{
			lock (_Site)
				_Site.APrendre.Enqueue(new SOAPMsg { Requests = new[] { Requete } }.ToXml());
		}

		[Fact]
		public void LeModelePublieParvientAuSite()
		{
			new Operation(new RepJob(new InstPublishCritmod("si_critmod", new Field[] { new Field("no_si_site", "1"), new Field("no_critmod", "301"), new Field("published", 1) })))
				.TraitementOperation(new ProgressTraitment(), _S.Daemon.CreateEnvironment(), _S.Daemon.SqlPool.GetConnection(new ProgressTraitment()));
			Attend(() => { lock (_Site) return _Site.Recus.Any(r => r.Contains("<critmod><no_critmod>301</no_critmod>")); });
		}

		[Fact]
		public void LaCommandeDuSiteEstEnregistreePuisControleeUneFoisConfirmee()
		{
			DuSite(new SOAPRequestCreateCde
			{
				IdSite = "1", IdClient = "100", IdAdresseLivraison = "200", IdAdresseFacturation = "200", IdTransporteur = "40",
				SQLDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
				Details = new[] { new SOAPRequestCdeDetail { NoCritmod = "301", NoLibTaille = "302", Qty = 1, PVUTTCx100 = 4990, PVUTTCNormalx100 = 4990 } }
			});
			Attend(() => Convert.ToInt64(_S.Sql("SELECT count(*) FROM si_entcdecli WHERE no_membre = 100 AND no_si_site = 1")) == 1);
			// The order goes back to the site: the push offers it (check) first.
			Attend(() => { lock (_Site) return _Site.Requetes.Any(r => r.Contains("name=orderhead&data=" + _S.Sql("SELECT no_si_entcdecli FROM si_entcdecli"))); });

			DuSite(new SOAPRequestConfirmCde { IdCde = Convert.ToString(_S.Sql("SELECT no_si_entcdecli FROM si_entcdecli")) });
			Attend(() => Equals(_S.Sql("SELECT fianet_sac FROM si_entcdecli"), (int)FIAnet_SAC.CtrlState.Encours));
			lock (_Site)
				Assert.Contains("<siteid>4242</siteid>", Assert.Single(_Site.Controles));
		}
	}
}
