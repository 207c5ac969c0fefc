namespace RepClient.RepMessaging
{
	/// <summary>
	/// Réponse du replicateur accompagnée d'un pourcentage d'avancement
	/// </summary>
	public class ExtendedRepProtocol
	{
		public RepProtocol Response;
		public int Percent;

		/// <summary>
		/// Constructeur
		/// </summary>
		/// <param name="Response">Réponse du replicateur</param>
		public ExtendedRepProtocol(RepProtocol Response)
		{
			this.Response = Response;
			// -1 means no progress percentage was given with this reply, as opposed to 0 percent.
			Percent = -1;
		}

		/// <summary>
		/// Constructeur
		/// </summary>
		/// <param name="Response">Réponse du replicateur</param>
		/// <param name="Percent">Pourcentage d'avancement</param>
		public ExtendedRepProtocol(RepProtocol Response, int Percent)
		{
			this.Response = Response;
			this.Percent = Percent;
		}
	}
}
