namespace RepDaemon
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.IO;
	using System.Threading;
	using LoadResources;
	using logger;
	using PlugIns;
	using RepClient;
	using RepClients.Utilitaires;

	/// <summary>
	/// Ferme des services de réplication de la machine : un RepDaemon par service actif de
	/// repdconf.xml. Run les met à l'écoute et rend la main quand la ferme est arrêtée (Stop, ou
	/// Ctrl-C en console).
	/// </summary>
	public class RepServicesFarm : IEnumerable<RepDaemon>
	{
		readonly string _ConfPath;
		readonly VLogger _Logs;
		readonly RepConfigsCollection _Configs;
		readonly List<RepDaemon> _Daemons = new List<RepDaemon>();
		readonly ManualResetEvent _Stopped = new ManualResetEvent(false);

		/// <summary>
		/// Lit la configuration ; une configuration absente ou illisible est journalisée et laisse
		/// la ferme sans service, ce que Prepare signale.
		/// </summary>
		public RepServicesFarm(string ConfPath, VLogger Logs)
		{
			_ConfPath = ConfPath;
			_Logs = Logs;
			try
			{
				_Configs = RepConfigsCollection.LoadFromXmlFileWithError(ConfPath);
			}
			catch (Exception E)
			{
				_Logs.AddError(E);
			}
			if (_Configs == null)
				_Configs = new RepConfigsCollection();
		}

		/// <summary>
		/// Enregistre les tâches CRON des modules (plug-ins du répertoire du programme), crée un
		/// service par configuration active et le prépare (licence, base de données).
		/// </summary>
		public void Prepare()
		{
			if (_Configs.RepServices.Count == 0)
				throw new ArgumentException(LoadPack.StringFormat("Aucun service de réplication n'est configuré dans {0} !", _ConfPath));
			string PluginDir = Path.GetDirectoryName(typeof(RepServicesFarm).Assembly.Location);
			PluginManager.DefaultManager.LookForPlugins(PluginDir, "*.dll", true, null, true);
			// Les paramètres que déclarent les modules (le client fait de même à son démarrage).
			PluginManager.DefaultManager.SetParamsList(Parametre.Params.Set);
			// Les catégories de filtres des modules, que lisent les filtres des tâches CRON (le client aussi).
			Filters.FilterComponent.ReconstructBuildinCategories();

			foreach (RepConfig Config in _Configs.RepServices)
			{
				if (!Config.Active)
					continue;
				RepDaemon Daemon = new RepDaemon(Config, _Configs, _ConfPath, _Logs);
				Daemon.Farm = this;
				Daemon.Prepare();
				_Daemons.Add(Daemon);
			}
		}

		/// <summary>
		/// Met les services à l'écoute, puis attend l'arrêt de la ferme.
		/// </summary>
		public void Run()
		{
			_Stopped.Reset();
			if (RepDaemon._ExecutingMethod == UpdateParams.ExecutingMethod.Console)
				Console.CancelKeyPress += new ConsoleCancelEventHandler(_CancelKeyPress);
			foreach (RepDaemon Daemon in _Daemons)
				Daemon.Run();
			_Stopped.WaitOne();
		}

		void _CancelKeyPress(object sender, ConsoleCancelEventArgs e)
		{
			e.Cancel = true;
			new Thread(Stop).Start();
		}

		/// <summary>
		/// Arrête chaque service (connexions des postes fermées, base libérée).
		/// </summary>
		public void Stop()
		{
			lock (_Daemons)
			{
				foreach (RepDaemon Daemon in _Daemons)
				{
					try
					{
						Daemon.Stop();
						Daemon.SqlPool.CloseConnections();
					}
					catch (Exception E)
					{
						_Logs.AddError(E);
					}
				}
			}
			_Stopped.Set();
		}

		public IEnumerator<RepDaemon> GetEnumerator()
		{
			return _Daemons.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
