using System;

using RepCommon;
using RepGestionSQL;
using RepGestionBase;

using TemplateObjet;

using sydaZo.GestionCdes;
using sydaZo.IPSIO;

namespace sydaZo.Parametrage.PaymentsConfig {
	public class IPSPaymentConfigCYBERPLUS : IPSPaymentConfigKit {
		// Constructeur par défaut
		public IPSPaymentConfigCYBERPLUS()
			: base("CYBPLUS") {
			// Shares display position 1 with the other card gateways.
			this.OrdreAffichage = 1;
		}

		/// <summary>
		/// Mode de fonctionnement
		/// </summary>
		public bool InProduction = false;

		/// <summary>
		/// Identifiant de l'enseigne
		/// </summary>
		public string MerchantID = "";
		/// <summary>
		/// Code de pays
		/// </summary>
		public string MerchantCountry = "FR";
		/// <summary>
		/// Code de la devise
		/// </summary>
		public string MerchantCurrency = "978";
		/// <summary>
		/// Clef privée
		/// </summary>
		public string MerchantPK = "";

		/// <summary>
		/// Complétion de le configuration
		/// </summary>
		/// <exception cref="Exception">L'import de la configuration a échouée</exception>
		/// <param name="Message">Message de configuration</param>
		protected override void _CompleteConfig(PushMessage Message) {
			// The production flag is sent as "1" or "0".
			this.AddConfig(Message, "PRODUCTION", Convert.ToInt16(this.InProduction).ToString());
			// MERCHANT_ID is added twice with the same value.
			this.AddConfig(Message, "MERCHANT_ID", this.MerchantID);
			this.AddConfig(Message, "MERCHANT_ID", this.MerchantID);
			this.AddConfig(Message, "MERCHANT_COUNTRY", this.MerchantCountry);
			this.AddConfig(Message, "CURRENCY", this.MerchantCurrency);
			this.AddConfig(Message, "PRIVATE_KEY", this.MerchantPK);
		}
	}
}
