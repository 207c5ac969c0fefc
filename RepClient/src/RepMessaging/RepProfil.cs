using System;
using JaldaNex;
using TemplateObjet;

namespace RepClient.RepMessaging
{
	/// <summary>
	/// Propriétés d'un profil proposé à la connexion.
	/// </summary>
	[Flags()]
	public enum RepProfilProperties
	{
		/// <summary>Profil du site (magasin) du service interrogé</summary>
		SameSite = 1,
		/// <summary>Profil qui se connecte automatiquement à l'interface web</summary>
		WebAutologIn = 2
	};

	/// <summary>
	/// Profil proposé à la connexion : la réponse à "profiles" en donne un par ligne, en XML.
	/// </summary>
	[Serializable()]
	public class RepProfil : SerializableXml<RepProfil>
	{
		public string No_Profil = "";
		public string CompleteName = "";
		public string SiteName = "";
		public string ProfilIcon = "";
		public TokenKind TokenKind = TokenKind.Caisse;
		/// <summary>Un jeton de ce type est encore libre pour ce profil</summary>
		public bool HaveToken = true;
		public RepProfilProperties Properties = (RepProfilProperties)0;
	}
}
