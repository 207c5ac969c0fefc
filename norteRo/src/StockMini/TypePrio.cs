namespace norteRo.StockMini
{
	/// <summary>
	/// Différents types de priorité utilisés lors d'un réapprovisionnement.
	/// </summary>
	public enum TypePrio
	{
		/// <summary>
		///	Priorité enregistrée.
		/// </summary>
		SavedPrio,
		/// <summary>
		///	Priorité calculée automatiquement.
		/// </summary>
		AutoPrio,
		/// <summary>
		///	Priorité forcée par l'utilisateur.
		/// </summary>
		ForcedPrio
	}
}
