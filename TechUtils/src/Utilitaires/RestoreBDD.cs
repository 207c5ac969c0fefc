/*
 * Restores the configured database from a gzip-compressed SQL script by piping it into psql. The
 * file name and the retag option come from the restore form, through OnUserInterfaceLaunched,
 * before Run starts. Run locates psql and checks that the archive decompresses completely. It then
 * drops every table and view and streams the script into psql. Afterwards it empties two working
 * tables, may retag the base, and records the restore date. Finally it grants read access to the
 * read-only user and writes the NUR value. The connection opened at the start is released whatever
 * happens.
 */
using System;
using System.Text;
using System.Windows.Forms;
using TechUtils.InterfaceUtiltaires;
using RepCommon;
using System.IO;
using NetworkLayer.Utilitaires;
using System.Diagnostics;
using RepGestionSQL;
using TemplateObjet;
using ICSharpCode.SharpZipLib.GZip;
using LoadResources;
using System.Data;

namespace TechUtils.Utilitaires
{
    public class RestoreBDD : IUtilitaires
    {
        /// <summary>
        /// Path of the compressed script to restore, set from the form before Run reads it.
        /// </summary>
        private String _Filename = "";
        /// <summary>
        /// When true, Run calls ChangeBDDTag with the current time after the import.
        /// </summary>
        private Boolean _ReTagBase;

        public override string ToString()
        {
            return "Restauration de base de données";
        }

        public override Form OnUserInterfaceLaunch()
        {
            // Only the master service may restore. On other services the form is never created.
            if (!Configuration.IsMasterRep) throw new Exception("Cet utilitaire ne concerne que le service TLR. Vous semblez souhaiter l'utiliser sur un service secondaire ?!");
            return new InterfaceRestauration();
        }

        public override string OnUserInterfaceLaunched(Form InterfaceUtilisateur)
        {
            InterfaceRestauration i = (InterfaceRestauration)InterfaceUtilisateur;
            // These values are copied here because Run has no access to the form; this hook must
            // therefore run before Run.
            _Filename = i.Filename;
            _ReTagBase = i.ReTag;
            return base.OnUserInterfaceLaunched(InterfaceUtilisateur);
        }

