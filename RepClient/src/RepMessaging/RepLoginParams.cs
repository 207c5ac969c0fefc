using TemplateObjet;

namespace RepClient.RepMessaging
{
	/// <summary>
	/// Données d'authentification d'un poste client (commande PASS), envoyées après le défi reçu de
	/// LOGIN.
	/// </summary>
	public class RepLoginParams : SerializableXml<RepLoginParams>
	{
		/// <summary>
		/// Base64(HMAC-SHA1(clé, défi)), la clé étant le mot de passe sous sa forme stockée en base :
		/// "_" suivi du MD5 hexadécimal de son texte UTF-8.
		/// </summary>
		public string Response = "";
		/// <summary>Identifiant de la machine (liaison aux caisses)</summary>
		public string ComputerID = "";
		/// <summary>Numéro de caisse à attribuer à cette machine, 0 si aucun</summary>
		public int NoCaisse = 0;
		/// <summary>Attribuer NoCaisse même s'il l'est déjà à une autre machine</summary>
		public bool ForceRegister = false;
		public bool EmergencyMode = false;
		public bool InstallMode = false;
	}
}
