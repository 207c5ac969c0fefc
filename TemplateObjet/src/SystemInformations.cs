using System;
using System.Diagnostics;
using System.Management;
using System.Threading;
using System.Text.RegularExpressions;

namespace TemplateObjet
{
	/// <summary>
	/// Summary description for Infos.
	/// </summary>
	public class SystemInformations
	{
		/// <summary>
		/// Duration of the computer has been turned on
		/// </summary>
		public TimeSpan tsDuration
		{
			get
			{
				return _tsDuration;
			}
		}
		/// <summary>
		/// Le nom de machine (env. variable)
		/// </summary>
		public string sMachineName
		{
			get
			{
				return _sMachineName;
			}
		}
		/// <summary>
		/// Lecteur du numéro de série du processeur
		/// </summary>
		public string ProcSerial
		{
			get
			{
				// Loaded lazily through WMI. An empty result is queried again on every read.
				if (_ProcSerial == "")
					_ProcSerial = GetPSN();
				return _ProcSerial;
			}
		}
		/// <summary>
		/// Version du Framework installé
		/// </summary>
		public Version FrameworkVersion
		{
			get
			{
				return _FrameworkVersion;
			}
		}
		/// <summary>
		/// Version d windows installé
		/// </summary>
		public OperatingSystem OSVersion
		{
			get
			{
				return _OSVersion;
			}
		}
		/// <summary>
		/// Mémoire allouée au processus
		/// </summary>
		public long lAllocatedRensarenMemory
		{
			get
			{
				return _lAllocatedRensarenMemory;
			}
		}
		/// <summary>
		/// Taille de la mémoire swap utilisée
		/// </summary>
		public float lSwapUsedMemory
		{
			get
			{
				return _lSwapUsedMemory;
			}
		}
		/// <summary>
		/// Taille de la mémoire physique installée
		/// </summary>
		public int PhysicalMemory
		{
			get
			{
				// Cached after the first read. A value of 0 means "not loaded yet", so a true 0 is
				// recomputed.
				if (_PhysicalMemory == 0)
					_PhysicalMemory = GetPhysicalMemory();
				return _PhysicalMemory;
			}
		}
		/// <summary>
		/// Taille totale des disques durs
		/// </summary>
		public long lDisksSize
		{
			get
			{
				return _lDisksSize;
			}
		}
		/// <summary>
		/// Espace disque de l'application
		/// </summary>
		public long lAppDiskSpace
		{
			get
			{
				return _lAppDiskSpace;
			}
		}
		/// <summary>
		/// Espace disque temporaire
		/// </summary>
		public long lTmpDiskSpace
		{
			get
			{
				return _lTmpDiskSpace;
			}
		}

		private float		_lSwapUsedMemory		= 0.0f;
		private int			_PhysicalMemory			= 0;
		private long		_lAllocatedRensarenMemory= 0;
		private long		_lDisksSize				= 0;
		private long		_lAppDiskSpace			= 0;
		private long		_lTmpDiskSpace			= 0;
		private OperatingSystem	_OSVersion			= null;
		private Version		_FrameworkVersion		= null;
		private TimeSpan	_tsDuration				= new TimeSpan();
		private string		_sMachineName			= "";
		private string		_ProcSerial				= "";

		/// <summary>
		/// Permet de récuperer le n° de série du processeur
		/// </summary>
		/// <returns></returns>
		private static string GetPSN()
		{
			//ne fonctionne pas sous unix
			if (Environment.OSVersion.Platform != PlatformID.Unix)
			{
				//avec ou sans AddressWidthProcessorId
				ManagementObjectSearcher Searcher = new ManagementObjectSearcher("SELECT * FROM Win32_Processor");
				// One-minute timeout, so a stuck WMI call cannot block forever.
				Searcher.Options.Timeout = new TimeSpan(0,1,0);
				foreach (ManagementObject MO in Searcher.Get() )
				{
					// Returns the first processor only. Other sockets are ignored.
					return Convert.ToString(MO["ProcessorID"]);
				}
			}

			return "";
		}

