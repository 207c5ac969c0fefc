using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using NetworkLayer.Tests;
using NetworkLayer.Utilitaires;
using Port;
using Xunit;

namespace melnoZo.Tests
{
	/// <summary>
	/// The cron task "Compteurs de passages" (TacheCompter, plug-in "pui-CompteurPassage", licence
	/// option OptionCompteursPassages) run by the service on LAUNCHCRON from the logged-in client:
	/// the reader of the counter model named in its settings writes the counts into compterpassage.
	/// </summary>
	[Collection("serveur")]
	public class CompteursTests : IDisposable
	{
		readonly string _Dir = Path.Combine(Path.GetTempPath(), "melnozo-tests-" + Guid.NewGuid().ToString("N"));
		readonly string _Depot;

		public CompteursTests()
		{
			_Depot = Path.Combine(_Dir, "depot");
			Directory.CreateDirectory(_Depot);
		}

		public void Dispose()
		{
			try { Directory.Delete(_Dir, true); } catch { }
		}

		/// <summary>
		/// The settings as the task's panel (032 ArgsCompter) saves them: the model and its number
		/// of sensors, the store, the machine, the files' folder (an FTP address without host) and
		/// their names.
		/// </summary>
		CronArgsCompter Reglages(string Modele, int NbCapteur, int Machine, params TSens[] Sens)
		{
			CronArgsCompter Args = new CronArgsCompter();
			Args.OptionCompter.Nom = Modele;
			Args.OptionCompter.NbCapteur = NbCapteur;
			Args.OptionCompter.IdMachine = Machine;
			Args.OptionCompter.No_Magasin = "1";
			Args.OptionCompter.NameFiles = "*";
			Args.OptionCompter.URL = new VNWURL { Protocol = "ftp", Host = "", Port = 21, User = "", Password = "", Path = _Depot.Replace('\\', '/') + "/" };
			for (int i = 0; i < Sens.Length; i++)
				Args.OptionCompter.OptionsCapteurs.Add(new OptionCompter.OptionCapteur { IdCapteur = i, Sens = Sens[i] });
			return Args;
		}

		public static IEnumerable<object[]> Formats()
		{
			// Rensaren: date;time;sensor;count;direction (e entries, s exits, else both ways: halved).
			yield return new object[] { "Rensaren", "compteur.txt",
				"20240305;100000;0;7;e\n20240305;110000;1;4;s\n20240305;120000;2;5;b\n20240305;130000;0;;e\n",
				new TSens[0],
				"2024-03-05 10:00 3 0 1 7|2024-03-05 11:00 3 1 2 -4|2024-03-05 12:00 3 2 0 2" };
			// ICE V2: fixed columns (sensor, ddMMyyyy, HH:mm, count); the direction of the first
			// sensor's setting; a count of zero writes nothing, a short line is skipped.
			yield return new object[] { "ICE V2", "ice.txt",
				"000010503202410:3000012\n000020503202411:0000000\nfin\n",
				new[] { TSens.Sortie },
				"2024-03-05 10:30 3 1 2 -12" };
			// CC4: "#TCC4", a header down to the line "magasin..." and the one after it, then
			// machine;dd/MM/yyyy;HH:mm and four channels, kept as they are.
			yield return new object[] { "CC4", "releve.cc4",
				"#TCC4\nSite;Centre\nmagasin;1\nMachine;Date;Heure;C1;C2;C3;C4\n7;05/03/2024;10:00;5;0;2;9\n",
				new TSens[0],
				"2024-03-05 10:00 3 0 0 5|2024-03-05 10:00 3 2 0 2|2024-03-05 10:00 3 3 0 9" };
			// iComptipix: after the header "date;...", date;time then one column per sensor,
			// entries and exits in turn.
			yield return new object[] { "iComptipix", "passages.csv",
				"Comptipix;export\ndate;heure;entrees;sorties\n05/03/2024;10:00:00;4;2\n05/03/2024;11:00:00;0;1\n",
				new TSens[0],
				"2024-03-05 10:00 3 0 1 4|2024-03-05 10:00 3 1 2 -2|2024-03-05 11:00 3 1 2 -1" };
			// A short line and a trailing blank line are skipped.
			yield return new object[] { "iComptipix", "passages.csv",
				"date;heure;entrees;sorties\n05/03/2024;10:00:00;4;2\n05/03/2024\n\n",
				new TSens[0],
				"2024-03-05 10:00 3 0 1 4|2024-03-05 10:00 3 1 2 -2" };
		}

