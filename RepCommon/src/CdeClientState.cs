/*
 * Customer order states with French display labels: 0 to 3 cover a new order and then payment
 * after validation, 4 is preparation, then 10 to 40 go in steps of ten, and 50 is cancellation.
 */
namespace RepCommon
{
	public enum CdeClientState
	{
		[System.ComponentModel.Description("Nouvelle commande")]
		Nouvelle = 0,
		[System.ComponentModel.Description("Validée, en attente de paiement")]
		AttentePaiement = 1,
		[System.ComponentModel.Description("Validée, partiellement réglée")]
		PaiementPartiel = 2,
		[System.ComponentModel.Description("Validée, totalement réglée")]
		PaiementComplet = 3,

		[System.ComponentModel.Description("En préparation")]
		EnPreparation = 4,
		/// <summary>
		/// Values 5 to 9, and those between the tens, have no member.
		/// </summary>
		[System.ComponentModel.Description("En attente de marchandises")]
		MiseEnAttente = 10,
		[System.ComponentModel.Description("En attente d'envoi")]
		AttenteEnvoi = 20,
		[System.ComponentModel.Description("Partiellement envoyée")]
		PartiellementEnvoyee = 30,
		[System.ComponentModel.Description("Traitée")]
		Finie = 40,

		[System.ComponentModel.Description("Annulée")]
		Annulee = 50,
	} 
}
