/*
 * RESA payment settings: display order 10, settlement type "ch", plus a VALIDITY entry from
 * Validity, default 2.
 */
namespace sydaZo.Parametrage.PaymentsConfig
{
	public class IPSPaymentConfigRESA : IPSPaymentConfigKit
	{
		public int Validity = 2;

		public IPSPaymentConfigRESA()
			:base("RESA")
		{
			this.OrdreAffichage = 10;
			this.TypeReg = "ch";
		}

		protected override void _CompleteConfig(IPSIO.PushMessage Message)
		{
			AddConfig(Message, "VALIDITY", this.Validity.ToString());
		}
	}
}
