/*
 * Imports transfer scan files for a cron task. It gathers files whose names start with "dx" from
 * an FTP URL or a local folder into a per-licence working folder, unpacks any archives, and parses
 * each remaining file into tags, each holding scanned codes with summed quantities. For each tag
 * it finds the matching enttra row and loads the catalog rows of the scanned codes together with
 * the still-open dettra lines of that transfer. It groups both by model criterion and size, then
 * spreads the scanned quantities over the dettra lines in order, raising their qt_t. Files already
 * recorded in filecontrol are skipped, and the MD5 field set by ControleDuFichier is what
 * AddControlFile records afterwards. Every step writes to one shared LogWriter, which is saved and
 * attached as an HTML journal at the end, while per-file exceptions are collected into the task's
 * error message.
 */
using IMessage = RepGestionBase.Utilitaire.IMessage;
using JaldaNex;
using logger;
using LoadResources;
using NetworkLayer.Utilitaires;
using RepCommon;
using RepGestionBase;
using RepGestionBase.Utilitaire;
using RepGestionBase.Replication;
using RepGestionBase.Utilitaire.TacheCron;
using RepGestionSQL;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using TemplateObjet;
using TemplateObjet.API;
namespace evleNex
{
    /// <summary>
    /// Tache d'import des fichiers de transfert
    /// </summary>
    public class TacheRalvemexImport : CronTacheWithArgs<CronArgsRalvemexImport>
    {
        /// <summary>
        /// Journal for the whole run. Run creates it just before the files are processed, so
        /// _LogWriterAdd can only be used after that point, and Run's finally block writes it to
        /// the database when it holds any line.
        /// </summary>
        private LogWriter _LogWriter;
        /// <summary>
        /// Hash of the file last checked by ControleDuFichier. AddControlFile reads it back, so the
        /// control record matches a file only when ControleDuFichier ran on that same file just
        /// before.
        /// </summary>
        protected string MD5 = "";
        // Liste des erreurs 
        private List<string> ListeErreur = new List<string>();
        private class MiseTra
        {
            public long Code_Ent;
            public DateTime Date = DateTime.MinValue;
            public string No_Collection = "";
            public string Libelle = "";
            public string No_EntTra = "";
        }
        /// <summary>
        /// One transfer tag read from the file. The date comes from its eoe header line and stays
        /// DateTime.MinValue when only eol lines name the tag; DicCode gathers the eol lines of
        /// that tag.
        /// </summary>
        private class CodeTag
        {
            public string Tag = "";
            public DateTime Date = DateTime.MinValue;
            /// <summary>
            /// Keyed by the code as read from the file, lower-cased and trimmed, so the same code
            /// repeated on several lines lands on one entry.
            /// </summary>
            public Dictionary<string, CodeEan> DicCode = new Dictionary<string, CodeEan>();
        }
        private class CodeEan
        {
            /// <summary>
            /// Sum of the quantities of every eol line of the tag that carries this code.
            /// </summary>
            public int Qte;
            public string Code = "";
        }
        /// <summary>
        /// Everything known for one article of a transfer, keyed in Run by no_critmod and
        /// no_libtaille: the scanned quantities from the file, the open dettra lines, and the
        /// descriptive fields used in log messages.
        /// </summary>
        private class DonneTraMaj
        {
            // Liste des quantités scannées
            public List<LigQte> QteSaisies = new List<LigQte>();
            // liste des informations en base de données
            public List<LigQte> QteTransferts = new List<LigQte>();
            public string Code = "";
            /// <summary>
            /// "0" means not yet set; the properties below compare against it.
            /// </summary>
            public string _No_MagasinC = "0";
            public string _No_MagasinD = "0";
            public string Code_Modele = "";
            public string Niveau1 = "";
            public string Niveau2 = "";
            public string Niveau3 = "";
            public string Niveau4 = "";
            public string Taille = "";
            public string No_CritMod = "";
            public string No_Libtaille = "";

