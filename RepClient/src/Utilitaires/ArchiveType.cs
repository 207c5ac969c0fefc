namespace RepClient.Utilitaires
{
	/// <summary>
	/// Type d'archive
	/// </summary>
	public enum ArchiveType
	{
		/// <summary>
		/// Explicit values; keep them stable if they are stored or exchanged.
		/// </summary>
		Bz2 = 0,
		Gz = 1,
		Pmpf = 2,
		Unknown = 3
	}
}
