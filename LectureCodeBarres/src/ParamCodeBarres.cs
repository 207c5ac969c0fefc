/*
 * Holds three boolean flags, shared through one public static instance.
 */
using MelnoBex;
using PlugIns.Addons;

namespace LectureCodeBarres
{
	public class ParamCodeBarres
	{
		/// <summary>
		/// Not readonly, so any caller may replace the shared instance.
		/// </summary>
		public static ParamCodeBarres OptionCodeBarres = new ParamCodeBarres();

		public bool VerifeCle = true;
		public bool VerifeAlpha = false;
		public bool Partiel = false;
	}
}
