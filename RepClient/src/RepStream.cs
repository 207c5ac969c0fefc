using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;

using JaldaNex;
using LoadResources;
using logger;
using NetworkLayer.Comm;
using NetworkLayer.Utilitaires;
using RepClient.Constantes;
using RepClient.RepMessaging;
using RepCommon;
using TemplateObjet;

namespace RepClient
{
	/// <summary>
	/// Liaison d'un poste client au service de réplication.
	/// Ouverture (étapes RepConnectStep) :
	///  - Connexion : liaison TCP ;
	///  - Vérification : "HELLO" répond 250 avec les informations du service (RepServerInfos), après
	///    avoir notifié ses états de réplication (REPSTATE) et la dernière erreur de sa liaison au
	///    superviseur (REPSUPERROR). Un service sans licence valide répond 506 (NotInstalled) avec
	///    son MagicNumber puis le dernier NUR connu sur la ligne suivante ; un service occupé répond
	///    le code de son état avec le pourcentage fait. Le certificat du service doit être approuvé ;
	///    la clé de session (AES) lui est alors transmise chiffrée par sa clé publique
	///    ("CRYPTKEY AES clé").
	///  - Authentification : "LOGIN utilisateur" répond 250 avec un défi ; "PASS" (RepLoginParams)
	///    répond 250 avec la licence partagée sur la première ligne, le jeton attribué sur la
	///    deuxième, puis l'utilisateur (RepConnectedUser) ; 508/509 demandent la liaison de la
	///    machine à une caisse.
	///  - Mise à jour : UpdateNeeded si la révision du service diffère de celle du poste ;
	///  - Retrait des paramètres : AfterLogin.
	/// Notices reçues du service : REPSTATE (RepState), REPSUPERROR (texte), MESSAGE (texte), PROGRESSMSG
	/// ("pourcentage texte"), USERPARAMS, BASEPARAMS, RIGHTS (droits), ISOLATION (1 ou 0),
	/// KICK (RepBrokeReason).
	/// Sans identifiant (utilisateur vide), la liaison s'arrête après la vérification : elle suffit
	/// aux commandes anonymes comme "profiles".
	/// </summary>
	public class RepStream : VNWClient
	{
		#region Types
		public delegate void ReplicateurStatusInfoChangeEventHandler(RepStream Replicateur, RepState State);
		public delegate void CertificateApproveEventHandler(RepStream Source, X509Certificate2 Certificate, OpenConfig Config, ref bool Approved);
		public delegate void UpdateNeededEventHandler(RepStream Replicateur, UpdateNeededEventArgs Args);
		public delegate void MessageNotificationEventHandler(RepStream Source, MessageNotificationEventArgs Args);
		public delegate void ProgressMessageNotificationEventHandler(RepStream Source, ProgressMessageNotificationEventArgs Args);
		public delegate void UserParamsChangedEventHandler(RepStream Source, UserParamsChangedEventArgs Args);
		public delegate void BaseParamsChangedEventHandler(RepStream Source, BaseParamsChangedEventArgs Args);

		/// <summary>
		/// Origine d'une mise à jour du poste
		/// </summary>
		public enum UpdateReason
		{
			/// <summary>La version du service (son répertoire de mises à jour) diffère de celle du poste</summary>
			Directory,
			/// <summary>Demandée par l'utilisateur</summary>
			User
		}

		public class UpdateNeededEventArgs
		{
			public readonly UpdateReason Reason;
			public readonly ProgressTraitment Traitment;
			public readonly string User;
			public readonly string Password;

			public UpdateNeededEventArgs(UpdateReason Reason, ProgressTraitment Traitment, string User, string Password)
			{
				this.Reason = Reason;
				this.Traitment = Traitment;
				this.User = User;
				this.Password = Password;
			}
		}

		public class MessageNotificationEventArgs
		{
			public readonly string Message;

			public MessageNotificationEventArgs(string Message)
			{
				this.Message = Message;
			}
		}

