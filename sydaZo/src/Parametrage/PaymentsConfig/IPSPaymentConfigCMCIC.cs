using System;

using RepCommon;
using RepGestionSQL;
using RepGestionBase;

using TemplateObjet;

using sydaZo.GestionCdes;
using sydaZo.IPSIO;

namespace sydaZo.Parametrage.PaymentsConfig {
	public class IPSPaymentConfigCMCIC : IPSPaymentConfigKit {
		// Constructeur par défaut
		public IPSPaymentConfigCMCIC()
			: base("CMCIC") {
				// Shares display position 1 with the other card gateways.
				this.OrdreAffichage = 1;
		}

		/// <summary>
		/// Mode de fonctionnement
		/// </summary>
		public bool InProduction = false;

		/// <summary>
		/// Editeur des produits
		/// </summary>
		public CMCICSuppliers Publisher;

		/// <summary>
		/// Identifiant de l'enseigne
		/// </summary>
		public string MerchantID = "";
		/// <summary>
		/// TPE
		/// </summary>
		public string MerchantTPE = "";
		/// <summary>
		/// Code de pays
		/// </summary>
		public string MerchantCountry = "FR";
		/// <summary>
		/// Code de la devise
		/// </summary>
		public string MerchantCurrency = "EUR";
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
			// Any Publisher value other than CM, CIC or OBC sends no PUBLISHER key at all.
			switch (this.Publisher) {
				case CMCICSuppliers.CM:
					this.AddConfig(Message, "PUBLISHER", "cm");
					break;
				case CMCICSuppliers.CIC:
					this.AddConfig(Message, "PUBLISHER", "cic");
					break;
				case CMCICSuppliers.OBC:
					this.AddConfig(Message, "PUBLISHER", "obc");
					break;
			}
			this.AddConfig(Message, "MERCHANT_TPE", this.MerchantTPE);
			this.AddConfig(Message, "MERCHANT_ID", this.MerchantID);
			this.AddConfig(Message, "MERCHANT_COUNTRY", this.MerchantCountry);
			this.AddConfig(Message, "CURRENCY", this.MerchantCurrency);
			// The private key goes out in the configuration message as plain text, like the other
			// fields.
			this.AddConfig(Message, "PRIVATE_KEY", this.MerchantPK);
		}
	}
}
