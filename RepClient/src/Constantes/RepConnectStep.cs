namespace RepClient.Constantes
{
	/// <summary>Etape de connexion  (GetServerInfos())
	/// </summary>
	public enum RepConnectStep
	{
		/// <summary>
		/// Values follow the order of the connection steps; RetraitParams takes the next value, 4.
		/// </summary>
		Connexion = 0,
		Verification = 1,
		Authentification = 2,
		Update = 3,
		RetraitParams
	};
}
