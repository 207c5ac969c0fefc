/*
 * Imports customer records from semicolon-separated text files into member, address, card and
 * photo rows as a scheduled task. Run fetches the files from an FTP server or a local folder into
 * a per-licence temporary folder, expands zip archives there and reads every plain file left as
 * UTF-8, one customer per line. Each line is matched to an existing member by card codes, mail or
 * phone. It is skipped when the stored date is not older than the line's, otherwise written
 * through a TFamilleClient and two low-priority operations. Errors are gathered per line and
 * reported through OutArgs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RepGestionBase.Utilitaire.TacheCron;
using TemplateObjet;
using RepGestionSQL;
using RepCommon;
using GestionBase.ClassWrite;
using System.IO;
using logger;
using NetworkLayer.Utilitaires;
using RepGestionBase.Replication;
using RepCommon.Constantes;
using ICSharpCode.SharpZipLib.Zip;
using System.Data;
using System.Globalization;
using mellaNia.EDI;
using JaldaNex;
using norteRo;
using LoadResources;

namespace melbeRia
{
    /// <summary>
    /// The source location is read from _Configuration.URL; the arguments type is
    /// CronArgsImportClient.
    /// </summary>
    public class TacheImportClient : CronTacheWithArgs<CronArgsImportClient>
    {
        /// <summary>
        /// Loyalty card types (ActionCarte CarteFidelite) added at the start of Run from
        /// non-quarantined typecarte rows; RetourTypeCarte searches them to deduce a card's type
        /// from its codes.
        /// </summary>
        List<TTypeCarte> _TypeCartes = new List<TTypeCarte>();

        /// <summary>
        /// OutArgs.IsError starts false and is set true when a line, a file or a setup step fails;
        /// erreur gathers every error text and becomes OutArgs.Message.
        /// </summary>
        protected override void Run(ProgressTraitment CronTraitment, IDbConnection SqlConnection, CronTache.CronTacheRunOutArgs OutArgs)
        {
            OutArgs.IsError = false;
            StringBuilder erreur = new StringBuilder();
            try
            {
                // charge que les carte gerer par ce programme
                List<string> no_cartes = new List<string>();
                // First pass only collects the ids of non-quarantined card types; the TTypeCarte
                // objects are built from them in a separate reader.
                SQLDirectReader SReader = new SQLDirectReader(SqlConnection, "SELECT no_typecarte FROM typecarte WHERE quarantaine = 0");
                SReader.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                {
                    while (SqlDataResult.DataReader.Read())
                    {
                        Reader.CancelCheck();
                        no_cartes.Add(SqlDataResult.DataReader.GetString(0));
                    }
                };
                SReader.Execute(CronTraitment);
                SReader = new SQLDirectReader(SqlConnection);
                SReader.RawTraitement += delegate(SQLDirectReader Reader)
                {
                    foreach (string no_typecarte in no_cartes)
                    {
                        TTypeCarte tTypeCarte = TTypeCarte.CreateTypeCarte(no_typecarte, Reader);
                        // Types whose action is not CarteFidelite are dropped, so only loyalty
                        // card formats take part in type detection.
                        if (tTypeCarte.OptionCarte.ActionCarte == GestionBase.Carte.TypeCarte.CarteFidelite)
                            _TypeCartes.Add(tTypeCarte);
                    }
                };
                SReader.Execute(CronTraitment);

                Dictionary<string, string> fileTraiter = new Dictionary<string, string>();

                // Working folder named after the licence, e.g. a current directory "C:\Daemon" and
                // licence name "Shop" give "C:\Daemon\TempImport-Shop".
                string cheminTemp = System.Environment.CurrentDirectory + "\\TempImport-" + Environment.Daemon.Licence.Name;
                DirectoryInfo di = null;
                // An existing folder is emptied, subfolders included, but the folder itself is
                // kept; di is needed later to list what remains after unzipping.
                if (Directory.Exists(cheminTemp))
                {
                    di = new DirectoryInfo(cheminTemp);
                    DeleteDossier(cheminTemp);
                }
                else
                    di = Directory.CreateDirectory(cheminTemp);
                // A non-empty host selects FTP; otherwise URL.Path is used as a folder path.
                if (_Configuration.URL.Host != "")
                {
                    FtpClient ftpClient = new FtpClient(Environment.Daemon.Config.Proxy);
                    ftpClient.URL = _Configuration.URL;
                    ftpClient.Login(CronTraitment);
                    // The finally block closes the FTP session even when a listing or download
                    // fails; the exception then reaches the outer catch and ends the run.
                    try
                    {
                        string[] listefile = ftpClient.GetFileList(CronTraitment, "*.*");
                        foreach (string file in listefile)
                        {
                            // _ControleMapp rejects only the licence's own
                            // ClientPrivate<LicenceID>.Txt and .Zip names; fileTraiter keeps each
                            // name once.
                            if (!fileTraiter.ContainsKey(file) && _ControleMapp(file, Environment.Daemon.Environment.LicenceID))
                            {
                                fileTraiter.Add(file, "");
                                ftpClient.Download(CronTraitment, file, cheminTemp + "\\" + file);
                            }
                        }
                    }
                    finally
                    {
                        ftpClient.Close();
                    }
                }
                else
                {
                    // Turns slashes into backslashes and drops trailing separators, writing the
                    // result back into _Configuration.URL.Path, e.g. "//srv/in/" becomes
                    // "\\srv\in".
                    _Configuration.URL.Path = _Configuration.URL.Path.Replace('/', '\\').TrimEnd('\\');
                    // Locally only names matching ClientPrivate*.* are taken, whereas FTP lists
                    // every file.
                    FileInfo[] fichiers = new DirectoryInfo(_Configuration.URL.Path).GetFiles("ClientPrivate*.*");
                    foreach (FileInfo fichier in fichiers)
                    {
                        if (!fileTraiter.ContainsKey(fichier.Name) && _ControleMapp(fichier.Name, Environment.Daemon.Environment.LicenceID))
                        {
                            fileTraiter.Add(fichier.Name, "");
                            // Copies overwrite a file of the same name in the working folder.
                            fichier.CopyTo(cheminTemp + "\\" + fichier.Name, true);
                        }
                    }
                }
                foreach (string fichier in fileTraiter.Keys)
                {
                    // Any name containing ".ZIP" in any case is treated as an archive, e.g.
                    // "ClientPrivate12.zip".
                    if (fichier.ToUpper().IndexOf(".ZIP") >= 0)
                    {
                        FileInfo fi = new FileInfo(cheminTemp + "\\" + fichier);
                        // Unzip
                        using (FileStream fs = new FileStream(cheminTemp + "\\" + fichier, FileMode.Open))
                        {
                            using (ZipSecurizedArchiveReader ar = new ZipSecurizedArchiveReader(fs))
                            {
                                // Entries are expanded straight into the working folder with
                                // SansDossier set and no password; the archive is deleted once its
                                // stream is closed, so only its content is read afterwards.
                                ar.SansDossier = true;
                                ar.Password = null;
                                ar.ExpandTo(cheminTemp);
                            }
                        }
                        fi.Delete();
                    }
                }
                // The list is rebuilt from the working folder itself, so it now holds the
                // extracted files plus the downloaded non-zip files; subfolders are ignored.
                fileTraiter.Clear();
                FileSystemInfo[] listeFileInfo = di.GetFileSystemInfos();
                foreach (FileSystemInfo fi in listeFileInfo)
                {
                    // il n'y a pas de repertoire dans le repertoire de travail
                    if ((fi.Attributes & FileAttributes.Directory) != FileAttributes.Directory)
                    {
                        fileTraiter.Add(fi.Name, "");
                    }
                }
                // Column descriptions are looked up once; ALaBonneTaille uses their sizes to cut
                // incoming values to fit.
                InfoTable membreTable = Environment.Daemon.SqlPool.BaseSchema.ReturnObject("membre");
                InfoTable adresseTable = Environment.Daemon.SqlPool.BaseSchema.ReturnObject("adresses");
                DescriptionChamp descriptionNom = membreTable.Champs.ReturnObject("nom");
                DescriptionChamp descriptionPrenom = membreTable.Champs.ReturnObject("prenom");
                DescriptionChamp descriptionId = membreTable.Champs.ReturnObject("ident");

                DescriptionChamp descriptionAdresse1 = adresseTable.Champs.ReturnObject("adresse1");
                DescriptionChamp descriptionAdresse2 = adresseTable.Champs.ReturnObject("adresse2");
                DescriptionChamp descriptionCodePostal = adresseTable.Champs.ReturnObject("code_postal");
                DescriptionChamp descriptionVille = adresseTable.Champs.ReturnObject("ville");

                DescriptionChamp descriptionTel1 = membreTable.Champs.ReturnObject("tel1");

                DescriptionChamp descriptionMail = membreTable.Champs.ReturnObject("mail");
                DescriptionChamp descriptionMotDePasse = membreTable.Champs.ReturnObject("motdepasse");

                // Each remaining file is read as UTF-8 text, one customer per line.
                foreach (string filename in fileTraiter.Keys)
                {
                    using (StreamReader rfile = new StreamReader(cheminTemp + "\\" + filename, Encoding.UTF8))
                    {
                        while (!rfile.EndOfStream)
                        {
                            string ligne = rfile.ReadLine();
                            // c'est important de le desérialiser dans l'ordre pour 
                            // qu'il corresponde au vesteur des codes barres.
                            try
                            {
                                // Fields are taken by index: 0 ident, 1 surname, 2 first name, 3
                                // and 4 phones, 5 sex, 6 to 17 dates and criteria, 18 mail, 19
                                // password, 20 mailing type, 21 to 28 address, 29 creation date,
                                // 30 to 32 photo, 33 to 37 cards, 38 update date. A short line
                                // throws when a missing index is read and is reported by the
                                // per-line catch.
                                List<string> liste = LecteurFile.AvSplit(ligne, mellaNia.Common.TSeparateur.PointVirgule);

                                List<string> listeCode = new List<string>();
                                // Card codes from field 36, each trimmed and stripped of leading
                                // zeros, e.g. " 000456" gives "456"; the same normalisation is
                                // applied to the codes built further down.
                                foreach (string code in liste[36].Split(','))
                                    listeCode.Add(code.Trim().TrimStart('0'));
                                // charge les membres avec un des codes backs
                                Dictionary<string, TCarte> lcarte = new Dictionary<string, TCarte>();
                                StringBuilder sqlSelect = new StringBuilder();

                                // Builds one query whose branches each return a member id and a
                                // date: first by card code, then optionally by mail and by phone,
                                // joined with UNION.
                                sqlSelect.Append("SELECT m.no_membre, ");
                                sqlSelect.Append(TacheExportClient.ReadDate());
                                sqlSelect.Append("FROM membre AS m ");
                                sqlSelect.Append("LEFT JOIN carte AS c ON(c.no_membre = m.no_membre) ");
                                sqlSelect.Append("LEFT JOIN codecarte AS cc ON(cc.no_carte = c.no_carte) ");
                                sqlSelect.Append("LEFT JOIN code AS co ON(co.no_code = cc.no_code) ");
                                // The codes are quoted through StringSQL.GenerationINCote and
                                // combined with the extra condition from
                                // ConditionCode.RetourWhereClient on the code alias.
                                sqlSelect.AppendFormat("WHERE (co.code IN({0}) AND {1})", StringSQL.GenerationINCote(listeCode), ConditionCode.RetourWhereClient("co"));
                                // Mail search runs only when field 18 holds an '@'; the value is
                                // cut to the mail column size, trimmed, lowercased and has its
                                // quotes doubled.
                                if (liste[18].Trim() != "" && liste[18].Trim().IndexOf("@") >= 0)
                                {
                                    // UNION pour la recherche du mail
                                    sqlSelect.Append(" UNION ");
                                    sqlSelect.Append("SELECT m.no_membre, ");
                                    // Rows from the mail and phone branches carry this fixed
                                    // timestamp literal instead of a read date, which the date
                                    // test below then compares against field 38.
                                    sqlSelect.Append("'1950-01-01 00:00:00' :: timestamp ");
                                    sqlSelect.Append("FROM membre AS m ");
                                    sqlSelect.Append("LEFT JOIN carte AS c ON(c.no_membre = m.no_membre) ");
                                    sqlSelect.Append("LEFT JOIN codecarte AS cc ON(cc.no_carte = c.no_carte) ");
                                    sqlSelect.Append("LEFT JOIN code AS co ON(co.no_code = cc.no_code) ");
                                    sqlSelect.AppendFormat("WHERE m.mail = '{0}' AND m.mail like '%@%.%' AND m.mail <> 'non@non.fr' AND m.quarantaine = 0", EchapperSQL(ALaBonneTaille(liste[18], descriptionMail).Trim().ToLower()));
                                }
                                // Phone search runs only when the trimmed field 3 is longer than
                                // nine characters, mirroring the length > 9 test on m.tel1.
                                if (liste[3].Trim() != "" && liste[3].Trim().Length > 9)
                                {
                                    // UNION pour la recherche du téléphone
                                    sqlSelect.Append(" UNION ");
                                    sqlSelect.Append("SELECT m.no_membre, ");
                                    sqlSelect.Append("'1950-01-01 00:00:00' :: timestamp ");
                                    sqlSelect.Append("FROM membre AS m ");
                                    sqlSelect.Append("LEFT JOIN carte AS c ON(c.no_membre = m.no_membre) ");
                                    sqlSelect.Append("LEFT JOIN codecarte AS cc ON(cc.no_carte = c.no_carte) ");
                                    sqlSelect.Append("LEFT JOIN code AS co ON(co.no_code = cc.no_code) ");
                                    sqlSelect.AppendFormat("WHERE m.tel1 = '{0}' AND length(m.tel1) > 9 AND m.quarantaine = 0", EchapperSQL(ALaBonneTaille(liste[3], descriptionTel1).Trim().ToLower()));
                                }

                                // no_membre stays null when nothing matches, which later leads to
                                // a new family instead of loading one.
                                string no_membre = null;
                                DateTime datemaj = DateTime.MinValue;
                                SQLDirectReader sqlDirectReader = new SQLDirectReader(SqlConnection, sqlSelect.ToString());
                                try
                                {
                                    Dictionary<string, bool> hno_membre = new Dictionary<string, bool>();
                                    // hno_membre counts distinct member ids; a second distinct
                                    // member appends a message to erreur, so the run is flagged,
                                    // then throws to abandon the line.
                                    sqlDirectReader.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                                    {
                                        int j = 0;
                                        while (SqlDataResult.DataReader.Read())
                                        {
                                            Reader.CancelCheck();
                                            // no_membre holds the id of the last row read; with a
                                            // single distinct member that is the match.
                                            no_membre = SqlDataResult.DataReader.GetString(0);
                                            if (!hno_membre.ContainsKey(no_membre))
                                            {
                                                // datemaj is taken from the first row of each
                                                // distinct member.
                                                datemaj = SqlDataResult.DataReader.GetDateTime(1);
                                                hno_membre.Add(no_membre, true);
                                                j++;
                                                if (j > 1)
                                                {
                                                    erreur.AppendFormat("Erreur selection multiple de client : {0}\n", liste[36]);
                                                    throw new UEG_Exception(16777385, liste[36]);
                                                }
                                            }
                                        }
                                    };
                                    sqlDirectReader.Execute(CronTraitment);
                                }
                                catch
                                {
                                    // Any failure of the search, including the multiple-match
                                    // exception, skips to the next line.
                                    continue;
                                }
                                // The stored date, formatted by StringSQL.FormatSQLDateTime, is
                                // compared as a string with field 38; a line not newer than what
                                // is stored is skipped.
                                if (datemaj != DateTime.MinValue && StringSQL.FormatSQLDateTime(datemaj).CompareTo(liste[38]) >= 0)
                                {
                                    continue;
                                }
                                TFamilleClient famille = null;

                                // Loads the existing family of the matched member, or creates an
                                // empty one when no member matched.
                                sqlDirectReader = new SQLDirectReader(SqlConnection);
                                sqlDirectReader.RawTraitement += delegate(SQLDirectReader Reader)
                                {
                                    if (no_membre != null)
                                        famille = TFamilleClient.CreateFamilleClientToMembre(no_membre, Reader);
                                    else
                                        famille = TFamilleClient.CreateFamilleClient();
                                };
                                sqlDirectReader.Execute(CronTraitment);

                                // Only the first member of the family is filled from the line.
                                famille.Membres[0].Nom = ALaBonneTaille(liste[1], descriptionNom);
                                famille.Membres[0].Prenom = ALaBonneTaille(liste[2], descriptionPrenom);
                                famille.Membres[0].Ident = ALaBonneTaille(liste[0].ToLower(), descriptionId);

                                // A non-numeric sex falls back to 0; the numeric fields after it
                                // have no fallback, so a bad value fails the whole line.
                                int valueSexe = 0;

                                try
                                {
                                    valueSexe = Convert.ToInt32(liste[5]);
                                }
                                catch
                                {
                                }
                                famille.Membres[0].Sexe = (Sexe)valueSexe;
                                // Days come from fields 6 to 8, months from 9 to 11 and years from
                                // 12 to 14, giving three day, month and year triples.
                                famille.Membres[0].JJ1 = Convert.ToInt32(liste[6]);
                                famille.Membres[0].MM1 = Convert.ToInt32(liste[9]);
                                famille.Membres[0].AA1 = Convert.ToInt32(liste[12]);
                                famille.Membres[0].JJ2 = Convert.ToInt32(liste[7]);
                                famille.Membres[0].MM2 = Convert.ToInt32(liste[10]);
                                famille.Membres[0].AA2 = Convert.ToInt32(liste[13]);
                                famille.Membres[0].JJ3 = Convert.ToInt32(liste[8]);
                                famille.Membres[0].MM3 = Convert.ToInt32(liste[11]);
                                famille.Membres[0].AA3 = Convert.ToInt32(liste[14]);
                                famille.Membres[0].Crit1 = Convert.ToInt32(liste[15]);
                                famille.Membres[0].Crit2 = Convert.ToInt32(liste[16]);
                                famille.Membres[0].Crit3 = Convert.ToInt32(liste[17]);

                                // The second phone is cut to the size of the tel1 column.
                                famille.Membres[0].Tel1 = ALaBonneTaille(liste[3], descriptionTel1);
                                famille.Membres[0].Tel2 = ALaBonneTaille(liste[4], descriptionTel1);

                                famille.Membres[0].Mail = ALaBonneTaille(liste[18], descriptionMail);

                                // si c'est une nouvelle fiche (création à partir d'un fichier) 
                                if (famille.No_Interne == "")
                                {
                                    // on modifie le mot de passe à la prochaine connexion
                                    // on le garde seulement pour la création
                                    famille.Membres[0].ModifMotDePasse = true;
                                    // A trimmed password of exactly 13 characters is stored as the
                                    // hex string returned by Md5Hash.HexaHash of its UTF-8 bytes;
                                    // any other value is stored as given.
                                    if (liste[19].Trim().Length == 13)
                                        famille.Membres[0].MotDePasse = Md5Hash.HexaHash(Encoding.UTF8.GetBytes(liste[19].Trim()));
                                    else
                                        famille.Membres[0].MotDePasse = liste[19].Trim();
                                }
                                // Mailing type is cast from the integer in field 20; a non-numeric
                                // value fails the line.
                                famille.Membres[0].TypeMailingMembre = (TypeMailingMembre)Convert.ToInt32(liste[20]);

                                // The default pricing is applied, and the photo sequence is reset
                                // to "%nil%" before the photo step sets it again.
                                famille.Membres[0].No_Tarification = Environment.UserParams.Comportement.TarificationDefaut;
                                famille.Membres[0].No_SequencePhoto = "%nil%";

                                // Adresse3 is cut to the adresse2 size, and the address phone and
                                // fax to the membre tel1 size; the country in field 28 is not cut.
                                famille.Adresses.Adresse1 = ALaBonneTaille(liste[21], descriptionAdresse1);
                                famille.Adresses.Adresse2 = ALaBonneTaille(liste[22], descriptionAdresse2);
                                famille.Adresses.Adresse3 = ALaBonneTaille(liste[23], descriptionAdresse2);
                                famille.Adresses.Code_Postal = ALaBonneTaille(liste[24], descriptionCodePostal);
                                famille.Adresses.Ville = ALaBonneTaille(liste[25], descriptionVille);
                                famille.Adresses.Tel1 = ALaBonneTaille(liste[26], descriptionTel1);
                                famille.Adresses.Fax = ALaBonneTaille(liste[27], descriptionTel1);
                                famille.Adresses.No_Pays = liste[28];
                                // on impose la date Date_Create de la carte control.
                                famille.Date_Create = StringSQL.FromSQLDateTime(liste[29]).Date;

                                CultureInfo culture = new CultureInfo("en-GB", true);

                                #region recup en variable temporaire un peu le souk les informations
                                // Pas bo la programmation !!!!
                                // On Split les points virgules
                                string[] v_no_typecarte1 = liste[37].Split(',');
                                // Fields 33 to 37 are comma-separated lists: validity dates, issue
                                // dates, discount rates, codes and card type per code.
                                string[] v_date_validite = liste[33].Split(',');
                                string[] v_date_emit = liste[34].Split(',');
                                string[] v_p_rem = liste[35].Split(',');
                                string[] v_no_code = liste[36].Split(',');
                                #endregion
                                // Counts the codes of each card type, e.g. field 37 "A,A,B" gives
                                // A=2 and B=1.
                                Dictionary<string, int> h_code = new Dictionary<string, int>();
                                foreach (string type in v_no_typecarte1)
                                {
                                    if (!h_code.ContainsKey(type))
                                        h_code.Add(type, 1);
                                    else
                                        h_code[type]++;
                                }
                                // Marks each card type once, so later repeats of a type in field
                                // 37 are passed over.
                                Dictionary<string, int> htypecarte = new Dictionary<string, int>();
                                // Les codes sont en plus que les types de carte (c'est multiple)
                                if (famille.No_Interne == "")
                                {
                                    // On efface toutes les cartes pour prendre les nouvelles.
                                    // Imcompréhensible mais efficace
                                    // En complément, les numéroitations des cartes est différentes
                                    // donc il n'est pas possible de chercher les bonnes !!!!
                                    famille.No_Magasin = "16384";
                                    // For a new family every card is rebuilt from the line;
                                    // existing cards are not kept.
                                    famille.Membres[0].Cartes.Clear();
                                    // k walks through the codes of field 36 and j indexes the
                                    // dates and rates. With types "A,A,B" and codes "001,002,003",
                                    // A takes "1" and "2" with j 0, then B takes "3" with j 2.
                                    int j = 0;
                                    int k = 0;
                                    for (int i = 0; i < v_no_typecarte1.Length; i++)
                                    {
                                        if (!htypecarte.ContainsKey(v_no_typecarte1[i]))
                                        {
                                            // c'est une nouvelle carte.
                                            htypecarte.Add(v_no_typecarte1[i], 0);
                                            // On recrée la liste des codes
                                            listeCode = new List<string>();
                                            // Takes as many consecutive codes as the type was
                                            // counted; fewer codes than types makes v_no_code[k]
                                            // throw and fails the line.
                                            for (int l = 0; l < Convert.ToInt32(h_code[v_no_typecarte1[i]]); l++)
                                                listeCode.Add(v_no_code[k++].Trim().TrimStart('0'));
                                            // on en deduit le type de carte (sa première carte).
                                            string no_type_carte = RetourTypeCarte(listeCode);
                                            // Crée la carte avec le type de la première des cartes.
                                            TCarte tcarte = new TCarte();
                                            // Two code groups that deduce the same card type are
                                            // not both kept; the second is reported as "Erreur sur
                                            // le code" in erreur.
                                            if (!lcarte.ContainsKey(no_type_carte))
                                            {
                                                // on ajoute la carte avec son type initial
                                                lcarte.Add(no_type_carte, tcarte);

                                                // Issue and validity dates come from the group's
                                                // first position; "%nil%" as validity gives
                                                // DateTime.MinValue.
                                                tcarte.Date_Emit = StringSQL.FromSQLDateTime(v_date_emit[j]).Date;
                                                if (v_date_validite[j] != "%nil%")
                                                    tcarte.Date_Validite = StringSQL.FromSQLDateTime(v_date_validite[j]).Date;
                                                else
                                                    tcarte.Date_Validite = DateTime.MinValue;

                                                // Discount rate read through StringSQL.SQLToDecimal.
                                                tcarte.P_Rem = StringSQL.SQLToDecimal(v_p_rem[j]);
                                                tcarte.No_TypeCarte = no_type_carte;
                                                tcarte.CodeCartes.Clear();
                                                foreach (string no_code in listeCode)
                                                {
                                                    // et on crée les codes barres
                                                    TCodeCarte tCodeCarte = new TCodeCarte();
                                                    tCodeCarte.Code.Code = no_code;
                                                    tCodeCarte.Code.Type = TTypeDeCode.Carte;
                                                    tcarte.CodeCartes.Add(tCodeCarte);
                                                }
                                                famille.Membres[0].Cartes.Add(tcarte);
                                                // Moves the date index to the first code of the next
                                                // group.
                                                j = k;
                                            }
                                            else
                                            {
                                                erreur.AppendLine(LoadPack.StringFormat("Erreur sur le code {0}", listeCode[0].Trim()));
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Existing family: cards are matched against the member's
                                    // stored cards instead of being rebuilt.
                                    int j = 0;
                                    int k = 0;
                                    for (int i = 0; i < v_no_typecarte1.Length; i++)
                                    {
                                        if (!htypecarte.ContainsKey(v_no_typecarte1[i]))
                                        {
                                            // c'est une nouvelle carte.
                                            htypecarte.Add(v_no_typecarte1[i], 0);
                                            // On recrée la liste des codes
                                            listeCode = new List<string>();
                                            for (int l = 0; l < Convert.ToInt32(h_code[v_no_typecarte1[i]]); l++)
                                                listeCode.Add(v_no_code[k++].Trim().TrimStart('0'));
                                            // on en deduit le type de carte (sa première carte).
                                            string no_type_carte = RetourTypeCarte(listeCode);

                                            // on recherche la carte dejà existante...
                                            TCarte tcarte = RechercheCarte(famille.Membres[0], listeCode, no_type_carte);
                                            // A type already handled for this line is reported as
                                            // "Erreur sur le code", and its group is skipped after
                                            // j moves past it.
                                            if (lcarte.ContainsKey(no_type_carte))
                                            {
                                                erreur.AppendLine(LoadPack.StringFormat("Erreur sur le code {0}", listeCode[0].Trim()));
                                                j = k;
                                                continue;
                                            }
                                            // on ajoute la carte avec son type initial
                                            lcarte.Add(no_type_carte, tcarte);

                                            // Validity date and discount are updated whether the
                                            // card was found or is new.
                                            if (v_date_validite[j] != "%nil%")
                                                tcarte.Date_Validite = StringSQL.FromSQLDateTime(v_date_validite[j]).Date;
                                            else
                                                tcarte.Date_Validite = DateTime.MinValue;

                                            tcarte.P_Rem = StringSQL.SQLToDecimal(v_p_rem[j]);

                                            // la carte est neuve.
                                            if (tcarte.No_Interne == "")
                                            {
                                                // A card not found by RechercheCarte gets the issue
                                                // date, type and codes from the line and is tied to
                                                // the member by No_Membre.
                                                tcarte.Date_Emit = StringSQL.FromSQLDateTime(v_date_emit[j]).Date;
                                                tcarte.No_TypeCarte = no_type_carte;
                                                tcarte.CodeCartes.Clear();
                                                foreach (string no_code in listeCode)
                                                {
                                                    // et on crée les codes barres
                                                    TCodeCarte tCodeCarte = new TCodeCarte();
                                                    tCodeCarte.Code.Code = no_code;
                                                    tCodeCarte.Code.Type = TTypeDeCode.Carte;
                                                    tcarte.CodeCartes.Add(tCodeCarte);
                                                }
                                                tcarte.No_Membre = famille.Membres[0].No_Membre;
                                                famille.Membres[0].Cartes.Add(tcarte);
                                            }
                                            else
                                            {
                                                // on modifie le type.
                                                // on vérifie et on ajoute les codes.
                                                tcarte.No_TypeCarte = no_type_carte;
                                                // For a found card the type is overwritten with the
                                                // deduced one and only codes it does not hold yet
                                                // are added, each tied to the card's No_Interne.
                                                foreach (string code in listeCode)
                                                {
                                                    bool trouveCode = false;
                                                    foreach (TCodeCarte codeExistant in tcarte.CodeCartes)
                                                    {
                                                        // le code est déjà dans la carte
                                                        if (codeExistant.Code.Code == code)
                                                        {
                                                            trouveCode = true;
                                                            break;
                                                        }
                                                    }
                                                    if (!trouveCode)
                                                    {
                                                        // fabrication du code barres
                                                        TCodeCarte tCodeCarte = new TCodeCarte();
                                                        tCodeCarte.Code.Code = code;
                                                        tCodeCarte.Code.Type = TTypeDeCode.Carte;
                                                        tCodeCarte.No_Carte = tcarte.No_Interne;
                                                        tcarte.CodeCartes.Add(tCodeCarte);
                                                    }
                                                }
                                            }
                                            // Moves the date index to the next group after each
                                            // handled type.
                                            j = k;
                                        }
                                    }
                                }

                                string no_photo = "";
                                // Field 31 is the photo size, with "0" meaning no photo; field 30
                                // is its md5 and field 32 its data.
                                if (liste[31] != "0")
                                {
                                    // On recherche le photo (la séquence) associé à la photo récupérée
                                    // on retrouve la seq_photo si elle existe
                                    string no_sequencephoto = "";
                                    sqlSelect = new StringBuilder();
                                    // Looks up stored photos with the same md5 and size, together
                                    // with any sequence that already lists them.
                                    sqlSelect.AppendFormat("SELECT l.no_sequencephoto, p.no_photo FROM photo as p LEFT JOIN listesequencephoto AS l USING(no_photo) WHERE p.md5 = '{0}' AND p.size = '{1}'", EchapperSQL(liste[30]), EchapperSQL(liste[31]));
                                    sqlDirectReader = new SQLDirectReader(SqlConnection, sqlSelect.ToString());
                                    sqlDirectReader.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                                    {
                                        while (SqlDataResult.DataReader.Read())
                                        {
                                            Reader.CancelCheck();
                                            // no_photo keeps the id from each row read, so it ends
                                            // as the matching row or the last one.
                                            no_photo = SqlDataResult.DataReader.GetString(1);
                                            // Stops reading at the first row whose sequence equals
                                            // the member's No_SequencePhoto, provided the family
                                            // reports ReadOk.
                                            if (famille.ReadOk() && famille.Membres[0].No_SequencePhoto == SqlDataResult.DataReader.GetString(0))
                                            {
                                                no_sequencephoto = SqlDataResult.DataReader.GetString(0);
                                                return;
                                            }
                                        }
                                    };

                                    sqlDirectReader.Execute(CronTraitment);
                                    // No matching sequence: a new sequencephoto row is created
                                    // with a link row of index 0 to the photo.
                                    if (no_sequencephoto == "")
                                    {
                                        // on regarde si la photo existe, auquel cas, il faut seulement créer
                                        // la séquencephoto et la mettre dans la famille
                                        // on stock quand même l'image, parce-que c'était une photo venant de la control
                                        // et qu'elle a certainement était jugée nécessaire pour le magasin (c'était une photo validée... mais d'où)
                                        Instructions instructions = new Instructions();

                                        InstructionInsert instForInsertSeqPhoto = new InstructionInsert("sequencephoto", new Field("nom", ""));
                                        InstInsLien instForInsertSeqPhotoWithPhoto;

                                        instForInsertSeqPhotoWithPhoto = new InstInsLien("listesequencephoto", new Field("index", "0"), new Field("no_photo", no_photo));

                                        // When no stored photo matched, the photo itself is
                                        // inserted from fields 30 to 32, and its Liens lists the
                                        // link instruction.
                                        if (no_photo == "")
                                        {
                                            // on ne l'a pas, on la stocke
                                            Instruction instForInsertPhoto = new InstInsToUpdate("photo", new Field("md5", liste[30]), new Field("size", liste[31]), new Field("data", liste[32]), new Field("quarantaine", 0));
                                            instructions.Add(instForInsertPhoto);
                                            instForInsertPhoto.Liens.Add(instForInsertSeqPhotoWithPhoto.IdInsttruction);
                                        }
                                        instForInsertSeqPhoto.Instructions.Add(instForInsertSeqPhotoWithPhoto);
                                        instructions.Add(instForInsertSeqPhoto);

                                        // The sequence insert was just added, so this block runs
                                        // whenever a new sequence is needed.
                                        if (instructions.Count > 0)
                                        {
                                            NoReturns TROperationPhoto;
                                            Operation operationPhoto = new Operation();
                                            operationPhoto.Priority = RepPriorities.Low;

                                            operationPhoto.Instructions.Add(instructions);
                                            TROperationPhoto = operationPhoto.TraitementOperation(CronTraitment, Environment, SqlConnection);
                                            // The generated sequencephoto id is read back from the
                                            // operation result and set on the member.
                                            famille.Membres[0].No_SequencePhoto = TROperationPhoto.ReturnNo_Interne("sequencephoto");
                                        }
                                    }
                                }
                                else
                                    famille.Membres[0].No_SequencePhoto = "%nil%";

                                Instructions instructionsPourCarte;

                                // prépare les instructions pour le traitement dans le serveur aval s'il n'y pas le type carte.
                                instructionsPourCarte = famille.InstructionWrite();
                                // Nothing is written or stamped when the family yields no
                                // instructions.
                                if (instructionsPourCarte.Count > 0)
                                {
                                    NoReturns TROperationFamille;
                                    Operation operationFamille = new Operation();
                                    operationFamille.Priority = RepPriorities.Low;

                                    operationFamille.Instructions.Add(instructionsPourCarte);
                                    // Writes the family first, so a new member's id can be read
                                    // from the result when none was matched.
                                    TROperationFamille = operationFamille.TraitementOperation(CronTraitment, Environment, SqlConnection);
                                    // on recupère la membre (l'autre c'est la famille)
                                    if (no_membre == null)
                                        no_membre = TROperationFamille.ReturnNo_Interne("membre");

                                    // The list is reused for the second operation, which stamps
                                    // t_lastmaj with field 38 on the rows of this member.
                                    instructionsPourCarte.Clear();

                                    // la date de post-traitemenet est effacée
                                    instructionsPourCarte.Add(new InstUpdateNoInterne("membre", new Field[] { new Field("t_lastmaj", liste[38]) }, no_membre));
                                    // The photo row is stamped only when this line inserted it.
                                    if (no_photo == "" && liste[31] != "0")
                                    {
                                        instructionsPourCarte.Add(new InstructionUpdateWithCondition("photo", new Field[] { new Field("t_lastmaj", liste[38]) }, string.Format("md5 = '{0}' AND size = '{1}'", EchapperSQL(liste[30]), EchapperSQL(liste[31])), true));
                                    }

                                    // "{0}" is filled from the "nombre" field holding no_membre,
                                    // restricting the update to this member's address.
                                    instructionsPourCarte.Add(new InstructionUpdateWithCondition("adresses", new Field[] { new Field("t_lastmaj", liste[38]) },
                                    "no_adresses IN(SELECT no_adresses FROM familleclient LEFT JOIN membre USING(no_familleclient) WHERE no_membre = {0})",
                                    new Field[] { new Field("nombre", no_membre) },
                                    true));

                                    // Stamps every card of the member, including those just
                                    // inserted.
                                    instructionsPourCarte.Add(new InstructionUpdateWithCondition("carte", new Field[] { new Field("t_lastmaj", liste[38]) },
                                    "no_membre = {0}",
                                    new Field[] { new Field("nombre", no_membre) },
                                    true));

                                    // Stamps the member's family row through the same no_membre
                                    // lookup.
                                    instructionsPourCarte.Add(new InstructionUpdateWithCondition("familleclient", new Field[] { new Field("t_lastmaj", liste[38]) },
                                    "no_familleclient IN(SELECT no_familleclient FROM familleclient LEFT JOIN membre USING(no_familleclient) WHERE no_membre = {0})",
                                    new Field[] { new Field("nombre", no_membre) },
                                    true));

                                    operationFamille = new Operation();
                                    operationFamille.Priority = RepPriorities.Low;
                                    operationFamille.Instructions.Add(instructionsPourCarte);
                                    // Second operation runs after the first, since it needs
                                    // no_membre and the new rows to exist.
                                    TROperationFamille = operationFamille.TraitementOperation(CronTraitment, Environment, SqlConnection);
                                }
                            }
                            catch (Exception ex)
                            {
                                // A failed line records its raw text and the exception, then
                                // reading goes on with the next line.
                                erreur.AppendLine(ligne);
                                erreur.AppendLine(ex.ToString());
                            }
                        }
                    }
                    // Checked after each file; erreur is never cleared, so the message grows
                    // across files.
                    if (erreur.Length > 0)
                    {
                        OutArgs.IsError = true;
                        OutArgs.Message = erreur.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors outside the per-line catch, such as FTP, folder or unzip failures, end
                // the run and join the text already gathered.
                OutArgs.IsError = true;
                erreur.AppendLine(ex.ToString());
                OutArgs.Message = erreur.ToString();
            }
        }

        /// <summary>
        /// Returns the first stored card having any of the given codes or the same type. The test
        /// sits inside the code loop, so a card with no codes is never returned; without a match a
        /// new TCarte comes back, recognised by its empty No_Interne.
        /// </summary>
        private TCarte RechercheCarte(TMembre tMembre, List<string> lcode2, string no_type_carte)
        {
            foreach (TCarte carte in tMembre.Cartes)
            {
                foreach (TCodeCarte code in carte.CodeCartes)
                {
                    foreach (string codeRech in lcode2)
                    {
                        if (code.Code.Code == codeRech || carte.No_TypeCarte == no_type_carte)
                            return carte;
                    }
                }
            }
            return new TCarte();
        }


        /// <summary>
        /// Returns the first loyalty type, EncodageDefaut types aside, whose trimmed FormatCode
        /// starts any of the codes, compared ordinally; e.g. format "29" matches code "2901". An
        /// empty FormatCode matches any code.
        /// </summary>
        private string RetourTypeCarte(List<string> lcode)
        {
            foreach (TTypeCarte tcarte in _TypeCartes)
            {
                if (!tcarte.OptionCarte.EncodageDefaut)
                {
                    string format = tcarte.OptionCarte.FormatCode.Trim();
                    foreach (string codeun in lcode)
                    {
                        if (codeun.StartsWith(format, StringComparison.Ordinal))
                            return tcarte.No_Interne;
                    }
                }
            }
            // Fallback type when no format matches; the same value is used above as No_Magasin for
            // new families.
            return "16384";
        }

        private string RetourMotDePasse(List<string> lcode)
        {
            foreach (TTypeCarte tcarte in _TypeCartes)
            {
                if (!tcarte.OptionCarte.EncodageDefaut)
                {
                    string format = tcarte.OptionCarte.FormatCode.Trim();
                    foreach (string codeun in lcode)
                    {
                        if (codeun.Substring(0, format.Length) == format)
                            return codeun;
                    }
                }
            }
            return "";
        }

        /// <summary>
        /// Case-insensitive check against the licence's own file names, e.g. LicenceID "42" rejects
        /// "clientprivate42.txt" and "CLIENTPRIVATE42.ZIP" and accepts every other name.
        /// </summary>
        private bool _ControleMapp(string fichier, string LicenceID)
        {
            if (fichier.ToLower() == string.Format("ClientPrivate{0}.Txt", LicenceID).ToLower())
                return false;

            if (fichier.ToLower() == string.Format("ClientPrivate{0}.Zip", LicenceID).ToLower())
                return false;

            return true;
        }

        /// <summary>
        /// fonction recursive qui efface récursivement les dossier qui ne sont pas la racine
        /// </summary>
        /// <param name="chemindetravail"></param>
        private void DeleteDossier(string chemindetravail)
        {
            DirectoryInfo di = new DirectoryInfo(chemindetravail);
            FileSystemInfo[] listeFileInfo = di.GetFileSystemInfos();
            foreach (FileSystemInfo fi in listeFileInfo)
            {
                // c'est un dossier, c'est dégeulasse :o) mais efficace
                if ((fi.Attributes & FileAttributes.Directory) == FileAttributes.Directory)
                {
                    // Subfolders are emptied first, so that Delete on the folder entry below
                    // succeeds.
                    DeleteDossier(chemindetravail.TrimEnd('\\', '/') + '\\' + fi.Name);
                }
                // Deletes each file, and each subfolder once emptied; the folder passed in is
                // kept.
                fi.Delete();
            }
        }

        protected string ALaBonneTaille(string Donnne, DescriptionChamp DChamp)
        {
            // Cuts the value to the column size from DChamp.Taille, e.g. size 5 turns "Dupontel"
            // into "Dupon"; shorter values are returned whole.
            return Donnne.Substring(0, Math.Min(Convert.ToInt32(DChamp.Taille), Donnne.Length));
        }

        private static string EchapperSQL(string valeur)
        {
            // Doubles single quotes for use inside SQL string literals, e.g. "l'eau" becomes
            // "l''eau"; null gives an empty string.
            return valeur == null ? "" : valeur.Replace("'", "''");
        }
    }
}
