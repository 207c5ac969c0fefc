//---------------------------------------------------------------------------------------

namespace melbeRia
	{
	/// <summary>
	/// Série de paramètres utilisés lors du lancement en ligne de commande par Cron d'un import client
	/// </summary>
	public class CronArgsImportClient : TemplateObjet.SerializableXml<CronArgsImportClient>
		{
		/// <summary>
		/// URL du fichier à importer
		/// </summary>
		public NetworkLayer.Utilitaires.VNWURL URL = new NetworkLayer.Utilitaires.VNWURL();

		/// <summary>
		/// Adresse email de type: address1[;address2[;address3[(...)]]] de personne à confirmer de résultat du traitement
		/// </summary>
		public string EmailAddress = "";

		/// <summary>
		/// Sujet de l'email de confirmation
		/// </summary>
		public string EmailSubject = "";
		}
	}
