/*
 * Enumerates the response codes exchanged with the replicator, grouped by hundreds: 1xx
 * acknowledgements, 2xx successes, 3xx an unavailable SQL link or a cancellation, 4xx protocol or
 * service-state refusals, 5xx errors and refusals, and 7xx replication errors. Most members carry
 * a French user-facing message in a Description attribute. The values are explicit, so declaration
 * order does not matter.
 */
using System.ComponentModel;

namespace RepClient.RepMessaging
{
	/// <summary>Protocole des informations échangés avec le replicateur
	/// </summary>

	public enum RepProtocol
	{
		/// <summary>
		/// Every member has an explicit value and none of them is 0, so default(RepProtocol) is 0,
		/// prints as "0" and matches no member.
		/// </summary>
		[Description("Commande reçue !")]
		Ack = 100,
		/// <summary>
		/// CancelString, AnswerData and OkButOperationFailed have no Description attribute, so no
		/// message text is attached to them.
		/// </summary>
		CancelString = 101,
		AnswerData = 200,
		[Description("OK !")]
		OK = 250,
		[Description("Cet enregistrement existe déjà !")]
		AlreadyExists = 251,
		OkButOperationFailed = 252,
		[Description("Serveur de bases de données indisponible. Rééssayez plus tard !")]
		NoSqlLink = 301,
		[Description("L'opération a été annulée")]
		OperationCanceled = 302,
		[Description("Brèche de sécurité. Procéder à un nouvel échange de clé !")]
		SecurityBreach = 401,
		[Description("Message trop grand, veuillez le segmenter !")]
		TooBigMessage = 402,
		[Description("Sécurité non optimale, veuillez procéder à l'échange de clé de cryptage !")]
		SecurityNotOptimal = 403,
		[Description("Commande inconnue !")]
		UnknowedCmd = 404,
		[Description("Mauvais format d'appel de la commande. Consultez la documentation !")]
		BadParams = 405,
		[Description("Paquet mal formaté !!")]
		BadFormat = 406,
		[Description("Le service est en cours de maintenance, veuillez tenter de vous reconnecter un peu plus tard !")]
		ServiceUnderMaintenance = 407,
		/// <summary>
		/// From here to 415, only 412, 413 and 423 carry a Description; the other service-state
		/// codes have no attached message.
		/// </summary>
		ServiceUploadingBase = 408,
		ServiceDownloadingBase = 409,
		ServiceBaseMaintenance = 410,
		ServiceBaseUpdating = 411,
		[Description("Erreur lors du chargement des jetons !")]
		ErrNoTokensLoad = 412,
		[Description("La dernière mise à jour de votre base a posé des problèmes. L'accès à ce réplicateur est désactivé par mesure de précaution.")]
		ServiceBaseConversionError = 413,
		ServiceRestoringBase = 414,
		/// <summary>
		/// ServiceDumpingBase takes 423 even though it is declared between 414 and 415; numeric
		/// comparisons follow the values, not this order.
		/// </summary>
		[Description("Le service est en train de sauver sa base de données, votre connexion est refusée pour préserver des ressources !")]
		ServiceDumpingBase = 423,
		ServiceUnpackBase = 415,
		[Description("Ce service fonctionne en mode isolé : aucun autre service ne peut s'y connecter pour le moment !")]
		ServiceIsolated = 416,
		[Description("La base de données va être rappatriée du service de réplication supérieur. En attendant les connexions sont suspendues, merci de réessayer ultérieurement.")]
		ServiceBaseBadRestored = 417,
		[Description("Opération refusée car toutes les ressources sont actuellement occupées. Réessayez dans quelques instants...")]
		ServiceDownloadFull = 418,
		[Description("Le service est surchargé et n'a pas pu correctement traiter l'opération demandée. Réessayez dans quelques instants...")]
		ServiceOverloaded = 419,
		[Description("L'archive de la base est actuellement en préparation et sera bientôt disponible ! Réessayez dans quelques instants...")]
		ServiceBasePrepareInProgress = 420,
		[Description("Opération refusée, le proxy de téléchargement est actuellement injoignable ! Réessayez dans quelques instants...")]
		ServiceProxyNotAvailable = 421,
		/// <summary>
		/// DataSourceNotAvailable and RedirectConnect have no Description attribute.
		/// </summary>
		DataSourceNotAvailable = 422,
		/// <summary>
		/// LinkInstabilityDetected, at 450, stands apart from the 401 to 423 run of codes.
		/// </summary>
		[Description("Instabilité de la liaison réseau, le service a mis fin à la connexion !")]
		LinkInstabilityDetected = 450,
		RedirectConnect = 499,
		/// <summary>
		/// Failed opens the 5xx block with the generic error; 501 to 515 name specific cases.
		/// </summary>
		[Description("Erreur générique")]
		Failed = 500,
		[Description("Soit poli, dis moi Bonjour !")]
		NeedHelloFirst = 501,
		[Description("Vous ne disposez pas des droits suffisants pour effectuer cette opération !")]
		NeedRights = 502,
		[Description("Plus de jetons concordant disponible !")]
		NoTokenFree = 503,
		[Description("Accès refusé !")]
		AccessDenied = 504,
		[Description("Déjà enregistré, veuillez vous déconnectez d'abord !")]
		AlreadyLogued = 505,
		[Description("Service non installé")]
		NotInstalled = 506,
		[Description("Commande non supportée par cette version du service")]
		NotSupported = 507,
		[Description("Machine inconnue, veuillez l'enregistrer !")]
		BindCaisse = 508,
		[Description("Caisse déjà affectée à une autre machine !")]
		CaisseAlreadyAffected = 509,
		[Description("Fichier non trouvé")]
		FileNotFound = 510,
		[Description("Buffer de travail demandé trop important")]
		BufferTooBig = 511,
		[Description("Le code de contrôle MD5 ne correspond pas au données transmises, erreur durant la communication !")]
		IncorrectHash = 512,
		[Description("Ce service est déjà en fonctionnement isolé !")]
		ServiceAlreadyIsolated = 513,
		[Description("Ce service n'est pas en fonctionnement isolé !")]
		ServiceIsNonIsolated = 514,

		/// <summary>
		/// 515 is the last 5xx value; 700 onward are replication sync errors, and 701 is not
		/// defined.
		/// </summary>
		[Description("La base de données présente des erreurs fatales. Restaurer une base valide pour pouvoir continuer.")]
		ServiceBaseFatalError = 515,

		[Description("Erreur générique de réplication !")]
		RepSyncErrorGeneric = 700,
		[Description("Erreur d'intégrité des données lors de la réplication !")]
		RepSyncIntegrity = 702,
		/// <summary>
		/// 703 is the highest value in the enum; NoMajFound, declared after it, takes 253 and so
		/// falls numerically among the 25x successes beside OK and AlreadyExists.
		/// </summary>
		[Description("Cette opération n'est disponible qu'en mode maintenance !")]
		MaintenanceModeNotEnabled = 703,
		// Added for SEARCHFORUPDATE (050 SearchUpdates reads it as RepCodeAnswer.NoMajFound; its
		// RensarenCommand is OK): the search went through and found no update newer than the service.
		[Description("Aucune mise à jour n'a été trouvée")]
		NoMajFound = 253
	};
}
