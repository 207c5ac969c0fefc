/*
 * Moves files between the local disk and a replication server whose commands travel as text
 * queries through a RepStream. Upload sends each file in base64 chunks, each with its offset and
 * an MD5, then finalizes it under a given name or one the server chooses. Download picks a
 * transport from the prefix of the remote name: chunked retrieval over the replicator, HTTP
 * through a server-issued download id, or FTP, either direct or through a licence-based proxy.
 * Each public transfer holds the replicator's idle-check mutex and raises its counter for the
 * whole call. An optional ResumePoint lets an interrupted download continue from its temporary
 * file.
 */
using System;
using NetworkLayer.Comm;
using NetworkLayer.Utilitaires;
using LoadResources;
using JaldaNex;
using System.Security.Cryptography;
using System.IO;
using TemplateObjet;
using System.Net;
using logger;
using System.Reflection;
using System.IO.Compression;
using System.Text;

namespace RepClient
{
   public class RepFileExchange
   {
      /// <summary>
      /// Remote names with this prefix go to _HttpDownload. Download also rewrites file-prefixed
      /// names to this prefix when the service handles the file protocol and the runtime is not
      /// Mono.
      /// </summary>
      public static string HttpFileProtocol = "http://me/";
      public static string FileProtocol = "file://";
      public static string ProxyProtocol = "proxy://";
      /// <summary>
      /// Host name that GetProxyURL puts into the proxy FTP URL used for proxy-prefixed downloads.
      /// </summary>
      public static string ProxyURL = "fileproxy.example";
      public static int ProxyTTL = 24;
      public VLogger _Logs;
        
      /// <summary>
      /// When set, downloads record which temporary file belongs to which local file. A failed
      /// chunked download then keeps its partial file, and the next call appends to it instead of
      /// starting over.
      /// </summary>
      public NetworkLayer.Utilitaires.ResumeTransfertCapability ResumePoint;
      /// <summary>
      /// Only read by Upload. When false, each FILE STORE packet has zipping turned off; otherwise
      /// the packet keeps the zipping that BuildQuery gave it.
      /// </summary>
      public bool UseZipping;
      #region Exceptions
      /// <summary>
      /// Thrown whenever the server answers ServiceDownloadFull, an FTP client reports a full
      /// service, or an HTTP download gets 503 Service Unavailable. Callers can then retry later
      /// instead of treating it as a plain I/O error.
      /// </summary>
      public class ServiceFullException : Exception
      {
         public ServiceFullException()
            : base(LoadPack.Translate("Les espaces transferts de données sont actuellement tous occupés. Réessayez plus tard !"))
         { }
      }
      public class BaseInPreparation : Exception
      {
         public BaseInPreparation()
            : base(LoadPack.Translate("La base de données est en préparation sur le poste superviseur. Réessayez plus tard !"))
         { }
      }
      #endregion
      #region ExchangeFileName
      /// <summary>
      /// Pairs a local path with a remote name. LocalFilename is fixed, but RemoteFilename stays
      /// writable because Upload stores the server-assigned name into it when it starts out empty.
      /// </summary>
      public class ExchangeFileName
      {
         /// <summary>
         /// Uses the same name on both sides.
         /// </summary>
         public ExchangeFileName(string Filename)
            : this(Filename, Filename)
         {
         }
         public readonly string LocalFilename = "";
         public string RemoteFilename = "";
         public ExchangeFileName(string Local, string Remote)
         {
            LocalFilename = Local;
            RemoteFilename = Remote;
         }
      }
      #endregion
      #region API
      public event NetworkLayer.Utilitaires.FtpClient.GetTmpFileEventHandler GetTmpFileEvent;
      /// <summary>
      /// Percentages in the arguments run from 0 to 100. The last event of a transfer has a null
      /// CurrentFile and 100 for both values.
      /// </summary>
      public delegate void EventProgressChangeHandler(RepFileExchange Source, EventProgressChangeEventArgs Args);
      public event EventProgressChangeHandler Progress;
      public readonly RepStream Replicateur;
      public VNWURL WebProxyURL;
      public object Tag;
      #region Events
      public class EventProgressChangeEventArgs
      {
         public readonly ProgressTraitment Traitment;
         public readonly ExchangeFileName CurrentFile;
         public readonly float CurrentFileProgress;
         public readonly float GeneralProgress;
         internal EventProgressChangeEventArgs(ProgressTraitment Traitment, ExchangeFileName CurrentFile, float CurrentFileProgress, float GeneralProgress)
         {
            this.Traitment = Traitment;
            this.CurrentFile = CurrentFile;
            this.CurrentFileProgress = CurrentFileProgress;
            this.GeneralProgress = GeneralProgress;
         }
      }
      #endregion

