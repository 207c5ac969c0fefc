namespace SolveRio
{
	/// <summary>
	/// Classe de test de fonctionnement de la liaison RAPI
	/// </summary>
	class RAPItesteur
	{
		[System.Runtime.InteropServices.DllImport("rapi.dll", EntryPoint = "CeGetLastError", CharSet = System.Runtime.InteropServices.CharSet.Unicode, SetLastError = true)]
		internal static extern int CeGetLastError();

		public RAPItesteur()
		{
			// Calling into rapi.dll at construction surfaces a missing or unloadable library
			// immediately.
			RAPItesteur.CeGetLastError();
		}
	}
}
