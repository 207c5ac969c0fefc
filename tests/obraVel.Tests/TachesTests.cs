using System;
using System.IO;
using System.Linq;
using System.Text;
using CronDesigner;
using CronDesigner.Tests;
using ICSharpCode.SharpZipLib.Zip;
using LanveTo;
using LienSGBDM;
using mellaNia.Tests;
using NetworkLayer.Comm;
using NetworkLayer.Tests;
using NetworkLayer.Utilitaires;
using PlugIns;
using RepClient;
using RepClient.RepMessaging;
using RepDaemon.Queries;
using Xunit;

namespace obraVel.Tests
{
	/// <summary>
	/// The cron tasks of the partner Pririfen, run by the service as a stored task is launched
	/// (LAUNCHCRON no_crontab), on a licence carrying the specific "Pririfen"; store 1 is mapped
	/// to the partner's code "00001".
	/// </summary>
	public class TachesTests : IDisposable
	{
		readonly ServiceImports _Service = new ServiceImports("Specifics=Pririfen");

		public void Dispose()
		{
			_Service.Dispose();
		}

		/// <summary>The task stored as crontab 7 with its settings, launched by the logged-in profile.</summary>
		RepMessage Lancer(Type Tache, string Configuration)
		{
			_Service.Sql("INSERT INTO crontab (no_crontab, no_profil, libelle, operation, args, options) VALUES (7, '1', 'Pririfen', 'piu-Pririfen|" + Tache.FullName + "', '" + Configuration.Replace("'", "''") + "', 0)");
			VNWPacket Answer = new LaunchCronQuery().ExecuteQuery(null, VNWPacket.BuildQuery("LAUNCHCRON", "7"), new object[] { _Service.Session });
			RepMessage Message = new RepMessage((RepProtocol)Convert.ToInt32(Answer.Query), Answer.Data);
			Assert.True(RepProtocol.OK == Message.AnswerCode, Message.StrErr);
			return Message;
		}

		VNWURL Dossier(string Nom)
		{
			VNWURL Url = new VNWURL();
			Url.Protocol = "file";
			Url.Path = Path.Combine(_Service.Dossier, Nom);
			Directory.CreateDirectory(Url.Path);
			return Url;
		}

		static CronArgsPririfen.MapMagasin Magasin1()
		{
			return new CronArgsPririfen.MapMagasin { No_Magasin = "1", Mapping = "00001" };
		}

		static byte[] Zip(string Nom, string Texte)
		{
			MemoryStream Flux = new MemoryStream();
			using (ZipOutputStream Zip = new ZipOutputStream(Flux))
			{
				Zip.PutNextEntry(new ZipEntry(Nom));
				byte[] Octets = Encoding.UTF8.GetBytes(Texte);
				Zip.Write(Octets, 0, Octets.Length);
				Zip.CloseEntry();
			}
			return Flux.ToArray();
		}

