/*
 * Reports how long the user has been idle and shuts down, reboots or logs off the machine through
 * WMI's Win32Shutdown method.
 */
using System;
using System.Runtime.InteropServices;


namespace utilitaires
{
    
/// <summary>
/// Values are passed as the Win32Shutdown Flags argument. Each forced value adds 4 to its base
/// action: 5 = 4 | 1, 6 = 4 | 2 and 12 = 4 | 8.
/// </summary>
public enum ShutDownFlag
{
		LogOff  =       0x00000000 ,
		Shutdown =       0x00000001 ,
		Reboot   =       0x00000002 ,
		ForcedLogOff =   0x00000004 ,
		ForcedShutdown = 0x00000005 ,
		ForcedReboot =  0x00000006 ,
		PowerOff =      0x00000008 ,
		ForcedPowerOff=   0x0000000C 

}

public  class ComputerShutterDown
	{
        private struct LASTINPUTINFO {
		public uint cbSize;
		public uint dwTime;
		}
   
        [DllImport("User32.dll")]
        private static extern bool GetLastInputInfo(ref LASTINPUTINFO plii);
        public static TimeSpan GetUserInactivity()
        {
            LASTINPUTINFO lii  = new LASTINPUTINFO();
            // cbSize must hold the structure size before the call.
            lii.cbSize = (uint)Marshal.SizeOf(lii);

            // Systems without user32 (Mono on Unix) give no input time: no inactivity is known.
            try { GetLastInputInfo(ref lii); }
            catch (Exception e) when (e is EntryPointNotFoundException || e is DllNotFoundException) { return TimeSpan.Zero; }
            // The subtraction is done in uint so it survives the tick counter wrapping. With
            // dwTime 4294967000 and a tick count of 296 it gives 592 ms, which becomes 5,920,000
            // ticks of 100 ns.
            return new TimeSpan((long)unchecked((uint)Environment.TickCount - lii.dwTime)*10000);
        }
		#region Shutdown

		public static void Shutdown(ShutDownFlag flag)
		{
				System.Management.ManagementClass opSys  = 
                    new System.Management.ManagementClass("Win32_OperatingSystem");
				// Lets WMI enable the caller's privileges for the shutdown call.
				opSys.Scope.Options.EnablePrivileges = true;
				foreach (  System.Management.ManagementObject Obj in opSys.GetInstances())
				{
					System.Management.ManagementBaseObject inPara = Obj.GetMethodParameters("Win32Shutdown");
					inPara["Flags"] = flag;
					inPara["Reserved"] = (int)0;
					System.Management.ManagementBaseObject outPara = Obj.InvokeMethod("Win32Shutdown", inPara, null);
					// Any non-zero WMI return code is thrown as an Exception whose message is that
					// code.
					int ret = Convert.ToInt32(outPara["returnValue"]);
					if (ret != 0)
					{
						throw new Exception(ret.ToString());
					}
				}
		}
       
		#endregion
	}
}
