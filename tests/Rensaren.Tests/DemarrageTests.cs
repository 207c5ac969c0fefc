using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using NetworkLayer.Utilitaires;
using Npgsql;
using RepClient;
using Xunit;

namespace Rensaren.Tests
{
	/// <summary>
	/// The client as the README starts it (MONO_IOMAP=all mono bin/Rensaren.exe [host= port= user=
	/// pass=]), on an X display of its own (Xvfb), against the server as the README starts it
	/// (mono bin/RensarenRepConsole.exe conf=...) on a database of its own (RENSAREN_TEST_DB +
	/// "_rensaren_" + a random suffix, loaded from db/schema.sql, two profiles, dropped at the end)
	/// and without a licence. Everything is checked from outside: the program's own log file
	/// (./&lt;Product&gt;.log, in the client's working directory), the windows the display shows
	/// (their titles and texts, as xwininfo reads them), and the server's console output.
	/// The client's working directory holds its machine settings (./Local/local-params.xml): the
	/// usual replication service (this server), modal messages from Error up and the log file from
	/// Info up, so that no notice holds the start behind a dialog.
	/// </summary>
	public class DemarrageTests : IDisposable
	{
		static readonly string Root = LienSGBDM.Tests.ServeurDeTest.Racine;
		readonly string _Dir = Path.Combine(Path.GetTempPath(), "rensaren-tests-" + Guid.NewGuid().ToString("N"));
		readonly VNWURL _Admin = VNWURL.FromString(Environment.GetEnvironmentVariable("RENSAREN_TEST_DB") ?? "pgsql://rensaren:rensaren@127.0.0.1:5432/rensaren_test");
		readonly VNWURL _Url;
		readonly int _Port;
		readonly Process _Serveur;
		readonly StringBuilder _SortieServeur = new StringBuilder();
		readonly Process _Xvfb;
		readonly string _Display;
		readonly string _Poste;
		Process _Client;

		public DemarrageTests()
		{
			_Url = _Admin.Clone();
			_Url.Path = _Admin.Path + "_rensaren_" + Guid.NewGuid().ToString("N").Substring(0, 8);
			_Sql(_Admin, "CREATE DATABASE " + _Url.Path);
			_Sql(_Url, File.ReadAllText(Path.Combine(Root, "db/schema.sql")));
			_Sql(_Url, "INSERT INTO profil (no_profil, utilisateur, password) VALUES ('1', 'caisse', md5('secret')), ('2', 'gerant', md5('secret'))");

			Directory.CreateDirectory(Path.Combine(_Dir, "licence"));
			_Port = _PortLibre();
			RepConfigsCollection Configs = RepConfigsCollection.LoadFromXmlFileWithError(Path.Combine(Root, "etc/repdconf.xml"));
			RepConfig Config = Configs.RepServices[0];
			Config.ListenPort = (short)_Port;
			Config.SQLServerURL = _Url;
			Config.SQLServerROURL = _Url.Clone();
			Config.LicencePath = Path.Combine(_Dir, "licence") + Path.DirectorySeparatorChar;
			Config.TmpPath = Path.Combine(_Dir, "tmp") + Path.DirectorySeparatorChar;
			string ConfFile = Path.Combine(_Dir, "repdconf.xml");
			Configs.SaveToXmlFile(ConfFile);

			// The console stops on Ctrl-C only on a terminal: it runs on a pseudo-terminal (script).
			ProcessStartInfo Info = new ProcessStartInfo("script", "-qfec \"exec mono '" + Path.Combine(Root, "bin/RensarenRepConsole.exe") + "' conf='" + ConfFile + "'\" /dev/null");
			Info.UseShellExecute = false;
			Info.RedirectStandardInput = true;
			Info.RedirectStandardOutput = true;
			Info.StandardOutputEncoding = Encoding.UTF8;
			Info.WorkingDirectory = Root;
			Info.EnvironmentVariables["MONO_IOMAP"] = "all";
			_Serveur = Process.Start(Info);
			new Thread(() =>
			{
				string Ligne;
				while ((Ligne = _Serveur.StandardOutput.ReadLine()) != null)
					lock (_SortieServeur)
						_SortieServeur.AppendLine(Ligne);
			}) { IsBackground = true }.Start();
			Assert.True(_Attendre(() => _Ecoute(_Port), 60000), "the server does not listen");

			// An X display of this test's own, so that only the client's windows are on it.
			int No = 150 + new Random().Next(500);
			while (File.Exists("/tmp/.X" + No + "-lock") || File.Exists("/tmp/.X11-unix/X" + No))
				No++;
			_Display = ":" + No;
			ProcessStartInfo XInfo = new ProcessStartInfo("Xvfb", _Display + " -screen 0 1280x1024x24 -nolisten tcp");
			XInfo.UseShellExecute = false;
			XInfo.RedirectStandardError = true;
			_Xvfb = Process.Start(XInfo);
			_Xvfb.BeginErrorReadLine();
			Assert.True(_Attendre(() => File.Exists("/tmp/.X11-unix/X" + No), 20000), "Xvfb does not start");

			_Poste = Path.Combine(_Dir, "poste");
			Directory.CreateDirectory(Path.Combine(_Poste, "Local"));
			File.WriteAllText(Path.Combine(_Poste, "Local", "local-params.xml"),
				"<params><ParamsRepLinkHost>127.0.0.1</ParamsRepLinkHost><ParamsRepLinkPort>" + _Port + "</ParamsRepLinkPort>" +
				"<ParamsVegaLogsMsg>Error</ParamsVegaLogsMsg><ParamsVegaLogsDisk>Info</ParamsVegaLogsDisk></params>");
		}

