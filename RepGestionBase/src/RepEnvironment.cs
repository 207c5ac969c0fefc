/*
 * Read-only bundle of per-run context (daemon, slot id, replicator count, shop number, user rights
 * and parameters) that replication operations reach through their environment.
 */
namespace RepGestionBase
{
	using JaldaNex;
	using System;
	using TemplateObjet.ParamsControl;

	public class RepEnvironment
	{
		public readonly int IdSlot;
		public readonly ReplicationDaemon Daemon;

		/// <summary>
		/// These field initializers never survive, since the only constructor assigns every field.
		/// </summary>
		public readonly int NbReplicateurs = Int32.MaxValue;
		public readonly string NoMagasin = "0";

		public readonly Rights UserRights;
		public readonly ParamsValues UserParams;

		public RepEnvironment(ReplicationDaemon daemon,
			int idSlot, 
			int nbReplicateurs, 
			string noMagasin, 
			Rights userRights, 
			ParamsValues userParams)
		{
			this.IdSlot = idSlot;
			this.Daemon = daemon;

			this.NbReplicateurs = nbReplicateurs;
			this.NoMagasin = noMagasin;

			this.UserRights = userRights;
			this.UserParams = userParams;
		}
	}
}
