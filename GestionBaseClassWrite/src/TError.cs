namespace RepCommon
{
	/// <summary>
	/// Numéros d'erreur levés par les ClassWrite (UEG_Exception).
	/// </summary>
	public enum TError
	{
		NullReferenceException = 0x1700001,
		Ins_No_Interne = 0x1700002,
		MethodeInconnue = 0x1700003,
	}
}
