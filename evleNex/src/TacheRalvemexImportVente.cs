/*
 * Imports sales files for a cron task. Files whose names start with "ventes" are collected from an
 * FTP server, or from a local folder when the URL has no host, into a working directory for the
 * licence, and any zip archives there are expanded. Each file is then read line by line: a type
 * "1" line opens a sale debit with its header and customer card, a type "2" line sets an item
 * detail and a type "3" line sets a payment. WriteLigVte runs before each new debit and at the end
 * of the file to balance-check and write the previous debit. Problems are reported through
 * OutArgs; some skip a file, and some end the whole run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using System.Data;
using System.ComponentModel;
using LoadResources;
using TemplateObjet;
using RepCommon;
using RepGestionBase;
using RepGestionSQL;
using RepGestionBase.Replication;
using NetworkLayer.Utilitaires;
using GestionBase.ClassWrite;
using RepClient;
using JaldaNex;
using Clients;
using RepGestionBase.Utilitaire.TacheCron;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using mellaNia.EDI;
using mellaNia.Common;

namespace evleNex {
    /// <summary>
    /// Cron task with typed arguments; _Configuration supplies the source URL, the vendor number
    /// written on sales and details, and the card type used for newly created customers.
    /// </summary>
    public class TacheRalvemexImportVente : CronTacheWithArgs<CronArgsRalvemexImportVente> {
        /// <summary>
        /// Prefix marking a customer card code: the code is left-padded with '0' to 13 characters
        /// and its first three compared, so "0991234567890" matches while "99123" becomes
        /// "0000000099123" and does not.
        /// </summary>
        public static string _CodeDeb = "099";
        /// <summary>
        /// Prefix marking a voucher code on payment lines, tested with the same 13-character
        /// padding as _CodeDeb.
        /// </summary>
        public static string _CodeDebBons = "098";

        /// <summary>
        /// The outcome is reported only through OutArgs; any exception is caught at the end and
        /// stored as its full text, so the method itself does not throw to the scheduler.
        /// </summary>
        protected override void Run(ProgressTraitment CronTraitment, IDbConnection SqlConnection, CronTacheRunOutArgs OutArgs) {
            OutArgs.IsError = false;
            // Used as a set of file names: it first holds the files fetched from the source, and
            // is later cleared and refilled with every file found in the working directory.
            Dictionary<string, string> ListeFilesAMettreAJour = new Dictionary<string, string>();
            string URLTravail;
            DirectoryInfo diTravail;

            FtpClient ftpEchange = null;
            try {
                // The working directory sits under the process's current directory and carries the
                // licence name, so each licence gets its own folder.
                URLTravail = System.Environment.CurrentDirectory + "\\TempImport-" + this.Environment.Daemon.Licence.Name;

                // An existing folder is emptied rather than replaced, so files left by a previous
                // run are not imported a second time.
                if (Directory.Exists(URLTravail)) {
                    diTravail = new DirectoryInfo(URLTravail);
                    this.DeleteDossier(URLTravail);
                } else {
                    diTravail = Directory.CreateDirectory(URLTravail);
                }

                // An empty host selects the local or network path mode in the else branch.
                if (_Configuration.URL.Host != "") { // version ftp
                    ftpEchange = new FtpClient(this.Environment.Daemon.Config.Proxy);
                    ftpEchange.URL = this._Configuration.URL;

                    // Login must come before the listing; the inner finally closes the connection
                    // even when a listing or download throws.
                    ftpEchange.Login(CronTraitment);
                    try {
                        string[] files;

                        files = ftpEchange.GetFileList(CronTraitment);
                        foreach (string _FileName in files) {
                            // The ContainsKey check stops a name listed twice from being
                            // downloaded twice or added twice to the dictionary.
                            if (!ListeFilesAMettreAJour.ContainsKey(_FileName)) {
                                if (this._ControleMapp(_FileName)) {
                                    ListeFilesAMettreAJour.Add(_FileName, "");
                                    // Each matching file is downloaded into the working directory
                                    // under its own name.
                                    ftpEchange.Download(CronTraitment, _FileName, URLTravail + "\\" + _FileName);
                                }
                            }
                        }
                    } finally {
                        ftpEchange.Close();
                    }
                } else { // version chemin
                    VNWURL saveURL = this._Configuration.URL;
                    string workingFTPURL = this._Configuration.URL.Path.Replace('/', '\\');

                    saveURL.Path = workingFTPURL.TrimEnd('\\');
                    // Every file in the configured folder is examined; subfolders are not
                    // searched.
                    FileInfo[] files = new DirectoryInfo(this._Configuration.URL.Path).GetFiles();
                    foreach (FileInfo fileInfo in files) {
                        string _FileName = fileInfo.Name;
                        if (!ListeFilesAMettreAJour.ContainsKey(_FileName)) {
                            if (this._ControleMapp(_FileName)) {
                                ListeFilesAMettreAJour.Add(_FileName, "");
                                // The copy overwrites any file of the same name already in the
                                // working directory.
                                fileInfo.CopyTo(URLTravail + "\\" + _FileName, true);
                            }
                        }
                    }
                }

                foreach (string _FileName in ListeFilesAMettreAJour.Keys) {
                    // The test is a case-insensitive "contains", so any name with ".zip" anywhere
                    // in it is opened as an archive.
                    if (_FileName.ToUpper().IndexOf(".ZIP") >= 0) {
                        FileInfo fi = new FileInfo(URLTravail + "\\" + _FileName);
                        using (FileStream fileStreamTransform = new FileStream(URLTravail + "\\" + _FileName, FileMode.Open)) {
                            //Dezip du fichier
                            using (ZipSecurizedArchiveReader _myZipReader = new ZipSecurizedArchiveReader(fileStreamTransform)) {
                                // Entries are extracted straight into the working directory
                                // without a password; the archive is deleted only after its stream
                                // is disposed, so the file is no longer open.
                                _myZipReader.SansDossier = true;
                                _myZipReader.Password = null;
                                _myZipReader.ExpandTo(URLTravail);
                            }
                        }
                        //On efface le fichier
                        fi.Delete();
                    }
                }
                // The list is rebuilt from disk so that it now holds the extracted files together
                // with the downloaded files that were not archives.
                ListeFilesAMettreAJour.Clear();

                FileSystemInfo[] di = diTravail.GetFileSystemInfos();
                //On liste les fichers que l'on a déjà en local
                foreach (FileSystemInfo item in di) {
                    // Only plain files are queued; any directories in the working folder are
                    // skipped.
                    if ((item.Attributes & FileAttributes.Directory) != FileAttributes.Directory) {
                        ListeFilesAMettreAJour.Add(item.Name, "");
                    }
                }
                #region Pré calcul des descriptions des tables
                // Table and column descriptions are looked up once, before the file loop; the name
                // and first-name descriptions give ALaBonneTaille the column sizes used when a
                // customer is created.
                InfoTable tableMembre = this.Environment.Daemon.SqlPool.BaseSchema.ReturnObject("membre");
                InfoTable tableAdresses = this.Environment.Daemon.SqlPool.BaseSchema.ReturnObject("adresses");



                DescriptionChamp descChampNoMembre = tableMembre.Champs.ReturnObject("ident");
                DescriptionChamp descChampNom = tableMembre.Champs.ReturnObject("nom");
                DescriptionChamp descChampPrenom = tableMembre.Champs.ReturnObject("prenom");
                DescriptionChamp descChampMail = tableMembre.Champs.ReturnObject("mail");
                DescriptionChamp descChampTel1 = tableMembre.Champs.ReturnObject("tel1");
                DescriptionChamp descChampTel2 = tableMembre.Champs.ReturnObject("tel2");

                DescriptionChamp descChampADRESSES1 = tableAdresses.Champs.ReturnObject("adresse1");
                DescriptionChamp descChampADRESSES2 = tableAdresses.Champs.ReturnObject("adresse2");
                DescriptionChamp descChampADRESSES3 = tableAdresses.Champs.ReturnObject("adresse3");
                DescriptionChamp descChampADRESSESCP = tableAdresses.Champs.ReturnObject("code_postal");
                DescriptionChamp descChampADRESSESVILLE = tableAdresses.Champs.ReturnObject("ville");
                DescriptionChamp descChampADRESSESTEL1 = tableAdresses.Champs.ReturnObject("tel1");
                DescriptionChamp descChampADRESSESFAX = tableAdresses.Champs.ReturnObject("fax");
                DescriptionChamp descChampADRESSESMOTDEPASSE = tableAdresses.Champs.ReturnObject("motdepasse "); 
                #endregion
                // Each local file is processed on its own, with its own tax-group cache and its
                // own debit state.
                foreach (string _FileName in ListeFilesAMettreAJour.Keys) {
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(URLTravail + "\\" + _FileName)) {
                        // Tax groups loaded for this file, keyed by group number, so repeated
                        // details with the same group do not reload it.
                        Dictionary<string, LGroupe_Taxe> liste_Groupe = new Dictionary<string, LGroupe_Taxe>();
                        int code_magasin = 0;
                        string no_magasin = "";
                        string no_pays = "";
                        try {
                            // The store code is read from characters 6 to 9 of the name, e.g.
                            // "ventes0012.csv" gives "0012", which is 12; a shorter or non-numeric
                            // name skips the file without an error, and continue still disposes
                            // the reader.
                            code_magasin = Convert.ToInt32(_FileName.Substring(6, 4));
                        } catch {
                            continue;
                        }
                        // If several rows match, the last one read sets the store number and the
                        // country.
                        SQLDirectReader sdrInfoMag = new SQLDirectReader(SqlConnection, string.Format("SELECT no_magasin, no_pays FROM magasin WHERE code_magasin = {0}", code_magasin));
                        sdrInfoMag.DatasTraitment += (SQLDirectReader Reader, SQLReaderResult SqlDataResult) => {
                            while (SqlDataResult.DataReader.Read()) {
                                Reader.CancelCheck();
                                no_magasin = SqlDataResult.DataReader.GetString(0);
                                no_pays = SqlDataResult.DataReader.GetString(1);
                            }
                        };
                        sdrInfoMag.Execute(CronTraitment);
                        // An unknown store flags an error but only this file is skipped; a later
                        // error message replaces this one.
                        if (no_magasin == "") {
                            OutArgs.IsError = true;
                            OutArgs.Message = LoadPack.StringFormat("Le magasin {0} n'existe pas", code_magasin);
                            continue;
                        }
                        Instructions Instructions = new Instructions();

                        // State of the debit under construction: its sale line, till, date and the
                        // positions CPTDET and CPTREG of the next detail and payment inside it.
                        TLigVte ligvte = null;
                        int _Caisse = 0;
                        DateTime _DateVte = DateTime.MinValue;
                        int CPTDET = 0, CPTREG = 0;
                        bool nouveauDetail = false;
                        // Each line is split on semicolons and dispatched on its first field;
                        // lines with any other record type are ignored.
                        while (!sr.EndOfStream) {
                            String data = sr.ReadLine();
                            List<string> datas = LecteurFile.AvSplit(data, TSeparateur.PointVirgule);
                            switch (datas[0]) {
                                case "1":
                                    // The previous debit is written before a new one starts; on
                                    // the first type "1" line ligvte is still null, so nothing is
                                    // written, and a true result means an imbalance that ends the
                                    // whole run.
                                    if (this.WriteLigVte(ligvte, CPTDET, CPTREG, _DateVte, (Int32)code_magasin, no_magasin, _Caisse, CronTraitment, SqlConnection, OutArgs)) {
                                        return;
                                    }
                                    CPTDET = CPTREG = 0;
                                    ligvte = null;
                                    // Fields used on a type "1" line: 2 till, 3 sale date, 4 debit
                                    // number, 5 and 6 surname and first name (lower-cased), 7
                                    // comma-separated card codes, 14 card validity date.
                                    _Caisse = Convert.ToInt32(datas[2]);
                                    _DateVte = StringSQL.FromSQLDateTime(datas[3]);
                                    long _NDebit = Convert.ToInt64(datas[4]);
                                    string _NomClient = datas[5].ToLower();
                                    string _PrenomClient = datas[6].ToLower();
                                    string codes = datas[7];
                                    DateTime dateValiditeCarte = StringSQL.FromSQLDateTime(datas[14]);
                                    string no_entvte = "";
                                    // Finds the sale header for this store, till and day; when
                                    // several rows match, the last one read is kept.
                                    SQLDirectReader sdrInfo = new SQLDirectReader(SqlConnection, string.Format("SELECT no_entvte, cloture FROM entvte WHERE no_magasin = '{0}' AND caisse = '{1}' AND date_vte = '{2}' ", no_magasin, _Caisse, StringSQL.FormatSQLDate(_DateVte)));
                                    sdrInfo.DatasTraitment += (SQLDirectReader Reader, SQLReaderResult SqlDataResult) => {
                                        while (SqlDataResult.DataReader.Read()) {
                                            Reader.CancelCheck();
                                            no_entvte = SqlDataResult.DataReader.GetString(0);
                                        }
                                    };
                                    sdrInfo.Execute(CronTraitment);
                                    // With no header yet, one is inserted through an Operation for
                                    // this store, and its internal number is read back from the
                                    // returned NoReturns.
                                    if (no_entvte == "") {
                                        InstructionInsert ii = new InstructionInsert("entvte", 
                                            new Field("no_magasin", no_magasin), 
                                            new Field("caisse", _Caisse), 
                                            new Field("date_vte", _DateVte), 
                                            new Field("libelle", LoadPack.Translate("Importation des ventes")));
                                        Operation op = new Operation();
                                        op.Instructions.Add(ii);
                                        op.No_Magasins = new string[] { no_magasin };
                                        NoReturns nrs = op.TraitementOperation(CronTraitment, this.Environment, SqlConnection);
                                        no_entvte = nrs.ReturnNo_Interne("entvte");
                                    }
                                    LCarte carte = null;
                                    // An empty code list leaves the debit without a card.
                                    if (codes != "") {
                                        string no_membre = "";
                                        // Finds the distinct members owning a card with any of the
                                        // listed codes, filtered by the client-code condition on
                                        // the code table.
                                        SQLDirectReader sdrInfoMembre = new SQLDirectReader(SqlConnection, string.Format("SELECT distinct no_membre FROM carte AS c LEFT JOIN codecarte AS cc ON(cc.no_carte = c.no_carte) LEFT JOIN code AS co ON(co.no_code = cc.no_code) WHERE code IN({0}) AND ({1})", StringSQL.GenerationINCote(codes.Split(',')), ConditionCode.RetourWhereClient("co")));
                                        sdrInfoMembre.DatasTraitment += (SQLDirectReader Reader, SQLReaderResult SqlDataResult) => {
                                            int cpt = 0;
                                            while (SqlDataResult.DataReader.Read()) {
                                                Reader.CancelCheck();
                                                no_membre = SqlDataResult.DataReader.GetString(0);
                                                cpt++;
                                            }
                                            // Finding more than one member sets an error message,
                                            // but processing goes on using the last member read.
                                            if (cpt > 1) {
                                                OutArgs.IsError = true;
                                                OutArgs.Message = LoadPack.StringFormat("Plus d'un client sélection avec la liste de code suivant : {0}", codes);
                                            }
                                        };
                                        sdrInfoMembre.Execute(CronTraitment);
                                        // For a known member all its cards are loaded; the first
                                        // card holding a code with the _CodeDeb prefix is chosen,
                                        // otherwise the member's first card.
                                        if (no_membre != "") {
                                            LCartes Cartes = null;
                                            SQLDirectReader sdrInfoCarteC = new SQLDirectReader(SqlConnection);
                                            sdrInfoCarteC.RawTraitement += (SQLDirectReader Reader) => {
                                                Cartes = LCartes.CreateOnMembre(no_membre, Reader);
                                            };
                                            sdrInfoCarteC.Execute(CronTraitment);
                                            foreach (LCarte carteBase in Cartes) {
                                                foreach (TCodeCarte codeCarteBase in carteBase.CodeCartes) {
                                                    if (codeCarteBase.Code.Code.PadLeft(13, '0').Substring(0, 3) == _CodeDeb) {
                                                        carte = carteBase;
                                                        break;
                                                    }
                                                }
                                                if (carte != null)
                                                    break;
                                            }
                                            // If the member has no cards, carte stays null and the
                                            // debit gets no card.
                                            if (carte == null && Cartes.Count > 0)
                                                carte = Cartes[0];

                                            // The validity date is only ever moved forward: when
                                            // the stored date is earlier than the one in the file,
                                            // the card is reloaded, given the new date and written
                                            // back.
                                            if (carte != null && carte.Date_Validite < dateValiditeCarte) {
                                                SQLDirectReader sdrInfoCarte = new SQLDirectReader(SqlConnection);
                                                sdrInfoCarte.RawTraitement += (SQLDirectReader Reader) => {
                                                    TCarte cartePrec = TCarte.CreateCarte(carte.No_Interne, Reader);
                                                    cartePrec.Date_Validite = dateValiditeCarte;
                                                    Operation op = new Operation();
                                                    op.Instructions.Add(cartePrec.InstructionWrite());
                                                    op.No_Magasins = new string[] { no_magasin };
                                                    op.TraitementOperation(CronTraitment, this.Environment, SqlConnection);
                                                };
                                                sdrInfoCarte.Execute(CronTraitment);
                                            }
                                        } else {
                                            // With no matching member, a new client is created for
                                            // each listed code that has the _CodeDeb prefix; codes
                                            // without it create nothing, and when several qualify
                                            // carte ends as the last one created.
                                            foreach (string codeCreation in codes.Split(',')) {
                                                if (codeCreation.PadLeft(13, '0').Substring(0, 3) == _CodeDeb) {
                                                    TFamilleClient famClient = TFamilleClient.CreateFamilleClient();
                                                    TMembre membre = famClient.Membres[0];
                                                    TAdresses adresses = famClient.Adresses;
                                                    TCarte carteCreate = membre.Cartes[0];
                                                    // Surname and first name are cut to their column
                                                    // sizes before being stored.
                                                    membre.Nom = ALaBonneTaille(_NomClient, descChampNom);
                                                    membre.Prenom = ALaBonneTaille(_PrenomClient, descChampPrenom);
                                                    // The mail address is built from the card code
                                                    // itself.
                                                    membre.Mail = string.Format("{0}@clients.example", codeCreation);
                                                    membre.MotDePasse = "0000";
                                                    membre.No_Tarification = this.Environment.UserParams.Comportement.TarificationDefaut;
                                                    membre.TypeMailingMembre = TypeMailingMembre.PasMailling;
                                                    membre.No_SequencePhoto = "%nil%";
                                                    famClient.No_Magasin = no_magasin;
                                                    famClient.Date_Create = _DateVte;
                                                    adresses.No_Pays = no_pays;
                                                    carteCreate.No_TypeCarte = this._Configuration.No_Type_Carte;
                                                    carteCreate.Date_Emit = _DateVte;
                                                    carteCreate.Date_Validite = dateValiditeCarte;
                                                    carteCreate.CodeCartes[0].Code.Code = codeCreation;
                                                    Operation op = new Operation();
                                                    op.Instructions.Add(famClient.InstructionWrite());
                                                    op.No_Magasins = new string[] { no_magasin };
                                                    // The new card's internal number comes from
                                                    // NoReturns and is reloaded so that carte holds a
                                                    // full card object.
                                                    NoReturns nrs = op.TraitementOperation(CronTraitment, this.Environment, SqlConnection);
                                                    string no_carte = nrs.ReturnNo_Interne("carte");
                                                    SQLDirectReader sdrInfoCarte = new SQLDirectReader(SqlConnection);
                                                    sdrInfoCarte.RawTraitement += (SQLDirectReader Reader) => {
                                                        carte = LCartes.CreateOnCarte(no_carte, Reader)[0];
                                                    };
                                                    sdrInfoCarte.Execute(CronTraitment);
                                                }
                                            }
                                        }
                                    }
                                    string no_ligvte = "";
                                    // Looks for a line of this debit number already stored under
                                    // the header, which makes a re-import update it rather than
                                    // duplicate it.
                                    SQLDirectReader sdrInfoligVte = new SQLDirectReader(SqlConnection, string.Format("SELECT no_ligvte FROM ligvte WHERE no_entvte = '{0}' AND n_debit = '{1}'", no_entvte, _NDebit));
                                    sdrInfoligVte.DatasTraitment += (SQLDirectReader Reader, SQLReaderResult SqlDataResult) => {
                                        while (SqlDataResult.DataReader.Read()) {
                                            Reader.CancelCheck();
                                            no_ligvte = SqlDataResult.DataReader.GetString(0);
                                        }
                                    };
                                    sdrInfoligVte.Execute(CronTraitment);
                                    // An existing line is loaded with its details and payments and
                                    // marked as a debit change; the following type "2" and "3"
                                    // lines then overwrite those rows by position.
                                    if (no_ligvte != "") {
                                        SQLDirectReader sdrLigVte = new SQLDirectReader(SqlConnection);
                                        sdrLigVte.RawTraitement += (SQLDirectReader Reader) => {
                                            ligvte = TLigVte.CreateOnLigVte(no_ligvte, no_pays, new TLigVte.TInfoEntete(_DateVte, no_magasin, _Caisse, code_magasin, this.NoProfil), new TLigVte.TOptionMaj(true, false, this.Environment.UserParams.Comportement.RbRemise, this.Environment.UserParams.Comportement.DateDActivation, this.Environment.UserParams.Comportement.TailleDecimal), Reader);
                                            ligvte.ModificationDebit = true;
                                        };
                                        sdrLigVte.Execute(CronTraitment);
                                    } else {
                                        // A new line starts with no rows and an empty internal
                                        // number, which the detail and payment branches use to
                                        // tell new lines from loaded ones.
                                        ligvte = new TLigVte(new TLigVte.TInfoEntete(_DateVte, no_magasin, _Caisse, code_magasin, this.NoProfil), new TLigVte.TOptionMaj(true, false, this.Environment.UserParams.Comportement.RbRemise, this.Environment.UserParams.Comportement.DateDActivation, this.Environment.UserParams.Comportement.TailleDecimal));
                                    }
                                    ligvte.No_EntVte = no_entvte;
                                    ligvte.N_Debit = _NDebit.ToString();
                                    ligvte.No_Vendeur = this._Configuration.No_Vendeur;
                                    // The card, which may be null, is attached last, after the
                                    // header number, debit number and vendor are set.
                                    ligvte.SetCarte(carte);
                                    break;
                                // Fields used on a type "2" line: 6 department code, 7 item code,
                                // 8 quantity, 9 total price, 10 unit price, 11 weighted average
                                // cost, 12 status, 13 defective flag.
                                case "2": //Detail
                                    LGroupe_Taxe gtaxe;
                                    nouveauDetail = false;
                                    string _Code = datas[7];
                                    string no_groupe_taxe = "";
                                    string no_critmod = "";
                                    string no_article = "";
                                    string no_sous_famille = "";


                                    string _Rayon = datas[6];
                                    DateTime _HEURE = DateTime.MinValue;
                                    // Decimal commas become points before parsing, so "12,50" is
                                    // read as 12.50.
                                    decimal _PAMP = StringSQL.SQLToDecimal(datas[11].Replace(",", "."));
                                    decimal _PV = StringSQL.SQLToDecimal(datas[10].Replace(",", "."));
                                    decimal _PVT = StringSQL.SQLToDecimal(datas[9].Replace(",", "."));
                                    int _QT_VTE = Convert.ToInt32(datas[8]);
                                    StatutVte Statut = (StatutVte)Convert.ToInt32(datas[12]);
                                    // Convert.ToBoolean on a string accepts only "True" or "False"
                                    // (any case), so "1" or "0" in this field throws and ends the
                                    // run through the outer catch.
                                    bool _Defectueux = Convert.ToBoolean(datas[13]);


                                    if (_Code != "") {
                                        // Resolves a code of type 0 or 1 to its tax group, model
                                        // variant, sub-family and, for this store only, its
                                        // article.
                                        SQLDirectReader sdrInfoCode = new SQLDirectReader(SqlConnection, string.Format("SELECT co.no_code, m.no_groupe_taxe, c.no_critmod, a.no_article, m.no_sous_famille FROM code AS co LEFT JOIN critcode AS cc ON(cc.no_code = co.no_code) LEFT JOIN critmod AS c ON(c.no_critmod = cc.no_critmod) LEFT JOIN modele AS m ON(m.no_modele = c.no_modele) LEFT JOIN article AS a ON(a.no_libtaille = cc.no_libtaille AND a.no_critmod = cc.no_critmod AND a.no_magasin = '{3}') WHERE co.code = '{0}' AND (co.type = '{1}' OR co.type = '{2}')", _Code.Replace("'", "''"), 1, 0, no_magasin));
                                        sdrInfoCode.DatasTraitment += (SQLDirectReader Reader, SQLReaderResult SqlDataResult) => {
                                            // Only the first row is used; a missing row or a null
                                            // tax group or variant falls into the branch below.
                                            if (!SqlDataResult.DataReader.Read() || SqlDataResult.DataReader.IsDBNull(1) || SqlDataResult.DataReader.IsDBNull(2)) {
                                                Reader.CancelCheck();
                                                // An unknown code, or one with no model, is cleared,
                                                // so the item falls back to the sub-family given by
                                                // the department column.
                                                _Code = "";
                                                return;
                                            }
                                            no_groupe_taxe = SqlDataResult.DataReader.GetString(1);
                                            no_critmod = SqlDataResult.DataReader.GetString(2);
                                            no_sous_famille = SqlDataResult.DataReader.GetString(4);
                                            // The article may be missing, in which case no_article
                                            // stays empty while the variant and sub-family are
                                            // still set.
                                            if (!SqlDataResult.DataReader.IsDBNull(3))
                                                no_article = SqlDataResult.DataReader.GetString(3);
                                        };
                                        sdrInfoCode.Execute(CronTraitment);
                                    }
                                    TDetVte detVte = null;

                                    // For a loaded line, the detail at position CPTDET is reused
                                    // and a new one is made only past the end; e.g. with 3 stored
                                    // details and 4 in the file, the first 3 are overwritten and a
                                    // fourth is added.
                                    if (ligvte.No_Interne != "") {
                                        if (CPTDET >= ligvte.DetVtes.Count) {
                                            detVte = new TDetVte();
                                            nouveauDetail = true;
                                        } else {
                                            detVte = ligvte.DetVtes[CPTDET];
                                        }
                                    } else if (ligvte.No_Interne == "") {
                                        detVte = new TDetVte();
                                        nouveauDetail = true;
                                    }
                                    // Without a usable code, the department code picks the
                                    // sub-family and tax group, and the detail is written with no
                                    // article or variant.
                                    if (_Code == "") {
                                        SQLDirectReader sdrInfoRayon = new SQLDirectReader(SqlConnection, string.Format("SELECT no_groupe_taxe, no_sous_famille FROM sous_famille WHERE code_rfs = '{0}'", _Rayon.Replace("'", "''")));
                                        sdrInfoRayon.DatasTraitment += (SQLDirectReader Reader, SQLReaderResult SqlDataResult) => {
                                            if (SqlDataResult.DataReader.Read()) {
                                                Reader.CancelCheck();
                                                no_groupe_taxe = SqlDataResult.DataReader.GetString(0);
                                                no_sous_famille = SqlDataResult.DataReader.GetString(1);
                                            }
                                        };
                                        sdrInfoRayon.Execute(CronTraitment);
                                        // An undefined sub-family sets an error and returns from
                                        // Run, abandoning the current debit and every remaining
                                        // file.
                                        if (no_sous_famille == "") {
                                            OutArgs.IsError = true;
                                            OutArgs.Message = LoadPack.StringFormat("Le code sous-famille ({0}) n'est pas défini", _Rayon.ToUpper());
                                            return;
                                        }
                                        detVte.No_Sous_Famille = no_sous_famille;
                                        detVte.No_Article = "%nil%";
                                        detVte.No_Critmod = "%nil%";
                                    } else {
                                        detVte.Code = _Code;
                                        detVte.No_Article = no_article;
                                        detVte.No_Critmod = no_critmod;
                                        detVte.No_Sous_Famille = no_sous_famille;
                                    }
                                    detVte.Quarantaine = TypeQuarantaine.Disable;
                                    detVte.Heure = _HEURE;
                                    detVte.No_Vendeur = this._Configuration.No_Vendeur;
                                    detVte.PAMP = _PAMP;
                                    detVte.PV = _PV;
                                    detVte.QT_Vte = _QT_VTE;
                                    detVte.TypeVente = TTypeVente.Normal;
                                    detVte.PVT = _PVT;
                                    detVte.Defectueux = _Defectueux;
                                    detVte.Statut = Statut;
                                    gtaxe = null;
                                    // Tax groups come from the per-file cache when present;
                                    // otherwise they are loaded for the sale date and store and
                                    // added to it.
                                    if (no_groupe_taxe != "") {
                                        if (liste_Groupe.ContainsKey(no_groupe_taxe)) {
                                            gtaxe = liste_Groupe[no_groupe_taxe];
                                        } else {
                                            SQLDirectReader sdrInfoGTaxe = new SQLDirectReader(SqlConnection);
                                            sdrInfoGTaxe.RawTraitement += (SQLDirectReader Reader) => {
                                                gtaxe = LGroupe_Taxe.CreateOnGroupe_Taxe(no_groupe_taxe, _DateVte, no_magasin, Reader);
                                                liste_Groupe.Add(no_groupe_taxe, gtaxe);
                                            };
                                            sdrInfoGTaxe.Execute(CronTraitment);
                                        }
                                    }
                                    detVte.SetTaxes(gtaxe.Taxes);
                                    detVte.Quarantaine = TypeQuarantaine.Disable;

                                    // Only new details are appended to the line; they take the
                                    // line's internal number, which is empty for a line not yet
                                    // stored.
                                    if (nouveauDetail) {
                                        ligvte.DetVtes.Add(detVte);
                                        detVte.No_LigVte = ligvte.No_Interne;
                                    }
                                    // The position moves on for every detail line, reused or new,
                                    // so WriteLigVte knows how many stored details were covered by
                                    // the file.
                                    CPTDET++;
                                    break;
                                // Fields used on a type "3" line: 5 optional deferral date, 6
                                // payment type, 7 voucher code, 9 amount, 10 optional currency
                                // value.
                                case "3": //Reglements
                                    TModReg ModReg = null;
                                    nouveauDetail = false;
                                    string _TypeReg = datas[6].ToLower();
                                    string _CodeBon = datas[7];
                                    decimal _Rg = StringSQL.SQLToDecimal(datas[9].Replace(",", "."));
                                    DateTime _DateDif = DateTime.MinValue;
                                    if (datas[5] != "") {
                                        _DateDif = StringSQL.FromSQLDateTime(datas[5]);
                                    }
                                    decimal _ValeurDevise = 0;
                                    if (datas[10] != "") {
                                        _ValeurDevise = StringSQL.SQLToDecimal(datas[10].Replace(",", "."));
                                    }
                                    // Payments follow the same positional reuse as details, driven
                                    // by CPTREG.
                                    if (ligvte.No_Interne != "") {
                                        if (CPTREG >= ligvte.ModRegs.Count) {
                                            ModReg = new TModReg();
                                            nouveauDetail = true;
                                        } else {
                                            ModReg = ligvte.ModRegs[CPTREG];
                                        }
                                    } else if (ligvte.No_Interne == "") {
                                        ModReg = new TModReg();
                                        nouveauDetail = true;
                                    }
                                    // The payment type is matched case-insensitively; when none
                                    // matches an error is set, but the payment keeps whatever
                                    // number it already had and processing continues.
                                    SQLDirectReader sdrInfoModReg = new SQLDirectReader(SqlConnection, string.Format("SELECT no_reglement FROM reglement WHERE lower(type_reg) = '{0}'", _TypeReg.Replace("'", "''")));
                                    sdrInfoModReg.DatasTraitment += (SQLDirectReader Reader, SQLReaderResult SqlDataResult) => {
                                        if (SqlDataResult.DataReader.Read()) {
                                            ModReg.No_Reglement = SqlDataResult.DataReader.GetString(0);
                                            return;
                                        }
                                        OutArgs.IsError = true;
                                        OutArgs.Message = LoadPack.StringFormat("Mode de règlement {0} inconnue", _TypeReg);
                                    };
                                    sdrInfoModReg.Execute(CronTraitment);
                                    // The payment mode's definition is loaded for the sale date
                                    // and attached to the payment.
                                    SQLDirectReader sdrReglement = new SQLDirectReader(SqlConnection);
                                    sdrReglement.RawTraitement += (SQLDirectReader Reader) => {
                                        TReglement reg = TReglement.CreateOnReglement(ModReg.No_Reglement, _DateVte, Reader);
                                        ModReg.SetReglement(reg);
                                    };
                                    sdrReglement.Execute(CronTraitment);

                                    ModReg.Date_Dif = _DateDif;
                                    ModReg.Rg = _Rg;
                                    ModReg.ValeurDevise = _ValeurDevise;
                                    ModReg.Quarantaine = TypeQuarantaine.Disable;
                                    // A voucher code with the _CodeDebBons prefix is looked up and
                                    // attached only if it reads correctly; in every other case the
                                    // payment's voucher is cleared.
                                    if (_CodeBon.PadLeft(13, '0').Substring(0, 3) == _CodeDebBons) {
                                        SQLDirectReader sdrInfoBon = new SQLDirectReader(SqlConnection);
                                        sdrInfoBon.RawTraitement += (SQLDirectReader Reader) => {
                                            TBon BonRetour = TBon.CreateOnCode(_CodeBon, Reader);
                                            if (BonRetour.ReadOk()) {
                                                ModReg.SetBonRetour(BonRetour);
                                            } else {
                                                ModReg.SetBonRetour(null);
                                            }
                                        };
                                        sdrInfoBon.Execute(CronTraitment);
                                    } else {
                                        ModReg.SetBonRetour(null);
                                    }

                                    // Only new payments are appended, taking the line's internal
                                    // number as for details.
                                    if (nouveauDetail) {
                                        ligvte.ModRegs.Add(ModReg);
                                        ModReg.No_LigVte = ligvte.No_Interne;
                                    }
                                    CPTREG++;
                                    break;
                            }
                        }
                        // The last debit of the file is written here, since no following type "1"
                        // line flushes it; a true result ends the run.
                        if (this.WriteLigVte(ligvte, CPTDET, CPTREG, _DateVte, (Int32)code_magasin, no_magasin, _Caisse, CronTraitment, SqlConnection, OutArgs)) {
                            return;
                        }
                    }
                }
            } catch (Exception _Ex) {
                // Any exception, including parse failures on malformed fields, ends the run and
                // records the full exception text.
                OutArgs.IsError = true;
                OutArgs.Message = _Ex.ToString();
            }

        }

        /// <summary>
        /// Finishes and stores one debit line; it returns true only when payments do not balance
        /// the sold total, which makes the caller stop the run, and returns false for a null line.
        /// </summary>
        private bool WriteLigVte(TLigVte ligvte, int cptDet, int cptReg, DateTime datevte, Int32 code_magasin, string no_magasin, int Caisse, ProgressTraitment CronTraitment, IDbConnection SqlConnection, CronTacheRunOutArgs OutArgs) {
            if (ligvte != null) {
                // Stored details beyond those given in the file are zeroed with a partial update
                // instead of being removed; e.g. with 3 stored and 2 in the file, index 2 gets
                // quantity and total 0.
                if (cptDet < ligvte.DetVtes.Count) {
                    for (int i = cptDet; i < ligvte.DetVtes.Count; i++) {
                        TDetVte dvt = ligvte.DetVtes[i];
                        dvt.MAJ = OpMaj.Partielle;
                        dvt.NoMAJ = false;
                        dvt.Quarantaine = TypeQuarantaine.Disable;
                        dvt.QT_Vte = 0;
                        dvt.PVT = 0;
                    }
                }
                // Surplus stored payments are zeroed the same way, amount and currency value set
                // to 0.
                if (cptReg < ligvte.ModRegs.Count) {
                    for (int i = cptReg; i < ligvte.ModRegs.Count; i++) {
                        TModReg modReg = ligvte.ModRegs[i];
                        modReg.Quarantaine = TypeQuarantaine.Disable;
                        modReg.Rg = 0;
                        modReg.ValeurDevise = 0;
                    }
                }
                // The balance check compares exact decimal sums: details of 10.00 and 5.50 need
                // payments summing to exactly 15.50.
                decimal totalVte = 0, totalReg = 0;
                foreach (TDetVte dvt in ligvte.DetVtes) {
                    totalVte += dvt.PVT;
                }
                foreach (TModReg modReg in ligvte.ModRegs) {
                    totalReg += modReg.Rg;
                }
                if (totalReg != totalVte) {
                    OutArgs.IsError = true;
                    // The message gives the debit number formatted by PCode, the sale date, the
                    // store code and the till.
                    OutArgs.Message = LoadPack.StringFormat("Erreur débit {0} à la date du {1:d} du magasin [MAG({2})] de la caisse {3} est déséquilibré ",
                        ProcedureFormatage.PCode(this.Environment.UserParams, ligvte.N_Debit),
                        datevte,
                        code_magasin,
                        Caisse);
                    return true;
                }

                // Card checks and card calculations run on the attached card before the write, so
                // that their results are part of the instructions built next.
                ligvte.ListeControleCarte(CronTraitment, new SqlDirectConnection(this.Environment.Daemon.SqlPool, SqlConnection), this.Environment.UserParams, ligvte.Carte, no_magasin, datevte, "16384");
                ligvte.CalCulCarte(ligvte.Carte, no_magasin, datevte, null, this.Environment.UserParams.Comportement.TailleDecimal);

                // The line builds its own write instructions, and an Operation runs only when
                // there is something to write, tagged with this store.
                Instructions Instructions = ligvte.InstructionWrite();
                if (Instructions.Count > 0) {
                    Operation op = new Operation();
                    op.Instructions.Add(Instructions);
                    op.No_Magasins = new string[] { no_magasin };
                    op.TraitementOperation(CronTraitment, this.Environment, SqlConnection);
                }
            }
            return false;
        }



        /// <summary>
        /// Compares the first six characters case-insensitively with "ventes", e.g.
        /// "VENTES0012.zip" passes; a shorter name is compared whole, so "vente" fails.
        /// </summary>
        private bool _ControleMapp(string fichier) {
            /* On regarde si il s'agit du bon prefix du fichier */
            return fichier.Substring(0, Math.Min(6, fichier.Length)).ToLower() == "ventes";
        }

        /// <summary>
        /// Empties a folder recursively but keeps the folder itself; each subfolder is emptied
        /// before its own Delete, because deleting a non-empty directory this way throws.
        /// </summary>
        private void DeleteDossier(string chemindetravail) {
            DirectoryInfo di = new DirectoryInfo(chemindetravail);
            FileSystemInfo[] sdi = di.GetFileSystemInfos();
            foreach (FileSystemInfo d in sdi) {
                if ((d.Attributes & FileAttributes.Directory) == FileAttributes.Directory) {
                    this.DeleteDossier(chemindetravail.TrimEnd('\\', '/') + '\\' + d.Name);
                }
                d.Delete();
            }
        }
        private Dictionary<string, string> _Pays = new Dictionary<string, string>();

        #region helpers 
        /// <summary>
        /// Permet de retourner une chaîne de la bonne taille pour les octets
        /// </summary>
        /// <param name="Donnne">Chaîne à réduire si nécessaire</param>
        /// <param name="DChamp">Description SQL du champs</param>
        protected string ALaBonneTaille(string Donnne, DescriptionChamp DChamp) {
            // Cuts the text to the column size, e.g. a 40-character surname with a size of 30
            // keeps its first 30 characters; shorter text is returned as is.
            return Donnne.Substring(0, Math.Min(Convert.ToInt32(DChamp.Taille), Donnne.Length));
        }

        #endregion
    }
}
