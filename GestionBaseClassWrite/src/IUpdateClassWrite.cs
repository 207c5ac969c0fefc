namespace GestionBase.ClassWrite
{
	/// <summary>
	/// Description résumée de IUpdateClassWrite.
	/// </summary>
	public interface IUpdateClassWrite
	{
		/// <summary>
		/// Records are identified by their internal number, passed as a string.
		/// </summary>
		void Add (string No_Interne);
		void Remove (string No_Interne);
	}
}
