/*
 * Declares the callback signatures for replicator client events: a bare stream notification, login
 * and connect notifications that also pass a ProgressTraitment plus user or server details, and
 * replicator discovery.
 */
using NetworkLayer.Comm;

using TemplateObjet;

using RepClient.RepMessaging;
using RepClient.Utilitaires;

namespace RepClient
{
	public delegate void RepClientEventHandler(RepStream Replicateur);
	public delegate void RepClientLoginEventHandler(ProgressTraitment Traitment, RepStream Replicateur, RepConnectedUser Infos);
	public delegate void RepClientConnectEventHandler(ProgressTraitment Traitment, RepStream Replicateur, RepServerInfos Infos);
	/// <summary>
	/// Evenement de découverte de replicateur
	/// </summary>
	/// <param name="Source"></param>
	/// <param name="RepFound"></param>
	public delegate void AnnouncerRepDiscoverEventHandler(NewAnnouncer Source, Announce RepFound);
}
