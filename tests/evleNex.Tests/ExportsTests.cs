using System;
using System.IO;
using System.Linq;
using mellaNia.Tests;
using NetworkLayer.Comm;
using NetworkLayer.Utilitaires;
using RepClient;
using RepClient.RepMessaging;
using RepDaemon.Queries;
using Xunit;

namespace evleNex.Tests
{
	/// <summary>
	/// The Ralvemex cron tasks, run by the service as a stored task is launched (LAUNCHCRON
	/// no_crontab), on a licence carrying the specific "Ralvemex".
	/// </summary>
	public class ExportsTests : IDisposable
	{
		readonly ServiceImports _Service = new ServiceImports("Specifics=Ralvemex");

		public void Dispose()
		{
			_Service.Dispose();
		}

		/// <summary>The task stored as crontab 7 with its settings, launched by the logged-in profile.</summary>
		internal static RepMessage Lancer(ServiceImports Service, Type Tache, string Configuration)
		{
			Service.Sql("INSERT INTO crontab (no_crontab, no_profil, libelle, operation, args, options) VALUES (7, '1', 'Ralvemex', 'piu-Ralvemex|" + Tache.FullName + "', '" + Configuration.Replace("'", "''") + "', 0)");
			VNWPacket Answer = new LaunchCronQuery().ExecuteQuery(null, VNWPacket.BuildQuery("LAUNCHCRON", "7"), new object[] { Service.Session });
			RepMessage Message = new RepMessage((RepProtocol)Convert.ToInt32(Answer.Query), Answer.Data);
			Assert.Equal(RepProtocol.OK, Message.AnswerCode);
			return Message;
		}

		internal static VNWURL Dossier(ServiceImports Service, string Nom)
		{
			VNWURL Url = new VNWURL();
			Url.Protocol = "file";
			Url.Path = Path.Combine(Service.Dossier, Nom);
			Directory.CreateDirectory(Url.Path);
			return Url;
		}

