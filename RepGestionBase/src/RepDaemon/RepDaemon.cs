namespace RepDaemon
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.IO;
	using System.Net;
	using JaldaNex;
	using LoadResources;
	using logger;
	using NetworkLayer.Comm;
	using RepClient;
	using RepClient.RepMessaging;
	using RepClients.Utilitaires;
	using RepCommon;
	using RepCommon.Constantes;
	using RepCommon.Utilitaires;
	using global::RepDaemon.Queries;
	using global::RepDaemon.Utilitaires.AdConsole;
	using RepGestionBase;
	using RepGestionBase.Replication;
	using RepGestionBase.Utilitaire.IMessage;
	using RepGestionBase.Utilitaire.TacheCron;
	using TemplateObjet;
	using TemplateObjet.ParamsControl;

	/// <summary>
	/// Service de réplication : un démon VNW à l'écoute de l'adresse et du port de son RepConfig,
	/// relié à sa base PostgreSQL, qui répond aux commandes des postes (RepDaemon.Queries).
	/// </summary>
	public class RepDaemon : ReplicationDaemon
	{
		#region Statiques
		/// <summary>
		/// Mode de lancement (console ou service Windows), repris par les mises à jour.
		/// </summary>
		public static UpdateParams.ExecutingMethod _ExecutingMethod = UpdateParams.ExecutingMethod.Console;

		/// <summary>
		/// Répertoire de repdconf.xml : /etc/rensaren/ sous Unix, C:\etc\rensaren\ sous Windows.
		/// </summary>
		public static string _ConfPath = (System.Environment.OSVersion.Platform == PlatformID.Unix || System.Environment.OSVersion.Platform == PlatformID.MacOSX)
			? "/etc/rensaren/" : @"C:\etc\rensaren\";

		/// <summary>
		/// Programme lancé (la console), que update.exe relance après une mise à jour ; son
		/// répertoire est celui dont la mise à jour remplace les fichiers, update.exe compris.
		/// </summary>
		public static string _ExeFullFile = System.Reflection.Assembly.GetEntryAssembly() != null
			? System.Reflection.Assembly.GetEntryAssembly().Location : typeof(RepDaemon).Assembly.Location;

		/// <summary>
		/// A appeler une fois avant de construire la ferme : les exceptions qui échappent aux
		/// threads des services finissent dans le journal.
		/// </summary>
		public static void InitRepDaemon()
		{
			AppDomain.CurrentDomain.UnhandledException -= _UnhandledException;
			AppDomain.CurrentDomain.UnhandledException += _UnhandledException;
		}

		static void _UnhandledException(object sender, UnhandledExceptionEventArgs e)
		{
			if (e.ExceptionObject is Exception)
				RensarenLogs.logs.AddCritical((Exception)e.ExceptionObject);
		}
		#endregion

		/// <summary>
		/// Numéro du service dans rep_replicateur (LoadRemoteConfiguration), vide tant qu'il n'y
		/// figure pas ; HELLO le donne aux postes (la tâche CRON nouvelle s'y rattache).
		/// </summary>
		public string NoReplicateur = "";

		#region Options de lancement
		/// <summary>Accepter le certificat du service parent sans vérification ("force").</summary>
		public bool AutoAcceptCertificateValidating = false;
		/// <summary>Console colorée des messages ("color", "bcolor").</summary>
		public ExtConsole ExtConsole;
		/// <summary>Lancé par une mise à jour ("update").</summary>
		public bool StartByAnUpdate = false;
		/// <summary>Journaliser le débogage quelle que soit la configuration ("debug").</summary>
		public bool ForceDebug = false;
		#endregion

		readonly RepConfigsCollection _Configs;
		readonly string _ConfFile;
		bool _LicenceLoaded = false;
		NewAnnouncer _Announcer;
		readonly ProgressTraitment _GeneralTraitment = new ProgressTraitment();

		/// <summary>
		/// La licence du service a-t-elle été chargée depuis LicencePath ? Sans elle le service ne
		/// répond qu'aux commandes anonymes.
		/// </summary>
		public bool LicenceLoaded { get { return _LicenceLoaded; } }

		/// <summary>Fichier repdconf.xml du service, que update.exe redonne à la console relancée.</summary>
		public string ConfFile { get { return _ConfFile; } }

		/// <summary>
		/// Dernière écriture reçue des postes (WRITEBASE, COMMIT), pour querycache.
		/// </summary>
		public DateTime LastWrite = DateTime.MinValue;

		/// <summary>
		/// Sauvegarde de la base prise à l'isolation du service (ISOLATION ISOLATE) ; null quand
		/// le service n'est pas isolé.
		/// </summary>
		public string IsolationBackup = null;

		/// <summary>
		/// Envoi des travaux de réplication vers le service superviseur (Send) et leur réception
		/// depuis celui-ci (Receive) : CTRLREP PAUSE|UNPAUSE SEND|RECEIVE les suspend et les reprend.
		/// Les postes le lisent dans l'état du service (REPSTATE).
		/// </summary>
		public RepState.PropagateWay Propagation = RepState.PropagateWay.Send | RepState.PropagateWay.Receive;

		/// <summary>Ferme qui a créé le service ; null hors ferme.</summary>
		internal RepServicesFarm Farm;

		public RepDaemon(RepConfig Config, RepConfigsCollection Configs, string ConfFile, VLogger Logs)
			: base(Logs, RepQuery.CreateAll())
		{
			_config = Config;
			_Configs = Configs;
			_ConfFile = ConfFile;
			_environment = new JaldaNexKeeper();
			DaemonStart += new DaemonStartEventHandler(_DaemonStart);
			DaemonStop += new DaemonStopEventHandler(_DaemonStop);
			AskPacket += new AskPacketEventHandler(_AskPacket);
			CreateContext += new CreateContextEventHandler(_CreateContext);
			SlotDetached += new AttachmentSlotEventHandler(_SlotDetached);
		}

		#region Préparation et lancement
		/// <summary>
		/// Charge la licence, crée le répertoire temporaire et ouvre la base de données.
		/// </summary>
		public void Prepare()
		{
			if (Config.TmpPath != "" && !Directory.Exists(Config.TmpPath))
				Directory.CreateDirectory(Config.TmpPath);

			SqlPool.MaxConcurrentConnect = Config.RemoteConfiguration.MaxSqlConnections;
			SqlPool.DbURL = Config.SQLServerURL;
			IDbConnection SqlConnection = SqlPool.GetConnection(_GeneralTraitment);
			try
			{
				Information(LoadPack.StringFormat("Base de données {0} ouverte sur {1}", Config.SQLServerURL.Path, Config.SQLServerURL.Host));
				// Le NUR de la base (BDDNUR) n'est lu qu'à la première connexion du pool.
				_LoadLicence();
				// Marques des opérations déjà nettoyées (CLEANED_REPMAP), que lit OpIdUtils.InBaseExists.
				LocalOldOpsReplicationMap = RepGestionBase.Replication.Utilities.RepMap.CreateFromString(this, SqlPool.GetInternalDataValue(_GeneralTraitment, SqlConnection, RepGestionSQL.SqlConnectionsPool.InternalDataTypes.CleanRepMap, ""));
				_LoadService(SqlConnection);
			}
			finally
			{
				SqlPool.Close(SqlConnection);
			}
		}

		/// <summary>
		/// La ligne du service dans rep_replicateur, faite au besoin (licence chargée), puis lue.
		/// </summary>
		internal void _LoadService(IDbConnection SqlConnection)
		{
			if (_LicenceLoaded && Config.IsMasterRep)
				_CreateMasterService(SqlConnection);
			LoadRemoteConfiguration(SqlConnection);
		}

		/// <summary>
		/// Le premier service superviseur d'une base y crée sa ligne de rep_replicateur (son url, son
		/// port, sa configuration distante par défaut), avec les tâches CRON système d'un
		/// superviseur au nom du premier profil de la base ; les services inférieurs sont créés
		/// depuis le schéma de la réplication du poste, sous leur service parent.
		/// </summary>
		void _CreateMasterService(IDbConnection SqlConnection)
		{
			IDbCommand Cmd = SqlConnection.CreateCommand();
			Cmd.CommandText = "SELECT COUNT(*) FROM rep_replicateur WHERE quarantaine = 0 AND COALESCE(no_replicateur_maitre, '') = ''";
			if (Convert.ToInt64(Cmd.ExecuteScalar()) > 0)
				return;
			Cmd.CommandText = "SELECT MIN(no_profil) FROM profil WHERE quarantaine = 0";
			object NoProfil = Cmd.ExecuteScalar();
			Instruction Service = new InstructionInsert("rep_replicateur", new Field("url", Config.HostName), new Field("port", (int)Config.ListenPort), new Field("repconf", Config.RemoteConfiguration.ToXml()));
			Service.Instructions.Add(CronTache.CreateCronTaskForNewRep(NoProfil is DBNull ? "" : Convert.ToString(NoProfil), true));
			new Operation(new RepJob(Service)).TraitementOperation(_GeneralTraitment, CreateEnvironment(), SqlConnection);
		}

		/// <summary>
		/// Partie distante de la configuration : la ligne de rep_replicateur du service (son url et
		/// son port), que le schéma de la réplication du poste enregistre. Relue au démarrage et
		/// après chaque opération qui écrit dans rep_replicateur ; sans ligne, les valeurs par défaut.
		/// </summary>
		public void LoadRemoteConfiguration(IDbConnection SqlConnection)
		{
			IDbCommand Cmd = SqlConnection.CreateCommand();
			Cmd.CommandText = "SELECT no_rep_replicateur, COALESCE(no_magasin, ''), repconf FROM rep_replicateur WHERE lower(url) = :url AND port = :port AND quarantaine = 0";
			IDbDataParameter Param = Cmd.CreateParameter();
			Param.ParameterName = "url";
			Param.Value = Config.HostName.ToLower();
			Cmd.Parameters.Add(Param);
			Param = Cmd.CreateParameter();
			Param.ParameterName = "port";
			Param.Value = (int)Config.ListenPort;
			Cmd.Parameters.Add(Param);
			string No = "", NoMagasin = "", Xml = "";
			using (IDataReader Reader = Cmd.ExecuteReader())
				if (Reader.Read())
				{
					No = Convert.ToString(Reader.GetValue(0));
					NoMagasin = Reader.GetString(1);
					Xml = Reader.GetString(2);
				}
			RepClient.Utilitaires.RepRemoteConfig Remote = (Xml == "" ? null : RepClient.Utilitaires.RepRemoteConfig.LoadFromXML(Xml)) ?? new RepClient.Utilitaires.RepRemoteConfig();
			if (NoMagasin != "")
				Remote.NoMagasin = NoMagasin;
			RepClient.Utilitaires.RepRemoteConfig Old = Config.RemoteConfiguration;
			NoReplicateur = No;
			Config.RemoteConfiguration = Remote;
			Config.ApplyRemoteChanges(SqlConnection, Old);
			Information(No == "" ? LoadPack.Translate("Le service n'est pas dans le schéma de la réplication (rep_replicateur)")
				: LoadPack.StringFormat("Configuration du service n°{0} chargée (magasin {1})", No, Remote.NoMagasin));
		}

		/// <summary>
		/// Licence du service : le fichier licence.xml de LicencePath, validé par la clé publique de
		/// JaldaNex. Sans licence valide, l'identifiant de la machine seul sert au MagicNumber.
		/// </summary>
		internal void _LoadLicence()
		{
			string LicenceFile = Path.Combine(Config.LicencePath, "licence.xml");
			try
			{
				Licence.LoadLicenceFromDisk(LicenceFile);
				_environment = new JaldaNexKeeper(Licence, SqlPool.BDD_NUR);
				_LicenceLoaded = true;
			}
			catch (Exception E)
			{
				_LicenceLoaded = false;
				Logs.AddWarning(new UEG_Exception(E, 33554491, LicenceFile));
				Information(LoadPack.StringFormat("Aucune licence valide dans {0} : seules les commandes anonymes sont servies (MagicNumber {1}).", Config.LicencePath, Environment.GetMagicNumber()));
			}
		}

		/// <summary>
		/// Resynchronisation générale : une demande de synchronisation pour chaque service hors
		/// quarantaine (InstGeneralResync), écrite par une opération.
		/// </summary>
		public void GeneralResync(ProgressTraitment Traitment, RepEnvironment Environment, IDbConnection SqlConnection)
		{
			new Operation(new RepJob(new InstGeneralResync(true))).TraitementOperation(Traitment, Environment, SqlConnection);
		}

		/// <summary>
		/// Met le service à l'écoute et annonce sa présence sur le réseau local.
		/// </summary>
		public void Run()
		{
			Start();
			if (_LicenceLoaded)
				StartDemonsModules();
			_CronStop.Reset();
			System.Threading.Thread CronThread = new System.Threading.Thread(_CronLoop);
			CronThread.IsBackground = true;
			CronThread.Name = "CRON/" + Config.ToString();
			CronThread.Start();
			try
			{
				_Announcer = new NewAnnouncer(Logs);
				_Announcer.AddService(_LicenceLoaded ? Licence : null, Config);
				_Announcer.Start();
			}
			catch (Exception E)
			{
				AddLogWarning(E);
			}
		}

		/// <summary>
		/// Arrête le service (toute la ferme quand il en fait partie) une seconde après la réponse
		/// en cours : une mise à jour qui s'installe ou une resynchronisation locale veulent le
		/// programme arrêté.
		/// </summary>
		public void StopSoon()
		{
			System.Threading.Thread Stopper = new System.Threading.Thread(delegate()
			{
				System.Threading.Thread.Sleep(1000);
				if (Farm != null)
					Farm.Stop();
				else
					Stop();
			});
			Stopper.IsBackground = true;
			Stopper.Start();
		}

		void _DaemonStart(VNWDaemon Daemon, ref bool bCancel, out IPAddress[] IpListen, out short Port)
		{
			IpListen = Config.GetListenAdresses();
			Port = Config.ListenPort;
		}

		void _DaemonStop(VNWDaemon Daemon, ref bool bCancel)
		{
			_CronStop.Set();
			foreach (object Demon in _DemonsModules)
				((Action)Delegate.CreateDelegate(typeof(Action), Demon, "Stop"))();
			_DemonsModules.Clear();
			if (_Announcer != null)
				_Announcer.Stop();
			_Announcer = null;
		}

		readonly System.Threading.ManualResetEvent _CronStop = new System.Threading.ManualResetEvent(false);

		/// <summary>
		/// Planificateur : chaque minute, lance les tâches de crontab dont une exécution tombe
		/// depuis le passage précédent.
		/// </summary>
		void _CronLoop()
		{
			DateTime LastCheck = DateTime.Now;
			while (!_CronStop.WaitOne(60000))
			{
				DateTime Now = DateTime.Now;
				try
				{
					IDbConnection SqlConnection = SqlPool.GetConnection(_GeneralTraitment);
					try
					{
						List<CronTache> Taches = new List<CronTache>();
						IDbCommand Cmd = SqlConnection.CreateCommand();
						Cmd.CommandText = "SELECT " + CronTache.GetSQLFields("c") + " FROM crontab AS c WHERE c.quarantaine = 0";
						using (IDataReader Reader = Cmd.ExecuteReader())
							while (Reader.Read())
							{
								try
								{
									Taches.Add(CronTache.LoadCronFromDataReader(Reader, "c"));
								}
								catch (Exception E)
								{
									AddLogWarning(E);
								}
							}
						foreach (CronTache Tache in Taches)
							if (Tache.NeedExecute(LastCheck, Now))
								Tache.Run(new ProgressTraitment(), CreateEnvironment(), SqlConnection, Config.ToString());
					}
					finally
					{
						SqlPool.Close(SqlConnection);
					}
					if (Now.Hour != LastCheck.Hour)
						TopHoraire();
				}
				catch (Exception E)
				{
					AddLogError(E);
				}
				LastCheck = Now;
			}
		}

		readonly List<object> _DemonsModules = new List<object>();

		/// <summary>
		/// Démons que les modules apportent au service : leurs classes construites sur
		/// (ReplicationDaemon, ProgressTraitment) qui ont Start, Stop et Invalidate(table), comme 077
		/// ipsPushToServer (la liaison avec les sites internet de si_site). Démarrés une fois, avec le
		/// service licencié (ou à l'installation de sa licence), arrêtés avec lui ; Invalidate leur
		/// signale chaque table qu'écrit une opération.
		/// </summary>
		public void StartDemonsModules()
		{
			lock (_DemonsModules)
				if (_DemonsModules.Count == 0)
					foreach (Type T in _TypesDesModules())
					{
						System.Reflection.ConstructorInfo Constructeur = T.GetConstructor(new Type[] { typeof(ReplicationDaemon), typeof(ProgressTraitment) });
						if (Constructeur != null && T.GetMethod("Invalidate", new Type[] { typeof(string) }) != null)
						{
							object Demon = Constructeur.Invoke(new object[] { this, _GeneralTraitment });
							((Action)Delegate.CreateDelegate(typeof(Action), Demon, "Start"))();
							_DemonsModules.Add(Demon);
						}
					}
		}

		/// <summary>
		/// Une opération a écrit dans Table : les démons des modules en sont avertis.
		/// </summary>
		public void Invalidate(string Table)
		{
			foreach (object Demon in _DemonsModules.ToArray())
				((Action<string>)Delegate.CreateDelegate(typeof(Action<string>), Demon, "Invalidate"))(Table);
		}

		/// <summary>
		/// Les classes publiques des assemblages des modules (plug-ins chargés).
		/// </summary>
		static IEnumerable<Type> _TypesDesModules()
		{
			List<System.Reflection.Assembly> Lues = new List<System.Reflection.Assembly>();
			foreach (PlugIns.Plugin Module in PlugIns.PluginManager.DefaultManager)
				if (!Lues.Contains(Module.Assembly))
				{
					Lues.Add(Module.Assembly);
					foreach (Type T in Module.Assembly.GetExportedTypes())
						yield return T;
				}
		}

		List<Action> _TachesHoraires;

		/// <summary>
		/// Top de chaque heure du planificateur : l'EntryPoint des tâches de fond que les modules
		/// apportent au service (classes de RepDaemon.TachesCron construites sur (ProgressTraitment,
		/// ReplicationDaemon), comme 076 ScanStockIdealAlerts), créées au premier top ; chacune compte
		/// ses tops.
		/// </summary>
		public void TopHoraire()
		{
			if (_TachesHoraires == null)
			{
				_TachesHoraires = new List<Action>();
				foreach (Type T in _TypesDesModules())
				{
					System.Reflection.ConstructorInfo Constructeur = T.Namespace == "RepDaemon.TachesCron" ? T.GetConstructor(new Type[] { typeof(ProgressTraitment), typeof(ReplicationDaemon) }) : null;
					System.Reflection.MethodInfo EntryPoint = T.GetMethod("EntryPoint", Type.EmptyTypes);
					if (Constructeur != null && EntryPoint != null)
					{
						object Tache = Constructeur.Invoke(new object[] { _GeneralTraitment, this });
						_TachesHoraires.Add(delegate { EntryPoint.Invoke(Tache, null); });
					}
				}
			}
			foreach (Action Tache in _TachesHoraires)
				Tache();
		}

		void _CreateContext(VNWDaemon Daemon, out object Context)
		{
			Context = new RepSession(this);
		}

		void _SlotDetached(VNWDaemon Daemon, VNWSlot Slot)
		{
			RepSession Session = Slot.ContextData as RepSession;
			if (Session != null)
				Session.Close();
		}

		/// <summary>
		/// Réponses du protocole aux incidents de la liaison (commande inconnue, erreur, ...).
		/// </summary>
		void _AskPacket(VNWDaemon Daemon, VNWSlot Slot, VNWPacket SourcePacket, VNWDaemonAction Action, out VNWPacket PacketToReturn)
		{
			RepProtocol Code;
			switch (Action)
			{
				case VNWDaemonAction.NoError: Code = RepProtocol.OK; break;
				case VNWDaemonAction.UnknowedCmd: Code = RepProtocol.UnknowedCmd; break;
				case VNWDaemonAction.BadArgs: Code = RepProtocol.BadParams; break;
				case VNWDaemonAction.BadFormattedCmd: Code = RepProtocol.BadFormat; break;
				case VNWDaemonAction.TooBadMsgNumber: Code = RepProtocol.LinkInstabilityDetected; break;
				case VNWDaemonAction.PacketLoose: Code = RepProtocol.BadFormat; break;
				default: Code = RepProtocol.Failed; break;
			}
			PacketToReturn = VNWPacket.BuildResponse(SourcePacket, (int)Code, EnumDescription.ReturnDescription(Code));
		}
		#endregion

		#region Options
		/// <summary>
		/// Recopie les entrées du journal de ce service sur Writer ("verbose").
		/// </summary>
		public void AddLogsStreams(TextWriter Writer)
		{
			LogMsgEventHandler Write = delegate(LogEntry Entry)
			{
				if (!ForceDebug && Entry.lType < Config.RemoteConfiguration.LogLevel)
					return;
				lock (Writer)
				{
					Writer.WriteLine(LoadPack.StringFormat("{0} ({1}) {2} - {3} : {4}", Config.ToString(), Entry.Instance, Entry.Date, Entry.lType, Entry.ExMessage));
					Writer.Flush();
				}
			};
			Logs.NewLogDebug += Write;
			Logs.NewLogNotice += Write;
			Logs.NewLogWarning += Write;
			Logs.NewLogError += Write;
			Logs.NewLogCritical += Write;
		}

		/// <summary>
		/// Niveau de journalisation du service (partie distante de la configuration).
		/// </summary>
		public void SetLogLevel(LogType Level)
		{
			Config.RemoteConfiguration.LogLevel = Level;
		}

		/// <summary>
		/// Réécrit repdconf.xml à partir de la configuration chargée ("rebuildconf").
		/// </summary>
		public void SaveConfig()
		{
			_Configs.SaveToXmlFile(_ConfFile);
		}

		/// <summary>
		/// Fichier temporaire neuf dans TmpPath.
		/// </summary>
		public override string GetNewTmpFilename()
		{
			return Config.TmpPath.TrimEnd(new char[] { '/', '\\' }) + Path.DirectorySeparatorChar + Guid.NewGuid().ToString("N") + ".tmp";
		}
		#endregion

		#region Etat de réplication
		/// <summary>
		/// Etat de réplication du service, identifié comme HELLO le présente (nom d'hôte, port, NUR).
		/// </summary>
		public RepState GetRepState()
		{
			RepState State = new RepState();
			State.ServiceID = new RepState.IDReplicateur(Config.HostName, Config.ListenPort, Environment.NUR);
			State.OptionPropagate = Propagation;
			State.IsPropagating = Propagation;
			return State;
		}

		/// <summary>
		/// Suspend ou reprend l'envoi ou la réception des travaux de réplication, et le notifie aux
		/// postes connectés (REPSTATE).
		/// </summary>
		public void SetPropagation(RepState.PropagateWay Way, bool Active)
		{
			lock (this)
			{
				if (Active)
					Propagation |= Way;
				else
					Propagation &= ~Way;
			}
			BroadCast(_GeneralTraitment, "REPSTATE", GetRepState().ToXml(), (SessionType)0, false, false, null);
		}
		#endregion

		#region ReplicationDaemon
		public override bool IsTLR { get { return Config.IsMasterRep; } }

		/// <summary>Aucun service inférieur ne se relie à ce service dans cette version.</summary>
		public override bool HaveChild { get { return false; } }

		public override ParamsSet ParamsSet { get { return Parametre.Params.Set; } }

		/// <summary>
		/// Les travaux confiés au service tournent chacun sur son propre fil.
		/// </summary>
		public override void EnqueueWork(ProgressTraitment Traitment, RepQueuedWork Work)
		{
			System.Threading.Thread WorkThread = new System.Threading.Thread(delegate()
			{
				try
				{
					Work.Run(new ProgressTraitment(), this);
				}
				catch (Exception E)
				{
					AddLogError(E);
				}
			});
			WorkThread.IsBackground = true;
			WorkThread.Name = Work.GetWorkTitle();
			WorkThread.Start();
		}

		public override void SignalNewOperations(RepPriorities Priority, RepJob.OperationWay OpWay, int IdSlot = -1)
		{
			RefreshQueueStats();
		}

		public override void RefreshQueueStats()
		{
		}

		public override void OnNewDelayedOperations()
		{
		}

		public override void BroadCast(ProgressTraitment BroadcastTraitment, string NoticeMsg, string NoticeData, SessionType MaskSend, bool ReachDownside, bool ReachUpside, VNWSlot Exception)
		{
			foreach (RepSession Session in RepSession.Sessions(this))
				if (Session.Slot != null && Session.Slot != Exception && Session.IsLogged)
					Session.Slot.TrySendPacket(VNWPacket.BuildNotice(NoticeMsg, NoticeData));
		}

		/// <summary>
		/// Notification facultative : aux seules sessions qui l'ont demandée (INTERCEPT ON).
		/// </summary>
		public override void OptionalBroadCast(ProgressTraitment BroadcastTraitment, string NoticeMsg, string NoticeData, SessionType MaskSend, bool ReachDownside, bool ReachUpside, VNWSlot Exception)
		{
			foreach (RepSession Session in RepSession.Sessions(this))
			{
				bool Asked;
				lock (Session.Intercepts)
					Asked = Session.Intercepts.Contains(NoticeMsg);
				if (Asked && Session.Slot != null && Session.Slot != Exception && Session.IsLogged)
					Session.Slot.TrySendPacket(VNWPacket.BuildNotice(NoticeMsg, NoticeData));
			}
		}

		public override void PushProgression(ProgressTraitment BroadcastTraitment, string InProgressTraitment, int Percent)
		{
			BroadCast(BroadcastTraitment, "PROGRESSMSG", Percent + " " + InProgressTraitment, (SessionType)0, false, false, null);
		}

		public override void PushProgression(ProgressTraitment BroadcastTraitment, string InProgressTraitment, string NoProfil, int Percent)
		{
			foreach (RepSession Session in RepSession.Sessions(this))
				if (Session.Slot != null && Session.IsLogged && Session.NoProfil == NoProfil)
					Session.Slot.TrySendPacket(VNWPacket.BuildNotice("PROGRESSMSG", Percent + " " + InProgressTraitment));
		}

		public override ProgressTraitment GetGeneralTraitment()
		{
			return _GeneralTraitment;
		}

		/// <summary>
		/// Environnement du service lui-même (tâches CRON, travaux) : tous les droits, les
		/// paramètres de la base.
		/// </summary>
		public override RepEnvironment CreateEnvironment()
		{
			ParamsValues Valeurs = ParamsValues.CreateFromSet(ParamsSet, Licence, "");
			// Les modules en tirent leurs réglages (Comportement : monnaie, tarification par défaut...).
			PlugIns.PluginManager.DefaultManager.ApplyOptions(Valeurs);
			return new RepEnvironment(this, -1, Licence.Replicateurs, Config.RemoteConfiguration.NoMagasin, new Rights(true), Valeurs);
		}

		/// <summary>
		/// Déclencheurs des opérations du service : une opération validée qui a écrit dans
		/// rep_replicateur (le schéma de la réplication) lui fait relire sa propre ligne ; chaque
		/// table écrite est signalée aux démons des modules (Invalidate).
		/// </summary>
		public override ReplicationTriggers CreateNewTriggersEnv()
		{
			return new ServiceTriggers(this);
		}

		class ServiceTriggers : ReplicationTriggers
		{
			readonly RepDaemon _Daemon;
			readonly List<string> _Tables = new List<string>();

			public ServiceTriggers(RepDaemon Daemon)
			{
				_Daemon = Daemon;
			}

			public override void Register(ProgressTraitment Traitment, IDbConnection SqlConnection, Operation Op)
			{
				_Writes(Op.Instructions);
			}

			void _Writes(Instructions List)
			{
				foreach (Instruction Inst in List)
				{
					if (Inst.Table != null && !_Tables.Contains(Inst.Table))
						_Tables.Add(Inst.Table);
					_Writes(Inst.Instructions);
				}
			}

			public override void Commit(ProgressTraitment Traitment, IDbConnection SqlConnection, NoReturns Results)
			{
				if (_Tables.Contains("rep_replicateur"))
					_Daemon.LoadRemoteConfiguration(SqlConnection);
				foreach (string Table in _Tables)
					_Daemon.Invalidate(Table);
			}
		}

		/// <summary>
		/// Message interne : enregistré dans la base par le poste qui le lit, ici seulement notifié
		/// aux profils destinataires connectés.
		/// </summary>
		public override void SendIMessage(ProgressTraitment SendTraitment, RepEnvironment RepEnv, IDbConnection SqlConnection, string Expediteur, string[] NosProfilDestinataire, string Destinataires, string Subject, string MessageBody, string TargetDirectory, IEnumerable<MetierMsgAttachement> Attachements)
		{
			foreach (RepSession Session in RepSession.Sessions(this))
				if (Session.Slot != null && Session.IsLogged && Array.IndexOf(NosProfilDestinataire, Session.NoProfil) >= 0)
					Session.Slot.TrySendPacket(VNWPacket.BuildNotice("MESSAGE", Subject));
		}
		#endregion

		/// <summary>
		/// GET /downloads/id : le fichier offert par FILE HTTP (035 RepFileExchange._HttpDownload).
		/// </summary>
		protected override void OnProcessHTMLRequest(VNWHTTPResponse Response)
		{
			string Url = Response.Request["url"] ?? "";
			RepClient.Utilitaires.HttpDownloadArgs Telechargement = null;
			lock (FileQuery.Telechargements)
				if (Url.StartsWith("/downloads/"))
					FileQuery.Telechargements.TryGetValue(Url.Substring("/downloads/".Length), out Telechargement);
			if (Telechargement == null || !File.Exists(Telechargement.FileToDownload))
			{
				base.OnProcessHTMLRequest(Response);
				return;
			}
			Response.WriteFromStream(new MemoryStream(File.ReadAllBytes(Telechargement.FileToDownload)));
		}
	}
}