		/// <summary>
		/// Each file format, read from the folder of the settings: one row per hour and sensor,
		/// with the task's store and machine, its direction and the count signed by it.
		/// </summary>
		[Theory]
		[MemberData(nameof(Formats))]
		public void ChaqueFormatDeFichierEcritSesPassages(string Modele, string Fichier, string Contenu, TSens[] Sens, string Attendu)
		{
			using (ServiceCompteurs Service = new ServiceCompteurs())
			{
				File.WriteAllText(Path.Combine(_Depot, Fichier), Contenu);

				string Message = Service.Lancer(Reglages(Modele, Sens.Length, 3, Sens).ToXml());

				Assert.True(Attendu == Service.Passages(), Message);
				// The file stays where it was (no deletion asked) and the report of the run is in
				// the application log.
				Assert.True(File.Exists(Path.Combine(_Depot, Fichier)));
				Assert.Equal(((int)RepGestionBase.Utilitaire.TypeLogApplicatif.Importation).ToString(), Convert.ToString(Service.Sql("SELECT type FROM logapplicatif")));
			}
		}

		/// <summary>
		/// From the FTP server of the settings (the test FTP server of the NetworkLayer tests): a
		/// zip of counter files is fetched, kept in the day's archive, expanded and read; the
		/// fetched files are then removed from the server.
		/// </summary>
		[Fact]
		public void UnZipDuFtpEstArchiveDecompresseLuPuisRetireDuServeur()
		{
			using (ServiceCompteurs Service = new ServiceCompteurs())
			using (FakeFtp Ftp = new FakeFtp())
			{
				MemoryStream Contenu = new MemoryStream();
				using (ZipOutputStream Zip = new ZipOutputStream(Contenu))
				{
					Zip.PutNextEntry(new ZipEntry("compteur.txt"));
					byte[] Octets = System.Text.Encoding.ASCII.GetBytes("20240305;100000;0;8;e\n");
					Zip.Write(Octets, 0, Octets.Length);
				}
				Ftp.Files["jour.zip"] = Contenu.ToArray();
				string Archives = Path.Combine(_Dir, "archives");
				CronArgsCompter Args = Reglages("Rensaren", 0, 3);
				Args.OptionCompter.URL = VNWURL.FromString("pftp://bob:pw@127.0.0.1:" + Ftp.Port + "/");
				Args.OptionCompter.Archive = true;
				Args.OptionCompter.DeleteServeur = true;
				Args.OptionCompter.CheminArchive = Archives.Replace('\\', '/');

				string Message = Service.Lancer(Args.ToXml());

				Assert.True("2024-03-05 10:00 3 0 1 8" == Service.Passages(), Message);
				Assert.Empty(Ftp.Files);
				string Archive = Assert.Single(Directory.GetFiles(Archives));
				using (ZipFile Zip = new ZipFile(Archive))
					Assert.Equal(new[] { "jour.zip" }, Zip.Cast<ZipEntry>().Select(e => e.Name).ToArray());
			}
		}

		/// <summary>
		/// Two counters of one store (machines 1 and 2), each its own task on the same file
		/// format: each keeps its own rows, and a second run of the same file writes nothing more.
		/// </summary>
		[Fact]
		public void DeuxCompteursDuMagasinGardentChacunLeursPassages()
		{
			using (ServiceCompteurs Service = new ServiceCompteurs())
			{
				File.WriteAllText(Path.Combine(_Depot, "releve.cc4"), "#TCC4\nmagasin;1\nMachine;Date;Heure;C1;C2;C3;C4\n1;05/03/2024;10:00;5;0;0;0\n");
				Service.Lancer(Reglages("CC4", 0, 1).ToXml());
				File.WriteAllText(Path.Combine(_Depot, "releve.cc4"), "#TCC4\nmagasin;1\nMachine;Date;Heure;C1;C2;C3;C4\n2;05/03/2024;10:00;6;0;0;0\n");
				Service.Lancer(Reglages("CC4", 0, 2).ToXml());
				Service.Lancer(Reglages("CC4", 0, 2).ToXml());

				Assert.Equal("2024-03-05 10:00 1 0 0 5|2024-03-05 10:00 2 0 0 6", Service.Passages());
			}
		}