        /// <summary>
        /// Finds the folder that contains UtilityName and stores it, with a trailing separator, in
        /// RecordedPath. Run passes Configuration.BddSaveUtilities, so that setting is updated for
        /// the later psql call. If the tool is found nowhere, it throws FileNotFoundException.
        /// </summary>
        private void CheckOrFindUtilityTool(ref String RecordedPath, String CommonPlace, String UtilityName)
        {
            //On commence par regarder si on a déjà un chemin valide enregistré dans le dossier en cours
            if (File.Exists(RecordedPath + UtilityName)) return;
            //Si on ne l'a pas fait, on cherche dans les dossiers courants
            String FoundPath = "";
            // On Unix, CommonPlace is ignored and /usr, /opt and finally the whole tree under /
            // are searched, stopping at the first hit.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                //On sera peut-être plus chanceux dans les dossiers communs
                FoundPath = LookForFile("/usr", UtilityName);
                if (FoundPath == "")
                {
                    FoundPath = LookForFile("/opt", UtilityName);
                    if (FoundPath == "")
                        FoundPath = LookForFile("/", UtilityName);
                }
            }
            else
            {
                try
                {
                    //On regarde dans les endroits communs sous Windows
                    String Essai = CommonPlace;
                    // Any error in a Windows search step is swallowed, and FoundPath stays empty
                    // so the next, wider step runs.
                    FoundPath = LookForFile(Essai, UtilityName);
                }
                catch { }
                if (FoundPath == "")
                {
                    //Si on a pas trouvé, on recherche dans le dossier de l'exe
                    try
                    {
                        String Essai = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName) + Path.DirectorySeparatorChar;
                        FoundPath = LookForFile(Essai, UtilityName);
                    }
                    catch { }
                }
                if (FoundPath == "")
                {
                    //Si on a pas trouvé, on recherche en dehors de C:, mais dans le lecteur qui en contient le dossier d'installation
                    try
                    {
                        // This step searches the root of the system drive, but only when it
                        // differs from the current directory's root.
                        String Essai = Path.GetPathRoot(Environment.SystemDirectory);
                        if (Essai != Path.GetPathRoot(Environment.CurrentDirectory))
                            FoundPath = LookForFile(Essai, UtilityName);
                    }
                    catch { }
                }
                if (FoundPath == "")
                {
                    //Si on a toujours pas trouvé, on regarde sur tous les lecteurs de disque fixes
                    foreach (DriveInfo d in DriveInfo.GetDrives())
                        if (d.DriveType == DriveType.Fixed)
                        {
                            String Essai = d.RootDirectory.FullName;
                            //On evite de refaire des recherches vaines !
                            if (Essai != Path.GetPathRoot(Environment.SystemDirectory) &&
                                Essai != Path.GetPathRoot(Environment.CurrentDirectory))
                            {
                                FoundPath = LookForFile(Essai, UtilityName);
                                //Seulement si on a trouvé l'utilitaire
                                if (FoundPath != "") break;
                            }
                        }
                }
            }
            if (FoundPath != "")
            {
                // LookForFile returns a folder without a trailing separator, so one is added
                // before the tool name is appended to it.
                RecordedPath = FoundPath + Path.DirectorySeparatorChar;
            }
            else
                throw new FileNotFoundException(LoadResources.LoadPack.StringFormat("Impossible de trouver l'utilitaire «{0}» !", UtilityName), UtilityName);
        }

        /// <summary>
        /// Searches depth-first: first the folder itself, then each subfolder recursively. It
        /// returns the first folder that holds Filename, or "" when none does. An error while
        /// listing this folder or reading a child's attributes ends the search at this level with
        /// "". Errors inside a subfolder's own call affect only that subfolder.
        /// </summary>
        private String LookForFile(String DirectoryName, String Filename)
        {
            //On cherche d'abord dans le dossier en cours
            try
            {
                if (Directory.GetFiles(DirectoryName + Path.DirectorySeparatorChar, Filename).Length > 0)
                    return DirectoryName;
                //Si on n'a rien trouvé, on cherche dans les sous dossiers
                foreach (String ChercherDans in Directory.GetDirectories(DirectoryName))
                {
                    // A linked folder may point back above itself (/usr/lib/llvm-14/build/Release -> ..): not followed.
                    if ((File.GetAttributes(ChercherDans) & FileAttributes.ReparsePoint) != 0) continue;
                    String Found = LookForFile(ChercherDans, Filename);
                    if (Found != "") return Found;
                }
            }
            catch { }
            return "";
        }

        public override void Run(ProgressTraitment RestoreTraitment)
        {
            try
            {
                AssureRepIsNotOnline(RestoreTraitment);

                SqlConnexion(false);

                Log(String.Format("Restauration de la base de données «{0}» en cours...", Configuration.SQLServerURL.Path), LogType.Titre);

                //On commence par vérifier qu'on a bien le psql en cours, sinon, on le cherche
                String psqlFileName = Configuration.BddSaveUtilities;
                // The separator is ensured so that a configured folder without one still forms a
                // valid path, such as C:\pg\bin\psql.exe.
                if (!psqlFileName.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    psqlFileName += Path.DirectorySeparatorChar;
                psqlFileName += Environment.OSVersion.Platform == PlatformID.Unix ? "psql" : "psql.exe";
                // The search runs only when psql is not at the configured location.
                if (!File.Exists(psqlFileName))
                {
                    // Unix has no system directory (GetPathRoot would throw) and searches its own places.
                    String CommonPlace = Environment.OSVersion.Platform == PlatformID.Unix ? "" : Path.GetPathRoot(Environment.SystemDirectory) + Path.DirectorySeparatorChar + "Program Files" + Path.DirectorySeparatorChar + "PostgreSQL";
                    CheckOrFindUtilityTool(ref Configuration.BddSaveUtilities, CommonPlace, Environment.OSVersion.Platform == PlatformID.Unix ? "psql" : "psql.exe");
                }

                //On commence par décoder le fichier
                Log("Restauration : décompression du fichier de sauvegarde...", LogType.Step);
                // This first pass reads the whole archive and discards the data. A file that
                // cannot be decompressed therefore fails here, before any table is dropped.
                FileStream fichier = File.Open(_Filename, FileMode.Open);
                try
                {
                    GZipInputStream FichierZip = new GZipInputStream(fichier);
                    Byte[] d = new Byte[2048];
                    Int32 c = d.Length;
                    while (c > 0)
                    {
                        c = FichierZip.Read(d, 0, d.Length);
                    }
                }
                finally
                {
                    fichier.Close();
                }

                // This pool object is used only later, for its tag and internal-value helpers.
                SqlConnectionsPool Connexion = new SqlConnectionsPool();

                CancelCheck();

                //On supprime tous les objets en base actuellement
                Log("Restauration : suppression des tables et vues existantes...", LogType.Step);
                // Starting at 1 forces at least one pass. Each pass counts the entries it sees, so
                // the loop ends only when the schema reads back empty.
                Int32 DropResult = 1;
                while (DropResult != 0)
                {
                    DropResult = 0;
                    Int32 TableDroppable = 0;
                    InfoTables Tables = InfoTables.GetShema(base.SqlConnection);
                    foreach (InfoTable i in Tables)
                    {
                        DropResult++;
                        String Query = "DROP ";
                        if (i.TypeTable == TypeTable.Table)
                            Query += "TABLE";
                        else
                            Query += "VIEW";
                        Query += " " + i.Table + " CASCADE";
                        IDbCommand Cmd = base.SqlConnection.CreateCommand();
                        Cmd.CommandText = Query;
                        try
                        {
                            // A DROP can fail when an earlier CASCADE has already removed the
                            // object, so failures are ignored and only successes are counted.
                            Cmd.ExecuteNonQuery();
                            TableDroppable++;
                        }
                        catch { }
                    }
                    // If a pass sees objects but drops none of them, looping again would never
                    // progress, so the restore stops. For example, a first pass might see 5
                    // entries and drop 3, while the other 2 fail because CASCADE already removed
                    // them; the second pass then sees 0 and the loop ends.
                    if (TableDroppable == 0 && Tables.Count > 0)
                        throw new Exception("Erreur à la restauration : impossible de supprimer le schéma existant");
                }
                    try
                    {
                        //On envoi le binaire à psql
                        CancelCheck();
                        Log("Restauration : envoi de l'utilitaire de restauration...", LogType.Step);
                        String Server = Configuration.SQLServerURL.Host;
                        UInt16 Port = Configuration.SQLServerURL.Port;
                        String Username = Configuration.SQLServerURL.User;
                        String Database = Configuration.SQLServerURL.Path;
                        String Param = "";
                        String FileBin = "psql";
                        String SPort = "";
                        if (Port > 0)
                            SPort = " -p " + Port.ToString();
                        // -e echoes each statement, -q suppresses other messages, and -d and -h
                        // select the database and host. The port is added only when it is
                        // non-zero: 5433 gives " -p 5433", while 0 gives no -p at all.
                        Param = " -e -d " + Database + " -q -h " + Server + SPort;
                        ProcessCaller Psql = new ProcessCaller(Configuration.BddSaveUtilities + FileBin, Param, ".");
                        String currentQuery = "";
                        Psql.StdOutReceived += new ProcessCaller.DataReceivedEventHandler(
                            delegate(ProcessCaller Caller, String Text)
                            {
                                // Lines reporting an error are logged unless the query text starts
                                // with "drop ", or starts with "alter " and contains " drop ".
                                // Those cases are ignored.
                                if (Text.IndexOf("ERREUR") >= 0 || Text.IndexOf("ERROR") >= 0)
                                {
                                    String Ql = currentQuery.ToLower().Trim();
                                    //On discrimine certains cas d'erreur à l'arrachée
                                    if (!Ql.StartsWith("drop "))
                                    {
                                        if (Ql.StartsWith("alter ") && Ql.Contains(" drop "))
                                            return;
                                        Log(LoadPack.StringFormat("Erreur sur la requête «{0}» : {1}", currentQuery, Text), LogType.Infos);
                                    }
                                }
                            }
                            );
                        Psql.StdErrReceived += new ProcessCaller.DataReceivedEventHandler(
                            delegate(ProcessCaller Caller, String Text)
                            {
                                // Standard error is filtered with the same rules as standard
                                // output.
                                if (Text.IndexOf("ERREUR") >= 0 || Text.IndexOf("ERROR") >= 0)
                                {
                                    String Ql = currentQuery.ToLower().Trim();
                                    //On discrimine certains cas d'erreur à l'arrachée
                                    if (!Ql.StartsWith("drop "))
                                    {
                                        if (Ql.StartsWith("alter ") && Ql.Contains(" drop "))
                                            return;
                                        Log(LoadPack.StringFormat("Erreur sur la requête «{0}» : {1}", currentQuery, Text), LogType.Infos);
                                    }
                                }
                            }
                            );

                        Psql.OutputErrorEncoding = ASCIIEncoding.Default;
                        // The user name and password are set as environment variables before Run,
                        // because psql reads PGUSER and PGPASSWORD from its environment rather
                        // than from the arguments built above.
                        Environment.SetEnvironmentVariable("PGUSER", Username);
                        Environment.SetEnvironmentVariable("PGPASSWORD", Configuration.SQLServerURL.Password);
                        Psql.Run();
                        //On transmet la base à pipés dans psql
                        fichier = File.Open(_Filename, FileMode.Open);
                        try
                        {
                            GZipInputStream FichierZip = new GZipInputStream(fichier);
                            Byte[] d = new Byte[65535];
                            Int32 c = d.Length;
                            while (c > 0)
                            {
                                RestoreTraitment.CancelCheck();
                                c = FichierZip.Read(d, 0, d.Length);
                                if (c > 0)
                                    Psql.WriteBytes(d, 0, c);
                            }
                        }
                        finally
                        {
                            fichier.Close();
                        }
                        //On envoi le QUIT à psql
                        Psql.WriteLine("\\q");
                        //On attend qu'il se termine
                        Psql.WaitForExit();

                        // A non-zero exit code aborts the restore before any follow-up step runs,
                        // and the message includes the ProcessCaller's ContextReturnData.
                        if (Psql.ExitCode != 0) throw new Exception(String.Format("Le processus de restauration a échoué ({0})!", Psql.ContextReturnData));

                        Log("Restauration : suppression des tables temporaires contenues dans la sauvegarde fraîchement restaurée...", LogType.Step);
                        String[] TablesTemp = new String[] { "maxtable", "maxcodebarre" };
                        foreach (String Table in TablesTemp)
                        {
                            CancelCheck();
                            IDbCommand Cmd = base.SqlConnection.CreateCommand();
                            // CommandTimeout is in seconds: 3 * 60 * 60 = 10,800, or three hours
                            // per DELETE.
                            Cmd.CommandTimeout = 3 * 60 * 60;
                            Cmd.CommandText = "DELETE FROM " + Table;
                            Cmd.ExecuteNonQuery();
                        }
                        if (_ReTagBase)
                        {
                            //Tag base
                            CancelCheck();
                            Connexion.ChangeBDDTag(RestoreTraitment, SqlConnection,
                                StringSQL.FormatSQLDateTime(DateTime.Now));
                        }

                        //Ensuite on enregistre la date d'import
                        CancelCheck();
                        // The restore date is recorded whether or not the base was retagged.
                        Connexion.SetInternalDataValue(RestoreTraitment, base.SqlConnection,
                            SqlConnectionsPool.InternalDataTypes.LastRestore,
                            StringSQL.FormatSQLDateTime(DateTime.Now));

                        //Et on écrit les droits pour l'utilisateur en lecture
                        Log("Restauration : positionnement des droits utilisateurs...", LogType.Step);
                        try
                        {
                            InfoTables Tables = InfoTables.GetShema(base.SqlConnection);

                            String UserName = Configuration.SQLServerROURL.User;

                            // Every schema entry, table or view, receives SELECT for the read-only
                            // user. The first failure stops the loop and is rethrown with its
                            // cause attached.
                            foreach (InfoTable Table in Tables)
                            {
                                CancelCheck();
                                IDbCommand Cmd = base.SqlConnection.CreateCommand();
                                Cmd.CommandText = "GRANT SELECT ON " + Table + " TO " + UserName;
                                Cmd.ExecuteNonQuery();
                            }
                        }
                        catch (Exception Er)
                        {
                            throw new Exception("Erreur à la restauration des droits pour l'utilisateur en lecture seule", Er);
                        }

                        //On écrit le NUR en base
                        Log("Restauration : gravage du NUR dans la base...", LogType.Step);
                        // Without a licence environment, the NUR write is skipped with only a log
                        // entry, and the restore still ends as complete.
                        if (LicenceEnvironment != null)
                            Connexion.SetInternalDataValue(RestoreTraitment, base.SqlConnection,
                                SqlConnectionsPool.InternalDataTypes.BddNUR,
                                LicenceEnvironment.NUR.ToString());
                        else
                            Log("Impossible de trouver le NUR, le gravage dans la base n'a pas eu lieu !", LogType.Infos);
                    }
                    catch (Exception E)
                    {
                        throw E;
                    }
            }
            finally
            {
                SqlDeconnexion();
            }
            Log("Restauration terminée !", LogType.Titre);
        }
    }
}
