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

	/// <summary>
	/// INTERCEPT ON|OFF notification : la session demande (ou ne veut plus) une notification
	/// facultative, que le service n'envoie qu'aux sessions qui l'ont demandée (OptionalBroadCast),
	/// comme IPSNOTICE de l'indicateur des sites internet (050).
	/// </summary>
	public class InterceptQuery : RepQuery
	{
		public InterceptQuery() : base("INTERCEPT", true) { }

		protected override VNWPacket Execute(RepSession Session, VNWPacket Query)
		{
			string[] Args = Query.Data.Trim().Split(new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
			if (Args.Length != 2)
				return Answer(Query, RepProtocol.BadParams, "");
			lock (Session.Intercepts)
				switch (Args[0].ToUpper())
				{
					case "ON":
						if (!Session.Intercepts.Contains(Args[1]))
							Session.Intercepts.Add(Args[1]);
						break;
					case "OFF":
						Session.Intercepts.Remove(Args[1]);
						break;
					default:
						return Answer(Query, RepProtocol.BadParams, "");
				}
			return Answer(Query, RepProtocol.OK, "");
		}
	}
}
