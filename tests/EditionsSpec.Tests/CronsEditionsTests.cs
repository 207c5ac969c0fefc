using System;
using NetworkLayer.Tests;
using NetworkLayer.Utilitaires;
using RepClient;
using RepClient.RepMessaging;
using RepCommon;
using RepGestionBase.Utilitaire.TacheCron;
using Xunit;

namespace EditionsSpec.Tests
{
	/// <summary>
	/// The cron tasks of the "Editions" group (plug-in "EditionsSpec"), run by the service as
	/// LAUNCHCRON runs them: each builds its VReport and sends it as a PDF (CronUtils.SendPDF), by
	/// mail to the SMTP stand-in or by FTP to the test FTP server of the NetworkLayer tests.
	/// </summary>
	[Collection("serveur")]
	public class CronsEditionsTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so no test sees another's rows or mails.
		/// </summary>
		readonly ServiceEditions _Service = new ServiceEditions();

		public CronsEditionsTests()
		{
			Donnees.Magasin(_Service);
			Donnees.Modele(_Service);
		}

		public void Dispose()
		{
			_Service.Dispose();
		}

		/// <summary>
		/// Success needs both the OK code and an empty StrErr, because a refused task also answers
		/// OK and only puts its refusal in StrErr.
		/// </summary>
		static void Reussi(RepMessage Answer)
		{
			Assert.True(Answer.AnswerCode == RepProtocol.OK && Answer.StrErr == "", Answer.StrErr);
		}

		[Fact]
		public void EditBrouillardEnvoieLeBrouillardDeCaisseEnPdf()
		{
			Donnees.JourneeDeCaisse(_Service);
			CronArgsBrouillard Conf = new CronArgsBrouillard();
			// The mail route is chosen through FTP_URL, and the recipient is then taken from
			// EmailAddress, as the check on Recipients shows.
			Conf.ReportOptions.FTP_URL = ServiceEditions.Mail();
			Conf.ReportOptions.EmailAddress = "compta@magasin.test";
			// Name sets the attachment's name: "brouillard" is looked up below as
			// "brouillard.pdf".
			Conf.ReportOptions.Name = "brouillard";
			Conf.ReportOptions.RenderCultureCode = "fr-FR";

			Reussi(_Service.LancerCron(typeof(Cron.EditBrouillard), "EditionsSpec", Conf.ToXml()));

			// The test waits for the first message before it reads Messages[0] and Recipients[0].
			Assert.True(_Service.Smtp.Wait(1, 10000));
			Assert.Contains("compta@magasin.test", _Service.Smtp.Recipients[0]);
			Assert.True(ServiceEditions.PagesPdf(ServiceEditions.PieceJointe(_Service.Smtp.Messages[0], "brouillard.pdf")) >= 1);
		}

		/// <summary>
		/// The same task set to the day sheet (FeuilleJournee) instead of the cash journal.
		/// </summary>
		[Fact]
		public void EditBrouillardEnvoieLaFeuilleDeJourneeEnPdf()
		{
			Donnees.JourneeDeCaisse(_Service);
			// The day sheet is built on the shipped report bricks, so they are loaded here, unlike
			// for the cash journal.
			Donnees.Briques(_Service);
			CronArgsBrouillard Conf = new CronArgsBrouillard();
			Conf.FeuilleJournee = true;
			Conf.ReportOptions.FTP_URL = ServiceEditions.Mail();
			Conf.ReportOptions.EmailAddress = "compta@magasin.test";
			Conf.ReportOptions.Name = "journee";
			Conf.ReportOptions.RenderCultureCode = "fr-FR";

			Reussi(_Service.LancerCron(typeof(Cron.EditBrouillard), "EditionsSpec", Conf.ToXml()));

			Assert.True(_Service.Smtp.Wait(1, 10000));
			Assert.True(ServiceEditions.PagesPdf(ServiceEditions.PieceJointe(_Service.Smtp.Messages[0], "journee.pdf")) >= 1);
		}

