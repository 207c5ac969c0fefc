using System;
using System.Reflection;

using RepCommon;
using RepGestionSQL;
using RepGestionBase;

using TemplateObjet;

using sydaZo.GestionCdes;
using sydaZo.IPSIO;

namespace sydaZo.Parametrage.PaymentsConfig {
	/// <summary>
	/// Module de paiement par chèque
	/// </summary>
	public class IPSPaymentConfigCHEQUE : IPSPaymentConfigKit {

		// Constructeur par défaut
		public IPSPaymentConfigCHEQUE()
			: base("CHQ") {
			// Display position among payment methods; the card gateways use 1.
			this.OrdreAffichage = 3;
			this.TypeReg = "ch";
		}

		/// <summary>
		/// Ordre du chèque
		/// </summary>
		public string Ordre = "";
		/// <summary>
		/// Adresse de retour du chèque
		/// </summary>
		public string Adresse = "";

		/// <summary>
		/// Complétion de le configuration
		/// </summary>
		/// <exception cref="Exception">L'import de la configuration a échouée</exception>
		/// <param name="Message">Message de configuration</param>
		protected override void _CompleteConfig(PushMessage Message) {
			// Keys sent in the configuration message for the cheque module: the payee and the
			// return address.
			this.AddConfig(Message, "ORDRE", this.Ordre);
			this.AddConfig(Message, "ADRESSE", this.Adresse);
		}
	}
}