		/// <summary>
		/// "Pririfen exportation" of the sales: a ticket of store 1 (till 2, salesperson 7, two
		/// items at 12.50 paid 25 in cash) is written as the partner's fixed-width lines (item line,
		/// payment line) to VTEFID00001&lt;date&gt;.Txt, zipped into the delivery folder.
		/// </summary>
		[Fact]
		public void LesVentesSontExporteesParMagasin()
		{
			DateTime Jour = DateTime.Today;
			_Service.Sql("INSERT INTO magasin (no_magasin, code_magasin, nom) VALUES (1, 1, 'Lyon')");
			_Service.Sql("INSERT INTO vendeur (no_vendeur, code_vendeur, nom) VALUES (1, 7, 'Martin')");
			_Service.Sql("INSERT INTO reglement (no_reglement, type_reg, libelle, libellecourt) VALUES (1, 'ES', 'Espèces', 'ESP')");
			_Service.Sql("INSERT INTO code (no_code, code, type) VALUES (1, '3251110000012', 1)");
			_Service.Sql("INSERT INTO critcode (no_code, no_libtaille, no_critmod) VALUES (1, 1, 1)");
			_Service.Sql("INSERT INTO critmod (no_critmod) VALUES (1)");
			_Service.Sql("INSERT INTO libtaille (no_libtaille, libelle) VALUES (1, 'M')");
			_Service.Sql("INSERT INTO article (no_article, no_critmod, no_libtaille, no_magasin) VALUES (1, 1, 1, 1)");
			_Service.Sql("INSERT INTO entvte (no_entvte, no_magasin, caisse, date_vte) VALUES (1, 1, 2, '" + Jour.ToString("yyyy-MM-dd") + "')");
			_Service.Sql("INSERT INTO ligvte (no_ligvte, no_entvte, no_vendeur, n_debit) VALUES (1, 1, 1, 16385)");
			_Service.Sql("INSERT INTO detvte (no_detvte, no_ligvte, no_article, qt_vte, pv, pvt, heure) VALUES (1, 1, 1, 2, 12.50, 25, '" + Jour.ToString("yyyy-MM-dd") + " 10:30:00')");
			_Service.Sql("INSERT INTO modreg (no_modreg, no_ligvte, no_reglement, rg) VALUES (1, 1, 1, 25)");
			CronArgsPririfen Conf = new CronArgsPririfen();
			Conf.ExportVente = true;
			Conf.No_Fournisseur = "1";
			Conf.ListeMagasin.Add("1");
			Conf.MappingMagasin.Add(Magasin1());
			Conf.URL = Dossier("export");

			RepMessage Answer = Lancer(typeof(TachePririfen), Conf.ToXml());

			string[] Fichiers = Directory.GetFiles(Conf.URL.Path, "VTEFID00001*.zip");
			Assert.True(Fichiers.Length == 1, Answer.StrErr + _Service.Sql("SELECT string_agg(message, E'\\n' ORDER BY no_detlog) FROM detlog"));
			string Fichier = Fichiers[0];
			string[] Lignes;
			using (ZipFile Archive = new ZipFile(Fichier))
			{
				ZipEntry Entree = Assert.Single(Archive.Cast<ZipEntry>());
				Assert.Equal(string.Format("VTEFID00001{0:yyyyMMdd}.Txt", DateTime.Now), Entree.Name);
				using (StreamReader Lecteur = new StreamReader(Archive.GetInputStream(Entree)))
					Lignes = Lecteur.ReadToEnd().Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
			}
			string Entete = "Z 012 0000  " + Jour.ToString("MMdd") + "1030" + "07" + "0000000000000";
			Assert.Equal(new[]
			{
				Entete + "3251110000012" + "00002" + "00001250" + new string(' ', 15) + new string(' ', 5) + "0001000001Z",
				Entete + "ESPECE".PadRight(13) + "00000" + "00002500" + "0000000000000" + " 1" + new string(' ', 5) + "0001000001Z"
			}, Lignes);
		}

		/// <summary>
		/// The partner's store code must have 5 characters (its last two go into each ticket line):
		/// a shorter one stops the sales export with the code's message, and nothing is delivered.
		/// </summary>
		[Fact]
		public void UnMappageIncorrectArreteLExportation()
		{
			_Service.Sql("INSERT INTO magasin (no_magasin, code_magasin, nom) VALUES (1, 1, 'Lyon')");
			CronArgsPririfen Conf = new CronArgsPririfen();
			Conf.ExportVente = true;
			Conf.No_Fournisseur = "1";
			Conf.ListeMagasin.Add("1");
			Conf.MappingMagasin.Add(new CronArgsPririfen.MapMagasin { No_Magasin = "1", Mapping = "001" });
			Conf.URL = Dossier("export");

			_Service.Sql("INSERT INTO crontab (no_crontab, no_profil, libelle, operation, args, options) VALUES (7, '1', 'Pririfen', 'piu-Pririfen|" + typeof(TachePririfen).FullName + "', '" + Conf.ToXml().Replace("'", "''") + "', 0)");
			VNWPacket Answer = new LaunchCronQuery().ExecuteQuery(null, VNWPacket.BuildQuery("LAUNCHCRON", "7"), new object[] { _Service.Session });
			RepMessage Message = new RepMessage((RepProtocol)Convert.ToInt32(Answer.Query), Answer.Data);

			Assert.Contains("Le mappage des magasins est incorrecte", Message.StrErr + _Service.Sql("SELECT string_agg(message, E'\\n' ORDER BY no_detlog) FROM detlog"));
			Assert.Empty(Directory.GetFiles(Conf.URL.Path));
		}

