using System;
using System.Diagnostics;
using System.IO;

namespace LienSGBDM.Tests
{
	/// <summary>
	/// A printer for this process: the stand-in of stubs/CupsPrinter started in a folder of its own
	/// and named by CUPS_SERVER, which libcups reads on each new thread (the preview's and the PDF
	/// export's workers are new threads). Mono keeps the printer it has seen, so the printer stays
	/// until this process ends.
	/// </summary>
	public static class ImprimanteDeTest
	{
		static string _Dossier;

		public static void Demarrer()
		{
			lock (typeof(ImprimanteDeTest))
			{
				if (_Dossier != null)
					return;
				_Dossier = Path.Combine(Path.GetTempPath(), "imprimante-" + Guid.NewGuid().ToString("N"));
				using (Process P = Process.Start("bash", "\"" + Path.Combine(ServeurDeTest.Racine, "stubs/CupsPrinter/imprimante.sh") + "\" " + _Dossier + " " + Process.GetCurrentProcess().Id))
					P.WaitForExit();
				Environment.SetEnvironmentVariable("CUPS_SERVER", Path.Combine(_Dossier, "cups.sock"));
			}
		}
	}
}
