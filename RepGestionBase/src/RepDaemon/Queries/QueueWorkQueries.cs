namespace RepDaemon.Queries
{
	using System;
	using System.IO;
	using System.Xml.Serialization;
	using NetworkLayer.Comm;
	using RepClient.RepMessaging;
	using RepCommon;

	/// <summary>
	/// QUEUEWORK type\nxml : travail confié par un poste à la file du service (035
	/// RepStream.EnqueueWork ; 064/068/077 y confient leurs RepEMail) : le type du travail (nom
	/// qualifié de son assembly) sur la première ligne, son XML (ToXml) ensuite. Le travail relu
	/// tourne sur le service (ReplicationDaemon.EnqueueWork) ; un type inconnu ou qui n'est pas un
	/// travail répond BadParams.
	/// </summary>
	public class QueueWorkQuery : RepQuery
	{
		public QueueWorkQuery() : base("QUEUEWORK", true) { }

		protected override VNWPacket Execute(RepSession Session, VNWPacket Query)
		{
			string[] Parts = Query.Data.Split(new char[] { '\n' }, 2);
			Type WorkType = Type.GetType(Parts[0].Trim(), false);
			if (Parts.Length < 2 || WorkType == null || !typeof(RepQueuedWork).IsAssignableFrom(WorkType))
				return Answer(Query, RepProtocol.BadParams, "");
			RepQueuedWork Work = (RepQueuedWork)new XmlSerializer(WorkType).Deserialize(new StringReader(Parts[1]));
			Session.Daemon.EnqueueWork(Session.Traitment, Work);
			return Answer(Query, RepProtocol.OK, "");
		}
	}
}
