namespace RepCommon
{
	/// <summary>
	/// Order source, from 0 to 4.
	/// </summary>
	public enum TypeCdeClient
	{
		[System.ComponentModel.Description("Internet")]
		Internet = 0,
		[System.ComponentModel.Description("Réservation")]
		Reservation = 1,
		[System.ComponentModel.Description("Commande client")]
		Negoce = 2,
		[System.ComponentModel.Description("Devis")]
		Devis = 3,
		[System.ComponentModel.Description("Transfert")]
		Transfert = 4
	}
}