		public void Dispose()
		{
			foreach (Process P in new[] { _Client, _Xvfb })
				if (P != null && !P.HasExited)
				{
					P.Kill();
					P.WaitForExit(10000);
				}
			if (!_Serveur.HasExited)
			{
				_Serveur.StandardInput.Write('\x03');
				_Serveur.StandardInput.Flush();
				if (!_Serveur.WaitForExit(20000))
					_Serveur.Kill();
			}
			try { Directory.Delete(_Dir, true); } catch { }
			_Sql(_Admin, "DROP DATABASE IF EXISTS " + _Url.Path + " WITH (FORCE)");
		}

		/// <summary>
		/// With host, port, user and password the client starts, logs in at once, and the service
		/// without a licence refuses (error 0x0200003B in its log and in its error window). The
		/// user closes the error and presses the connection button: the connection dialog reads
		/// the profiles of the usual service, which refuses them the same way, and the licence
		/// dialog opens with the MagicNumber that the service printed and the service's address.
		/// </summary>
		[Fact]
		public void LaConnexionEnLigneDeCommandeEstRefuseeEtMeneALaLicence()
		{
			_Lancer("host=127.0.0.1 port=" + _Port + " user=caisse pass=secret");
			Assert.True(_Attendre(() => _Journal().Contains("Erreur 0x0200003B"), 90000), "no refused login in the log: " + _Journal());
			X11.Fenetre Erreur = null;
			Assert.True(_Attendre(() => (Erreur = _Fenetre(f => f.Nom == "Erreur 0x0200003B")) != null, 30000), "no error window: " + _Titres());
			Assert.NotNull(_Fenetre(f => f.Nom != null && f.Nom.EndsWith(" - Hors connexion")));

			// The user validates the error window, then presses the main window's session button.
			X11.Fenetre Valider = _Haut(Erreur).Toutes().First(f => f.Nom == "&Valider");
			X11.Clic(_Display, Valider.Enfants[0].Id, 10, 10);
			Assert.True(_Attendre(() => _Fenetre(f => f.Nom == "Erreur 0x0200003B") == null, 20000), "the error window stays");
			X11.Fenetre Connexion = _Fenetre(f => f.Nom == "Connexion" && f.Enfants.Count > 0);
			X11.Fenetre Bouton = Connexion.Enfants[0].Enfants.First(f => f.X == 50 && f.Y == 14);
			X11.Clic(_Display, Bouton.Enfants[0].Id, 10, 7);

			_LicenceAtteinte();
		}

		/// <summary>
		/// Without arguments the client opens the connection dialog on the usual service, whose
		/// profile list is refused for want of a licence: the licence dialog opens.
		/// </summary>
		[Fact]
		public void SansArgumentLeDialogueDeConnexionMeneALaLicence()
		{
			_Lancer("");
			Assert.True(_Attendre(() => _Fenetre(f => f.Nom == "Authentification utilisateur...") != null, 90000), "no connection dialog: " + _Titres());
			_LicenceAtteinte();
			Assert.False(_Client.HasExited);
		}

		/// <summary>
		/// Machine settings that do not name the messages' level (a base setting, read at the
		/// login): until the login the client keeps its own (Error), so the notices of the start
		/// ("Démarrage ...") open no box and the connection dialog is the first window.
		/// </summary>
		[Fact]
		public void AvantLaConnexionLesNoticesNOuvrentPasDeBoite()
		{
			File.WriteAllText(Path.Combine(_Poste, "Local", "local-params.xml"),
				"<params><ParamsRepLinkHost>127.0.0.1</ParamsRepLinkHost><ParamsRepLinkPort>" + _Port + "</ParamsRepLinkPort><ParamsVegaLogsDisk>Info</ParamsVegaLogsDisk></params>");
			_Lancer("");
			Assert.True(_Attendre(() => _Journal().Contains("Démarrage"), 90000), "no start notice in the log: " + _Journal());
			Func<X11.Fenetre, bool> Notice = f => f.Nom != null && f.Nom.EndsWith(" - Info");
			Assert.True(_Attendre(() => _Fenetre(f => f.Nom == "Authentification utilisateur...") != null || _Fenetre(Notice) != null, 90000), "no window: " + _Titres());
			Assert.Null(_Fenetre(Notice));
		}

