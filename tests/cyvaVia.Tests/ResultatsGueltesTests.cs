using System;
using System.Collections.Generic;
using System.Linq;
using EditionsSpec.Tests;
using NetworkLayer.Tests;
using NetworkLayer.Utilitaires;
using RepClient;
using RepClient.RepMessaging;
using TemplateObjet;
using Xunit;

namespace cyvaVia.Tests
{
	/// <summary>
	/// The commission plans computed on the service: the cron task "Résultats des plans
	/// d'intéressements" run by LAUNCHCRON behind the login (EditionsSpec.Tests' ServiceEditions: a
	/// database of its own, a licence signed in memory, mail to the SMTP stand-in), and ManageGuelte's
	/// gains on the sales rows the test puts in.
	/// </summary>
	public class ResultatsGueltesTests : IDisposable
	{
		readonly ServiceEditions _Service = new ServiceEditions(null);

		public ResultatsGueltesTests()
		{
			// Two stores, a seller in each, one article (average cost 20); in November 2026 seller
			// 11 sells for 400 then 250, seller 12 for 100.
			_Service.Sql("INSERT INTO pays (no_pays, pays, province) VALUES (1, 'France', '')");
			_Service.Sql("INSERT INTO monnaies (no_monnaies, nom, symbole, code_int) VALUES (1, 'Euro', '€', 'EUR')");
			_Service.Sql("INSERT INTO societe (no_societe, nom, no_pays) VALUES (1, 'Société test', 1)");
			_Service.Sql("INSERT INTO magasin (no_magasin, code_magasin, no_societe, no_monnaies, no_pays, nom) VALUES (1, 1, 1, 1, 1, 'Nord'), (2, 2, 1, 1, 1, 'Sud')");
			_Service.Sql("INSERT INTO vendeur (no_vendeur, code_vendeur, nom, prenom, no_magasin) VALUES (11, 1, 'Durand', 'Anne', 1), (12, 2, 'Martin', 'Paul', 2)");
			_Service.Sql("INSERT INTO modele (no_modele, code_modele, libelle) VALUES (301, 'TS01', 'T-shirt')");
			_Service.Sql("INSERT INTO critmod (no_critmod, no_modele, libelle) VALUES (201, 301, 'Blanc')");
			_Service.Sql("INSERT INTO article (no_article, no_critmod, no_magasin, pamp) VALUES (101, 201, 1, 20)");
			_Service.Sql("INSERT INTO entvte (no_entvte, no_magasin, caisse, date_vte) VALUES (1, 1, 1, '2026-11-10'), (2, 1, 1, '2026-11-20'), (3, 2, 1, '2026-11-12'), (4, 1, 1, '2026-10-05')");
			_Service.Sql("INSERT INTO ligvte (no_ligvte, no_entvte, n_debit) VALUES (21, 1, 16385), (22, 2, 16386), (23, 3, 16387), (24, 4, 16388)");
			_Service.Sql("INSERT INTO detvte (no_detvte, no_ligvte, no_vendeur, no_article, qt_vte, pvt, remise) VALUES " +
				"(31, 21, 11, 101, 2, 400, 0), (32, 22, 11, 101, 1, 250, 0), (33, 23, 12, 101, 1, 100, 0), (34, 24, 11, 101, 5, 9000, 0)");
			// November's plan: the revenue of the period; 5 % from 100, 10 % from 500.
			_Service.Sql("INSERT INTO planguelte (no_planguelte, libelle, datedebut, datefin, filtre, typedeclencheur, typegain) VALUES " +
				"(1, 'novembre', '2026-11-01', '2026-11-30', '', " + (int)TypeDeclencheur.CAPeriode + ", " + (int)TypeGain.PourcentCA + ")");
			_Service.Sql("INSERT INTO palierguelte (no_palierguelte, no_planguelte, valeur, gain) VALUES (41, 1, 100, 5), (42, 1, 500, 10)");
		}

		public void Dispose()
		{
			_Service.Dispose();
		}

		static void Reussi(RepMessage Answer)
		{
			Assert.True(Answer.AnswerCode == RepProtocol.OK && Answer.StrErr == "", Answer.StrErr);
		}

		ManageGuelte Plan()
		{
			ManageGuelte Plan = new ManageGuelte(_Service.Session.Environment.UserParams);
			Plan.LoadFromNoPlanGuelte(new ProgressTraitment(), _Service.Daemon.SqlPool, "1");
			return Plan;
		}

