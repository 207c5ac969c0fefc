/*
 * Imports client records from semicolon-separated files into the member tables as a scheduled
 * task, and registers that task with two others in a plugin. Run fetches matching files by FTP or
 * from a local folder into a working folder, unzips any archives there, then reads each file line
 * by line. For each line it finds the member by card code, loads that family or creates a new one,
 * overwrites names, title, birth date, address and points, and writes the changes through a
 * replication Operation. The store mappings in the task arguments drive both which files are taken
 * and which store a new family gets.
 */
using System;
using System.Collections.Generic;
using RepGestionBase.Utilitaire.TacheCron;
using TemplateObjet;
using TemplateObjet.API;
using System.Data;
using NetworkLayer;
using NetworkLayer.Utilitaires;
using PlugIns;
using JaldaNex;
using System.IO;
using RepCommon;
using RepGestionBase;
using RepGestionBase.Replication;
using LoadResources;
using mellaNia.EDI;
using mellaNia.Common;
using System.Globalization;
using GestionBase.ClassWrite.StuctureTable;
using GestionBase.ClassWrite;
using RepGestionSQL;
using Clients;
using System.Linq;

namespace obraVel
{
    /// <summary>
    /// Scheduled task whose settings come from CronArgsPririfenClient; all work happens in Run,
    /// which uses the private helpers below.
    /// </summary>
    public class TachePririfenClient : CronTacheWithArgs<CronArgsPririfenClient>
    {
        /// <summary>
        /// Any exception escaping the steps below is caught at the end and reported through OutArgs
        /// as IsError plus the exception text, so one bad file or line stops the remaining import
        /// without throwing to the caller.
        /// </summary>
        protected override void Run(ProgressTraitment CronTraitment, IDbConnection SqlConnection, CronTacheRunOutArgs OutArgs)
        {
            // Starts as success; only the outer catch turns it into an error.
            OutArgs.IsError = false;
            try
            {
                // Rebuilt on every run so mappings from a previous run cannot linger; Add throws
                // on a duplicate trimmed key and the empty catch skips it, so the first mapping
                // with that key is kept.
                _DicMapp.Clear();
                foreach (CronArgsPririfen.MapMagasin MapM in _Configuration.MappingMagasin)
                {
                    try
                    {
                        _DicMapp.Add(MapM.Mapping.Trim(), MapM);
                    }
                    catch
                    {
                    }
                }

                // Used as a set of file names: first for the files fetched, then cleared and
                // reused for the files found in the working folder.
                Dictionary<string, string> _Dic = new Dictionary<string, string>();
                // The working folder is per licence under the current directory; paths here are
                // joined with backslashes.
                string CheminDeTravail = System.Environment.CurrentDirectory + "\\TempImport-" + Environment.Daemon.Licence.Name;
                DirectoryInfo DirDeTravail = null;
                // An existing folder is emptied but kept by DeleteDossier; otherwise it is
                // created.
                if (Directory.Exists(CheminDeTravail))
                {
                    DirDeTravail = new DirectoryInfo(CheminDeTravail);
                    DeleteDossier(CheminDeTravail);
                }
                else
                {
                    DirDeTravail = Directory.CreateDirectory(CheminDeTravail);
                }

                // A non-empty host selects FTP; an empty host means URL.Path is read as a local
                // folder.
                if (_Configuration.URL.Host != "")
                {
                    FtpClient ClientFtp = new FtpClient(Environment.Daemon.Config.Proxy);
                    ClientFtp.URL = _Configuration.URL;
                    // The finally block closes the connection even when listing or a download
                    // throws.
                    ClientFtp.Login(CronTraitment);
                    try
                    {
                        string[] Liste = ClientFtp.GetFileList(CronTraitment);
                        foreach (string Chaine in Liste)
                        {
                            // Only names accepted by _ControleMapp are downloaded, and a name
                            // listed twice is fetched once.
                            if (!_Dic.ContainsKey(Chaine) && _ControleMapp(Chaine))
                            {
                                _Dic.Add(Chaine, "");
                                ClientFtp.Download(CronTraitment, Chaine, CheminDeTravail + "\\" + Chaine);
                            }
                        }
                    }
                    finally
                    {
                        ClientFtp.Close();
                    }
                }
                else
                {
                    // Turns forward slashes into backslashes and drops trailing backslashes; the
                    // result is written back into the configuration object itself.
                    _Configuration.URL.Path = _Configuration.URL.Path.Replace('/', '\\').TrimEnd(new char[] { '\\' });

                    FileInfo[] Files = new DirectoryInfo(_Configuration.URL.Path).GetFiles();
                    foreach (FileInfo File in Files)
                    {
                        if (!_Dic.ContainsKey(File.Name) && _ControleMapp(File.Name))
                        {
                            _Dic.Add(File.Name, "");
                            // Overwrites a file of the same name in the working folder.
                            File.CopyTo(CheminDeTravail + "\\" + File.Name, true);
                        }
                    }
                }

                // Any name containing ".ZIP" anywhere, in any case, is extracted into the working
                // folder with SansDossier set and no password.
                foreach (string Chaine in _Dic.Keys)
                {
                    if (Chaine.ToUpper().IndexOf(".ZIP") >= 0)
                    {
                        FileInfo file = new FileInfo(CheminDeTravail + "\\" + Chaine);
                        using (FileStream fs = new FileStream(CheminDeTravail + "\\" + Chaine, FileMode.Open))
                        {
                            using (ZipSecurizedArchiveReader ZipR = new ZipSecurizedArchiveReader(fs))
                            {
                                ZipR.SansDossier = true;
                                ZipR.Password = null;
                                ZipR.ExpandTo(CheminDeTravail);
                            }
                        }
                        // Deleted after the using blocks so the stream no longer holds the archive
                        // open; only the extracted files remain to be read.
                        file.Delete();
                    }
                }

                // Refilled from the files now in the working folder, subfolders excluded, so
                // extracted files are read even though their own names never went through
                // _ControleMapp.
                _Dic.Clear();

                FileSystemInfo[] Liste1 = DirDeTravail.GetFileSystemInfos();
                foreach (FileSystemInfo File1 in Liste1)
                {
                    if ((File1.Attributes & FileAttributes.Directory) != FileAttributes.Directory)
                    {
                        _Dic.Add(File1.Name, "");
                    }
                }

                // Column descriptions are fetched once before the loop; their sizes are the limits
                // ALaBonneTaille truncates to.
                InfoTable Membre = Environment.Daemon.SqlPool.BaseSchema.ReturnObject("membre");
                InfoTable Adresses = Environment.Daemon.SqlPool.BaseSchema.ReturnObject("adresses");
                DescriptionChamp MembreNom = Membre.Champs.ReturnObject("nom");
                DescriptionChamp MembrePrenom = Membre.Champs.ReturnObject("prenom");
                DescriptionChamp MembreIdent = Membre.Champs.ReturnObject("ident");
                DescriptionChamp AdressesAdresse1 = Adresses.Champs.ReturnObject("adresse1");
                DescriptionChamp AdressesAdresse2 = Adresses.Champs.ReturnObject("adresse2");
                DescriptionChamp AdressesCode_Postal = Adresses.Champs.ReturnObject("code_postal");
                DescriptionChamp AdressesVille = Adresses.Champs.ReturnObject("ville");


                foreach (string Chaine in _Dic.Keys)
                {
                    using (StreamReader Lecteur = new StreamReader(CheminDeTravail + "\\" + Chaine))
                    {
                        if (!Lecteur.EndOfStream)
                        {
                            // The first line is skipped as a header; an empty file yields no
                            // records.
                            Lecteur.ReadLine();
                            while (!Lecteur.EndOfStream)
                            {
                                String Ligne = Lecteur.ReadLine();
                                // Fields are read by position: 1 card code, 2 title, 3 name, 4
                                // first name, 5 birth date, 6 to 9 address, 13 points. Leading
                                // zeros of the code are removed, so "000123" becomes "123".
                                List<String> Data = LecteurFile.AvSplit(Ligne, TSeparateur.PointVirgule);
                                Data[1] = Data[1].Trim().TrimStart(new char[] { '0' });
                                // Single quotes in the code are doubled before it is placed in the
                                // SQL text; the extra condition comes from ConditionCode for the
                                // alias co.
                                string Requete = string.Format("SELECT m.no_membre " +
                                                        "FROM membre AS m " +
                                                        "LEFT JOIN carte AS c ON(c.no_membre = m.no_membre) " +
                                                        "LEFT JOIN codecarte AS cc ON(cc.no_carte = c.no_carte) " +
                                                        "LEFT JOIN code AS co ON(co.no_code = cc.no_code) " +
                                                        "WHERE co.code = '{0}' AND {1}", Data[1].Replace("'", "''"), ConditionCode.RetourWhereClient("co"));

                                // The handler leaves the member number of the last row found, or
                                // null when no member has this card code.
                                SQLDirectReader read_client = new SQLDirectReader(SqlConnection, Requete);
                                read_client.DatasTraitment += read_client_DatasTraitment;
                                read_client.Execute(CronTraitment);

                                // The second reader receives that member number and its handler
                                // loads that family or creates a new one.
                                SQLDirectReader readfamille = new SQLDirectReader(SqlConnection);
                                readfamille.RawTraitement += readfamille_RawTraitement;
                                readfamille.Execute(CronTraitment, read_client.ContextReturnData);
                                TFamilleClient famille = (TFamilleClient)readfamille.ContextReturnData;

                                // Names, title, address and birth date are overwritten for
                                // existing and new families alike, each cut to its column size.
                                famille.Membres[0].Nom = ALaBonneTaille(Data[3], MembreNom);
                                famille.Membres[0].Prenom = ALaBonneTaille(Data[4], MembrePrenom);
                                Data[2] = Data[2].Trim().ToLower();
                                famille.Membres[0].Ident = ALaBonneTaille(Data[2], MembreIdent);
                                // Matched on the lowercased, trimmed title; any other title gives
                                // Sexe.Inconnu.
                                switch (Data[2])
                                {
                                    case "mme":
                                    case "mell":
                                        famille.Membres[0].Sexe = Sexe.Femme;
                                        break;
                                    case "mr":
                                    case "m.":
                                        famille.Membres[0].Sexe = Sexe.Homme;
                                        break;
                                    default:
                                        famille.Membres[0].Sexe = Sexe.Inconnu;
                                        break;
                                }

                                try
                                {
                                    // Years below 1900 are moved into the 1900s: year 85 becomes
                                    // 85 - 85 + 85 + 1900 = 1985. A result of exactly 1900, such
                                    // as from year 100, stores AA1 as 0. Any exception in this
                                    // block is swallowed and the birth fields are left as they
                                    // were.
                                    DateTime Date = FormatDate.GetDate(Data[5]);
                                    if (Date.Year < 1900)
                                    {
                                        Date = Date.AddYears(-Date.Year + (Date.Year % 100) + 1900);
                                    }
                                    famille.Membres[0].JJ1 = Date.Day;
                                    famille.Membres[0].MM1 = Date.Month;
                                    if (Date.Year <= 1900)
                                    {
                                        famille.Membres[0].AA1 = 0;
                                    }
                                    else
                                    {
                                        famille.Membres[0].AA1 = Date.Year;
                                    }
                                }
                                catch
                                {
                                }

                                famille.Adresses.Adresse1 = ALaBonneTaille(Data[6], AdressesAdresse1);
                                famille.Adresses.Adresse2 = ALaBonneTaille(Data[7], AdressesAdresse2);
                                famille.Adresses.Code_Postal = ALaBonneTaille(Data[8], AdressesCode_Postal);
                                famille.Adresses.Ville = ALaBonneTaille(Data[9], AdressesVille);

                                // Convert.ToInt32 on a decimal rounds to the nearest integer with
                                // ties to even, so "12,5" gives 12 and "13,5" gives 14.
                                CultureInfo en = new System.Globalization.CultureInfo("en-GB", true);

                                // Commas become dots before reading the value as a decimal with the
                                // en-GB culture, so a value like "12,5" becomes "12.5" and is then
                                // converted to an integer.
                                famille.Membres[0].Cartes[0].N_Point = Convert.ToInt32(Convert.ToDecimal(Data[13].Replace(',', '.'), en));

                                // An empty No_Interne marks a newly created family; only then are
                                // the store, card and default values filled, so existing families
                                // keep theirs.
                                if (famille.No_Interne == "")
                                {
                                    // Takes the store of the mapping named by the file being read,
                                    // or the first mapping when no mapping matches the file name.
                                    int Rang = 0;
                                    foreach (CronArgsPririfen.MapMagasin Item in _DicMapp.Values)
                                    {
                                        // A mapping matches when "client" plus the trimmed mapping
                                        // equals the lowercased first 11 characters of the file
                                        // name, e.g. "CLIENT00123_x.csv" for mapping "00123".
                                        bool Correspond = Chaine.Substring(0, Math.Min(11, Chaine.Length)).ToLower() == "client" + Item.Mapping.Trim();
                                        if (Rang++ == 0 || Correspond)
                                            famille.No_Magasin = Item.No_Magasin;
                                        if (Correspond)
                                            break;
                                    }
                                    famille.Date_Create = DateTime.Now;
                                    famille.Membres[0].Cartes[0].CodeCartes[0].Code.Code = Data[1];
                                    famille.Membres[0].Cartes[0].No_TypeCarte = OptionClient.CarteDefaut;
                                    famille.Membres[0].Cartes[0].Date_Emit = DateTime.Now;
                                    famille.Membres[0].No_Tarification = Environment.UserParams.Comportement.TarificationDefaut;
                                    famille.Membres[0].TypeMailingMembre = TypeMailingMembre.Mailling;
                                    famille.Membres[0].No_SequencePhoto = "%nil%";
                                    famille.Adresses.No_Pays = Environment.UserParams.Comportement.PaysDefaut;
                                }

                                // Each line gets its own Operation, and nothing is written when
                                // the family produced no instructions.
                                RepGestionBase.Replication.Instructions Instruction = famille.InstructionWrite();
                                if (Instruction.Count > 0)
                                {
                                    Operation op = new Operation();
                                    op.Instructions.Add(Instruction);
                                    op.TraitementOperation(CronTraitment, Environment, SqlConnection);
                                }
                            }// pour chaque boucle
                        }
                    }
                }// _Dic
            }
            catch (Exception e)
            {
                OutArgs.IsError = true;
                OutArgs.Message = e.ToString();
            }
        }

