namespace RepDaemon.Queries
{
	using System;
	using System.Data;
	using System.Diagnostics;
	using System.IO;
	using LoadResources;
	using NetworkLayer.Comm;
	using NetworkLayer.Utilitaires;
	using RepClient.RepMessaging;
	using PlugIns;
	using RepCommon;
	using RepGestionBase;
	using RepGestionBase.Replication;
	using RepGestionBase.Utilitaire;
	using RepGestionBase.Utilitaire.TacheCron;
	using RepGestionBase.Utilitaires;
	using RepCommon.Utilitaires;

	/// <summary>
	/// WRITEBASE RepJob : écriture dans la base par Operation ; un travail qui nomme une
	/// transaction est mis de côté jusqu'au COMMIT. Réponse : les numéros attribués (NoReturns).
	/// </summary>
	public class WriteBaseQuery : RepQuery
	{
		public WriteBaseQuery() : base("WRITEBASE", true) { }

		protected override VNWPacket Execute(RepSession Session, VNWPacket Query)
		{
			RepJob Job = RepJob.LoadFromXML(Query.Data);
			Operation Op = new Operation(Job);
			NoReturns Results = Job.NomDeTransation != ""
				? Op.TraitementOperation(Session.Environment, Job.NomDeTransation)
				: Op.TraitementOperation(Session.Traitment, Session.Environment, Session.SqlConnection);
			((RepDaemon)Session.Daemon).LastWrite = DateTime.Now;
			return Answer(Query, RepProtocol.OK, Results.ToXml());
		}
	}

	/// <summary>
	/// TRANSACTION : ouvre une transaction (un fichier de TmpPath) et en donne le nom.
	/// </summary>
	public class TransactionQuery : RepQuery
	{
		public TransactionQuery() : base("TRANSACTION", true) { }

		protected override VNWPacket Execute(RepSession Session, VNWPacket Query)
		{
			return Answer(Query, RepProtocol.OK, Operation.BeginTransaction(Session.Environment));
		}
	}

	/// <summary>
	/// COMMIT nom : exécute les travaux mis de côté dans la transaction.
	/// </summary>
	public class CommitQuery : RepQuery
	{
		public CommitQuery() : base("COMMIT", true) { }

		protected override VNWPacket Execute(RepSession Session, VNWPacket Query)
		{
			NoReturns Results = Operation.CommitTransaction(Session.Traitment, Session.Environment, Session.SqlConnection, RepJob.OperationWay.Inner, Query.Data.Trim());
			((RepDaemon)Session.Daemon).LastWrite = DateTime.Now;
			return Answer(Query, RepProtocol.OK, Results.ToXml());
		}
	}

	/// <summary>
	/// ROLLBACK nom : abandonne la transaction (son fichier de TmpPath).
	/// </summary>
	public class RollbackQuery : RepQuery
	{
		public RollbackQuery() : base("ROLLBACK", true) { }

		protected override VNWPacket Execute(RepSession Session, VNWPacket Query)
		{
			string Name = Path.GetFileName(Query.Data.Trim());
			if (Name != "")
				Operation.RollBackTransaction(Session.Daemon.Config.TmpPath.TrimEnd(new char[] { '/', '\\' }) + Path.DirectorySeparatorChar + Name);
			return Answer(Query, RepProtocol.OK, "");
		}
	}

	/// <summary>
	/// LAUNCHCRON no_crontab : exécute tout de suite la tâche CRON ; "LAUNCHCRON new
	/// CronTacheLaunchArgs" exécute une tâche décrite par le poste, sans l'enregistrer dans
	/// crontab, pour le profil connecté. Réponse : son compte rendu.
	/// </summary>
	public class LaunchCronQuery : RepQuery
	{
		public LaunchCronQuery() : base("LAUNCHCRON", true) { }

