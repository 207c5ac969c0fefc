namespace RepDaemon.Queries
{
	using System;
	using System.Data;
	using NetworkLayer.Comm;
	using RepClient.RepMessaging;

	/// <summary>
	/// userok no_profil md5 : vérifie le mot de passe d'un profil (004 ChangePassword, avant d'en
	/// écrire un nouveau) ; md5 est le MD5 hexadécimal du mot de passe, que la base garde précédé
	/// de "_" (017 GestionBase.Add.Profil / Update.ProfilChangePassword). Réponse : OK, ou
	/// AccessDenied quand il ne correspond pas.
	/// </summary>
	public class UserOkQuery : RepQuery
	{
		public UserOkQuery() : base("userok", true) { }

		protected override VNWPacket Execute(RepSession Session, VNWPacket Query)
		{
			string[] Args = Query.Data.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (Args.Length != 2)
				return Answer(Query, RepProtocol.BadParams, "");
			IDbCommand Cmd = Session.SqlConnection.CreateCommand();
			Cmd.CommandText = "SELECT COALESCE(password, '') FROM profil WHERE no_profil = :no_profil";
			IDbDataParameter Param = Cmd.CreateParameter();
			Param.ParameterName = "no_profil";
			Param.Value = Convert.ToInt64(Args[0]);
			Cmd.Parameters.Add(Param);
			string Password = Convert.ToString(Cmd.ExecuteScalar());
			if (Password.TrimStart('_') != Args[1])
				return Answer(Query, RepProtocol.AccessDenied, "");
			return Answer(Query, RepProtocol.OK, "");
		}
	}
}
