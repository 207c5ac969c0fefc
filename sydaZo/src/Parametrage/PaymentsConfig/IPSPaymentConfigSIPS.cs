/*
 * Holds the SIPS payment settings and writes them into a push message. It sends the publisher as a
 * lowercase name, then the merchant id, country, numeric currency, capture days and private key.
 * The constructor sets display order 1 and a default multi-line key text.
 */
using System.Text;

using LoadResources;

namespace sydaZo.Parametrage.PaymentsConfig
{
	public class IPSPaymentConfigSIPS : IPSPaymentConfigKit
	{
		public string MerchantID = "YOUR_MERCHANT_ID";
		public string MerchantCountry = "fr";
		public string MerchantCurrency = "978"; //Code iso 4217 à 3 chiffres
		public SIPSSuppliers Publisher;
		public string MerchantPK = ""; //Vérifier que le Retour à la ligne est correct pour chaque système !!!
		public int CaptureDays;

		protected override void _CompleteConfig(IPSIO.PushMessage Message)
		{
			// A Publisher value outside these four cases adds no PUBLISHER entry at all.
			switch (this.Publisher)
			{
				case SIPSSuppliers.MercaNET:

					this.AddConfig(Message, "PUBLISHER", "mercanet");
					break;

				case SIPSSuppliers.Sherlocks:

					this.AddConfig(Message, "PUBLISHER", "sherlocks");
					break;

				case SIPSSuppliers.CyberPlus:

					this.AddConfig(Message, "PUBLISHER", "cyberplus");
					break;

				case SIPSSuppliers.Sogen:

					this.AddConfig(Message, "PUBLISHER", "sogen");
					break;
			}

			this.AddConfig(Message, "MERCHANT_ID", this.MerchantID);
			this.AddConfig(Message, "MERCHANT_COUNTRY", this.MerchantCountry);
			this.AddConfig(Message, "CURRENCY", this.MerchantCurrency);
			this.AddConfig(Message, "CAPTURE_DAYS", this.CaptureDays.ToString());
			this.AddConfig(Message, "PRIVATE_KEY", this.MerchantPK);
		}

		public IPSPaymentConfigSIPS()
			: base("SIPS")
		{
			this.OrdreAffichage = 1;

			// AppendLine ends every line, the last one included, with Environment.NewLine, so
			// MerchantPK ends with a line break.
			StringBuilder oSb = new StringBuilder();

			oSb.AppendLine("YOUR_SIPS_PRIVATE_KEY");
			oSb.AppendLine("++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++");
			oSb.AppendLine("M_BNP_DEMO_1,16/10/2006,V4,MERCANET,DEMO++++++++++++++++++++++++++");
			oSb.AppendLine("+++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++END");

			this.MerchantPK = oSb.ToString();
		}
	}
}