		public class ProgressMessageNotificationEventArgs
		{
			public readonly string Message;
			/// <summary>Pourcentage fait, 100 quand l'opération est finie</summary>
			public readonly int Progression;

			public ProgressMessageNotificationEventArgs(string Message, int Progression)
			{
				this.Message = Message;
				this.Progression = Progression;
			}
		}

		public class UserParamsChangedEventArgs
		{
		}

		public class BaseParamsChangedEventArgs
		{
		}
		#endregion

		#region Constantes
		/// <summary>Attente maximale de la liaison TCP (ms)</summary>
		private const int _ConnectTimeOut = 15000;
		/// <summary>Attente maximale d'une réponse (ms) : sauvegardes et restaurations répondent tard</summary>
		private const int _QueryTimeOut = 300000;
		/// <summary>Port du service quand l'adresse n'en donne pas (port usuel des postes)</summary>
		private const int _DefaultPort = 3000;
		/// <summary>Certificats acceptés par l'utilisateur, consultés quand personne ne traite CertificateApprove</summary>
		private const string _ValidatedCertificatesFile = @"local/server-keys.xml";
		#endregion

		#region Evénements
		public event RepClientLoginEventHandler AfterLogin;
		public event RepClientEventHandler BeforeDisconnect;
		public event RepClientEventHandler LinkStatusChange;
		public event RepClientEventHandler RightsChanged;
		public event RepClientEventHandler IsolationModeChanged;
		public event UpdateNeededEventHandler UpdateNeeded;
		public event ReplicateurStatusInfoChangeEventHandler ReplicateurStatusInfoChange;
		public event CertificateApproveEventHandler CertificateApprove;
		public event MessageNotificationEventHandler MessageNotification;
		public event ProgressMessageNotificationEventHandler ProgressMessageNotification;
		public event UserParamsChangedEventHandler UserParamsChanged;
		public event BaseParamsChangedEventHandler BaseParamsChanged;
		#endregion

		#region Etat de la liaison
		private readonly object _StateSync = new object();
		private RepLinkStatus _LinkState = (RepLinkStatus)0;

		public RepLinkStatus LinkState { get { return _LinkState; } }

		/// <summary>Informations du service, gardées après la fermeture (affichage d'un échec)</summary>
		public RepServerInfos CurrentService;
		/// <summary>Certificat présenté par le service, null s'il n'en a pas</summary>
		public X509Certificate2 ServiceCertificate;
		public RepConnectedUser CurrentUser;
		public JaldaNex.JaldaNex CurrentLicence;
		public Rights CurrentRights;
		public Token CurrentToken;
		public RepStateCollection RepAdvancedState = new RepStateCollection();

		/// <summary>Dernier utilisateur authentifié, gardé après la déconnexion (reconnexion)</summary>
		public RepConnectedUser LastAuthentificatedUser;
		/// <summary>Mot de passe de la dernière authentification, "" si StorePassword est faux</summary>
		public string LastPassword = "";
		public bool StorePassword = false;
		public RepBrokeReason BrokeReason = RepBrokeReason.NotBroken;
		public DateTime ConnectionDate = DateTime.Now;

		/// <summary>Dernière erreur de liaison du service à son superviseur</summary>
		public string RepSupLastConnectError = "";

		/// <summary>Pas de compression des paquets envoyés</summary>
		public bool DisableZipping = false;
		/// <summary>
		/// Fichier gardant l'identifiant de la machine (créé au besoin) ; vide : identifiant
		/// matériel de la machine.
		/// </summary>
		public string OverrideIdFilename = "";

		/// <summary>
		/// Les longs échanges (transferts, sauvegardes) prennent ce mutex et incrémentent le
		/// compteur : la déconnexion pour inactivité n'a pas lieu tant qu'il n'est pas nul.
		/// </summary>
		public readonly Mutex ShouldSuspendIdleCheckMutex = new Mutex();
		public int ShouldSuspendIdleCheckCounter = 0;