            /// <summary>
            /// The first value stored is kept. Setting the same value again is accepted, but a
            /// different one throws, so all dettra lines grouped under one article must name the
            /// same store.
            /// </summary>
            public string No_MagasinC
            {
                get
                {
                    return _No_MagasinC;
                }
                set
                {
                    if (_No_MagasinC != "0" && _No_MagasinC != value)
                        throw new UEG_Exception(16777381, LoadPack.Translate("les transferts à sens multiple ne sont pas pris en charge par le programme"));
                    _No_MagasinC = value;
                }
            }
            public string No_MagasinD
            {
                get
                {
                    return _No_MagasinD;
                }
                set
                {
                    if (_No_MagasinD != "0" && _No_MagasinD != value)
                        throw new UEG_Exception(16777381, LoadPack.Translate("les transferts à sens multiple ne sont pas pris en charge par le programme"));
                    _No_MagasinD = value;
                }
            }
        }
        /// <summary>
        /// classe de demande de quantité saisie + quantité à jour
        /// </summary>
        private class LigQte
        {
            /// <summary>
            /// For a scanned row, the quantity read from the file; for a dettra row, what is still
            /// open, qt_d - qt_t - qt_a, as computed by the query in Run.
            /// </summary>
            public int QteDemander;
            /// <summary>
            /// Current qt_t of the dettra line. The new qt_t written is this value plus the
            /// quantity allocated; it stays 0 for scanned rows.
            /// </summary>
            public int QteAjour;
            public long Code_Ent;
            /// <summary>
            /// no_dettra of the line, used as the key of the dettra update; empty for scanned rows.
            /// </summary>
            public string No_Dettail = "";
            public string No_Collection = "";
            public LigQte(int QteDemander, string No_Dettail, int QteAjour)
            {
                this.QteDemander = QteDemander;
                this.No_Dettail = No_Dettail;
                this.QteAjour = QteAjour;
            }
            /// <summary>
            /// Used for dettra rows, which also carry the enttra code_ent and no_collection shown
            /// in log messages.
            /// </summary>
            public LigQte(int QteDemander, string No_Dettail, int QteAjour, long Code_Ent, string No_Collection)
                : this(QteDemander, No_Dettail, QteAjour)
            {
                this.Code_Ent = Code_Ent;
                this.No_Collection = No_Collection;
            }
        }
        /// <summary>
        /// Runs the whole import in one pass: prepare the working folder, fetch and unpack files,
        /// then parse and apply each file. An exception while processing one file is stored in
        /// ListeErreur and the next file is still handled, whereas a failure outside that loop ends
        /// the run. In both cases OutArgs carries IsError and the exception text, and the finally
        /// block still saves and attaches the journal.
        /// </summary>
        protected override void Run(ProgressTraitment CronTraitment, IDbConnection SqlConnection, CronTacheRunOutArgs OutArgs)
        {
            // Starts as success; only the error list after the file loop or the outer catch turns
            // it to true.
            OutArgs.IsError = false;
            try
            {
                Dictionary<string, string> ListeFichier = new Dictionary<string, string>();
                // creation répertoire
                string chemindetravail = System.Environment.CurrentDirectory + "\\TempImport-" + Environment.Daemon.Licence.Name;
                // The folder name includes the licence name, so each licence works in its own
                // folder under the current directory.
                DirectoryInfo dt = null;
                if (Directory.Exists(chemindetravail))
                {
                    // An existing folder is emptied but kept, so files left by an earlier run are
                    // not processed again; the DirectoryInfo is reused later to list the folder.
                    dt = new DirectoryInfo(chemindetravail); DeleteDossier(chemindetravail);
                }
                else
                    dt = Directory.CreateDirectory(chemindetravail);

                //Recupération des fichiers
                if (_Configuration.URL.Host != "")// FTP
                {
                    // With a host in the URL the files come through FTP, using the daemon proxy
                    // settings; the client is closed in finally even when a download fails.
                    FtpClient wc = new FtpClient(Environment.Daemon.Config.Proxy);
                    wc.URL = _Configuration.URL;
                    wc.Login(CronTraitment);
                    try
                    {
                        string[] Liste = wc.GetFileList(CronTraitment);
                        foreach (string nomFichier in Liste)
                        {
                            // Only names accepted by _ControleMapp are taken, and ListeFichier
                            // keeps each name once, so a name listed twice is downloaded once.
                            if (!ListeFichier.ContainsKey(nomFichier) && _ControleMapp(nomFichier))
                            {
                                ListeFichier.Add(nomFichier, "");
                                wc.Download(CronTraitment, nomFichier, chemindetravail + "\\" + nomFichier);
                            }
                        }
                    }
                    finally
                    {
                        wc.Close();
                    }
                }
                else // Locale
                {
                    // The path is turned into backslash form without a trailing separator, e.g.
                    // x/y/ becomes x\y; the change is written back into the configuration.
                    _Configuration.URL.Path = _Configuration.URL.Path.Replace('/', '\\').TrimEnd('\\');
                    FileInfo[] dossierReseau = new DirectoryInfo(_Configuration.URL.Path).GetFiles();
                    foreach (FileInfo fi in dossierReseau)
                    {
                        if (!ListeFichier.ContainsKey(fi.Name) && _ControleMapp(fi.Name))
                        {
                            ListeFichier.Add(fi.Name, "");
                            // Copies with overwrite, leaving the source folder untouched.
                            fi.CopyTo(chemindetravail + "\\" + fi.Name, true);
                        }
                    }
                }

                //extraction de la racine
                foreach (string nomFichier in ListeFichier.Keys)
                {
                    // Any name containing .ZIP in any case, not only at its end, is treated as an
                    // archive.
                    if (nomFichier.ToUpper().IndexOf(".ZIP") >= 0)
                    {
                        FileInfo file = new FileInfo(chemindetravail + "\\" + nomFichier);
                        using (FileStream f = new FileStream(chemindetravail + "\\" + nomFichier, FileMode.Open))
                        {
                            ZipSecurizedArchiveReader Reader = new ZipSecurizedArchiveReader(f);
                            Reader.SansDossier = true;
                            Reader.Password = null;
                            try
                            {
                                // Archive content is written into the same working folder as the
                                // other fetched files.
                                Reader.ExpandTo(chemindetravail);
                            }
                            finally
                            {
                                Reader.Close();
                            }
                        }
                        // The archive is deleted once expanded, so the rebuilt list below holds
                        // only its content and the plain files.
                        file.Delete();
                    }
                }
                //recréation de la liste de fichier
                ListeFichier.Clear();
                // The list is rebuilt from what is now on disk: plain files and archive contents,
                // no folders. Extracted names are not filtered by _ControleMapp.
                FileSystemInfo[] listeFichierArchive = dt.GetFileSystemInfos();
                foreach (FileSystemInfo fi in listeFichierArchive)
                {
                    if ((fi.Attributes & FileAttributes.Directory) != FileAttributes.Directory)
                    {
                        ListeFichier.Add(fi.Name, "");
                    }
                }
                // One journal covers all files of this run; it must exist before _LogWriterAdd is
                // called below.
                _LogWriter = new LogWriter(LoadPack.Translate("Mise à jour du fichier transfert"), TypeLogApplicatif.MajTransfert);
                _LogWriter.DateTime = DateTime.Now;
                foreach (string nomFichier in ListeFichier.Keys)
                {
                    // A file whose hash, size and type are already in filecontrol is skipped. This
                    // call also sets MD5, which AddControlFile later uses for this file.
                    if (ControleDuFichier(CronTraitment, chemindetravail + "\\" + nomFichier, SqlConnection))
                    {
                        _LogWriterAdd(LoadPack.StringFormat("Le fichier \"{0}\" a déjà été traité. Il est donc ignoré", new FileInfo(nomFichier).Name.ToUpper()), Typeligne.Information);
                        continue;
                    }
                    // Each file is first read entirely into DicCodeTag before any database work,
                    // so a format error stops the file before anything of it is written.
                    using (StreamReader sw = new StreamReader(chemindetravail + "\\" + nomFichier))
                    {
                        try
                        {
                            _LogWriterAdd(LoadPack.StringFormat("Mise à jour du fichier : {0}", nomFichier), Typeligne.Information);
                            // Counts every line read, empty ones included, and the trailer line
                            // itself, for comparison with the count the trailer carries.
                            int tailleFichier = 0;
                            Dictionary<string, CodeTag> DicCodeTag = new Dictionary<string, CodeTag>();
                            while (!sw.EndOfStream)
                            {
                                string Ligne = sw.ReadLine();
                                tailleFichier++;
                                if (Ligne.Length > 0)
                                {
                                    // Record type is read from the first characters in any case.
                                    // eoe lines declare a tag with its date, eol lines carry a
                                    // code and quantity for a tag, and a line starting with f
                                    // closes the file; other lines are ignored.
                                    if (Ligne.Substring(0, 3).ToLower() == "eoe")
                                    {
                                        // An eoe line needs 62 characters so that both fixed-width
                                        // fields below can be read.
                                        if (Ligne.Length < 62)
                                        {
                                            throw new UEG_Exception(16777381, LoadPack.StringFormat("Erreur de format sur la ligne {0}", Ligne));
                                        }
                                        // The tag is characters 8 to 27 and the date characters 54
                                        // to 61. The tag is lower-cased and trimmed so that eol
                                        // lines match it the same way.
                                        string tag = Ligne.Substring(8, 20).ToLower().Trim();
                                        string date = Ligne.Substring(54, 8).ToLower().Trim();

                                        // Only the first sighting of a tag sets its date: a later
                                        // eoe line for the same tag is ignored, and so is an eoe
                                        // line following an eol line that already created the tag.
                                        if (!DicCodeTag.ContainsKey(tag))
                                        {
                                            CodeTag codeTag = new CodeTag();
                                            codeTag.Tag = tag;
                                            // The date is read as four digits of year, two of
                                            // month and two of day; a non-numeric or out-of-range
                                            // value throws and fails the whole file.
                                            codeTag.Date = new DateTime(Convert.ToInt32(date.Substring(0, 4)), Convert.ToInt32(date.Substring(4, 2)), Convert.ToInt32(date.Substring(6, 2)));
                                            DicCodeTag.Add(tag, codeTag);
                                        }
                                    }
                                    else if (Ligne.Substring(0, 3).ToLower() == "eol")
                                    {
                                        // An eol line needs 60 characters: tag at 8 to 27, code at
                                        // 35 to 50 and quantity at 51 to 59.
                                        if (Ligne.Length < 60)
                                        {
                                            throw new UEG_Exception(16777381, LoadPack.StringFormat("Erreur de format sur la ligne {0}", Ligne));
                                        }
                                        string tagLigne = Ligne.Substring(8, 20).ToLower().Trim();
                                        string code = Ligne.Substring(35, 16).ToLower().Trim();
                                        // A quantity that is not an integer throws and stops this
                                        // file, which ends up in ListeErreur.
                                        int quantite = Convert.ToInt32(Ligne.Substring(51, 9).ToLower().Trim());
                                        // An eol line may come before or without its eoe line; the
                                        // tag is then created with no date.
                                        if (!DicCodeTag.ContainsKey(tagLigne))
                                        {
                                            CodeTag codeTag = new CodeTag();
                                            codeTag.Tag = tagLigne;
                                            DicCodeTag.Add(tagLigne, codeTag);
                                        }
                                        // The same code on several lines of one tag is summed,
                                        // e.g. quantities 2 then 3 give one entry with Qte 5.
                                        if (!DicCodeTag[tagLigne].DicCode.ContainsKey(code))
                                        {
                                            CodeEan codeEan = new CodeEan();
                                            codeEan.Code = code;
                                            codeEan.Qte = quantite;
                                            DicCodeTag[tagLigne].DicCode.Add(code, codeEan);
                                        }
                                        else
                                            DicCodeTag[tagLigne].DicCode[code].Qte += quantite;
                                    }
                                    else if (Ligne.Substring(0, 1).ToLower() == "f")
                                    {
                                        // The trailer holds the expected line count in characters
                                        // 1 to 9.
                                        int nbligne = Convert.ToInt32(Ligne.Substring(1, 9).ToLower().Trim());
                                        // The count includes the trailer, e.g. one eoe, three eol
                                        // and the trailer give 5, which must match. Reading stops
                                        // at a valid trailer; a wrong count throws, and no tag of
                                        // the file is applied. A file without a trailer is read to
                                        // its end and processed.
                                        if (tailleFichier == nbligne)
                                        {
                                            break; // FIN de fichier valide
                                        }
                                        else
                                            throw new UEG_Exception(16777381, LoadPack.StringFormat("Erreur sur le nombre de ligne du fichier", Ligne));
                                    }
                                }
                            }
                            // Traitement par tag de transfert
                            foreach (CodeTag codeTag in DicCodeTag.Values)
                            {
                                #region Mise à jour transfert

                                // Stays Partielle unless the header check below finds all
                                // requested quantity transferred.
                                OpMaj om = OpMaj.Partielle;

                                Dictionary<string, DonneTraMaj> DicCode = new Dictionary<string, DonneTraMaj>();
                                string no_enttra = "";
                                // Finds the transfer header carrying this tag, with quotes doubled
                                // for the SQL literal; only the first row found is used.
                                SQLDirectReader Reader2 = new SQLDirectReader(SqlConnection, string.Format("SELECT no_enttra FROM enttra WHERE tag = '{0}'", codeTag.Tag.Replace("'", "''")));
                                Reader2.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(delegate(SQLDirectReader myReader, SQLReaderResult SqlDataResult)
                                {
                                    if (SqlDataResult.DataReader.Read())
                                    {
                                        no_enttra = SqlDataResult.DataReader.GetString(0);
                                    }
                                });
                                Reader2.Execute(CronTraitment);
                                // A tag without a transfer is logged as an error and skipped; the
                                // other tags of the file go on.
                                if (no_enttra == "")
                                {
                                    _LogWriterAdd(LoadPack.StringFormat("Impossible de trouver le transfert correspondant au Tag : {0}", codeTag.Tag), Typeligne.Erreur);
                                    continue;
                                }

                                StringBuilder sql = new StringBuilder();
                                sql.Append("(");
                                // Both parts of the UNION return the same 18 columns: row kind,
                                // code, open quantity, model and level labels, size, no_critmod,
                                // no_libtaille, stores, size order, no_dettra, qt_t, code_ent and
                                // no_collection. Kind 1 rows describe scanned codes and put 0 in
                                // the columns that only dettra rows fill.
                                sql.Append("SELECT '1' AS lib, c.code, ");
                                sql.Append("0, ");
                                sql.Append("m.code_modele, n1.libelle AS niv1, n2.libelle AS niv2, n3.libelle AS niv3, n4.libelle AS niv4, lt.libelle AS taille, cm.no_critmod, lt.no_libtaille, ");
                                sql.Append("0, 0, lt.ordre, 0, ");
                                sql.Append("0, 0, 0  ");
                                sql.Append("FROM code AS c ");
                                sql.Append("LEFT JOIN critcode AS cc ON (cc.no_code = c.no_code) ");
                                sql.Append("LEFT JOIN critmod AS cm ON (cc.no_critmod = cm.no_critmod) ");
                                sql.Append("LEFT JOIN niveau1 AS n1 ON (n1.no_niveau1 = cm.no_niveau1) ");
                                sql.Append("LEFT JOIN niveau2 AS n2 ON (n2.no_niveau2 = cm.no_niveau2) ");
                                sql.Append("LEFT JOIN niveau3 AS n3 ON (n3.no_niveau3 = cm.no_niveau3) ");
                                sql.Append("LEFT JOIN niveau4 AS n4 ON (n4.no_niveau4 = cm.no_niveau4) ");
                                sql.Append("LEFT JOIN modele AS m ON (m.no_modele = cm.no_modele) ");
                                sql.Append("LEFT JOIN libtaille AS lt ON (cc.no_libtaille = lt.no_libtaille) ");
                                List<string> Liste = new List<string>();
                                foreach (CodeEan code in codeTag.DicCode.Values)
                                {
                                    Liste.Add(code.Code);
                                }
                                // Restricted to the codes scanned for this tag and to the article
                                // condition built by ConditionCode for alias c.
                                sql.AppendFormat("WHERE c.code IN({0}) AND ({1})", StringSQL.GenerationINCote(Liste), ConditionCode.RetourWhereArticle("c"));
                                sql.Append("UNION ");

                                // Kind 2 rows are the dettra lines of this transfer, with their
                                // open quantity as column 2.
                                sql.Append("SELECT '2' AS lib, '', d.qt_d - d.qt_t - d.qt_a, ");
                                sql.Append("m.code_modele, n1.libelle AS niv1, n2.libelle AS niv2, n3.libelle AS niv3, n4.libelle AS niv4, lt.libelle AS taille, cm.no_critmod, lt.no_libtaille, ");
                                sql.Append("l.no_magasind, l.no_magasinc, lt.ordre, d.no_dettra, d.qt_t, e.code_ent, e.no_collection ");
                                sql.Append("FROM dettra AS d ");
                                sql.Append("LEFT JOIN ligtra AS l ON (d.no_ligtra = l.no_ligtra) ");
                                sql.Append("LEFT JOIN enttra AS e ON (e.no_enttra = l.no_enttra) ");
                                sql.Append("LEFT JOIN article AS a ON (a.no_article = d.no_articled) ");
                                sql.Append("LEFT JOIN critmod AS cm ON (a.no_critmod = cm.no_critmod) ");
                                sql.Append("LEFT JOIN niveau1 AS n1 ON (n1.no_niveau1 = cm.no_niveau1) ");
                                sql.Append("LEFT JOIN niveau2 AS n2 ON (n2.no_niveau2 = cm.no_niveau2) ");
                                sql.Append("LEFT JOIN niveau3 AS n3 ON (n3.no_niveau3 = cm.no_niveau3) ");
                                sql.Append("LEFT JOIN niveau4 AS n4 ON (n4.no_niveau4 = cm.no_niveau4) ");
                                sql.Append("LEFT JOIN modele AS m ON (m.no_modele = cm.no_modele) ");
                                sql.Append("LEFT JOIN libtaille AS lt ON (a.no_libtaille = lt.no_libtaille) ");
                                // Only lines with something still open are loaded, so fully
                                // transferred lines never receive scans.
                                sql.AppendFormat("WHERE e.no_enttra = {0} AND d.qt_d - d.qt_t - d.qt_a > 0 ", no_enttra);
                                sql.Append(") ORDER BY code_modele, niv1, niv2, niv3, niv4, ordre, lib");

                                // The ORDER BY groups rows by model, levels and size order, and
                                // lib puts kind 1 before kind 2 within equal keys. Dettra lines of
                                // one article are stored in the order returned, which decides
                                // which line is filled first.
                                SQLDirectReader Reader = new SQLDirectReader(SqlConnection, sql.ToString());
                                Reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(delegate(SQLDirectReader myReader, SQLReaderResult SqlDataResult)
                                {
                                    while (SqlDataResult.DataReader.Read())
                                    {
                                        myReader.CancelCheck();
                                        DonneTraMaj Donnee = new DonneTraMaj();
                                        string type = SqlDataResult.DataReader.GetString(0);
                                        Donnee.Code = SqlDataResult.DataReader.GetString(1).Trim();
                                        // A null model means the joins found no article for the
                                        // row, e.g. a scanned code unknown in the catalog; it is
                                        // logged as a warning and skipped.
                                        if (SqlDataResult.DataReader.IsDBNull(3))
                                        {
                                            _LogWriterAdd(LoadPack.StringFormat("Code barres [{0}] inexistant", Donnee.Code), Typeligne.Warning);
                                            continue;
                                        }
                                        Donnee.Code_Modele = SqlDataResult.DataReader.GetString(3);
                                        Donnee.Niveau1 = SqlDataResult.DataReader.GetString(4);
                                        Donnee.Niveau2 = SqlDataResult.DataReader.GetString(5);
                                        Donnee.Niveau3 = SqlDataResult.DataReader.GetString(6);
                                        Donnee.Niveau4 = SqlDataResult.DataReader.GetString(7);
                                        Donnee.Taille = SqlDataResult.DataReader.GetString(8);
                                        Donnee.No_CritMod = SqlDataResult.DataReader.GetString(9);
                                        Donnee.No_Libtaille = SqlDataResult.DataReader.GetString(10);

                                        // Scanned codes and dettra lines of the same model
                                        // criterion and size share this key, e.g. no_critmod 12
                                        // and no_libtaille 3 give "12-3".
                                        string uid = string.Format("{0}-{1}", Donnee.No_CritMod, Donnee.No_Libtaille);
                                        if (!DicCode.ContainsKey(uid))
                                        {
                                            DicCode.Add(uid, Donnee);
                                        }
                                        // Kind 1 adds the scanned quantity; kind 2 adds an open
                                        // dettra line and sets the stores.
                                        if (type == "1")
                                        {
                                            // The quantity is looked up in the tag's dictionary by
                                            // the trimmed code from the database.
                                            DicCode[uid].QteSaisies.Add(new LigQte(codeTag.DicCode[Donnee.Code].Qte, "", 0));
                                        }
                                        else
                                        {
                                            // The setters throw when a second dettra line of the
                                            // article names other stores, which fails the whole
                                            // file.
                                            DicCode[uid].No_MagasinD = SqlDataResult.DataReader.GetString(11);
                                            DicCode[uid].No_MagasinC = SqlDataResult.DataReader.GetString(12);
                                            // Columns used: 2 is the open quantity, 14 no_dettra,
                                            // 15 qt_t, 16 code_ent and 17 no_collection.
                                            DicCode[uid].QteTransferts.Add(new LigQte(SqlDataResult.DataReader.GetInt32(2), SqlDataResult.DataReader.GetString(14), SqlDataResult.DataReader.GetInt32(15), SqlDataResult.DataReader.GetInt64(16), SqlDataResult.DataReader.GetString(17)));
                                        }
                                        // Dettra rows carry an empty code, so the entry keeps the
                                        // first non-empty code, which comes from a scanned row.
                                        if (DicCode[uid].Code == "")
                                        {
                                            DicCode[uid].Code = Donnee.Code;
                                        }
                                    }
                                });
                                Reader.Execute();

                                // MAJ des transferts
                                Instructions instructions = new Instructions();
                                int countdif = 0;
                                foreach (DonneTraMaj Donnee in DicCode.Values)
                                {
                                    // Articles with no scan are not touched here.
                                    if (Donnee.QteSaisies.Count == 0) continue;
                                    // on compare les quantité a enregistrer et les quantité a regularisé
                                    int QteRegulariser = 0, QteSaisies = 0, qtejourCumule = 0, iTransfert = 0;
                                    #region Enregistrer les ligne rertransférées dont la demande saisies réussie

                                    // QteRegulariser holds what has been allocated so far to the
                                    // current dettra line, possibly from several scans;
                                    // qtejourCumule is the total allocated to completed lines;
                                    // iTransfert is the current line and is kept across scans.
                                    for (int iSaisie = 0; iSaisie < Donnee.QteSaisies.Count; iSaisie++)
                                    {
                                        // How much of the current scan has been used.
                                        int qteCumulDacts = 0;

                                        if (iTransfert < Donnee.QteTransferts.Count)
                                        {
                                            do
                                            {
                                                // If what remains of the scan covers what the
                                                // current line still needs, the line is completed
                                                // and the loop moves on; otherwise the rest of the
                                                // scan is banked in QteRegulariser and the next scan
                                                // continues that line. E.g. scans 2 and 3 on one
                                                // line open 4: the first banks 2, the second uses 2
                                                // to reach 4, and 1 is left with no line.
                                                if (Donnee.QteSaisies[iSaisie].QteDemander - qteCumulDacts >= Donnee.QteTransferts[iTransfert].QteDemander - QteRegulariser)
                                                {
                                                    // cas ou la quantité saisie es supérieure ou égale à la quantité transfert
                                                    qteCumulDacts += Donnee.QteTransferts[iTransfert].QteDemander - QteRegulariser;
                                                    QteRegulariser += Donnee.QteTransferts[iTransfert].QteDemander - QteRegulariser;
                                                    // The new qt_t is the full open quantity plus the
                                                    // current qt_t, e.g. open 3 and qt_t 1 give 4.
                                                    InstructionUpdate instr = new InstructionUpdate("dettra", new Field[] { new Field("qt_t", QteRegulariser + Donnee.QteTransferts[iTransfert].QteAjour) }, Donnee.QteTransferts[iTransfert].No_Dettail);
                                                    instructions.Add(instr);

                                                   
                                                    _LogWriterAdd(LoadPack.StringFormat("Modele {0} {1} ({2}) [{8}] transferé du magasin [(MAG {3})] vers [(MAG {4})] quantité transfert {5} dans le bon {6} de la collection [(COL {7})]", Donnee.Code_Modele.ToUpper(), FormatString.SansChaineVide(new string[] { FormatString.Style(Donnee.Niveau1), FormatString.Style(Donnee.Niveau2), FormatString.Style(Donnee.Niveau3), FormatString.Style(Donnee.Niveau4) }), Donnee.Taille.ToUpper(), Donnee.No_MagasinD, Donnee.No_MagasinC, QteRegulariser, ProcedureFormatage.PCode(null, Donnee.QteTransferts[iTransfert].Code_Ent), Donnee.QteTransferts[iTransfert].No_Collection, Donnee.Code.Trim()), Typeligne.Information);
                                                    // Completed lines feed the allocated total shown in
                                                    // the surplus warning.
                                                    qtejourCumule += QteRegulariser;
                                                    QteRegulariser = 0;
                                                    iTransfert++;

                                                }
                                                else
                                                {
                                                    // On cumul la quantité
                                                    QteRegulariser += Donnee.QteSaisies[iSaisie].QteDemander - qteCumulDacts;
                                                    // The whole scan is used up, so the next scan starts
                                                    // fresh.
                                                    qteCumulDacts += Donnee.QteSaisies[iSaisie].QteDemander - qteCumulDacts;
                                                    break;
                                                }
                                                // Stop when the scan is used up, even if lines
                                                // remain; they stay for the next scan.
                                                if (Donnee.QteSaisies[iSaisie].QteDemander - qteCumulDacts <= 0)
                                                    break;
                                            } while (iTransfert < Donnee.QteTransferts.Count);
                                        }
                                        else
                                        {
                                            // on signale la quantité non demandée mais scannée par le système
                                            // Cumul des quantité
                                            for (int i = iSaisie; i < Donnee.QteSaisies.Count; i++)
                                            {
                                                // When no line is left, this scan and all later ones
                                                // are added to QteSaisies, which already holds the
                                                // earlier scans, so the warning compares the total
                                                // scanned with the total allocated to completed
                                                // lines; then the scan loop ends.
                                                QteSaisies += Donnee.QteSaisies[i].QteDemander;
                                            }
                                            _LogWriterAdd(LoadPack.StringFormat("Modele {0} {1} ({2}) [{7}] transferé du magasin [(MAG {3})] vers [(MAG {4})] quantité transfert {5} pour une quantité saisie de {6}", Donnee.Code_Modele.ToUpper(), FormatString.SansChaineVide(new string[] { FormatString.Style(Donnee.Niveau1), FormatString.Style(Donnee.Niveau2), FormatString.Style(Donnee.Niveau3), FormatString.Style(Donnee.Niveau4) }), Donnee.Taille.ToUpper(), Donnee.No_MagasinD, Donnee.No_MagasinC, qtejourCumule, QteSaisies, Donnee.Code.Trim()), Typeligne.Warning);

                                            countdif++;
                                            break;
                                        }
                                        // difference sur la quantité
                                        // On calcule la quantité demandé sur le scannes de l'utilisateur pour controler au dernier passage car les quantité n'on pas de rélation
                                        QteSaisies += Donnee.QteSaisies[iSaisie].QteDemander;

                                        if (qteCumulDacts != 0 && Donnee.QteSaisies[iSaisie].QteDemander - qteCumulDacts > 0)
                                        {
                                            // Difference sur la quantité 
                                            countdif++;
                                        }

                                    }

                                    #endregion

                                    // Enregistrement de la ligne suivante qui n'a pas de correspondance dans la demande
                                    if (QteRegulariser != 0)
                                    {
                                        // A partly filled line is still written: qt_t becomes its
                                        // current value plus the banked quantity, and a warning
                                        // shows it against the open quantity. iTransfert is in
                                        // range here because a non-zero bank always belongs to an
                                        // existing line.
                                        InstructionUpdate instr = new InstructionUpdate("dettra", new Field[] { new Field("qt_t", QteRegulariser + Donnee.QteTransferts[iTransfert].QteAjour) }, Donnee.QteTransferts[iTransfert].No_Dettail);
                                        instructions.Add(instr);

                                    
                                        _LogWriterAdd(LoadPack.StringFormat("Modele {0} {1} ({2}) [{8}] transferé du magasin [(MAG {3})] vers [(MAG {4})] quantité transfert {5} pour une quantité demandée de {8} dans le bon {6} de la collection [(COL {7})]", Donnee.Code_Modele.ToUpper(), FormatString.SansChaineVide(new string[] { FormatString.Style(Donnee.Niveau1), FormatString.Style(Donnee.Niveau2), FormatString.Style(Donnee.Niveau3), FormatString.Style(Donnee.Niveau4) }), Donnee.Taille.ToUpper(), Donnee.No_MagasinD, Donnee.No_MagasinC, QteRegulariser, ProcedureFormatage.PCode(null, Donnee.QteTransferts[iTransfert].Code_Ent), Donnee.QteTransferts[iTransfert].No_Collection, Donnee.QteTransferts[iTransfert].QteDemander, Donnee.Code.Trim()), Typeligne.Warning);

                                    }
                                    // Signalement des lignes sur dettra restantes
                                    for (int iTransfertRestant = iTransfert + 1; iTransfertRestant < Donnee.QteTransferts.Count; iTransfertRestant++)
                                    {
                                        // Lines after the current one received nothing and are
                                        // only reported, with transfer quantity 0; no update is
                                        // written for them.
                                        _LogWriterAdd(LoadPack.StringFormat("Modele {0} {1} ({2}) transferé du magasin [(MAG {3})] vers [(MAG {4})] quantité transfert {5} pour une quantité demandée de {8} dans le bon {6} de la collection [(COL {7})]", Donnee.Code_Modele.ToUpper(), FormatString.SansChaineVide(new string[] { FormatString.Style(Donnee.Niveau1), FormatString.Style(Donnee.Niveau2), FormatString.Style(Donnee.Niveau3), FormatString.Style(Donnee.Niveau4) }), Donnee.Taille.ToUpper(), Donnee.No_MagasinD, Donnee.No_MagasinC, 0, ProcedureFormatage.PCode(null, Donnee.QteTransferts[iTransfertRestant].Code_Ent), Donnee.QteTransferts[iTransfertRestant].No_Collection, Donnee.QteTransferts[iTransfertRestant].QteDemander), Typeligne.Warning);

                                    }

                                }


                                // Updates are written per tag, and only when at least one exists.
                                // The filecontrol record goes into the same operation, so a file
                                // whose tags produce no update is not recorded and
                                // ControleDuFichier will not skip it on a later run.
                                if (instructions.Count > 0)
                                {
                                    Operation operation = new Operation();
                                    // Uses the MD5 set by the ControleDuFichier call on this file
                                    // at the start of its loop iteration.
                                    instructions.Add(AddControlFile(chemindetravail + "\\" + nomFichier));
                                    operation.Instructions.Add(instructions);
                                    operation.TraitementOperation(CronTraitment, Environment, SqlConnection);
                                }

                                // Rereads the header after the updates: column 1 is requested
                                // minus cancelled, column 2 the transferred total.
                                SQLDirectReader Reader4 = new SQLDirectReader(SqlConnection, string.Format("SELECT no_enttra, qt_d - qt_a, qt_t FROM enttra WHERE no_enttra = {0}", no_enttra));
                                Reader4.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(delegate(SQLDirectReader myReader, SQLReaderResult SqlDataResult)
                                {
                                    Operation operation = new Operation();
                                    while (SqlDataResult.DataReader.Read())
                                    {
                                        string no = SqlDataResult.DataReader.GetString(0);
                                        int demander = SqlDataResult.DataReader.GetInt32(1);
                                        int jour = SqlDataResult.DataReader.GetInt32(2);
                                        // The header is flagged Partielle when something has been
                                        // transferred, or Totale when everything
                                        // requested has been transferred. The om value set here is
                                        // read below to choose between a full or partial log
                                        // message.
                                        if (jour == demander || jour != 0)
                                        {
                                            if (jour == demander)
                                            {
                                                om = OpMaj.Totale;
                                            }
                                            // E.g. requested 10 and transferred 10 give Totale;
                                            // transferred 4 gives Partielle; transferred 0 writes
                                            // nothing and om stays Partielle.
                                            InstUpdateNoInterne instr = new InstUpdateNoInterne("enttra", new Field[] { new Field("maj", (int)om) }, no);
                                            operation.Instructions.Add(instr);
                                        }
                                    }
                                    SqlDataResult.DataReader.Close(); // the reader is read through: closed before the update below (one command at a time on the connection)
                                    if (operation.Instructions.Count > 0)
                                    {
                                        operation.TraitementOperation(CronTraitment, Environment, SqlConnection);
                                    }
                                });
                                Reader4.Execute(CronTraitment);

                                // The completion message names the file and is written once per
                                // tag processed.
                                if (om == OpMaj.Totale)
                                {
                                    _LogWriterAdd(LoadPack.StringFormat("Mise à jour de {0} terminée", nomFichier), Typeligne.Information);
                                }
                                else
                                {
                                    _LogWriterAdd(LoadPack.StringFormat("Mise à jour de {0} terminée mais partielle", nomFichier), Typeligne.Warning);
                                }
                            }
                                #endregion
                        }
                        catch (Exception ex)
                        {
                            // The file is abandoned and the exception text, prefixed by the file
                            // name, is kept; the loop carries on with the next file.
                            ListeErreur.Add(nomFichier + " " + ex.ToString());
                        }
                        finally
                        {
                            sw.Close();
                        }
                    }
                }
                // One line per failed file; any entry marks the whole task as failed.
                if (ListeErreur.Count > 0)
                {
                    StringBuilder s = new StringBuilder();
                    foreach (string strErr in ListeErreur)
                    {
                        s.AppendLine(strErr);
                    }
                    OutArgs.Message = s.ToString();
                    OutArgs.IsError = true;
                }
            }
            catch (Exception ex)
            {
                // Reached for failures outside the per-file handling, e.g. preparing the working
                // folder, fetching or unpacking.
                OutArgs.IsError = true;
                OutArgs.Message = ex.ToString();
            }
            finally
            {
                // Ecriture du journal
                if (_LogWriter != null && _LogWriter.LigneWriters.Count > 0)
                {
                    // The journal is saved in its own operation even after an error, as long as it
                    // has lines.
                    Operation operation = new Operation();
                    operation.Instructions.Add(_LogWriter.InstructionsWrite());
                    NoReturns nors = operation.TraitementOperation(CronTraitment, Environment, SqlConnection);
                    // The number assigned to the saved logapplicatif row identifies the journal;
                    // its Tag receives the journal's error level.
                    NoReturn nor = nors.ReturnNoReturn("logapplicatif");
                    nor.Tag = _LogWriter.NiveauErreur;
                    FilterBalise filter = new FilterBalise(CronTraitment, SqlConnection, Environment.UserParams, Environment.UserRights, "");
                    filter.HyperLiens = false;
                    // The saved journal is read back by that number, rendered as HTML, passed
                    // through the tag filter with hyperlinks off, then attached as UTF-16 bytes
                    // named Journal.html.
                    LogWriter journal = LogWriter.Read(CronTraitment, SqlConnection, nor.No_Interne.ToString());
                    OutArgs.Attachments.Add(IMessage.MetierMsgAttachement.CreateFromBytes(Encoding.Unicode.GetBytes(filter.Changement(journal.GenerationHtml(Environment.UserParams, true))), "Journal.html"));
                }
            }
        }
        /// <summary>
        /// Controle du mapping des fichiers avec exclution des dossiers et des fichiers
        /// </summary>
        /// <param name="fichier"></param>
        /// <returns></returns>
        private bool _ControleMapp(string fichier)
        {
            // Accepts names starting with dx in any case, e.g. DX001.txt; Math.Min keeps a
            // one-letter name such as "d" from throwing, and it is rejected, as is an empty name.
            if (fichier.Substring(0, Math.Min(2, fichier.Length)).ToLower() == "dx")
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Suppression de l'ensembe les fichiers de travail et de dossiers associés
        /// </summary>
        /// <param name="chemindetravail"></param>
        private void DeleteDossier(string chemindetravail)
        {
            //ON supprime les dossiers et les fichiers de travail
            DirectoryInfo dt = new DirectoryInfo(chemindetravail);
            // Empties the folder recursively but leaves the folder itself, which Run reuses.
            FileSystemInfo[] listeFichierArchive = dt.GetFileSystemInfos();
            foreach (FileSystemInfo fi in listeFichierArchive)
            {
                if ((fi.Attributes & FileAttributes.Directory) == FileAttributes.Directory)
                {
                    // A subfolder is emptied first so that its own Delete below succeeds, since a
                    // non-empty folder cannot be deleted this way.
                    DeleteDossier(chemindetravail.TrimEnd('\\', '/') + '\\' + fi.Name);
                }
                fi.Delete();
            }
        }
        /// <summary>
        /// Verifie la taille du champ et modulle le résultat
        /// </summary>
        /// <param name="Donnne"></param>
        /// <param name="DChamp"></param>
        /// <returns></returns>
        protected string ALaBonneTaille(string Donnne, DescriptionChamp DChamp)
        {
            // Cuts the value to the field size taken from DChamp.Taille, e.g. "ABCDEFG" with size
            // 4 gives "ABCD"; a shorter value is returned whole.
            return Donnne.Substring(0, Math.Min(Convert.ToInt32(DChamp.Taille), Donnne.Length));
        }
        private void _LogWriterAdd(string Message, Typeligne Typeligne)
        {
            // Needs _LogWriter, which Run creates before the first call.
            _LogWriter.Add(Message, Typeligne);
        }
        /// <summary>
        /// Vérification du fichier Import
        /// </summary>
        /// <returns></returns>
        public bool ControleDuFichier(ProgressTraitment Source, string fileName, IDbConnection SqlConnection)
        {
            // Calcul du MD5 du fichier pour voir s'il n'a pas déjà été importé
            MD5 = Md5Hash.HexaHash(Md5Hash.Hash(fileName));
            //Calcul de la taille du fichier (il est possible d'avoir des collisions sur le md5)
            FileInfo taille = new FileInfo(fileName);

            // The file counts as imported when a filecontrol row matches all three columns that
            // AddControlFile writes: hash, size and transfer type.
            SQLDirectReader Reader = new SQLDirectReader(SqlConnection, string.Format("SELECT Count(*) FROM filecontrol WHERE md5 = '{0}' AND size = '{1}' AND type = '{2}'", MD5, taille.Length, (int)mellaNia.Common.TImp.Transfert));

            Reader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(delegate(SQLDirectReader myReader, SQLReaderResult SqlDataResult)
            {
                // Reset so that a query returning no row leaves null and raises the error below.
                myReader.ContextReturnData = null;
                while (SqlDataResult.DataReader.Read())
                {
                    myReader.CancelCheck();
                    myReader.ContextReturnData = SqlDataResult.DataReader.GetInt32(0);
                    // Only the first row is needed, as the count query returns one.
                    return;
                }
            });
            Reader.Execute(Source);
            if (Reader.ContextReturnData == null) throw new UEG_Exception(16777332);
            // Any count of 1 or more means the file was already imported.
            return (int)Reader.ContextReturnData >= 1;
        }
        protected InstInsToUpdate AddControlFile(string fileName)
        {
            // Builds the filecontrol record that ControleDuFichier looks for: MD5 from the last
            // check, the current file size and the transfer type. It is only returned; Run adds it
            // to the operation that applies the updates.
            FileInfo fileInfo = new FileInfo(fileName);
            InstInsToUpdate instr = new InstInsToUpdate("filecontrol", new Field[] { 
                  new Field("md5", MD5),
                  new Field("size", fileInfo.Length),
                  new Field("type", (int)mellaNia.Common.TImp.Transfert)
              });
            return instr;
        }
    }
}
