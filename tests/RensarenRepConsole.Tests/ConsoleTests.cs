using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using logger;
using NetworkLayer.Utilitaires;
using Npgsql;
using RepClient;
using RepClient.RepMessaging;
using TemplateObjet;
using Xunit;

namespace RensarenRepConsole.Tests
{
	/// <summary>
	/// The server as the README starts it: mono bin/RensarenRepConsole.exe conf=..., on a copy of
	/// etc/repdconf.xml that points at a database of its own (RENSAREN_TEST_DB + "_repconsole_" + a
	/// random suffix, loaded from db/schema.sql, dropped at the end) and a free port. The console stops on Ctrl-C, which Mono hands to
	/// Console.CancelKeyPress only on a terminal: the program runs on a pseudo-terminal (script).
	/// </summary>
	public class ConsoleTests : IDisposable
	{
		static readonly string Root = _Root();
		readonly string _Dir = Path.Combine(Path.GetTempPath(), "repconsole-tests-" + Guid.NewGuid().ToString("N"));
		readonly string _ConfFile;
		readonly int _Port;
		readonly VNWURL _Admin = VNWURL.FromString(Environment.GetEnvironmentVariable("RENSAREN_TEST_DB") ?? "pgsql://rensaren:rensaren@127.0.0.1:5432/rensaren_test");
		readonly VNWURL _Url;

		public ConsoleTests()
		{
			VNWURL Url = _Url = _Admin.Clone();
			Url.Path = _Admin.Path + "_repconsole_" + Guid.NewGuid().ToString("N").Substring(0, 8);
			_Sql(_Admin, "CREATE DATABASE " + Url.Path);
			_Sql(Url, File.ReadAllText(Path.Combine(Root, "db/schema.sql")));
			_Sql(Url, "INSERT INTO profil (no_profil, utilisateur, password) VALUES ('1', 'caisse', ''), ('2', 'gerant', '')");

			Directory.CreateDirectory(Path.Combine(_Dir, "licence"));
			// RepConfig.ListenPort is a short: a free port below 32768.
			for (_Port = 20000 + new Random().Next(10000); ; _Port++)
			{
				try
				{
					TcpListener Free = new TcpListener(IPAddress.Loopback, _Port);
					Free.Start();
					Free.Stop();
					break;
				}
				catch (SocketException) { }
			}
			RepConfigsCollection Configs = RepConfigsCollection.LoadFromXmlFileWithError(Path.Combine(Root, "etc/repdconf.xml"));
			RepConfig Config = Configs.RepServices[0];
			Config.ListenPort = (short)_Port;
			Config.SQLServerURL = Url;
			Config.LicencePath = Path.Combine(_Dir, "licence") + Path.DirectorySeparatorChar;
			Config.TmpPath = Path.Combine(_Dir, "tmp") + Path.DirectorySeparatorChar;
			_ConfFile = Path.Combine(_Dir, "repdconf.xml");
			Configs.SaveToXmlFile(_ConfFile);
		}

		public void Dispose()
		{
			try { Directory.Delete(_Dir, true); } catch { }
			_Sql(_Admin, "DROP DATABASE IF EXISTS " + _Url.Path + " WITH (FORCE)");
		}

		static string _Root()
		{
			for (DirectoryInfo D = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); D != null; D = D.Parent)
				if (File.Exists(Path.Combine(D.FullName, "db/schema.sql")))
					return D.FullName;
			throw new FileNotFoundException("db/schema.sql");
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

		Process _Start(string Args)
		{
			ProcessStartInfo Info = new ProcessStartInfo("script", "-qfec \"exec mono '" + Path.Combine(Root, "bin/RensarenRepConsole.exe") + "' conf='" + _ConfFile + "' " + Args + "\" /dev/null");
			Info.UseShellExecute = false;
			Info.RedirectStandardInput = true;
			Info.RedirectStandardOutput = true;
			Info.StandardOutputEncoding = Encoding.UTF8;
			Info.WorkingDirectory = Root;
			Info.EnvironmentVariables["MONO_IOMAP"] = "all";
			return Process.Start(Info);
		}

		/// <summary>
		/// The console opens the database, listens, answers the anonymous "profiles" and the
		/// discovery, refuses the login without a licence, and stops cleanly on Ctrl-C.
		/// </summary>
		[Fact]
		public void LaConsoleDemarreRepondEtSArreteSurCtrlC()
		{
			Process Serveur = _Start("");
			Thread Reader = new Thread(() => Serveur.StandardOutput.ReadToEnd());
			Reader.Start();
			try
			{
				RepStream Anonyme = new RepStream();
				for (int i = 0; ; i++)
				{
					try { Anonyme.Connect("127.0.0.1", _Port, 5000); break; }
					catch (IOException) when (i < 150 && !Serveur.HasExited) { Thread.Sleep(200); }
				}
				RepMessage Profils = Anonyme.Send(new ProgressTraitment(), "profiles");
				Anonyme.Close();
				Assert.Equal(RepProtocol.OK, Profils.AnswerCode);
				Assert.Equal(new[] { "caisse", "gerant" }, Array.ConvertAll(Profils.StringDatas, p => SerializableXml<RepProfil>.LoadFromXML(p).CompleteName));

				// The client turns the refusal into error 33554491 and keeps the MagicNumber.
				OpenConfig Config = new OpenConfig();
				UEG_Exception Refus = Assert.Throws<UEG_Exception>(() => new RepStream().Open(new ProgressTraitment(), "127.0.0.1", "caisse", "", Config, _Port));
				Assert.Equal(33554491, Refus.UError.IdErr);
				Assert.NotEqual("", Config.MagicNumber);

				using (UdpClient Udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
				{
					Udp.Client.ReceiveTimeout = 5000;
					byte[] Ask = Encoding.ASCII.GetBytes("ASK " + Announce.announce + ":" + ((IPEndPoint)Udp.Client.LocalEndPoint).Port);
					for (int p = 1000; p < 1100; p++)
						Udp.Send(Ask, Ask.Length, new IPEndPoint(IPAddress.Loopback, p));
					// Other services of the machine may answer too: ours is among the answers.
					IPEndPoint From = null;
					string Answer = "";
					while (!Answer.Contains("<Port>" + _Port + "</Port>"))
						Answer = Encoding.UTF8.GetString(Udp.Receive(ref From));
					Assert.StartsWith("ANSWER ", Answer);
				}

				Serveur.StandardInput.Write('\x03');
				Serveur.StandardInput.Flush();
				Assert.True(Serveur.WaitForExit(20000), "no stop on Ctrl-C");
				Assert.Equal(0, Serveur.ExitCode);
				Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", _Port));
			}
			finally
			{
				if (!Serveur.HasExited)
					Serveur.Kill();
				Reader.Join(5000);
			}
		}

		/// <summary>
		/// "help" prints the options and ends the program before the services start.
		/// </summary>
		[Fact]
		public void HelpAfficheLesOptionsSansLancerLesServices()
		{
			Process Serveur = _Start("help");
			string Output = "";
			Thread Reader = new Thread(() => { Output = Serveur.StandardOutput.ReadToEnd(); });
			Reader.Start();
			try
			{
				Assert.True(Serveur.WaitForExit(60000), "help did not end");
				Reader.Join(5000);
				Assert.Contains("conf=<>", Output);
				Assert.DoesNotContain(":" + _Port, Output);
			}
			finally
			{
				if (!Serveur.HasExited)
					Serveur.Kill();
			}
		}
	}
}