		public VNWCapabilities ServerCaps { get { return Capabilities; } }

		/// <summary>Alias du service, sinon son nom d'hôte</summary>
		public string ServiceName
		{
			get
			{
				if (CurrentService == null)
					return "";
				if (CurrentService.AliasName != "")
					return CurrentService.AliasName;
				return CurrentService.HostName;
			}
		}

		public RepState.IDReplicateur ReplicateurID
		{
			get
			{
				if (CurrentService == null)
					return new RepState.IDReplicateur();
				return new RepState.IDReplicateur(CurrentService.HostName, CurrentService.ListenPort, CurrentService.NUR);
			}
		}

		/// <summary>
		/// Prochaine tentative de liaison du service à son superviseur (heure locale) ; passée quand
		/// la liaison est établie.
		/// </summary>
		public DateTime RepSupLastDateReconnect
		{
			get
			{
				RepState State = RepAdvancedState.CurrentState;
				if (State == null)
					return DateTime.Now;
				return State.NextTryConnectDate.ToLocalTime();
			}
		}

		private void _SetLinkState(RepLinkStatus NewState)
		{
			bool Changed;
			lock (_StateSync)
			{
				Changed = _LinkState != NewState;
				_LinkState = NewState;
			}
			if (Changed && LinkStatusChange != null)
				LinkStatusChange(this);
		}
		#endregion

		public RepStream()
			: base()
		{
			InterceptNotice("REPSTATE", _NoticeRepState);
			InterceptNotice("REPSUPERROR", _NoticeRepSupError);
			InterceptNotice("MESSAGE", _NoticeMessage);
			InterceptNotice("PROGRESSMSG", _NoticeProgressMessage);
			InterceptNotice("USERPARAMS", _NoticeUserParams);
			InterceptNotice("BASEPARAMS", _NoticeBaseParams);
			InterceptNotice("RIGHTS", _NoticeRights);
			InterceptNotice("ISOLATION", _NoticeIsolation);
			InterceptNotice("KICK", _NoticeKick);
		}

		#region Ouverture
		/// <summary>
		/// Liaison anonyme (sans authentification).
		/// </summary>
		public void Open(ProgressTraitment Traitment, string Host, int Port)
		{
			Open(Traitment, Host, "", "", new OpenConfig(), Port);
		}

		public void Open(ProgressTraitment Traitment, string Host, string User, string Password, OpenConfig Config, int Port)
		{
			_Link(Traitment, Host, Port);
			_Handshake(Traitment, User, Password, Config);
		}

		/// <summary>
		/// Essaie tour à tour les adresses "hôte:port" séparées par des virgules, jusqu'à la première
		/// qui répond ; seules les erreurs de liaison TCP font passer à la suivante.
		/// </summary>
		public void OpenMultiHosts(ProgressTraitment Traitment, string MultiHosts, string User, string Password, OpenConfig Config)
		{
			Exception LastError = null;
			foreach (string Host in MultiHosts.Split(new char[] { ',', ';', ' ' }))
			{
				if (Host.Trim() == "")
					continue;
				VNWURL Url = VNWURL.FromString("null://" + Host.Trim());
				try
				{
					_Link(Traitment, Url.Host, Url.Port == 0 ? _DefaultPort : Url.Port);
				}
				catch (CancelException)
				{
					throw;
				}
				catch (Exception Err)
				{
					LastError = Err;
					continue;
				}
				_Handshake(Traitment, User, Password, Config);
				return;
			}
			if (LastError != null)
				throw LastError;
			throw new ArgumentException(LoadPack.Translate("Hôte inconnu"));
		}

		private static void _Step(ProgressTraitment Traitment, RepConnectStep Step)
		{
			if (Traitment == null)
				return;
			Traitment.CancelCheck();
			if ((int)Step < Traitment.Stats.NbSteps)
				Traitment.Stats.ChangeToStep((int)Step, 1);
		}

