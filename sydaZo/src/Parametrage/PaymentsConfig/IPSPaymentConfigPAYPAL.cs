/*
 * Sends the PayPal settings: PRODUCTION as 1 or 0 from the bool through Convert.ToInt16, then the
 * merchant id and the three-letter currency. Display order is 2.
 */
using System;

using LoadResources;

namespace sydaZo.Parametrage.PaymentsConfig
{
	public class IPSPaymentConfigPAYPAL : IPSPaymentConfigKit
	{
		public string MerchantId = "";
		public bool InProduction;
		public string MerchantCurrency = "EUR"; //Code iso 4217 à 3 lettres

		protected override void _CompleteConfig(IPSIO.PushMessage Message)
		{
			AddConfig(Message, "PRODUCTION", Convert.ToInt16(InProduction).ToString());
			AddConfig(Message, "MERCHANT_ID", MerchantId);
			AddConfig(Message, "CURRENCY", MerchantCurrency);
		}

		public IPSPaymentConfigPAYPAL()
			: base("PAYPAL")
		{
			this.OrdreAffichage = 2;
		}
	}
}
