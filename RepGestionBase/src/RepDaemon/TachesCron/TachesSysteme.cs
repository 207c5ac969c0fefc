namespace RepDaemon.TachesCron
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.IO;
	using LoadResources;
	using RepClient;
	using RepClient.RepMessaging;
	using global::RepDaemon.Utilitaires;
	using RepGestionBase;
	using RepCommon;
	using RepCommon.Constantes;
	using RepGestionBase.Replication;
	using RepGestionBase.Utilitaire.TacheCron;
	using TemplateObjet;

	/// <summary>
	/// Tâche système : supprime les fichiers temporaires (TmpPath) de plus d'un jour.
	/// </summary>
	public class PurgeTempFiles : CronTache
	{
		public override bool NeedUserParams { get { return false; } }

		protected override void Run(ProgressTraitment CronTraitment, IDbConnection SqlConnection, CronTacheRunOutArgs OutArgs)
		{
			string TmpPath = Environment.Daemon.Config.TmpPath;
			int Nb = 0;
			if (Directory.Exists(TmpPath))
				foreach (string File in Directory.GetFiles(TmpPath))
					if (System.IO.File.GetLastWriteTime(File) < DateTime.Now.AddDays(-1))
					{
						System.IO.File.Delete(File);
						Nb++;
					}
			OutArgs.Message = LoadPack.StringFormat("{0} fichier(s) temporaire(s) supprimé(s)", Nb);
		}
	}

	/// <summary>
	/// Tâche système : remet en exploitation les opérations marquées en erreur, puis signale
	/// leur présence au service.
	/// </summary>
	public class RepostOperations : CronTache
	{
		public override bool NeedUserParams { get { return false; } }

		protected override void Run(ProgressTraitment CronTraitment, IDbConnection SqlConnection, CronTacheRunOutArgs OutArgs)
		{
			int Nb = Repost(Environment.Daemon, SqlConnection);
			OutArgs.Message = LoadPack.StringFormat("{0} opération(s) remise(s) en exploitation", Nb);
		}

		/// <summary>
		/// Remet en exploitation les opérations en erreur (aussi CTRLREP REPAIR) ; rend leur nombre.
		/// </summary>
		public static int Repost(ReplicationDaemon Daemon, IDbConnection SqlConnection)
		{
			IDbCommand Cmd = SqlConnection.CreateCommand();
			uint Erreur = (uint)OperationFlag.Erreur;
			Cmd.CommandText = string.Format("UPDATE operations SET flag = flag & ~{0} WHERE (flag & {0}) <> 0", Erreur);
			int Nb = Cmd.ExecuteNonQuery();
			if (Nb > 0)
				Daemon.SignalNewOperations(RepPriorities.Medium, RepJob.OperationWay.Inner);
			return Nb;
		}
	}

	/// <summary>
	/// Tâche système du service maître : cherche les mises à jour à leur source (comme
	/// SEARCHFORUPDATE) et, quand la configuration du service le permet (AutoUpdate), les
	/// télécharge ; SEARCHFORUPDATE INSTALL les installe.
	/// </summary>
	public class SearchUpdate : CronTache
	{
		public override bool NeedUserParams { get { return false; } }

		protected override void Run(ProgressTraitment CronTraitment, IDbConnection SqlConnection, CronTacheRunOutArgs OutArgs)
		{
			RepConfig Config = Environment.Daemon.Config;
			RensarenUpdatesDescriptions Updates = Config.RemoteConfiguration.AutoUpdate ? MisesAJour.Telecharger(Config) : MisesAJour.Rechercher(Config);
			List<string> Versions = new List<string>();
			foreach (RensarenUpdateDescription Update in Updates.Updates)
				Versions.Add(Update.Version);
			if (Versions.Count == 0)
				OutArgs.Message = LoadPack.Translate("Aucune mise à jour n'a été trouvée");
			else if (Config.RemoteConfiguration.AutoUpdate)
				OutArgs.Message = LoadPack.StringFormat("{0} mise(s) à jour téléchargée(s) : {1}", Versions.Count, string.Join(", ", Versions.ToArray()));
			else
				OutArgs.Message = LoadPack.StringFormat("{0} mise(s) à jour disponible(s) : {1}", Versions.Count, string.Join(", ", Versions.ToArray()));
		}
	}

	/// <summary>
	/// Tâche système : maintenance hebdomadaire de la base (VACUUM ANALYZE).
	/// </summary>
	public class BDDMaintenance : CronTache
	{
		public override bool NeedUserParams { get { return false; } }

		protected override void Run(ProgressTraitment CronTraitment, IDbConnection SqlConnection, CronTacheRunOutArgs OutArgs)
		{
			IDbCommand Cmd = SqlConnection.CreateCommand();
			Cmd.CommandText = "VACUUM ANALYZE";
			Cmd.CommandTimeout = 0;
			Cmd.ExecuteNonQuery();
			OutArgs.Message = LoadPack.Translate("Maintenance de la base terminée");
		}
	}
}
