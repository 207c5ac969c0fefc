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
		Differee = 1 << 1,
		// set by 068 LienSGBDM's SendToReplicateurDiffOp sends (the job is only to insert or replace)
		ONLY_INSERTREPLACE = 1 << 2
	}
}