		private void _Link(ProgressTraitment Traitment, string Host, int Port)
		{
			Close();
			_Step(Traitment, RepConnectStep.Connexion);
			CurrentService = null;
			ServiceCertificate = null;
			RepSupLastConnectError = "";
			RepAdvancedState = new RepStateCollection();
			Connect(Host, Port, _ConnectTimeOut);
			ConnectionDate = DateTime.Now;
			_SetLinkState(RepLinkStatus.Changing | RepLinkStatus.Connected);
		}

		private void _Handshake(ProgressTraitment Traitment, string User, string Password, OpenConfig Config)
		{
			if (Config == null)
				Config = new OpenConfig();
			try
			{
				_Verification(Traitment, Config);
				if (User != "")
				{
					_Authentification(Traitment, User, Password, Config);
					_Update(Traitment, User, Password);
					if (!Online)
						return;
					_Step(Traitment, RepConnectStep.RetraitParams);
					if (AfterLogin != null)
						AfterLogin(Traitment, this, CurrentUser);
				}
				_SetLinkState(_LinkState & ~RepLinkStatus.Changing);
			}
			catch
			{
				Close();
				throw;
			}
		}

		private void _Verification(ProgressTraitment Traitment, OpenConfig Config)
		{
			_Step(Traitment, RepConnectStep.Verification);
			RepMessage Answer = Send(Traitment, VNWPacket.BuildQuery("HELLO"));
			string[] Lines = Answer.StringDatas;
			if (Answer.AnswerCode == RepProtocol.NotInstalled)
			{
				// Licence à installer : la fenêtre de licence a besoin de l'identifiant du service
				Config.MagicNumber = Lines[0];
				if (Lines.Length > 1 && Lines[1] != "")
					Config.KnownNUR = Convert.ToInt32(Lines[1]);
				throw new UEG_Exception(33554491);
			}
			if (Answer.AnswerCode != RepProtocol.OK)
				_ThrowAnswer(Answer);

			RepServerInfos Infos = RepServerInfos.LoadFromXML(Answer.StrErr);
			if (Infos == null)
				throw new IOException(LoadPack.Translate("Réponse du service de réplication illisible !"));
			CurrentService = Infos;
			RepAdvancedState.CurrentReplicateurID = ReplicateurID;

			Capabilities.IsNetworkSure = Infos.IsSureNetwork;
			Capabilities.SupportZipping = DisableZipping ? 0 : Infos.ZipPoint;
			RepLinkStatus State = _LinkState;
			if (!Infos.IsSureNetwork)
				State |= RepLinkStatus.HazardousNetwork;

			if (Infos.PEMCertificate != "")
			{
				ServiceCertificate = X509Utils.LoadFromPEM(Infos.PEMCertificate);
				bool Approved = false;
				if (CertificateApprove != null)
					CertificateApprove(this, ServiceCertificate, Config, ref Approved);
				else
					Approved = Config.ignore_certificate || Config.register_certificate || LookValidatedCertificate(ServiceCertificate, _ValidatedCertificatesFile);
				if (!Approved)
					throw new UEG_Exception(33554578);

				// Clé de session, envoyée en clair mais chiffrée par la clé publique du service
				Capabilities.GenerateKey(VNWCryptingMethod.AES);
				RSACryptoServiceProvider PublicKey = (RSACryptoServiceProvider)ServiceCertificate.PublicKey.Key;
				VNWPacket KeyQuery = VNWPacket.BuildQuery("CRYPTKEY", "AES " + Convert.ToBase64String(PublicKey.Encrypt(Capabilities.CryptProvider.Key, false)));
				KeyQuery.SetEncryption(VNWCrypting.NoCrypting);
				Answer = Send(Traitment, KeyQuery);
				if (Answer.AnswerCode != RepProtocol.OK)
					_ThrowAnswer(Answer);
				State |= RepLinkStatus.Securized;
			}
			_SetLinkState(State);
		}

