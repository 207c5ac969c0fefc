using System;
using System.IO;
using System.Linq;
using CronDesigner;
using CronDesigner.Tests;
using ICSharpCode.SharpZipLib.Zip;
using LanveTo;
using LienSGBDM;
using mellaNia.Tests;
using NetworkLayer.Comm;
using NetworkLayer.Utilitaires;
using PlugIns;
using RepClient;
using RepClient.RepMessaging;
using RepDaemon.Queries;
using Xunit;

namespace melbeRia.Tests
{
	/// <summary>
	/// The cron tasks of the "Private" build, run by the service as a stored task is launched
	/// (LAUNCHCRON no_crontab), on a licence carrying the specific "Private".
	/// </summary>
	public class PrivateTests : IDisposable
	{
		readonly ServiceImports _Service = new ServiceImports("Specifics=Private");

		public void Dispose()
		{
			_Service.Dispose();
		}

		/// <summary>The task stored as crontab 7 with its settings, launched by the logged-in profile.</summary>
		RepMessage Lancer(Type Tache, string Configuration)
		{
			_Service.Sql("INSERT INTO crontab (no_crontab, no_profil, libelle, operation, args, options) VALUES (7, '1', 'Private', 'ralrifen-Private|" + Tache.FullName + "', '" + Configuration.Replace("'", "''") + "', 0)");
			VNWPacket Answer = new LaunchCronQuery().ExecuteQuery(null, VNWPacket.BuildQuery("LAUNCHCRON", "7"), new object[] { _Service.Session });
			RepMessage Message = new RepMessage((RepProtocol)Convert.ToInt32(Answer.Query), Answer.Data);
			Assert.Equal(RepProtocol.OK, Message.AnswerCode);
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

		/// <summary>
		/// Customers 1 and 2 (two families) share their e-mail and phone: 2, the newer, absorbs 1
		/// (076 FusionClient3). Customer 2 with its loyalty card 9999000000028 (10 %) is written to
		/// ClientPrivate&lt;licence&gt;.Txt, zipped into the export folder.
		/// </summary>
		[Fact]
		public void LesClientsModifiesSontExportesApresFusionDesDoublons()
		{
			_Service.Sql("INSERT INTO adresses (no_adresses, no_membre, adresse1, adresse2, adresse3, code_postal, ville, tel1, fax, no_pays) VALUES (1, 1, '1 rue Haute', '', '', '69001', 'Lyon', '', '', 16384), (2, 2, '2 rue Basse', '', '', '69002', 'Lyon', '', '', 16384)");
			_Service.Sql("INSERT INTO familleclient (no_familleclient, no_magasin, no_adresses, date_create, flag) VALUES (1, 1, 1, '2024-01-15', 0), (2, 1, 2, '2024-03-01', 0)");
			_Service.Sql("INSERT INTO membre (no_membre, no_familleclient, chef, nom, prenom, ident, mail, tel1) VALUES (1, 1, true, 'Dupont', 'Jean', 'jdupont', 'jean@exemple.fr', '0601020304'), (2, 2, true, 'Dupont', 'Jean', 'jdupont2', 'jean@exemple.fr', '0601020304')");
			_Service.Sql("INSERT INTO carte (no_carte, no_membre, no_typecarte, date_emit, p_rem, flag) VALUES (2, 2, 1, '2024-03-01', 10, 0)");
			_Service.Sql("INSERT INTO code (no_code, code, type) VALUES (2, '9999000000028', 0)");
			_Service.Sql("INSERT INTO codecarte (no_code, no_carte) VALUES (2, 2)");
			CronArgsExportClient Conf = new CronArgsExportClient();
			Conf.URL = Dossier("export");

			RepMessage Answer = Lancer(typeof(TacheExportClient), Conf.ToXml());

			Assert.True(0L == Convert.ToInt64(_Service.Sql("SELECT count(*) FROM membre WHERE no_membre = 1 AND quarantaine = 0")), Answer.StrErr);
			string Zip = Assert.Single(Directory.GetFiles(Conf.URL.Path, "ClientPrivate*.zip"));
			string[] Lignes;
			using (ZipFile Archive = new ZipFile(Zip))
			using (StreamReader Lecteur = new StreamReader(Archive.GetInputStream(Assert.Single(Archive.Cast<ZipEntry>()))))
				Lignes = Lecteur.ReadToEnd().Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
			string[] Champs = Assert.Single(Lignes).Split(';');
			Assert.True(Champs.Length == 39, Answer.StrErr + string.Join(";", Champs));
			Assert.Equal(new[] { "jdupont2", "Dupont", "Jean" }, Champs.Take(3).ToArray());
			Assert.Equal("2 rue Basse", Champs[(int)Post.adresse1]);
			Assert.Equal("%nil%", Champs[(int)Post.datevalidite]);
			Assert.Equal("9999000000028", Champs[(int)Post.code]);
		}

		/// <summary>
		/// A customer file of another store (ClientPrivate&lt;other licence&gt;.Txt, the export's
		/// layout) makes a new customer family with its member, address and loyalty card, dated as
		/// the file says; the file of this licence is left out.
		/// </summary>
		[Fact]
		public void LesClientsDUnAutreMagasinSontImportes()
		{
			CronArgsImportClient Conf = new CronArgsImportClient();
			Conf.URL = Dossier("import");
			string Ligne = "mdurand;Durand;Marie;0605060708;;2;3;0;0;4;0;0;1985;0;0;0;0;0;marie@exemple.fr;secret;0;5 place Neuve;;;69003;Lyon;;;16384;2024-01-15;;0;;%nil%;2024-01-15;10;9999000000035;5;2024-02-01 10:00:00";
			File.WriteAllText(Path.Combine(Conf.URL.Path, "ClientPrivateT-2.Txt"), Ligne + "\r\n");
			File.WriteAllText(Path.Combine(Conf.URL.Path, "ClientPrivate" + _Service.Daemon.Environment.LicenceID + ".Txt"), Ligne.Replace("Durand", "Propre") + "\r\n");

			RepMessage Answer = Lancer(typeof(TacheImportClient), Conf.ToXml());

			Assert.True(1L == Convert.ToInt64(_Service.Sql("SELECT count(*) FROM membre WHERE nom = 'durand' AND prenom = 'marie' AND ident = 'mdurand' AND mail = 'marie@exemple.fr'")), Answer.StrErr + _Service.Sql("SELECT string_agg(concat_ws('|', no_membre, nom, prenom, ident, mail, quarantaine), E'\\n') FROM membre"));
			Assert.Equal(0L, _Service.Sql("SELECT count(*) FROM membre WHERE nom = 'propre'"));
			Assert.Equal("5 place Neuve", _Service.Sql("SELECT a.adresse1 FROM membre m JOIN familleclient f USING (no_familleclient) JOIN adresses a ON a.no_adresses = f.no_adresses WHERE m.nom = 'durand'"));
			Assert.Equal("9999000000035", _Service.Sql("SELECT c.code FROM membre m JOIN carte USING (no_membre) JOIN codecarte USING (no_carte) JOIN code c USING (no_code) WHERE m.nom = 'durand'"));
			Assert.Equal(new DateTime(2024, 2, 1, 10, 0, 0), _Service.Sql("SELECT t_lastmaj FROM membre WHERE nom = 'durand'"));
		}
	}

	/// <summary>
	/// The plug-in in the client: found by the scan of its folder, its two tasks stand in the list
	/// of a new task record (007 CronTabRecord) behind the login when the licence carries the
	/// specific "Private", and are missing from it without.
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
		public void LesTachesSontOffertesAvecLeSpecifiquePrivate()
		{
			Assert.Empty(Offertes());

			SGBDM.Replicateur.CurrentLicence = JaldaNex.JaldaNex.CreateLicenceFromString(JaldaNex.Tests.TestKeys.Licence("T-1", 2, "Specifics", "Private"));

			Assert.Equal(new[] { "Private export clients", "Private importation clients" }, Offertes());
		}
	}
}
