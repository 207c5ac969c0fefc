using System;
using System.IO;
using System.Text;
using mellaNia.Tests;
using NetworkLayer.Tests;
using NetworkLayer.Utilitaires;
using RepClient;
using RepClient.RepMessaging;
using Xunit;

namespace evleNex.Tests
{
	/// <summary>
	/// The Ralvemex import tasks (transfers, customers, sales), run by the service through
	/// LAUNCHCRON on a licence carrying the specific "Ralvemex".
	/// </summary>
	public class ImportsTests : IDisposable
	{
		readonly ServiceImports _Service = new ServiceImports("Specifics=Ralvemex");

		public void Dispose()
		{
			_Service.Dispose();
		}

		/// <summary>
		/// Transfer update from the FTP test server: the file dx0001.txt (header EOE of tag T1, line
		/// EOL of 3 units of barcode 3000000000011, trailer F) sets the transferred quantity of the
		/// open transfer line, flags the header as partly done (maj = Partielle) and records the
		/// file in filecontrol; a second run skips it.
		/// </summary>
		[Fact]
		public void LeFichierDeTransfertDuFtpMetAJourLeTransfert()
		{
			_Service.Sql("INSERT INTO modele (no_modele, code_modele, libelle) VALUES (1, 'M01', 'Table')");
			_Service.Sql("INSERT INTO libtaille (no_libtaille, libelle, ordre) VALUES (1, 'TU', 1)");
			_Service.Sql("INSERT INTO critmod (no_critmod, no_modele) VALUES (1, 1)");
			_Service.Sql("INSERT INTO article (no_article, no_critmod, no_magasin, no_libtaille) VALUES (1, 1, 1, 1)");
			_Service.Sql("INSERT INTO code (no_code, code, type) VALUES (1, '3000000000011', 1)");
			_Service.Sql("INSERT INTO critcode (no_code, no_critmod, no_libtaille) VALUES (1, 1, 1)");
			_Service.Sql("INSERT INTO enttra (no_enttra, tag, code_ent, no_collection, maj) VALUES (1, 't1', 10, 1, 0)");
			_Service.Sql("INSERT INTO ligtra (no_ligtra, no_enttra, no_magasind, no_magasinc, no_critmod) VALUES (1, 1, 1, 2, 1)");
			_Service.Sql("INSERT INTO dettra (no_dettra, no_ligtra, no_articled, qt_d, qt_t, qt_a) VALUES (1, 1, 1, 5, 0, 0)");
			StringBuilder Fichier = new StringBuilder();
			Fichier.Append("EOE00001" + "T1".PadRight(20) + "".PadRight(26) + "20240115\r\n");
			Fichier.Append("EOL00001" + "T1".PadRight(20) + "".PadRight(7) + "3000000000011".PadRight(16) + "000000003\r\n");
			Fichier.Append("F000000003\r\n");
			using (FakeFtp Ftp = new FakeFtp())
			{
				Ftp.Files["dx0001.txt"] = Encoding.ASCII.GetBytes(Fichier.ToString());
				Ftp.Files["autre.txt"] = Encoding.ASCII.GetBytes("rien");
				CronArgsRalvemexImport Conf = new CronArgsRalvemexImport();
				Conf.URL = VNWURL.FromString("pftp://bob:pw@127.0.0.1:" + Ftp.Port + "/");

				RepMessage Answer = ExportsTests.Lancer(_Service, typeof(TacheRalvemexImport), Conf.ToXml());

				Assert.True(3 == Convert.ToInt32(_Service.Sql("SELECT qt_t FROM dettra WHERE no_dettra = 1")), Answer.StrErr);
				Assert.Equal(1, Convert.ToInt32(_Service.Sql("SELECT maj FROM enttra WHERE no_enttra = 1")));
				Assert.Equal(1L, _Service.Sql("SELECT count(*) FROM filecontrol"));
				Assert.Equal(0L, _Service.Sql("SELECT count(*) FROM detlog WHERE message LIKE '%autre%'"));

				_Service.Sql("UPDATE dettra SET qt_t = 0");
				_Service.Sql("DELETE FROM crontab");
				Answer = ExportsTests.Lancer(_Service, typeof(TacheRalvemexImport), Conf.ToXml());
				Assert.Equal(0, Convert.ToInt32(_Service.Sql("SELECT qt_t FROM dettra WHERE no_dettra = 1")));
			}
		}

