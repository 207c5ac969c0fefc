/*
 * Carries out FTP operations through FtpWebRequest. Every operation builds a fresh request in
 * CreateRequest from the stored connection URL, the Passive, SSL and Binary flags, the timeout and
 * the proxy. Most operations then go through GetResponse, which ties the ProgressTraitment cancel
 * event to an abort of that request and turns a "full" server refusal into ServiceFullException.
 * File uploads are written under a ".uploading" name, resume from that partial file's remote size,
 * and are renamed when done. Downloads go to a temporary file that ResumePoint can track across
 * calls, are retried after failures and are then moved into place. The listing methods parse
 * ListDirectoryDetails output.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using logger;
using LoadResources;
using TemplateObjet;
using System.Text.RegularExpressions;

namespace NetworkLayer.Utilitaires
{
    /// <summary>
    /// Client de base pour les opérations FTP
    /// </summary>
    public class FtpClient
    {
        /// <summary>
        /// Exception levée quand le service FTP est trop chargé.
        /// </summary>
        public class ServiceFullException : Exception
        {
            /// <summary>
            /// The message goes through LoadPack.Translate. GetResponse throws this when the server
            /// answers NotLoggedIn and its status text contains "maximum" or "full".
            /// </summary>
            public ServiceFullException() : base(LoadResources.LoadPack.Translate("Service FTP distant complet, connexion refusée !"))
            {
            }
        }

        // Paramètre de connexion
        private int _Timeout = 60;
        /// <summary>
        /// The URL setter always stores this with Protocol forced to "ftp" and port 0 replaced by
        /// 21. Passive and SSL are kept apart in _Passive and _SSL. Its Path is the remote working
        /// directory that GetUri appends to every request URI.
        /// </summary>
        private VNWURL _ConnectURL = new VNWURL();
        private string _ConnectionGroupName = null;
        /// <summary>
        /// These field defaults are overridden by the private constructor, which every public
        /// constructor chains to, so Passive and Binary start as true and SSL as false.
        /// </summary>
        private bool _Passive = false;
        private bool _SSL = false;
        private bool _Binary = false;
        
        /// <summary>
        /// Temps écoulé du dernier téléchargement
        /// </summary>
        private TimeSpan _DownloadTime = new TimeSpan();

        /// <summary>
        /// The request most recently built by CreateRequest. Callers set RenameTo or call
        /// GetResponse on it right after building it. Source_Canceling aborts whatever request this
        /// holds at that moment, so each new CreateRequest also changes what a cancel hits.
        /// </summary>
        private FtpWebRequest _Request = null;

        /// <summary>
        /// Vitesse de téléchargement du dernier élément téléchargé.
        /// </summary>
        private double _DownloadSpeed = 0;
        /// <summary>
        /// Bytes per second, set in Download's finally as the remote file size divided by the
        /// elapsed seconds. A resumed download counts the bytes already in the temporary file as
        /// well.
        /// </summary>
        public double DownloadSpeed { get { return _DownloadSpeed; } }

        /// <summary>
        /// Temps écoulé lors du dernier téléchargement.
        /// </summary>
        public TimeSpan DownloadTime { get { return _DownloadTime; } }

        /// <summary>
        /// Permet d'associer un contenu à la connexion (userdata)
        /// </summary>
        public Object Tag = null;
        /// <summary>
        /// Logging
        /// </summary>
        private VLogger _Logs = null;
        /// <summary>
        /// Proxy internet à utiliser.
        /// </summary>
        public WebProxy WebProxy = null;

        /// <summary>
        /// Gestionnaire de reprise
        /// </summary>
        public ResumeTransfertCapability ResumePoint = null;

        /// <summary>
        /// Délai d'attente en cas de perte de connexion.
        /// </summary>
        public int TimeOut
        {
            // In seconds. CreateRequest multiplies it by 1000 for Timeout and ReadWriteTimeout,
            // and Download does the same for the stream ReadTimeout, so the default 60 becomes
            // 60000 ms.
            get { return _Timeout; }
            set { _Timeout = value; }
        }

        /// <summary>
        /// URL de connexion FTP
        /// </summary>
        public VNWURL URL
        {
            // Rebuilds the scheme from the flags instead of returning the stored "ftp". Example:
            // SSL true gives "ftps", then Passive true makes it "pftps". A clone is returned, so
            // changes the caller makes to the result do not reach _ConnectURL.
            get
            {
                VNWURL res = _ConnectURL.Clone();
                if (SSL)
                {
                    res.Protocol = "ftps";
                }
                else
                {
                    res.Protocol = "ftp";
                }
                if (Passive)
                {
                    res.Protocol = "p" + res.Protocol;
                }
                return res;
            }
            set
            {
                // Clones the value so the caller's object is not shared. Then the scheme is read
                // to set the flags. An unrecognised scheme leaves _Passive and _SSL as they were.
                _ConnectURL = value.Clone();
                switch (_ConnectURL.Protocol)
                {
                    case "ftp":
                        _Passive = false;
                        _SSL = false;
                        break;
                    case "ftps":
                        _Passive = false;
                        _SSL = true;
                        break;
                    case "pftp":
                        _Passive = true;
                        _SSL = false;
                        break;
                    case "pftps":
                        _Passive = true;
                        _SSL = true;
                        break;
                }
                // Port 0 is taken as "not given" and becomes the standard FTP control port 21.
                if (_ConnectURL.Port == 0)
                {
                    _ConnectURL.Port = 21;
                }
                // WebRequest.Create only maps the plain "ftp" scheme to FtpWebRequest, so the
                // stored scheme is normalised here. Passive and SSL behaviour then comes only from
                // the flags.
                _ConnectURL.Protocol = "ftp";
            }
        }

        /// <summary>
        /// Chemin distant de travail
        /// </summary>
        public string RemotePath
        {
            // Returns Path as stored. It may carry a trailing slash when it came in through the
            // URL setter rather than through this setter.
            get { return _ConnectURL.Path; }
            set
            {
                // Turns backslashes into slashes and drops one trailing slash. Example:
                // "in\\data\\" becomes "in/data", and "/" becomes "", which GetUri treats as the
                // server root.
                string newPath = value.Replace("\\", "/");
                if ((newPath.Length > 0)&&(newPath.EndsWith("/")))
                {
                    newPath = newPath.Substring(0, newPath.Length - 1);
                }
                _ConnectURL.Path = newPath;
            }
        }

        /// <summary>
        /// Nom du groupe de connexion si différent du nom par défaut.
        /// </summary>
        public string ConnectionGroupName
        {
            get { return _ConnectionGroupName; }
            set { _ConnectionGroupName = value; }
        }

        /// <summary>
        /// true si la connexion est de type passive, pleine puissance ;).
        /// </summary>
        public bool Passive
        {
            // Read by CreateRequest as UsePassive and by the URL getter to add the "p" prefix.
            get { return _Passive; }
            set { _Passive = value; }
        }

        /// <summary>
        /// true si la connexion est en mode cryptée (SSL).
        /// </summary>
        public bool SSL
        {
            // Read by CreateRequest as EnableSsl and by the URL getter to choose "ftps".
            get { return _SSL; }
            set { _SSL = value; }
        }

        /// <summary>
        /// true si on veut utiliser la connexion en binaire (nul !).
        /// </summary>
        public bool BinaryMode
        {
            // Read by CreateRequest as UseBinary. It is true by default because of the private
            // constructor.
            get { return _Binary; }
            set { _Binary = value; }
        }

        /// <summary>
        /// Evènement de progression du téléchargement d'un fichier
        /// </summary>
        public event DownloadProgressEventHandler DownloadProgress;
        /// <summary>
        /// Evènement de progression lors de l'envoi d'un fichier
        /// </summary>
        public event UploadProgressEventHandler UploadProgress;
        /// <summary>
        /// Evènement déclenché à chaque envoi de paquets
        /// </summary>
        public event UploadProgressEventHandler UploadPreciseProgress;
        /// <summary>
        /// Evènement de demande de nom de fichier temporaire.
        /// </summary>
        public event GetTmpFileEventHandler GetTmpFileEvent;

        /// <summary>
        /// Argument du progrès du téléchargement FTP
        /// </summary>
        public class DownloadProgressEventArgs
        {
            /// <summary>
            /// Pourcentage du fichier téléchargé.
            /// </summary>
            public int PercentProgress = 0;
            /// <summary>
            /// Nom du fichier distant
            /// </summary>
            public string RemoteFileName = "";

            public DownloadProgressEventArgs(string RemoteFile, int Progress)
            {
                PercentProgress = Progress;
                RemoteFileName = RemoteFile;
            }
        }
        /// <summary>
        /// Handlers get the client itself, so they can read Tag to tell which connection reports.
        /// </summary>
        public delegate void DownloadProgressEventHandler(FtpClient Client, DownloadProgressEventArgs Args);

        /// <summary>
        /// Argument du progrès d'envoi FTP
        /// </summary>
        public class UploadProgressEventArgs
        {
            /// <summary>
            /// Taille totale à envoyer.
            /// </summary>
            public long TotalFilesSize;
            /// <summary>
            /// Pourcentage du fichier envoyé (0 si non calculable).
            /// </summary>
            public int PercentProgress = 0;
            /// <summary>
            /// Quantité envoyée.
            /// </summary>
            public long TotalFilesDone;
            /// <summary>
            /// Taille du dernier bloc envoyé.
            /// </summary>
            public long LastBlockSize;
            /// <summary>
            /// Nom du fichier distant
            /// </summary>
            public string RemoteFileName = "";

            /// <summary>
            /// A negative Percent asks the constructor to derive the percentage from the byte
            /// counts. UploadPreciseProgress passes -1 for this. An empty total is reported as 100
            /// so the division below never runs with a zero divisor.
            /// </summary>
            public UploadProgressEventArgs(string RemoteFile, int Percent, long TotalFilesSize, long TotalFilesDone, long LastBlockSize)
            {
                if (Percent < 0)
                {
                    if (TotalFilesSize == 0)
                    {
                        PercentProgress = 100;
                    }
                    else
                    {
                        // Integer division truncates. Example: 3145728 done of 12582912 gives 25,
                        // and 8191 of 8192 gives 99, not 100.
                        PercentProgress = (int)((TotalFilesDone * 100) / TotalFilesSize);
                    }
                }
                else
                {
                    PercentProgress = Percent;
                }
                this.TotalFilesSize = TotalFilesSize;
                this.TotalFilesDone = TotalFilesDone;
                this.LastBlockSize = LastBlockSize;
                RemoteFileName = RemoteFile;
            }
        }
        /// <summary>
        /// Shared by UploadProgress, which fires when the integer percentage changes, and by
        /// UploadPreciseProgress, which fires for every block written.
        /// </summary>
        public delegate void UploadProgressEventHandler(FtpClient Client, UploadProgressEventArgs Args);


        /// <summary>
        /// Argument de la demande de fichier temporaire.
        /// </summary>
        public class GetTmpFileEventArgs
        {
            /// <summary>
            /// Nom du fichier temporaire.
            /// </summary>
            public string TmpFilename = "";

            public GetTmpFileEventArgs() { }
        }
        /// <summary>
        /// A handler fills TmpFilename. Leaving it empty lets CreateTmpFile fall back to the system
        /// temporary name.
        /// </summary>
        public delegate void GetTmpFileEventHandler(Object Source, GetTmpFileEventArgs Args);

        /// <summary>
        /// Retourne un nom de fichier temporaire unique.
        /// </summary>
        /// <returns></returns>
        private string CreateTmpFile()
        {
            // The empty string means "no name yet". It stays empty when there is no subscriber or
            // when the subscriber leaves TmpFilename unset.
            string Result = "";
            if (GetTmpFileEvent != null)
            {
                GetTmpFileEventArgs e = new GetTmpFileEventArgs();
                GetTmpFileEvent(this, e);
                Result = e.TmpFilename;
            }
            if (Result == "")
            {
                // Path.GetTempFileName creates an empty file on disk. Download then opens it with
                // FileMode.Create, which truncates it, so the existing file is not a problem.
                Result = Path.GetTempFileName();
            }
            return Result;
        }

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        private FtpClient(VLogger Logs)
        {
            // Every public constructor ends up here, so each client starts passive and binary,
            // without SSL, with a 60-second timeout.
            _Logs = Logs;
            _Passive = true;
            _Binary = true;
        }

        public FtpClient(VLogger Logs, VNWURL WebProxyURL)
            : this(Logs)
        {
            // With no proxy URL, WebProxy stays null and CreateRequest leaves the request's Proxy
            // untouched.
            if (WebProxyURL != null)
            {
                WebProxy = WebProxyURL.CreateProxyFromURL();
            }
        }

        /// <summary>
        /// Uses the shared RensarenLogs.logs logger and no proxy.
        /// </summary>
        public FtpClient()
            : this(RensarenLogs.logs)
        {
        }

        public FtpClient(VNWURL WebProxyURL)
            : this(RensarenLogs.logs, WebProxyURL)
        {
        }

        /// <summary>
        /// Paramètre la connexion FTP.
        /// </summary>
        public void Login(ProgressTraitment Source)
        {
            // No session stays open, because CreateRequest sets KeepAlive to false. A
            // PrintWorkingDirectory round trip checks that host, credentials and working path are
            // accepted. The response is closed at once, and a cancel raised meanwhile surfaces
            // through CancelCheck.
            FtpWebResponse Response = GetResponse(Source, GetUri(), WebRequestMethods.Ftp.PrintWorkingDirectory);
            Response.Close();
            Source.CancelCheck();
        }

        /// <summary>
        /// Ferme la connexion FTP.
        /// </summary>
        public void Close()
        {

        }

        /// <summary>
        /// Supprime un fichier distant
        /// </summary>
        /// <param name="FTPFileName">Nom du fichier distant.</param>
        public void DeleteRemoteFile(ProgressTraitment Source, string FTPFileName)
        {
            FtpWebResponse Response = GetResponse(Source, GetUri() + FTPFileName, WebRequestMethods.Ftp.DeleteFile);
            Response.Close();
        }

        /// <summary>
        /// Supprime un répertoire distant
        /// </summary>
        /// <param name="FTPFDir">Nom du répertoire distant.</param>
        public void DeleteRemoteDir(ProgressTraitment Source, string FTPFDir)
        {
            // Same URI building as DeleteRemoteFile. Server errors, such as a directory that is
            // not empty, come back as exceptions from GetResponse.
            FtpWebResponse Response = GetResponse(Source, GetUri() + FTPFDir, WebRequestMethods.Ftp.RemoveDirectory);
            Response.Close();
        }

        /// <summary>
        /// Créé un répertoire distant.
        /// </summary>
        /// <param name="DirectoryName">Répertoire à créer.</param>
        public void MakeDirectory(ProgressTraitment Source, string DirectoryName)
        {
            // The directory is created under the current working path. RemotePath is not changed
            // here.
            FtpWebResponse Response = GetResponse(Source, GetUri() + DirectoryName, WebRequestMethods.Ftp.MakeDirectory);
            Response.Close();
        }

        /// <summary>
        /// Puit des données sur le serveur FTP.
        /// </summary>
        /// <param name="LocalFileName">Fichier à envoyer</param>
        public void Upload(ProgressTraitment Source, string LocalFileName)
        {
            // The remote name is the local file name without its directory part.
            Upload(Source, LocalFileName, Path.GetFileName(LocalFileName));
        }

        /// <summary>
        /// Puit des données sur le serveur FTP.
        /// </summary>
        /// <param name="FTPFileName">Nom du fichier distant.</param>
        /// <param name="LocalFileName">Fichier à envoyer</param>
        public void Upload(ProgressTraitment Source, string LocalFileName, string FTPFileName)
        {
            // Checked before any network traffic, so a missing local file costs no connection.
            if (!File.Exists(LocalFileName))
            {
                throw new Exception(LoadResources.LoadPack.StringFormat("Erreur lors de l'envoi du fichier «{0}» : Fichier inexistant.", LocalFileName));
            }

            // Data goes to this temporary remote name and is renamed only after the transfer
            // completes. A final name on the server therefore means a finished file, which
            // UploadFolder uses to skip files.
            string uploadingFTPFilename = FTPFileName + ".uploading";
            long currentFileLength = 0;
            try
            {
                // Any failure here, including the partial file not existing, leaves the offset at
                // 0, so the upload starts from the first byte.
                currentFileLength = GetFileSize(Source, uploadingFTPFilename);
            }
            catch
            {
            }

            using (FileStream Reader = File.OpenRead(LocalFileName))
            {
                long TotalFileSize = Reader.Length;

                int Progress = 0;
                int oldProgress = 0;

                // The remote partial length is passed as the resume offset. CreateRequest sets
                // ContentOffset only when it is above 0.
                CreateRequest(GetUri() + uploadingFTPFilename, WebRequestMethods.Ftp.UploadFile, currentFileLength);

                try
                {
                    using (Stream Writer = _Request.GetRequestStream())
                    {
                        Byte[] buf = new Byte[8192];
                        Int64 X = 0;
                        int i = 0;

                        // The local read starts at the same offset the server already holds.
                        // Example: a 16384-byte ".uploading" file means reading from byte 16384,
                        // and X counts from there so progress includes it.
                        Reader.Seek(currentFileLength, SeekOrigin.Begin);
                        X = currentFileLength;

                        // Each pass checks for cancellation, writes and flushes one block of up to
                        // 8 KiB, then updates progress. The loop goes on only while a full buffer
                        // was read, so a short read ends the transfer.
                        do
                        {
                            Source.CancelCheck();
                            i = Reader.Read(buf, 0, buf.Length);
                            if (i > 0)
                            {
                                Writer.Write(buf, 0, i);
                                Writer.Flush();
                                X += i;
                                // Example: 40960 of 81920 bytes gives 50. UploadProgress fires
                                // only when this integer changes. Because oldProgress starts at 0,
                                // a 0 % value is never reported.
                                Progress = Convert.ToInt32((X * 100) / TotalFileSize);
                                if (Progress != oldProgress)
                                {
                                    oldProgress = Progress;
                                    if (UploadProgress != null)
                                    {
                                        UploadProgress(this, new UploadProgressEventArgs(FTPFileName, Progress, TotalFileSize, X, i));
                                    }
                                }
                                if ((i != 0) && (UploadPreciseProgress != null))
                                {
                                    // Passing -1 lets UploadProgressEventArgs compute the
                                    // percentage from X and the total for every block.
                                    UploadPreciseProgress(this, new UploadProgressEventArgs(FTPFileName, -1, TotalFileSize, X, i));
                                }
                            }
                        } while (i == buf.Length);
                    }

                    // Getting the response completes the STOR exchange. Only after it succeeds is
                    // the rename sent, so a failed transfer leaves the ".uploading" file to resume
                    // from.
                    FtpWebResponse Response = (FtpWebResponse)_Request.GetResponse();
                    Response.Close();

                    // A new request on the temporary path, with RenameTo carrying the final name.
                    // The offset 0 keeps ContentOffset unset.
                    CreateRequest(GetUri() + uploadingFTPFilename, WebRequestMethods.Ftp.Rename, 0);
                    _Request.RenameTo = FTPFileName;
                    Response = (FtpWebResponse)_Request.GetResponse();
                    Response.Close();
                }
                finally
                {
                    // Runs on success and on exceptions alike. Both events always end with a 100 %
                    // report carrying the full size and a last block of 0.
                    if (UploadProgress != null)
                    {
                        UploadProgress(this, new UploadProgressEventArgs(FTPFileName, 100, TotalFileSize, TotalFileSize, 0));
                    }
                    if (UploadPreciseProgress != null)
                    {
                        UploadPreciseProgress(this, new UploadProgressEventArgs(FTPFileName, 100, TotalFileSize, TotalFileSize, 0));
                    }
                }
            }
        }

        /// <summary>
        /// Envoi un dossier sur le serveur FTP en rendant compte de la progression.
        /// </summary>
        /// <param name="Source"></param>
        /// <param name="LocalFolderPath"></param>
        public void UploadFolder(ProgressTraitment Source, string LocalFolderPath)
        {
            //Vérifie l'existance du dossier.
            if (!Directory.Exists(LocalFolderPath))
            {
                // Only the top level of the folder is sent, because Directory.GetFiles here does
                // not recurse.
                throw new Exception(LoadResources.LoadPack.StringFormat("Erreur lors de l'envoi du répertoire «{0}» : Répertoire inexistant.", LocalFolderPath));
            }

            //Récupère les fichiers du répertoire pour connaitre leur taille.
            string[] filesList = Directory.GetFiles(LocalFolderPath);
            if (filesList.Length == 0)
            {
                // An empty folder is refused before any remote directory is created.
                throw new Exception(LoadResources.LoadPack.StringFormat("Erreur lors de l'envoi du répertoire «{0}» : Le répertoire est vide.", LocalFolderPath));
            }
            // The sum of all local file sizes is the divisor for folder-wide progress.
            long totalFileSizes = 0;
            foreach (string filePath in filesList)
            {
                FileInfo fileInfo = new FileInfo(filePath);
                totalFileSizes += fileInfo.Length;
            }

            //on récupère les fichiers du serveur pour savoir ce qui a déjà été envoyé.
            Dictionary<string, long> currentFileList = null;

            // X counts bytes across all files, so the percentages describe the whole folder, not
            // the current file.
            int Progress = 0;
            int oldProgress = 0;
            Int64 X = 0;

            //Création et déplacement dans un répertoire distant du même nom que celui local.
            string folderName = Path.GetFileName(LocalFolderPath);
            // The remote directory has the same name as the local folder and is created in the
            // current working path before moving into it.
            MakeDirectory(Source, folderName);
            // RemotePath stays on the new subfolder after this method returns. Example: parent
            // "out" and folder "photos" give "out/photos", and an empty parent gives "photos".
            string parentPath = this.RemotePath.Replace("\\", "/").TrimEnd('/');
            this.RemotePath = (parentPath.Length == 0) ? folderName : parentPath + "/" + folderName;
            // Listing the target directory with sizes lets the loop skip files already finished
            // and resume partial ones.
            currentFileList = GetFilesWithSize(Source);

            //Envoi les fichiers les uns après les autres
            foreach (string filePath in filesList)
            {
                // Block size of the last read, reset for each file.
                int i = 0;
                string uploadingFTPFilename = Path.GetFileName(filePath) + ".uploading";

                //Vérifie si le fichier a déjà été envoyé.
                long resumePoint = 0;

                //Si un fichier est déjà terminé, il est ignoré.
                if (currentFileList.ContainsKey(Path.GetFileName(filePath)))
                {
                    // A file whose final name exists on the server is skipped. Its size is not
                    // added to X.
                    continue;
                }
                //s'il n'est pas terminé la taille déjà envoyée est notée.
                if (currentFileList.ContainsKey(uploadingFTPFilename))
                {
                    // The server-reported size of the partial ".uploading" file becomes the offset
                    // for both the request and the local read.
                    resumePoint = currentFileList[uploadingFTPFilename];
                }

                //Effectue l'envoi dans le répertoire.
                using (FileStream Reader = File.OpenRead(filePath))
                {
                    long fileSize = Reader.Length;

                    // Same resume offset convention as Upload: ContentOffset is set only when
                    // resumePoint is above 0.
                    CreateRequest(GetUri() + uploadingFTPFilename, WebRequestMethods.Ftp.UploadFile, resumePoint);
                    try
                    {
                        using (Stream Writer = _Request.GetRequestStream())
                        {
                            Byte[] buf = new Byte[8192];
                            i = 0;

                            Reader.Seek(resumePoint, SeekOrigin.Begin);
                            // Bytes already on the server are counted once into the folder total
                            // before new blocks are added.
                            X += resumePoint;

                            do
                            {
                                Source.CancelCheck();
                                i = Reader.Read(buf, 0, buf.Length);
                                if (i > 0)
                                {
                                    Writer.Write(buf, 0, i);
                                    Writer.Flush();
                                    X += i;
                                    // Example: files of 102400 and 307200 bytes give a total of
                                    // 409600. After the first file, X is 102400, which gives 25.
                                    Progress = Convert.ToInt32((X * 100) / totalFileSizes);
                                    if (Progress != oldProgress)
                                    {
                                        oldProgress = Progress;
                                        if (UploadProgress != null)
                                        {
                                            // These events report the ".uploading" name, while
                                            // Upload reports the final remote name.
                                            UploadProgress(this, new UploadProgressEventArgs(uploadingFTPFilename, Progress, totalFileSizes, X, i));
                                        }
                                    }
                                    if ((i != 0) && (UploadPreciseProgress != null))
                                    {
                                        UploadPreciseProgress(this, new UploadProgressEventArgs(uploadingFTPFilename, -1, totalFileSizes, X, i));
                                    }
                                }
                            } while (i == buf.Length);
                        }

                        // The rename is issued only after the upload response arrives. An
                        // interrupted file keeps its temporary name for the next run.
                        FtpWebResponse Response = (FtpWebResponse)_Request.GetResponse();
                        Response.Close();

                        CreateRequest(GetUri() + uploadingFTPFilename, WebRequestMethods.Ftp.Rename, 0);
                        // The final name is the local file name, so the skip test above matches it
                        // on the next run.
                        _Request.RenameTo = Path.GetFileName(filePath);
                        Response = (FtpWebResponse)_Request.GetResponse();
                        Response.Close();
                    }
                    finally
                    {
                        // After each file, success or failure, a 100 % event is sent with done
                        // equal to the folder total.
                        if (UploadProgress != null)
                        {
                            UploadProgress(this, new UploadProgressEventArgs(uploadingFTPFilename, 100, totalFileSizes, totalFileSizes, 0));
                        }
                        if (UploadPreciseProgress != null)
                        {
                            UploadPreciseProgress(this, new UploadProgressEventArgs(uploadingFTPFilename, 100, totalFileSizes, totalFileSizes, 0));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Puit un flot de données dans un fichier sur le serveur FTP.
        /// </summary>
        /// <param name="Data">Flot de données à transmettre.</param>
        /// <param name="FTPFileName">Nom du fichier à créer sur le serveur FTP.</param>
        public void Upload(ProgressTraitment Source, Stream Data, string FTPFileName)
        {
            // Unlike the file variants, this sends from the stream's current position straight to
            // the final name. It has no ".uploading" stage and no resume.
            int Progress = 0;
            // Starting at -1 makes the first block always raise UploadProgress, even when it
            // rounds to 0 %.
            int oldProgress = -1;

            // Reading Length needs a stream that knows its length. Non-seekable streams throw
            // NotSupportedException here, before any request is built.
            long TotalFileSize = Data.Length;
            CreateRequest(GetUri() + FTPFileName, WebRequestMethods.Ftp.UploadFile, 0);
            try
            {
                using (Stream writer = _Request.GetRequestStream())
                {
                    Byte[] buf = new Byte[8192];
                    Int64 X = 0;
                    int i = 0;

                    do
                    {
                        Source.CancelCheck();
                        i = Data.Read(buf, 0, buf.Length);
                        if (i > 0)
                        {
                            writer.Write(buf, 0, i);
                            writer.Flush();
                            X += i;
                            // The percentage is relative to the whole stream length, even when
                            // reading started past position 0.
                            Progress = Convert.ToInt32((X * 100) / TotalFileSize);
                            if (Progress != oldProgress)
                            {
                                oldProgress = Progress;
                                if (UploadProgress != null)
                                {
                                    UploadProgress(this, new UploadProgressEventArgs(FTPFileName, Progress, TotalFileSize, X, i));
                                }
                            }
                            if ((i != 0) && (UploadPreciseProgress != null))
                            {
                                UploadPreciseProgress(this, new UploadProgressEventArgs(FTPFileName, -1, TotalFileSize, X, i));
                            }
                        }
                    } while (i == buf.Length);
                }

                // The response completes the STOR exchange. The finally below still reports 100 %
                // if this throws.
                FtpWebResponse Response = (FtpWebResponse)_Request.GetResponse();
                Response.Close();
            }
            finally
            {
                if (UploadProgress != null)
                {
                    UploadProgress(this, new UploadProgressEventArgs(FTPFileName, 100, TotalFileSize, TotalFileSize, 0));
                }
                if (UploadPreciseProgress != null)
                {
                    UploadPreciseProgress(this, new UploadProgressEventArgs(FTPFileName, 100, TotalFileSize, TotalFileSize, 0));
                }
            }
        }

        /// <summary>
        /// Récupère la taille d'un fichier sur le serveur FTP/
        /// </summary>
        /// <param name="RemoteFilename">Nom du fichier distant</param>
        /// <returns>Taille en octets, -1 si impossible.</returns>
        public long GetFileSize(ProgressTraitment Source, string RemoteFilename)
        {
            // The size comes from the ContentLength of a GetFileSize request. A failed request
            // throws instead of returning a value, and Upload catches that to treat the partial
            // file as absent.
            FtpWebResponse Response = GetResponse(Source, GetUri() + RemoteFilename, WebRequestMethods.Ftp.GetFileSize);
            long fileSize = Response.ContentLength;
            try
            {
                // Errors while closing are ignored because the size has already been read.
                Response.Close();
            }
            catch
            {
            }

            return fileSize;
        }

        /// <summary>
        /// Charge un fichier sur le serveur FTP.
        /// </summary>
        /// <param name="FTPFileName">Nom du fichier distant.</param>
        /// <param name="LocalFileName">Nom du fichier à charger.</param>
        public void Download(ProgressTraitment Source, string FTPFileName, string LocalFileName)
        {
            VNWChrono _Chrono = new VNWChrono();
            // The total size needs its own request before the transfer. It feeds the progress
            // percentages, the resume notice and the speed.
            long TotalFileSize = GetFileSize(Source, FTPFileName);
            int Progress = 0;
            // Starting at -1 makes the first block always report, even at 0 %.
            int oldProgress = -1;
            _Chrono.Start();
            string TmpFilename = "";
            FileStream Writer = null;

            //Si il y a reprise on continue avec l'ancien fichier.
            long ResumePoint = 0;
            // With a resume manager, a temporary file registered for this remote name is reopened
            // for appending. Its length becomes the byte offset. Example: 5242880 bytes of
            // 20971520 logs a notice of 25 %.
            if (this.ResumePoint != null)
            {
                TmpFilename = this.ResumePoint.GetCurrentJob(FTPFileName);
                // An empty name means no job is recorded. Writer stays null and the block below
                // creates and registers a new file.
                if (TmpFilename != "")
                {
                    Writer = File.Open(TmpFilename, FileMode.Append);
                    ResumePoint = Writer.Length;
                    _Logs.AddNotice(LoadResources.LoadPack.StringFormat("Reprise du téléchargement, {0:p0} déjà fait !", (double)ResumePoint / (double)TotalFileSize));
                }
            }
            else
            {
                // Without a resume manager, every call downloads into a fresh temporary file.
                TmpFilename = CreateTmpFile();
                Writer = new FileStream(TmpFilename, FileMode.Create);
            }
            if (Writer == null)
            {
                // Reached only with a resume manager and no recorded job. The new temporary file
                // is registered so a later call can resume into it.
                TmpFilename = CreateTmpFile();
                Writer = File.Open(TmpFilename, FileMode.Create);
                ResumePoint = 0;
                if (this.ResumePoint != null)
                {
                    this.ResumePoint.RegisterJob(FTPFileName, TmpFilename);
                }
            }

            try
            {
                // X doubles as the next resume offset. Each retry asks the server to start at the
                // bytes already written.
                long X = ResumePoint;
                int multiAttemptCount = 0;
                // The counter is reset at every block received, so only five failures in a row
                // without data end the download. A transfer that keeps making progress can retry
                // more times in total.
                int multiAttemptCountMax = 5;
                while ((multiAttemptCount < multiAttemptCountMax))
                {
                    try
                    {
                        // Each attempt builds a new request at offset X. Writer stays open across
                        // attempts and keeps appending after the last good block.
                        using (FtpWebResponse Response = GetResponse(Source, GetUri() + FTPFileName, WebRequestMethods.Ftp.DownloadFile, X))
                        {
                            using (Stream Reader = Response.GetResponseStream())
                            {
                                try
                                {
                                    // Some streams do not support ReadTimeout, and the exception
                                    // is ignored, so the request timeouts set in CreateRequest
                                    // still apply.
                                    Reader.ReadTimeout = _Timeout * 1000;
                                }
                                catch
                                {
                                }

                                try
                                {
                                    //Lecture du stream et recopie dans un fichier temporaire
                                    Byte[] buf = new Byte[16384];
                                    int i = 0;
                                    do
                                    {
                                        // The loop runs until Read returns 0, the end of the data,
                                        // so short reads in the middle do not stop it.
                                        i = Reader.Read(buf, 0, buf.Length);
                                        if (i > 0)
                                        {
                                            Writer.Write(buf, 0, i);
                                            // Receiving data proves the connection works, so the
                                            // failure count starts over.
                                            multiAttemptCount = 0;
                                            X += i;
                                            //on passe un évènement d'avancement pour les abonnés.
                                            Progress = Convert.ToInt32((X * 100) / TotalFileSize);
                                            if (Progress != oldProgress)
                                            {
                                                oldProgress = Progress;
                                                if (DownloadProgress != null)
                                                {
                                                    DownloadProgress(this, new DownloadProgressEventArgs(FTPFileName, Progress));
                                                }
                                            }
                                        }
                                    } while (i != 0);

                                    //Ferme le fichier temporaire.
                                    Writer.Close();
                                    // Nulling Writer keeps the outer finally from closing it
                                    // again. The break leaves the retry loop on success.
                                    Writer = null;
                                    break;
                                }
                                finally
                                {
                                    // Runs whenever an attempt that opened the stream ends,
                                    // including one that throws before a retry, so 100 % can be
                                    // reported more than once.
                                    if (DownloadProgress != null)
                                    {
                                        DownloadProgress(this, new DownloadProgressEventArgs(FTPFileName, 100));
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // The first four consecutive failures log a warning and wait one second, a
                        // wait that can be cut short by cancellation. The fifth rethrows the last
                        // exception and ends the download.
                        multiAttemptCount++;
                        if (multiAttemptCount < multiAttemptCountMax)
                        {
                            _Logs.AddWarning(new Exception(LoadResources.LoadPack.Translate("Erreur durant le transfert FTP, tentative de reprise dans quelques secondes..."), e));
                            //Attend une seconde ou une annulation.
                            Source.CancelableSleep(1000);
                        }
                        else
                        {
                            throw e;
                        }
                    }
                }

                //Effectue le déplacement du fichier.
                if (File.Exists(LocalFileName))
                {
                    // An existing target is deleted first, since File.Move does not overwrite.
                    File.Delete(LocalFileName);
                }
                File.Move(TmpFilename, LocalFileName);
                // Clearing the name tells the finally below there is no temporary file left to
                // delete.
                TmpFilename = "";

                //Si on a utilisé l'enregistrement de reprise il est désenregistré.
                if (this.ResumePoint != null)
                {
                    // The job is removed only after the file is in place. A failed download stays
                    // registered for resuming.
                    this.ResumePoint.UnregisterJob(FTPFileName);
                }

            }
            finally
            {
                // Set only on failure paths, where the temporary file is still open.
                if (Writer != null)
                {
                    Writer.Close();
                }

                // The temporary file is deleted only when no resume manager exists. With a
                // manager, a partial file is kept so the next call can continue it.
                if ((this.ResumePoint == null) && (TmpFilename != ""))
                {
                    try
                    {
                        File.Delete(TmpFilename);
                    }
                    catch
                    {
                    }
                }

                _Chrono.Stop();
                _DownloadTime = _Chrono.ElapsedTime;
                // The whole remote size counts, including resumed bytes, over the time of this
                // call alone.
                _DownloadSpeed = TotalFileSize / _Chrono.ElapsedTime.TotalSeconds;
            }
        }

        /// <summary>
        /// Récupère la liste des fichiers avec condition de sélection.
        /// </summary>
        /// <param name="filter">Masque de sélection (*.*, *.xxx, pref*.*) si * inclut les .*, sinon exclus.</param>
        /// <returns>Liste des fichiers.</returns>
        public string[] GetFileList(ProgressTraitment Source, string filter)
        {
            List<string> Files = new List<string>();
            // The unfiltered list already leaves out directory lines, so every filter below works
            // on file names only.
            string[] AllFiles = GetFileList(Source);
            string prefix;
            string sufix;

            //Exclue les répertoire pour les filtre demandant explicitement des fichiers
            if (filter == "*.*")
            {
                // "*.*" keeps names that contain a dot anywhere. Example: "a.txt" is kept and
                // "readme" is dropped.
                foreach (string f in AllFiles)
                {
                    if (f.Contains("."))
                    {
                        Files.Add(f);
                    }
                }
                return Files.ToArray();
            }

            if (filter.EndsWith(".*"))
            {
                // For "pref.*" the prefix is the text before the last dot. Example: "log.*" keeps
                // "logA.txt" but drops "log" and "data.txt".
                prefix = filter.Substring(0, filter.LastIndexOf('.'));
                foreach (string f in AllFiles)
                {
                    Source.CancelCheck();
                    if ((f.StartsWith(prefix)) && (f.Contains(".")))
                    {
                        Files.Add(f);
                    }
                }
                return Files.ToArray();
            }

            if (filter.StartsWith("*."))
            {
                // For "*.ext" the suffix starts at the last dot, and the comparison is
                // case-sensitive. Example: "*.tar.gz" gives ".gz", so "a.GZ" does not match.
                sufix = filter.Substring(filter.LastIndexOf('.'));
                foreach (string f in AllFiles)
                {
                    Source.CancelCheck();
                    if (f.EndsWith(sufix))
                    {
                        Files.Add(f);
                    }
                }
                return Files.ToArray();
            }

            if (filter == "*")
            {
                // "*" keeps every file, with or without a dot.
                Files.AddRange(AllFiles);
                return Files.ToArray();
            }
        
            // Any other filter is compared for exact equality, with no wildcard matching inside
            // it.
            foreach (string f in AllFiles)
            {
                Source.CancelCheck();
                if (f == filter)
                {
                    Files.Add(f);
                }
            }
            return Files.ToArray();
        }

        /// <summary>
        /// Dictionnaire de nom de fichier/taille.
        /// </summary>
        /// <param name="Source"></param>
        /// <returns></returns>
        public Dictionary<string, long> GetFilesWithSize(ProgressTraitment Source)
        {
            // Directory lines are not filtered, so subfolders appear too, with the size field
            // their listing shows.
            Dictionary<string, long> result = new Dictionary<string, long>();

            // Each line is split on runs of spaces. The last field is taken as the name and field 4
            // as the size, so the result depends on the server's listing format. A repeated name
            // makes Dictionary.Add throw.
            FtpWebResponse response = GetResponse(Source, GetUri(), WebRequestMethods.Ftp.ListDirectoryDetails);
            StreamReader sr = new StreamReader(response.GetResponseStream());
            
            try
            {
                string line;

                do
                {
                    line = sr.ReadLine();
                    if (line == null)
                    {
                        // continue jumps to the while condition, which is false for a null line,
                        // so this ends the loop.
                        continue;
                    }
                    string[] parts = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    result.Add(parts[parts.Length - 1], long.Parse(parts[4]));
                } while (line != null);
            }
            finally
            {
                // The response is closed before the reader. Both run even when parsing throws.
                response.Close();
                sr.Close();
            }
            return result;
        }

        /// <summary>
        /// La connexion FTP.
        /// </summary>
        /// <returns>La liste des fichiers du répertoire courant.</returns>
        public string[] GetFileList(ProgressTraitment Source)
        {
            FtpWebResponse rqsFTP = GetResponse(Source, GetUri(), WebRequestMethods.Ftp.ListDirectoryDetails);
            // The whole listing is read at once and decoded with the system default code page.
            StreamReader SR = new StreamReader(rqsFTP.GetResponseStream(), System.Text.Encoding.Default);
            string strDetails = SR.ReadToEnd();

            string[] strSplitingCaracter = { "\r\n" };
            // Lines are split on CRLF only, and empty entries are dropped.
            string[] Details = strDetails.Split(strSplitingCaracter, StringSplitOptions.RemoveEmptyEntries);

            List<string> Files = new List<string>();

            //Expression régulière pour la reconnaissance du fichier d'un ls -l
            string blanc = "([ ]+)";
            // A field is any run of non-space characters, while the size field must be all digits.
            string anydd = "([^ ]+)";
            string droits = anydd;
            string proprietaire = anydd;
            string groupeproprietaire = anydd;
            string bytes = "([0-9]+)";
            string modificationdate = anydd + blanc + anydd + blanc + anydd;
            // The pattern expects eight fields separated by spaces: permissions, link count,
            // owner, group, numeric size and three date fields. The rest of the line is the file
            // name, which may contain spaces. Example: "-rw-r--r-- 1 u g 1024 d1 d2 d3 my
            // file.txt" gives "my file.txt".
            System.Text.RegularExpressions.Regex parseRE = new System.Text.RegularExpressions.Regex(
                "^" +
                droits + blanc +
                anydd + blanc +
                proprietaire + blanc +
                groupeproprietaire + blanc +
                bytes + blanc +
                modificationdate + blanc +
                "(?<filename>.*)$",
                System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled);

            foreach (string Line in Details)
            {
                Source.CancelCheck();
                // Lines starting with 'd' are directories and are skipped. Any other line that
                // does not fit the pattern aborts the whole listing with an exception.
                if (!Line.StartsWith("d"))
                {
                    bool MatchDetected = false;
                    foreach (System.Text.RegularExpressions.Match m in parseRE.Matches(Line))
                    {
                        MatchDetected = true;
                        Files.Add(m.Groups["filename"].Value);
                    }
                    if (!MatchDetected)
                    {
                        throw new Exception(LoadResources.LoadPack.StringFormat("Le serveur a répondu de manière inattendue: {0}", Line));
                    }
                }
            }
            // The response is closed only after every line parses, and an exception above skips
            // this call.
            rqsFTP.Close();
            return Files.ToArray();
        }

        /// <summary>
        /// La connexion FTP.
        /// </summary>
        /// <returns>La liste des dossier du répertoire courant.</returns>
        public string[] ListDirectories(ProgressTraitment Source)
        {
            FtpWebResponse rqsFTP = GetResponse(Source, GetUri(), WebRequestMethods.Ftp.ListDirectoryDetails);

            StreamReader SR = new StreamReader(rqsFTP.GetResponseStream(), System.Text.Encoding.Default);
            string strDetails = SR.ReadToEnd();

            string[] strSplitingCaracter = { "\r\n" };
            string[] Details = strDetails.Split(strSplitingCaracter, StringSplitOptions.RemoveEmptyEntries);
            List<string> Dirs = new List<string>();
            foreach (string Line in Details)
            {
                Source.CancelCheck();
                // Only lines starting with 'd' are kept. The name is taken as the text after the
                // last space.
                if (Line.StartsWith("d"))
                {
                    Dirs.Add(Line.Substring(Line.LastIndexOf(" ") + 1));
                }
            }
            rqsFTP.Close();
            return Dirs.ToArray();
        }

        /// <summary>
        /// Déplace un fichier sur le serveur FTP
        /// </summary>
        /// <param name="SourceFile"></param>
        /// <param name="DestinationFile"></param>
        public void MoveFile(string SourceFile, string DestinationFile)
        {
            // The URI is built from the server root, not the working path. SourceFile must
            // therefore be a path relative to the root. No ProgressTraitment is involved, so this
            // call cannot be cancelled.
            string sourceUri = _ConnectURL.Protocol + "://" + _ConnectURL.Host + ":" + _ConnectURL.Port.ToString() + "/" + SourceFile;
            CreateRequest(sourceUri, WebRequestMethods.Ftp.Rename, 0);
            // DestinationFile is handed to the server unchanged as the rename target.
            _Request.RenameTo = DestinationFile;
            FtpWebResponse response = (FtpWebResponse)_Request.GetResponse();
            response.Close();
        }

        private FtpWebResponse GetResponse(ProgressTraitment Source, string Uri, string method)
        {
            // Offset 0 means CreateRequest leaves ContentOffset unset.
            return GetResponse(Source, Uri, method, 0);
        }

        private FtpWebResponse GetResponse(ProgressTraitment Source, string Uri, string method, long Resume)
        {
            CreateRequest(Uri, method, Resume);
            // Subscribing before the blocking GetResponse lets a cancel request abort the FTP call
            // while it is in progress.
            Source.Canceling += new EventHandler(Source_Canceling);

            FtpWebResponse response;
            try
            {
                response = (FtpWebResponse)_Request.GetResponse();

                Source.Canceling -= Source_Canceling;

                //Vérifie si l'annulation de la tâche à été évoquée durant l'opération.
                try
                {
                    // Catches a cancel that arrived while the response was completing. The
                    // response is closed before rethrowing so the caller does not receive an open
                    // one.
                    Source.CancelCheck();
                }
                catch (Exception e)
                {
                    response.Close();
                    throw e;
                }
                return response;
            }
            catch (WebException e)
            {
                // Only a NotLoggedIn reply whose status text contains "maximum" or "full", in any
                // case, becomes ServiceFullException. Every other WebException is rethrown.
                if (e.Response is FtpWebResponse)
                {
                    FtpWebResponse ftpe = (FtpWebResponse)e.Response;
                    if (ftpe.StatusCode == FtpStatusCode.NotLoggedIn)
                    {
                        if ((ftpe.StatusDescription.ToLower().Contains("maximum"))||(ftpe.StatusDescription.ToLower().Contains("full")))
                        {
                            throw new ServiceFullException();
                        }

                    }
                }
                throw e;
            }
        }

        /// <summary>
        /// Aborts whatever request _Request holds. Exceptions are ignored because the request may
        /// already have finished or been aborted.
        /// </summary>
        private void Source_Canceling(object sender, EventArgs e)
        {
            try
            {
                _Request.Abort();
            }
            catch
            {
            };
        }

        /// <summary>
        /// Crée la reqête, change l'endoint en mode FTP.
        /// </summary>
        /// <param name="Uri"></param>
        /// <param name="method"></param>
        /// <param name="Resume"></param>
        private void CreateRequest(string Uri, string method, long Resume)
        {
            // This sets the process-wide ServicePointManager value on every request, allowing TLS
            // 1.0 to 1.2 when EnableSsl is on. It affects every other connection in the process
            // too.
            System.Net.ServicePointManager.SecurityProtocol =
                System.Net.SecurityProtocolType.Tls12 |
                System.Net.SecurityProtocolType.Tls11 |
                System.Net.SecurityProtocolType.Tls;

            //Construit la requête.
            _Request = (FtpWebRequest)WebRequest.Create(Uri);
            try
            {
                // Cache bypass is set where the platform allows it, and a failure to set it is
                // ignored.
                _Request.CachePolicy = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.BypassCache);
            }
            catch { }
            if (Resume > 0)
            {
                // Zero or a negative value leaves the request starting at the beginning.
                _Request.ContentOffset = Resume;
            }
            if (WebProxy != null)
            {
                _Request.Proxy = WebProxy;
            }
            // TimeOut is in seconds, and both request timeouts are in milliseconds.
            _Request.Timeout = _Timeout * 1000;
            _Request.ReadWriteTimeout = _Timeout * 1000;
            _Request.UsePassive = _Passive;
            _Request.EnableSsl = _SSL;
            _Request.UseBinary = _Binary;
            // Without keep-alive, each request opens and closes its own control connection. That
            // is why every method can build requests independently.
            _Request.KeepAlive = false;
            // Credentials come from the stored URL's User and Password on every request.
            _Request.Credentials = new NetworkCredential(this._ConnectURL.User, this._ConnectURL.Password);
            _Request.Method = method;
        }

        /// <summary>
        /// Créé une URI complète à partir des paramètres de connexions.
        /// </summary>
        /// <returns>L'URI complète.</returns>
        private string GetUri()
        {
            if ((_ConnectURL.Path == "") || (_ConnectURL.Path == Path.AltDirectorySeparatorChar.ToString()) || (_ConnectURL.Path == Path.DirectorySeparatorChar.ToString()))
            {
                return _ConnectURL.Protocol + "://" + _ConnectURL.Host + ":" + _ConnectURL.Port + "/";
            }

            // A path that already ends with "/" is not given a second one. That can happen when
            // the path came through the URL setter.
            if (_ConnectURL.Path.EndsWith("/"))
            {
                return _ConnectURL.Protocol + "://" + _ConnectURL.Host + ":" + _ConnectURL.Port + "/" + _ConnectURL.Path;
            }
            return _ConnectURL.Protocol + "://" + _ConnectURL.Host + ":" + _ConnectURL.Port + "/" + _ConnectURL.Path + "/";
        }

        /// <summary>
        /// Lis un flot de données jusqu'au bout.
        /// </summary>
        /// <param name="stream"></param>
        /// <param name="initialLength"></param>
        /// <returns></returns>
        private Byte[] ReadFully(ProgressTraitment Source, Stream stream, int initialLength)
        {
            if (initialLength < 1)
            {
                // A size below 1 falls back to a 32768-byte starting buffer.
                initialLength = 32768;
            }
            Byte[] buffer = new Byte[initialLength];
            int read = 0;

            int chunk;
            // Reads fill the buffer from the current count, with a cancel check after each chunk.
            while ((chunk = stream.Read(buffer, read, buffer.Length - read)) > 0)
            {
                Source.CancelCheck();
                read += chunk;
                // When the buffer is full, one more byte is read to tell "exactly full" from "more
                // to come". If none comes, the buffer is returned as is, with no copy.
                if (read == buffer.Length)
                {
                    int nextByte = stream.ReadByte();
                    if (nextByte == -1)
                    {
                        return buffer;
                    }
                    // The buffer doubles, and the probe byte is stored. Example with an initial
                    // size of 4 and 10 bytes of data: full at 4, grows to 8 with 5 bytes, full at
                    // 8, grows to 16 with 9 bytes, reads the last byte, and returns 10.
                    Byte[] newBuffer = new Byte[buffer.Length * 2];
                    Array.Copy(buffer, newBuffer, buffer.Length);
                    newBuffer[read] = (byte)nextByte;
                    buffer = newBuffer;
                    read++;
                }
            }

            // The final copy trims the unused tail so the array length equals the bytes read.
            Byte[] ret = new Byte[read];
            Array.Copy(buffer, ret, read);
            return ret;
        }
    }
}