		/// <summary>
		/// Permet de récuperer la mémoire physique du PC
		/// </summary>
		/// <returns>Taille en Mo</returns>
		private static int GetPhysicalMemory()
		{
			//ne fonctionne pas sous unix
			if (Environment.OSVersion.Platform != PlatformID.Unix)
			{
				UInt64 TotalPhysicalMemory = 0;
		
				ManagementObjectSearcher Searcher = new ManagementObjectSearcher("SELECT Capacity FROM Win32_PhysicalMemory");
				Searcher.Options.Timeout = new TimeSpan(0,1,0);
		
				foreach (ManagementObject MO in Searcher.Get())
				{
					// Sums the capacity of every memory module. If no modules are listed, the
					// total computer memory is used instead.
					TotalPhysicalMemory += (UInt64)MO["Capacity"];
				}
		
				if (TotalPhysicalMemory <= 0)
				{
					Searcher = new ManagementObjectSearcher("SELECT TotalPhysicalMemory FROM Win32_ComputerSystem");
					Searcher.Options.Timeout = new TimeSpan(0,1,0);
					foreach (ManagementObject MO in Searcher.Get())
					{
						TotalPhysicalMemory += (UInt64)MO["TotalPhysicalMemory"];
					}
				}
		
				// Bytes divided by 1024*1024 gives MB. For example, 8589934592 becomes 8192.
				return Convert.ToInt32(TotalPhysicalMemory / (1024*1024));
			}
			else //unix
			{
				using (System.IO.StreamReader s = new System.IO.StreamReader("/proc/meminfo"))
				{
					try
					{
						Regex reg = new Regex(@"MemTotal:([ ]+)(?<mem>[0-9]+) kB", RegexOptions.IgnoreCase);
						while (!s.EndOfStream)
						{
							string Line		= s.ReadLine();

							foreach (Match match in reg.Matches(Line))
							{
								// /proc/meminfo reports kB, so dividing by 1024 gives MB. For
								// example, 16384000 kB becomes 16000.
								return Convert.ToInt32(Convert.ToInt64(match.Groups["mem"].Value)/1024);
							}
						}
						// If no MemTotal line is found, this returns int.MaxValue, not 0.
						return int.MaxValue;
					}
					finally
					{
						s.Close();
					}
				}
			}
		}

		/// <summary>
		/// Permet de collecter les informations système
		/// </summary>
		/// <returns></returns>
		public static SystemInformations Collect()
		{
			PerformanceCounter PC = null;

			SystemInformations SI = new SystemInformations();//return object

			SI._OSVersion = Environment.OSVersion;
			SI._FrameworkVersion = Environment.Version;

			SI._lAllocatedRensarenMemory = System.Environment.WorkingSet;
			try
			{
				// The counter category and name are the French localized names, so they only exist
				// on a French Windows. On other systems each try fails silently and the field
				// stays 0.
				PC = new PerformanceCounter("Fichier d'échange", "Pourcentage d'utilisation", "_Total", true);
				SI._lSwapUsedMemory		= (float)PC.NextValue();
			}
			catch
			{
			}

			SI._PhysicalMemory		= GetPhysicalMemory();

			//taille total des disques
			try
			{
				long lDLDF = 0;
				PC = new PerformanceCounter("Disque logique", "Méga-octets libres", "_Total", true);
				lDLDF = (long)PC.NextValue();
								
				PC = new PerformanceCounter("Disque logique", "% Espace libre", "_Total", true); //pourcentage 
				float fDLDH = PC.NextValue();
				
				// Total size = free MB * 100 / free %. For example, 50000 MB free at 25% gives
				// 200000 MB.
				if (fDLDH != 0)
					SI._lDisksSize			= (long)(100 * lDLDF / fDLDH);
				else
					SI._lDisksSize			= 0;
			}
			catch
			{
			}

			//l'espace du répertoire d'execution
			try
			{
				// The first two characters give the drive instance, such as "C:". UNC paths do not
				// match a counter instance.
				PC			= new PerformanceCounter("Disque logique", "Méga-octets libres", System.Environment.CurrentDirectory.Substring(0, 2), true);
				SI._lAppDiskSpace		= (long)PC.NextValue();
			}
			catch
			{
			}

			//l'espace du répertoire temp
			try
			{
				PC						= new PerformanceCounter("Disque logique", "Méga-octets libres", System.IO.Path.GetTempPath().Substring(0, 2), true);
				SI._lTmpDiskSpace		= (long)PC.NextValue();
			}
			catch
			{
			}

			SI._sMachineName		= Environment.MachineName;
			// TickCount is in milliseconds and wraps to a negative value after about 24.9 days.
			SI._tsDuration			= new TimeSpan(0, 0, 0,0,Environment.TickCount);

			return SI;
		}
	}
}