      public RepFileExchange(RepStream replicateur, VNWURL WebProxyURL)
         : this(RensarenLogs.logs, replicateur, WebProxyURL)
      { }
      /// <summary>
      /// Chunk size in bytes for both upload reads and FILE RETRIEVE requests. Base64 grows each
      /// full chunk to 21848 characters inside the query (16384 bytes, 5462 groups of three, four
      /// characters per group).
      /// </summary>
      public int BufferSize = 16 * 1024;
      public RepFileExchange(VLogger Logger, RepStream replicateur, VNWURL WebProxyURL)
      {
         if (replicateur == null)
         {
            // A replicator is required because every transfer path, even FTP through the proxy,
            // reads its licence or sends commands through it.
            throw new ArgumentException();
         }
         _Logs = Logger;
         Replicateur = replicateur;
         this.WebProxyURL = WebProxyURL;
      }
      /// <summary>
      /// The GetTmpFileEvent handler can supply a path through the shared event args. If no handler
      /// is attached or it leaves the name empty, Path.GetTempFileName creates an empty file with a
      /// unique name.
      /// </summary>
      private string CreateTmpFile()
      {
         string TmpFile = "";
         if (GetTmpFileEvent != null)
         {
            NetworkLayer.Utilitaires.FtpClient.GetTmpFileEventArgs CreateFile = new NetworkLayer.Utilitaires.FtpClient.GetTmpFileEventArgs();
            GetTmpFileEvent(this, CreateFile);
            TmpFile = CreateFile.TmpFilename;
         }
         if (TmpFile == "")
         {
            TmpFile = Path.GetTempFileName();
         }
         return TmpFile;
      }
      /// <summary>
      /// Builds FTP credentials from the licence: the user name is "proxy" followed by the licence
      /// id, and the password is the licence passphrase option.
      /// </summary>
      public static VNWURL GetProxyURL(JaldaNex.JaldaNex Licence)
      {
         VNWURL URL = new VNWURL();
         URL.Host = ProxyURL;
         URL.Protocol = "pftps";
         URL.User = "proxy" + Licence.LicenceID;
         URL.Password = Licence.GetOption(JaldaNexOptions.Passphrase);
         // If a marker file exists, the plain "pftp" scheme replaces "pftps". Any error while
         // checking for it is swallowed, which leaves the secure scheme in place.
         try
         {
            if (File.Exists(@"/etc/Rensaren/proxy-ssl-disabled"))
            {
               URL.Protocol = "pftp";
            }
         }
         catch { }
         return URL;
      }
      public void DeleteRemoteFile(ProgressTraitment DeleteTraitment, string RemoteName)
      {
         RepStream Repli = Replicateur;
         // The idle-check mutex is taken before the try, so the finally only releases a mutex this
         // call really holds. The counter goes up inside the lock and back down before the
         // release.
         DeleteTraitment.CancelableWaitOne(Repli.ShouldSuspendIdleCheckMutex);
         try
         {
            Repli.ShouldSuspendIdleCheckCounter++;
            RepMessage answer;
            answer = Replicateur.Send(DeleteTraitment,
                  VNWPacket.BuildQuery(string.Format("FILE DELETE \"{0}\"", RemoteName)));
            // Any answer other than OK becomes an IOException whose message is the server's error
            // text.
            if (answer.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
               throw new IOException(answer.StrErr);
         }
         finally
         {
            Repli.ShouldSuspendIdleCheckCounter--;
            Repli.ShouldSuspendIdleCheckMutex.ReleaseMutex();
         }
      }
      public void Upload(ProgressTraitment Traitment, ExchangeFileName[] Filenames)
      {
         RepStream Repli = Replicateur;
         Traitment.CancelableWaitOne(Repli.ShouldSuspendIdleCheckMutex);
         try
         {
            Repli.ShouldSuspendIdleCheckCounter++;
            int i;
            // For each file, the upload goes CREATE with the length, then STORE chunks, then
            // FINALIZE. A failure at any step throws, and later files are not attempted.
            for (i = 0; i < Filenames.Length; i++)
            {
               if (Traitment != null)
               {
                  Traitment.CancelCheck();
               }
               if (Progress != null)
               {
                  // General progress before a file starts counts only the files already done: with
                  // 4 files, the third starts at 2 * 100 / 4 = 50.
                  Progress(this, new EventProgressChangeEventArgs(Traitment, Filenames[i], 0, i * 100f / Filenames.Length));
               }
               FileStream fs = null;
               try
               {
                  // FileMode.Open throws if the local file is missing. The finally below closes
                  // the stream however the upload ends.
                  fs = File.Open(Filenames[i].LocalFilename, FileMode.Open);
                  long fileLength = fs.Length;
                  RepMessage message;
                  message = Replicateur.Send(Traitment,
                     VNWPacket.BuildQuery(@"FILE CREATE " + fileLength));
                  if (message.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                  {
                     //vérifier ici si c'est pour un manque de place sur le serveur
                     if (message.AnswerCode == RepClient.RepMessaging.RepProtocol.ServiceDownloadFull)
                     {
                        throw new ServiceFullException();
                     }
                     else
                     {
                        throw new IOException(LoadPack.StringFormat("Erreur à la création du fichier sur le serveur ({0})", message.StrErr));
                     }
                  }
                  // On success, the CREATE answer's error field carries the server-side working
                  // path that later STORE and FINALIZE commands refer to.
                  string path = message.StrErr;
                  {
                     byte[] data = new byte[BufferSize];
                     int lus = data.Length;
                     long total = 0;
                     // Starting lus at the buffer length makes the first read happen. The loop
                     // stops after the first short read: a 40000-byte file gives reads of 16384,
                     // 16384 and 7232 bytes. A length that is an exact multiple ends with a read
                     // of 0 bytes, and no packet is sent for it.
                     while (lus == data.Length)
                     {
                        if (Traitment != null)
                        {
                           Traitment.CancelCheck();
                        }
                        lus = fs.Read(data, 0, data.Length);
                        if (lus > 0)
                        {
                           StringBuilder Packet = new StringBuilder();
                           Packet.Append("FILE STORE \"");
                           Packet.Append(path);
                           Packet.Append("\" ");
                           // The offset is the count of bytes already accepted, so the server can
                           // place each chunk, and the MD5 of just this chunk lets it check the
                           // data.
                           Packet.Append(total.ToString());
                           Packet.Append(" ");
                           Packet.Append(Md5Hash.HexaHash(data, lus));
                           Packet.Append(" ");
                           Packet.Append(Convert.ToBase64String(data, 0, lus));
                           VNWPacket p = VNWPacket.BuildQuery(Packet.ToString());
                           Packet = null;
                           if (!UseZipping)
                           {
                              p.SetZipping(VNWZipping.None);
                           }
                           message = Replicateur.Send(Traitment, p);
                           if (message.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                           {
                              if (message.AnswerCode == RepClient.RepMessaging.RepProtocol.ServiceDownloadFull)
                              {
                                 throw new ServiceFullException();
                              }
                              else
                              {
                                 throw new IOException( LoadPack.StringFormat("Erreur au chargement du fichier sur le serveur ({0})", message.StrErr));
                              }
                           }
                           // The offset moves only after the server accepted the chunk. A failed
                           // chunk therefore throws with total still pointing at it.
                           total += lus;
                           if (Progress != null)
                           {
                              // Integer percentages weight every earlier file by the current
                              // file's length. For the second of two files (i = 1) half sent, the
                              // result is (L + L/2) * 100 / (2L) = 75.
                              Progress(this, new EventProgressChangeEventArgs(Traitment, Filenames[i], total * 100 / fileLength, ((i * fileLength + total) * 100) / (fileLength * Filenames.Length)));
                           }
                        }
                     }
                     // An empty remote name asks the server to choose a unique one. That name
                     // comes back in the answer and is written into the caller's array element, so
                     // the caller can read it after Upload returns.
                     if (Filenames[i].RemoteFilename == "")
                     {
                        message = Replicateur.Send(Traitment,
                           VNWPacket.BuildQuery(@"FILE FINALIZEUNIQUE """ + path + '"'));
                        if (message.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                        {
                           throw new IOException( LoadPack.StringFormat("Erreur à la finalisation du téléchargement du fichier sur le serveur ({0})", message.StrErr));
                        }
                        Filenames[i].RemoteFilename = message.StrErr;
                     }
                     else
                     {
                        // Otherwise the working path is renamed to the requested remote name.
                        message = Replicateur.Send(Traitment,
                           VNWPacket.BuildQuery(
                              string.Format(@"FILE FINALIZE ""{0}"" ""{1}""", path, Filenames[i].RemoteFilename)
                           )
                        );
                     }
                     if (message.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                     {
                        throw new IOException( LoadPack.StringFormat("Erreur à la finalisation du téléchargement du fichier sur le serveur ({0})", message.StrErr));
                     }
                  }
               }
               finally
               {
                  if (fs != null)
                     fs.Close();
               }
            }
            if (Progress != null)
            {
               Progress(this, new EventProgressChangeEventArgs(Traitment, null, 100, 100));
            }
         }
         finally
         {
            Repli.ShouldSuspendIdleCheckCounter--;
            Repli.ShouldSuspendIdleCheckMutex.ReleaseMutex();
         }

      }

      public void Download(ProgressTraitment Traitment, ExchangeFileName[] Filenames, bool CreateAlternateTmpFile)
      {
         Download(Traitment, Filenames, CreateAlternateTmpFile, false);
      }
      public void Download(ProgressTraitment Traitment, string RemoteName, string LocalName, bool CreateAlternateTmpFile)
      {
         Download(Traitment, new ExchangeFileName[] { new ExchangeFileName(LocalName, RemoteName) }, CreateAlternateTmpFile);
      }
      public void Download(ProgressTraitment Traitment, string RemoteName, string LocalName, bool CreateAlternateTmpFile, bool DownloadUpdateFromZalvaren)
      {
         Download(Traitment, new ExchangeFileName[] { new ExchangeFileName(LocalName, RemoteName) }, CreateAlternateTmpFile, DownloadUpdateFromZalvaren);
      }
      /// <summary>
      /// Returns only after every file has been handled through the transport chosen by its name's
      /// prefix. Names without a recognised prefix fall through to chunked replicator retrieval and
      /// keep their full text.
      /// </summary>
      public void Download(ProgressTraitment Traitment, ExchangeFileName[] Filenames, bool CreateAlternateTmpFile, bool DownloadUpdateFromZalvaren)
      {
         RepStream Repli = Replicateur;
         Traitment.CancelableWaitOne(Repli.ShouldSuspendIdleCheckMutex);
         try
         {
            int NbFiles = Filenames.Length;
            Repli.ShouldSuspendIdleCheckCounter++;
            for (int i = 0; i < NbFiles; i++)
            {
               if (Traitment != null)
               {
                  Traitment.CancelCheck();
               }
               if (Progress != null)
               {
                  Progress(this, new EventProgressChangeEventArgs(Traitment, Filenames[i], 0, i * 100f / NbFiles));
               }
               string FileName = Filenames[i].RemoteFilename;
               bool UseVDLDProtocol = true;
               // Mono is detected by the presence of the Mono.Runtime type. Under Mono,
               // file-prefixed names are never rewritten to the HTTP prefix and stay on chunked
               // retrieval.
               bool isMono = (Type.GetType("Mono.Runtime") != null);
               if (!isMono && FileName.StartsWith(FileProtocol) && Replicateur.CurrentService.FileProtocolHandled > 0)
               {
                  FileName = HttpFileProtocol + FileName.Substring(FileProtocol.Length);
               }

               // After the prefix is stripped, the rest is the path the replicator commands use,
               // and UseVDLDProtocol stays true.
               if (FileName.StartsWith(FileProtocol))
               {
                  FileName = FileName.Substring(FileProtocol.Length);
               }
               else if (FileName.StartsWith(HttpFileProtocol))
               {
                  UseVDLDProtocol = false;
                  _HttpDownload(Traitment, new ExchangeFileName(Filenames[i].LocalFilename, FileName), i, Filenames.Length, CreateAlternateTmpFile);
               }
               else
               {
                  if (FileName.StartsWith(ProxyProtocol))
                  {
                     FileName = FileName.Substring(ProxyProtocol.Length);
                     UseVDLDProtocol = false;

                     //le PDA et le serveur ZALVAREN peuvent échanger avec un proxy web
                     FtpClient Client = new FtpClient(_Logs, WebProxyURL);
                     // The FTP client asks this exchange for temporary files, so a GetTmpFileEvent
                     // handler here also governs the FTP downloads.
                     Client.GetTmpFileEvent += new FtpClient.GetTmpFileEventHandler(delegate(object Source, FtpClient.GetTmpFileEventArgs Args) { Args.TmpFilename = CreateTmpFile(); });
                     Client.URL = GetProxyURL(Replicateur.CurrentLicence);
                     Client.ResumePoint = this.ResumePoint;
                     try
                     {
                        Client.Login(Traitment);
                        if (Progress != null)
                        {
                           Client.DownloadProgress += delegate(FtpClient Client2, FtpClient.DownloadProgressEventArgs Args)
                           {
                              // General progress comes from the FTP client's per-file percentage.
                              // With i = 1 of 4 files at 50%, (100 + 50) * 100 / 400 = 37.
                              Progress(this, new EventProgressChangeEventArgs(Traitment, Filenames[i], Args.PercentProgress, (i * 100 + Args.PercentProgress) * 100 / (100 * NbFiles)));
                           };
                        }
                        // Passing the shared ResumePoint above lets the FTP client resume by its
                        // own rules.
                        Client.Download(Traitment, FileName, Filenames[i].LocalFilename);
                     }
                     catch (FtpClient.ServiceFullException)
                     {
                        throw new ServiceFullException();
                     }
                     finally
                     {
                        Client.Close();
                     }
                  }
                  else if (FileName.StartsWith("ftp://") || FileName.StartsWith("pftp://") || FileName.StartsWith("ftps://") || FileName.StartsWith("pftps://"))
                  {
                     // Pas de protocol zalvaren pour les téléchargements externes.
                     UseVDLDProtocol = false;


                     FtpClient Client = new FtpClient(_Logs, WebProxyURL);
                     Client.GetTmpFileEvent += new FtpClient.GetTmpFileEventHandler(delegate(object Source, FtpClient.GetTmpFileEventArgs Args) { Args.TmpFilename = CreateTmpFile(); });
                     // The whole remote name is parsed as a URL, and only its path is passed to
                     // Download once the client holds the host and credentials.
                     Client.URL = VNWURL.FromString(FileName);
                     Client.ResumePoint = this.ResumePoint;
                     try
                     {
                        FileName = Client.URL.Path;
                        Client.Login(Traitment);
                        if (Progress != null)
                        {
                           Client.DownloadProgress += delegate(FtpClient Client2, FtpClient.DownloadProgressEventArgs Args)
                           {
                              Progress(this, new EventProgressChangeEventArgs(Traitment, Filenames[i], Args.PercentProgress, (i * 100 + Args.PercentProgress) * 100 / (100 * NbFiles)));
                           };
                        }
                        Client.Download(Traitment, FileName, Filenames[i].LocalFilename);
                     }
                     catch (FtpClient.ServiceFullException)
                     {
                        throw new ServiceFullException();
                     }
                     finally
                     {
                        Client.Close();
                     }
                  }

               }
               if (UseVDLDProtocol)
               {
                  // FILE OPEN-DISTANT asks the server to fetch the file first. It must succeed
                  // before FILE SIZE, which is why it comes first.
                  if (DownloadUpdateFromZalvaren)
                  {
                     RepMessage answer = Replicateur.Send(Traitment,
                        VNWPacket.BuildQuery(string.Format("FILE OPEN-DISTANT \"{0}\"", FileName)));
                     if (answer.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                     {
                        if (answer.AnswerCode == RepClient.RepMessaging.RepProtocol.ServiceDownloadFull)
                        {
                           throw new ServiceFullException();
                        }
                        throw new Exception(LoadPack.StringFormat("Impossible de rapatrier le fichier du service superviseur (Erreur du réplicateur : {0})", answer.StrErr));
                     }
                  }


                  RepMessage message = Replicateur.Send(Traitment,
                     VNWPacket.BuildQuery(string.Format("FILE SIZE \"{0}\"", FileName)));
                  if (message.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                  {
                     if (message.AnswerCode == RepClient.RepMessaging.RepProtocol.ServiceDownloadFull)
                     {
                        throw new ServiceFullException();
                     }
                     throw new System.Exception(LoadPack.StringFormat("Impossible de rétribuer la taille du fichier (Erreur du réplicateur : {0})", message.StrErr));
                  }
                  // The size comes back as decimal text in the error field. Text that is not a
                  // number makes Convert.ToInt64 throw here.
                  long fileLength = Convert.ToInt64(message.StrErr);
                  long lus = this.BufferSize;
                  string TmpName = "";

                  // With a length of 0, no chunk is requested and no local file is created or
                  // replaced. Only the resume job is cleared below.
                  if (fileLength > 0)
                  {
                     Stream fsW = null;
                     long total = 0;
                     if (this.ResumePoint != null)
                     {
                        // A non-empty name from the resume point means an earlier attempt left a
                        // partial file. Opening it in append mode and taking its length as total
                        // makes the next RETRIEVE ask for the bytes after it.
                        TmpName = this.ResumePoint.GetCurrentJob(Filenames[i].LocalFilename);
                        if (TmpName != "")
                        {
                           fsW = File.Open(TmpName, FileMode.Append);
                           total = fsW.Length;
                           _Logs.AddNotice(LoadPack.StringFormat("Reprise du téléchargement, {0:p0} déjà fait !", (double)total / fileLength));
                        }
                     }
                     if (fsW == null)
                     {
                        if (CreateAlternateTmpFile)
                        {
                           TmpName = CreateTmpFile();
                        }
                        else
                        {
                           TmpName = Filenames[i].LocalFilename;
                        }
                        // FileMode.Create truncates any existing file. The job is registered
                        // straight after, so a failure from here on can be resumed.
                        fsW = File.Open(TmpName, FileMode.Create);
                        total = 0;
                        if (this.ResumePoint != null)
                        {
                           this.ResumePoint.RegisterJob(Filenames[i].LocalFilename, TmpName);
                        }
                     }

                     try
                     {
                        // Each request asks for BufferSize bytes at offset total, and the reply
                        // carries them in base64. An empty reply, or one shorter than the buffer,
                        // ends the loop: a 20000-byte file gives 16384 and then 3616 bytes.
                        while (lus == this.BufferSize)
                        {
                           if (Traitment != null)
                           {
                              Traitment.CancelCheck();
                           }
                           message = Replicateur.Send(Traitment,
                              VNWPacket.BuildQuery(string.Format("FILE RETRIEVE \"{0}\" {1} {2}", FileName, total, this.BufferSize)));
                           if (message.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                           {
                              if (message.AnswerCode == RepClient.RepMessaging.RepProtocol.ServiceDownloadFull)
                              {
                                 throw new ServiceFullException();
                              }
                              else
                              {
                                 throw new System.Exception(LoadPack.StringFormat("Impossible de rétribuer le fichier (Erreur du réplicateur : {0})", message.StrErr));
                              }
                           }
                           if (message.StrErr != "")
                           {
                              byte[] data = Convert.FromBase64String(message.StrErr);

                              fsW.Write(data, 0, data.Length);
                              total += data.Length;
                              lus = data.Length;
                           }
                           else
                           {
                              lus = 0;
                           }
                           if (Progress != null)
                           {
                              // The same integer weighting as Upload: earlier files count as
                              // fileLength each.
                              Progress(this, new EventProgressChangeEventArgs(Traitment, Filenames[i], total * 100 / fileLength, ((i * fileLength + total) * 100) / (fileLength * NbFiles)));
                           }
                        }
                        if (Progress != null)
                        {
                           Progress(this, new EventProgressChangeEventArgs(Traitment, Filenames[i], 100, ((i * fileLength + total) * 100) / (fileLength * NbFiles)));
                        }
                        fsW.Close();
                        fsW = null;
                        if (CreateAlternateTmpFile)
                        {
                           // Deleting first is needed because File.Move fails when the target
                           // already exists.
                           File.Delete(Filenames[i].LocalFilename);
                           File.Move(TmpName, Filenames[i].LocalFilename);
                        }
                     }
                     catch (Exception ex)
                     {
                        if (fsW != null)
                        {
                           fsW.Close();
                        }
                        // Without a resume point the partial file can never be resumed, so it is
                        // deleted. With one, it is kept for the next attempt.
                        if (this.ResumePoint == null)
                        {
                           File.Delete(TmpName);
                        }
                        throw ex;
                     }
                  }
                  // This is reached only when no exception escaped, so a failed download stays
                  // registered for a later resume.
                  if (this.ResumePoint != null)
                  {
                     this.ResumePoint.UnregisterJob(Filenames[i].LocalFilename);
                  }
               }





            }
            if (Progress != null)
            {
               Progress(this, new EventProgressChangeEventArgs(Traitment, null, 100, 100));
            }
         }
         finally
         {
            Repli.ShouldSuspendIdleCheckCounter--;
            Repli.ShouldSuspendIdleCheckMutex.ReleaseMutex();
         }
      }


      /// <summary>
      /// Downloads over HTTP. Remote names with the HTTP prefix are first turned by a FILE HTTP
      /// query into a download id, a size and flags for decryption and decompression. The file is
      /// then fetched from the replicator's host and port under downloads/ followed by the id. A
      /// 503 response becomes ServiceFullException.
      /// </summary>
      private void _HttpDownload(ProgressTraitment Source, RepFileExchange.ExchangeFileName ExFile, int currentFileIndex, int NbFiles, bool CreateAlternateTmpFile)
      {
         string PathToDownload;
         bool NeedUnCrypt = false;
         RepClient.Utilitaires.HttpDownloadArgs fileProperties = null;
         //it's a zalvaren protocol http://me/
         if (ExFile.RemoteFilename.StartsWith(HttpFileProtocol))
         {
            NeedUnCrypt = true;
            RepMessage message = Replicateur.Send(Source,
               VNWPacket.BuildQuery(string.Format("FILE HTTP \"{0}\"", ExFile.RemoteFilename.Substring(HttpFileProtocol.Length))));
            if (message.AnswerCode == RepClient.RepMessaging.RepProtocol.OK && message.StrErr != "")
            {
               fileProperties = Utilitaires.HttpDownloadArgs.FromString(message.StrErr);
               PathToDownload = new VNWURL(Replicateur.Host, (ushort)Replicateur.Port)
               {
                  Path = "downloads/" + fileProperties.DownloadID,
                  Protocol = "http"
               }.ToString();
            }
            else
            {
               throw new System.Exception(LoadPack.StringFormat("Impossible de rétribuer le fichier (Erreur du réplicateur : {0})", message.StrErr));
            }
         }
         else
         {
            PathToDownload = ExFile.RemoteFilename;
         }

         string CurDownload = string.Empty;


         Stream fsW = null;
         HttpWebRequest request = (HttpWebRequest)WebRequest.Create(PathToDownload);

         if (this.ResumePoint != null)
         {
            CurDownload = this.ResumePoint.GetCurrentJob(ExFile.LocalFilename);
            if (CurDownload != "")
            {
               // The resumed file is opened without truncation. When it is not empty, a Range
               // header asks for everything from its current length onward.
               fsW = File.Open(CurDownload, FileMode.OpenOrCreate, FileAccess.Write);
               if (fsW.Length > 0)
               {
                  // Range is a restricted header for HttpWebRequest, so it goes through the
                  // non-public AddWithoutValidate method, which bypasses the check that a plain
                  // Add would apply.
                  httpWebRequestAddRangeHelper.Invoke(request.Headers, new object[] { "Range", "bytes=" + fsW.Length.ToString() });
                  _Logs.AddNotice(LoadPack.StringFormat("Reprise du téléchargement, {0}% déjà fait !", (int)Math.Round((double)fsW.Length / fileProperties.Size * 100d)));
               }
            }
         }
         if (fsW == null)
         {
            if (CreateAlternateTmpFile)
            {
               CurDownload = CreateTmpFile();
            }
            else
            {
               CurDownload = ExFile.LocalFilename;
            }
            fsW = File.Open(CurDownload, FileMode.Create, FileAccess.Write);
            if (this.ResumePoint != null)
            {
               this.ResumePoint.RegisterJob(ExFile.LocalFilename, CurDownload);
            }
         }

         try
         {
            using (WebResponse response = request.GetResponse())
            {
               string range = response.Headers[HttpResponseHeader.ContentRange];
               // A Content-Range answer such as "bytes 1000-4999/5000" gives a start of 1000, and
               // writing continues from there. Without that header the stream stays at position 0,
               // so a full response overwrites the file from its start.
               if (range != null && range.IndexOf("-") > 0)
               {
                  long debut = long.Parse(range.Substring(@"bytes ".Length, range.IndexOf("-") - @"bytes ".Length));
                  fsW.Seek(debut, SeekOrigin.Begin);
               }
               Stream stream = response.GetResponseStream();
               if (NeedUnCrypt)
               {
                  if (fileProperties.HaveToUnCrypt)
                  {
                     // Decryption wraps the raw stream before decompression, so the data is
                     // decrypted first and then gunzipped.
                     stream = new CryptoStream(stream, Replicateur.ServerCaps.CryptProvider.CreateDecryptor(), CryptoStreamMode.Read);
                  }
                  if (fileProperties.HaveToUnCommpress)
                  {
                     stream = new GZipStream(stream, CompressionMode.Decompress);
                  }
               }
               try
               {
                  VNWPacket packet = VNWPacket.BuildQuery("PING");

                  byte[] buff = new byte[512 * 64];
                  // Counting from the file position makes the progress include bytes kept from an
                  // earlier attempt.
                  long count = fsW.Position;
                  DateTime dateLastSend = DateTime.Now;
                  int read = 0;
                  do
                  {
                     read = stream.Read(buff, 0, buff.Length);
                     count += read;
                     if (read > 0)
                     {
                        fsW.Write(buff, 0, read);
                     }


                     if (Progress != null && fileProperties.Size > 0)
                     {
                        // Progress is reported only when the size is known and positive, so the
                        // divisions stay away from zero.
                        Progress(this, new EventProgressChangeEventArgs(Source, ExFile, count * 100 / fileProperties.Size, (currentFileIndex * fileProperties.Size + count) * 100 / (fileProperties.Size * NbFiles)));
                     }

                     TimeSpan span = DateTime.Now - dateLastSend;
                     // A PING goes over the replicator at most once a minute while the HTTP read
                     // runs, so that session keeps seeing traffic during long downloads.
                     if (span.TotalSeconds > 60)
                     {
                        Replicateur.Send(Source, packet);
                        dateLastSend = DateTime.Now;
                     }
                  }
                  while (read > 0);
                  // The temporary file replaces the target only when it differs from it. fsW is
                  // closed and nulled first so the file can be moved and the outer finally does
                  // not close it twice.
                  if (ExFile.LocalFilename != CurDownload)
                  {
                     fsW.Close();
                     fsW = null;
                     File.Delete(ExFile.LocalFilename);
                     File.Move(CurDownload, ExFile.LocalFilename);
                     if (this.ResumePoint != null)
                     {
                        this.ResumePoint.UnregisterJob(ExFile.LocalFilename);
                     }
                  }
               }
               finally
               {
                  stream.Close();
               }
            }
         }
         catch (WebException wEx)
         {
            //if the service is full dispatch this
            if (wEx.Response != null && ((HttpWebResponse)wEx.Response).StatusCode == HttpStatusCode.ServiceUnavailable)
            {
               throw new ServiceFullException();
            }
            throw wEx;
         }
         finally
         {
            if (fsW != null)
            {
               fsW.Close();
            }
         }
      }

      private static MethodInfo httpWebRequestAddRangeHelper = typeof(WebHeaderCollection).GetMethod("AddWithoutValidate", BindingFlags.Instance | BindingFlags.NonPublic);
      #endregion
    }
}
