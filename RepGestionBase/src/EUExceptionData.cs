namespace logger
{
	/// <summary>
	/// Error numbers of the parameter store (ParamStock), raised through UEG_Exception. The
	/// message table of the error numbers is not in the tree; the numbers follow the data
	/// errors (0x1000000 + n) of the SQL layer.
	/// </summary>
	public enum EUExceptionData : uint
	{
		CantConvertValue = 16777216 + 32,
		CantReadDB = 16777216 + 33,
		CantLoadResource = 16777216 + 34
	}
}
