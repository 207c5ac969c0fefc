namespace RepGestionBase
{
	/// <summary>
	/// Error numbers of the replication instructions (UEG_Exception). The message table of the
	/// numbers is not in the tree; ERR_SQL is the data error "Une erreur du serveur de base de
	/// donnée est survenue" (0x1000000 + 3) that the instructions raise with the failing query.
	/// </summary>
	public static class ErreurREP
	{
		public const int ERR_SQL = 16777216 + 3;
		/// <summary>
		/// Any other failure, with the number 0 that the instructions give their other errors.
		/// </summary>
		public const int ERR_INCONNUE = 0;
	}
}
