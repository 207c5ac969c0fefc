using System;
using System.Data;
using System.IO;
using System.Reflection;
using logger;
using NetworkLayer.Utilitaires;
using Npgsql;
using PlugIns;
using RepClient;
using RepGestionBase.Utilitaire.TacheCron;
using TemplateObjet;

namespace RepMetier.Tests
{
	/// <summary>
	/// A scratch database (RENSAREN_TEST_DB + "_cron_" + name) loaded from db/schema.sql, and a
	/// licensed replication service (084 RepDaemon) prepared on it, whose base number (BDDNUR) is 1.
	/// Shared by the tests of the parts whose jobs run in the service (024, 028, 043, 074).
	/// </summary>
	public sealed class BaseCron : IDisposable
	{
		readonly VNWURL _Admin;
		public readonly VNWURL Url;
		readonly string _Dir = Path.Combine(Path.GetTempPath(), "cron-" + Guid.NewGuid().ToString("N"));
		readonly JaldaNex.Tests.TestKeys _Keys = new JaldaNex.Tests.TestKeys();
		public readonly global::RepDaemon.RepDaemon Daemon;
		public readonly IDbConnection SqlConnection;

		/// <param name="PlugIn">The assembly whose plug-in registers the tasks run by RunTask.</param>
		public BaseCron(string Nom, Assembly PlugIn = null)
		{
			VNWURL Test = VNWURL.FromString(Environment.GetEnvironmentVariable("RENSAREN_TEST_DB") ?? "pgsql://rensaren:rensaren@127.0.0.1:5432/rensaren_test");
			Url = Test.Clone();
			Url.Path = Test.Path + "_cron_" + Nom;
			_Admin = Test.Clone();
			_Admin.Path = "postgres";
			Run(_Admin, "DROP DATABASE IF EXISTS " + Url.Path + " WITH (FORCE)");
			Run(_Admin, "CREATE DATABASE " + Url.Path);
			Sql(File.ReadAllText(SchemaFile()));
			Sql("INSERT INTO internaldatas (data_name, data_value) VALUES ('BDDNUR', '1')");

			Directory.CreateDirectory(Path.Combine(_Dir, "licence"));
			File.WriteAllText(Path.Combine(_Dir, "licence", "licence.xml"), JaldaNex.Tests.TestKeys.Licence("L-TEST", 1));
			RepConfig Config = new RepConfig();
			Config.IsMasterRep = true;
			Config.SQLServerURL = Url;
			Config.LicencePath = Path.Combine(_Dir, "licence") + Path.DirectorySeparatorChar;
			Config.TmpPath = Path.Combine(_Dir, "tmp") + Path.DirectorySeparatorChar;
			RepConfigsCollection Configs = new RepConfigsCollection();
			Configs.RepServices.Add(Config);
			Daemon = new global::RepDaemon.RepDaemon(Config, Configs, Path.Combine(_Dir, "repdconf.xml"), RensarenLogs.logs);
			Daemon.Prepare();
			SqlConnection = Daemon.SqlPool.GetConnection(new ProgressTraitment());

			if (PlugIn != null)
				PluginManager.DefaultManager.LookForPlugins(Path.GetDirectoryName(PlugIn.Location), Path.GetFileName(PlugIn.Location), true, null, true);
		}

		/// <summary>Runs the task as the scheduler creates it from crontab; returns the message the task gives back.</summary>
		public string RunTask(string PluginEntryName, string ArgsXml)
		{
			CronTache Tache = CronTache.CreateFromOperation(PluginEntryName);
			Tache.Config = ArgsXml;
			return Tache.Run(new ProgressTraitment(), Daemon.CreateEnvironment(), SqlConnection, "test");
		}

		static string SchemaFile()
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

		public void Dispose()
		{
			Daemon.SqlPool.Close(SqlConnection);
			Run(_Admin, "DROP DATABASE IF EXISTS " + Url.Path + " WITH (FORCE)");
			_Keys.Dispose();
			try { Directory.Delete(_Dir, true); } catch { }
		}
	}
}