		/// <summary>
		/// A port where no service listens gives the code's own connection error ("Connexion
		/// impossible à hôte:port !", in the log and the error window), and the program keeps
		/// running, offline.
		/// </summary>
		[Fact]
		public void UnMauvaisPortDonneLErreurDeConnexion()
		{
			int Ferme = _PortLibre();
			_Lancer("host=127.0.0.1 port=" + Ferme + " user=caisse pass=secret");
			string Message = "Connexion impossible à 127.0.0.1:" + Ferme + " !";
			Assert.True(_Attendre(() => _Journal().Contains(Message), 90000), "no connection error in the log: " + _Journal());
			Assert.True(_Attendre(() => _Fenetre(f => f.Nom != null && f.Nom.Contains(Message)) != null, 30000), "no error window: " + _Titres());
			Thread.Sleep(2000);
			Assert.False(_Client.HasExited);
			Assert.NotNull(_Fenetre(f => f.Nom != null && f.Nom.EndsWith(" - Hors connexion")));
		}

		/// <summary>The licence dialog is on screen with the service's MagicNumber and address.</summary>
		void _LicenceAtteinte()
		{
			X11.Fenetre Licence = null;
			Assert.True(_Attendre(() => (Licence = _Fenetre(f => f.Nom == "Licence du service de réplication")) != null, 60000), "no licence dialog: " + _Titres());
			string Magic;
			lock (_SortieServeur)
				Magic = Regex.Match(_SortieServeur.ToString(), @"\(MagicNumber (\w+)\)").Groups[1].Value;
			Assert.NotEqual("", Magic);
			List<string> Textes = Licence.Toutes().Select(f => f.Nom).ToList();
			Assert.Contains(Magic, Textes);
			Assert.Contains("Service de réplication : 127.0.0.1:" + _Port, Textes);
		}

		void _Lancer(string Arguments)
		{
			ProcessStartInfo Info = new ProcessStartInfo("mono", "'" + Path.Combine(Root, "bin/Rensaren.exe") + "' " + Arguments);
			Info.UseShellExecute = false;
			Info.WorkingDirectory = _Poste;
			Info.EnvironmentVariables["MONO_IOMAP"] = "all";
			Info.EnvironmentVariables["DISPLAY"] = _Display;
			_Client = Process.Start(Info);
		}

		/// <summary>The program's own log file.</summary>
		string _Journal()
		{
			string Fichier = Path.Combine(_Poste, LoadResources.LoadPack.ProductName + ".log");
			try
			{
				using (FileStream F = new FileStream(Fichier, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
					return new StreamReader(F, Encoding.UTF8).ReadToEnd();
			}
			catch (IOException)
			{
				return "";
			}
		}

		X11.Fenetre _Fenetre(Func<X11.Fenetre, bool> Condition)
		{
			foreach (X11.Fenetre Haut in X11.Fenetres(_Display))
				foreach (X11.Fenetre F in Haut.Toutes())
					if (Condition(F))
						return F;
			return null;
		}

		/// <summary>The top-level window that holds F.</summary>
		X11.Fenetre _Haut(X11.Fenetre F)
		{
			return X11.Fenetres(_Display).First(h => h.Toutes().Any(x => x.Id == F.Id));
		}

		string _Titres()
		{
			return string.Join(" | ", X11.Fenetres(_Display).SelectMany(h => h.Toutes()).Where(f => !string.IsNullOrEmpty(f.Nom)).Select(f => f.Nom));
		}

		static bool _Attendre(Func<bool> Condition, int Ms)
		{
			DateTime Fin = DateTime.Now.AddMilliseconds(Ms);
			while (!Condition())
			{
				if (DateTime.Now > Fin)
					return false;
				Thread.Sleep(250);
			}
			return true;
		}

		static bool _Ecoute(int Port)
		{
			try
			{
				using (TcpClient C = new TcpClient("127.0.0.1", Port))
					return true;
			}
			catch (SocketException)
			{
				return false;
			}
		}

		/// <summary>A free port below 32768 (RepConfig.ListenPort is a short).</summary>
		static int _PortLibre()
		{
			for (int Port = 20000 + new Random().Next(10000); ; Port++)
			{
				try
				{
					TcpListener Libre = new TcpListener(IPAddress.Loopback, Port);
					Libre.Start();
					Libre.Stop();
					return Port;
				}
				catch (SocketException) { }
			}
		}

		static void _Sql(VNWURL Target, string Query)
		{
			using (NpgsqlConnection C = new NpgsqlConnection(string.Format("Host={0};Port={1};Username={2};Password={3};Database={4};Pooling=false", Target.Host, Target.Port == 0 ? 5432 : Target.Port, Target.User, Target.Password, Target.Path)))
			{
				C.Open();
				using (NpgsqlCommand Cmd = new NpgsqlCommand(Query, C))
					Cmd.ExecuteNonQuery();
			}
		}
	}
}
