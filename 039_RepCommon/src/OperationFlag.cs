namespace RepCommon
{
	using System;

	/// <summary>
	/// Unsigned bit flags that can be combined. None means no flag is set.
	/// </summary>
	[Flags]
	public enum OperationFlag : uint
	{
		None = 0,
		Erreur = 1 << 0,
		Differee = 1 << 1
	}
}
