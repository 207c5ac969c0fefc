using System;
using mellaNia.ExportationEDI;
using mellaNia.TacheCron;
using NetworkLayer.Utilitaires;
using RepClient;
using RepClient.RepMessaging;
using Xunit;

namespace mellaNia.Tests
{
	/// <summary>
	/// The cron task "Exportation EDI" (TacheCronExportEDI), run by the service as LAUNCHCRON runs
	/// it: the stock (EANCOM D96A INVRPT) or the sales (SLSRPT) of the supplier's brands in the
	/// stores of the settings, mailed as the body of a message to the SMTP stand-in.
	/// </summary>
	public class ExportEdiTests : IDisposable
	{
		readonly ServiceImports _Service = new ServiceImports();

		public void Dispose()
		{
			_Service.Dispose();
		}

		/// <summary>
		/// Store 1, supplier 1 and its brand 1; model TS01 in size M, article 1 of store 1 with 5
		/// in stock, sold 12.00; its supplier barcode 3000000000017; today 2 sold in store 1.
		/// </summary>
		void Donnees()
		{
			_Service.Sql("INSERT INTO pays (no_pays, pays, province) VALUES (16384, 'France', '')");
			_Service.Sql("INSERT INTO monnaies (no_monnaies, nom, symbole, code_int) VALUES (16384, 'Euro', 'E', 'EUR')");
			_Service.Sql("INSERT INTO magasin (no_magasin, code_magasin, no_monnaies, nom, ville, no_pays) VALUES (1, 1, 16384, 'Centre', 'Lyon', 16384)");
			_Service.Sql("INSERT INTO fournisseur (no_fournisseur, nom, no_pays, ville) VALUES (1, 'Nord', 16384, 'Lille')");
			_Service.Sql("INSERT INTO marque (no_marque, no_fournisseur, nom) VALUES (1, 1, 'nordique')");
			_Service.Sql("INSERT INTO lienfourmarque (no_fournisseur, no_marque) VALUES (1, 1)");
			_Service.Sql("INSERT INTO libtaille (no_libtaille, libelle, ordre, no_grille_taille) VALUES (1, 'M', 1, 1)");
			_Service.Sql("INSERT INTO modele (no_modele, no_marque, no_grille_taille, code_modele, libelle) VALUES (1, 1, 1, 'ts01', 't-shirt')");
			_Service.Sql("INSERT INTO critmod (no_critmod, no_modele, libelle) VALUES (1, 1, 'blanc')");
			_Service.Sql("INSERT INTO article (no_article, no_critmod, no_magasin, no_libtaille, pa, pamp, std) VALUES (1, 1, 1, 1, 5, 5, 5)");
			_Service.Sql("INSERT INTO prix_tarification (no_prix_tarification, no_tarification, no_article, pv) VALUES (1, 16384, 1, 12)");
			_Service.Sql("INSERT INTO code (no_code, code, type) VALUES (1, '3000000000017', " + (int)RepCommon.TTypeDeCode.Gencod + ")");
			_Service.Sql("INSERT INTO critcode (no_code, no_libtaille, no_critmod) VALUES (1, 1, 1)");
			_Service.Sql("INSERT INTO detvte (no_detvte, no_article, no_critmod, qt_vte, pv, pvt, taxe1, remise, date_vte) VALUES (1, 1, 1, 2, 12, 24, 1.2, 0, CURRENT_DATE)");
		}

		static CronArgsExportEDI Reglages(TypeExportEdit Type)
		{
			CronArgsExportEDI Conf = new CronArgsExportEDI();
			Conf.TypeExportEdit = Type;
			Conf.No_Fournisseur = "1";
			Conf.XJouDebut = 7;
			Conf.IdentificationDeLEmetteur = "3012345000010";
			Conf.IdentificationDuDestinataire = "3098765000019";
			Conf.Magasins.Add(new CronArgsExportEDI.DonneParMagasin { Actif = true, No_Magasin = "1", IdentificationDuMagasin = "3012345000027", CodeInterne_API = "API1", CodeArticle_ZZZ = "ZZZ1", CodeVte_FG = "FG1", Code_X47 = "X471" });
			Conf.Marques.Add(new CronArgsExportEDI.DonneParMarque { Actif = true, No_Marque = "1", IdentificationDuFournisseur = "3098765000019" });
			// Sent by mail, the file as the body of the message (MessageEdi).
			Conf.MessageEdi = true;
			Conf.URL = new VNWURL();
			Conf.URL.Protocol = VNWURL.SCHEMA_EMAIL;
			Conf.EmailAddress = "edi@fournisseur.test";
			Conf.EmailSubject = "Stock";
			return Conf;
		}

		/// <summary>
		/// The stock report lists each article of the brand (barcode, model code, stock) and the
		/// sales report each sale of the period (its barcode and quantity), in the message that
		/// goes to the supplier's address.
		/// </summary>
		[Theory]
		[InlineData(TypeExportEdit.Invrpt_35, "UNH+", "INVRPT:D:96A:UN:EAN004'", "LIN+1++3000000000017:EN'", "PIA+1+ts01:SA'", "QTY+17:5:PCE'", "QTY+153:2:PCE'")]
		[InlineData(TypeExportEdit.Slsrpt, "UNH+", "SLSRPT:D:96A:UN:EAN004'", "LOC+162+3012345000027::9'", "LIN+1++3000000000017:EN'", "PRI+AAB:24.00::RTP'", "QTY+153:2:PCE'")]
		public void LeRapportEdiEstEnvoyeAuFournisseur(TypeExportEdit Type, params string[] Segments)
		{
			Donnees();

			RepMessage Answer = _Service.LancerCron(typeof(TacheCronExportEDI), Reglages(Type).ToXml());

			Assert.Equal(RepProtocol.OK, Answer.AnswerCode);
			Assert.True(_Service.Smtp.Wait(1, 10000), Answer.StrErr + _Service.Sql("SELECT string_agg(message, E'\\n') FROM detlog"));
			Assert.Contains("edi@fournisseur.test", _Service.Smtp.Recipients[0][0]);
			string Message = _Service.Smtp.Messages[0];
			Assert.Contains("UNB+UNOA:3+3012345000010:14+3098765000019:14+", Message);
			foreach (string Segment in Segments)
				Assert.True(Message.Contains(Segment), Message);
		}
	}
}
