namespace RepDaemon.Queries
{
	using System.IO;
	using LoadResources;
	using NetworkLayer.Comm;
	using RepClient.RepMessaging;

	/// <summary>
	/// LICENCE texte du fichier de licence : commande anonyme de la fenêtre de licence du poste
	/// (050 LicenceBox), puisque sans licence personne ne peut se connecter. La signature du
	/// fichier est vérifiée par JaldaNex (clé publique du produit) ; un fichier valide remplace
	/// licence.xml de LicencePath et le service le charge aussitôt (et fait sa ligne de
	/// rep_replicateur s'il est le premier superviseur de la base, et démarre les démons des
	/// modules). Un fichier refusé répond AccessDenied avec la raison et ne touche à rien.
	/// </summary>
	public class LicenceQuery : RepQuery
	{
		public LicenceQuery() : base("LICENCE", false) { }

		protected override VNWPacket Execute(RepSession Session, VNWPacket Query)
		{
			RepDaemon Daemon = (RepDaemon)Session.Daemon;
			try
			{
				JaldaNex.JaldaNex.CreateLicenceFromString(Query.Data);
			}
			catch (System.Exception E)
			{
				Daemon.AddLogError(E);
				return Answer(Query, RepProtocol.AccessDenied, LoadPack.StringFormat("Licence refusée : {0}", E.Message));
			}
			File.WriteAllText(Path.Combine(Daemon.Config.LicencePath, "licence.xml"), Query.Data);
			Daemon._LoadLicence();
			if (!Daemon.LicenceLoaded)
				return Answer(Query, RepProtocol.Failed, LoadPack.Translate("La licence n'a pas pu être chargée"));
			System.Data.IDbConnection SqlConnection = Daemon.SqlPool.GetConnection(Session.Traitment);
			try
			{
				Daemon._LoadService(SqlConnection);
			}
			finally
			{
				Daemon.SqlPool.Close(SqlConnection);
			}
			Daemon.StartDemonsModules();
			return Answer(Query, RepProtocol.OK, "");
		}
	}
}
