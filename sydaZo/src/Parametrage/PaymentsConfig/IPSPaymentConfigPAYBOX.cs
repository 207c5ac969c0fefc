using System;

using RepCommon;
using RepGestionSQL;
using RepGestionBase;

using TemplateObjet;

using sydaZo.GestionCdes;
using sydaZo.IPSIO;

namespace sydaZo.Parametrage.PaymentsConfig {
	public class IPSPaymentConfigPAYBOX : IPSPaymentConfigKit {
		// Constructeur par défaut
		public IPSPaymentConfigPAYBOX() : base("PAYBOX") {
			// Shares display position 1 with the other card gateways.
			this.OrdreAffichage = 1;
		}

		/// <summary>
		/// Mode de fonctionnement
		/// </summary>
		public bool InProduction = false;

		/// <summary>
		/// Identifiant PAYBOX
		/// </summary>
		public string Site = "1999888";
		/// <summary>
		/// Idétifiant PAYBOX
		/// </summary>
		public string Rang = "99";
		/// <summary>
		/// Identifiant PAYBOX
		/// </summary>
		public string Identifiant = "2";
		/// <summary>
		/// Code de la devise
		/// </summary>
		public string MerchantCurrency = "978";

		/// <summary>
		/// Complétion de le configuration
		/// </summary>
		/// <exception cref="Exception">L'import de la configuration a échouée</exception>
		/// <param name="Message">Message de configuration</param>
		protected override void _CompleteConfig(PushMessage Message) {
			// The production flag is sent as "1" or "0".
			this.AddConfig(Message, "PRODUCTION", Convert.ToInt16(this.InProduction).ToString());
			this.AddConfig(Message, "SITE", this.Site);
			this.AddConfig(Message, "RANG", this.Rang);
			this.AddConfig(Message, "IDENTIFIANT", this.Identifiant);
			this.AddConfig(Message, "CURRENCY", this.MerchantCurrency);
		}
	}
}