		private void _Authentification(ProgressTraitment Traitment, string User, string Password, OpenConfig Config)
		{
			_Step(Traitment, RepConnectStep.Authentification);
			RepMessage Answer = Send(Traitment, VNWPacket.BuildQuery("LOGIN", User));
			if (Answer.AnswerCode != RepProtocol.OK)
				_ThrowAnswer(Answer);

			RepLoginParams Login = new RepLoginParams();
			Login.Response = VNWAuthChallengeResponse.GetResponse("_" + Md5Hash.HexaHash(Encoding.UTF8.GetBytes(Password.Trim())), Answer.StrErr);
			Login.ComputerID = _GetComputerID();
			Login.NoCaisse = Config.no_caisse;
			Login.ForceRegister = Config.force_register;
			Login.EmergencyMode = Config.LogInEmergencyMode;
			Login.InstallMode = Config.bInstallMode;
			Answer = Send(Traitment, VNWPacket.BuildQuery("PASS", Login.ToXml()));
			if (Answer.AnswerCode != RepProtocol.OK)
				_ThrowAnswer(Answer);

			string[] Lines = Answer.StrErr.Split(new char[] { '\n' }, 3);
			RepConnectedUser Infos = Lines.Length < 3 ? null : RepConnectedUser.LoadFromXML(Lines[2]);
			if (Infos == null)
				throw new IOException(LoadPack.Translate("Réponse du service de réplication illisible !"));
			// La licence partagée est vérifiée par sa signature : une licence invalide arrête ici
			JaldaNex.JaldaNex Licence = JaldaNex.JaldaNex.CreateLicenceFromString(Lines[0]);
			Token UsedToken = null;
			if (Lines[1].Trim() != "")
				UsedToken = Token.LoadFromXml(Lines[1]);

			CurrentUser = Infos;
			CurrentLicence = Licence;
			CurrentRights = Rights.FromString(Infos.Rights, false);
			CurrentToken = UsedToken;
			LastAuthentificatedUser = Infos;
			LastPassword = StorePassword ? Password : "";
			BrokeReason = RepBrokeReason.Unknown;
			_SetLinkState(_LinkState | RepLinkStatus.Authentificated);
			if (RightsChanged != null)
				RightsChanged(this);
		}

		private void _Update(ProgressTraitment Traitment, string User, string Password)
		{
			_Step(Traitment, RepConnectStep.Update);
			string Revision = typeof(RepStream).Assembly.GetName().Version.ToString();
			if (UpdateNeeded != null && CurrentService.ProductRevision != "" && CurrentService.ProductRevision != Revision)
				UpdateNeeded(this, new UpdateNeededEventArgs(UpdateReason.Directory, Traitment, User, Password));
		}

		private string _GetComputerID()
		{
			if (OverrideIdFilename == "")
				return JaldaNexKeeper.GetComputerID();
			if (File.Exists(OverrideIdFilename))
			{
				string Id = File.ReadAllText(OverrideIdFilename).Trim();
				if (Id != "")
					return Id;
			}
			string NewId = Guid.NewGuid().ToString();
			File.WriteAllText(OverrideIdFilename, NewId);
			return NewId;
		}

		/// <summary>
		/// Erreur d'une réponse : états du service (avec leur pourcentage dans Data["Progression"]),
		/// liaison à une caisse, sinon le texte de la réponse ou la description de son code.
		/// </summary>
		private static void _ThrowAnswer(RepMessage Answer)
		{
			int IdErr = 0;
			switch (Answer.AnswerCode)
			{
				case RepProtocol.BindCaisse:
				case RepProtocol.CaisseAlreadyAffected:
					throw new RepCaisseBindException();
				case RepProtocol.ServiceUnderMaintenance:
					IdErr = 33554592;
					break;
				case RepProtocol.ServiceDumpingBase:
					IdErr = 33554590;
					break;
				case RepProtocol.ServiceRestoringBase:
					IdErr = 33554591;
					break;
				case RepProtocol.ServiceBaseUpdating:
					IdErr = 33554596;
					break;
				case RepProtocol.ServiceDownloadingBase:
					IdErr = 33554608;
					break;
				case RepProtocol.ServiceUnpackBase:
					IdErr = 33554609;
					break;
			}
			if (IdErr != 0)
			{
				int Percent;
				if (!int.TryParse(Answer.StrErr.Trim(), out Percent))
					Percent = 0;
				UEG_Exception StateErr = new UEG_Exception(IdErr);
				StateErr.Data["Progression"] = Percent;
				throw StateErr;
			}
			string Text = Answer.StrErr;
			if (Text == "")
				Text = EnumDescription.ReturnDescription(Answer.AnswerCode);
			throw new Exception(Text);
		}
		#endregion

