namespace RepGestionSQL
{
	/// <summary>
	/// Error numbers raised when a write altered no row (operations table, cards). The message
	/// table of the error numbers is not in the tree; the numbers follow the data errors
	/// (0x1000000 + n) of the SQL layer.
	/// </summary>
	public static class CodeErreurSQL
	{
		public const int NoInsert = 16777216 + 35;
		public const int NoUpdate = 16777216 + 36;
	}
}
