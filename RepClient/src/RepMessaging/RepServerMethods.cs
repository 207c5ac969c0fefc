using System;
using System.Data.Common;

using logger;
using JaldaNex;
using NetworkLayer.Comm;
using TemplateObjet;

namespace RepClient.RepMessaging
{
	/// <summary>
	/// Informations sur un serveur de réplication
	/// </summary>
	[Serializable()]
	public class RepServerInfos :
		SerializableXml<RepServerInfos> // Ne pas oublier le XmlInclude dans cette classe !

	{
		public string AliasName = "";		// Nom d'alias de la caisse
		public string HostName = "";		// Nom d'hôte du service de réplication (nom d'hôte si DNS dispos, ou IP sinon)
		public int ListenPort = 0;	// Port d'écoute du service de réplication
		public string CompilationTag = "";	// Date de compilation
		public string ProductRevision = "";// Information de révision du produit
		public bool IsSureNetwork = true;	// Le réseau est-il déclaré comme fiable ?
		public bool IsMasterRep = false;	// Le replicateur courant est il le maître ? (inutile en local)
		public string ReleaseTag = "";		// Code du produit
		public string NoMagasin = "";		// Numero du magasin
		public string NoReplicateur = "";	// Numero du replicateur
		/// <summary>
		/// -1 means the revision is unknown; BaseNUR and RemoteNUR use the same convention.
		/// </summary>
		public int NUR = -1;				// revision de la Base
		public int BaseNUR = -1;			// revision de la Base en Local (renseigné si FileNur > que la base en cours)
		public string CompressionLayer = "";		// Niveau de compression activé
		public int ZipPoint = 0;
		public int RemoteNUR = -1;          // Niveau de révision maximal lié aux bases distantes
		public string RemoteHostName = "";
		public bool IsolatedMode = false;
		public string LicenceString = "";   // hashString de l'object de cryptage de la Licence.
		public bool RepFiltreMagasin = false;
		public int FileProtocolHandled = 0;
		/// <summary>
		/// Set in UTC when the object is built, the same convention as ConnectDate for users.
		/// </summary>
		public DateTime StartDate = DateTime.Now.ToUniversalTime();
		public string PEMCertificate = "";	// Format chaîne, à transformer en portable_data pour utilisation réelle
	}

	/// <summary>
	/// Progression sur le transfert d'une pièce jointe vers le réplicateur
	/// </summary>
	public class PJProgress
	{
		public string No_PieceJointe = "";
		/// <summary>
		/// -1 means the total block count is not known yet, so progress cannot be computed until it
		/// is set.
		/// </summary>
		public Int32 NbBlockTotal = -1;
		public Int32 NbBlockDone = 0;
		public string Erreur = "";
	}

	/// <summary>
	/// Progressions des transferts de pièces jointes pour un profil
	/// </summary>
	public class PJProfil :
		SerializableXml<PJProfil>
	{
		/// <summary>
		/// The fields marked XmlIgnore stay local to this client: the profile number, retry count
		/// and error wait state are never written to or read from the XML.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		public string No_Profil = "";
		public PJProgress PieceJointe = null;
		public bool Pause = false;
		[System.Xml.Serialization.XmlIgnore()]
		public Int32 Tries = 0;
		[System.Xml.Serialization.XmlIgnore()]
		public bool ErrorWait = false;
		[System.Xml.Serialization.XmlIgnore()]
		public DateTime ErrorDate = DateTime.Now;
	}

	/// <summary>
	/// Progressions des transferts de pièces jointes pour un replicateur
	/// </summary>
	public class PJProgression :
		SerializableXml<PJProgression>	// Ne pas oublier le XmlInclude !
	{
		public PJProfil [] Progressions = null;
	}
}