		/// <summary>
		/// SED export of store 1 to a folder: the items file DA000001.Txt (header D, the item line
		/// RAE with company code, barcode "88...", dimensions from the 4th category "30x20x10", its
		/// barcode line RAB, trailer F with the line count; the file counter is saved) and the
		/// transfers file DO000001.Txt.
		/// </summary>
		[Fact]
		public void LesArticlesSontExportesAuFormatSED()
		{
			_Service.Sql("INSERT INTO niveau2 (no_niveau2, libelle) VALUES (1, 'Rouge')");
			_Service.Sql("INSERT INTO categorie3 (no_categorie3, libelle) VALUES (1, '2 kg')");
			_Service.Sql("INSERT INTO categorie4 (no_categorie4, libelle) VALUES (1, '30x20x10')");
			_Service.Sql("INSERT INTO modele (no_modele, code_modele, libelle, no_categorie3, no_categorie4) VALUES (1, 'M01', 'Table basse', 1, 1)");
			_Service.Sql("INSERT INTO libtaille (no_libtaille, libelle) VALUES (1, 'TU')");
			_Service.Sql("INSERT INTO critmod (no_critmod, no_modele, no_niveau2) VALUES (1, 1, 1)");
			_Service.Sql("INSERT INTO article (no_article, no_critmod, no_magasin, no_libtaille) VALUES (1, 1, 1, 1), (2, 1, 2, 1)");
			_Service.Sql("INSERT INTO code (no_code, code, type) VALUES (1, '8800000000017', 1), (2, '3000000000011', 1)");
			_Service.Sql("INSERT INTO critcode (no_code, no_critmod, no_libtaille) VALUES (1, 1, 1), (2, 1, 1)");
			// A transfer of store 1 to store 2 (Lyon), never exported (no tag).
			_Service.Sql("INSERT INTO pays (no_pays, pays, codeiso) VALUES (16384, 'france', 'fr-FR')");
			_Service.Sql("INSERT INTO societe (no_societe, nom) VALUES (1, 'Ralvemex SA')");
			_Service.Sql("INSERT INTO magasin (no_magasin, code_magasin, nom, no_societe, no_pays, adresse1, code_postal, ville, tel1, mail1) VALUES (2, 2, 'Lyon', 1, 16384, '1 quai Sud', '69002', 'Lyon', '', '')");
			_Service.Sql("INSERT INTO enttra (no_enttra, tag, libelle, date_ent, maj) VALUES (1, '', 'Reassort', now(), 0)");
			_Service.Sql("INSERT INTO ligtra (no_ligtra, no_enttra, code_ligne, date_tra, no_magasind, no_magasinc) VALUES (1, 1, 16384, now(), 1, 2)");
			_Service.Sql("INSERT INTO dettra (no_dettra, no_ligtra, no_articled, no_articlec, qt_d, qt_a) VALUES (1, 1, 1, 2, 4, 0)");
			CronArgsRalvemex Conf = new CronArgsRalvemex();
			Conf.ExportArticle = true;
			Conf.ExportTranfert = true;
			Conf.No_Magasin = "1";
			Conf.CodeSociete = "RAL";
			Conf.URL = Dossier(_Service, "sed");

			RepMessage Answer = Lancer(_Service, typeof(TacheRalvemex), Conf.ToXml());

			string Fichier = Path.Combine(Conf.URL.Path, "DA000001.Txt");
			Assert.True(File.Exists(Fichier), Answer.StrErr + string.Join(",", Directory.GetFiles(Conf.URL.Path)));
			string[] Lignes = File.ReadAllLines(Fichier);
			Assert.Equal(4, Lignes.Length);
			Assert.StartsWith("DDA000001", Lignes[0]);
			Assert.StartsWith("RAEMRAL  8800000000017   M01 Rouge TU", Lignes[1]);
			Assert.Contains("000000030000000020000000010000000000000000002", Lignes[1]);
			Assert.StartsWith("RABMRAL  8800000000017   8800000000017", Lignes[2]);
			Assert.StartsWith("F000000004", Lignes[3]);
			Assert.Equal("1", _Service.Sql("SELECT params_value FROM params_base WHERE params_key = 'ralvemexcptarticle'"));
			// The transfer file DO000001.Txt: its header OPE (to store 2, Lyon, FR), the line OPL of
			// 4 units of the barcode; the transfer gets the tag the partner answers with (t1).
			string[] Transferts = File.ReadAllLines(Path.Combine(Conf.URL.Path, "DO000001.Txt"));
			Assert.StartsWith("DDO000001", Transferts[0]);
			Assert.StartsWith("OPE" + "RAL".PadRight(5) + "T1".PadRight(20) + "".PadRight(13) + "2".PadRight(13) + "Ralvemex SA".PadRight(35) + "1 quai Sud", Transferts[1]);
			Assert.StartsWith("OPC" + "RAL".PadRight(5) + "T1".PadRight(20) + "LIV" + "Reassort", Transferts[2]);
			Assert.StartsWith("OPL" + "RAL".PadRight(5) + "T1".PadRight(20) + "0000001" + "8800000000017".PadRight(16) + "".PadLeft(15) + "000000004" + "T1", Transferts[3]);
			Assert.Equal("t1", _Service.Sql("SELECT tag FROM enttra WHERE no_enttra = 1"));
		}