		/// <summary>
		/// The CCX counter polled on its serial line (the stand-in of stubs/CompteurCCX, named by the
		/// port setting): every stored hour is read, the counts are written by sensor (both ways:
		/// halved; exits: negative), the counter is cleared since the total matches, and its clock
		/// is set to the service's.
		/// </summary>
		[Fact]
		public void LeCompteurCcxEstReleveSurSaLigneSerie()
		{
			using (ServiceCompteurs Service = new ServiceCompteurs())
			using (Stubs.CompteurCCX Compteur = new Stubs.CompteurCCX())
			{
				Compteur.Memoire.Add(new Stubs.CompteurCCX.Releve(new DateTime(2024, 3, 5, 10, 0, 0), 7, 0));
				Compteur.Memoire.Add(new Stubs.CompteurCCX.Releve(new DateTime(2024, 3, 5, 11, 0, 0), 3, 5));
				CronArgsCompter Args = Reglages("CCX", 2, 4, TSens.Bidirectionnel, TSens.Sortie);
				Args.OptionCompter.SerialiseurOption = new SerialiseurOption(new TOptionRS232 { PortName = Compteur.NomPort });

				string Message = Service.Lancer(Args.ToXml());

				Assert.True("2024-03-05 10:00 4 0 0 3|2024-03-05 11:00 4 0 0 1|2024-03-05 11:00 4 1 2 -5" == Service.Passages(), Message + " " + string.Join(",", Compteur.Commandes));
				Assert.Empty(Compteur.Memoire);
				Assert.Contains("01Y", Compteur.Commandes);
				Assert.True(Math.Abs((Compteur.Horloge - DateTime.Now).TotalMinutes) < 2, Compteur.Horloge.ToString());
			}
		}

		/// <summary>
		/// The hour in progress is read and written too, but while it has counts the counter is
		/// not cleared (they would be lost).
		/// </summary>
		[Fact]
		public void LeCcxNEstPasVideTantQueLHeureEnCoursCompte()
		{
			using (ServiceCompteurs Service = new ServiceCompteurs())
			using (Stubs.CompteurCCX Compteur = new Stubs.CompteurCCX())
			{
				Compteur.Memoire.Add(new Stubs.CompteurCCX.Releve(new DateTime(2024, 3, 5, 10, 0, 0), 4, 0));
				Compteur.EnCours = new Stubs.CompteurCCX.Releve(new DateTime(2024, 3, 5, 11, 0, 0), 0, 6);
				CronArgsCompter Args = Reglages("CCX", 2, 4, TSens.Enter, TSens.Enter);
				Args.OptionCompter.SerialiseurOption = new SerialiseurOption(new TOptionRS232 { PortName = Compteur.NomPort });

				string Message = Service.Lancer(Args.ToXml());

				Assert.True("2024-03-05 10:00 4 0 1 4|2024-03-05 11:00 4 1 1 6" == Service.Passages(), Message + " " + string.Join(",", Compteur.Commandes));
				Assert.DoesNotContain("01Y", Compteur.Commandes);
				Assert.Single(Compteur.Memoire);
			}
		}

		/// <summary>
		/// A model that no resource describes: the task ends in error with its name, nothing is
		/// read.
		/// </summary>
		[Fact]
		public void UnModeleInconnuEstUneErreur()
		{
			using (ServiceCompteurs Service = new ServiceCompteurs())
			{
				File.WriteAllText(Path.Combine(_Depot, "compteur.txt"), "20240305;100000;0;7;e\n");

				string Message = Service.Lancer(Reglages("Inconnu", 0, 3).ToXml());

				// UEG 16777356 (0x0100008C) with the name.
				Assert.Contains("0x0100008C", Message);
				Assert.Equal("", Service.Passages());
			}
		}

		/// <summary>
		/// Without the licence option the service refuses the task: nothing is read.
		/// </summary>
		[Fact]
		public void SansLOptionDeLicenceLaTacheEstRefusee()
		{
			using (ServiceCompteurs Service = new ServiceCompteurs(false))
			{
				File.WriteAllText(Path.Combine(_Depot, "compteur.txt"), "20240305;100000;0;7;e\n");

				string Message = Service.Lancer(Reglages("Rensaren", 0, 3).ToXml());

				Assert.Contains("0x02000095", Message);
				Assert.Equal("", Service.Passages());
			}
		}
	}
}
