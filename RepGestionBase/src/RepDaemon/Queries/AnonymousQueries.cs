namespace RepDaemon.Queries
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using JaldaNex;
	using NetworkLayer.Comm;
	using NetworkLayer.Utilitaires;
	using RepClient.RepMessaging;
	using RepGestionBase;
	using TemplateObjet.ParamsControl;

	/// <summary>
	/// HELLO : présentation du service. Sans licence chargée, le service répond NotInstalled avec
	/// le MagicNumber de la machine et le NUR connu, que le poste transforme en erreur 33554491.
	/// </summary>
	public class HelloQuery : RepQuery
	{
		public HelloQuery() : base("HELLO", false) { }

		protected override VNWPacket Execute(RepSession Session, VNWPacket Query)
		{
			RepDaemon Daemon = (RepDaemon)Session.Daemon;
			Session.HelloDone = true;
			if (!Daemon.LicenceLoaded)
				return Answer(Query, RepProtocol.NotInstalled, new string[] { Daemon.Environment.GetMagicNumber(), Convert.ToString(Daemon.SqlPool.BDD_NUR) });

			// Les états de réplication du service précèdent la réponse (lus par RepStream : REPSTATE).
			if (Session.Slot != null)
				Session.Slot.TrySendPacket(VNWPacket.BuildNotice("REPSTATE", Daemon.GetRepState().ToXml()));

			RepServerInfos Infos = new RepServerInfos();
			Infos.HostName = Daemon.Config.HostName;
			Infos.ListenPort = Daemon.Config.ListenPort;
			Infos.IsMasterRep = Daemon.Config.IsMasterRep;
			Infos.IsolatedMode = Daemon.IsolationBackup != null;
			Infos.NoMagasin = Daemon.Config.RemoteConfiguration.NoMagasin;
			Infos.NoReplicateur = Daemon.NoReplicateur;
			Infos.AliasName = Daemon.Config.RemoteConfiguration.RepAlias;
			Infos.NUR = Daemon.Environment.NUR;
			Infos.ProductRevision = typeof(RepDaemon).Assembly.GetName().Version.ToString();
			Infos.LicenceString = Daemon.Licence.LicenceMD5;
			return Answer(Query, RepProtocol.OK, Infos.ToXml());
		}
	}

	/// <summary>
	/// profiles : profils proposés à la connexion, un RepProfil XML par ligne. Commande anonyme ;
	/// sans licence aucun jeton n'est libre (HaveToken à faux).
	/// </summary>
	public class ProfilesQuery : RepQuery
	{
		public ProfilesQuery() : base("profiles", false) { }

		protected override VNWPacket Execute(RepSession Session, VNWPacket Query)
		{
			RepDaemon Daemon = (RepDaemon)Session.Daemon;
			List<string> Profils = new List<string>();
			IDbConnection SqlConnection = Daemon.SqlPool.GetConnection(Session.Traitment);
			try
			{
				IDbCommand Cmd = SqlConnection.CreateCommand();
				Cmd.CommandText = "SELECT no_profil, utilisateur, COALESCE(no_magasin::text, '') FROM profil WHERE COALESCE(quarantaine, 0) = 0 ORDER BY no_profil";
				using (IDataReader Reader = Cmd.ExecuteReader())
				{
					while (Reader.Read())
					{
						RepProfil Profil = new RepProfil();
						Profil.No_Profil = Convert.ToString(Reader.GetValue(0));
						Profil.CompleteName = Convert.ToString(Reader.GetValue(1));
						Profil.SiteName = Convert.ToString(Reader.GetValue(2));
						Profil.HaveToken = Daemon.LicenceLoaded;
						if (Profil.SiteName != "" && Profil.SiteName == Daemon.Config.RemoteConfiguration.NoMagasin)
							Profil.Properties |= RepProfilProperties.SameSite;
						Profils.Add(Profil.ToXml());
					}
				}
			}
			finally
			{
				Daemon.SqlPool.Close(SqlConnection);
			}
			return Answer(Query, RepProtocol.OK, Profils);
		}
	}

	/// <summary>
	/// LOGIN utilisateur : le défi du mot de passe. Sans licence le service refuse toute
	/// connexion (NotInstalled avec le MagicNumber), et ne donne aucun jeton.
	/// </summary>
	public class LoginQuery : RepQuery
	{
		public LoginQuery() : base("LOGIN", false) { }

		protected override VNWPacket Execute(RepSession Session, VNWPacket Query)
		{
			RepDaemon Daemon = (RepDaemon)Session.Daemon;
			if (!Daemon.LicenceLoaded)
				return Answer(Query, RepProtocol.NotInstalled, new string[] { Daemon.Environment.GetMagicNumber(), Convert.ToString(Daemon.SqlPool.BDD_NUR) });
			if (Session.IsLogged)
				return Answer(Query, RepProtocol.AlreadyLogued, "");
			Session.LoginUser = Query.Data.Trim();
			Session.Challenge = Guid.NewGuid().ToString("N");
			return Answer(Query, RepProtocol.OK, Session.Challenge);
		}
	}

	/// <summary>
	/// PASS RepLoginParams : réponse au défi, calculée sur "_" + MD5 hexadécimal du mot de passe,
	/// comparée à celle du mot de passe du profil (que 017 GestionBase écrit "_" + MD5, le "_"
	/// n'est donc pas doublé). Réponse : licence partagée, jeton de la session, puis
	/// l'utilisateur connecté, une ligne chacun.
	/// </summary>
	public class PassQuery : RepQuery
	{
		public PassQuery() : base("PASS", false) { }

		protected override VNWPacket Execute(RepSession Session, VNWPacket Query)
		{
			RepDaemon Daemon = (RepDaemon)Session.Daemon;
			if (!Daemon.LicenceLoaded)
				return Answer(Query, RepProtocol.NotInstalled, new string[] { Daemon.Environment.GetMagicNumber(), Convert.ToString(Daemon.SqlPool.BDD_NUR) });
			if (Session.Challenge == "")
				return Answer(Query, RepProtocol.NeedHelloFirst, "");
			RepLoginParams Login = RepLoginParams.LoadFromXML(Query.Data);
			string Challenge = Session.Challenge;
			Session.Challenge = "";

			IDbConnection SqlConnection = Daemon.SqlPool.GetConnection(Session.Traitment);
			string NoProfil = null, Password = "", RightsStr = "", NoMagasin = "";
			TokenKind Kind = TokenKind.Caisse;
			IDbCommand Cmd = SqlConnection.CreateCommand();
			Cmd.CommandText = "SELECT no_profil, COALESCE(password, ''), COALESCE(rights, ''), COALESCE(no_magasin::text, ''), COALESCE(type_prog, 0) FROM profil WHERE utilisateur = :utilisateur AND COALESCE(quarantaine, 0) = 0";
			IDbDataParameter Param = Cmd.CreateParameter();
			Param.ParameterName = "utilisateur";
			Param.Value = Session.LoginUser;
			Cmd.Parameters.Add(Param);
			using (IDataReader Reader = Cmd.ExecuteReader())
				if (Reader.Read())
				{
					NoProfil = Convert.ToString(Reader.GetValue(0));
					Password = Reader.GetString(1);
					RightsStr = Reader.GetString(2);
					NoMagasin = Reader.GetString(3);
					Kind = (TokenKind)Convert.ToInt32(Reader.GetValue(4));
				}
			if (NoProfil == null || Login == null || Login.Response != VNWAuthChallengeResponse.GetResponse("_" + Password.TrimStart('_'), Challenge))
			{
				Daemon.SqlPool.Close(SqlConnection);
				return Answer(Query, RepProtocol.AccessDenied, "");
			}

			// The session's seat: an original token of the licence of the profile's kind (type_prog)
			// that no other session holds; none free answers NoTokenFree (503).
			Token Jeton = null;
			lock (typeof(PassQuery))
			{
				foreach (OriginalToken Original in Daemon.Licence.OriginalTokens)
					if (Original.Kind == Kind && Array.TrueForAll(RepSession.Sessions(Daemon), s => s.Token == null || s.Token.OriginalToken.Uid != Original.Uid))
					{
						Jeton = new Token(Original);
						break;
					}
				if (Jeton == null)
				{
					Daemon.SqlPool.Close(SqlConnection);
					return Answer(Query, RepProtocol.NoTokenFree, "");
				}
				Jeton.State = TokenState.Used;
				Jeton.NoMagasin = NoMagasin;
				Jeton.CodeCaisse = Login.NoCaisse;
				Session.Token = Jeton;
			}

			// The user's parameters from the database only: the local file (./Local/local-params.xml) is the client machine's.
			ParamsValues UserParams = new ParamStock(Daemon.ParamsSet) { UseLocal = false }.Load(Session.Traitment, Daemon.Licence, Daemon.SqlPool, NoMagasin, NoProfil);
			// As CreateEnvironment: the modules fill their settings (Comportement: collection, tarification...).
			PlugIns.PluginManager.DefaultManager.ApplyOptions(UserParams);
			Session.Login(NoProfil, new RepEnvironment(Daemon, Session.Slot == null ? -1 : Session.Slot.Id, Daemon.Licence.Replicateurs, NoMagasin, Rights.FromString(RightsStr, false), UserParams), SqlConnection);

			RepConnectedUser User = new RepConnectedUser();
			User.Rights = RightsStr;
			// The database the client reads through (068 LienSGBDM.SGBDM.ListeConnexions): the read-only URL.
			User.BaseParams = Daemon.Config.SQLServerROURL.ToString();
			// Who is logged in, as the client reads it (RepStream.CurrentUser: No_Profil, Name).
			User.No_Profil = NoProfil;
			User.Name = Session.LoginUser;
			return Answer(Query, RepProtocol.OK, Daemon.Licence.LicencePartialShareXML + "\n" + Jeton.SaveToXml() + "\n" + User.ToXml());
		}
	}

	/// <summary>
	/// PING : la liaison est vivante.
	/// </summary>
	public class PingQuery : RepQuery
	{
		public PingQuery() : base("PING", false) { }

		protected override VNWPacket Execute(RepSession Session, VNWPacket Query)
		{
			return Answer(Query, RepProtocol.OK, "PONG");
		}
	}
}
