/*
 * Holds the options for opening a replicator connection, all off or empty by default, and an
 * exception with no message for caisse binding.
 */
using System;

namespace RepClient
{
	public class OpenConfig
	{
		public bool LogInEmergencyMode = false;
		public bool bInstallMode = false;
		public string MagicNumber = "";
		/// <summary>
		/// A value of -1 means no NUR is known.
		/// </summary>
		public int KnownNUR = -1;

		public int no_caisse = 0;
		public bool force_register = false;
		public bool ignore_certificate=false;
		public bool register_certificate = false;
	};
	/// <summary>
	/// Exception pour la liaison aux caisses
	/// </summary>
	public class RepCaisseBindException : Exception
	{
		public RepCaisseBindException()
			: base()
		{
		}
	}
}