		/// <summary>
		/// The cron task computes every plan and mails its report as a PDF (one attachment per
		/// plan, named after it) to the address of its settings.
		/// </summary>
		[Fact]
		public void LaTacheEnvoieLeRapportDuPlanEnPdfParCourrier()
		{
			CronArgsGueltes Conf = new CronArgsGueltes();
			Conf.ReportOptions.FTP_URL = ServiceEditions.Mail();
			Conf.ReportOptions.EmailAddress = "direction@magasin.test";
			Conf.ReportOptions.RenderCultureCode = "fr-FR";

			Reussi(_Service.LancerCron(typeof(CronTaskGueltesResults), "cyvaVia", Conf.ToXml()));

			Assert.True(_Service.Smtp.Wait(1, 10000));
			Assert.Contains("direction@magasin.test", _Service.Smtp.Recipients[0]);
			// The attachment's name, not ASCII, is written as the mail encodes it (RFC 2047).
			string Nom = "=?utf-8?B?" + Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("Rapport intéressements «novembre».pdf")) + "?=";
			Assert.True(ServiceEditions.PagesPdf(ServiceEditions.PieceJointe(_Service.Smtp.Messages[0], Nom)) >= 1);
		}

		/// <summary>
		/// With the store as beneficiary, one page per store, the report goes to the FTP server of
		/// the settings' URL.
		/// </summary>
		[Fact]
		public void LaTacheDeposeLeRapportParMagasinSurLeFtp()
		{
			CronArgsGueltes Conf = new CronArgsGueltes();
			Conf.GueltesOptions.Beneficiaire = BeneficiaireGueltes.Magasin;
			Conf.GueltesOptions.UnePageParEntite = true;
			Conf.ReportOptions.RenderCultureCode = "fr-FR";
			using (FakeFtp Ftp = new FakeFtp())
			{
				Conf.ReportOptions.FTP_URL = VNWURL.FromString("pftp://bob:pw@127.0.0.1:" + Ftp.Port + "/");

				Reussi(_Service.LancerCron(typeof(CronTaskGueltesResults), "cyvaVia", Conf.ToXml()));

				byte[] Pdf = Ftp.Files.Where(f => f.Key.EndsWith(".pdf")).Select(f => f.Value).Single();
				Assert.True(ServiceEditions.PagesPdf(Pdf) >= 2, string.Join(", ", Ftp.Files.Keys));
			}
		}

		/// <summary>
		/// A trigger on the period: each seller's revenue of the plan's dates (the October sale left
		/// out) goes through the tiers once, and the gain is the reached tier's rate of it: 650 reaches
		/// 500, so 10 % = 65; 100 reaches 100, so 5 % = 5.
		/// </summary>
		[Fact]
		public void LeGainSurLaPeriodeSuitLePalierAtteintParLeTotal()
		{
			GuelteResults Resultats = Plan().ComputeResult(new ProgressTraitment(), _Service.Daemon.SqlPool, _Service.Session.Environment.UserParams, "", new ResultsGueltesOptions());

			Assert.Equal(new[] { "11", "12" }, Resultats.GetNoBeneficiaires().OrderBy(s => s).ToArray());
			Assert.Equal(65m, Resultats.GetGain("11").Gain);
			Assert.Equal(5m, Resultats.GetGain("12").Gain);
			Assert.Equal(650m, Resultats.GetBaseGains("11"));
		}

		/// <summary>
		/// A trigger on each sale: every sale goes through the tiers alone and the gains add up: 400
		/// and 250 each reach only 100, so 5 % of each, 20 + 12.50.
		/// </summary>
		[Fact]
		public void LeGainParVenteCumuleLesVentesUneAUne()
		{
			_Service.Sql("UPDATE planguelte SET typedeclencheur = " + (int)TypeDeclencheur.CAVente);

			GuelteResults Resultats = Plan().ComputeResult(new ProgressTraitment(), _Service.Daemon.SqlPool, _Service.Session.Environment.UserParams, "", new ResultsGueltesOptions());

			Assert.Equal(32.5m, Resultats.GetGain("11").Gain);
			Assert.Equal(new[] { 20m, 12.5m }, Resultats.GetDetailGainsFor("11").Select(d => d.Recompense).OrderByDescending(g => g).ToArray());
		}
	}
}