		/// <summary>
		/// Customer import from a folder: Clients.csv in the export's layout makes a new customer
		/// family (member, address, card "99..." of the task's card type with its 70 points),
		/// updates the customer already known by its card code (points 120), and the voucher "98..."
		/// of its line "2" is linked to that customer by the card's code.
		/// </summary>
		[Fact]
		public void LesClientsDuFichierSontImportes()
		{
			_Service.Sql("INSERT INTO pays (no_pays, pays, province) VALUES (16384, 'france', '')");
			_Service.Sql("INSERT INTO typecarte (no_typecarte, libelle) VALUES (5, 'Privilège')");
			_Service.Sql("INSERT INTO adresses (no_adresses, no_membre, adresse1, no_pays) VALUES (1, 1, '1 rue Haute', 16384)");
			_Service.Sql("INSERT INTO familleclient (no_familleclient, no_magasin, no_adresses, date_create) VALUES (1, 1, 1, '2024-01-15')");
			_Service.Sql("INSERT INTO membre (no_membre, no_familleclient, chef, nom, prenom, ident) VALUES (1, 1, true, 'dupont', 'jean', 'jdupont')");
			_Service.Sql("INSERT INTO carte (no_carte, no_membre, no_typecarte, date_emit, n_point, flag) VALUES (1, 1, 5, '2024-01-15', 10, 0)");
			_Service.Sql("INSERT INTO code (no_code, code, type) VALUES (1, '990000000032', 17)");
			_Service.Sql("INSERT INTO codecarte (no_code, no_carte) VALUES (1, 1)");
			CronArgsRalvemexImportClient Conf = new CronArgsRalvemexImportClient();
			Conf.URL = ExportsTests.Dossier(_Service, "clients");
			Conf.No_Magasin = "1";
			Conf.No_Type_Carte = "5";
			File.WriteAllText(Path.Combine(Conf.URL.Path, "Clients.csv"),
				"\"1\";\"mdurand\";\"durand\";\"marie\";\"0605060708\";\"\";\"2\";\"\";\"3\";\"4\";\"1985\";\"2024-01-15\";\"5 place Neuve\";\"\";\"\";\"69003\";\"Lyon\";\"\";\"\";\"France\";\"\";\"990000000025\";\"2024-01-15\";\"1800-01-01\";\"70\";\"marie@exemple.fr\";\"secret\";\r\n" +
				"\"1\";\"jdupont\";\"dupont\";\"jean\";\"\";\"\";\"1\";\"\";\"0\";\"0\";\"0\";\"2024-01-15\";\"1 rue Haute\";\"\";\"\";\"69001\";\"Lyon\";\"\";\"\";\"France\";\"\";\"990000000032\";\"2024-01-15\";\"1800-01-01\";\"120\";\"jean@exemple.fr\";\"0000\";\r\n" +
				"\"2\";\"2024-02-01\";\"\";\"50\";\"0\";\"Carte privilège\";\"2024-03-01\";\"0\";\"980000000013\";\"990000000032\";\r\n");

			RepMessage Answer = ExportsTests.Lancer(_Service, typeof(TacheRalvemexImportClient), Conf.ToXml());

			Assert.True(1L == Convert.ToInt64(_Service.Sql("SELECT count(*) FROM membre WHERE nom = 'durand' AND ident = 'mdurand' AND mail = 'marie@exemple.fr'")), Answer.StrErr);
			Assert.Equal("5 place Neuve", _Service.Sql("SELECT a.adresse1 FROM membre m JOIN familleclient f USING (no_familleclient) JOIN adresses a ON a.no_adresses = f.no_adresses WHERE m.nom = 'durand'"));
			Assert.Equal("5 70", _Service.Sql("SELECT c.no_typecarte || ' ' || c.n_point FROM membre m JOIN carte c USING (no_membre) JOIN codecarte USING (no_carte) JOIN code co USING (no_code) WHERE m.nom = 'durand' AND co.code = '990000000025'"));
			Assert.Equal("120 jean@exemple.fr", _Service.Sql("SELECT c.n_point || ' ' || m.mail FROM membre m JOIN carte c USING (no_membre) WHERE m.no_membre = 1"));
			Assert.Equal(1L, _Service.Sql("SELECT count(*) FROM membre WHERE nom = 'dupont'"));
			Assert.True(50m.Equals(_Service.Sql("SELECT b.montant FROM bon b JOIN code c USING (no_code) WHERE c.code = '980000000013' AND b.no_membre = 1")), Answer.StrErr);
		}