		/// <summary>
		/// SED export of the customer orders of web site 1: an order of 2 items by a member who
		/// has no loyalty card goes out with a blank card field (header OPE), its line OPL follows;
		/// so too when the delivery country has no ISO code (empty, the column's default).
		/// </summary>
		[Theory]
		[InlineData("fr-FR")]
		[InlineData("")]
		public void UneCommandeClientSansCarteEstExportee(string CodeIso)
		{
			_Service.Sql("INSERT INTO libtaille (no_libtaille, libelle) VALUES (1, 'TU')");
			_Service.Sql("INSERT INTO niveau2 (no_niveau2, libelle) VALUES (1, 'Rouge')");
			_Service.Sql("INSERT INTO modele (no_modele, code_modele) VALUES (1, 'M01')");
			_Service.Sql("INSERT INTO critmod (no_critmod, no_modele, no_niveau2) VALUES (1, 1, 1)");
			_Service.Sql("INSERT INTO article (no_article, no_critmod, no_libtaille) VALUES (1, 1, 1)");
			_Service.Sql("INSERT INTO code (no_code, code, type) VALUES (1, '8800000000017', 1)");
			_Service.Sql("INSERT INTO critcode (no_code, no_critmod, no_libtaille) VALUES (1, 1, 1)");
			_Service.Sql("INSERT INTO pays (no_pays, pays, codeiso) VALUES (1, 'france', '" + CodeIso + "')");
			_Service.Sql("INSERT INTO adresses (no_adresses, adresse1, adresse2, adresse3, code_postal, ville, no_pays, tel1) VALUES (1, '1 rue Haute', '', '', '69001', 'Lyon', 1, '0400000000')");
			_Service.Sql("INSERT INTO familleclient (no_familleclient, no_adresses) VALUES (1, 1)");
			_Service.Sql("INSERT INTO membre (no_membre, no_familleclient, nom, prenom, mail) VALUES (1, 1, 'dupont', 'jean', 'j@d.fr')");
			_Service.Sql("INSERT INTO si_entcdecli (no_si_entcdecli, no_si_site, no_adresses, no_membre, date_cde, etat, no_si_transporteur) VALUES (1, 1, 1, 1, now(), 0, 1)");
			_Service.Sql("INSERT INTO si_ligcdecli (no_si_ligcdecli, no_si_entcdecli, codeligne) VALUES (1, 1, 16384)");
			_Service.Sql("INSERT INTO si_detcdecli (no_si_detcdecli, no_si_ligcdecli, no_article, qte_cde) VALUES (1, 1, 1, 2)");
			CronArgsRalvemex Conf = new CronArgsRalvemex();
			Conf.ExportCdeClient = true;
			Conf.No_Si_Site = "1";
			Conf.CodeSociete = "RAL";
			Conf.URL = Dossier(_Service, "sed");

			RepMessage Answer = Lancer(_Service, typeof(TacheRalvemex), Conf.ToXml());

			string Fichier = Path.Combine(Conf.URL.Path, "DO000001.Txt");
			Assert.True(File.Exists(Fichier), Answer.StrErr);
			string[] Lignes = File.ReadAllLines(Fichier);
			Assert.StartsWith("OPE" + "RAL".PadRight(5) + "CC1".PadRight(20) + "".PadRight(26) + "Jean DUPONT", Lignes[1]);
			Assert.StartsWith("OPL" + "RAL".PadRight(5) + "CC1".PadRight(20) + "0000001" + "8800000000017".PadRight(16) + "".PadLeft(15) + "000000002", Lignes[3]);
		}

		/// <summary>
		/// Customer export to a folder: the loyalty card "99..." of customer 1 holds 120 points, so
		/// two vouchers of 50 ("98...") are made and the card keeps 20; the customer without an
		/// e-mail gets the card's address and a password; Clients.Csv lists the customer (line
		/// "1") and the two vouchers (lines "2").
		/// </summary>
		[Fact]
		public void LesClientsEtLeursBonsSontExportes()
		{
			_Service.Sql("INSERT INTO adresses (no_adresses, no_membre, adresse1, code_postal, ville) VALUES (1, 1, '1 rue Haute', '69001', 'Lyon')");
			_Service.Sql("INSERT INTO familleclient (no_familleclient, no_magasin, no_adresses, date_create) VALUES (1, 1, 1, '2024-01-15')");
			_Service.Sql("INSERT INTO membre (no_membre, no_familleclient, chef, nom, prenom, ident, mail) VALUES (1, 1, true, 'dupont', 'jean', 'jdupont', '')");
			_Service.Sql("INSERT INTO carte (no_carte, no_membre, no_typecarte, date_emit, n_point, flag) VALUES (1, 1, 1, '2024-01-15', 120, 0)");
			_Service.Sql("INSERT INTO code (no_code, code, type) VALUES (1, '990000000018', 3)");
			_Service.Sql("INSERT INTO codecarte (no_code, no_carte) VALUES (1, 1)");
			CronArgsRalvemexClient Conf = new CronArgsRalvemexClient();
			Conf.URL = Dossier(_Service, "clients");

			RepMessage Answer = Lancer(_Service, typeof(TacheRalvemexClient), Conf.ToXml());

			string Fichier = Path.Combine(Conf.URL.Path, "Clients.Csv");
			Assert.True(File.Exists(Fichier), Answer.StrErr);
			string[] Lignes = File.ReadAllLines(Fichier);
			Assert.Equal(3, Lignes.Length);
			Assert.StartsWith("\"1\";\"jdupont\";\"dupont\";\"jean\";", Lignes[0]);
			// The password written to the file is the one stored for the member, drawn at random.
			Assert.EndsWith("\"990000000018@loyalty.example\";\"" + _Service.Sql("SELECT motdepasse FROM membre WHERE no_membre = 1") + "\";", Lignes[0]);
			Assert.All(Lignes.Skip(1), l => Assert.StartsWith("\"2\";", l));
			Assert.Equal(2L, _Service.Sql("SELECT count(*) FROM bon b JOIN code c USING (no_code) WHERE b.montant = 50 AND b.no_membre = 1 AND c.code LIKE '98%'"));
			Assert.Equal(20, Convert.ToInt32(_Service.Sql("SELECT n_point FROM carte WHERE no_carte = 1")));
			Assert.Equal("990000000018@loyalty.example", _Service.Sql("SELECT mail FROM membre WHERE no_membre = 1"));
		}

