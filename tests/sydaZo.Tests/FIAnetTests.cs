using System;
using System.Text.RegularExpressions;
using SiteInternetStub;
using sydaZo.GestionCdes;
using sydaZo.GestionCdes.FIAnet;
using sydaZo.Importation.Requests;
using TemplateObjet;
using Xunit;

namespace sydaZo.Tests
{
	/// <summary>
	/// Screening of the paid web orders by FIA-NET (FIAnet_SAC.Process), here against the stand-in
	/// of stubs/SiteInternet that the site's FIAnet_URL setting points at.
	/// </summary>
	[Collection("serveur")]
	public class FIAnetTests : IDisposable
	{
		readonly ServeurSite _S = new ServeurSite("OptionSiteInternet", "1", "OptionsFianet", "3");
		readonly ServeurSiteInternet _FIAnet = new ServeurSiteInternet();

		public void Dispose()
		{
			_FIAnet.Dispose();
			_S.Dispose();
		}

		[Fact]
		public void UneCommandeConfirmeeEstSoumisePuisEvaluee()
		{
			ConfigSite Config = new ConfigSite { FIAnet_Id = "4242", FIAnet_Login = "boutique", FIAnet_Password = "secret", FIAnet_URL = "http://127.0.0.1:" + _FIAnet.Port };
			_S.Sql("UPDATE si_site SET params = '" + Config.ToXml().Replace("'", "''") + "'");
			_S.Importe(new SOAPRequestCreateCde
			{
				IdSite = "1", IdClient = "100", IdAdresseLivraison = "200", IdAdresseFacturation = "200", IdTransporteur = "40",
				SQLDateTime = "2026-03-02 10:30:00",
				Details = new[] { new SOAPRequestCdeDetail { NoCritmod = "301", NoLibTaille = "302", Qty = 1, PVUTTCx100 = 4990, PVUTTCNormalx100 = 4990 } }
			});
			_S.Importe(new SOAPRequestConfirmCde { IdCde = Convert.ToString(_S.Sql("SELECT no_si_entcdecli FROM si_entcdecli")) });
			Assert.Equal((int)FIAnet_SAC.CtrlState.Demande, _S.Sql("SELECT fianet_sac FROM si_entcdecli"));

			ProgressTraitment T = new ProgressTraitment();
			FIAnet_SAC.Process(T, _S.Session.Environment, ConfigSiteInternet.All(T, _S.Daemon.SqlPool));
			string Controle = Assert.Single(_FIAnet.Controles);
			Assert.Contains("<siteid>4242</siteid>", Controle);
			Assert.Contains("<montant devise=\"EUR\">49.90</montant>", Controle);
			Assert.Equal((int)FIAnet_SAC.CtrlState.Encours, _S.Sql("SELECT fianet_sac FROM si_entcdecli"));

			_FIAnet.Evaluations[Regex.Match(Controle, "<refid>(.*)</refid>").Groups[1].Value] = "100";
			FIAnet_SAC.Process(T, _S.Session.Environment, ConfigSiteInternet.All(T, _S.Daemon.SqlPool));
			Assert.Equal((int)FIAnet_SAC.CtrlState.Excellent, _S.Sql("SELECT fianet_sac FROM si_entcdecli"));
			Assert.Equal("controle automatique", _S.Sql("SELECT fianet_sac_info FROM si_entcdecli"));
		}
	}
}
