using System;
using System.IO;
using logger;
using NetworkLayer.Comm;
using RepClient;
using RepClient.RepMessaging;
using RepDaemon;
using RepDaemon.Queries;
using RepGestionBase.Tests;
using RepGestionBase.Utilitaire.TacheCron;
using TemplateObjet;

namespace mellaNia.Tests
{
	/// <summary>
	/// The replication service as the farm prepares it (every plug-in of its folder, their
	/// parameters), in this process: a database of its own (BaseServeur), a licence signed in
	/// memory with the options given, and a session logged in as profile "1" (all rights), through
	/// which the tests send LAUNCHCRON. Mail goes to the SMTP stand-in (stubs/SmtpServer).
	/// </summary>
	public class ServiceImports : IDisposable
	{
		public const string Plugin = "ralrifen-Referencier";
		public readonly BaseServeur Base = new BaseServeur();
		public readonly RepDaemon.RepDaemon Daemon;
		public readonly Stubs.SmtpServer Smtp = new Stubs.SmtpServer();
		/// <summary>A folder of the test, removed at the end.</summary>
		public readonly string Dossier = Path.Combine(Path.GetTempPath(), "mellania-tests-" + Guid.NewGuid().ToString("N"));
		readonly JaldaNex.Tests.TestKeys _Keys = new JaldaNex.Tests.TestKeys();
		static bool _PluginsCharges;

		public ServiceImports() : this("PluginDataImport", "OptionImportInvent") { }

		public ServiceImports(params string[] Options)
		{
			Directory.CreateDirectory(Dossier);
			// As RepServicesFarm.Prepare: the plug-ins of the service's folder, then their parameters.
			if (!_PluginsCharges)
			{
				PlugIns.PluginManager.DefaultManager.LookForPlugins(Path.GetDirectoryName(typeof(mellaNia.PlugInfos).Assembly.Location), "*.dll", true, null, true);
				PlugIns.PluginManager.DefaultManager.SetParamsList(global::Parametre.Params.Set);
				Filters.FilterComponent.ReconstructBuildinCategories();
				_PluginsCharges = true;
			}
			File.WriteAllText(Path.Combine(Base.Configs.RepServices[0].LicencePath, "licence.xml"), Licence(Options));
			Base.Sql("INSERT INTO internaldatas VALUES ('BDDNUR', '3')");
			Daemon = new RepDaemon.RepDaemon(Base.Configs.RepServices[0], Base.Configs, Base.ConfFile, RensarenLogs.logs);
			Daemon.Prepare();
			BaseServeur.ReglerService(Daemon, Service => { Service.SmtpHost = "127.0.0.1"; Service.SmtpPort = Smtp.Port; });
		}

		/// <summary>
		/// The session of profile "1", logged in at the first task the test launches, so that the
		/// parameters the test puts in params_profil are those of the login.
		/// </summary>
		public RepSession Session
		{
			get
			{
				if (_Session == null)
				{
					// As the login builds the session (AnonymousQueries): the parameters of the user's
					// profile applied to the plug-ins; here a profile holding every right.
					TemplateObjet.ParamsControl.ParamsValues Parametres = new RepGestionBase.ParamStock(Daemon.ParamsSet) { UseLocal = false }.Load(new ProgressTraitment(), Daemon.Licence, Daemon.SqlPool, "", "1");
					PlugIns.PluginManager.DefaultManager.ApplyOptions(Parametres);
					_Session = new RepSession(Daemon);
					_Session.Login("1", new RepGestionBase.RepEnvironment(Daemon, -1, Daemon.Licence.Replicateurs, "", new JaldaNex.Rights(true), Parametres), Daemon.SqlPool.GetConnection(new ProgressTraitment()));
				}
				return _Session;
			}
		}
		RepSession _Session;

		/// <summary>A parameter of profile "1" (params_profil), read at the login.</summary>
		public void Parametre(string Cle, string Valeur)
		{
			Sql("INSERT INTO params_profil (no_params_profil, no_profil, params_key, params_value) VALUES ((SELECT count(*) + 1 FROM params_profil), '1', '" + Cle + "', '" + Valeur + "')");
		}

		/// <summary>
		/// A licence signed with the run-time key, carrying each option given (value "1", or the
		/// value after '=': "Specifics=Private").
		/// </summary>
		static string Licence(string[] Options)
		{
			JaldaNex.JaldaNex l = JaldaNex.JaldaNex.CreateLicenceFromString(JaldaNex.Tests.TestKeys.Licence("T-1", 2));
			foreach (string Option in Options)
				l[(JaldaNex.JaldaNexOptions)Enum.Parse(typeof(JaldaNex.JaldaNexOptions), Option.Split('=')[0])] = Option.Contains("=") ? Option.Split('=')[1] : "1";
			return l.GenerateLicence(null);
		}

		public void Dispose()
		{
			if (_Session != null)
				_Session.Close();
			Daemon.SqlPool.CloseConnections();
			Smtp.Dispose();
			_Keys.Dispose();
			Base.Dispose();
			try { Directory.Delete(Dossier, true); } catch { }
		}

		public object Sql(string Query)
		{
			return Base.Sql(Query);
		}

		/// <summary>
		/// "LAUNCHCRON new": the task the client describes (CronTacheLaunchArgs), run by the service
		/// at once for the logged-in profile. Gives the answer code and the task's message.
		/// </summary>
		public RepMessage LancerCron(Type Tache, string Configuration)
		{
			CronTacheLaunchArgs Args = new CronTacheLaunchArgs(Tache.Name, Plugin, Tache, 0, Configuration);
			VNWPacket Answer = new LaunchCronQuery().ExecuteQuery(null, VNWPacket.BuildQuery("LAUNCHCRON", "new " + Args.ToXml()), new object[] { Session });
			return new RepMessage((RepProtocol)Convert.ToInt32(Answer.Query), Answer.Data);
		}
	}
}
