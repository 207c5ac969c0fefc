/*
 * Lists the reasons a replicator link was broken. Each reason has a French user-facing text in its
 * Description attribute, and the values are set explicitly from 0 to 9.
 */
using System.ComponentModel;

namespace RepClient.Constantes
{
	/// <summary>Raison de rupture de liaison
	/// </summary>
	public enum RepBrokeReason : int
	{
		/// <summary>
		/// Zero is also default(RepBrokeReason), so an unset field reads as a clean disconnect.
		/// </summary>
		[Description("Déconnexion propre.")]
		NotBroken = 0,
		[Description("Vous avez été déconnecté du service suite à un problème ou une perturbation réseau.")]
		Unknown = 1,
		/// <summary>
		/// Has exactly the same Description text as Unknown, so the two cannot be told apart by
		/// their message alone.
		/// </summary>
		[Description("Vous avez été déconnecté du service suite à un problème ou une perturbation réseau.")]
		Disconnect = 2,
		[Description("Vous avez été deconnecté suite à une trop longue période d'inactivité !")]
		IdleTime = 3,
		[Description("Le service de réplication ne répond plus depuis trop longtemps, la session a été réinitialisée.")]
		TimeOut = 4,
		[Description("Vous avez été déconnecté par un administrateur.")]
		KickByAdmin = 5,
		[Description("Un utilisateur s'est connecté avec ce compte depuis un autre point du réseau. La session actuelle a été fermée.")]
		ConnectedOtherWere = 6,
		[Description("Vous avez été déconnecté car votre service de réplication procède à une resynchronisation générale.")]
		KickedForResync = 7,
		[Description("Vous avez été déconnecté car votre service de réplication procède à une mise à jour.")]
		KickedForUpdate = 8,
		[Description("Vous avez été déconnecté car votre service de réplication est passé en mode isolation totale.")]
		KickedForIsolation = 9
	}
}