		protected override VNWPacket Execute(RepSession Session, VNWPacket Query)
		{
			CronTache Tache;
			string Data = Query.Data.Trim();
			if (Data.StartsWith("new "))
			{
				CronTacheLaunchArgs Args = CronTacheLaunchArgs.LoadFromXML(Data.Substring("new ".Length));
				Tache = CronTache.CreateFromOperation(Args.PluginName + "|" + Args.EntryName);
				Tache.Libelle = Args.Libelle;
				Tache.Flags = Args.Flags;
				Tache.Config = Args.ConfigurationString;
				Tache.NoProfil = Session.NoProfil;
			}
			else
			{
				CronTache[] Taches = CronTache.LoadFromNo(Session.Traitment, Session.SqlConnection, Data);
				if (Taches.Length == 0)
					return Answer(Query, RepProtocol.FileNotFound, "");
				Tache = Taches[0];
			}
			return Answer(Query, RepProtocol.OK, Tache.Run(new TemplateObjet.ProgressTraitment(), Session.Environment, Session.SqlConnection, Session.Daemon.Config.ToString()));
		}
	}

	/// <summary>
	/// TRAITMENT module arguments : traitement de mise à jour (MAJGeneric) nommé par le premier
	/// mot, un module de mise à jour des plug-ins (PluginMAJTraitment) ou un traitement de
	/// RepGestionBase.Utilitaire du même nom à la casse près (MAJINVBAR : MAJInvBar). Le reste de
	/// la ligne lui est passé comme arguments. Réponse : les numéros attribués (NoReturns).
	/// Un plug-in de commande (ICmdPlugin) est nommé par son type ("Espace.Type,Assemblage") et
	/// reçoit le reste de la ligne découpé aux espaces (072 quaveZa : les remises arrières).
	/// </summary>
	public class TraitmentQuery : RepQuery
	{
		public TraitmentQuery() : base("TRAITMENT", true) { }

		protected override VNWPacket Execute(RepSession Session, VNWPacket Query)
		{
			string[] Parts = Query.Data.Trim().Split(new char[] { ' ' }, 2);
			Type MajType;
			PluginMAJTraitment Entry = PluginManager.DefaultManager.SearchMAJTraitmentByEntryName(Parts[0]);
			if (Entry != null)
			{
				if (!Entry.Control(Session.Daemon.Licence, Session.Environment.UserRights))
					return Answer(Query, RepProtocol.NeedRights, "");
				MajType = Entry.CallEntry;
			}
			else
				MajType = typeof(MAJGeneric).Assembly.GetType(typeof(MAJGeneric).Namespace + "." + Parts[0], false, true);
			if (MajType == null)
			{
				Type CmdType = Type.GetType(Parts[0], false, true);
				if (CmdType != null && typeof(ICmdPlugin).IsAssignableFrom(CmdType))
				{
					ICmdPlugin Cmd = (ICmdPlugin)Activator.CreateInstance(CmdType);
					if (!Session.Environment.UserRights.ContainsAtLeastOne(Cmd.NeedRights()))
						return Answer(Query, RepProtocol.NeedRights, "");
					return Answer(Query, RepProtocol.OK, Cmd.Run(Session.Traitment, Session.Environment, Session.SqlConnection, Session.Slot == null ? LoadPack.CurrentCulture : Session.Slot.SlotCulture, Parts.Length > 1 ? Parts[1].Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries) : new string[0]).ToXml());
				}
			}
			if (MajType == null || !typeof(MAJGeneric).IsAssignableFrom(MajType))
				return Answer(Query, RepProtocol.UnknowedCmd, "");