		#region Echanges
		public RepMessage Send(ProgressTraitment Traitment, VNWPacket Query)
		{
			if (Traitment != null)
				Traitment.CancelCheck();
			return new RepMessage(SendQuery(Query, _QueryTimeOut));
		}

		/// <summary>
		/// Commande donnée en texte : le premier mot est la commande, le reste ses données.
		/// </summary>
		public RepMessage Send(ProgressTraitment Traitment, string Query)
		{
			string[] Parts = Query.Split(new char[] { ' ' }, 2);
			if (Parts.Length == 2)
				return Send(Traitment, VNWPacket.BuildQuery(Parts[0], Parts[1]));
			return Send(Traitment, VNWPacket.BuildQuery(Parts[0]));
		}

		/// <summary>
		/// Confie un travail à la file du service ("QUEUEWORK" : le type du travail, puis son XML à
		/// la ligne suivante).
		/// </summary>
		public void EnqueueWork(ProgressTraitment Traitment, RepQueuedWork Work)
		{
			Type WorkType = Work.GetType();
			RepMessage Answer = Send(Traitment, VNWPacket.BuildQuery("QUEUEWORK", WorkType.FullName + ", " + WorkType.Assembly.GetName().Name + "\n" + Work.ToXml()));
			if (Answer.AnswerCode != RepProtocol.OK)
				_ThrowAnswer(Answer);
		}

		/// <summary>
		/// La licence du service compte-t-elle des jetons de négoce ?
		/// </summary>
		public bool HaveUserNegoceAvailable()
		{
			return CurrentLicence != null && CurrentLicence.GetValueInt32(JaldaNexOptions.NbNegoces, 0) > 0;
		}
		#endregion

		#region Fermeture
		/// <summary>
		/// Ferme la liaison, qu'elle soit demandée ou perdue ; BrokeReason garde la raison donnée à
		/// Close(Reason) ou par le service (KICK), sinon Unknown depuis l'authentification.
		/// </summary>
		public override void Close()
		{
			if ((_LinkState & RepLinkStatus.Authentificated) != 0 && BeforeDisconnect != null)
				BeforeDisconnect(this);
			base.Close();
			CurrentUser = null;
			CurrentLicence = null;
			CurrentRights = null;
			CurrentToken = null;
			_SetLinkState((RepLinkStatus)0);
		}

		public void Close(RepBrokeReason Reason)
		{
			BrokeReason = Reason;
			Close();
		}
		#endregion

		#region Notices du service
		private bool _NoticeRepState(VNWClient Source, string Notice, string NoticeMsg)
		{
			RepState State = RepState.LoadFromXML(NoticeMsg);
			if (State != null)
			{
				RepAdvancedState.UpdateState(State);
				if (ReplicateurStatusInfoChange != null)
					ReplicateurStatusInfoChange(this, State);
			}
			return false;
		}

		private bool _NoticeRepSupError(VNWClient Source, string Notice, string NoticeMsg)
		{
			RepSupLastConnectError = NoticeMsg;
			return false;
		}

		private bool _NoticeMessage(VNWClient Source, string Notice, string NoticeMsg)
		{
			if (MessageNotification != null)
				MessageNotification(this, new MessageNotificationEventArgs(NoticeMsg));
			return false;
		}

