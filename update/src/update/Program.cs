/*
 * Applies a staged update. It decodes an UpdateParams from the command line, either inline base64
 * or an "argfile" temp file, then waits for the target process or Windows service to stop. It then
 * copies every file under the first patch folder into WorkingDir. Before that copy, each existing
 * target is renamed to a ".update-backup-point" file; if any backup or copy fails, the backups are
 * restored, otherwise they are deleted. Finally it either relaunches the application or service,
 * or starts update.exe again with the remaining patch folders. In FrontEnd mode the work runs on a
 * background thread while a form shows progress; otherwise it runs on the main thread, and both
 * paths share the static fields below.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.ServiceProcess;
using System.IO;
using System.Threading;
using RepClient.Utilitaires;
using System.Diagnostics;

namespace update
{
    static class Program
    {
        /// <summary>
        /// When non-null, Logs writes to this form instead of the console and the log file, and
        /// _DoUpdate reports progress on it; StopUpdate closes it and resets it to null.
        /// </summary>
        public static FrontEndUpdate feUpdate = null;
        /// <summary>
        /// Set once in Main before the update starts; _DoUpdate then replaces Patches with the list
        /// minus its first entry, and that reduced list is what gets passed to the next update.exe.
        /// </summary>
        public static UpdateParams Params;
        /// <summary>
        /// Exit code returned by Main; StopUpdate sets it to 0 on success or -1 on failure.
        /// </summary>
        public static int ReturnValue = 0;
        /// <summary>
        /// _DoUpdate blocks on this before doing anything. Main sets it only in Console and Service
        /// modes, so in FrontEnd mode the update thread waits until it is set elsewhere.
        /// </summary>
        public static readonly AutoResetEvent GeneralSignal = new AutoResetEvent(false);

        #region Ressources application

        /// <summary>
        /// The whole name must end with "/" followed by exactly 14 digits. Example:
        /// "dir/12345678901234" splits into "", "dir", "12345678901234", "", because Regex.Split
        /// includes captured groups, so index 2 is the digits. Anything else gives "".
        /// </summary>
        public static string GrabTag(string Filename)
        {
            Regex RegEx = new Regex(@"^(.*)/([0-9]{14})$", RegexOptions.IgnoreCase);
            if (RegEx.IsMatch(Filename))
            {
                return RegEx.Split(Filename)[2];
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Returns true on failure, which the caller treats as a signal to abort. Filename is
        /// relative to the patch folder and keeps its leading separator: for "\bin\a.dll" (length
        /// 10, name length 5), SubPath is the first 10-5-1=4 characters, "\bin", and the matching
        /// folder is created under ToPath. For "\a.dll" the substring is empty and no folder is
        /// created.
        /// </summary>
        private static bool BackupFile(string Filename, string ToPath)
        {
            string SubPath = "";
            int len = Path.GetFileName(Filename).Length;
            if (Filename.Length > len)
            {
                SubPath = Filename.Substring(0, Filename.Length - len - 1);
            }
            if (SubPath != "")
            {
                SubPath = ToPath + SubPath;
                if (!Directory.Exists(SubPath))
                {
                    Directory.CreateDirectory(SubPath);
                }
            }

            bool inerr = true;
            int attempts = 0;
            // Up to five attempts with a 15 s pause after each failure, so a locked file can hold
            // the update for about 75 s before it gives up.
            while (inerr && attempts < 5)
            {
                attempts++;
                inerr = false;
                Logs(String.Format("Copie de sauvegarde de «{0}» / Tentative n°{1}", ToPath + Filename, attempts), false);
                try
                {
                    // A missing target is a new file with nothing to back up, which counts as
                    // success. Any old backup is deleted first so the move can create the backup
                    // name afresh.
                    if (File.Exists(ToPath + Filename))
                    {
                        File.Delete(ToPath + Filename + ".update-backup-point");
                        File.Move(ToPath + Filename, ToPath + Filename + ".update-backup-point");
                    }
                    Logs("OK!");
                }
                catch (Exception ex)
                {
                    Logs("ERR : " + ex.Message);
                    inerr = true;
                    Logs("Attente libération ressources...");
                    Thread.Sleep(15 * 1000);
                }
            }

            return inerr;
        }

        /// <summary>
        /// Copies the backup back over the target, then deletes the backup. A file that had no
        /// backup (it was new) is left as copied. Errors are only logged, so reverting goes on with
        /// the other files.
        /// </summary>
        private static void RevertFile(string Filename, string ToPath)
        {
            Logs(String.Format("Reversion de «{0}»...", ToPath + Filename), false);
            try
            {
                if (File.Exists(ToPath + Filename + ".update-backup-point"))
                {
                    File.Copy(ToPath + Filename + ".update-backup-point", ToPath + Filename, true);
                    File.Delete(ToPath + Filename + ".update-backup-point");
                }
                Logs("OK!");
            }
            catch (Exception ex)
            {
                Logs("ERR : " + ex.Message);
            }
        }

        /// <summary>
        /// Called only after every file was copied successfully; it just drops the backup, and an
        /// error is logged without stopping the loop.
        /// </summary>
        private static void ConfirmFile(string Filename, string ToPath)
        {
            Logs(String.Format("Confirmation de «{0}»...", ToPath + Filename), false);
            try
            {
                if (File.Exists(ToPath + Filename + ".update-backup-point"))
                {
                    File.Delete(ToPath + Filename + ".update-backup-point");
                }
                Logs("OK!");
            }
            catch (Exception ex)
            {
                Logs("ERR : " + ex.Message);
            }
        }

        /// <summary>
        /// Same return convention as BackupFile: true means every attempt failed. On Unix, files
        /// whose name starts with "mono." are skipped and reported as success without being copied.
        /// </summary>
        private static bool UpdateFile(string Filename, string FromPath, string ToPath)
        {
            string SubPath = "";
            string Short_Filename = Path.GetFileName(Filename);

            if (Environment.OSVersion.Platform == PlatformID.Unix && Short_Filename.ToLower().StartsWith("mono."))
            {
                return false; // Fichier mono non utilisé ni installé en production
            }

            int len = Short_Filename.Length;
            if (Filename.Length > len)
            {
                SubPath = Filename.Substring(0, Filename.Length - len - 1);
            }
            if (SubPath != "")
            {
                SubPath = ToPath + SubPath; // remplacement du FromPath
                if (!Directory.Exists(SubPath))
                {
                    Directory.CreateDirectory(SubPath);
                }
            }

            bool inerr = true;
            int attempts = 0;
            // Up to five attempts, 1 s apart. The source MD5 is computed before the copy and
            // compared with the destination's after it; a mismatch is thrown so the same retry
            // path handles it.
            while (inerr && attempts < 5)
            {
                attempts++;
                inerr = false;
                Logs(String.Format("Copie de «{0}» vers «{1}»... / Tentative n°{2}", FromPath + Filename, ToPath + Filename, attempts), false);
                try
                {
                    // MD5 origine
                    string MD5Ori = Md5Hash.FormatHash(Md5Hash.Hash(FromPath + Filename), false);

                    File.Copy(FromPath + Filename, ToPath + Filename, true);

                    // MD5 destination
                    string MD5Dest = Md5Hash.FormatHash(Md5Hash.Hash(ToPath + Filename), false);

                    if (MD5Dest != MD5Ori)
                    {
                        throw new Exception("La copie a échouée, MD5 non correct !!");
                    }

                    Logs("OK!");
                }
                catch (Exception ex)
                {
                    Logs("ERR : " + ex.Message);
                    inerr = true;
                    Thread.Sleep(1 * 1000);
                }
            }

            return inerr;
        }

        /// <summary>
        /// On Windows the path starts with the separator, so the log sits at the root of the
        /// current drive.
        /// </summary>
        private static string GetLogFileName()
        {
            string LogFile = "";
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                LogFile = @"/var/log/" + Path.DirectorySeparatorChar + "update-rensaren.log";
            }
            else
            {
                LogFile = Path.DirectorySeparatorChar + "update-rensaren.txt";
            }
            return LogFile;
        }

        /// <summary>
        /// Empties the log when it exceeds 1 MiB (1,048,576 bytes); FileMode.Create truncates an
        /// existing file. Any error, including a missing log file, is ignored.
        /// </summary>
        private static void PurgeLogs()
        {
            try
            {
                string LogFile = GetLogFileName();
                bool bDelete = false;

                using (Stream fs = File.OpenRead(LogFile))
                {
                    if (fs.Length > (1024 * 1024)) // plus de 1mo
                    {
                        bDelete = true;
                    }
                }

                if (bDelete)
                {
                    using (Stream fs = File.Open(LogFile, FileMode.Create))
                    {
                    }
                }
            }
            catch { }
        }

        private static void Logs(string Txt)
        {
            Logs(Txt, true);
        }

        /// <summary>
        /// With a form, the text only replaces the form's Step and is not written to the file.
        /// Without one, EndLine false writes to the console without a newline, so the following
        /// "OK!" or "ERR" completes the same console line; the file always gets its own timestamped
        /// line. Write errors are swallowed so logging never stops the update.
        /// </summary>
        private static void Logs(string Txt, bool EndLine)
        {
            if (feUpdate != null)
            {
                feUpdate.Step = Txt;
                return;
            }

            try
            {
                StreamWriter wr = new StreamWriter(GetLogFileName(), true); // on append
                try
                {
                    if (EndLine)
                    {
                        Console.WriteLine(Txt);
                    }
                    else
                    {
                        Console.Write(Txt);
                    }
                    wr.WriteLine(DateTime.Now.ToString() + " - " + Txt);
                }
                finally
                {
                    wr.Flush();
                    wr.Close();
                }
            }
            catch { }
        }
        #endregion

        #region _Gestion de la mise à jour !

        /// <summary>
        /// Point d'entrée destiné au lancement d'une mise à jour
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            // Failures of these form setup calls are ignored so they never prevent the update.
            try { Application.EnableVisualStyles(); }
            catch { }
            try { Application.SetCompatibleTextRenderingDefault(false); }
            catch { }

            try
            {
                // "argfile <path>" reads the file written by SaveIntoArgsFile, which
                // ReadFromArgsFile deletes; otherwise args[0] is the base64 text from
                // CreateParams. No argument, an unreadable file or bad data all end here with -1.
                if (args[0] == "argfile")
                {
                    // fichier temporaire
                    Params = UpdateParams.ReadFromArgsFile(args[1]);
                }
                else
                {
                    Params = UpdateParams.GetFrom(args[0]);
                }
            }
            catch
            {
                return -1;
            }

            // In FrontEnd mode Application.Run blocks until the form closes; StopUpdate sets
            // ReturnValue before closing it, so Main returns the update's result.
            if (Params.ExeMode == UpdateParams.ExecutingMethod.FrontEnd)
            {
                feUpdate = new FrontEndUpdate();
                new Thread(_DoUpdate).Start(); // thread pour mise à jour

                Application.Run(feUpdate);
            }
            else
            {
                GeneralSignal.Set();
                _DoUpdate();
            }

            return ReturnValue;
        }

        /// <summary>
        /// Records the exit code, then closes the progress form if one exists, which ends
        /// Application.Run in Main.
        /// </summary>
        private static void StopUpdate(int ReturnCode)
        {
            ReturnValue = ReturnCode;
            if (feUpdate != null)
            {
                feUpdate.Close();
                feUpdate = null;
            }
        }

        /// <summary>
        /// The main update sequence; every outcome ends with StopUpdate, 0 on success or -1 when an
        /// exception escapes.
        /// </summary>
        private static void _DoUpdate()
        {
            GeneralSignal.WaitOne();

            try
            {
                PurgeLogs();
            }
            catch { }

            Logs("---");
            Logs("Mise à jour du " + DateTime.Now.ToString());

            string TmpPath = "";
            try
            {
                // 1) Préparation avant lancement de la mise à jour + SELF UPDATE tips
                TmpPath = Params.Patches[0]; // dossier temporaire des mises à jours
                // Patches[0] is this run's staging folder; the rest are kept for later runs. An
                // empty Patches list throws here and ends the update with -1.
                List<string> NewList = new List<string>();
                for (int i = 1; i < Params.Patches.Count; i++)
                {
                    NewList.Add(Params.Patches[i]);
                }
                Params.Patches = NewList;

                Process p = null;
                try
                {
                    Logs("Attente de la fermeture de l'application...");
                    // If the process has already exited, GetProcessById throws and p stays null,
                    // so all waiting is skipped.
                    p = Process.GetProcessById(Params.ProcessId);
                }
                catch { } // on s'en fout, s'il n'existe pas c'est qu'il n'y a rien à fermer

                if (p != null)
                {
                    Logs("Fermeture du programme à mettre à jour...");
                    if (Params.ExeMode == UpdateParams.ExecutingMethod.Service)
                    {
                        Logs(String.Format("Attente de la fermeture du service existant {0}...", Params.ServiceName));
                        ServiceController sc = new ServiceController(Params.ServiceName);
                        #region Envoyer commande STOP
                        try
                        {
                            sc.Stop();
                        }
                        catch (Exception ex)
                        {
                            Logs("WRN : " + ex.Message);
                        }
                        #endregion
                        #region Attendre service stoppé
                        // Retries for up to 10 minutes: each pass waits 10 s for Stopped,
                        // refreshes the status, and sends Stop again if the service is still
                        // running.
                        DateTime Start = DateTime.Now;
                        while (true)
                        {
                            if ((DateTime.Now - Start).TotalMinutes > 10)
                            {
                                throw new Exception("Impossible d'arrêter le service !");
                            }

                            try
                            {
                                sc.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 0, 10));
                            }
                            catch (Exception ex)
                            {
                                Logs("WRN : " + ex.Message);
                            }
                            sc.Refresh();
                            if (sc.Status == ServiceControllerStatus.Stopped)
                            {
                                try
                                {
                                    sc.Close();
                                    break; // on sort de la boucle
                                }
                                catch { break; } // on consière que l'exe est bien arrêté
                            }

                            try
                            {
                                sc.Stop();
                            }
                            catch (Exception ex)
                            {
                                Logs("WRN : " + ex.Message);
                            }
                        }
                        #endregion
                        Logs("Service arrêté...");

                        Logs("Attente libération ressources...");
                        // Even after the service reports Stopped, the update waits up to 10
                        // minutes for its process to exit before touching files.
                        if (!p.WaitForExit(10 * 60 * 1000)) // waiting for 10 minutes
                        {
                            throw new System.TimeoutException();
                        }
                    }
                    else
                    {
                        Logs("Attente libération ressources...");
                        // On Unix a fixed 20 s pause replaces waiting for the process to exit.
                        if (Environment.OSVersion.Platform == PlatformID.Unix)
                        {
                            Thread.Sleep(20 * 1000);
                        }
                        else if (!p.WaitForExit(15 * 60 * 1000)) // waiting for 15 minutes
                        {
                            throw new System.TimeoutException();
                        }
                    }

                    // An extra 10 s pause before any file is touched.
                    Thread.Sleep(10 * 1000);
                    try
                    {
                        foreach (Thread w in p.Threads)
                        {
                            try
                            {
                                w.Abort();
                                w.Join();
                            }
                            catch { }
                        }
                    }
                    catch { }
                }

                // 2) Liste des fichiers à mettre à jour
                string[] Files = Directory.GetFiles(TmpPath, "*.*", SearchOption.AllDirectories);

                // Files holds full paths under TmpPath; each is turned into a relative path by
                // removing TmpPath and is appended to WorkingDir with no separator added.
                Logs("Création point de restauration...");

                bool Interrupteur = false;
                foreach (string Filename in Files)
                {
                    // Backing up stops at the first failure. Files already backed up are still
                    // restored, because the revert loop below runs over every file.
                    if (BackupFile(Filename.Replace(TmpPath, ""), Params.WorkingDir))
                    {
                        Interrupteur = true;
                        break;
                    }
                }

                if (!Interrupteur)
                {
                    Logs("Remplacement des fichiers...");
                    int iProgress = 0;
                    // Unlike the backup loop, copying continues after a failure so every file is
                    // attempted. Progress is set before each copy: with 4 files it shows 0, 25,
                    // 50, 75.
                    foreach (string Filename in Files)
                    {
                        if (feUpdate != null)
                        {
                            feUpdate.Progress = ((int)(iProgress * 100 / Files.Length));
                        }
                        if (UpdateFile(Filename.Replace(TmpPath, ""), TmpPath, Params.WorkingDir))
                        {
                            Interrupteur = true;
                        }
                        iProgress++;
                    }
                }

                // Revert runs over every file, including those never backed up; RevertFile does
                // nothing for those without a backup.
                if (Interrupteur)
                {
                    Logs("Echec de la mise à jour, procédure de restauration enclenchée...");
                    foreach (string Filename in Files)
                    {
                        RevertFile(Filename.Replace(TmpPath, ""), Params.WorkingDir);
                    }
                }
                else
                {
                    Logs("Purge du point de restauration...");
                    foreach (string Filename in Files)
                    {
                        ConfirmFile(Filename.Replace(TmpPath, ""), Params.WorkingDir);
                    }
                }

                // Deletes "tpe.dll" relative to the current directory, whatever the outcome.
                SuppressionFile();

                // 3) Démarrage de l'application
                if (NewList.Count < 1 || Interrupteur)
                {
                    // Reached when no patch folders remain or the update failed, so a failed chain
                    // stops and the application is restarted.
                    switch (Params.ExeMode)
                    {
                        case UpdateParams.ExecutingMethod.FrontEnd:
                        case UpdateParams.ExecutingMethod.Console:
                            // démarre ici l'appli
                            ProcessStartInfo si = new ProcessStartInfo();

                            si.FileName = Params.ExeFullFile;
                            // On Unix a "mono " prefix marks the command; it is split back into
                            // the "mono" program and a quoted exe argument at launch. A relative
                            // ExeFullFile is prefixed with WorkingDir.
                            if (Environment.OSVersion.Platform == PlatformID.Unix)
                            {
                                if (si.FileName.StartsWith("/"))
                                {
                                    si.FileName = "mono " + si.FileName;
                                }
                                else
                                {
                                    si.FileName = "mono " + Params.WorkingDir + si.FileName;
                                }
                            }

                            string LogArguments = null;
                            // FrontEnd gets connection arguments, and LogArguments hides the
                            // password in the log. Console gets a conf= argument. In other cases
                            // Arguments stays empty.
                            if (Params.ExeMode == UpdateParams.ExecutingMethod.FrontEnd && Params.Host != "")
                            {
                                si.Arguments = string.Format("\"host={0}\" port={1} \"user={2}\" \"pass={3}\"", Params.Host, Params.Port, Params.User, Params.Password);
                                LogArguments = string.Format("\"host={0}\" port={1} \"user={2}\" \"pass=****\"", Params.Host, Params.Port, Params.User);
                            }
                            if (Params.ExeMode == UpdateParams.ExecutingMethod.Console && Params.ConfFile != "")
                            {
                                si.Arguments = string.Format("\"conf={0}\"", Params.ConfFile);
                            }

                            Logs(String.Format("Lancement «{0}»...", si.FileName + " " + (LogArguments ?? si.Arguments)));
                            Process.Start(si.FileName.StartsWith("mono ") ? new ProcessStartInfo("mono", "\"" + si.FileName.Substring(5) + "\" " + si.Arguments) : si); // « mono <exe> » : mono lance l'exe

                            break;

                        // A service that fails to start is only logged; the update still counts as
                        // successful.
                        case UpdateParams.ExecutingMethod.Service:
                            try
                            {
                                Logs("Lancement du service...");
                                // démarre ici le service
                                ServiceController sc = new ServiceController(Params.ServiceName);
                                sc.Start();
                                sc.Close();
                            }
                            catch (Exception ex)
                            {
                                Logs(ex.ToString());
                            }
                            break;
                    }

                    Logs("Lancement effectué !");
                }
                else
                {
                    // 4) SELF UPDATE tips
                    Logs("Renvoi UPDATE.EXE pour autre mise à jour...");

                    // Prefers update.exe from the next patch folder, so the updater can replace
                    // itself, and falls back to the copy in WorkingDir.
                    string fn = "update.exe";
                    string ff = NewList[0] + "/" + fn;
                    if (!File.Exists(ff))
                    {
                        ff = Params.WorkingDir + fn;
                    }
                    ProcessStartInfo si = new ProcessStartInfo();

                    if (Environment.OSVersion.Platform == PlatformID.Unix)
                    {
                        ff = "mono " + ff;
                    }

                    si.FileName = ff;
                    try
                    {
                        // The remaining list is written to a temp file and passed as "argfile
                        // <path>"; ProcessId keeps its deserialized value, so it is carried over
                        // unchanged.
                        si.Arguments = "argfile \"" + Params.SaveIntoArgsFile() + "\"";
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Erreur à la compilation des paramètres de mise à jour", ex);
                    }
                    Process.Start(si.FileName.StartsWith("mono ") ? new ProcessStartInfo("mono", "\"" + si.FileName.Substring(5) + "\" " + si.Arguments) : si); // « mono <exe> » : mono lance l'exe
                }
            }
            catch (Exception ex)
            {
                // Any exception in the steps above ends the update with -1; the finally block
                // below still runs.
                Logs("ERR : " + ex.Message);
                StopUpdate(-1);
                return;
            }
            finally
            {
                // suppression du rep temporaire des mises à jour
                try
                {
                    // The staging folder is deleted on success and on failure alike, and errors
                    // while deleting are ignored.
                    if (TmpPath != "")
                    {
                        Directory.Delete(TmpPath, true);
                    }
                }
                catch { }
            }

            // Reached only when no exception escaped.
            StopUpdate(0);
        }

        /// <summary>
        /// Uses a path relative to the current directory; File.Delete does not fail when the file
        /// does not exist.
        /// </summary>
        private static void SuppressionFile()
        {
            File.Delete("tpe.dll");
        }

        #endregion
    }
}