		/// <summary>
		/// Sales import from the FTP test server: Ventes0007.csv in the sales export's layout (ticket
		/// 12 of till 2 with a loyalty card "99..." unknown here, one item of department RFS1 at 24,
		/// paid 24 in cash) makes the day's sale header of store 7, the ticket with its item and
		/// payment, and the new customer of the card.
		/// </summary>
		[Fact]
		public void LesVentesDuFtpSontImportees()
		{
			_Service.Sql("INSERT INTO magasin (no_magasin, code_magasin, nom, no_pays) VALUES (1, 7, 'Nord', 16384)");
			_Service.Sql("INSERT INTO groupe_taxe (no_groupe_taxe, libelle) VALUES (1, 'tva')");
			_Service.Sql("INSERT INTO taxe (no_taxe, no_groupe_taxe, no_pays, libelle, ordre) VALUES (1, 1, 16384, 'tva', 1)");
			_Service.Sql("INSERT INTO tauxtaxe (no_tauxtaxe, no_taxe, date, taux) VALUES (1, 1, '2000-01-01', 0.2)");
			_Service.Sql("INSERT INTO sous_famille (no_sous_famille, code_rfs, libelle, no_groupe_taxe) VALUES (1, 'RFS1', 'tables', 1)");
			_Service.Sql("INSERT INTO reglement (no_reglement, no_monnaies, type_reg, libelle, libellecourt, flag) VALUES (1, 16384, 'esp', 'Especes', 'ESP', " + (int)RepCommon.ComportementReglement.Espece + ")");
			_Service.Sql("INSERT INTO typecarte (no_typecarte, libelle) VALUES (5, 'Privilège')");
			string Fichier =
				"\"1\";\"1\";\"2\";\"2024-03-15\";\"12\";\"Durand\";\"Marie\";\"990000000025\";\"0\";\"0.0\";\"0.0\";\"0.0\";\"0\";\"False\";\"2025-03-15\";\"1\";\r\n" +
				"\"2\";\"1\";\"2\";\"2024-03-15\";\"12\";\"\";\"RFS1\";\"\";\"1\";\"24\";\"24\";\"10\";\"0\";\"False\";\"\";\"1\";\r\n" +
				"\"3\";\"1\";\"2\";\"2024-03-15\";\"12\";\"\";\"ESP\";\"\";\"0\";\"24\";\"24\";\"0.0\";\"0\";\"False\";\"\";\"1\";\r\n";
			using (FakeFtp Ftp = new FakeFtp())
			{
				Ftp.Files["Ventes0007.csv"] = Encoding.UTF8.GetBytes(Fichier);
				CronArgsRalvemexImportVente Conf = new CronArgsRalvemexImportVente();
				Conf.URL = VNWURL.FromString("pftp://bob:pw@127.0.0.1:" + Ftp.Port + "/");
				Conf.No_Type_Carte = "5";
				Conf.No_Vendeur = "%nil%";

				RepMessage Answer = ExportsTests.Lancer(_Service, typeof(TacheRalvemexImportVente), Conf.ToXml());

				Assert.True("1 2 2024-03-15" == Convert.ToString(_Service.Sql("SELECT no_magasin || ' ' || caisse || ' ' || date_vte::date FROM entvte")), Answer.StrErr);
				Assert.Equal("12", Convert.ToString(_Service.Sql("SELECT n_debit FROM ligvte")));
				Assert.Equal("1 24.00 1", _Service.Sql("SELECT qt_vte || ' ' || pvt::numeric(10,2) || ' ' || no_sous_famille FROM detvte"));
				Assert.Equal("24.00 1", _Service.Sql("SELECT rg::numeric(10,2) || ' ' || no_reglement FROM modreg"));
				Assert.Equal("durand 5", _Service.Sql("SELECT m.nom || ' ' || c.no_typecarte FROM ligvte l JOIN carte c USING (no_carte) JOIN membre m USING (no_membre)"));
			}
		}
	}
}
