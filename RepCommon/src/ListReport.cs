namespace RepCommon
{
	/// <summary>
	/// Types de données envoyé à Quadra/Quadratus
	/// </summary>
	public enum ListReport
	{
		[System.ComponentModel.Description("Commandes")]
		Commandes = 0,

		[System.ComponentModel.Description("Réception + Transfert")]
		Liv = 1,

		[System.ComponentModel.Description("Ventes")]
		Ventes = 2
	}
}
