using System;
using System.Xml.Serialization;
using NetworkLayer.Comm;
using JaldaNex;
using TemplateObjet;

namespace RepClient.RepMessaging
{
	/// <summary>
	/// Flags enum: a profile can be both local and a group, so values combine with bitwise OR and
	/// must stay powers of two.
	/// </summary>
	[Flags()]
	public enum RepProfilAttribute
	{
		LocalProfil = 1,
		IsAGroup = 2
	};

	/// <summary>
	/// Informations sur un utilisateur connecté à un replicateur
	/// </summary>
	[Serializable()]
	public class RepConnectedUser :
		SerializableXml<RepConnectedUser> // Ne pas oublier le XmlInclude !

	{
		/// <summary>
		/// Left at 0 when built with the parameterless constructor, which XML deserialization uses
		/// before filling fields.
		/// </summary>
		public int Id = 0;                              // HashCode du logged utilisateur
		public string Ip = "";                         // Adresse IP sous la forme X.X.X.X
		public string Host = "";                        // Adresse TCP/IP sous forme symbolique
		/// <summary>
		/// Stored in UTC here and in the slot constructor, so dates from different machines compare
		/// without time zone shifts.
		/// </summary>
		public DateTime ConnectDate = DateTime.Now.ToUniversalTime();     // Date de la connexion
		public RepProfilAttribute Properties = (RepProfilAttribute)0;
		public bool SecurizedLink = false;             // Indique si la liaison est sécurisée en cryptage
		public bool SureLink = false;                  // Indique si le réseau utilisé pour la lioason est fiable ou non

		/// <summary>
		/// Constructeur
		/// </summary>
		public RepConnectedUser()
		{
		}

		/// <summary>
		/// Constructeur
		/// </summary>
		/// <param name="Slot">Slot VNW pour cet utilisateur</param>
		public RepConnectedUser(VNWSlot Slot)
			: base()
		{
			Id = Slot.Id;
			Ip = Slot.RemoteHostIP;
			Host = Slot.RemoteDNSName;
			ConnectDate = Slot.ConnectionDate.ToUniversalTime();
		}


		/// <summary>
		/// Calcul des attributs de l'objet pour le client actuel
		/// </summary>
		/// <param name="no_current_mag">No de magasin du client repliquateur actuel</param>
		/// <param name="profil_no_mag">No de magasin du profil</param>
		/// <param name="profil_flag">fLAG du profil</param>
		/// <returns></returns>
		static public RepProfilAttribute GetAttributes(string no_current_mag, string profil_no_mag, int profil_flag)
		{
			// Starts with no attribute set; each check below only adds a flag and never clears
			// one.
			RepProfilAttribute props = (RepProfilAttribute)0; // Par défault

			// profil local ?
			if (profil_no_mag != null && profil_no_mag == no_current_mag)
				props |= RepProfilAttribute.LocalProfil;

			// Profil d'une groupe ?
			if ((profil_flag & 1) > 0)
				props |= RepProfilAttribute.IsAGroup;

			return props;
		}

		// Informations complémentaires
		public string Type = "";
		public string Name = "";
		public string Email = "";
		public TokenKind ProfilToken = TokenKind.Caisse;
		public string UsedToken = "";
		public string macHash = "";

		/// <summary>
		/// -1 means no revision known yet, the same convention as the revision fields of the server
		/// information.
		/// </summary>
		public int NUR = -1;
		public string No_Profil = "";
		public string BaseParams = "";
		public string Rights = "";
		public string StartPlugin = "";
		public string ProfilIcon = "";
	}

	/// <summary>
	/// Liste des utilisateurs connectés à un replicateur
	/// </summary>
	[Serializable()]
	public class RepConnectedUsers :
		SerializableXml<RepConnectedUsers> // Ne pas oublier le XmlInclude !
	{
		/// <summary>
		/// Left null until filled, so an empty reply may deserialize with no array at all rather
		/// than an empty one.
		/// </summary>
		public RepConnectedUser[] Users;
	}

}
