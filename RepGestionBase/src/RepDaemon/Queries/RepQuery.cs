namespace RepDaemon.Queries
{
	using System;
	using System.Collections.Generic;
	using NetworkLayer.Comm;
	using RepClient.RepMessaging;
	using RepCommon;

	/// <summary>
	/// Commande du protocole de réplication : la session de la liaison est passée à l'exécution,
	/// et les commandes réservées aux utilisateurs authentifiés sont refusées aux sessions
	/// anonymes (AccessDenied).
	/// </summary>
	public abstract class RepQuery : IVNWQuery
	{
		readonly string _Cmd;
		readonly bool _NeedLogin;

		protected RepQuery(string Cmd, bool NeedLogin)
		{
			_Cmd = Cmd;
			_NeedLogin = NeedLogin;
		}

		/// <summary>
		/// Toutes les commandes servies par un service de réplication.
		/// </summary>
		public static IVNWQuery[] CreateAll()
		{
			return new IVNWQuery[] {
				new HelloQuery(), new ProfilesQuery(), new LoginQuery(), new PassQuery(), new PingQuery(),
				new WriteBaseQuery(), new TransactionQuery(), new CommitQuery(), new RollbackQuery(),
				new LaunchCronQuery(), new TraitmentQuery(), new MajVteQuery(), new IsolationQuery(), new QueryCacheQuery(), new LiveQueryQuery(),
				new BackupQuery(), new RestoreQuery(),
				new CtrlRepQuery(), new CtrlCopyQuery(), new LocalResyncQuery(), new SearchForUpdateQuery(),
				new LicenceQuery(), new SayQuery(), new InterceptQuery(),
				// 004 ChangePassword: the check of the current password.
				new UserOkQuery(),
				// 035 RepFileExchange (050 SaveBDD, RestoreBDD, UrgencyMode).
				new FileQuery(),
				// 035 RepStream.EnqueueWork (064/068/077 mails).
				new QueueWorkQuery()
			};
		}

		public string GetQueryCmd()
		{
			return _Cmd;
		}

		public VNWPacket ValidateQuery(VNWSlot slot, VNWPacket ReceivedPacket, out object[] args)
		{
			RepSession Session = slot == null ? null : slot.ContextData as RepSession;
			if (Session != null && Session.Slot == null)
				Session.Slot = slot;
			args = new object[] { Session };
			if (_NeedLogin && (Session == null || !Session.IsLogged))
				return Answer(ReceivedPacket, RepProtocol.AccessDenied, "");
			return null;
		}

		public VNWPacket ExecuteQuery(VNWSlot slot, VNWPacket ReceivedPacket, object[] args)
		{
			RepSession Session = (RepSession)args[0];
			try
			{
				return Execute(Session, ReceivedPacket);
			}
			catch (Exception E)
			{
				Session.Daemon.AddLogError(E);
				return Answer(ReceivedPacket, RepProtocol.Failed, new RepError(E).ToXml());
			}
		}

		protected abstract VNWPacket Execute(RepSession Session, VNWPacket Query);

		protected static VNWPacket Answer(VNWPacket Query, RepProtocol Code, string Data)
		{
			return VNWPacket.BuildResponse(Query, (int)Code, Data);
		}

		/// <summary>
		/// Une valeur par ligne, comme la lit RepMessage.StringDatas.
		/// </summary>
		protected static VNWPacket Answer(VNWPacket Query, RepProtocol Code, IEnumerable<string> Lines)
		{
			return VNWPacket.BuildResponse(Query, (int)Code, string.Join("\n", new List<string>(Lines).ToArray()));
		}
	}
}