        /// <summary>
        /// Reads the member number from the first element of ContextDatas; null selects a brand-new
        /// family instead of loading one.
        /// </summary>
        private void readfamille_RawTraitement(SQLDirectReader Reader)
        {
            string No_Membre = (string)((object[])Reader.ContextDatas)[0];

            if (No_Membre != null)
                Reader.ContextReturnData = TFamilleClient.CreateFamilleClientToMembre(No_Membre, Reader);
            else
                Reader.ContextReturnData = TFamilleClient.CreateFamilleClient();

        }
        /// <summary>
        /// Walks every row and keeps the last member number, checking for cancellation on each row;
        /// with no rows the result stays null.
        /// </summary>
        private void read_client_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            Reader.ContextReturnData = null;
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                Reader.ContextReturnData = SqlDataResult.DataReader.GetString(0);
            }
        }

        /// <summary>
        /// Accepts a file name when its lowercased first 11 characters equal "client" plus a
        /// trimmed mapping, so with mapping "00123" the name "Client00123.csv" passes. A mapping
        /// containing uppercase letters can never match.
        /// </summary>
        private bool _ControleMapp(string fichier)
        {
            bool RetourMagasin = false;

            foreach (CronArgsPririfen.MapMagasin MapM in _Configuration.MappingMagasin)
            {
                if (fichier.Substring(0, Math.Min(11, fichier.Length)).ToLower() == "client" + MapM.Mapping.Trim())
                {
                    RetourMagasin = true;
                    break;
                }
            }

            return RetourMagasin;



        }

        /// <summary>
        /// Recurses into each subfolder to empty it before deleting it, then deletes files
        /// directly; the folder passed in is emptied but not removed.
        /// </summary>
        private void DeleteDossier(string chemindetravail)
        {
            DirectoryInfo CheminTravail = new DirectoryInfo(chemindetravail);
            FileSystemInfo[] Donnees = CheminTravail.GetFileSystemInfos();
            foreach (FileSystemInfo Dossier in Donnees)
            {
                if ((Dossier.Attributes & FileAttributes.Directory) == FileAttributes.Directory)
                {
                    DeleteDossier(chemindetravail.TrimEnd(new char[] { '\\', '/' }) + "\\" + Dossier.Name);
                }
                Dossier.Delete();
            }
        }

        /// <summary>
        /// Cuts the text to the column size and leaves shorter text as is: "Dupont-Martin" with a
        /// size of 6 gives "Dupont".
        /// </summary>
        protected string ALaBonneTaille(string Donnne, DescriptionChamp DChamp)
        {
            return Donnne.Substring(0, Math.Min(Convert.ToInt32(DChamp.Taille), Donnne.Length));
        }

        /// <summary>
        /// Store mappings keyed by trimmed mapping text, filled at the start of Run and used to
        /// choose the store of new families.
        /// </summary>
        private Dictionary<string, CronArgsPririfen.MapMagasin> _DicMapp = new Dictionary<string, CronArgsPririfen.MapMagasin>();
    }




    /// <summary>
    /// Registers three scheduled tasks under the same translated menu path and rights value, each
    /// naming its argument type by "type, assembly" string.
    /// </summary>
    public class PlugInfos : Plugin
    {
        protected override string GetName()
        {
            return "piu-Pririfen";
        }

        protected override string GetSpecificsNeed()
        {
            return "Pririfen";
        }

        protected override PluginEntry[] GetEntries()
        {
            return (new PluginEntry[]
            {
                new PluginCronTache(LoadResources.LoadPack.Translate("Pririfen exportation"), typeof(TachePririfen), "Pririfen.ArgsPririfen, Pririfen", LoadResources.LoadPack.Translate("Import - Export/Pririfen"), (CSTRights)252),
                new PluginCronTache(LoadResources.LoadPack.Translate("Pririfen importation client"), typeof(TachePririfenClient), "Pririfen.ArgsPririfenClient, Pririfen", LoadResources.LoadPack.Translate("Import - Export/Pririfen"), (CSTRights)252),
                new PluginCronTache(LoadResources.LoadPack.Translate("Importation Vente JL"), typeof(TacheVte), "Pririfen.ArgsVte, Pririfen", LoadResources.LoadPack.Translate("Import - Export/Pririfen"), (CSTRights)252)
            });
        }
    }

    /// <summary>
    /// Task settings serialized as XML; an empty URL host makes Run read URL.Path as a local
    /// folder.
    /// </summary>
    public class CronArgsPririfenClient: TemplateObjet.SerializableXml<CronArgsPririfenClient>
    {
        public VNWURL URL = new VNWURL();
        public string EmailAddress = "";
        public string EmailSubject = "";

        /// <summary>
        /// Store mappings that decide both which files are imported and the store given to new
        /// families.
        /// </summary>
        public List<CronArgsPririfen.MapMagasin> MappingMagasin = new List<CronArgsPririfen.MapMagasin>();
    }
}
