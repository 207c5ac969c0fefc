using System;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using logger;
using NetworkLayer.Utilitaires;
using RepClient;
using RepCommon;

namespace LienSGBDM.Tests
{
	/// <summary>
	/// The replication server started in this process: a database of its own
	/// (RENSAREN_TEST_DB + "_liensgbdm_" + a random suffix, loaded from db/schema.sql, dropped at
	/// the end), a licence signed in memory with TestKeys in LicencePath, a RepDaemon listening on a
	/// free port of 127.0.0.1, and the profile "caisse" to log in with.
	/// </summary>
	public class ServeurDeTest : IDisposable
	{
		readonly VNWURL _Admin = VNWURL.FromString(Environment.GetEnvironmentVariable("RENSAREN_TEST_DB") ?? "pgsql://rensaren:rensaren@127.0.0.1:5432/rensaren_test");
		public readonly VNWURL Url;
		public readonly int Port;
		public readonly RepDaemon.RepDaemon Daemon;
		public const string MotDePasse = "secret";
		readonly string _Dir = Path.Combine(Path.GetTempPath(), "liensgbdm-tests-" + Guid.NewGuid().ToString("N"));
		readonly JaldaNex.Tests.TestKeys _Keys = new JaldaNex.Tests.TestKeys();

		public ServeurDeTest(string OptionName = null, string OptionValue = null)
		{
			Url = _Admin.Clone();
			Url.Path = _Admin.Path + "_liensgbdm_" + Guid.NewGuid().ToString("N").Substring(0, 8);
			Run(_Admin, "CREATE DATABASE " + Url.Path);
			Sql(File.ReadAllText(Path.Combine(Racine, "db/schema.sql")));
			// The profile holds the MD5 of the password, which the login challenge is answered with.
			Sql("INSERT INTO profil (no_profil, utilisateur, password, rights) VALUES ('1', 'caisse', '" + JaldaNex.Md5Hash.HexaHash(System.Text.Encoding.UTF8.GetBytes(MotDePasse)) + "', '')");
			Sql("INSERT INTO internaldatas VALUES ('BDDNUR', '3')");

			Directory.CreateDirectory(Path.Combine(_Dir, "licence"));
			File.WriteAllText(Path.Combine(_Dir, "licence", "licence.xml"), JaldaNex.Tests.TestKeys.Licence("T-1", 2, OptionName, OptionValue));
			// RepConfig.ListenPort is a short: a free port below 32768.
			for (Port = 20000 + new Random().Next(10000); ; Port++)
			{
				try
				{
					TcpListener Free = new TcpListener(IPAddress.Loopback, Port);
					Free.Start();
					Free.Stop();
					break;
				}
				catch (SocketException) { }
			}
			RepConfigsCollection Configs = new RepConfigsCollection();
			RepConfig Config = new RepConfig();
			Config.IsMasterRep = true;
			Config.HostName = "localhost";
			Config.ListenAddress = "127.0.0.1";
			Config.ListenPort = (short)Port;
			Config.SQLServerURL = Url;
			Config.SQLServerROURL = Url.Clone();
			Config.LicencePath = Path.Combine(_Dir, "licence") + Path.DirectorySeparatorChar;
			Config.TmpPath = Path.Combine(_Dir, "tmp") + Path.DirectorySeparatorChar;
			Configs.RepServices.Add(Config);
			string ConfFile = Path.Combine(_Dir, "repdconf.xml");
			Configs.SaveToXmlFile(ConfFile);

			Daemon = new RepDaemon.RepDaemon(Config, Configs, ConfFile, RensarenLogs.logs);
			Daemon.Prepare();
			Daemon.Run();
		}

		public void Dispose()
		{
			SGBDM.Replicateur.Close();
			SGBDM.ListeConnexions.CloseConnections();
			Daemon.Stop();
			Daemon.SqlPool.CloseConnections();
			_Keys.Dispose();
			try { Directory.Delete(_Dir, true); } catch { }
			Run(_Admin, "DROP DATABASE IF EXISTS " + Url.Path + " WITH (FORCE)");
		}

		/// <summary>
		/// Logs SGBDM.Replicateur in as the client does (050 ConnectionUtilisateur: OpenMultiHosts
		/// on "host:port").
		/// </summary>
		public void Connexion()
		{
			SGBDM.Replicateur.OpenMultiHosts(new TemplateObjet.ProgressTraitment(), "127.0.0.1:" + Port, "caisse", MotDePasse, new OpenConfig());
		}

		public static string Racine
		{
			get
			{
				for (DirectoryInfo D = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); D != null; D = D.Parent)
					if (File.Exists(Path.Combine(D.FullName, "db/schema.sql")))
						return D.FullName;
				throw new FileNotFoundException("db/schema.sql");
			}
		}

		public object Sql(string Query)
		{
			return Run(Url, Query);
		}

		static object Run(VNWURL Target, string Query)
		{
			using (IDbConnection C = StringSQL.CreateConnection(Target))
			{
				C.Open();
				IDbCommand Cmd = C.CreateCommand();
				Cmd.CommandText = Query;
				return Cmd.ExecuteScalar();
			}
		}
	}
}