		[Fact]
		public void EditBonDeposeLeBonDeCommandeEnPdfSurLeFtp()
		{
			Donnees.Commande(_Service);
			CronArgsBon Conf = new CronArgsBon();
			Conf.TBon = TypeBon.Commande;
			Conf.TEditionBon = CronArgsBon.TypeEditionBon.Bon;
			Conf.NoCollection = "1";
			// The single range holds code 16385, the order that Donnees.Commande inserts.
			Conf.NoBons = new[] { new CronArgsBon.PlageBon("16385") };
			Conf.Options = ParamMvtEdition.PVTTC | ParamMvtEdition.PAUHT | ParamMvtEdition.PAHT;
			Conf.ReportOptions.Name = "commande";
			Conf.ReportOptions.RenderCultureCode = "fr-FR";
			using (FakeFtp Ftp = new FakeFtp())
			{
				Conf.ReportOptions.FTP_URL = VNWURL.FromString("pftp://bob:pw@127.0.0.1:" + Ftp.Port + "/");

				Reussi(_Service.LancerCron(typeof(Cron.EditBon), "EditionsSpec", Conf.ToXml()));

				Assert.True(ServiceEditions.PagesPdf(Ftp.Files["commande.pdf"]) >= 1);
			}
		}
	
		[Fact]
		public void EditFactureTraCumuleeEnvoieLaFactureDesTransfertsEnPdf()
		{
			// Commande also inserts collection 1, which the transfer rows of Donnees.Transfert
			// point to.
			Donnees.Commande(_Service);
			Donnees.Transfert(_Service);
			FactureTraCumulee.CronFactureTraArgs Conf = new FactureTraCumulee.CronFactureTraArgs();
			Conf.FacturesOptions.Tri = FactureTraCumulee.FactureTraCumuleeTris.Bons_transfert;
			Conf.ReportOptions.FTP_URL = ServiceEditions.Mail();
			Conf.ReportOptions.EmailAddress = "compta@magasin.test";
			Conf.ReportOptions.Name = "transferts";
			Conf.ReportOptions.RenderCultureCode = "fr-FR";

			Reussi(_Service.LancerCron(typeof(Cron.EditFactureTraCumulee), "EditionsSpec", Conf.ToXml()));

			Assert.True(_Service.Smtp.Wait(1, 10000));
			Assert.True(ServiceEditions.PagesPdf(ServiceEditions.PieceJointe(_Service.Smtp.Messages[0], "transferts.pdf")) >= 1);
		}

		[Fact]
		public void EditBalanceClientsEnvoieLaBalanceEnPdf()
		{
			Donnees.ComptesClients(_Service);
			BalanceClients.BalanceClientsCronArgs Conf = new BalanceClients.BalanceClientsCronArgs();
			Conf.ReportOptions.FTP_URL = ServiceEditions.Mail();
			Conf.ReportOptions.EmailAddress = "compta@magasin.test";
			Conf.ReportOptions.Name = "balance";
			Conf.ReportOptions.RenderCultureCode = "fr-FR";

			Reussi(_Service.LancerCron(typeof(Cron.EditBalanceClients), "EditionsSpec", Conf.ToXml()));

			Assert.True(_Service.Smtp.Wait(1, 10000));
			Assert.True(ServiceEditions.PagesPdf(ServiceEditions.PieceJointe(_Service.Smtp.Messages[0], "balance.pdf")) >= 1);
		}

		/// <summary>
		/// The balance task needs the right "Edition de la balance clients" (A59 in the code): for a
		/// user without it the service runs nothing, mails nothing, and answers the refusal.
		/// </summary>
		[Fact]
		public void EditBalanceClientsRefuseeSansLeDroit()
		{
			Donnees.ComptesClients(_Service);
			// The session is logged in again as user "2", whose environment is built with new
			// Rights(false), so the task runs without the balance right.
			_Service.Session.Login("2", new RepGestionBase.RepEnvironment(_Service.Daemon, -1, 1, "", new JaldaNex.Rights(false), _Service.Daemon.CreateEnvironment().UserParams), _Service.Session.SqlConnection);
			BalanceClients.BalanceClientsCronArgs Conf = new BalanceClients.BalanceClientsCronArgs();
			Conf.ReportOptions.FTP_URL = ServiceEditions.Mail();
			Conf.ReportOptions.EmailAddress = "compta@magasin.test";

			RepMessage Answer = _Service.LancerCron(typeof(Cron.EditBalanceClients), "EditionsSpec", Conf.ToXml());

			// The refusal has the OK code with the refusal code in StrErr, so Reussi cannot be
			// used here.
			Assert.Equal(RepProtocol.OK, Answer.AnswerCode);
			Assert.Contains("0x02000095", Answer.StrErr);
			// A shorter wait is enough here, because the test expects no message at all.
			Assert.False(_Service.Smtp.Wait(1, 1000));
		}
	}
}