		private bool _NoticeProgressMessage(VNWClient Source, string Notice, string NoticeMsg)
		{
			string[] Parts = NoticeMsg.Split(new char[] { ' ' }, 2);
			if (ProgressMessageNotification != null)
				ProgressMessageNotification(this, new ProgressMessageNotificationEventArgs(Parts.Length > 1 ? Parts[1] : "", Convert.ToInt32(Parts[0])));
			return false;
		}

		private bool _NoticeUserParams(VNWClient Source, string Notice, string NoticeMsg)
		{
			if (UserParamsChanged != null)
				UserParamsChanged(this, new UserParamsChangedEventArgs());
			return false;
		}

		private bool _NoticeBaseParams(VNWClient Source, string Notice, string NoticeMsg)
		{
			if (BaseParamsChanged != null)
				BaseParamsChanged(this, new BaseParamsChangedEventArgs());
			return false;
		}

		private bool _NoticeRights(VNWClient Source, string Notice, string NoticeMsg)
		{
			RepConnectedUser User = CurrentUser;
			if (User != null)
			{
				User.Rights = NoticeMsg;
				CurrentRights = Rights.FromString(NoticeMsg, false);
				if (RightsChanged != null)
					RightsChanged(this);
			}
			return false;
		}

		private bool _NoticeIsolation(VNWClient Source, string Notice, string NoticeMsg)
		{
			RepServerInfos Infos = CurrentService;
			if (Infos != null)
			{
				Infos.IsolatedMode = NoticeMsg.Trim() == "1";
				if (IsolationModeChanged != null)
					IsolationModeChanged(this);
			}
			return false;
		}

		private bool _NoticeKick(VNWClient Source, string Notice, string NoticeMsg)
		{
			Close((RepBrokeReason)Enum.Parse(typeof(RepBrokeReason), NoticeMsg.Trim()));
			return true;
		}
		#endregion

		#region Outils
		/// <summary>
		/// Ajoute le certificat à la liste des certificats acceptés (fichier XML RepServerCerts).
		/// </summary>
		public static void ValidateCertificate(X509Certificate2 Certificate, string Filename)
		{
			RepServerCerts Certs = null;
			if (File.Exists(Filename))
				Certs = RepServerCerts.LoadFromXmlFile(Filename);
			if (Certs == null)
				Certs = new RepServerCerts();
			if (Certs.Contains(Certificate))
				return;
			Certs.Add(Certificate);
			string Dir = Path.GetDirectoryName(Filename);
			if (Dir != "")
				Directory.CreateDirectory(Dir);
			Certs.SaveToXmlFile(Filename);
		}

		public static bool LookValidatedCertificate(X509Certificate2 Certificate, string Filename)
		{
			if (!File.Exists(Filename))
				return false;
			RepServerCerts Certs = RepServerCerts.LoadFromXmlFile(Filename);
			return Certs != null && Certs.Contains(Certificate);
		}

		public static bool CheckNET4Framework()
		{
			return Environment.Version.Major >= 4;
		}

		/// <summary>
		/// Vérifie que la machine a la mémoire d'un poste client (LoadPack.RepClientMinMemory Mo),
		/// plus ExtraMemory Mo.
		/// </summary>
		public static void CheckPreRequisite(int ExtraMemory)
		{
			ulong Needed = (ulong)(LoadPack.RepClientMinMemory + ExtraMemory) * 1024 * 1024;
			ulong Total = new Microsoft.VisualBasic.Devices.ComputerInfo().TotalPhysicalMemory;
			if (Total < Needed)
				throw new UEG_Exception(0, new object[] { LoadPack.StringFormat("Cette machine dispose de {0} de mémoire, il en faut au moins {1} !", LoadPack.FormatSize(false, (long)Total), LoadPack.FormatSize(false, (long)Needed)) });
		}
		#endregion
	}
}