			MAJGeneric Maj = (MAJGeneric)Activator.CreateInstance(MajType);
			if (!Session.Environment.UserRights.ContainsAtLeastOne(Maj.NeedRights()))
				return Answer(Query, RepProtocol.NeedRights, "");
			Maj.InitTraitment(Session.Traitment, Session.Environment, Session.SqlConnection, Session.Slot == null ? LoadPack.CurrentCulture : Session.Slot.SlotCulture, Parts.Length > 1 ? Parts[1] : "");
			return Answer(Query, RepProtocol.OK, Maj.Execute().ToXml());
		}
	}

	/// <summary>
	/// MAJVTE ParameCaisse : mise à jour des ventes (MAJJournee), comme 079 IEReplicateur ; 093
	/// Utilitaires "Mise à jour". Réponse : les numéros attribués (NoReturns), avec le journal.
	/// </summary>
	public class MajVteQuery : RepQuery
	{
		public MajVteQuery() : base("MAJVTE", true) { }

		protected override VNWPacket Execute(RepSession Session, VNWPacket Query)
		{
			return Answer(Query, RepProtocol.OK, new MAJJournee(Session.Traitment, Session.Environment, Session.SqlConnection, ParameCaisse.LoadFromXML(Query.Data)).MettreAJour().ToXml());
		}
	}

	/// <summary>
	/// ISOLATION ISOLATE|RESET|REJOIN : fonctionnement isolé du service. ISOLATE sauvegarde la
	/// base (comme BACKUP) et passe en mode isolé ; RESET revient en mode normal en restaurant
	/// cette sauvegarde (comme restore), REJOIN en gardant les modifications faites depuis. Le
	/// nouveau mode est notifié aux postes connectés (ISOLATION 1 ou 0).
	/// </summary>
	public class IsolationQuery : RepQuery
	{
		public IsolationQuery() : base("ISOLATION", true) { }

		protected override VNWPacket Execute(RepSession Session, VNWPacket Query)
		{
			RepDaemon Daemon = (RepDaemon)Session.Daemon;
			lock (Daemon)
			{
				switch (Query.Data.Trim().ToUpper())
				{
					case "ISOLATE":
						if (Daemon.IsolationBackup != null)
							return Answer(Query, RepProtocol.ServiceAlreadyIsolated, "");
						Daemon.IsolationBackup = BackupQuery.Dump(Session);
						break;
					case "RESET":
					case "REJOIN":
						if (Daemon.IsolationBackup == null)
							return Answer(Query, RepProtocol.ServiceIsNonIsolated, "");
						if (Query.Data.Trim().ToUpper() == "RESET")
							RestoreQuery.Load(Session, Daemon.IsolationBackup);
						Daemon.IsolationBackup = null;
						break;
					default:
						return Answer(Query, RepProtocol.BadParams, "");
				}
				Daemon.BroadCast(Session.Traitment, "ISOLATION", Daemon.IsolationBackup != null ? "1" : "0", (SessionType)0, false, false, null);
			}
			return Answer(Query, RepProtocol.OK, "");
		}
	}

	/// <summary>
	/// querycache tables : dates qui invalident les caches de données des postes. Réponse : les
	/// tables, la dernière écriture (par ce service ou dans la file des opérations), puis la
	/// dernière restauration de la base.
	/// </summary>
	public class QueryCacheQuery : RepQuery
	{
		public QueryCacheQuery() : base("querycache", true) { }

		protected override VNWPacket Execute(RepSession Session, VNWPacket Query)
		{
			IDbCommand Cmd = Session.SqlConnection.CreateCommand();
			Cmd.CommandText = "SELECT COALESCE(MAX(maj), '') FROM operations";
			DateTime LastWrite = StringSQL.FromSQLDateTime(Convert.ToString(Cmd.ExecuteScalar()));
			if (((RepDaemon)Session.Daemon).LastWrite > LastWrite)
				LastWrite = ((RepDaemon)Session.Daemon).LastWrite;
			return Answer(Query, RepProtocol.OK, new string[] { Query.Data.Trim(), StringSQL.FormatSQLDateTime(LastWrite), StringSQL.FormatSQLDateTime(Session.Daemon.SqlPool.LastRestore) });
		}
	}

	/// <summary>
	/// LIVEQUERY LiveQuery : requête de consultation calculée par le service ; réponse : les lignes
	/// (LiveResults).
	/// </summary>
	public class LiveQueryQuery : RepQuery
	{
		public LiveQueryQuery() : base("LIVEQUERY", true) { }

		protected override VNWPacket Execute(RepSession Session, VNWPacket Query)
		{
			LiveQuery Live = LiveQuery.LoadFromXML(Query.Data);
			return Answer(Query, RepProtocol.OK, Live.ComputeLocally(Session.Traitment, Session.Environment).ToXml());
		}
	}

	/// <summary>
	/// BACKUP : sauvegarde SQL de la base par pg_dump (outils de BddSaveUtilities) dans un fichier
	/// de TmpPath (.rensaren.sav, ce que 050 RestoreBDD recharge) ; réponse : le fichier, à
	/// rapatrier par FILE (file://nom, ce que lit 050 SaveBDD).
	/// </summary>
	public class BackupQuery : RepQuery
	{
		public BackupQuery() : base("BACKUP", true) { }

		protected override VNWPacket Execute(RepSession Session, VNWPacket Query)
		{
			return Answer(Query, RepProtocol.OK, RepClient.RepFileExchange.FileProtocol + Dump(Session));
		}

		internal static string Dump(RepSession Session)
		{
			string File = Session.Daemon.GetNewTmpFilename();
			File = Path.ChangeExtension(File, ".rensaren.sav");
			PgTools.Run(Session.Daemon, "pg_dump", "--no-owner --no-privileges -f \"" + File + "\"");
			Session.Daemon.SqlPool.SetInternalDataValue(Session.Traitment, Session.SqlConnection, RepGestionSQL.SqlConnectionsPool.InternalDataTypes.LastBackup, StringSQL.FormatSQLDateTime(DateTime.Now));
			return Path.GetFileName(File);
		}
	}

	/// <summary>
	/// restore fichier : recharge une sauvegarde de TmpPath dans la base par psql, la base étant
	/// d'abord vidée (schéma public recréé), sous accès exclusif.
	/// </summary>
	public class RestoreQuery : RepQuery
	{
		public RestoreQuery() : base("restore", true) { }

		protected override VNWPacket Execute(RepSession Session, VNWPacket Query)
		{
			if (!Load(Session, Query.Data.Trim()))
				return Answer(Query, RepProtocol.FileNotFound, "");
			return Answer(Query, RepProtocol.OK, "");
		}

		internal static bool Load(RepSession Session, string Name)
		{
			string File = Session.Daemon.Config.TmpPath.TrimEnd(new char[] { '/', '\\' }) + Path.DirectorySeparatorChar + Path.GetFileName(Name);
			if (!System.IO.File.Exists(File))
				return false;
			PgTools.Run(Session.Daemon, "psql", "-q -v ON_ERROR_STOP=1 -c \"DROP SCHEMA public CASCADE; CREATE SCHEMA public;\"");
			PgTools.Run(Session.Daemon, "psql", "-q -v ON_ERROR_STOP=1 -f \"" + File + "\"");
			Session.Daemon.SqlPool.InvalidateSchema();
			Session.Daemon.SqlPool.SetInternalDataValue(Session.Traitment, Session.SqlConnection, RepGestionSQL.SqlConnectionsPool.InternalDataTypes.LastRestore, StringSQL.FormatSQLDateTime(DateTime.Now));
			return true;
		}
	}

	/// <summary>
	/// Outils PostgreSQL en ligne de commande sur la base du service.
	/// </summary>
	static class PgTools
	{
		public static void Run(ReplicationDaemon Daemon, string Tool, string Args)
		{
			VNWURL Url = Daemon.Config.SQLServerURL;
			string Exe = Tool;
			string Local = Path.Combine(Daemon.Config.BddSaveUtilities, Tool);
			if (System.IO.File.Exists(Local) || System.IO.File.Exists(Local + ".exe"))
				Exe = Local;
			ProcessStartInfo Info = new ProcessStartInfo(Exe, string.Format("-h {0} -p {1} -U \"{2}\" -d \"{3}\" {4}", Url.Host, Url.Port == 0 ? 5432 : Url.Port, Url.User, Url.Path.Trim('/'), Args));
			Info.UseShellExecute = false;
			Info.RedirectStandardError = true;
			Info.EnvironmentVariables["PGPASSWORD"] = Url.Password;
			using (Process P = Process.Start(Info))
			{
				string Errors = P.StandardError.ReadToEnd();
				P.WaitForExit();
				if (P.ExitCode != 0)
					throw new Exception(Tool + " : " + Errors);
			}
		}
	}
}
