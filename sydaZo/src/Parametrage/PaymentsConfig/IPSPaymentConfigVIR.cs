/*
 * Payment configuration kit with code VIR and display order 3; it adds NumeroCompte to pushed
 * messages under key NO_COMPTE.
 */
using System.Xml.Serialization;
using TemplateObjet;
using LoadResources;

namespace sydaZo.Parametrage.PaymentsConfig
{
	public class IPSPaymentConfigVIR : IPSPaymentConfigKit
	{
		public string NumeroCompte = "";

		public IPSPaymentConfigVIR()
			: base("VIR")
		{
			OrdreAffichage = 3;
		}

		protected override void _CompleteConfig(IPSIO.PushMessage Message)
		{
			AddConfig(Message, "NO_COMPTE", NumeroCompte);
		}
	}
}
