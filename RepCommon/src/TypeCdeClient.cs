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
		Transfert = 4,
		// Named by 077 sydaZo (AVOIR in DetailLigneCommandeClient, Retour in SiFacturesLike): a
		// return, whose ordered quantities count as shipped.
		[System.ComponentModel.Description("Retour")]
		Retour = 5
	}
}
