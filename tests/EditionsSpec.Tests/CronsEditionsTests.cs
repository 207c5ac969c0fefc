using System;
using RepClient;
using RepClient.RepMessaging;
using RepGestionBase.Utilitaire.TacheCron;
using Xunit;

namespace EditionsSpec.Tests
{
	/// <summary>
	/// The cron tasks of the "Editions" group (plug-in "EditionsSpec"), run by the service as
	/// LAUNCHCRON runs them: each builds its VReport and mails it as a PDF (CronUtils.SendPDF).
	/// </summary>
	[Collection("serveur")]
	public class CronsEditionsTests : IDisposable
	{
		readonly ServiceEditions _Service = new ServiceEditions();

		public void Dispose()
		{
			_Service.Dispose();
		}

		/// <summary>
		/// One day of till 1 of store 1: a receipt of 2 articles at 15.00 paid 30.00 in cash.
		/// </summary>
		void UneJourneeDeCaisse()
		{
			_Service.Sql("INSERT INTO monnaies (no_monnaies, nom, symbole, code_int) VALUES (1, 'Euro', '€', 'EUR')");
			_Service.Sql("INSERT INTO societe (no_societe, nom) VALUES (1, 'Société test')");
			_Service.Sql("INSERT INTO magasin (no_magasin, code_magasin, no_societe, no_monnaies, nom, ville) VALUES (1, 1, 1, 1, 'Centre', 'Lyon')");
			_Service.Sql("INSERT INTO reglement (no_reglement, no_monnaies, type_reg, libelle, libellecourt, flag) VALUES (1, 1, 'es', 'Espèces', 'ESP', " + (int)RepCommon.ComportementReglement.Espece + ")");
			_Service.Sql("INSERT INTO vendeur (no_vendeur, code_vendeur, nom, prenom, no_magasin) VALUES (1, 7, 'Martin', 'Paul', 1)");
			_Service.Sql("INSERT INTO entvte (no_entvte, no_magasin, caisse, date_vte) VALUES (1, 1, 1, '2024-03-05')");
			_Service.Sql("INSERT INTO ligvte (no_ligvte, no_entvte, no_vendeur, n_debit, vente, flag, libelle) VALUES (1, 1, 1, 1001, 30, 0, '')");
			_Service.Sql("INSERT INTO detvte (no_detvte, no_ligvte, no_vendeur, qt_vte, pv, pvt, remise, code, defectueux) VALUES (1, 1, 1, 2, 15, 30, 0, '3000000000017', false)");
			_Service.Sql("INSERT INTO modreg (no_modreg, no_ligvte, no_reglement, rg, date_reg) VALUES (1, 1, 1, 30, '2024-03-05')");
		}

		[Fact]
		public void EditBrouillardEnvoieLeBrouillardDeCaisseEnPdf()
		{
			UneJourneeDeCaisse();
			CronArgsBrouillard Conf = new CronArgsBrouillard();
			Conf.ReportOptions.FTP_URL = ServiceEditions.Mail();
			Conf.ReportOptions.EmailAddress = "compta@magasin.test";
			Conf.ReportOptions.Name = "brouillard";
			Conf.ReportOptions.RenderCultureCode = "fr-FR";

			RepMessage Answer = _Service.LancerCron(typeof(Cron.EditBrouillard), "EditionsSpec", Conf.ToXml());

			Assert.True(Answer.AnswerCode == RepProtocol.OK && Answer.StrErr == "", Answer.StrErr);
			Assert.True(_Service.Smtp.Wait(1, 10000));
			Assert.Contains("compta@magasin.test", _Service.Smtp.Recipients[0]);
			byte[] Pdf = ServiceEditions.PieceJointe(_Service.Smtp.Messages[0], "brouillard.pdf");
			Assert.True(ServiceEditions.PagesPdf(Pdf) >= 1);
		}
	}
}
