namespace RepDaemon.Queries
{
	using JaldaNex;
	using NetworkLayer.Comm;
	using RepClient.RepMessaging;

	/// <summary>
	/// SAY message : message instantané (050 SendLiveMsg, droit Admin_SayMsg) notifié comme
	/// "MESSAGE" à chaque poste connecté au service, que le poste affiche en alerte.
	/// </summary>
	public class SayQuery : RepQuery
	{
		public SayQuery() : base("SAY", true) { }

		protected override VNWPacket Execute(RepSession Session, VNWPacket Query)
		{
			if (!Session.Environment.UserRights.ContainsAtLeastOne(new CSTRights[] { CSTRights.Admin_SayMsg }))
				return Answer(Query, RepProtocol.NeedRights, "");
			if (Query.Data.Trim() == "")
				return Answer(Query, RepProtocol.BadParams, "");
			foreach (RepSession Connected in RepSession.Sessions(Session.Daemon))
				if (Connected.Slot != null && Connected.IsLogged)
					Connected.Slot.TrySendPacket(VNWPacket.BuildNotice("MESSAGE", Query.Data.Trim()));
			return Answer(Query, RepProtocol.OK, "");
		}
	}
}
