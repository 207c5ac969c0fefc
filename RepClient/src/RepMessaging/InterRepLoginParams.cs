using TemplateObjet;

namespace RepClient.RepMessaging
{
	/// <summary>
	/// Données nécessaires à la connexion d'un rep vers un autre rep.
	/// </summary>
	public class InterRepLoginParams : SerializableXml<InterRepLoginParams>
	{
		/// <summary>
		/// Signature de la licence.
		/// </summary>
		public string LicenceSign;

		/// <summary>
		/// Le NUR du master.
		/// </summary>
		public int NUR;

		/// <summary>
		/// Host and port the other rep connects to.
		/// </summary>
		public string HostName;

		public string BDDTag;

		public int Port;

		/// <summary>
		/// Certificat du master
		/// </summary>
		public string Certificat;

		/// <summary>
		/// Hash md5 en string hex de la licence.
		/// </summary>
		public string LicenceMD5 = "";

	}
}
