namespace RepCommon
{
	/// <summary>
	/// Bits of ligvte.flag as the end of day reads them (TLigVte: 1 DebitEnAttente, 2 Annulation).
	/// </summary>
	[System.Flags]
	public enum TypelignevteFlag
	{
		/// <summary>
		/// Débit en attente
		/// </summary>
		DebardageAttente = 1,
		/// <summary>
		/// Lines left out of the stock and customer updates: debit pending or cancelled.
		/// </summary>
		TypeRetour = 3
	}
}
