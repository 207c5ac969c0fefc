/*
 * Models one scheduled task whose schedule is six cron-like lists (minute, hour, day of month,
 * month, year, weekday), each held as an int array where null stands for "*" and matches any
 * value. Rows of the crontab table become tasks by instantiating the plugin subclass named in the
 * operation column, then filling its fields, its schedule and NextExecution; InstructionSave and
 * InstructionDelete build the reverse database instructions. The public Run assigns Environment,
 * checks rights and lateness, and calls the protected Run override. It then stores the last and
 * next execution, sends a report message when the flags ask for one, and finally recomputes
 * NextExecution. SendFiles is a separate helper that delivers result files over FTP, to a folder,
 * as an internal message or by email, optionally zipping them first, while a Mutex guards the
 * schedule arrays whenever they are replaced, matched or formatted.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Threading;
using System.Net.Mail;
using logger;
using LoadResources;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using NetworkLayer.Utilitaires;
using System.Data;
using PlugIns;
using TemplateObjet;
using TemplateObjet.API;
using RepCommon;
using RepGestionSQL;
using RepGestionBase;
using RepGestionBase.Utilitaire.IMessage;
using RepGestionBase.Replication;

namespace RepGestionBase.Utilitaire.TacheCron
{
    /// <summary>
    /// Base pour une tâche CRON
    /// </summary>
    public class CronTache
    {
        /// <summary>
        /// Assigned at the start of the public Run. SendEmail, SendFiles, SetProgression and
        /// CanExecute read Environment.Daemon through it, so it must be set, by Run or a subclass,
        /// before they are used.
        /// </summary>
        protected RepEnvironment Environment;

        /// <summary>
        /// Minutes exécution sous la forme "0,25,50"
        /// </summary>
        private int[] _Minutes;
        /// <summary>
        /// Heures exécution sous la forme "0,8,12,18,23"
        /// </summary>
        private int[] _Heures;
        /// <summary>
        /// Jours exécution sous la forme "1,2,3"
        /// </summary>
        private int[] _Jours;
        /// <summary>
        /// Mois exécution sous la forme "4,6,12"
        /// </summary>
        private int[] _Mois;
        /// <summary>
        /// Annnnée exécution sous la forme "2005,2006"
        /// </summary>
        private int[] _Annee;
        /// <summary>
        /// Jours de la semaine exécution sous la forme "0,1,5" (0==Dimanche)
        /// </summary>
        private int[] _JdS;

        /// <summary>
        /// Guards the six schedule arrays in SetDateString, NeedExecute and GetDateString. A Mutex
        /// can be re-acquired by the thread that owns it, and SetDateString relies on this: it
        /// holds the lock while GetNextExecution calls NeedExecute, which waits on it again.
        /// </summary>
        protected Mutex _NoModifOnRun = new Mutex();

        /// <summary>
        /// Configuration
        /// </summary>
        private string _Config = "";
        /// <summary>
        /// Configuration
        /// </summary>
        public virtual string Config
        {
            get { return _Config; }
            set { _Config = value; }
        }

        /// <summary>
        /// Libellé
        /// </summary>
        public string Libelle = "";
        /// <summary>
        /// Profil associé
        /// </summary>
        public string NoProfil = "";
        /// <summary>
        /// No unique de la tâche dans la base
        /// </summary>
        public string NoTache = "";
        /// <summary>
        /// No du réplicateur dans lequel est générée la tâche (utile pour les tâche du master qui ne concernent que la réplication depuis un slave donné)
        /// </summary>
        public string NoReplicateur = "";
        /// <summary>
        /// Dernière date d'éxécution (avec heure)
        /// </summary>
        public DateTime LastExecution;
        /// <summary>
        /// Prochaine date d'éxécution (avec heure)
        /// </summary>
        public DateTime NextExecution;
        /// <summary>
        /// Options de la tâche (création mail d'info ou non)
        /// </summary>
        public CronTabOptions Flags = CronTabOptions.SendToProfil | CronTabOptions.SendOnlyWhenError | CronTabOptions.OSDInform;

        /// <summary>
        /// Cached descriptor of the plugin named by _PluginEntryName. It is filled on the first
        /// read of PluginInfos and cleared by the PluginEntryName setter.
        /// </summary>
        private PlugIns.PluginCronTache _PluginInfos = null;
        public PlugIns.PluginCronTache PluginInfos
        {
            get
            {
                // The lookup happens once per entry name. An empty name, or a name the plugin
                // manager does not know, throws ArgumentException instead of returning null, and
                // nothing is cached in that case.
                if (_PluginInfos == null)
                {
                    if(_PluginEntryName == null || _PluginEntryName=="")
                        throw new ArgumentException(LoadPack.StringFormat("Aucun plugin indiqué pour la tâche «{0}» !", this.Libelle));
                    _PluginInfos = PluginManager.DefaultManager.SearchCronTaskByEntryName(_PluginEntryName);
                    if(_PluginInfos == null)
                        throw new ArgumentException(LoadPack.StringFormat("Le plugin «{0}» pour la tâche CRON souhaitée est introuvable !", _PluginEntryName));
                }
                return _PluginInfos;
            }
        }

        /// <summary>
        /// True when the current time is more than one hour away from NextExecution in either
        /// direction, because of Math.Abs. With NextExecution at 10:00, both 11:30 and 08:30 are
        /// 1.5 hours away and count as late. Run consults it only when DoNotIfInLate is set.
        /// </summary>
        public bool InLate
        {
            get
            {
                return Math.Abs((DateTime.Now - NextExecution).TotalHours) > 1;
            }
        }
        private string _PluginEntryName;
        public string PluginEntryName
        {
            get { return _PluginEntryName; }
            set
            {
                _PluginEntryName = value;
                // Clearing the cache forces the next PluginInfos read to look up the new entry.
                _PluginInfos = null;
            }
        }
        /// <summary>
        /// Minutes d'exécution
        /// </summary>
        public int[] Minutes
        {
            // These getters hand out the internal arrays themselves; null means the field is "*"
            // and matches every value.
            get { return _Minutes; }
        }
        /// <summary>
        /// Heures d'éxécution
        /// </summary>
        public int[] Heures
        {
            get { return _Heures; }
        }
        /// <summary>
        /// Jours d'éxécution
        /// </summary>
        public int[] Jours
        {
            get { return _Jours; }
        }
        /// <summary>
        /// Les jours de la semaine où il faut exécuter la tâche
        /// </summary>
        public int[] JdS
        {
            get { return _JdS; }
        }
        /// <summary>
        /// mois d'éxécution
        /// </summary>
        public int[] Mois
        {
            get { return _Mois; }
        }
        /// <summary>
        /// Années d'éxécution
        /// </summary>
        public int[] Annee
        {
            get { return _Annee; }
        }

        public virtual bool NeedUserParams
        {
            get
            {
                return true;
            }
        }

        public void SendEmail(ProgressTraitment Traitment, System.Net.Mail.MailMessage Msg)
        {
            // Goes through RepEMail.SendEmail with the daemon taken from Environment, so it cannot
            // work before Environment has been assigned.
            RepEMail.SendEmail(Environment.Daemon, Traitment, Msg, 0, 20 * 60);
        }

        /// <summary>
        /// Arguments renvoyés lorsque la tache est exécutée
        /// </summary>
        public class CronTacheRunOutArgs
        {
            /// <summary>
            /// Filled by the task's Run override. The public Run attaches these to the report
            /// message and then calls CloseStreams in its outer finally block.
            /// </summary>
            public readonly List<IMessage.MetierMsgAttachement> Attachments = new List<IMessage.MetierMsgAttachement>();
            public void CloseStreams()
            {
                // Attachments without a data source are skipped; every other data source is
                // closed.
                foreach (IMessage.MetierMsgAttachement aj in Attachments)
                {
                    if (aj.AttachmentDataSource != null)
                        aj.AttachmentDataSource.Close();
                }
            }
            /// <summary>
            /// Returned by the public Run. On failure it holds the exception's ToString output,
            /// stack trace included.
            /// </summary>
            public string Message = "";
            /// <summary>
            /// Together with SendOnlyWhenError, decides whether the report message is sent.
            /// </summary>
            public bool IsError = false;
        }

        private class SendMailParams
        {
            public System.Threading.EventWaitHandle waiter = null;
            public Exception e = null;
        }

        /// <summary>
        /// Gestion de l'événement de progression de l'upload d'un fichier
        /// </summary>
        /// <param name="Tache">Tâche</param>
        /// <param name="Args">Argument relatif à l'événement</param>
        public delegate void UploadProgressEventHandler(CronTache Tache, UploadProgressEventArgs Args);
        /// <summary>
        /// Argument relatif à l'événement UploadProgress de la tâche
        /// </summary>
        public class UploadProgressEventArgs
        {
            public UploadProgressEventArgs(string RemoteFile, int Progress)
            {
                this.PercentProgress = Progress;
                this.RemoteFileName = RemoteFile;
            }
            /// <summary>
            /// Pourcentage de progression du transfert
            /// </summary>
            public int PercentProgress;
            /// <summary>
            /// Fichier chargé
            /// </summary>
            public string RemoteFileName = "";
        }
        /// <summary>
        /// Evénement associé à UploadProgress
        /// </summary>
        public event UploadProgressEventHandler UploadProgress;
        /// <summary>
        /// ResultsFiles and ResultsFinalNames are parallel arrays: entry i is a local path plus the
        /// name it must carry at the destination, and an empty path marks an entry to skip. With
        /// Compression the arrays are rewritten in place to point at the zip files, so the caller
        /// sees the new paths afterwards. Any failure is rethrown wrapped in an exception naming
        /// the protocol, and the DeleteFiles cleanup runs either way.
        /// </summary>
        public void SendFiles(ProgressTraitment SendTraitment, IDbConnection SqlConnection, VNWURL UploadURL, string EmailAddress, string NoDestinataire, string Destinataires, string Subject, string Body, string[] ResultsFiles, string[] ResultsFinalNames, bool DeleteFiles, bool Compression)
        {
            try
            {
                //dossiers en erreur ou inexistants doivent avoir "" comme chemins
                if (ResultsFiles.Length != ResultsFinalNames.Length)
                    throw new UEG_Exception(16777344);
                //Compression
                if (Compression)
                {
                    // Each non-empty file is renamed to its final name in its own folder and
                    // zipped beside it, and the renamed original is then removed.
                    for (int ct = 0; ct < ResultsFiles.Length; ct++)
                    {
                        if (ResultsFiles[ct] != "")
                        {
                            FileInfo fi = new FileInfo(ResultsFiles[ct]);
                            //renommage avec le bon nom de fichier
                            string fichierRenomme = fi.DirectoryName + @"\" + ResultsFinalNames[ct];
                            // File.Move fails when the destination exists, so any earlier file
                            // with that name is removed first. Errors from this delete are
                            // ignored.
                            try { File.Delete(fichierRenomme); }
                            catch { }
                            File.Move(ResultsFiles[ct], fichierRenomme);
                            //compression
                            FileInfo fiRenomme = new FileInfo(fichierRenomme);
                            // The zip name is the text before the first dot plus ".zip":
                            // "rapport.final.pdf" gives "rapport.zip", and "donnees", which has no
                            // dot, gives "donnees.zip".
                            int pointCourant = fiRenomme.Name.IndexOf('.');
                            string RFN_Place = "";
                            if (pointCourant >= 0)
                                RFN_Place = fiRenomme.Name.Substring(0, fiRenomme.Name.IndexOf('.')) + ".zip";
                            else
                                RFN_Place = fiRenomme.Name + ".zip";
                            string tmpfichier = fi.DirectoryName + @"\" + RFN_Place;
                            // Create truncates an existing file, so any older file at this path
                            // is replaced.
                            using (FileStream fs = new FileStream(tmpfichier, FileMode.Create))
                            {
                                // The archive holds one entry, the renamed file, stored under its
                                // final name.
                                using (ZipSecurizedArchive data = new ZipSecurizedArchive(fs))
                                {
                                    data.Password = null;
                                    data.AddFile(fichierRenomme, ResultsFinalNames[ct]);
                                    data.Close();
                                }
                                fs.Close();
                            }
                            // After this delete, only the zip remains in the folder.
                            try { File.Delete(fichierRenomme); }
                            catch { }
                            // From here on, the upload branches and the DeleteFiles cleanup work
                            // on the zip path and the zip name.
                            ResultsFiles[ct] = tmpfichier;
                            ResultsFinalNames[ct] = RFN_Place;
                        }
                    }
                }
                // The four FTP variants share one branch. A protocol matching none of the cases
                // leaves the switch without sending anything and without raising an error.
                switch (UploadURL.Protocol.ToLower())
                {
                    case VNWURL.SCHEMA_PFTP:
                    case VNWURL.SCHEMA_FTPS:
                    case VNWURL.SCHEMA_PFTPS:
                    case VNWURL.SCHEMA_FTP:
                        {
                            // The client uses the daemon's proxy setting and must be logged in
                            // before any delete or upload.
                            FtpClient ftp = new FtpClient(Environment.Daemon.Config.Proxy);
                            ftp.URL = UploadURL;
                            ftp.Login(SendTraitment);
                            // upload 
#pragma warning disable
                            if(UploadProgress!=null)
                            {
                                // Each FTP progress value is divided by the number of result
                                // entries, empty ones included. With three entries and a file at
                                // 90 percent, listeners receive 30. The length test keeps the
                                // division away from zero.
                                ftp.UploadProgress += delegate(FtpClient Client, FtpClient.UploadProgressEventArgs Args)
                                {
                                    if(ResultsFiles.Length>0)
                                        UploadProgress(this, new CronTache.UploadProgressEventArgs(Args.RemoteFileName,Args.PercentProgress / ResultsFiles.Length));
                                };
                            }
#pragma warning restore
                            // CancelCheck is called after login, after each successful remote
                            // delete and after each upload.
                            SendTraitment.CancelCheck();
                            try
                            {
                                for (int ct = 0; ct < ResultsFiles.Length; ct++)
                                {
                                    if (ResultsFiles[ct] != "")
                                    {
                                        try
                                        {
                                            // The remote file is deleted before each upload. Any
                                            // error, such as the file not existing, is swallowed
                                            // so that the upload still runs.
                                            ftp.DeleteRemoteFile(SendTraitment, ResultsFinalNames[ct]);
                                            SendTraitment.CancelCheck();
                                        }
                                        catch
                                        {
                                        }
                                        ftp.Upload(SendTraitment, ResultsFiles[ct], ResultsFinalNames[ct]);
                                        SendTraitment.CancelCheck();
                                    }
                                }
                            }
                            finally
                            {
                                // The connection is closed even when an upload throws, before the
                                // error reaches the outer catch.
                                ftp.Close();
                            }
                            break;
                        }
                    case VNWURL.SCHEMA_FILE:
                        {
                            // The target folder is normalised to the platform separator and given
                            // a trailing one when missing, so on Windows "D:/sorties" becomes
                            // "D:\sorties\". An empty path is left empty, which makes the final
                            // names relative to the current directory.
                            string aj = UploadURL.Path.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
                            if (aj.Length > 0 && aj[aj.Length - 1] != Path.AltDirectorySeparatorChar && aj[aj.Length - 1] != Path.DirectorySeparatorChar)
                                aj += Path.DirectorySeparatorChar;
                            for (int ct = 0; ct < ResultsFiles.Length; ct++)
                            {
                                if (ResultsFiles[ct] != "")
                                {
                                    // File.Delete does not throw when the file is absent, and
                                    // clearing the destination lets File.Move succeed. The files
                                    // are moved rather than copied, so the DeleteFiles cleanup
                                    // later finds nothing at the old paths.
                                    File.Delete(aj + ResultsFinalNames[ct]);
                                    File.Move(ResultsFiles[ct], aj + ResultsFinalNames[ct]);
                                }
                            }
                            break;
                        }
                    case VNWURL.SCHEMA_IMSG:
                        {
                            // The attachment array keeps the length of ResultsFiles, and slots for
                            // empty entries stay null.
                            MetierMsgAttachement[] attachs = new MetierMsgAttachement[ResultsFiles.Length];
                            for (int ct = 0; ct < ResultsFiles.Length; ct++)
                            {
                                if (ResultsFiles[ct] != "")
                                {
                                    attachs[ct] = MetierMsgAttachement.CreateFromFile(ResultsFiles[ct], ResultsFinalNames[ct], false);
                                }
                            }
                            // Addressed to the single NoDestinataire entry plus the Destinataires
                            // string, carrying the attachment array built above.
                            Environment.Daemon.SendIMessage(SendTraitment, Environment, SqlConnection, LoadPack.Translate("Robot de tâche automatisées"), new string[] { NoDestinataire }, Destinataires, Subject, Body, LoadPack.Translate("Rapports de tâches"), attachs);
                            break;
                        }
                    case VNWURL.SCHEMA_EMAIL:
                        {
                            // EmailAddress is split on ';' and each part is trimmed. An empty
                            // part, such as the one a trailing ';' produces, makes MailAddress
                            // throw, and the outer catch wraps that error.
                            List<MailAddress> mailrcpts = new List<MailAddress>();
                            string[] Emails = EmailAddress.Split(';');
                            for (int ctr = 0; ctr < Emails.Length; ctr++)
                            {
                                string ctemai = Emails[ctr];
                                mailrcpts.Add(new MailAddress(ctemai.Trim()));
                            }
                            // création de l'objet mail
                            MailMessage NMMessage = new MailMessage(new MailAddress(mailrcpts[0].Address, LoadPack.Translate("Robot de tâches automatisées")), mailrcpts[0]);
                            // The first parsed address serves as both sender and To recipient, and
                            // every other address goes to CC. The != test compares references, so
                            // only that first object is skipped; a repeated address string later
                            // in the list is still copied.
                            foreach (MailAddress CurrMMAddr in mailrcpts)
                            {
                                if (CurrMMAddr != mailrcpts[0])
                                    NMMessage.CC.Add(CurrMMAddr);
                            }
                            // Body and subject are encoded as UTF-8, and the body is sent as HTML.
                            NMMessage.BodyEncoding = global::System.Text.Encoding.UTF8;
                            NMMessage.IsBodyHtml = true;
                            NMMessage.SubjectEncoding = global::System.Text.Encoding.UTF8;
                            NMMessage.Subject = Subject;
                            NMMessage.Body = Body;
                            // The streams stay open until SendEmail returns, because the
                            // attachments read from them; the finally block below closes them.
                            FileStream[] Filenames = new FileStream[ResultsFiles.Length];
                            try
                            {
                                for (int ct = 0; ct < ResultsFiles.Length; ct++)
                                {
                                    if (ResultsFiles[ct] != "")
                                    {
                                        Filenames[ct] = System.IO.File.Open(ResultsFiles[ct], System.IO.FileMode.Open);
                                        String FichierM = "application/octet-stream";
                                        // Final names ending in ".pdf", in any letter case and
                                        // ignoring surrounding spaces, get the PDF type.
                                        // Everything else is sent as application/octet-stream.
                                        if (ResultsFinalNames[ct].Trim().ToLower().EndsWith(".pdf"))
                                            FichierM = "application/pdf";
                                        NMMessage.Attachments.Add(new System.Net.Mail.Attachment(Filenames[ct], ResultsFinalNames[ct], FichierM));
                                    }
                                }
                                SendEmail(SendTraitment, NMMessage);
                            }
                            finally
                            {
                                // Entries whose open failed or was never reached are null and are
                                // skipped.
                                for (int ct = 0; ct < ResultsFiles.Length; ct++)
                                {
                                    if (ResultsFiles[ct] != "")
                                    {
                                        if (Filenames[ct] != null)
                                        {
                                            Filenames[ct].Close();
                                            Filenames[ct].Dispose();
                                        }
                                    }
                                }
                            }
                            break;
                        }
                }
            }
            catch (Exception E)
            {
                // The inner exception keeps the original error; the message only adds the
                // lower-cased protocol.
                throw new Exception(LoadPack.StringFormat("Erreur lors de la sauvegarde du résultat sur le support choisi ({0})", UploadURL.Protocol.ToLower()), E);
            }
            finally
            {
                // Runs on success and failure alike. After compression it removes the zip files,
                // and in the file branch the moved sources no longer exist, which the File.Exists
                // test covers.
                if (DeleteFiles)
                {
                    for (int ct = 0; ct < ResultsFiles.Length; ct++)
                    {
                        if (ResultsFiles[ct] != "")
                        {
                            if (File.Exists(ResultsFiles[ct]))
                                File.Delete(ResultsFiles[ct]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the column list with every column aliased as prefix_column, so alias "c" yields
        /// "c.no_crontab AS c_no_crontab". LoadCronFromDataReader reads these aliased names, so
        /// both must use the same alias. lastexecution goes through UPPER before
        /// StringSQL.FromSQLUDateTime parses it.
        /// </summary>
        public static string GetSQLFields(string alias_crontab)
        {
            return string.Format("{0}.no_crontab AS {0}_no_crontab, {0}.no_profil AS {0}_no_profil, {0}.libelle AS {0}_libelle, {0}.operation AS {0}_operation, {0}.args AS {0}_args, {0}.options AS {0}_options, UPPER({0}.lastexecution) AS {0}_lastexecution, {0}.minutes AS {0}_minutes, {0}.heures AS {0}_heures, {0}.jom AS {0}_jom, {0}.mois AS {0}_mois, {0}.annee AS {0}_annee, {0}.jos AS {0}_jos, {0}.no_rep_replicateur AS {0}_no_rep_replicateur", alias_crontab);
        }

        /// <summary>
        /// Builds an IN list from Nos via StringSQL.GenerationINCote and collects the rows through
        /// loadCronTache_DatasTraitment, which receives the result list through ContextReturnData.
        /// </summary>
        public static CronTache[] LoadFromNo(ProgressTraitment LoadTraitment, IDbConnection SqlConnection, params string[] Nos)
        {
            List<CronTache> Restask = new List<CronTache>();
#pragma warning disable
            SQLDirectReader NewRead = new SQLDirectReader(SqlConnection, "SELECT " + GetSQLFields("c") + " FROM crontab AS c WHERE c.no_crontab IN (" + StringSQL.GenerationINCote(Nos) + ")");
            NewRead.ContextReturnData = Restask;
#pragma warning restore
            NewRead.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(loadCronTache_DatasTraitment);
            NewRead.Execute(LoadTraitment);
            return Restask.ToArray();
        }
        /// <summary>
        /// Rows that fail to load are silently dropped, for example when their operation names no
        /// known plugin, so the returned array can be shorter than Nos.
        /// </summary>
        private static void loadCronTache_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            List<CronTache> Restask = (List<CronTache>)Reader.ContextReturnData;
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                try
                {
                    Restask.Add(LoadCronFromDataReader(SqlDataResult.DataReader, "c"));
                }
                catch { }
            }
        }

        /// <summary>
        /// The operation column is read first because CreateFromOperation decides which subclass is
        /// instantiated; every other value is then set on that instance. Column types must match
        /// the Get calls: options as Int32, no_crontab converted from any type, and the rest as
        /// strings.
        /// </summary>
        public static CronTache LoadCronFromDataReader(IDataReader DataReader, string alias_crontab)
        {
            string Operation = DataReader.GetString(DataReader.GetOrdinal(alias_crontab + "_operation"));
            CronTache nt = CronTache.CreateFromOperation(Operation);
            nt.NoTache = Convert.ToString(DataReader.GetValue(DataReader.GetOrdinal(alias_crontab + "_no_crontab")));
            nt.NoReplicateur = DataReader.GetString(DataReader.GetOrdinal(alias_crontab + "_no_rep_replicateur"));
            nt.NoProfil = DataReader.GetString(DataReader.GetOrdinal(alias_crontab + "_no_profil"));
            nt.Libelle = DataReader.GetString(DataReader.GetOrdinal(alias_crontab + "_libelle"));
            nt.Config = DataReader.GetString(DataReader.GetOrdinal(alias_crontab + "_args"));
            nt.Flags = (CronTabOptions)DataReader.GetInt32(DataReader.GetOrdinal(alias_crontab + "_options"));
            nt.LastExecution = StringSQL.FromSQLUDateTime(DataReader.GetString(DataReader.GetOrdinal(alias_crontab + "_lastexecution")));
            // The argument order here is minutes, hours, day of month, weekday, month, year,
            // matching the six-part overload. SetDateString computes NextExecution from the
            // current time, and that value is overwritten below.
            nt.SetDateString(
                DataReader.GetString(DataReader.GetOrdinal(alias_crontab + "_minutes")),
                DataReader.GetString(DataReader.GetOrdinal(alias_crontab + "_heures")),
                DataReader.GetString(DataReader.GetOrdinal(alias_crontab + "_jom")),
                DataReader.GetString(DataReader.GetOrdinal(alias_crontab + "_jos")),
                DataReader.GetString(DataReader.GetOrdinal(alias_crontab + "_mois")),
                DataReader.GetString(DataReader.GetOrdinal(alias_crontab + "_annee"))
            );
            // A last execution older than the previous calendar year is moved to one year before
            // now. With Y as the current year, a value from Y-2 or earlier is replaced, which
            // bounds how far GetNextExecution searches forward.
            if (nt.LastExecution.Year < DateTime.Now.Year - 1)
                nt.LastExecution = DateTime.Now.AddYears(-1);
            // Computed from the last execution rather than from now, so a missed run yields a
            // NextExecution in the past, which InLate can then report.
            nt.NextExecution = nt.GetNextExecution(nt.LastExecution);
            return nt;
        }

        /// <summary>
        /// Création des tâches CRON par défaut
        /// </summary>
        /// <param name="No_Profil">No du profil associé</param>
        /// <param name="IsMaster">On est sur le Master</param>
        public static Instructions CreateCronTaskForNewRep(string No_Profil, bool IsMaster)
        {
            // Builds insert instructions for three default system tasks, plus a fourth on the
            // master. Each new task has an empty NoTache, so InstructionSave returns an
            // InstructionInsert for it.
            Instructions Retour = new Instructions();
            CronTache ct;
            // la tache de purge des fichiers temporaires de Re:Sult
            ct = new CronTache();
            ct.PluginEntryName = "RepDaemon|RepDaemon.TachesCron.PurgeTempFiles";
            // Flags starts from SendToProfil, SendOnlyWhenError and OSDInform, so |= adds
            // SystemTask to those defaults rather than replacing them.
            ct.Flags |= CronTabOptions.SystemTask;
            // Minute 0 and hour 0 on every day: runs at midnight.
            ct.SetDateString("0", "0", "*", "*", "*", "*");
            ct.NoProfil = No_Profil;
            ct.Libelle = LoadPack.Translate("Purge du répertoire temporaire");
            Retour.Add(ct.InstructionSave());
            // tache de recherche de mise à jour
            if (IsMaster)
            {
                ct = new CronTache();
                ct.PluginEntryName = "RepDaemon|RepDaemon.TachesCron.SearchUpdate";
                ct.Flags |= CronTabOptions.SendToProfil | CronTabOptions.SystemTask | CronTabOptions.SendOnlyWhenError;
                // Weekday 1 is Monday (0 is Sunday), so this runs on Mondays at 06:00.
                ct.SetDateString("0", "6", "*", "1", "*", "*");
                ct.NoProfil = No_Profil;
                ct.Libelle = LoadPack.Translate("Recherche de mises à jour");
                Retour.Add(ct.InstructionSave());
            }
            //tache de remise en exploitation des opérations pour enregistrements râtés
            ct = new CronTache();
            ct.PluginEntryName = "RepDaemon|RepDaemon.TachesCron.RepostOperations";
            ct.Flags |= CronTabOptions.SystemTask | CronTabOptions.SendOnlyWhenError;
            // Every day at 22:00.
            ct.SetDateString("0", "22", "*", "*", "*", "*");
            ct.NoProfil = No_Profil;
            ct.Libelle = LoadPack.Translate("Remise en exploitation des opérations râtées");
            Retour.Add(ct.InstructionSave());
            //TACHE DE MAINTENANCE DES TABLES ANNEXE DE L'APPLICATION------------------------------------------------------------------------------
            ct = new CronTache();
            ct.PluginEntryName = "RepDaemon|RepDaemon.TachesCron.BDDMaintenance";
            ct.Flags |= CronTabOptions.SystemTask | CronTabOptions.SendOnlyWhenError;
            // Mondays at 07:00.
            ct.SetDateString("0", "7", "*", "1", "*", "*");
            ct.NoProfil = No_Profil;
            ct.Libelle = LoadPack.Translate("Maintenance hebdomadaire de la base");
            Retour.Add(ct.InstructionSave());
            return Retour;
        }

        /// <summary>
        /// Vérifie qu'on peut exécuter l'opération
        /// </summary>
        /// <param name="table">tableau de bits</param>
        /// <param name="value">valeur à tester</param>
        /// <returns>true s'il est positionné, false sinon</returns>
        private bool bit_is_set(int[] table, int value)
        {
            // A null or empty list is a wildcard and accepts any value.
            if (table == null || table.Length == 0)
                return true;

            foreach (int i in table)
            {
                if (i == value)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Récupère la prochaine date d'exécution de la tache
        /// </summary>
        /// <returns>Prochaine date d'exécution, ou le 01/01/2000 si aucune exécution n'est possible.</returns>
        public DateTime GetNextExecution(DateTime LastExecution)
        {
            // The search starts at the first whole minute after LastExecution, so any real result
            // is later than it. Minutes and then hours are fitted, each taking the first list
            // entry not below the current value, which assumes ascending lists; the year and day
            // loop follows. With minutes "0,30" and hours "8,18", after 08:45 the start is 08:46.
            // No minute fits, so it becomes 09:00, and since 18 is the next hour the result is
            // 18:00.
            DateTime tr = new DateTime(LastExecution.Year, LastExecution.Month, LastExecution.Day, LastExecution.Hour, LastExecution.Minute, 0).AddMinutes(1);
            // verifions les minutes:
            int FirstMinute = 0;
            // With a wildcard list, the first minute or hour is 0, so any wrap to a new hour or
            // day lands on minute 0 or hour 0.
            int FirstHour = 0;

            bool festor;
            if (_Minutes != null && _Minutes.Length > 0)
            {
                festor = false;
                FirstMinute = _Minutes[0];
                for (int i = 0; i < _Minutes.Length; i++)
                {
                    if (tr.Minute <= _Minutes[i])
                    {
                        festor = true;
                        tr = new DateTime(tr.Year, tr.Month, tr.Day, tr.Hour, _Minutes[i], 0);
                        break;
                    }
                }
                // No listed minute at or after the current one: move to the first listed minute of
                // the next hour.
                if (!festor)
                    tr = new DateTime(tr.Year, tr.Month, tr.Day, tr.Hour, FirstMinute, 0).AddHours(1);

            }
            if (_Heures != null && _Heures.Length > 0)
            {
                festor = false;
                FirstHour = _Heures[0];
                for (int i = 0; i < _Heures.Length; i++)
                {
                    // A later listed hour restarts at that hour with the first minute. An equal
                    // hour keeps the minute already chosen.
                    if (tr.Hour < _Heures[i])
                    {
                        festor = true;
                        tr = new DateTime(tr.Year, tr.Month, tr.Day, _Heures[i], FirstMinute, 0);
                        break;
                    }
                    else if (tr.Hour == _Heures[i])
                    {
                        festor = true;
                        break;
                    }
                }
                // No listed hour at or after the current one: move to the first hour and minute of
                // the next day.
                if (!festor)
                    tr = new DateTime(tr.Year, tr.Month, tr.Day, FirstHour, FirstMinute, 0).AddDays(1);
            }
            bool ann;
            do
            {
                festor = false;
                // festor is set only when the search jumps to a later listed year. That repeats
                // the loop, so the day search runs again from January 1 of that year.
                if (_Annee != null && _Annee.Length > 0)
                {
                    ann = false;
                    for (int i = 0; i < _Annee.Length; i++)
                    {
                        if (tr.Year < _Annee[i])
                        {
                            festor = true;
                            ann = true;
                            tr = new DateTime(_Annee[i], 1, 1, FirstHour, FirstMinute, 0);
                            break;
                        }
                        else if (tr.Year == _Annee[i])
                        {
                            ann = true;
                            break;
                        }
                    }
                    // The sentinel is returned when no listed year is at or after the current one,
                    // or when the year is more than 20 years ahead. Callers recognise the sentinel
                    // by its Year not exceeding 2000.
                    if (!ann || tr.Year > (DateTime.Now.Year + 20))
                        return new DateTime(2000, 1, 1);
                }
                if ((_JdS != null && _JdS.Length > 0) || (_Jours != null && _Jours.Length > 0) || (_Mois != null && _Mois.Length > 0))
                {
                    int compt = 0;
                    // Whole days are stepped, at the first hour and minute, until NeedExecute
                    // accepts every field, so the minute and hour lists are checked again as well.
                    // After 1462 steps, about four years, the sentinel is returned, as happens
                    // when only day 30 of month 2 is allowed.
                    while (!NeedExecute(tr))
                    {
                        if (compt++ > ((4 * 365) + 1))
                            return new DateTime(2000, 1, 1);
                        tr = new DateTime(tr.Year, tr.Month, tr.Day, FirstHour, FirstMinute, 0).AddDays(1);
                    }
                }
            }
            while (festor);

            return tr;
        }

        /// <summary>
        /// Vérifie la date
        /// </summary>
        /// <param name="Now">Date</param>
        /// <returns>True si l'exécution est possible maintenant</returns>
        public bool NeedExecute(DateTime Now)
        {
            try
            {
                _NoModifOnRun.WaitOne();
                // A moment matches only when all six fields match, and day of month and weekday
                // are both required when both are set. DayOfWeek casts to 0 for Sunday through 6
                // for Saturday, matching the stored weekday values; seconds are ignored.
                if (bit_is_set(_Minutes, Now.Minute)
                    && bit_is_set(_Heures, Now.Hour)
                    && bit_is_set(_Mois, Now.Month)
                    && bit_is_set(_Annee, Now.Year)
                    && bit_is_set(_JdS, (int)Now.DayOfWeek)
                    && bit_is_set(_Jours, Now.Day)
                )
                    return true;
            }
            finally
            {
                _NoModifOnRun.ReleaseMutex();
            }
            return false;
        }
        /// <summary>
        /// Tells if the task must be executed between the two selected dates
        /// </summary>
        /// <param name="Start">Start date</param>
        /// <param name="End">End date</param>
        /// <returns>True if the task must be runned at least once between the two dates, false else.</returns>
        public bool NeedExecute(DateTime Start, DateTime End)
        {
            // GetNextExecution begins one minute after Start, so a run exactly at Start is not
            // counted; the interval runs from just after Start up to and including End. With
            // minutes "15", Start 10:00 and End 10:30 give 10:15 and true. The sentinel fails ne >
            // Start for any later Start.
            DateTime ne = GetNextExecution(Start);
            if (ne > Start && ne <= End)
                return true;
            return false;
        }
        private int[] MakeConsistent(string Str, int min, int max)
        {
            if (Str == "*")
                return null;
            string[] an = Str.Split(',');
            int[] Resu = new int[an.Length];
            for (int ct = 0; ct < an.Length; ct++)
            {
                Resu[ct] = Convert.ToInt32(an[ct]);
                if (min > -1 && max > -1)
                {
                    if (Resu[ct] < min || Resu[ct] > max)
                        Resu[ct] = min;
                }
            }
            return Resu;
        }

        /// <summary>
        /// Expects six space-separated parts in the order minutes, hours, day of month, month,
        /// year, weekday, which is the order GetDateString produces. Fewer parts raise
        /// IndexOutOfRangeException, and extra parts are ignored. A double space yields an empty
        /// part, which MakeConsistent rejects.
        /// </summary>
        public void SetDateString(string DateString)
        {
            try
            {
                _NoModifOnRun.WaitOne();
                string[] ddslist = DateString.Split(' ');
                _Minutes = MakeConsistent(ddslist[0], 0, 59);
                _Heures = MakeConsistent(ddslist[1], 0, 23);
                _Jours = MakeConsistent(ddslist[2], 1, 31);
                _Mois = MakeConsistent(ddslist[3], 1, 12);
                _Annee = MakeConsistent(ddslist[4], -1, -1);
                _JdS = MakeConsistent(ddslist[5], 0, 6);
                // NextExecution is recomputed from the current time while the mutex is still held.
                // This works because the owning thread may re-enter the mutex inside NeedExecute.
                NextExecution = GetNextExecution(DateTime.Now);
            }
            finally
            {
                _NoModifOnRun.ReleaseMutex();
            }
        }

        /// <summary>
        /// Same as the one-string overload, except that the weekday part comes before the month and
        /// year parts.
        /// </summary>
        public void SetDateString(string MinutePart, string HeurePart, string JourDuMoisPart, string JourSemainePart, string MoisPart, string AnneePart)
        {
            try
            {
                _NoModifOnRun.WaitOne();
                _Minutes = MakeConsistent(MinutePart, 0, 59);
                _Heures = MakeConsistent(HeurePart, 0, 23);
                _Jours = MakeConsistent(JourDuMoisPart, 1, 31);
                _Mois = MakeConsistent(MoisPart, 1, 12);
                _Annee = MakeConsistent(AnneePart, -1, -1);
                _JdS = MakeConsistent(JourSemainePart, 0, 6);
                NextExecution = GetNextExecution(DateTime.Now);
            }
            finally
            {
                _NoModifOnRun.ReleaseMutex();
            }
        }

        /// <summary>
        /// Inverse of MakeConsistent: null or empty gives "*", and otherwise the values are joined
        /// by commas, so {0, 30} gives "0,30".
        /// </summary>
        private string PutBloc(int[] bits)
        {
            if (bits == null || bits.Length == 0)
                return "*";
            string Sortie = "";
            foreach (int ct in bits)
            {
                Sortie += "," + ct;
            }
            return Sortie.Substring(1);
        }

        /// <summary>
        /// The output order is minutes, hours, day of month, month, year, weekday, which
        /// SetDateString(string) reads back.
        /// </summary>
        public string GetDateString()
        {
            try
            {
                _NoModifOnRun.WaitOne();
                return PutBloc(_Minutes) + " " + PutBloc(_Heures) + " " + PutBloc(_Jours) + " " + PutBloc(_Mois) + " " + PutBloc(_Annee) + " " + PutBloc(_JdS);
            }
            finally
            {
                _NoModifOnRun.ReleaseMutex();
            }
        }

        /// <summary>
        /// Progress is clamped to the range 0 to 100. OSDInformAll pushes it without a profile,
        /// otherwise OSDInform pushes it for NoProfil, and with neither flag nothing is pushed.
        /// </summary>
        private void SetProgression(ProgressTraitment CronTraitment, int progression)
        {
            if (progression > 100)
                progression = 100;
            if (progression < 0)
                progression = 0;
            if ((Flags & CronTabOptions.OSDInformAll) > 0)
                Environment.Daemon.PushProgression(CronTraitment, FormatString.Style(Libelle), progression);
            else if ((Flags & CronTabOptions.OSDInform) > 0)
                Environment.Daemon.PushProgression(CronTraitment, FormatString.Style(Libelle), NoProfil, progression);
        }

        /// <summary>
        /// Crée une tâche à partir de son nom d'opération
        /// </summary>
        public static CronTache CreateFromOperation(string PluginEntryName)
        {
            // Activator.CreateInstance needs a public parameterless constructor on the plugin's
            // entry type. A type that is not a CronTache makes the as-cast yield null, which
            // raises the second ArgumentException.
            PluginCronTache find = PlugIns.PluginManager.DefaultManager.SearchCronTaskByEntryName(PluginEntryName);
            if (find == null)
                throw new ArgumentException(LoadPack.StringFormat("Le plugin «{0}» pour la tâche CRON souhaitée est introuvable !", PluginEntryName));
            CronTache nt = Activator.CreateInstance(find.CallEntry) as CronTache;
            if(nt==null)
                throw new ArgumentException(LoadPack.StringFormat("Le plugin de la tâche cron «{0}» n'est pas correct ou n'a pas été trouvé !", find.Name));
            // Sets the field rather than the property, so _PluginInfos stays null and is looked up
            // lazily on first use.
            nt._PluginEntryName = PluginEntryName;
            return nt;
        }

        /// <summary>
        /// Charge les filtres
        /// </summary>
        public string LoadFilters(ProgressTraitment Traitment, IDbConnection SqlConnection)
        {
            // An empty NoProfil skips the query and yields "". A null result stored by the handler
            // also ends as "".
            if (NoProfil != "")
            {
                // Quotes in NoProfil are doubled before the value is placed in the SQL literal.
                SQLDirectReader NewRead = new SQLDirectReader(SqlConnection, TypeQuery.Query, "SELECT datafilters FROM profil WHERE no_profil = '" + NoProfil.Replace("'", "''") + "'");
                NewRead.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(filtersLoad_DatasTraitment);
                NewRead.Execute(Traitment);
                if (NewRead.ContextReturnData != null)
                    return Convert.ToString(NewRead.ContextReturnData);
                return "";
            }
            return "";
        }

        void filtersLoad_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            // The handler stores the scalar result on the reader, where LoadFilters reads it after
            // Execute returns.
            Reader.ContextReturnData = SqlDataResult.ScalarResult;
        }
        /// <summary>
        /// Lance la routine
        /// </summary>
        public string Run(ProgressTraitment CronTraitment, RepEnvironment Environment, IDbConnection SqlConnection,string ServiceName)
        {
            // The overall order is: run the task, store the last and next execution, send the
            // report, then recompute NextExecution and close the attachment streams in the outer
            // finally. The returned string is the task's Message, empty when the task reported
            // nothing.
            this.Environment = Environment;
            CronTacheRunOutArgs ForOutArgs = new CronTacheRunOutArgs();
            DateTime InTime = DateTime.Now;
            try
            {
                
                CronTraitment.Stats.ClearSteps();
                // The handler is attached only for the duration of the task and forwards the
                // traitment's general progress to SetProgression.
                CronTraitment.Stats.ChangeGeneralProgression += new ProgressStats.ChangeGeneralProgressionEventHandler(Stats_ChangeGeneralProgression);
                try
                {
                    SetProgression(CronTraitment, 0);
                    // Licence and rights checks come first. CanExecute can itself throw when the
                    // plugin is not found, and either way the exception becomes the run's error
                    // message.
                    if (!CanExecute())
                        throw new UEG_Exception(33554581);
                    // With DoNotIfInLate set and the task more than one hour off its planned time,
                    // the task is skipped, and the skip is reported as an error.
                    if ((Flags & CronTabOptions.DoNotIfInLate) == 0 || !InLate)
                        Run(CronTraitment, SqlConnection, ForOutArgs);
                    else
                        throw new Exception(LoadPack.Translate("Exécution de la tâche annulée car elle a plus d'une heure de retard sur l'horaire prévu"));

                }
                catch (Exception ex)
                {
                    // Any failure of the task becomes an error result instead of propagating, so
                    // saving and reporting still happen.
                    ForOutArgs.IsError = true;
                    ForOutArgs.Message = ex.ToString();
                }
                finally
                {
                    SetProgression(CronTraitment, 100);
                    // Removing a new delegate instance works because delegates with the same
                    // target and method compare equal.
                    CronTraitment.Stats.ChangeGeneralProgression -= new ProgressStats.ChangeGeneralProgressionEventHandler(Stats_ChangeGeneralProgression);
                }
                DateTime OutTime = DateTime.Now;
                // When NoTache is empty, the database update is skipped.
                if (NoTache != "")
                {
                    try
                    {
                        // LastExecution is set to the end time of the run, not to InTime.
                        LastExecution=DateTime.Now;
                        DateTime NE = GetNextExecution(LastExecution);
                        Operation ope = new Operation();
                        Instruction inst=null;
                        // A real next run stores the new dates. A sentinel with
                        // DeleteAfterExecution removes the crontab row, and a sentinel without
                        // that flag still stores the dates, the sentinel included.
                        if(NE.Year>2000)
                        {
                            inst = new InstructionUpdate("crontab", new Field[]{ 
                                    new Field("lastexecution",StringSQL.FormatSQLUDateTime(LastExecution)),
                                    new Field("nextexecution",StringSQL.FormatSQLUDateTime(NE))
                                }, NoTache);
                            inst.Erreur = false;
                            inst.DNRAM = true;
                        }
                        else if((this.Flags & CronTabOptions.DeleteAfterExecution) != 0)
                        {
                            inst = new InstructionDelete("crontab", NoTache);
                            inst.Erreur = false;
                        }
                        else
                        {
                            inst = new InstructionUpdate("crontab", new Field[]{ 
                                    new Field("lastexecution",StringSQL.FormatSQLUDateTime(LastExecution)),
                                    new Field("nextexecution",StringSQL.FormatSQLUDateTime(NE))
                                }, NoTache);
                            inst.Erreur = false;
                            inst.DNRAM = true;
                        }
                        ope.Instructions.Add(inst);
                        ope.TraitementOperation(CronTraitment, Environment, SqlConnection);
                    }
                    catch (Exception ex)
                    {
                        ForOutArgs.IsError = true;
                        ForOutArgs.Message = LoadPack.Translate("Erreur à la sauvegarde de la prochaine éxécution de la tâche !") + "\n\n" + ex.ToString();
                        // A failure while saving is both logged on the daemon and written into the
                        // result, which makes the report count as an error.
                        Environment.Daemon.AddLogError(new Exception(LoadPack.Translate("Erreur à la sauvegarde de la prochaine éxécution de la tâche !"), ex));
                    }
                }
                if ((Flags & CronTabOptions.SendToProfil) > 0)
                {
                    // The report goes out when SendToProfil is set and either every run is
                    // reported or this run failed.
                    if ((Flags & CronTabOptions.SendOnlyWhenError) == 0 || ForOutArgs.IsError)
                    {
                        StringBuilder sb = new StringBuilder();
                        // corps du message
                        sb.AppendLine("<p class=\"salutations\">");
                        sb.AppendLine(LoadPack.Translate("Bonjour,"));
                        sb.AppendLine("</p>");

                        sb.AppendLine("<p>");
                        sb.AppendLine(LoadPack.Translate("Vous recevez ce message pour vous prévenir que conformément à votre demande,"));
                        sb.AppendLine(LoadPack.StringFormat("la tâche «{0}» a été exécutée sur {1}. ", Libelle, ServiceName));
                        sb.AppendLine("</p>");
                        if (ForOutArgs.Message != "")
                        {
                            sb.AppendLine("<p>");
                            if (ForOutArgs.IsError)
                                sb.AppendLine(LoadPack.Translate("La tâche a renvoyé les erreurs suivantes :"));
                            else
                                sb.AppendLine(LoadPack.Translate("La tâche a renvoyé les informations suivantes :"));
                            sb.AppendLine("</p>");
                            sb.AppendLine("<code>");
                            // Line breaks in the message become <br/> so that they show in the
                            // HTML body.
                            sb.AppendLine(ForOutArgs.Message.Replace("\n", "<br/>"));
                            sb.AppendLine("</code>");
                        }
                        else
                        {
                            sb.AppendLine("<p>");
                            sb.AppendLine(LoadPack.Translate("La tâche n'a pas renvoyé d'information, ce qui signifie le plus souvent qu'elle s'est terminée sans erreur."));
                            sb.AppendLine("</p>");
                        }
                        sb.AppendLine();
                        DateTime NextCrontask = GetNextExecution(DateTime.Now);
                        // The next run and the duration are only added when another run is
                        // possible.
                        if (NextCrontask.Year > 2000)
                        {
                            sb.AppendLine("<p class=\"notes\">");
                            sb.AppendLine(LoadPack.StringFormat("Pour information, cette tâche a été planifiée pour s'exécuter de nouveau le {0} à {1}, heure locale du service.", NextCrontask.ToLongDateString(), NextCrontask.ToShortTimeString()));
                            sb.AppendLine("</p>");
                            sb.AppendLine("<p class=\"notes\">");
                            sb.AppendLine(LoadPack.StringFormat("La tâche a été effectuée en {0}.", LoadPack.FormatDuration(OutTime - InTime)));
                            sb.AppendLine("</p>");
                        }
                        sb.AppendLine();
                        sb.AppendLine("<div class=\"sign\"><p class=\"name\">");
                        sb.AppendLine(LoadPack.Translate("Le planificateur de tâches."));
                        sb.AppendLine("</p>");
                        string Subject = LoadPack.StringFormat("Tâche «{0}» finie !", Libelle);
                        string MessageBody = sb.ToString();
                        // Sent to the task's own profile, with the attachments the task collected.
                        this.Environment.Daemon.SendIMessage(CronTraitment, this.Environment, SqlConnection,LoadPack.Translate("Planificateur de tâches"),new string[]{NoProfil},"",Subject,MessageBody,LoadPack.Translate("Rapports de tâches"),ForOutArgs.Attachments.ToArray());
                        // The attachment streams are closed in the finally block below.
                    }
                }
            }
            finally
            {
                DateTime now=DateTime.Now;
                // The current time is truncated to the minute plus one minute, and
                // GetNextExecution adds another, so at 10:05:30 the search starts at 10:07.
                NextExecution = GetNextExecution(new DateTime(now.Year,now.Month,now.Day,now.Hour,now.Minute,0).AddMinutes(1));
                // This runs even when reporting throws, so the attachment streams are closed in
                // every case.
                ForOutArgs.CloseStreams();
            }
            return ForOutArgs.Message;
        }

        void Stats_ChangeGeneralProgression(ProgressStats Stats, int Percent)
        {
            // Progress is pushed on the daemon's general traitment rather than on the one passed
            // to Run.
            SetProgression(Environment.Daemon.GetGeneralTraitment(), Percent);
        }

        /// <summary>
        /// The base implementation does nothing. Subclasses do the task's work here and report
        /// through OutArgs; if they throw, the public Run records the exception as an error.
        /// </summary>
        protected virtual void Run(ProgressTraitment CronTraitment, IDbConnection SqlConnection, CronTacheRunOutArgs OutArgs)
        {
        }

        /// <summary>
        /// Returns false when the plugin's Control rejects the daemon's licence or the user's
        /// rights; the public Run then throws an UEG_Exception and records it as an error.
        /// </summary>
        protected virtual bool CanExecute()
        {
            if (PluginInfos == null)
                return true;
            if (!PluginInfos.Control(Environment.Daemon.Licence, Environment.UserRights))
                return false;
            return true;
        }

        #region Réplication
        /// <summary>
        /// Retourne l'instruction de sauvegarde de cette tache
        /// </summary>
        public Instruction InstructionSave()
        {
            // lastexecution is written as now and nextexecution is computed from now. libelle is
            // stored in lower case, and Config is written as a RefXMLField.
            Field[] Flds = new Field[]{
					new Field("no_profil",NoProfil),
                    new Field("no_rep_replicateur",NoReplicateur),
					new Field("libelle",Libelle.ToLower()),
					new Field("minutes",PutBloc(_Minutes)),
					new Field("heures", PutBloc(_Heures)),
					new Field("jom", PutBloc(_Jours)),
					new Field("mois", PutBloc(_Mois)),
					new Field("annee", PutBloc(_Annee)),
					new Field("jos", PutBloc(_JdS)),
					new Field("operation", _PluginEntryName),
					new RefXMLField("args", Config),
					new Field("options", Convert.ToString((int)Flags)),
					new Field("nextexecution",StringSQL.FormatSQLUDateTime(GetNextExecution(DateTime.Now))),
					new Field("lastexecution",StringSQL.FormatSQLUDateTime(DateTime.Now))
                };
            // An empty NoTache means the task is not in the table yet, so it is inserted;
            // otherwise its row is updated.
            if (NoTache == "")
                return new InstructionInsert("crontab", Flds);
            else
                return new InstructionUpdate("crontab", Flds, NoTache);
        }
        public Instruction InstructionDelete(string Quarantaine)
        {
            return InstructionDelete(NoTache, Quarantaine);
        }
        /// <summary>
        /// Without a quarantine argument, the quarantine type is Disable.
        /// </summary>
        public Instruction InstructionDelete()
        {
            TypeQuarantaine tyqua = TypeQuarantaine.Disable;
            return new InstructionQuarantaine("crontab", NoTache, tyqua);
        }
        public static Instruction InstructionDelete(string numero, string Quarantaine)
        {
            TypeQuarantaine tyqua = TypeQuarantaine.Disable;
            // Any value other than "0" selects Enable, and "0" selects Disable.
            if (Quarantaine != "0")
                tyqua = TypeQuarantaine.Enable;
            return new InstructionQuarantaine("crontab", numero, tyqua);
        }
        #endregion
    }
}
