using RepCommon;
using RepGestionSQL;
using RepGestionBase;

using TemplateObjet;

using sydaZo.GestionCdes;
using sydaZo.IPSIO;

namespace sydaZo.Parametrage.PaymentsConfig {
	/// <summary>
	/// Configuration des modules de paiement
	/// </summary>
	public class IPSPaymentConfig : SerializableXml<IPSPaymentConfig> {
		// Constructeur par défaut
		public IPSPaymentConfig() {
		}

		/// <summary>
		/// Paiement par chèque
		/// </summary>
		public IPSPaymentConfigCHEQUE CHQ = new IPSPaymentConfigCHEQUE();
		/// <summary>
		/// Paiement par virement
		/// </summary>
		public IPSPaymentConfigVIR VIR = new IPSPaymentConfigVIR();
		/// <summary>
		/// Réservation
		/// </summary>
		public IPSPaymentConfigRESA RESA = new IPSPaymentConfigRESA();
		/// <summary>
		/// Paiement SIPS
		/// </summary>
		public IPSPaymentConfigSIPS SIPS = new IPSPaymentConfigSIPS();
		/// <summary>
		/// Paiement PAYBOX
		/// </summary>
		public IPSPaymentConfigPAYBOX PAYBOX = new IPSPaymentConfigPAYBOX();
		/// <summary>
		/// Paiement CYBERPLUS
		/// </summary>
		public IPSPaymentConfigCYBERPLUS CYBERPLUS = new IPSPaymentConfigCYBERPLUS();
		/// <summary>
		/// Paiement CMCIC
		/// </summary>
		public IPSPaymentConfigCMCIC CMCIC = new IPSPaymentConfigCMCIC();
		/// <summary>
		/// Paiement PAYPAL
		/// </summary>
		public IPSPaymentConfigPAYPAL PAYPAL = new IPSPaymentConfigPAYPAL();

		/// <summary>
		/// Complétion de le configuration
		/// </summary>
		/// <param name="Message">Message de configuration</param>
		internal void CompleteConfig(PushMessage Message) {
			// Every module is completed in this fixed order, with RESA last; each one adds its own
			// keys to the same message.
			this.CHQ.CompleteConfig(Message);
			this.VIR.CompleteConfig(Message);
			this.SIPS.CompleteConfig(Message);
			this.PAYBOX.CompleteConfig(Message);
			this.CYBERPLUS.CompleteConfig(Message);
			this.CMCIC.CompleteConfig(Message);
			this.PAYPAL.CompleteConfig(Message);
			this.RESA.CompleteConfig(Message);
		}
	}
}
