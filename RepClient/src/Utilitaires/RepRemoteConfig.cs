using System;
using logger;
using RepCommon.Constantes;
using TemplateObjet;

namespace RepClient.Utilitaires
{
	/// <summary>
	/// Partie distante de la configuration d'un service de réplication : elle est stockée en base
	/// (colonne repconf de rep_replicateur, sous forme XML) et non dans repdconf.xml.
	/// Les durées sont en secondes, sauf LogKeepInDays (en jours).
	/// </summary>
	[Serializable]
	public class RepRemoteConfig : SerializableXml<RepRemoteConfig>
	{
		/// <summary>Magasin du service</summary>
		public string NoMagasin = "";
		/// <summary>Nom d'alias du service, vide si aucun (l'hôte:port est alors affiché)</summary>
		public string RepAlias = "";
		public LogType LogLevel = LogType.Info;
		public int LogKeepInDays = 30;

		public bool AutoUpdate = true;
		public bool EnableZipping = true;
		public bool DoSQLSanitize = true;
		public bool CryptOutLAN = true;
		public bool CryptInLAN = false;
		/// <summary>Taille minimale (octets) d'un paquet à compresser</summary>
		public int PacketZipSize = 1024;

		/// <summary>Charge de réplication autorisée, en pourcentage (10 à 100)</summary>
		public int ChargeReplication = 100;
		public int SyncReconnectWait = 60;
		public int OperationTimeout = 120;
		public int LoginTimeOut = 30;
		public int BadPasswordDelay = 5;
		public int BadPasswordAccepted = 3;
		public int IdleTimeOut = 0;
		public int RepSyncPool = 4;
		public int MaxConcurrentOperationsDispatch = 1;
		public int MaxConcurrentTransfert = 4;
		public int MaxSqlConnections = 10;

		public string SmtpHost = "";
		public int SmtpPort = 25;
		public bool SmtpSSL = false;
		public string SmtpUser = "";
		public string SmtpPassword = "";

		public bool UseFTPProxy = false;
		public bool DisableFTPProxyOnLAN = false;

		/// <summary>Réplication partielle : le service ne reçoit que les données de ses magasins</summary>
		public bool RepFiltreMagasin = false;
		/// <summary>Types de travaux répliqués (Tous : aucun filtre)</summary>
		public JobTypes JobType = JobTypes.Tous;
	}
}
