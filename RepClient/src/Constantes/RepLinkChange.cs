namespace RepClient.Constantes
{
	/// <summary>Type d'action qui a eu lieu lors d'un changement d'état dans l'élément de liaison
	///	 au réplicateur
	/// </summary>
	public enum RepLinkChange
	{
		/// <summary>
		/// None is the default value, meaning no link change is in progress.
		/// </summary>
		None,
		Disconnecting,
		Connecting,
		Authentificating
	};
}
