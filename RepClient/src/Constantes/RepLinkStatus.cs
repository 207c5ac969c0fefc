using System;

namespace RepClient.Constantes
{
	/// <summary>Etat de la liaison pour l'emetteur du message
	/// </summary>
	[Flags()]
	public enum RepLinkStatus
	{
		/// <summary>
		/// Changement d'état du lien en cours (connexion/déconnexion)
		/// </summary>
		Changing = 1,
		/// <summary>
		/// Liaison établie (mais n'implique pas qu'on soit authentifié)
		/// </summary>
		Connected = 2,
		/// <summary>
		/// Authentifié sur le réplicateur (si Connected)
		/// </summary>
		Authentificated = 4,
		/// <summary>
		/// Connexion sécurisée par cryptage
		/// </summary>
		Securized = 8,
		/// <summary>
		/// Flag indiquant que la liaison passe par un réseau hasardeux
		/// </summary>
		HazardousNetwork = 16
	}
}
