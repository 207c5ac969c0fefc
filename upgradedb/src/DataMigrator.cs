/*
 * Copies every role and database from the old server into the new one by piping the output of
 * pg_dumpall, connected to the old server's port, straight into psql, connected to the new
 * server's port. Both tools are started from the new installation's bin directory. The constructor
 * only stores the settings. Run starts both processes, copies the stream while showing progress,
 * waits for both to exit, and throws if either one reports a nonzero exit code.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace upgrade_db
{
    /// <summary>
    /// Copie toutes les données (rôles et bases) de l'ancien serveur vers le nouveau : la sortie de pg_dumpall
    /// de la nouvelle version, lue sur l'ancien serveur, est rejouée par psql sur le nouveau.
    /// </summary>
    public class DataMigrator
    {
        /// <summary>
        /// The caller owns this writer; it is only written to, never closed here.
        /// </summary>
        StreamWriter _LogFile;
        string _CurrentPath;
        string _TargetPath;
        string _CurrentPort;
        string _NewPort;
        /// <summary>
        /// Size of the old installation directory, used only as an estimate of the dump size for
        /// the progress display; zero or less turns the display off.
        /// </summary>
        long _DirectorySize;
        string _User;
        string _Password;

        public DataMigrator(StreamWriter LogFile, string CurrentPath, string TargetPath, string CurrentPort, string NewPort, long DirectorySize, string User, string Password)
        {
            _LogFile = LogFile;
            _CurrentPath = CurrentPath;
            _TargetPath = TargetPath;
            _CurrentPort = CurrentPort;
            _NewPort = NewPort;
            _DirectorySize = DirectorySize;
            _User = User;
            _Password = Password;
        }

        /// <summary>
        /// Builds an unstarted process for a tool in the target bin directory. PGPASSWORD supplies
        /// the password so the tool does not prompt, and both output streams are redirected so Run
        /// can read them.
        /// </summary>
        Process _CreateProcess(string Exe, string Arguments)
        {
            Process ps = new Process();
            ps.StartInfo = new ProcessStartInfo(_TargetPath + Path.DirectorySeparatorChar + "bin" + Path.DirectorySeparatorChar + Exe, Arguments);
            ps.StartInfo.UseShellExecute = false;
            ps.StartInfo.RedirectStandardError = true;
            ps.StartInfo.RedirectStandardOutput = true;
            ps.StartInfo.EnvironmentVariables["PGPASSWORD"] = _Password;
            return ps;
        }

        public void Run()
        {
            Process Dump = _CreateProcess("pg_dumpall", String.Format("-h 127.0.0.1 -p {0} -U \"{1}\"", _CurrentPort, _User));
            Process Restore = _CreateProcess("psql", String.Format("-h 127.0.0.1 -p {0} -U \"{1}\" -d postgres -q", _NewPort, _User));
            // Only psql needs its standard input redirected, because that is where the dump is
            // written.
            Restore.StartInfo.RedirectStandardInput = true;

            StringBuilder DumpErrors = new StringBuilder();
            StringBuilder RestoreErrors = new StringBuilder();
            // Standard error is collected asynchronously into builders, so neither process can
            // stall on a full error pipe. The lock is needed because the events fire on pool
            // threads, and a null Data marks the end of the stream.
            Dump.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (DumpErrors) DumpErrors.AppendLine(e.Data); };
            Restore.ErrorDataReceived += (s, e) => { if (e.Data != null) lock (RestoreErrors) RestoreErrors.AppendLine(e.Data); };
            // The output of psql is read and thrown away, so its pipe is drained and cannot block
            // the restore.
            Restore.OutputDataReceived += (s, e) => { };

            Dump.Start();
            Restore.Start();
            Dump.BeginErrorReadLine();
            Restore.BeginErrorReadLine();
            Restore.BeginOutputReadLine();

            long Total = 0;
            Stream Source = Dump.StandardOutput.BaseStream;
            Stream Target = Restore.StandardInput.BaseStream;
            byte[] buffer = new byte[65536];
            int bytes;
            // Copies in 64 KB chunks until pg_dumpall closes its output.
            while ((bytes = Source.Read(buffer, 0, buffer.Length)) > 0)
            {
                Target.Write(buffer, 0, bytes);
                Total += bytes;

                // La taille du répertoire de données ne sert que d'estimation de la taille de la sauvegarde.
                if (_DirectorySize > 0)
                {
                    // The dump can be larger than the directory, so the percentage is capped at
                    // 99. For example, 300 MB copied against a 200 MB directory shows 99, not 150;
                    // 100 is printed only after both exit codes have been checked.
                    int pourcent = (int)Math.Min(99, Total * 100 / _DirectorySize);
                    Console.Write("\rMigration à {0}% ", pourcent);
                }
            }
            // Closing the input stream tells psql the script has ended. Without it, the
            // WaitForExit on Restore would never return.
            Target.Close();

            Dump.WaitForExit();
            Restore.WaitForExit();

            _LogFile.WriteLine("Migration des données : " + Total + " octets copiés de " + _CurrentPath + " vers " + _TargetPath);
            // Messages from psql are written to the log even when it exits with code 0.
            if (RestoreErrors.Length > 0)
                _LogFile.WriteLine(RestoreErrors.ToString());

            // The export is checked before the import, so a dump failure is reported with the
            // dump's own error text.
            if (Dump.ExitCode != 0)
                throw new Exception("Erreur durant l'export des données ! " + DumpErrors.ToString());
            if (Restore.ExitCode != 0)
                throw new Exception("Erreur durant l'import des données ! " + RestoreErrors.ToString());

            Console.WriteLine("\rMigration à 100% ");
        }
    }
}
