namespace RepDaemon
{
	using System.Collections.Generic;
	using System.Data;
	using NetworkLayer.Comm;
	using RepGestionBase;
	using TemplateObjet;

	/// <summary>
	/// Contexte d'une liaison au service : anonyme jusqu'à l'authentification, puis
	/// l'environnement de l'utilisateur (droits, paramètres) et sa connexion à la base.
	/// </summary>
	public class RepSession
	{
		static readonly List<RepSession> _All = new List<RepSession>();

		public readonly ReplicationDaemon Daemon;
		public VNWSlot Slot;
		public bool HelloDone;
		/// <summary>Utilisateur annoncé par LOGIN et défi envoyé, en attente de PASS.</summary>
		public string LoginUser = "";
		public string Challenge = "";
		public string NoProfil = "";

		/// <summary>Environnement de l'utilisateur authentifié ; null tant que la session est anonyme.</summary>
		public RepEnvironment Environment;
		/// <summary>Connexion à la base réservée à la session authentifiée.</summary>
		public IDbConnection SqlConnection;
		public readonly ProgressTraitment Traitment = new ProgressTraitment();
		/// <summary>Jeton de la licence tenu par la session authentifiée (PASS) ; null sinon.</summary>
		public JaldaNex.Token Token;
		/// <summary>Notifications facultatives demandées par la session (INTERCEPT ON).</summary>
		public readonly List<string> Intercepts = new List<string>();

		public bool IsLogged { get { return Environment != null; } }

		public RepSession(ReplicationDaemon Daemon)
		{
			this.Daemon = Daemon;
			lock (_All)
				_All.Add(this);
		}

		/// <summary>
		/// Session authentifiée : ce que fait le service une fois l'utilisateur reconnu.
		/// </summary>
		public void Login(string NoProfil, RepEnvironment Environment, IDbConnection SqlConnection)
		{
			this.NoProfil = NoProfil;
			this.Environment = Environment;
			this.SqlConnection = SqlConnection;
		}

		/// <summary>
		/// Fin de liaison : la connexion à la base retourne au pool.
		/// </summary>
		public void Close()
		{
			lock (_All)
				_All.Remove(this);
			if (SqlConnection != null)
				Daemon.SqlPool.Close(SqlConnection);
			SqlConnection = null;
			Environment = null;
			Token = null;
		}

		public static RepSession[] Sessions(ReplicationDaemon Daemon)
		{
			List<RepSession> Found = new List<RepSession>();
			lock (_All)
				foreach (RepSession Session in _All)
					if (Session.Daemon == Daemon)
						Found.Add(Session);
			return Found.ToArray();
		}
	}
}
