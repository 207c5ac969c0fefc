using System;
using System.ServiceProcess;

namespace upgrade_db
{
    /// <summary>
    /// Pilotage des services Windows (base de données, réplication, winmgmt) pendant la migration.
    /// </summary>
    public static class ServiceUtils
    {
        /// <summary>
        /// Démarre le service et attend qu'il soit démarré.
        /// </summary>
        public static void StartService(string ServiceName)
        {
            using (ServiceController sc = new ServiceController(ServiceName))
            {
                if (sc.Status != ServiceControllerStatus.Running && sc.Status != ServiceControllerStatus.StartPending)
                    sc.Start();

                sc.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromMinutes(5));
            }
        }

        /// <summary>
        /// Arrête le service et attend qu'il soit arrêté.
        /// </summary>
        public static void StopService(string ServiceName)
        {
            using (ServiceController sc = new ServiceController(ServiceName))
            {
                if (sc.Status != ServiceControllerStatus.Stopped && sc.Status != ServiceControllerStatus.StopPending)
                    sc.Stop();

                sc.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromMinutes(5));
            }
        }

        /// <summary>
        /// Attend que le service s'arrête de lui-même (le réplicateur s'arrête pour se resynchroniser).
        /// </summary>
        public static void WaitStop(string ServiceName)
        {
            using (ServiceController sc = new ServiceController(ServiceName))
            {
                sc.WaitForStatus(ServiceControllerStatus.Stopped);
            }
        }

        public static bool Is64BitOperatingSystem()
        {
            return Environment.Is64BitOperatingSystem;
        }
    }
}