		/// <summary>
		/// Sales export by mail (SMTP stand-in): the sale of today in store 1 (ticket 12 of till 2,
		/// one item, one cash payment) goes as Ventes0007.Csv, attached to the message sent to the
		/// task's address; the header, item and payment rows of the ticket are in it, in this order.
		/// </summary>
		[Fact]
		public void LesVentesSontEnvoyeesParMail()
		{
			_Service.Sql("INSERT INTO sous_famille (no_sous_famille, libelle, code_rfs) VALUES (1, 'Tables', 'RFS1')");
			_Service.Sql("INSERT INTO reglement (no_reglement, libelle, type_reg) VALUES (1, 'Espèces', 'ESP')");
			_Service.Sql("INSERT INTO magasin (no_magasin, code_magasin, nom) VALUES (1, 1, 'Lyon')");
			_Service.Sql("INSERT INTO entvte (no_entvte, no_magasin, caisse, date_vte) VALUES (1, 1, 2, current_date)");
			_Service.Sql("INSERT INTO ligvte (no_ligvte, no_entvte, n_debit) VALUES (1, 1, 12)");
			_Service.Sql("INSERT INTO detvte (no_detvte, no_ligvte, no_sous_famille, qt_vte, pv, pvt, pamp, statutvte, defectueux) VALUES (1, 1, 1, 1, 24, 24, 10, 0, false)");
			_Service.Sql("INSERT INTO modreg (no_modreg, no_ligvte, no_reglement, rg, valeurdevise) VALUES (1, 1, 1, 24, 24)");
			CronArgsRalvemexVente Conf = new CronArgsRalvemexVente();
			Conf.No_Magasin = "1";
			Conf.CodeMagasin = 7;
			Conf.URL.Protocol = VNWURL.SCHEMA_EMAIL;
			Conf.EmailAddress = "ventes@ralvemex.test";
			Conf.EmailSubject = "Ventes";

			RepMessage Answer = Lancer(_Service, typeof(TacheRalvemexVente), Conf.ToXml());

			Assert.True(_Service.Smtp.Wait(1, 10000), Answer.StrErr);
			Assert.Contains("ventes@ralvemex.test", _Service.Smtp.Recipients[0][0]);
			string Message = _Service.Smtp.Messages[0];
			Assert.Contains("Ventes0007.Csv", Message);
			string Csv = Piece(Message, "Ventes0007.Csv");
			string[] Lignes = Csv.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
			Assert.Equal(3, Lignes.Length);
			Assert.StartsWith("\"1\";\"1\";\"2\";", Lignes[0]);
			Assert.StartsWith("\"2\";", Lignes[1]);
			Assert.Contains("\"RFS1\"", Lignes[1]);
			Assert.StartsWith("\"3\";", Lignes[2]);
			Assert.Contains("\"ESP\"", Lignes[2]);
		}

		/// <summary>The text of the attachment named so in a MIME message (base64 part).</summary>
		static string Piece(string Message, string Nom)
		{
			int i = Message.IndexOf(Nom);
			int Debut = Message.IndexOf("\r\n\r\n", i) + 4;
			int Fin = Message.IndexOf("\r\n--", Debut);
			byte[] Octets = Convert.FromBase64String(Message.Substring(Debut, Fin - Debut).Replace("\r\n", ""));
			return System.Text.Encoding.UTF8.GetString(Octets).TrimStart('\uFEFF');
		}
	}
}
