namespace RepDaemon.Queries
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using LoadResources;
	using NetworkLayer.Comm;
	using RepClient.RepMessaging;
	using RepCommon;
	using global::RepDaemon.TachesCron;
	using global::RepDaemon.Utilitaires;
	using RepGestionBase.Replication;
	using RepGestionSQL;

	/// <summary>
	/// CTRLREP PAUSE|UNPAUSE SEND|RECEIVE : suspend ou reprend l'envoi (SEND) ou la réception
	/// (RECEIVE) des travaux de réplication du service, ce que les postes lisent dans son état
	/// (REPSTATE). CTRLREP REPAIR|FULLREPAIR hôte:port : répare la réplication vers le service
	/// nommé par l'url et le port de rep_replicateur : REPAIR remet en exploitation les opérations
	/// en erreur (comme la tâche RepostOperations), FULLREPAIR y ajoute une demande de
	/// synchronisation de ce service (rep_sync, comme la resynchronisation générale) pour tout lui
	/// renvoyer. Un service inconnu répond FileNotFound.
	/// </summary>
	public class CtrlRepQuery : RepQuery
	{
		public CtrlRepQuery() : base("CTRLREP", true) { }

		protected override VNWPacket Execute(RepSession Session, VNWPacket Query)
		{
			RepDaemon Daemon = (RepDaemon)Session.Daemon;
			string[] Parts = Query.Data.Trim().Split(new char[] { ' ' }, 2);
			string Arg = Parts.Length > 1 ? Parts[1].Trim() : "";
			switch (Parts[0].ToUpper())
			{
				case "PAUSE":
				case "UNPAUSE":
					if (Arg.ToUpper() == "SEND")
						Daemon.SetPropagation(RepState.PropagateWay.Send, Parts[0].ToUpper() == "UNPAUSE");
					else if (Arg.ToUpper() == "RECEIVE")
						Daemon.SetPropagation(RepState.PropagateWay.Receive, Parts[0].ToUpper() == "UNPAUSE");
					else
						return Answer(Query, RepProtocol.BadParams, "");
					return Answer(Query, RepProtocol.OK, "");
				case "REPAIR":
				case "FULLREPAIR":
					int Sep = Arg.LastIndexOf(':');
					int Port;
					if (Sep < 0 || !int.TryParse(Arg.Substring(Sep + 1), out Port))
						return Answer(Query, RepProtocol.BadParams, "");
					string NoRep = _Service(Session, Arg.Substring(0, Sep), Port);
					if (NoRep == null)
						return Answer(Query, RepProtocol.FileNotFound, Arg);
					RepostOperations.Repost(Daemon, Session.SqlConnection);
					if (Parts[0].ToUpper() == "FULLREPAIR")
					{
						string Date = StringSQL.FormatSQLDate(DateTime.Now.ToUniversalTime());
						new Operation(new RepJob(new InstructionInsert("rep_sync", new Field("no_rep_replicateur", NoRep), new Field("date_request", Date), new Field("date_modif", Date), new Field("state", (int)RepSyncStates.Waiting))))
							.TraitementOperation(Session.Traitment, Session.Environment, Session.SqlConnection);
					}
					return Answer(Query, RepProtocol.OK, "");
				default:
					return Answer(Query, RepProtocol.BadParams, "");
			}
		}

		/// <summary>
		/// Numéro du service de rep_replicateur à cette url (à la casse près) et à ce port.
		/// </summary>
		static string _Service(RepSession Session, string Url, int Port)
		{
			IDbCommand Cmd = Session.SqlConnection.CreateCommand();
			Cmd.CommandText = "SELECT no_rep_replicateur FROM rep_replicateur WHERE lower(url) = :url AND port = :port";
			IDbDataParameter Param = Cmd.CreateParameter();
			Param.ParameterName = "url";
			Param.Value = Url.ToLower();
			Cmd.Parameters.Add(Param);
			Param = Cmd.CreateParameter();
			Param.ParameterName = "port";
			Param.Value = Port;
			Cmd.Parameters.Add(Param);
			object No = Cmd.ExecuteScalar();
			return No == null || No is DBNull ? null : Convert.ToString(No);
		}
	}

	/// <summary>
	/// CTRLCOPY PJ COPY no_profil no_piece_jointe : le poste (065 ListePJ) demande la pièce jointe
	/// qui n'est pas complète dans sa base ; elle est à rapatrier du service superviseur, mais aucun
	/// service supérieur ne se relie à celui-ci dans cette version (comme FILE OPEN-DISTANT) : sa
	/// progression est celle de ses blocs dans la base, terminée s'ils y sont tous, en erreur sinon.
	/// CTRLCOPY PJ STATUS no_profil : les progressions du profil (PJProgression en XML, 065
	/// AttachmentStatusPoller) ; CTRLCOPY PJ CLEAR no_profil oublie celles terminées (complètes ou en
	/// erreur).
	/// </summary>
	public class CtrlCopyQuery : RepQuery
	{
		public CtrlCopyQuery() : base("CTRLCOPY", true) { }

		readonly Dictionary<string, List<PJProfil>> _Progressions = new Dictionary<string, List<PJProfil>>();

		protected override VNWPacket Execute(RepSession Session, VNWPacket Query)
		{
			string[] Args = Query.Data.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (Args.Length < 3 || Args[0].ToUpper() != "PJ")
				return Answer(Query, RepProtocol.BadParams, "");
			lock (_Progressions)
			{
				List<PJProfil> Profil;
				if (!_Progressions.TryGetValue(Args[2], out Profil))
					_Progressions[Args[2]] = Profil = new List<PJProfil>();
				switch (Args[1].ToUpper())
				{
					case "STATUS":
						return Answer(Query, RepProtocol.OK, new PJProgression { Progressions = Profil.ToArray() }.ToXml());
					case "CLEAR":
						Profil.RemoveAll(P => P.PieceJointe.Erreur != "" || P.PieceJointe.NbBlockDone == P.PieceJointe.NbBlockTotal);
						return Answer(Query, RepProtocol.OK, "");
					case "COPY":
						if (Args.Length < 4)
							return Answer(Query, RepProtocol.BadParams, "");
						Profil.RemoveAll(P => P.PieceJointe.No_PieceJointe == Args[3]);
						Profil.Add(new PJProfil { No_Profil = Args[2], PieceJointe = _Blocs(Session, Args[3]) });
						return Answer(Query, RepProtocol.OK, "");
					default:
						return Answer(Query, RepProtocol.BadParams, "");
				}
			}
		}

		/// <summary>
		/// Les blocs de la pièce jointe dans la base (piece_jointe_data), en erreur s'il en manque.
		/// </summary>
		static PJProgress _Blocs(RepSession Session, string NoPieceJointe)
		{
			PJProgress Progress = new PJProgress { No_PieceJointe = NoPieceJointe };
			IDbCommand Cmd = Session.SqlConnection.CreateCommand();
			Cmd.CommandText = "SELECT pj.total_block, COUNT(DISTINCT pjd.ordre) FROM piece_jointe AS pj "
				+ "LEFT JOIN piece_jointe_data AS pjd ON (pjd.no_piece_jointe = pj.no_piece_jointe) WHERE pj.no_piece_jointe = :no GROUP BY pj.total_block";
			IDbDataParameter Param = Cmd.CreateParameter();
			Param.ParameterName = "no";
			Param.Value = Convert.ToInt64(NoPieceJointe);
			Cmd.Parameters.Add(Param);
			using (IDataReader R = Cmd.ExecuteReader())
				if (R.Read())
				{
					Progress.NbBlockTotal = Convert.ToInt32(R[0]);
					Progress.NbBlockDone = Convert.ToInt32(R[1]);
				}
			if (Progress.NbBlockDone != Progress.NbBlockTotal)
				Progress.Erreur = LoadPack.StringFormat("La pièce jointe {0} n'est pas complète dans la base, et aucun service superviseur ne la fournit.", NoPieceJointe);
			return Progress;
		}
	}

	/// <summary>
	/// localresync check : commande anonyme d'upgrade_db (091), qui a demandé la resynchronisation
	/// locale du service en mettant UPGRADEDB à 1 dans internaldatas. Le service la confirme (OK)
	/// puis s'arrête, ce qu'upgrade_db attend pour migrer le gestionnaire de bases ; sans cette
	/// demande, la commande échoue.
	/// </summary>
	public class LocalResyncQuery : RepQuery
	{
		public LocalResyncQuery() : base("localresync", false) { }

		protected override VNWPacket Execute(RepSession Session, VNWPacket Query)
		{
			if (Query.Data.Trim().ToLower() != "check")
				return Answer(Query, RepProtocol.BadParams, "");
			RepDaemon Daemon = (RepDaemon)Session.Daemon;
			string Demande;
			IDbConnection SqlConnection = Daemon.SqlPool.GetConnection(Session.Traitment);
			try
			{
				Demande = Daemon.SqlPool.GetInternalDataValue(Session.Traitment, SqlConnection, SqlConnectionsPool.InternalDataTypes.UpgradeDb, "0");
			}
			finally
			{
				Daemon.SqlPool.Close(SqlConnection);
			}
			if (Demande.Trim() != "1")
				return Answer(Query, RepProtocol.Failed, LoadPack.Translate("Aucune resynchronisation locale n'a été demandée à ce service !"));
			Daemon.StopSoon();
			return Answer(Query, RepProtocol.OK, "");
		}
	}

	/// <summary>
	/// SEARCHFORUPDATE : les mises à jour de la source (RepConfig.UpdateURL) plus récentes que le
	/// service, réponse OK avec leur description (RensarenUpdatesDescriptions), NoMajFound s'il n'y
	/// en a pas. SEARCHFORUPDATE DOWNLOAD les télécharge (ZonePath/updates) ; SEARCHFORUPDATE
	/// INSTALL confie celles téléchargées à update.exe, puis le service s'arrête pour qu'update.exe
	/// remplace ses fichiers et le relance.
	/// </summary>
	public class SearchForUpdateQuery : RepQuery
	{
		public SearchForUpdateQuery() : base("SEARCHFORUPDATE", true) { }

		protected override VNWPacket Execute(RepSession Session, VNWPacket Query)
		{
			RepDaemon Daemon = (RepDaemon)Session.Daemon;
			RensarenUpdatesDescriptions Updates;
			switch (Query.Data.Trim().ToUpper())
			{
				case "":
					Updates = MisesAJour.Rechercher(Daemon.Config);
					break;
				case "DOWNLOAD":
					Updates = MisesAJour.Telecharger(Daemon.Config);
					break;
				case "INSTALL":
					if (MisesAJour.Installer(Daemon.Config, Daemon.ConfFile) == null)
						return Answer(Query, RepProtocol.NoMajFound, "");
					Daemon.StopSoon();
					return Answer(Query, RepProtocol.OK, "");
				default:
					return Answer(Query, RepProtocol.BadParams, "");
			}
			if (Updates.Updates.Length == 0)
				return Answer(Query, RepProtocol.NoMajFound, "");
			return Answer(Query, RepProtocol.OK, Updates.ToXml());
		}
	}
}
