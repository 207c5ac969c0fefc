using TemplateObjet;

using RepCommon;
using RepGestionBase;

using sydaZo.GestionCdes;

namespace sydaZo.GestionCdes {
	/// <summary>
	/// Configuration du site WEB
	/// </summary>
	public class ConfigSite : SerializableXml<ConfigSite> {
		// Constructeur par défaut
		public ConfigSite() {
		}

		/// <summary>
		/// Id pour googleanalytics
		/// </summary>
		public string GoogleAnalytics = "";
		/// <summary>
		/// Mode de fonctionnement FIAnet Production/Development
		/// </summary>
		public bool FIAnet_Production = false;
		/// <summary>
		/// Id du site FIAnet
		/// </summary>
		public string FIAnet_Id = "";
		/// <summary>
		/// Login ouverture session FIAnet
		/// </summary>
		public string FIAnet_Login = "";
		/// <summary>
		/// Mot de passe ouverture session FIAnet
		/// </summary>
		public string FIAnet_Password = "";
		/// <summary>
		/// Adresse du service FIAnet qui remplace https://secure.FIA-NET.com (vide : FIA-NET)
		/// </summary>
		public string FIAnet_URL = "";
	}
}
