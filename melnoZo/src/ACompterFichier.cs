/*
 * Base for counters whose readings arrive as files. VaChercher gathers the files whose names match
 * the ';'-separated NameFiles masks into a fresh temporary folder, over FTP when URL.Host is set
 * and by copying from URL.Path otherwise. It can zip them into an archive folder, expands any .zip
 * files in place, then opens each file matching TypeFichier as ASCII text in _File and calls
 * Lecture. Afterwards it may delete the sources, and it removes the temporary folder. The keys of
 * dics record which source names were fetched and drive archiving, extraction and deletion.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RepGestionBase;
using RepGestionBase.Utilitaire;
using System.Data;
using TemplateObjet;
using NetworkLayer.Utilitaires;
using System.IO;
using LoadResources;
using NetworkLayer.Comm;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using ICSharpCode.SharpZipLib.Zip;
using System.Text.RegularExpressions;

namespace melnoZo
{
    public abstract class ACompterFichier : ACompter
    {
        /// <summary>
        /// _File and _FileName hold the file being read; they are set just before each Lecture
        /// call, and _File is closed after it.
        /// </summary>
        protected StreamReader _File;
        protected string _FileName = "";

        public ACompterFichier(OptionCompter OptionCompter, ProgressTraitment ProgressTraitment, RepEnvironment RepEnvironment, IDbConnection SqlConnection) : base(OptionCompter, ProgressTraitment, RepEnvironment, SqlConnection) { }

        public void AddLog(string Info, TypeLogApplicatif TypeLogApplicatif)
        {

        }

        protected override void VaChercher()
        {
            // Keys are the fetched file names (lowercased for local copies); every value is an
            // empty string.
            Dictionary<string, string> dics = new Dictionary<string, string>();
            ReplicationDaemon daemon = _RepEnvironment.Daemon;
            DirectoryInfo dossier = null;

            //Création d'un repertoire temporaire
            string RepTemp = daemon.GetNewTmpFilename();
            // A leftover folder with the same name is emptied, removed and created again here, so
            // dossier then points at an empty directory.
            if (Directory.Exists(RepTemp))
            {
                dossier = new DirectoryInfo(RepTemp);
                Message(LoadPack.StringFormat("Suppression des fichiers temporaires dans le dossier {0}", RepTemp));
                DeleteDossier(RepTemp);
                dossier = Directory.CreateDirectory(RepTemp);
            }
            else
            {
                dossier = Directory.CreateDirectory(RepTemp);
                Message(LoadPack.StringFormat("Création du dossier {0}", RepTemp));
            }

            // A non-empty host selects FTP; otherwise URL.Path is treated as a local or shared
            // folder.
            if (_OptionCompter.URL.Host != "")
            {
                //Transfert des fichiers par FTP
                FtpClient ftp = new FtpClient(daemon.Config.Proxy);
                ftp.URL = _OptionCompter.URL;
                ftp.Login(_ProgressTraitment);

                try
                {
                    // Each mask is matched against the full remote list; dics stops a file matched
                    // by two masks from being downloaded twice.
                    string[] ListeFileMask = _OptionCompter.NameFiles.Split(';');

                    string[] listeserverfile = ftp.GetFileList(_ProgressTraitment);
                    foreach (string FileMask in ListeFileMask)
                    {
                        // Masks become anchored regexes with ? as one character and * as any run,
                        // e.g. 'data??' becomes '^data(.)(.)$'; FTP matching keeps the original
                        // case.
                        string reg = "^" + FileMask + "$";
                        reg = reg.Replace("?", "(.)");
                        reg = reg.Replace("*", "(.*)");
                        Regex r = new Regex(reg);
                        foreach (string serverfile in listeserverfile)
                        {
                            // EstDansDossier refuses names that would resolve outside the
                            // temporary folder, so such a remote name is never downloaded.
                            if (r.IsMatch(serverfile) && !dics.ContainsKey(serverfile) && EstDansDossier(RepTemp, serverfile))
                            {
                                dics.Add(serverfile, "");
                                Message(LoadPack.StringFormat("Téléchargement du fichier : {0}", serverfile));
                                ftp.Download(_ProgressTraitment, serverfile, RepTemp + Path.DirectorySeparatorChar + serverfile);
                            }
                        }
                    }
                }
                finally
                {
                    ftp.Close();
                }
            }
            else
            {
                //Transfert des fichiers par copie
                 _OptionCompter.URL.Path = _OptionCompter.URL.Path.Replace('/', Path.DirectorySeparatorChar).TrimEnd(Path.DirectorySeparatorChar);
                // URL.Path has just been normalised in place to local separators with no trailing
                // one. Local matching lowercases both the mask and each file name, and the copy is
                // stored under the lowercase name, overwriting any file already there.
                string[] ListeFileMask = _OptionCompter.NameFiles.Split(';');

                FileInfo[] listeserverfile = new DirectoryInfo(_OptionCompter.URL.Path).GetFiles();
                foreach (string FileMask in ListeFileMask)
                {
                    string reg = "^" + FileMask.ToLower() + "$";
                    reg = reg.Replace("?", "(.)");
                    reg = reg.Replace("*", "(.*)");
                    Regex r = new Regex(reg);
                    foreach (FileInfo serverfile in listeserverfile)
                    {
                        if (r.IsMatch(serverfile.Name.ToLower()) && !dics.ContainsKey(serverfile.Name.ToLower()))
                        {
                            dics.Add(serverfile.Name.ToLower(), "");
                            Message(LoadPack.StringFormat("Copie du fichier : {0}", serverfile));
                            serverfile.CopyTo(RepTemp + Path.DirectorySeparatorChar + serverfile.Name.ToLower(), true);
                        }
                    }
                }
            }

            //Décompression des fichiers
            {

                //Création de l'archive
                if (_OptionCompter.Archive)
                {
                    string RepArchive = "";
                    // An empty CheminArchive falls back to an 'Archive-' folder under local
                    // application data, named after the daemon's licence.
                    if (_OptionCompter.CheminArchive != "")
                    {
                        RepArchive = _OptionCompter.CheminArchive.Replace('/', Path.DirectorySeparatorChar);
                    }
                    else
                    {
                        RepArchive = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + Path.DirectorySeparatorChar + "Archive-" + _RepEnvironment.Daemon.Licence.Name;
                    }
                    if (!Directory.Exists(RepArchive))
                    {
                        Directory.CreateDirectory(RepArchive);
                        Message(LoadPack.StringFormat("Création du dossier {0}", RepArchive));
                    }
                    // The name comes from the short date with '/' and ':' replaced by '.', so runs
                    // on the same day share one archive name and FileMode.Create replaces the
                    // earlier archive.
                    string Archive = RepArchive + Path.DirectorySeparatorChar + LoadPack.StringFormat("Archive-{0:d}.zip", DateTime.Now).Replace('/', '.').Replace(':', '.');
                    Message(LoadPack.StringFormat("Création de l'archive : {0}", Archive));
                    using (FileStream fs = new FileStream(Archive, FileMode.Create))
                    {
                        using (ZipSecurizedArchive archive = new ZipSecurizedArchive(fs))
                        {
                            archive.Password = null;
                            // Every fetched file goes into the archive under its source name, zips
                            // included, before any of them is expanded.
                            foreach (string s in dics.Keys)
                            {
                                archive.AddFile(RepTemp + Path.DirectorySeparatorChar + s.ToLower(), s);
                            }
                        }
                    }
                }

                //Décompression des archives ZIP
                foreach (string s in dics.Keys)
                {
                    // A name containing '.zip' anywhere, in any case, is treated as an archive.
                    if (s.ToUpper().IndexOf(".ZIP") >= 0)
                    {
                        FileInfo f = new FileInfo(RepTemp + Path.DirectorySeparatorChar + s);
                        Message(LoadPack.StringFormat("Extraction de {0}", s));
                        using (FileStream fs = new FileStream(RepTemp + Path.DirectorySeparatorChar + s.ToLower(), FileMode.Open))
                        {
                            using (ZipSecurizedArchiveReader sa = new ZipSecurizedArchiveReader(fs))
                            {
                                // Entries are expanded flat into the temporary folder, and the zip
                                // itself is deleted afterwards, so only its contents are read.
                                sa.SansDossier = true;
                                sa.Password = null;
                                sa.ExpandTo(RepTemp);
                            }
                        }
                        f.Delete();
                    }
                }
            }

            //Lecture des fichiers
            {
                FileSystemInfo[] listefilesys = dossier.GetFileSystemInfos();
                // An empty TypeFichier is stored back as '*', which matches every file.
                if (_OptionCompter.TypeFichier == "") _OptionCompter.TypeFichier = "*";
                string reg = "^" + _OptionCompter.TypeFichier.ToLower() + "$";
                reg = reg.Replace("?", "(.)");
                reg = reg.Replace("*", "(.*)");
                Regex r = new Regex(reg);
                // Only top-level files are read; folders are skipped.
                foreach (FileSystemInfo f in listefilesys)
                {
                    //Le fichier correspond il au type
                    if ((f.Attributes & FileAttributes.Directory) != FileAttributes.Directory)
                    {
                        if (r.IsMatch(f.Name.ToLower()))
                        {
                            _FileName = f.FullName;
                            // Files are decoded as ASCII.
                            _File = new StreamReader(f.FullName, Encoding.ASCII);
                            try
                            {
                                Lecture();
                            }
                            finally
                            {
                                _File.Close();
                            }
                        }
                    }
                }

                {
                    //Effacement des fichiers
                    if (_OptionCompter.DeleteServeur)
                    {
                        if (_OptionCompter.URL.Host != "")
                        {
                            FtpClient ftp = new FtpClient(daemon.Config.Proxy);
                            ftp.URL = _OptionCompter.URL;
                            ftp.Login(_ProgressTraitment);
                            try
                            {
                                foreach (string s in dics.Keys)
                                {
                                    ftp.DeleteRemoteFile(_ProgressTraitment, s);
                                }
                            }
                            finally
                            {
                                ftp.Close();
                            }
                        }
                        else
                        {
                            // The path normalisation is repeated here because only the copy branch
                            // performed it earlier.
                            _OptionCompter.URL.Path = _OptionCompter.URL.Path.Replace('/', Path.DirectorySeparatorChar).TrimEnd(Path.DirectorySeparatorChar);
                            //Effacement des fichiers sur le poste
                            foreach (string s in dics.Keys)
                            {
                                File.Delete(_OptionCompter.URL.Path + Path.DirectorySeparatorChar + s);
                            }
                        }
                    }

                    //Effacement du repertoire temporaire
                    DeleteDossier(dossier);
                }
            }
        }

        /// <summary>
        /// Resolves both paths to full form and checks, ignoring case, that the candidate starts
        /// with the base plus a separator; e.g. '../x' under base /tmp/a resolves to /tmp/x and is
        /// refused.
        /// </summary>
        private static bool EstDansDossier(string dossierBase, string nom)
        {
            string baseComplete = Path.GetFullPath(dossierBase).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string cheminComplet = Path.GetFullPath(Path.Combine(baseComplete, nom));
            return cheminComplet.StartsWith(baseComplete, StringComparison.OrdinalIgnoreCase);
        }

        private void DeleteDossier(string chemindetravail)
        {
            DirectoryInfo datatemp = new DirectoryInfo(chemindetravail);
            DeleteDossier(datatemp);
        }
        /// <summary>
        /// Removes the top-level files, then the directory; Directory.Delete here is non-recursive,
        /// so the folder must hold no subfolders.
        /// </summary>
        private void DeleteDossier(DirectoryInfo directory)
        {
            FileInfo[] fichiers = directory.GetFiles();
            foreach (FileInfo fichier in fichiers)
                fichier.Delete();
            directory.Delete();
        }
    }
}
