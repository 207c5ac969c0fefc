using System;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using logger;
using NetworkLayer.Utilitaires;
using Npgsql;
using RepClient;

namespace RepGestionBase.Tests
{
	/// <summary>
	/// A database of its own (RENSAREN_TEST_DB + "_repgestionbase_" + a random suffix, dropped at
	/// the end) loaded from db/schema.sql, and a repdconf.xml for one service on 127.0.0.1 with an
	/// empty LicencePath.
	/// </summary>
	public class BaseServeur : IDisposable
	{
		readonly VNWURL _Admin;
		public readonly VNWURL Url;
		public readonly string Dir = Path.Combine(Path.GetTempPath(), "repgestionbase-tests-" + Guid.NewGuid().ToString("N"));
		public readonly string ConfFile;
		public readonly int Port;
		public readonly RepConfigsCollection Configs = new RepConfigsCollection();

		public BaseServeur()
		{
			VNWURL Admin = _Admin = VNWURL.FromString(Environment.GetEnvironmentVariable("RENSAREN_TEST_DB") ?? "pgsql://rensaren:rensaren@127.0.0.1:5432/rensaren_test");
			Url = Admin.Clone();
			Url.Path = Admin.Path + "_repgestionbase_" + Guid.NewGuid().ToString("N").Substring(0, 8);
			Run(Admin, "CREATE DATABASE " + Url.Path);
			Sql(File.ReadAllText(SchemaFile()));

			Directory.CreateDirectory(Path.Combine(Dir, "tmp"));
			Directory.CreateDirectory(Path.Combine(Dir, "licence"));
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

			RepConfig Config = new RepConfig();
			Config.IsMasterRep = true;
			Config.HostName = "localhost";
			Config.ListenAddress = "127.0.0.1";
			Config.ListenPort = (short)Port;
			Config.SQLServerURL = Url;
			Config.LicencePath = Path.Combine(Dir, "licence") + Path.DirectorySeparatorChar;
			Config.TmpPath = Path.Combine(Dir, "tmp") + Path.DirectorySeparatorChar;
			Configs.RepServices.Add(Config);
			ConfFile = Path.Combine(Dir, "repdconf.xml");
			Configs.SaveToXmlFile(ConfFile);
		}

		internal static string SchemaFile()
		{
			for (DirectoryInfo D = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); D != null; D = D.Parent)
				if (File.Exists(Path.Combine(D.FullName, "db/schema.sql")))
					return Path.Combine(D.FullName, "db/schema.sql");
			throw new FileNotFoundException("db/schema.sql");
		}

		public object Sql(string Query)
		{
			return Run(Url, Query);
		}

		static object Run(VNWURL Target, string Query)
		{
			using (NpgsqlConnection C = new NpgsqlConnection(string.Format("Host={0};Port={1};Username={2};Password={3};Database={4};Pooling=false", Target.Host, Target.Port == 0 ? 5432 : Target.Port, Target.User, Target.Password, Target.Path)))
			{
				C.Open();
				using (NpgsqlCommand Cmd = new NpgsqlCommand(Query, C))
					return Cmd.ExecuteScalar();
			}
		}

		/// <summary>
		/// The service's own settings as its record in the replication schema saves them (070
		/// VisualRepRecord through 017 Update.Replicateur: its store and its repconf), written by
		/// an operation of the service on its row; the service then reads them again.
		/// </summary>
		public static void ReglerService(RepDaemon.RepDaemon Daemon, Action<RepClient.Utilitaires.RepRemoteConfig> Reglages)
		{
			RepClient.Utilitaires.RepRemoteConfig Config = RepClient.Utilitaires.RepRemoteConfig.LoadFromXML(Daemon.Config.RemoteConfiguration.ToXml());
			Reglages(Config);
			Replication.Instruction Ligne = new Replication.InstructionUpdate("rep_replicateur", new Replication.Field[] {
				new Replication.Field("no_magasin", Config.NoMagasin == "" ? "%nil%" : Config.NoMagasin), new Replication.Field("repconf", Config.ToXml()) }, Daemon.NoReplicateur);
			System.Data.IDbConnection Connexion = Daemon.SqlPool.GetConnection(new TemplateObjet.ProgressTraitment());
			try
			{
				new Replication.Operation(new Replication.RepJob(Ligne)).TraitementOperation(new TemplateObjet.ProgressTraitment(), Daemon.CreateEnvironment(), Connexion);
			}
			finally
			{
				Daemon.SqlPool.Close(Connexion);
			}
		}

		public void Dispose()
		{
			try { Directory.Delete(Dir, true); } catch { }
			Run(_Admin, "DROP DATABASE IF EXISTS " + Url.Path + " WITH (FORCE)");
		}
	}
}