		/// <summary>
		/// "Pririfen importation client": the zipped customer file of store 1's partner code on the
		/// FTP server (client00001.zip, a header line then one customer a line) makes a new customer
		/// family with its member, address and card (code without its leading zeros, points); the
		/// file of another code is left.
		/// </summary>
		[Fact]
		public void LesClientsDuPartenaireSontImportesDuFtp()
		{
			_Service.Sql("INSERT INTO magasin (no_magasin, code_magasin, nom) VALUES (1, 1, 'Lyon')");
			using (FakeFtp Ftp = new FakeFtp())
			{
				string Entete = "magasin;carte;civilite;nom;prenom;naissance;adresse1;adresse2;cp;ville;tel;mail;info;points\r\n";
				Ftp.Files["client00001.zip"] = Zip("client00001.txt", Entete + "00001;0009999000001;Mme;Durand;Marie;03/03/1985;5 place Neuve;;69003;Lyon;;;;120\r\n");
				Ftp.Files["client00002.zip"] = Zip("client00002.txt", Entete + "00002;0009999000002;M.;Autre;Paul;01/01/1970;1 rue;;75001;Paris;;;;5\r\n");
				CronArgsPririfenClient Conf = new CronArgsPririfenClient();
				Conf.URL = VNWURL.FromString("pftp://bob:pw@127.0.0.1:" + Ftp.Port + "/");
				Conf.MappingMagasin.Add(Magasin1());

				RepMessage Answer = Lancer(typeof(TachePririfenClient), Conf.ToXml());

				string Etat = Answer.StrErr + _Service.Sql("SELECT string_agg(concat_ws('|', no_membre, nom, prenom, ident, sexe, jj1, mm1, aa1), E'\\n') FROM membre");
				Assert.True(1L == Convert.ToInt64(_Service.Sql("SELECT count(*) FROM membre")), Etat);
				Assert.Equal("durand|marie|mme|2|3|3|1985", _Service.Sql("SELECT concat_ws('|', lower(nom), lower(prenom), ident, sexe, jj1, mm1, aa1) FROM membre"));
				Assert.Equal("5 place Neuve|69003|1", _Service.Sql("SELECT concat_ws('|', a.adresse1, a.code_postal, f.no_magasin) FROM familleclient f JOIN adresses a ON a.no_adresses = f.no_adresses"));
				Assert.Equal("9999000001|120", _Service.Sql("SELECT concat_ws('|', c.code, ca.n_point) FROM carte ca JOIN codecarte USING (no_carte) JOIN code c USING (no_code)"));
			}
		}

		/// <summary>
		/// With two stores mapped, the customer file of the second one (in a source folder) puts
		/// its customer in that store, and points written with a decimal part are read.
		/// </summary>
		[Fact]
		public void LesClientsDuSecondMagasinYSontImportes()
		{
			_Service.Sql("INSERT INTO magasin (no_magasin, code_magasin, nom) VALUES (1, 1, 'Lyon'), (2, 2, 'Paris')");
			CronArgsPririfenClient Conf = new CronArgsPririfenClient();
			Conf.URL = Dossier("clients");
			File.WriteAllText(Path.Combine(Conf.URL.Path, "client00002.txt"), "magasin;carte;civilite;nom;prenom;naissance;adresse1;adresse2;cp;ville;tel;mail;info;points\r\n00002;0009999000002;M.;Autre;Paul;01/01/1970;1 rue;;75001;Paris;;;;12,5\r\n");
			Conf.MappingMagasin.Add(Magasin1());
			Conf.MappingMagasin.Add(new CronArgsPririfen.MapMagasin { No_Magasin = "2", Mapping = "00002" });

			RepMessage Answer = Lancer(typeof(TachePririfenClient), Conf.ToXml());

			Assert.True("2|12" == Convert.ToString(_Service.Sql("SELECT concat_ws('|', f.no_magasin, ca.n_point) FROM familleclient f JOIN membre m USING (no_familleclient) JOIN carte ca USING (no_membre)")), Answer.StrErr);
		}
	}

	/// <summary>
	/// "Importation Vente JL": a sales file of the partner (mvtstyleco*, one sold line a row:
	/// store code, ticket, day, EAN-13, quantity sold as negative, unit price, discount) in the
	/// source folder makes the till day of store 1, the ticket with its line (item found by its
	/// barcode) and one payment of the ticket's total; the file is archived as a zip.
	/// </summary>
	public class VentesJLTests : IDisposable
	{
		readonly ServiceImports _Service = new ServiceImports("Specifics=Pririfen");

		public void Dispose()
		{
			_Service.Dispose();
		}

