/*
 * Console tool for Windows that upgrades a local PostgreSQL installation and points a replication
 * service at the new one. Main finds the current installation (from an argument, by scanning the
 * Program Files folders, or through a folder dialog) and checks its free space, port, version and
 * Windows service. It then sets one random password on the service account, the services and the
 * postgres role. Next it installs a new server from a local or downloaded installer, or reuses an
 * already installed newer one, and copies the data with DataMigrator unless resync mode is on.
 * Finally the new server takes over the old port and pg_hba rules, the replication configuration
 * is updated, services are restarted and checked, and the old installation is removed. Every step
 * is written to both the console and upgrade.log.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.ServiceProcess;
using System.Management;
using logger;
using LoadResources;
using System.Data;
using TemplateObjet;
using Npgsql;
using NpgsqlTypes;
using System.Threading;
using RepClient;
using NetworkLayer;
using NetworkLayer.Comm;

namespace upgrade_db
{
    class Program
    {
        /// <summary>
        /// Turns arguments of the form key=value into a dictionary. An argument whose '=' is
        /// missing or sits in the first two positions is treated as a bare value, and the last bare
        /// value becomes "pgPath" unless that key was given explicitly. For example, { "C:\PG\8.4",
        /// "resync=1" } gives pgPath=C:\PG\8.4 and resync=1.
        /// </summary>
        private static Dictionary<string, string> GetArgs(string[] args)
        {
            var h = new Dictionary<string, string>();
            string l = "";
            if (args.Length > 0)
            {
                foreach (string s in args)
                {
                    int i = s.IndexOf('=');
                    // The index must be at least 2, so "a=1" (index 1) counts as a bare value.
                    // Split keeps only the text between the first and second '='. A repeated key
                    // makes Add throw, which Main's handler reports.
                    if (i > 1)
                    {
                        string[] pair = s.Split('=');
                        h.Add(pair[0], pair[1]);
                    }
                    else
                    {
                        l = s;
                    }
                }
            }

            if (l != "" && !h.ContainsKey("pgPath"))
                h.Add("pgPath", l);

            return h;
        }

        /// <summary>
        /// A Windows service name and its StartName account, as read through WMI. For PostgreSQL
        /// services the first two characters of the account are removed.
        /// </summary>
        public class ServiceInfos
        {
            public string ServiceName;
            public string Owner;

            public ServiceInfos(string ServiceName, string Owner)
            {
                this.ServiceName = ServiceName;
                this.Owner = Owner;
            }
        }

        /// <summary>
        /// The installer's path, the major version used as the installation folder name, whether it
        /// was downloaded (and so should be deleted after installing), and its architecture.
        /// </summary>
        public class InstallerInfos
        {
            public string FileName;
            public string MajorVersion;
            public bool DeleteAfterInstall;
            public bool Is64Bits;

            public InstallerInfos(string FileName, string MajorVersion, bool DeleteAfterInstall, bool Is64Bits)
            {
                this.FileName = FileName;
                this.MajorVersion = MajorVersion;
                this.DeleteAfterInstall = DeleteAfterInstall;
                this.Is64Bits = Is64Bits;
            }
        }

        /// <summary>
        /// Name and size of one entry from the FTP directory listing.
        /// </summary>
        public class FileInf
        {
            public string FileName;
            public long FileSize;

            public FileInf(string FileName, long FileSize)
            {
                this.FileName = FileName;
                this.FileSize = FileSize;
            }
        }

        /// <summary>
        /// Returns 0 on success, and 1 after a usage message or a handled error.
        /// </summary>
        static int Main(string[] args)
        {
            Console.WriteLine("Utilitaire de migration PostgreSQL");

            // The log is created in the working directory and replaces any earlier one. AutoFlush
            // keeps every line on disk even if the run stops partway.
            using (StreamWriter LogFile = new StreamWriter("upgrade.log"))
            {
                // Whether data must be copied; it is switched off when the source and target
                // directories are the same, or when resync mode is on.
                bool WithMigration = true;
                LogFile.AutoFlush = true;

                try
                {
                    string CurrentPath = String.Empty;
                    string TargetPath = String.Empty;
                    Dictionary<string, string> Args = GetArgs(args);

                    if (Args.ContainsKey("pgPath"))
                        CurrentPath = Args["pgPath"];

                    // Detection runs only when no path was passed on the command line.
                    if (CurrentPath == String.Empty)
                    {
                        List<string> paths = _DetectPgSql();
                        Log(LogFile, String.Format("Detection de {0} versions installées", paths.Count));

                        // With exactly one installation, that one is the installation to upgrade.
                        if (paths.Count == 1)
                        {
                            CurrentPath = paths[0];
                        }
                        else if (paths.Count == 2)
                        {
                            // With two installations, one whose version is strictly higher than
                            // the recommended version (compared on three components) is taken as
                            // the target that is already installed. Installations whose version
                            // cannot be read are dropped. For example, with a recommended 9.3.5,
                            // versions 8.4.7 and 9.3.6 give target 9.3.6 and current 8.4.7.
                            string HigtVersionPath = String.Empty;
                            List<string> IncorectVersionPaths = new List<string>();
                            foreach (string p in paths)
                            {
                                string V = PostgreSqlUtils.ReadVersionFromBaseDir(p);
                                if (V == String.Empty)
                                    IncorectVersionPaths.Add(p);
                                else
                                    if (NaturalComparer.Comp(V, LoadResources.LoadPack.PostgreSQL_Conseillee.ToString(3)) > 0)
                                        HigtVersionPath = p;
                            }

                            foreach (string p in IncorectVersionPaths)
                                paths.Remove(p);

                            if (HigtVersionPath != string.Empty)
                            {
                                TargetPath = HigtVersionPath;

                                Console.WriteLine("La version ciblée est déjà installée !");

                                paths.Remove(HigtVersionPath);
                                CurrentPath = paths[0];
                            }
                            else
                            {
                                // If neither version is higher, a current installation is chosen
                                // only when exactly one readable one remains; otherwise the folder
                                // dialog below is used.
                                if (paths.Count == 1)
                                    CurrentPath = paths[0];
                            }
                        }
                        else
                        {
                            // Zero installations, or more than two, also lead to the folder
                            // dialog.
                            Log(LogFile, "Plus de 2 versions de PostgreSQL ont été détectées !");
                        }

                        if (CurrentPath == String.Empty)
                        {
                            // An empty answer (the dialog was cancelled) prints the usage and ends
                            // with code 1.
                            string p = _AskForPgDirectory();
                            if (p != "")
                                CurrentPath = p;
                            else
                            {
                                Console.WriteLine("Usage : upgrade_db \"C:\\Program Files\\PostgreSQL\\8.4 ");
                                Console.ReadLine();
                                return 1;
                            }
                        }
                    }

                    if (!Directory.Exists(CurrentPath))
                        throw new ArgumentException("Le chermin passé n'est pas un répertoire !");

                    Log(LogFile, String.Format("Service de base de données à mettre à jour : {0}", CurrentPath));
                    if (TargetPath != String.Empty)
                        Log(LogFile, String.Format("Service de base de données ciblé : {0}", TargetPath));

                    // The replication service is found by the name of its executable, and the run
                    // cannot continue without it.
                    ServiceInfos RepInfos = _GetRepService();
                    if (RepInfos == null)
                        throw new Exception("Service de réplication introuvable !");

                    string RepConfFile = @"C:\etc\rensaren\repdconf.xml";

                    if (!File.Exists(RepConfFile))
                        throw new Exception("Impossible de déterminer la configuration du service de réplication !");

                    // Its per-instance entries are used later for resync flags, health checks and
                    // the new tool path, and the file is saved again after the swap.
                    RepConfigsCollection RepConfig = RepConfigsCollection.LoadFromXmlFile(@"C:\etc\rensaren\repdconf.xml");
                    
                    // WMI is set to start automatically and started, and the replication service
                    // is made to depend on it through sc's depend= option.
                    _SetServiceAuto("winmgmt");
                    ServiceUtils.StartService("winmgmt");

                    _ExexcuteCmdAsRoot("sc config \"" + RepInfos.ServiceName + "\" depend= winmgmt");
                    
                    if (CurrentPath == TargetPath)
                        WithMigration = false;

                    // Only the exact value "1" turns on resync mode. In that mode no data is
                    // copied; the databases are created empty and the replication service
                    // resynchronises them.
                    bool Resync = false;
                    if (Args.ContainsKey("resync"))
                    {
                        if (Args["resync"] == "1")
                            Resync = true;
                    }

                    if (Resync)
                        WithMigration = false;

                    // Total size of all files under the current installation, used both for the
                    // disk-space check and as DataMigrator's progress estimate.
                    long DirectorySize = _GetDirectorySize(CurrentPath);

                    if (WithMigration)
                    {
                        LogInLine(LogFile, "Vérification de l'espace requis : ");
                        // The drive root is the first three characters, for example "C:\". When no
                        // ready drive has that name, -1 is returned and the check fails. The
                        // requirement is 1.5 times the installation size, so 10 GB needs 15 GB
                        // free.
                        long TotalFreeSpace = _GetTotalFreeSpace(CurrentPath.Substring(0, 3));
                        if (TotalFreeSpace < DirectorySize * 1.5)
                            throw new ArgumentException("Espace disque insuffisant pour effectuer la migration !");

                        Log(LogFile, "OK");
                    }

                    LogInLine(LogFile, "Vérification de la configuration actuelle : ");
                    string ConfPath = CurrentPath + Path.DirectorySeparatorChar + "data" + Path.DirectorySeparatorChar + "postgresql.conf";
                    if (!File.Exists(ConfPath))
                        throw new ArgumentException("Impossible de lire la configuration du service actuel '" + ConfPath + "'");

                    // The port must be a parseable integer. A value followed by a comment
                    // separated with spaces rather than a tab does not parse, and the run stops.
                    string CurrentPort = _ReadPortFromConfigFile(ConfPath);
                    int Tmp;
                    if (CurrentPort == null || CurrentPort == String.Empty || !int.TryParse(CurrentPort, out Tmp))
                        throw new ArgumentException("Impossible de lire le port du service actuel !");

                    string CurrentVersion = PostgreSqlUtils.ReadVersionFromBaseDir(CurrentPath);
                    if (CurrentVersion == "")
                        throw new ArgumentException("Impossible de déterminer la version actuelle !");

                    // The service is the one whose command line contains this path and pg_ctl.exe.
                    ServiceInfos CurrentPgPath = _GetPostgreSQLServiceWithPath(CurrentPath);
                    if (CurrentPgPath == null)
                        throw new ArgumentException("Impossible de trouver le service associé au serveur de base de données !");

                    Log(LogFile, "OK");

                    // This one password is shared by the service account, both PostgreSQL
                    // services, the postgres role on both servers, the installer's superuser, and
                    // DataMigrator's PGPASSWORD.
                    string Password = _CreateRandomPassword(10);
                    
                    // NET USER resets the Windows password of the service account. A nonzero exit
                    // code stops the run before the services or the role are touched.
                    string AddCmd = "NET USER " + CurrentPgPath.Owner + " " + Password;
                    if (_ExexcuteCmdAsRoot(AddCmd) != 0)
                        throw new InvalidOperationException("Impossible de modifier le mot de passe du compte " + CurrentPgPath.Owner);

                    // The service logon is updated to the new account password; the exit code is
                    // not checked.
                    _ExexcuteCmdAsRoot(String.Format(@"sc config {0} password= {1}", CurrentPgPath.ServiceName, Password));

                    // DefineRolePassword restarts the old service twice, once with trust access
                    // and once with the original pg_hba.conf restored.
                    PostgreSqlUtils.DefineRolePassword(CurrentPath, CurrentPgPath.ServiceName, CurrentPort, "postgres", Password);

                    // In resync mode, each replication entry is refused if it is a master.
                    // Otherwise its service must answer, the UPGRADEDB flag is set in its database
                    // (named by the path of its SQL URL), and it is asked to run its local resync
                    // check.
                    if (Resync)
                    {
                        foreach (var c in RepConfig.RepServices)
                        {
                            if (c.IsMasterRep)
                            {
                                if (Resync)
                                    throw new InvalidOperationException("Impossible de migrer un TLR avec l'option de reynschronisation !");
                            }

                            string status = CheckRepDbStatus(c.ListenPort);
                            if (status != "")
                                throw new Exception(string.Format("Le service de réplication '{0}' n'est pas disponible ! L'erreur renvoyée est {1} ", c.HostName, status));

                            SetResync("postgres", Password, "127.0.0.1", c.SQLServerURL.Port, c.SQLServerURL.Path);
                            
                            CheckLocalResync(new ProgressTraitment(), "127.0.0.1", c.ListenPort);
                        }

                        LogInLine(LogFile, "Préparation de la resynchronisation locale... ");
                        // Afterwards the run blocks in ServiceUtils.WaitStop on the replication
                        // service before the server swap continues.
                        ServiceUtils.WaitStop(RepInfos.ServiceName);
                        Log(LogFile, "OK");
                    }

                    // Starts out equal to the current port, passed through int so a value like
                    // "05432" becomes "5432".
                    string NewPort = Int32.Parse(CurrentPort).ToString();
                    if (TargetPath == String.Empty)
                    {
                        InstallerInfos Installer = _DownloadPgSql(LogFile, CurrentVersion);

                        // On a 64-bit machine, a 32-bit installer leads to the Program Files (x86)
                        // folder. The target is the system drive root followed by the PostgreSQL
                        // folder and the major version, for example C:\Program
                        // Files\PostgreSQL\9.3.
                        bool Is64bits = Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE", EnvironmentVariableTarget.Machine).ToString() != "x86";
                        string p = Path.GetPathRoot(Environment.SystemDirectory);
                        if (Is64bits && !Installer.Is64Bits)
                            TargetPath = p + "Program Files (x86)" + Path.DirectorySeparatorChar + "PostgreSQL" + Path.DirectorySeparatorChar + Installer.MajorVersion;
                        else
                            TargetPath = p + "Program Files" + Path.DirectorySeparatorChar + "PostgreSQL" + Path.DirectorySeparatorChar + Installer.MajorVersion;

                        // While data is copied, both servers run side by side, so the new one
                        // listens on the next port (5432 becomes 5433). It gets the old port back
                        // after the copy.
                        if (WithMigration)
                            NewPort = (int.Parse(CurrentPort) + 1).ToString();

                        bool IsInstalled = false;

                        string NewConfPath = TargetPath + Path.DirectorySeparatorChar + "data" + Path.DirectorySeparatorChar + "postgresql.conf";
                        // A different directory of the same major version that already has a
                        // configuration counts as already installed. The installer is still run,
                        // and the port is then forced below.
                        if (Directory.Exists(TargetPath) && File.Exists(NewConfPath) && TargetPath != CurrentPath)
                            IsInstalled = true;

                        Log(LogFile, "Installation de la dernière version du gestionnaire de bases de données");
                        _InstallPgSql(Installer.FileName, CurrentPgPath.Owner, Password, NewPort);
                        
                        if (IsInstalled)
                        {
                            string ActualPort = _ReadPortFromConfigFile(NewConfPath);
                            // If that existing server listens on another port, its configuration
                            // is rewritten to NewPort and its service restarted so the copy can
                            // reach it.
                            if (ActualPort != String.Empty && ActualPort != NewPort)
                            {
                                PostgreSqlUtils.UpdatePortFromConfig(NewConfPath, ActualPort, NewPort);

                                var ServiceManag = _GetPostgreSQLServiceWithPath(TargetPath);

                                ServiceUtils.StopService(ServiceManag.ServiceName);
                                ServiceUtils.StartService(ServiceManag.ServiceName);
                            }
                        }

                        //Suppression fichier d'installation
                        if (Installer.DeleteAfterInstall)
                        {
                            // Up to three attempts are made, 1.5 seconds apart. A failure is only
                            // logged and the upgrade goes on.
                            bool HasBeenDeleted = false;
                            int Cpt = 0;
                            do
                            {
                                try
                                {
                                    if (File.Exists(Installer.FileName))
                                        File.Delete(Installer.FileName);

                                    HasBeenDeleted = true;
                                }
                                catch (Exception err)
                                {
                                    Cpt++;
                                    if (Cpt == 3)
                                    {
                                        Log(LogFile, "Erreur durant la suppression du fichier d'installation de PostgreSQL !");
                                        Log(LogFile, err.Message);
                                        break;
                                    }
                                    System.Threading.Thread.Sleep(1500);
                                }
                            }
                            while (!HasBeenDeleted && Cpt < 3);
                        }
                    }
                    else
                    {
                        //Récupération du nouveau port
                        string NewConfPath = TargetPath + Path.DirectorySeparatorChar + "data" + Path.DirectorySeparatorChar + "postgresql.conf";
                        // The target was detected as already installed, so its configured port is
                        // used as is and nothing is installed.
                        if (!File.Exists(NewConfPath))
                            throw new ArgumentException("Impossible de lire la configuration du nouveau service !");

                        string ActualPort = _ReadPortFromConfigFile(NewConfPath);
                        if (ActualPort == String.Empty)
                            throw new ArgumentException("Impossible de lire la configuration du nouveau service !");

                        NewPort = ActualPort;
                    }

                    // The target's service is needed for the logon password and for setting the
                    // postgres role password on the new server.
                    ServiceInfos NewWindowsService = _GetPostgreSQLServiceWithPath(TargetPath);
                    if (NewWindowsService == null)
                        throw new ArgumentException("Impossible de trouver le nouveau service de bases de données !");

                    _ExexcuteCmdAsRoot(String.Format(@"sc config {0} password= {1}", NewWindowsService.ServiceName, Password));

                    PostgreSqlUtils.DefineRolePassword(TargetPath, NewWindowsService.ServiceName, NewPort, "postgres", Password);
                    
                    // Outside resync mode, the replication service is stopped before the copy and
                    // started again only after the swap.
                    if (!Resync)
                    {
                        LogInLine(LogFile, "Arrêt du service de réplication : ");
                        ServiceUtils.StopService(RepInfos.ServiceName);
                        Log(LogFile, "OK");
                    }

                    if (WithMigration)
                    {
                        //Migration de la DB
                        Log(LogFile, "Migration des données");
                        // The service account name is passed as the database user for both
                        // pg_dumpall and psql.
                        DataMigrator Mig = new DataMigrator(LogFile, CurrentPath, TargetPath, CurrentPort, NewPort, DirectorySize, CurrentPgPath.Owner, Password);
                        Mig.Run();
                    }

                    // Both servers are stopped so that the configuration edits below take effect
                    // at the next start.
                    ServiceUtils.StopService(NewWindowsService.ServiceName);
                    ServiceUtils.StopService(CurrentPgPath.ServiceName);

                    // UpdatePortFromConfig changes the port only if the line still holds NewPort,
                    // so a copy-time port such as 5433 goes back to 5432. The old pg_hba rules the
                    // new file lacks are appended. Every replication entry's tool path is pointed
                    // at the new bin directory with a trailing separator, and the configuration is
                    // saved.
                    if (TargetPath != CurrentPath)
                    {
                        //Changement du port dans les configs
                        PostgreSqlUtils.UpdatePortFromConfig(TargetPath + Path.DirectorySeparatorChar + "data" + Path.DirectorySeparatorChar + "postgresql.conf", NewPort, CurrentPort);
                        string pghba = CurrentPath + Path.DirectorySeparatorChar + "data" + Path.DirectorySeparatorChar + "pg_hba.conf";
                        string pghba_new = TargetPath + Path.DirectorySeparatorChar + "data" + Path.DirectorySeparatorChar + "pg_hba.conf";

                        PostgreSqlUtils.SyncPgHba(pghba, pghba_new);

                        foreach (var rs in RepConfig.RepServices)
                            rs.BddSaveUtilities = TargetPath + Path.DirectorySeparatorChar + "bin" + Path.DirectorySeparatorChar;

                        RepConfig.SaveToXmlFile(@"C:\etc\rensaren\repdconf.xml");
                    }

                    // The new server and the replication service are started, and every
                    // replication entry must answer. Any failure throws before the uninstall, so
                    // the old installation stays in place.
                    if (!Resync)
                    {
                        //Démarrage des services
                        Log(LogFile, "\r\nRedémarrage des services");
                        ServiceUtils.StartService(NewWindowsService.ServiceName);                            
                        ServiceUtils.StartService(RepInfos.ServiceName);

                        foreach (var rs in RepConfig.RepServices)
                        {
                            string status = CheckRepDbStatus(rs.ListenPort);
                            if (status != "")
                                throw new Exception("La migration des données à echouée !");
                        }

                        Log(LogFile, "Les nouvelles données semblent intègres, l'ancien gestionnaire de bases de données va être supprimé");
                    }

                    //Désinstallation ancienne version
                    if (TargetPath != CurrentPath)
                    {
                        // When UninstallPostgreSQL returns an error message, the directory is not
                        // removed and the message is logged instead.
                        string UninstallString = "";
                        try
                        {
                            LogInLine(LogFile, "Désinstallation de l'ancien gestionnaire de bases de données : ");
                            UninstallString = PostgreSqlUtils.UninstallPostgreSQL(CurrentPath);
                        }
                        catch (Exception err)
                        {
                            Log(LogFile, "Erreur durant la désinstallation de PostgreSQL !");
                            Log(LogFile, err.Message);
                        }

                        if (UninstallString == "")
                        {
                            //Suppression du répertoire
                            bool HasBeenDeleted = false;
                            // The same retry pattern as for the installer file: three attempts,
                            // 1.5 seconds apart, with a failure only logged.
                            int Cpt = 0;
                            do
                            {
                                try
                                {
                                    if (Directory.Exists(CurrentPath))
                                        Directory.Delete(CurrentPath, true);

                                    HasBeenDeleted = true;
                                }
                                catch (Exception err)
                                {
                                    Cpt++;
                                    if (Cpt == 3)
                                    {
                                        Log(LogFile, "Erreur durant la suppression de l'ancien répertoire d'installation de PostgreSQL !");
                                        Log(LogFile, err.Message);
                                        break;
                                    }
                                    System.Threading.Thread.Sleep(1500);
                                }
                            }
                            while (!HasBeenDeleted && Cpt < 3);
                            Log(LogFile, "OK");
                        }
                        else
                            Log(LogFile, UninstallString);
                    }

                    // After a resync swap, the new server is empty. For each entry it creates the
                    // read-write user, the read-only user, and a database owned by the read-write
                    // user. ExecuteQuery's return codes are not checked, so an object that already
                    // exists does not stop the loop.
                    if (Resync && TargetPath != CurrentPath)
                    {
                        //Installation d'une nouvelle DB vierge
                        LogInLine(LogFile, "Préparation de la nouvelle base de données : ");

                        ServiceUtils.StartService(NewWindowsService.ServiceName);

                        foreach (var rs in RepConfig.RepServices)
                        {
                            string cmd = String.Format("CREATE USER {0} WITH PASSWORD '{1}'", rs.SQLServerURL.User, EscapeLiteral(rs.SQLServerURL.Password));
                            PostgreSqlUtils.ExecuteQuery("postgres", Password, "127.0.0.1", rs.SQLServerURL.Port, "postgres", cmd);
                            cmd = String.Format("CREATE USER {0} WITH PASSWORD '{1}'", rs.SQLServerROURL.User, EscapeLiteral(rs.SQLServerROURL.Password));
                            PostgreSqlUtils.ExecuteQuery("postgres", Password, "127.0.0.1", rs.SQLServerROURL.Port, "postgres", cmd);
                            cmd = String.Format("CREATE DATABASE {0} OWNER {1}", rs.SQLServerURL.Path, rs.SQLServerURL.User);
                            PostgreSqlUtils.ExecuteQuery("postgres", Password, "127.0.0.1", rs.SQLServerURL.Port, "postgres", cmd);
                        }


                        Log(LogFile, "OK");

                        Log(LogFile, "\r\nRedémarrage du service de réplication.");
                        // The replication service is started last, once its roles and databases
                        // exist.
                        ServiceUtils.StartService(RepInfos.ServiceName);
                        Log(LogFile, "Le service est démarré la resynchronisation locale va débuter.");

                        Console.WriteLine("Appuyez sur une touche pour quitter");
                        Console.ReadKey();
                    }
                    else
                    {
                        Console.WriteLine("La migration du gestionnaire de bases de données a été réalisée avec succès !");
                        Console.WriteLine("Appuyez sur une touche pour quitter");
                        Console.ReadKey();
                    }
                }
                catch (Exception err)
                {
                    // Any exception in the sequence is logged with its message; its inner
                    // exception and stack trace go to the console only, and the run ends with code
                    // 1.
                    Log(LogFile, err.Message);
                    Console.WriteLine("Erreur :" + err.Message);
                    Console.WriteLine(err.InnerException);
                    Console.WriteLine(err.StackTrace);
                    Console.WriteLine("Appuyez sur une touche pour quitter");
                    Console.ReadKey();
                    return 1;
                }
            }

            return 0;
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a SQL string literal, for example it's
        /// becomes it''s. A null is returned unchanged.
        /// </summary>
        private static string EscapeLiteral(string Value)
        {
            return Value == null ? Value : Value.Replace("'", "''");
        }

        /// <summary>
        /// Drops everything from the first '-', then keeps major.minor for versions below 10 and
        /// only the major number from 10 on. "9.3.5-1-windows-x64.exe" gives "9.3", and "12.4-1"
        /// gives "12". A text with no dot, or a non-numeric first part, is returned as its first
        /// part.
        /// </summary>
        private static string _GetMajorVersion(string Version)
        {
            string[] parts = Version.Split('-')[0].Split('.');
            int major;
            if (parts.Length > 1 && int.TryParse(parts[0], out major) && major < 10)
                return parts[0] + "." + parts[1];
            return parts[0];
        }

        /// <summary>
        /// Writes a full line to both the console and the log file.
        /// </summary>
        private static void Log(StreamWriter Log, string Message)
        {
            Console.WriteLine(Message);
            Log.WriteLine(Message);
        }

        /// <summary>
        /// Writes without a line break, so a later Log call such as "OK" completes the same line.
        /// </summary>
        private static void LogInLine(StreamWriter Log, string Message)
        {
            Console.Write(Message);
            Log.Write(Message);
        }

        /// <summary>
        /// Permet de proposer à l'utilisateur de sélectionner un répertoire
        /// </summary>
        /// <returns>Retourne le répertoire sélectionné par l'utilisateur</returns>
        static string _AskForPgDirectory()
        {
            var path = string.Empty;
            // FolderBrowserDialog needs a single-threaded apartment, so it runs on its own STA
            // thread with a hidden topmost form as its owner. Join blocks until the dialog closes,
            // so path is read only after the thread has set it.
            Thread t = new Thread((ThreadStart)(() =>
            {
                var form = new System.Windows.Forms.Form();
                form.TopMost = true;
                form.Visible = false;
                var dlg = new System.Windows.Forms.FolderBrowserDialog();
                dlg.Description = "Selectionnez le repertoire d'installation de la version courante de PostgreSQL.";
                dlg.ShowNewFolderButton = false;
                if (dlg.ShowDialog(form) == System.Windows.Forms.DialogResult.OK)
                    path = dlg.SelectedPath;
            }));

            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            t.Join();

            return path;
        }

        /// <summary>
        /// Permet de s'assurer que la mise à jour à bien été prise en compte par le réplicateur en interrogeant l'attribut correspondant.
        /// </summary>
        /// <param name="Source">Traitement de progression</param>
        /// <param name="Host">Adresse associée à l'instance de réplication pour la mise à jour</param>
        /// <param name="Port">Port associé à l'instance de réplication pour la mise à jour</param>
        static void CheckLocalResync(ProgressTraitment Source, string Host, short Port)
        {
            var client = new RepStream();
            try
            {
                client.Open(Source, Host, Port);

                var ret = client.Send(Source, VNWPacket.BuildQuery("localresync check"));
                if ((int)ret.AnswerCode != 250)
                    throw new Exception("Impossible de déclencher la resynchronisation du réplicateur ! " + ret.StrErr);    
            }
            finally
            {
                client.Close();
            }
        }

        /// <summary>
        /// Inserts the UPGRADEDB flag. SQLSTATE 23505 (unique violation) means the row already
        /// exists, so it is updated to '1' instead. Any other result, whether an SQLSTATE or a
        /// message, throws. ExecuteQuery returns "0" on success.
        /// </summary>
        static void SetResync(string User, string Password, string Host, ushort Port, string Database)
        {
            string ret = PostgreSqlUtils.ExecuteQuery(User, Password, Host, Port, Database, "INSERT INTO internaldatas (data_name, data_value) VALUES ('UPGRADEDB', '1')");
            if (ret != "0")
            {
                if (ret == "23505")
                {
                    string ret2 = PostgreSqlUtils.ExecuteQuery(User, Password, Host, Port, Database, "UPDATE internaldatas SET data_value = '1' WHERE data_name= 'UPGRADEDB'");
                    if (ret2 != "0")
                        throw new Exception("Impossible de déclencher la resynchronisation du réplicateur ! " + ret2);
                }
                else
                    throw new Exception("Impossible de déclencher la resynchronisation du réplicateur ! " + ret);

            }
        }

        /// <summary>
        /// Returns the first two columns of the profil row with the fixed number, as a two-element
        /// array. Port 0 means 5432. If no row matches, GetString throws, and like any other error
        /// it is rethrown with the database, host, port and user.
        /// </summary>
        static string[] ReadAdminPasswordFromDb(string User, string Password, string Host, ushort Port, string Database)
        {
            string[] adminData = new string[2] { "", "" };
            var cnxString = new Npgsql.NpgsqlConnectionStringBuilder();

            cnxString.Username = User;
            cnxString.Password = Password;
            cnxString.Host = Host;

            if (Port == 0)
                cnxString.Port = 5432;
            else
                cnxString.Port = Port;

            cnxString.Database = Database;

            using (Npgsql.NpgsqlConnection cnx = new Npgsql.NpgsqlConnection(cnxString.ToString()))
            {
                try
                {
                    cnx.Open();

                    var Command = cnx.CreateCommand();
                    Command.CommandText = "SELECT utilisateur, password FROM profil WHERE no_profil = 16384";
                    var reader = Command.ExecuteReader();
                    reader.Read();
                    adminData[0] = reader.GetString(0);
                    adminData[1] = reader.GetString(1);
                }
                catch (Exception Err)
                {
                    throw new Exception(String.Format("Erreur lors de la lecture de la base de données '{0}' sur '{1}:{2}' avec l'utilisateur '{3}' : {4}", Database, Host, cnxString.Port, User, Err.Message));
                }
                finally
                {
                    cnx.Close();
                }
            }

            return adminData;
        }

        static void _SetServiceAuto(string Service)
        {
            _ExexcuteCmdAsRoot("sc config \"" + Service + "\" start= auto");
        }
        
        /// <summary>
        /// Runs the text through cmd /c and waits for it. The returned value is cmd's exit code,
        /// which for a single command is that command's own exit code.
        /// </summary>
        static int _ExexcuteCmdAsRoot(string Command)
        {
            Process ps = new Process();
            ps.StartInfo = new ProcessStartInfo("cmd", "/c" + Command);
            ps.StartInfo.UseShellExecute = false;
            ps.StartInfo.Verb = "runas";
            ps.StartInfo.RedirectStandardOutput = true;
            ps.StartInfo.RedirectStandardError = true;
            ps.Start();
            ps.WaitForExit();

            return ps.ExitCode;
        }

        /// <summary>
        /// Checks the replication instance on the local machine.
        /// </summary>
        static string CheckRepDbStatus(short Port)
        {
            return CheckRepDbStatus("127.0.0.1", Port);
        }

        /// <summary>
        /// Sends a "profiles" request with certificate checks off and no certificate registered. It
        /// returns an empty string when the answer code is 250, and otherwise makes one more
        /// attempt with a fresh client. If both attempts fail, the second attempt's error is
        /// returned.
        /// </summary>
        static string CheckRepDbStatus(string Host, short Port)
        {
            var client = new RepStream();
            OpenConfig oc = new OpenConfig();
            oc.ignore_certificate = true;
            oc.register_certificate = false;
            string lastException = "";
            try
            {
                client.Open(new TemplateObjet.ProgressTraitment(), Host, "", "", oc ,Port);
                var ret = client.Send(new TemplateObjet.ProgressTraitment(), "profiles");
                if ((int)ret.AnswerCode == 250)
                {
                    return "";
                }
                else
                {
                    lastException = ret.AnswerCode + " - " + ret.StrErr;
                }
            }
            catch (Exception err)
            {
                lastException = err.Message;
            }
            finally
            {
                client.Close();
            }

            if (lastException != "")
            {
                client = new RepStream();
                try
                {
                    client.Open(new TemplateObjet.ProgressTraitment(), Host, "", "", oc, Port);
                    var ret = client.Send(new TemplateObjet.ProgressTraitment(), "profiles");
                    if ((int)ret.AnswerCode == 250)
                    {
                        return "";
                    }
                    return ret.AnswerCode + " - " + ret.StrErr;
                }
                catch (Exception err)
                {
                    return err.Message;
                }
                finally
                {
                    client.Close();
                }
            }
            return lastException;
        }

        /// <summary>
        /// driveName must match DriveInfo.Name exactly, for example "C:\". The result is -1 when no
        /// ready drive has that name.
        /// </summary>
        static long _GetTotalFreeSpace(string driveName)
        {
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                if (drive.IsReady && drive.Name == driveName)
                {
                    return drive.TotalFreeSpace;
                }
            }
            return -1;
        }

        private static string _CreateRandomPassword(int passwordLength)
        {
            // 60 characters: 25 lowercase letters without 'l', 25 uppercase letters without 'I',
            // and 10 digits.
            string allowedChars = "abcdefghijkmnopqrstuvwxyzABCDEFGHJKLMNOPQRSTUVWXYZ0123456789";

            char[] chars = new char[passwordLength];
            byte[] rnd = new byte[4];

            using (var rng = new System.Security.Cryptography.RNGCryptoServiceProvider())
            {
                for (int i = 0; i < passwordLength; i++)
                {
                    rng.GetBytes(rnd);
                    // Four random bytes, read as an unsigned integer, are reduced modulo 60. For
                    // example, 1,000,000 mod 60 = 40, which falls in the uppercase block at offset
                    // 15 and gives 'Q'.
                    chars[i] = allowedChars[(int)(BitConverter.ToUInt32(rnd, 0) % (uint)allowedChars.Length)];
                }
            }

            return new string(chars);
        }

        /// <summary>
        /// Reads the first line starting exactly with "port =" and returns its value up to the
        /// first tab, trimmed. For example, "port = 5432\t\t# comment" gives "5432". A file without
        /// such a line gives an empty string.
        /// </summary>
        static string _ReadPortFromConfigFile(string PathToConf)
        {
            using (StreamReader sr = new StreamReader(PathToConf))
            {
                while (sr.Peek() >= 0)
                {
                    string l = sr.ReadLine();
                    if (l.StartsWith("port ="))
                    {
                        string port = l.Substring("port =".Length);
                        int end = port.IndexOf('\t');
                        return (end >= 0 ? port.Substring(0, end) : port).Trim();
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Lists every Windows service through WMI and normalises '/' to '\' in its command line.
        /// The first service whose command line contains the installation path and pg_ctl.exe is
        /// returned. Its owner is StartName without its first two characters, so ".\postgres"
        /// becomes "postgres". The result is null when there is no match.
        /// </summary>
        private static ServiceInfos _GetPostgreSQLServiceWithPath(string PostgreSqlPath)
        {
            SelectQuery sq = new SelectQuery("Win32_Service");
            ManagementObjectSearcher objSearcher = new ManagementObjectSearcher(sq);

            foreach (ManagementObject service in objSearcher.Get())
            {
                string path = service["PathName"].ToString().Replace('/', '\\');

                if (path.Contains(PostgreSqlPath))
                {
                    var p = path.IndexOf("pg_ctl.exe");
                    if (p > 0)
                    {
                        var fulluser = service["StartName"].ToString();

                        return new ServiceInfos(service["Name"].ToString(), fulluser.Substring(2));
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Finds the replication service by a case-insensitive match on its executable name. Here
        /// the StartName is kept whole, and null means there is no such service.
        /// </summary>
        private static ServiceInfos _GetRepService()
        {
            SelectQuery sq = new SelectQuery("Win32_Service");
            ManagementObjectSearcher objSearcher = new ManagementObjectSearcher(sq);

            foreach (ManagementObject service in objSearcher.Get())
            {
                if (service["PathName"].ToString().ToLower().Contains("rensarenrepservice.exe"))
                    return new ServiceInfos(service["Name"].ToString(), service["StartName"].ToString());
            }

            return null;
        }

        /// <summary>
        /// Sums the lengths of all files under p, skipping files whose size cannot be read.
        /// </summary>
        static long _GetDirectorySize(string p)
        {
            // 1.
            // Get array of all file names.
            string[] a = Directory.GetFiles(p, "*.*", SearchOption.AllDirectories);
            long b = 0;
            // 2.
            // Calculate total bytes of all files in a loop.
            foreach (string name in a)
            {
                try
                {
                    // 3.
                    // Use FileInfo to get length of each file.
                    FileInfo info = new FileInfo(name);
                    b += info.Length;
                }
                catch
                {
                }
            }
            return b;
        }

        /// <summary>
        /// Reads the FTP directory listing, one entry per line. Each line is split on single
        /// spaces; the last token is the name and token 9 is the size, so this depends on the
        /// column layout of the listing. The loop retries until one pass succeeds or three have
        /// failed, and may return an empty list.
        /// </summary>
        static List<FileInf> _GetDownloadableFiles()
        {
            List<FileInf> l = new List<FileInf>();
            bool ok = false;
            int Cpt = 0;
            while (!ok)
            {
                //On scan le ftp rensaren pour récup la liste des binaires
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(@"ftp://downloads.example/rensaren/resources/postgresql/");
                request.Method = WebRequestMethods.Ftp.ListDirectoryDetails;
                request.Credentials = new NetworkCredential("anonymous", "");
                request.KeepAlive = false;

                FtpWebResponse resp = null;

                try
                {
                    resp = (FtpWebResponse)request.GetResponse();
                    using (StreamReader reader = new StreamReader(resp.GetResponseStream()))
                    {
                        string line;
                        do
                        {
                            line = reader.ReadLine();
                            if (line != null)
                            {
                                string[] s = line.Split(' ');
                                l.Add(new FileInf(s[s.Length - 1], long.Parse(s[9])));
                            }
                        }
                        while (line != null);

                        ok = true;
                    }
                }
                catch (Exception)
                {
                    Cpt++;
                }
                finally
                {
                    if (resp != null)
                        resp.Close();
                }

                if (Cpt == 3)
                    ok = true;
            }
            return l;
        }

        /// <summary>
        /// Récupère l'installeur PostgreSQL
        /// </summary>
        static InstallerInfos _DownloadPgSql(StreamWriter LogFile, string CurrentVersion)
        {
            bool Is64Bits = ServiceUtils.Is64BitOperatingSystem();

            string is64BitsPattern = String.Empty;
            if (Is64Bits)
                is64BitsPattern = "x64*";

            List<string> files = new List<string>();
            files.AddRange(Directory.GetFiles(Directory.GetCurrentDirectory(), "postgresql-*" + is64BitsPattern + ".exe", SearchOption.TopDirectoryOnly));
            files.Sort();
            files.Reverse();

            NaturalComparer n = new NaturalComparer();
            if (files.Count > 0)
            {
                string majVersion = Path.GetFileName(files[0]).Replace("postgresql-", "");
                if (NaturalComparer.Comp(majVersion, LoadResources.LoadPack.PostgreSQL_Conseillee.ToString()) >= 0)
                {
                    return new InstallerInfos(files[0], _GetMajorVersion(majVersion), false, Is64Bits);
                }
                else
                    throw new Exception("L'installeur trouvé est d'une version précédente !");
            }

            //Téléchargement de la version souhaitée
            WebClient client = new WebClient();
            string query = "";
            // The query string asks the server for the 64-bit or the 32-bit installer.
            if (Is64Bits)
                query = "?get64bits=1";
            else
                query = "?get64bits=0";

            try
            {
                using (System.IO.Stream srm = client.OpenRead(@"http://downloads.example/sgbdm.php" + query))
                {
                    string fileName = String.Empty;
                    string contentDisposition = client.ResponseHeaders["content-disposition"];
                    // The content-length header is required, and parsing it also fixes the divisor
                    // used for the percentage. The file name is everything after "filename=",
                    // passed through Path.GetFileName so any directory part is dropped.
                    long curLenth = long.Parse(client.ResponseHeaders["content-length"]);
                    if (!string.IsNullOrEmpty(contentDisposition))
                    {
                        string findString = "filename=";
                        int fileNameStartPos = contentDisposition.IndexOf(findString, StringComparison.CurrentCultureIgnoreCase);
                        if (fileNameStartPos >= 0)
                            fileName = Path.GetFileName(contentDisposition.Substring(fileNameStartPos + findString.Length));
                    }

                    if (fileName.Length > 0)
                    {
                        if (NaturalComparer.Comp(fileName.Replace("postgresql-", ""), LoadResources.LoadPack.PostgreSQL_Conseillee.ToString()) >= 0)
                        {
                            Log(LogFile, "Téléchargement de " + fileName);
                            string FullPath = Directory.GetCurrentDirectory() + Path.DirectorySeparatorChar + fileName;

                            //On télécharge pas dans le fichier final, astuce extension .downloading, permet de ne pas confondre un fichier incomplet et un fichier installeur
                            long TotalBytesDwon = 0;
                            // Downloading into a ".downloading" file means a finished installer
                            // name exists only after the whole file has been written.
                            using (FileStream fs = System.IO.File.OpenWrite(FullPath + ".downloading"))
                            {
                                const int bufferSize = 4096;
                                int bytes = 1;
                                while (bytes > 0)
                                {
                                    byte[] buffer = new byte[bufferSize];
                                    bytes = srm.Read(buffer, 0, bufferSize);
                                    TotalBytesDwon = TotalBytesDwon + bytes;

                                    // Rounded percentage of bytes received, for example 25,000,000
                                    // of 50,000,000 gives 50.
                                    int pourcent = (int)Math.Round(((decimal)TotalBytesDwon / curLenth) * 100);

                                    LogInLine(LogFile, string.Format("\rTéléchargement à {0}% terminé ", pourcent.ToString()));

                                    if (bytes > 0)
                                        fs.Write(buffer, 0, bytes);
                                }
                            }

                            //Si on reviens ici sans exception on à téléchargé le fichier dans sa totalité, on le renomme pour ne plus avoir l'extension .downloading
                            System.IO.File.Move(FullPath + ".downloading", FullPath);

                            return new InstallerInfos(FullPath, _GetMajorVersion(fileName.Replace("postgresql-", "")), true, Is64Bits);
                        }

                        throw new ArgumentException("Impossible de télécharger la version en ligne, vous avez déjà la derniere version");
                    }
                }
            }
            catch (Exception err)
            {
                // Every error in the download, including the "already the latest version"
                // exception above, is rethrown with a download-error prefix.
                throw new ArgumentException("Erreur durant le téléchargement du fichier : " + err.Message);
            }

            // Reached when the response carried no file name.
            throw new ArgumentException("Erreur durant le téléchargement du fichier");
        }

        /// <summary>
        /// Installation de PostgreSQL
        /// </summary>
        static void _InstallPgSql(string InstallerPath, string PostgresAccount, string PostgresPassword, string Port)
        {
            // Unattended installation with a minimal interface, using the service account both as
            // the Windows service account and as the database superuser. The generated password
            // and the chosen port are passed on the command line.
            string[] args = new string[]{
                "--unattendedmodeui minimal",
                "--mode unattended",
                "--installer-language fr",
                "--superaccount " + PostgresAccount,
                String.Format("--serviceaccount \"{0}\"", PostgresAccount),
                String.Format("--servicepassword \"{0}\"", PostgresPassword),
                "--create_shortcuts 1",
                String.Format("--superpassword \"{0}\"", PostgresPassword),
                String.Format("--serverport {0}", Port),
                "--locale \"French, France\""
            };

            StringBuilder sb = new StringBuilder();
            foreach (string s in args)
            {
                sb.Append(s);
                sb.Append(" ");
            }
            Process ps = new Process();

            ps.StartInfo = new ProcessStartInfo(InstallerPath, sb.ToString());
            ps.StartInfo.UseShellExecute = false;
            ps.StartInfo.RedirectStandardError = true;
            ps.StartInfo.RedirectStandardOutput = true;
            ps.Start();
            // Standard output is drained asynchronously while standard error is read to its end,
            // so the installer cannot stall on either pipe. A nonzero exit code throws with the
            // collected error text.
            ps.BeginOutputReadLine();
            string errOutput = ps.StandardError.ReadToEnd();
            ps.WaitForExit();

            if (ps.ExitCode != 0)
                throw new Exception("Erreur pendant l'installation de PostgreSQL ! Erreur retournée :"+ps.ExitCode+" "+ errOutput);
        }

        /// <summary>
        /// Permet de trouver les version de PostgreSQL déjà installées
        /// </summary>
        /// <returns>Chemin des versions trouvées</returns>
        static List<string> _DetectPgSql()
        {
            // Every subfolder of Program Files\PostgreSQL and Program Files (x86)\PostgreSQL on
            // every logical drive counts as an installation. Its contents are not checked here;
            // Main reads the version of each one later.
            List<string> folders = new List<string>();

            foreach (string drive in Environment.GetLogicalDrives())
            {
                if (Directory.Exists(drive + "Program Files" + Path.DirectorySeparatorChar + "PostgreSQL"))
                    folders.AddRange(Directory.GetDirectories(drive + "Program Files" + Path.DirectorySeparatorChar + "PostgreSQL"));

                if (Directory.Exists(drive + "Program Files (x86)" + Path.DirectorySeparatorChar + "PostgreSQL"))
                    folders.AddRange(Directory.GetDirectories(drive + "Program Files (x86)" + Path.DirectorySeparatorChar + "PostgreSQL"));

            }
            return folders;
        }
    }
}
