namespace SolveRio
{
	/// <summary>
	/// Types des fichiers du portable (le préfixe du nom d'un fichier .SPE, lu par toEntete).
	/// </summary>
	public enum WMTypeFile
	{
		[System.ComponentModel.Description("Inventaire")]
		Inventaire,
		[System.ComponentModel.Description("Transfert")]
		Transfert,
		[System.ComponentModel.Description("Réception")]
		Reception,
		[System.ComponentModel.Description("Retour fournisseur")]
		RetourFournisseur,
		[System.ComponentModel.Description("Vente")]
		Vente,
		[System.ComponentModel.Description("Changement de prix")]
		ChgPrix
	}
}