		[Fact]
		public void LesVentesDuFichierSontImporteesEtArchivees()
		{
			_Service.Sql("INSERT INTO magasin (no_magasin, code_magasin, nom, no_pays) VALUES (1, 1, 'Lyon', 16384)");
			_Service.Sql("INSERT INTO groupe_taxe (no_groupe_taxe, libelle) VALUES (1, 'tva')");
			_Service.Sql("INSERT INTO taxe (no_taxe, no_groupe_taxe, no_pays, libelle, ordre) VALUES (1, 1, 16384, 'tva', 1)");
			_Service.Sql("INSERT INTO tauxtaxe (no_tauxtaxe, no_taxe, date, taux) VALUES (1, 1, '2000-01-01', 0.2)");
			_Service.Sql("INSERT INTO sous_famille (no_sous_famille, no_groupe_taxe, libelle) VALUES (1, 1, 'divers')");
			_Service.Sql("INSERT INTO modele (no_modele, no_sous_famille, no_groupe_taxe, code_modele, libelle) VALUES (1, 1, 1, 'ts01', 't-shirt')");
			_Service.Sql("INSERT INTO critmod (no_critmod, no_modele, libelle) VALUES (1, 1, 'blanc')");
			_Service.Sql("INSERT INTO libtaille (no_libtaille, libelle) VALUES (1, 'M')");
			_Service.Sql("INSERT INTO article (no_article, no_critmod, no_magasin, no_libtaille, pamp, std) VALUES (1, 1, 1, 1, 5, 4)");
			_Service.Sql("INSERT INTO code (no_code, code, type) VALUES (1, '3000000000017', 1)");
			_Service.Sql("INSERT INTO critcode (no_code, no_libtaille, no_critmod) VALUES (1, 1, 1)");
			_Service.Sql("INSERT INTO reglement (no_reglement, no_monnaies, type_reg, libelle, libellecourt) VALUES (1, 16384, 'rg', 'Pririfen', 'PRI')");
			_Service.Sql("INSERT INTO vendeur (no_vendeur, code_vendeur, nom, no_magasin) VALUES (1, 7, 'martin', 1)");
			string Source = Path.Combine(_Service.Dossier, "ventes");
			Directory.CreateDirectory(Source);
			File.WriteAllText(Path.Combine(Source, "mvtstyleco0315.txt"), "1;00001;x;VTE;0042;20240315;x;3000000000017;-2;12.00;.00\r\n");
			CronArgsVte Conf = new CronArgsVte();
			Conf.URL.Protocol = "file";
			Conf.URL.Path = Source;
			Conf.MappingMagasin.Add(new CronArgsPririfen.MapMagasin { No_Magasin = "1", Mapping = "00001" });
			Conf.No_Vendeur = "1";
			Conf.No_Sous_Famille = "1";
			Conf.Archive = true;
			Conf.CheminArchive = Path.Combine(_Service.Dossier, "archives");

			_Service.Sql("INSERT INTO crontab (no_crontab, no_profil, libelle, operation, args, options) VALUES (7, '1', 'Pririfen', 'piu-Pririfen|" + typeof(TacheVte).FullName + "', '" + Conf.ToXml().Replace("'", "''") + "', 0)");
			VNWPacket Answer = new LaunchCronQuery().ExecuteQuery(null, VNWPacket.BuildQuery("LAUNCHCRON", "7"), new object[] { _Service.Session });
			RepMessage Message = new RepMessage((RepProtocol)Convert.ToInt32(Answer.Query), Answer.Data);

			Assert.True("1 0 2024-03-15" == Convert.ToString(_Service.Sql("SELECT no_magasin || ' ' || caisse || ' ' || date_vte::date FROM entvte")), Message.StrErr + _Service.Sql("SELECT string_agg(message, E'\\n' ORDER BY no_detlog) FROM detlog"));
			Assert.Equal("1 2 24.00 1 3000000000017", _Service.Sql("SELECT (l.n_debit >> 14) || ' ' || d.qt_vte || ' ' || d.pvt || ' ' || d.no_article || ' ' || d.code FROM detvte AS d JOIN ligvte AS l ON (l.no_ligvte = d.no_ligvte)"));
			Assert.Equal("1 24.00", _Service.Sql("SELECT m.no_reglement || ' ' || m.rg FROM modreg AS m"));
			string Archive = Assert.Single(Directory.GetFiles(Conf.CheminArchive, "Archive-*.zip"));
			using (ZipFile Zip = new ZipFile(Archive))
				Assert.Equal("mvtstyleco0315.txt", Assert.Single(Zip.Cast<ZipEntry>()).Name);
		}
	}

	/// <summary>
	/// The plug-in in the client: found by the scan of its folder, its three tasks stand in the
	/// list of a new task record (007 CronTabRecord) behind the login when the licence carries the
	/// specific "Pririfen", and are missing from it without.
	/// </summary>
	public class ClientTests : IDisposable
	{
		readonly PosteDeTest _Poste = new PosteDeTest();

		public void Dispose()
		{
			_Poste.Dispose();
		}

		string[] Offertes()
		{
			using (CronTabRecord Fiche = new CronTabRecord())
			{
				Categoriseur Liste = PosteDeTest.Trouver<Categoriseur>(Fiche, "bListTasks");
				return PluginManager.DefaultManager.CronTasks.Where(t => t.CallEntry.Assembly == typeof(PlugInfos).Assembly && Liste.SelectedEntry(t.GetUniqueIdentifier())).Select(t => t.Name).OrderBy(n => n).ToArray();
			}
		}

		[Fact]
		public void LesTachesSontOffertesAvecLeSpecifiquePririfen()
		{
			Assert.Empty(Offertes());

			SGBDM.Replicateur.CurrentLicence = JaldaNex.JaldaNex.CreateLicenceFromString(JaldaNex.Tests.TestKeys.Licence("T-1", 2, "Specifics", "Pririfen"));

			Assert.Equal(new[] { "Importation Vente JL", "Pririfen exportation", "Pririfen importation client" }, Offertes());
		}
	}
}
