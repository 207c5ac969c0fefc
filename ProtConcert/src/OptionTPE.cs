using System;
using Port;

namespace ProtConcert
{
	/// <summary>
	/// Options des terminaux de payement du poste, posées par PluginParametrage.ApplyParams et
	/// lues par la vente (OVentes) au règlement par TPE.
	/// </summary>
	public class OptionTPE
	{
		static public OptionTPE OptionTpe = new OptionTPE();

		/// <summary>
		/// Gestion des TPE activée (ParamsTPEActif).
		/// </summary>
		public bool Actif;
		/// <summary>
		/// Port du TPE (ParamsITPE), dont CreatePort donne la ligne de CommunicationTpe.
		/// </summary>
		public TOptionPort TpePort = SerialiseurOption.DefaultTPE.OptionPort;
		/// <summary>
		/// Code ISO 4217 numérique de la monnaie envoyé au TPE (ParamsMonnaieTPE), 978 pour l'euro.
		/// </summary>
		public int CodeMonnaie = 978;
	}
}
