namespace RepCommon
{
	/// <summary>
	/// Voucher kinds from 0 to 4. Values are stored, so append new kinds.
	/// </summary>
	public enum TType_Bon
	{
		[System.ComponentModel.Description("Chèque cadeau")]
		ChequeCadeaux = 0,
		[System.ComponentModel.Description("Bon cadeau")]
		BonCadeaux = 1,
		[System.ComponentModel.Description("Avoir")]
		Avoir = 2,
		[System.ComponentModel.Description("Arrhes")]
		Arrhes = 3,
		[System.ComponentModel.Description("Acompte")]
		Acompte = 4,
		// Named by 077 sydaZo (CommandeClient.addRegBon_RawTraitement): return and discount vouchers.
		[System.ComponentModel.Description("Bon retour")]
		BonRetour = 5,
		[System.ComponentModel.Description("Bon de réduction")]
		BonReduction = 6,
		// Named by 093 Ventes (OVentes.AddBon: a meal voucher paid back as BonRetour_ModeDéjàUtilisé_TicketRestaurant).
		[System.ComponentModel.Description("Ticket restaurant")]
		Ticket_Restaurant = 7
	}
}
