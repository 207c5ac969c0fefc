/*
 * Imports sale movement files in a cron task. Matching files are gathered from an FTP server or a
 * local folder into a licence-named work folder, zip files are expanded there, and the work files
 * can be zipped into an archive. The code then parses semicolon-separated "vte" lines into sales
 * grouped by store, sale field, till and debit. Each group is written through the replication
 * layer: a sales-day header is found or created, sale lines and one payment per debit are created
 * or rewritten, and the day is recalculated with MAJJournee. Source files can then be deleted, the
 * work folder is removed, and the log text collected on the way is returned in OutArgs.Message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using RepCommon;
using ICSharpCode.SharpZipLib.Zip;
using NetworkLayer.Utilitaires;
using LoadResources;
using TemplateObjet;
using GestionBase.ClassWrite;
using RepGestionSQL;
using RepGestionBase.Replication;

namespace obraVel
{
    public class TacheVte : RepGestionBase.Utilitaire.TacheCron.CronTacheWithArgs<CronArgsVte>
    {
        /// <summary>
        /// Store-code mapping that Run rebuilds before each import. Keys are compared with field 1
        /// of each "vte" line once that field is trimmed and lowercased, and the values supply
        /// No_Magasin.
        /// </summary>
        private Dictionary<string, CronArgsPririfen.MapMagasin> _DicMapp = new Dictionary<string, CronArgsPririfen.MapMagasin>();
        /// <summary>
        /// Log text shared by Message and MessageErr, which both append a line. Run copies it into
        /// OutArgs.Message but never clears it, so text from an earlier run on the same instance
        /// stays in it.
        /// </summary>
        StringBuilder message = new StringBuilder();

        /// <summary>
        /// The steps run in a fixed order: fill the work folder, expand archives, archive, parse
        /// and write, delete at the source, then remove the work folder. Any exception jumps to the
        /// catch, so the source deletion and the work folder removal are then skipped.
        /// </summary>
        protected override void Run(ProgressTraitment CronTraitment, IDbConnection SqlConnection, RepGestionBase.Utilitaire.TacheCron.CronTache.CronTacheRunOutArgs OutArgs)
        {
            // Set first so that a run ending normally reports no error; only the catch sets it to
            // true.
            OutArgs.IsError = false;
            try
            {
                //mise à jour liste magasin
                _DicMapp.Clear();
                foreach (CronArgsPririfen.MapMagasin mapp in _Configuration.MappingMagasin)
                {
                    try
                    {
                        // Keys are trimmed and lowercased, and a duplicate mapping is ignored
                        // silently. Lookups normalise the store code from the file the same way.
                        _DicMapp.Add(mapp.Mapping.Trim().ToLower(), mapp);
                    }
                    catch { }
                }

                // Used as a set of file names, and its values are always empty. It first holds the
                // fetched names and is later refilled with the names found in the work folder.
                Dictionary<string, string> dictio = new Dictionary<string, string>();
                // The work folder lies under the process's current directory and is named after
                // the licence, so every run of one licence reuses the same folder. Backslash
                // separators are hard-coded here and in the other work-folder paths.
                string dirPath = System.Environment.CurrentDirectory + "\\TempImport-" + Environment.Daemon.Licence.Name;
                DirectoryInfo DirData = null;
                // An existing folder is emptied but kept, because the string overload of
                // DeleteDossier removes only its contents, so DirData still points to a usable
                // folder.
                if (Directory.Exists(dirPath))
                {

                    DirData = new DirectoryInfo(dirPath);
                    this.DeleteDossier(dirPath);
                }
                else
                {
                    DirData = Directory.CreateDirectory(dirPath);
                }

                // A non-empty host selects FTP. Otherwise URL.Path is read as a local folder.
                if (_Configuration.URL.Host != "")
                {
                    FtpClient ftpConnect = new FtpClient(Environment.Daemon.Config.Proxy);
                    ftpConnect.URL = _Configuration.URL;
                    ftpConnect.Login(CronTraitment);
                    try
                    {
                        string[] attr = ftpConnect.GetFileList(CronTraitment);
                        foreach (string file in attr)
                        {
                            // Each name is taken once, and only if _ControleMapp accepts it and
                            // EstDansDossier finds that it resolves inside the work folder. For
                            // example, a remote name such as "..\x.txt" points outside the folder
                            // and is not downloaded.
                            if (!dictio.ContainsKey(file) && _ControleMapp(file) && EstDansDossier(dirPath, file))
                            {
                                dictio.Add(file, "");
                                ftpConnect.Download(CronTraitment, file, dirPath + "\\" + file);
                            }
                        }
                    }
                    finally
                    {
                        // Closed in finally so the connection also ends when a listing or download
                        // throws.
                        ftpConnect.Close();
                    }
                }
                else
                {
                    //mise à jour path
                    _Configuration.URL.Path = _Configuration.URL.Path.Replace('/', '\\').TrimEnd('\\');
                    //récupération des fichiers
                    FileInfo[] DataFile = new DirectoryInfo(_Configuration.URL.Path).GetFiles();
                    // Local files are copied with overwrite, and the originals stay in place until
                    // the optional deletion step.
                    foreach (FileInfo file in DataFile)
                    {
                        if (!dictio.ContainsKey(file.Name) && _ControleMapp(file.Name))
                        {
                            dictio.Add(file.Name, "");
                            file.CopyTo(dirPath + "\\" + file.Name, true);
                        }
                    }
                }

                foreach (string FileName in dictio.Keys)
                {
                    // A name counts as an archive if it contains ".ZIP" anywhere, in any case, so
                    // "data.zip" matches and so does "a.zip.txt".
                    if (FileName.ToUpper().IndexOf(".ZIP") >= 0)
                    {
                        FileInfo src = new FileInfo(dirPath + "\\" + FileName);
                        // The archive is expanded into the work folder itself. The using block
                        // closes the stream before src.Delete, which needs the file released.
                        using (FileStream ReceptFile = new FileStream(dirPath + "\\" + FileName, FileMode.Open))
                        {
                            ZipSecurizedArchiveReader fichierZip = new ZipSecurizedArchiveReader(ReceptFile);
                            fichierZip.SansDossier = true;
                            fichierZip.Password = null;
                            try
                            {
                                fichierZip.ExpandTo(dirPath);
                            }
                            finally
                            {
                                fichierZip.Close();
                            }
                        }
                        // Once the archive is removed, only its extracted files are parsed and
                        // archived below.
                        src.Delete();

                    }
                }
                // The list is rebuilt from the work folder, so from here on it holds the extracted
                // names, not the downloaded ones. Deletion at the source below uses the downloaded names.
                List<string> fichiersSource = new List<string>(dictio.Keys);
                dictio.Clear();
                // Only the top level of the work folder is listed, and subfolders are skipped.
                // Extracted names are not checked again with _ControleMapp, so every file listed
                // here is parsed as a sales file.
                FileSystemInfo[] Arrdir = DirData.GetFileSystemInfos();

                foreach (FileSystemInfo direct in Arrdir)
                {
                    if ((direct.Attributes & FileAttributes.Directory) != FileAttributes.Directory)
                    {
                        dictio.Add(direct.Name,"");
                    }
                }
                // The archive is built before parsing, so it exists even if the parsing or the
                // database writes fail later.
                if (_Configuration.Archive)
                {
                    string Path = "";
                    // When CheminArchive is empty, the archive goes to a folder under the local
                    // application data folder, named after the licence.
                    if (_Configuration.CheminArchive != "")
                    {
                        Path = _Configuration.CheminArchive.Replace('/', System.IO.Path.DirectorySeparatorChar);
                    }else
                        Path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + System.IO.Path.DirectorySeparatorChar + "Archive-" + Environment.Daemon.Licence.Name;
                    
                    if (!Directory.Exists(Path))
                    {
                        Directory.CreateDirectory(Path);
                        Message(LoadPack.StringFormat("Création du dossier {0}", Path));
                    }
                    // The "s" format gives yyyy-MM-ddTHH:mm:ss. Its colons become dots, giving
                    // Archive-yyyy-MM-ddTHH.mm.ss.zip, one archive per run. FileMode.Create below
                    // overwrites an archive with the same name.
                    String FilePath = Path + System.IO.Path.DirectorySeparatorChar + LoadPack.StringFormat("Archive-{0:s}.zip", DateTime.Now).Replace(':', '.');
                    Message(LoadPack.StringFormat("Création de l'archive : {0}", FilePath));
                    using (System.IO.Stream newZip = new System.IO.FileStream(FilePath, FileMode.Create))
                    {
                        var myZip = new ZipSecurizedArchive(newZip);
                        try
                        {
                            myZip.Password = null;
                            foreach (String NameFile in dictio.Keys)
                            {
                                myZip.AddFile(dirPath+System.IO.Path.DirectorySeparatorChar + NameFile.ToLower(), NameFile);
                            }
                        }
                        finally
                        {
                            // Closed in finally so the zip is finished even when adding a file
                            // throws.
                            myZip.Close();
                        }
                    }
                }

                InfoTable tb = Environment.Daemon.SqlPool.BaseSchema.ReturnObject("membre");
                DescriptionChamp DesNomM = tb.Champs.ReturnObject("nom");

                // Each file gets its own entventes, so lines with the same store and sale field in
                // two different files form two separate groups and are written one after the
                // other.
                foreach (string FileName in dictio.Keys)
                {
                    Dictionary<string, EntVente> entventes = new Dictionary<string, EntVente>();

                    using (StreamReader HandleStream = new StreamReader(dirPath + "\\" + FileName))
                    {
                        while (!HandleStream.EndOfStream)
                        {
                            string line = HandleStream.ReadLine();

                            // Fields come from AvSplit on semicolons. A line needs at least 4
                            // fields for ld[3], and a "vte" line needs at least 11 fields for
                            // ld[10]; otherwise the List indexer throws and the whole run ends in
                            // the catch.
                            List<string> ld = mellaNia.EDI.LecteurFile.AvSplit(line, mellaNia.Common.TSeparateur.PointVirgule);
                            string identType = ld[3];
                            if (identType.ToLower() == "vte")
                            {
                                // The files carry no till number, so every sale is booked on till
                                // 0.
                                int nocaisse = 0;
                                string magasin = ld[1].Trim().ToLower();
                                string noDebit = ld[4];
                                string noVente = ld[5];
                                string EAN13 = ld[7];
                                string QTE = ld[8];
                                string PVU = ld[9];
                                string Remise = ld[10];

                                // Lines with the same store code and the same sale field form one
                                // EntVente. The sale field is also the source of the sale date
                                // read by DeFormatDate.
                                string Key = String.Format("{0}-{1}", magasin, noVente);

                                if (!entventes.ContainsKey(Key))
                                {
                                    // An unknown store is logged and only the current line is
                                    // skipped. A later line with the same key is checked again and
                                    // logged again.
                                    if (!_DicMapp.ContainsKey(magasin))
                                    {
                                        MessageErr(LoadPack.StringFormat("Magasin {0} inconnu", magasin));
                                        continue;
                                    }

                                    EntVente entv = new EntVente();
                                    entv.No_Magasin = _DicMapp[magasin].No_Magasin;
                                    entv.Date_Vte = DeFormatDate(noVente);
                                    EntCaisse entcai = new EntCaisse();
                                    entcai.Caisse = nocaisse;
                                    entv.DCaisse.Add(nocaisse, entcai);
                                    entventes.Add(Key, entv);
                                }

                                // Debits are numbered in the order they first appear within the
                                // till. MaxDebit counts them and the count is shifted left by 14
                                // bits, so the first debit gets 16384 and the second 32768, with
                                // the low 14 bits left at zero.
                                if (!entventes[Key].DCaisse[nocaisse].ListDebit.ContainsKey(noDebit))
                                {
                                    DebitVente deb = new DebitVente();
                                    entventes[Key].DCaisse[nocaisse].MaxDebit += 1;
                                    deb.N_Debit = (entventes[Key].DCaisse[nocaisse].MaxDebit << 14);
                                    entventes[Key].DCaisse[nocaisse].ListDebit.Add(noDebit, deb);
                                }

                                DetailVente detv = new DetailVente();
                                detv.Ean13 = EAN13;
                                // The quantity sign is flipped and the price made positive. For
                                // example, QTE "-2" and PVU "-10.50" give Qte 2 and PVU 10.50.
                                // Convert.ToInt32 throws on a decimal or empty quantity, which
                                // ends the run.
                                detv.Qte = Convert.ToInt32(QTE) * -1;
                                detv.PVU = Math.Abs(StringSQL.SQLToDecimal(PVU));
                                // Only the exact text ".00" skips the discount; any other value is
                                // parsed and subtracted from the line total. For example, Qte 2,
                                // PVU 10.50 and Remise "1.00" give PVT 20.00.
                                if (Remise == ".00")
                                {
                                    detv.PVT = detv.PVU * detv.Qte;
                                }
                                else
                                {
                                    detv.PVT = detv.PVU * detv.Qte - StringSQL.SQLToDecimal(Remise);
                                }
                                entventes[Key].DCaisse[nocaisse].ListDebit[noDebit].ListDetail.Add(detv);
                                // Total later becomes the payment amount of the debit, so it stays
                                // equal to the sum of the PVT values added to ListDetail.
                                entventes[Key].DCaisse[nocaisse].ListDebit[noDebit].Total += detv.PVT ;
                            }
                        }
                    }
                    // The second pass writes each grouped sale. The tax-group cache lives for one
                    // EntVente and is shared by its tills and debits.
                    foreach (EntVente entvte in entventes.Values)
                    {
                        Dictionary<string, LGroupe_Taxe> grouptaxes = new Dictionary<string, LGroupe_Taxe>();

                        foreach (EntCaisse caisse in entvte.DCaisse.Values)
                        {
                            if(caisse.ListDebit.Count>0)
                            { 
                                // Code_Magasin is used only in messages and in the TLigVte header
                                // info. Convert.ToInt32 needs the query to return a number, and
                                // throws on "" when no row is found or on "%nil%" when the value
                                // is null.
                                entvte.Code_Magasin = Convert.ToInt32(DonneeMoiLeNoDe(CronTraitment, SqlConnection, String.Format("SELECT code_magasin FROM magasin WHERE no_magasin = '{0}'", EchapperSQL(entvte.No_Magasin))));
                                // Looks up the sales-day header for this store, till and date. The
                                // callback fills caisse.No_EntVte, which stays "" when the day is
                                // closed.
                                SQLDirectReader lectureEntVte = new SQLDirectReader(SqlConnection, String.Format("SELECT no_entvte, cloture FROM entvte WHERE no_magasin = '{0}' AND caisse = '{1}' AND date_vte = '{2}' ", EchapperSQL(entvte.No_Magasin), caisse.Caisse, StringSQL.FormatSQLDate(entvte.Date_Vte)));
                                lectureEntVte.DatasTraitment +=
                                    (Reader, SqlDataResult) =>
                                    {
                                        string no_entvte = "";
                                        if (SqlDataResult.DataReader.Read())
                                        {
                                            no_entvte = SqlDataResult.DataReader.GetString(0);
                                            // A closed day is reported and its till is left
                                            // without a header id, so its sales are skipped.
                                            if (SqlDataResult.DataReader.GetBoolean(1))
                                            {
                                                MessageErr(LoadPack.StringFormat("Journée de vente du {0:d} du magasin [MAG({1})] de la caisse {2} est clôturée ", entvte.Date_Vte, entvte.Code_Magasin, caisse.Caisse));
                                                return;
                                            }
                                        }
                                        SqlDataResult.DataReader.Close(); // closed before the insert below (one command at a time on the connection)
                                        if (no_entvte == "")
                                        {
                                            // A missing header is created through the replicator
                                            // for this store only, and its new internal number is
                                            // read from the returned NoReturns.
                                            InstructionInsert insertEntVte = new InstructionInsert("entvte", new Field[] { new Field("no_magasin", entvte.No_Magasin), new Field("caisse", caisse.Caisse), new Field("date_vte", entvte.Date_Vte), new Field("libelle", LoadPack.Translate("Importation des ventes")) });
                                            NoReturns retour = SendToReplicateur(CronTraitment, SqlConnection, insertEntVte, entvte.No_Magasin);
                                            no_entvte = retour.ReturnNo_Interne("entvte");
                                        }
                                        caisse.No_EntVte = no_entvte;
                                    };
                                lectureEntVte.Execute(CronTraitment);
                                if (caisse.No_EntVte == "")
                                    continue;

                                // The country is read once per till and is needed only when an
                                // existing sale line is loaded.
                                string No_Pays = DonneeMoiLeNoDe(CronTraitment, SqlConnection, String.Format("SELECT no_pays FROM magasin WHERE no_magasin = '{0}'", EchapperSQL(entvte.No_Magasin)));
                                foreach (DebitVente debit in caisse.ListDebit.Values)
                                {
                                    // The two counters walk through the existing line's DetVtes
                                    // and ModRegs, so a rewritten debit reuses the existing
                                    // entries by position before it appends new ones.
                                    int ligvtesParseur = 0;
                                    int modRegsParseur = 0;
                                    // The mask -16384 clears the low 14 bits of the stored
                                    // n_debit. A stored 16389 (16384 plus 5) therefore matches
                                    // debit 16384, whatever was added below 16384 when the line
                                    // was written.
                                    string no_ligvte = DonneeMoiLeNoDe(CronTraitment, SqlConnection, String.Format("SELECT no_ligvte FROM ligvte WHERE no_entvte = '{0}' AND n_debit & {2} = '{1}'", EchapperSQL(caisse.No_EntVte), debit.N_Debit, -16384L));
                                    // An existing line is rewritten only when ModifVte is set.
                                    // Otherwise the debit is skipped, though it is still counted
                                    // in the stats.
                                    if ((no_ligvte != "" && _Configuration.ModifVte) || (no_ligvte == ""))
                                    {
                                        LGroupe_Taxe gtaxe = null;
                                        TLigVte ligvte = null;
                                        if (no_ligvte != "" && _Configuration.ModifVte)
                                        {
                                            SQLDirectReader lectureLigVte = new SQLDirectReader(SqlConnection);
                                            lectureLigVte.RawTraitement +=
                                                  (Reader) =>
                                                  {
                                                      // The existing line is loaded with its details and
                                                      // payments, using the same header info and update
                                                      // options that a new line gets below.
                                                      ligvte = TLigVte.CreateOnLigVte(no_ligvte, No_Pays, new TLigVte.TInfoEntete(entvte.Date_Vte, entvte.No_Magasin, caisse.Caisse, entvte.Code_Magasin, NoProfil), new TLigVte.TOptionMaj(false, false, Environment.UserParams.Comportement.RbRemise, Environment.UserParams.Comportement.DateDActivation, Environment.UserParams.Comportement.TailleDecimal), Reader);
                                                  };
                                            lectureLigVte.Execute(CronTraitment);
                                            ligvte.ModificationDebit = true;
                                        }
                                        else
                                        {
                                            ligvte = new TLigVte(new TLigVte.TInfoEntete(entvte.Date_Vte, entvte.No_Magasin, caisse.Caisse, entvte.Code_Magasin, NoProfil), new TLigVte.TOptionMaj(false, false, Environment.UserParams.Comportement.RbRemise, Environment.UserParams.Comportement.DateDActivation, Environment.UserParams.Comportement.TailleDecimal));
                                           
                                        }
                                        ligvte.No_EntVte = caisse.No_EntVte;

                                        // NUR is added to the shifted number. While NUR stays
                                        // between 0 and 16383, the masked lookup above finds this
                                        // line again on the next import of the same debit.
                                        ligvte.N_Debit = (debit.N_Debit + Environment.Daemon.Environment.NUR).ToString();
                                        ligvte.No_Vendeur = _Configuration.No_Vendeur;

                                        foreach (DetailVente detvente in debit.ListDetail)
                                        {
                                            bool add = false;
                                            // The lookup accepts code types 1 and 0. The article
                                            // join is limited to this store, so No_Article keeps
                                            // "%nil%" when the store has no matching article.
                                            if (detvente.Ean13 != "")
                                            {
                                                SQLDirectReader lectureCode = new SQLDirectReader(SqlConnection, String.Format("SELECT co.no_code, m.no_groupe_taxe, c.no_critmod, a.no_article FROM code AS co LEFT JOIN critcode AS cc ON(cc.no_code = co.no_code) LEFT JOIN critmod AS c ON(c.no_critmod = cc.no_critmod) LEFT JOIN modele AS m ON(m.no_modele = c.no_modele) LEFT JOIN article AS a ON(a.no_libtaille = cc.no_libtaille AND a.no_critmod = cc.no_critmod AND a.no_magasin = '{3}') WHERE co.code = '{0}' AND (co.type = '{1}' OR co.type = '{2}')",
                                                                       EchapperSQL(detvente.Ean13), 1, 0, EchapperSQL(entvte.No_Magasin)));
                                                lectureCode.DatasTraitment +=
                                                    (Reader, SqlDataResult) =>
                                                    {
                                                        // An unknown barcode, or one with no model, is
                                                        // cleared, so the line falls back to the configured
                                                        // sub-family and its tax group further down.
                                                        if (!SqlDataResult.DataReader.Read() || SqlDataResult.DataReader.IsDBNull(1) || SqlDataResult.DataReader.IsDBNull(2))
                                                        {
                                                            //code inconnu
                                                            detvente.Ean13 = "";
                                                            return;
                                                        }

                                                        detvente.No_Groupe_Taxe = SqlDataResult.DataReader.GetString(1);
                                                        detvente.No_CritMod = SqlDataResult.DataReader.GetString(2);
                                                        if (!SqlDataResult.DataReader.IsDBNull(3))
                                                        {
                                                            detvente.No_Article = SqlDataResult.DataReader.GetString(3);
                                                        }
                                                    };
                                                lectureCode.Execute(CronTraitment);

                                                // Each tax group is loaded once per EntVente and
                                                // cached. gtaxe keeps the last group chosen, and
                                                // SetTaxes below uses it.
                                                if (detvente.No_Groupe_Taxe != "")
                                                {
                                                    if (grouptaxes.ContainsKey(detvente.No_Groupe_Taxe))
                                                    {
                                                        gtaxe = grouptaxes[detvente.No_Groupe_Taxe];
                                                    }
                                                    else
                                                    {
                                                        SQLDirectReader lectureTaxe = new SQLDirectReader(SqlConnection);
                                                        lectureTaxe.RawTraitement +=
                                                            (Reader) =>
                                                            {
                                                                gtaxe = LGroupe_Taxe.CreateOnGroupe_Taxe(detvente.No_Groupe_Taxe, entvte.Date_Vte, entvte.No_Magasin, Reader);
                                                            };
                                                        lectureTaxe.Execute(CronTraitment);
                                                        grouptaxes.Add(detvente.No_Groupe_Taxe, gtaxe);
                                                    }
                                                }
                                            }

                                            TDetVte dv = null;
                                            // Inside this block one of the two branches always
                                            // runs, so dv is never null: the existing detail at
                                            // the same position is reused, or a new one is
                                            // created.
                                            if (no_ligvte != "" && _Configuration.ModifVte)
                                            {
                                                if (ligvtesParseur >= ligvte.DetVtes.Count)
                                                {
                                                    dv = new TDetVte();
                                                    add = true;
                                                }
                                                else
                                                {
                                                    dv = ligvte.DetVtes[ligvtesParseur];
                                                }
                                            }
                                            else if (no_ligvte == "")
                                            {
                                                dv = new TDetVte();
                                                add = true;
                                            }

                                            // Covers both a line without a barcode and one cleared
                                            // by the lookup. The configured sub-family and its tax
                                            // group are used, with "%nil%" for article and model,
                                            // the same marker DonneeMoiLeNoDe returns for a SQL
                                            // null.
                                            if (detvente.Ean13 == "")
                                            {
                                                string no_groupe_taxe = DonneeMoiLeNoDe(CronTraitment, SqlConnection, String.Format("SELECT no_groupe_taxe FROM sous_famille WHERE no_sous_famille = '{0}'", EchapperSQL(_Configuration.No_Sous_Famille)));
                                                if (grouptaxes.ContainsKey(no_groupe_taxe))
                                                {
                                                    gtaxe = grouptaxes[no_groupe_taxe];
                                                }
                                                else
                                                {
                                                    SQLDirectReader lectureTaxeDefaut = new SQLDirectReader(SqlConnection);
                                                    lectureTaxeDefaut.RawTraitement +=
                                                                           (Reader) =>
                                                                           {
                                                                               gtaxe = LGroupe_Taxe.CreateOnGroupe_Taxe(no_groupe_taxe, entvte.Date_Vte, entvte.No_Magasin, Reader);
                                                                           };
                                                    lectureTaxeDefaut.Execute(CronTraitment);
                                                    grouptaxes.Add(no_groupe_taxe, gtaxe);
                                                }
                                                dv.No_Sous_Famille = _Configuration.No_Sous_Famille;
                                                dv.No_Article = "%nil%";
                                                dv.No_Critmod = "%nil%";
                                            }
                                            else
                                            {
                                                // Code is set only here. A reused detail that falls
                                                // back to the sub-family keeps whatever Code it
                                                // already had.
                                                dv.Code = detvente.Ean13;
                                                dv.No_Article = detvente.No_Article;
                                                dv.No_Critmod = detvente.No_CritMod;
                                            }
                                            dv.Quarantaine = 0;
                                            // Heure and Pamp are never filled while parsing, so
                                            // every detail gets DateTime.MinValue and 0.
                                            dv.Heure = detvente.Heure;
                                            dv.No_Vendeur = _Configuration.No_Vendeur;
                                            dv.PAMP = detvente.Pamp;
                                            dv.PV = detvente.PVU;
                                            dv.QT_Vte = detvente.Qte;
                                            dv.TypeVente = TTypeVente.Normal;
                                            dv.PVT = detvente.PVT;
                                            // gtaxe is assigned before this point, either from the
                                            // barcode's tax group or from the sub-family fallback.
                                            dv.SetTaxes(gtaxe.Taxes);
                                            dv.Quarantaine = 0; 

                                            // SansModifStock only ever sets MAJ. When it is off, a
                                            // reused detail keeps its previous MAJ.
                                            if (_Configuration.SansModifStock)
                                            {
                                                dv.MAJ = OpMaj.Totale;
                                            }
                                            // Only new details are appended and linked to the
                                            // line's internal number; reused details are already
                                            // in DetVtes.
                                            if (add)
                                            {
                                                ligvte.DetVtes.Add(dv);
                                                dv.No_LigVte = ligvte.No_Interne;
                                            }
                                            // Reused and new details are counted alike, so after
                                            // the loop the counter equals the number of file
                                            // details for this debit.
                                            ligvtesParseur++;
                                        }
                                        TModReg modReg = null;
                                        // Same choice as for details: the first existing payment
                                        // is reused, or a new one is created for a new line.
                                        if (no_ligvte != "" && _Configuration.ModifVte)
                                        {
                                            if (modRegsParseur >= ligvte.ModRegs.Count)
                                            {
                                                modReg = new TModReg();
                                            }
                                            else
                                            {
                                                modReg = ligvte.ModRegs[modRegsParseur];
                                            }
                                        }
                                        else if (no_ligvte == "")
                                        {
                                            modReg = new TModReg();
                                        }
                                        else
                                        {
                                            modReg = null;
                                        }

                                        if (modReg != null)
                                        {
                                            // The payment mode is the reglement whose type_reg is
                                            // 'rg', read from the first row returned. Its
                                            // TReglement is loaded for the sale date and attached
                                            // to the payment.
                                            modReg.No_Reglement = DonneeMoiLeNoDe(CronTraitment, SqlConnection, String.Format("SELECT no_reglement FROM reglement WHERE type_reg = '{0}'", "rg"));
                                            SQLDirectReader lectureReglement = new SQLDirectReader(SqlConnection);
                                            lectureReglement.RawTraitement +=
                                                (Reader) =>
                                                {
                                                    TReglement reg = TReglement.CreateOnReglement(modReg.No_Reglement, entvte.Date_Vte, Reader);
                                                    modReg.SetReglement(reg);
                                                };
                                            lectureReglement.Execute(CronTraitment);

                                            //le total debit est attribué sur le premier modReglement
                                            modReg.Date_Dif = DateTime.MinValue;
                                            modReg.Rg = debit.Total;
                                            modReg.ValeurDevise = 0;
                                            modReg.Quarantaine = 0;
                                            // A payment taken from the existing list keeps its
                                            // internal number, so Add puts it back in its own
                                            // place instead of holding it twice.
                                            ligvte.ModRegs.Add(modReg);
                                            modReg.No_LigVte = ligvte.No_Interne;
                                            modRegsParseur++;
                                        }
                                        //Si le nombre de ligne de vente est inférieure à la liste actuel, on met le reste à null
                                        if (ligvtesParseur < ligvte.DetVtes.Count)
                                        {
                                            // Existing details beyond those in the file are
                                            // quarantined, with their quantity and total set to
                                            // zero, so they add nothing to the balance check
                                            // below.
                                            for (int i = ligvtesParseur; i < ligvte.DetVtes.Count; i++)
                                            {
                                                TDetVte dv = ligvte.DetVtes[i];
                                                dv.MAJ = OpMaj.Totale;
                                                dv.NoMAJ = false;
                                                dv.Quarantaine = TypeQuarantaine.Enable;
                                                dv.QT_Vte = 0;
                                                dv.PVT = 0;
                                            }
                                        }
                                        if (modRegsParseur < ligvte.ModRegs.Count)
                                        {
                                            // Extra existing payments get a zero amount and are
                                            // quarantined, so only the first payment carries the
                                            // debit total.
                                            for (int i = modRegsParseur; i < ligvte.ModRegs.Count; i++)
                                            {
                                                TModReg ModRegs = ligvte.ModRegs[i];
                                                ModRegs.Quarantaine = TypeQuarantaine.Enable;
                                                ModRegs.Rg = 0;
                                                ModRegs.ValeurDevise = 0;
                                            }
                                        }
                                        // InstructionWrite turns the line's state into replication
                                        // instructions for this store, and nothing is sent when it
                                        // yields none.
                                        Instructions inss = ligvte.InstructionWrite();
                                        if (inss.Count > 0)
                                        {
                                            SendToReplicateur(CronTraitment, SqlConnection, inss, entvte.No_Magasin);
                                        }
                                        // The balance check sums the details' PVT and the
                                        // payments' Rg after the write; a mismatch is only logged.
                                        // For example, details of 20.00 and 21.00 with one payment
                                        // of 41.00 balance.
                                        decimal totalDetV = 0;
                                        decimal totalModReg = 0;
                                        foreach (TDetVte dvTest in ligvte.DetVtes)
                                        {
                                            totalDetV += dvTest.PVT;
                                        }
                                        foreach (TModReg modRegsTest in ligvte.ModRegs)
                                        {
                                            totalModReg += modRegsTest.Rg;
                                        }
                                        if (totalModReg != totalDetV)
                                        {
                                            MessageErr(LoadPack.StringFormat("Erreur débit {0} à la date du {1:d} du magasin [MAG({2})] de la caisse {3} est déséquilibré ",
                                                                             ProcedureFormatage.PCode(Environment.UserParams, ligvte.N_Debit), entvte.Date_Vte, entvte.Code_Magasin, caisse.Caisse));
                                        }
                                    }
                                    // Counted once per debit, whether it was written or skipped.
                                    CronTraitment.Stats.CurrentNbMade += 1;
                                }

                                // After its debits, the day for this store and till is
                                // recalculated by MAJJournee over a one-day, one-till range.
                                ParameCaisse parameSaisieCaisse = new ParameCaisse();
                                parameSaisieCaisse.DateDeb = entvte.Date_Vte;
                                parameSaisieCaisse.DateFin = entvte.Date_Vte;
                                List<String> magasin = new List<string>();
                                magasin.Add(entvte.No_Magasin);
                                parameSaisieCaisse.ListMagasin = magasin;
                                parameSaisieCaisse.CaisseDeb = caisse.Caisse;
                                parameSaisieCaisse.CaisseFin = caisse.Caisse;
                                parameSaisieCaisse.AllCaisse = false;
                                parameSaisieCaisse.OptionAuto = ParameCaisse.TOptionAuto.Ajustement;
                                parameSaisieCaisse.No_SousFamille = _Configuration.No_Sous_Famille;
                                List<int> ListMagDifLoc = new System.Collections.Generic.List<int>();
                                parameSaisieCaisse.ListMagasinTra = ListMagDifLoc;
                                parameSaisieCaisse.Retour = true;

                                // This replaces the option set just above: ForceMAJ selects
                                // Ajustement, otherwise Aucun is used.
                                if (_Configuration.ForceMAJ)
                                {
                                    parameSaisieCaisse.OptionAuto = ParameCaisse.TOptionAuto.Ajustement;
                                }
                                else
                                {
                                    parameSaisieCaisse.OptionAuto = ParameCaisse.TOptionAuto.Aucun;
                                }
                                RepGestionBase.Utilitaire.MAJJournee maj = new RepGestionBase.Utilitaire.MAJJournee(CronTraitment, Environment, SqlConnection, parameSaisieCaisse);
                                maj.MettreAJour();
                            }
                        }
                    }
                }
                // Deletion at the source uses the fetched names kept in fichiersSource, so a zip
                // file is deleted as a whole rather than by its extracted names.
                if (_Configuration.Suppression)
                {
                    if (_Configuration.URL.Host != "")
                    {
                        FtpClient ftpConnect = new FtpClient(Environment.Daemon.Config.Proxy);
                        ftpConnect.URL = _Configuration.URL;
                        ftpConnect.Login(CronTraitment);
                        try
                        {
                            foreach (string file in fichiersSource)
                            {
                                ftpConnect.DeleteRemoteFile(CronTraitment, file);
                            }
                        }
                        finally
                        {
                            ftpConnect.Close();
                        }
                    }
                    else
                    {
                        //mise à jour path

                        _Configuration.URL.Path = _Configuration.URL.Path.Replace('/', Path.DirectorySeparatorChar).TrimEnd(Path.DirectorySeparatorChar);

                        foreach (string file in fichiersSource)
                        {

                            System.IO.File.Delete(_Configuration.URL.Path + System.IO.Path.DirectorySeparatorChar + file);
                        }
                    }
                }
                // Removes the work folder's files and then the folder itself. This runs only when
                // no exception occurred, so after a failure the next run empties the leftover
                // folder.
                this.DeleteDossier(DirData);
                OutArgs.Message = message.ToString();
            }
            catch (Exception Err)
            {
                OutArgs.IsError = true;
                // The exception text follows the log gathered so far, which keeps the messages
                // written before the failure.
                OutArgs.Message = message + "\n" + Err.ToString();
            }
        }

        /// <summary>
        /// Reads the first eight characters as yyyyMMdd: characters 0-3 give the year, 4-5 the
        /// month and 6-7 the day, and any characters after them are ignored. A shorter string or an
        /// invalid month or day throws ArgumentOutOfRangeException.
        /// </summary>
        private DateTime DeFormatDate(string date)
        {
            return new DateTime(Convert.ToInt32(date.Substring(0, 4)), Convert.ToInt32(date.Substring(4, 2)), Convert.ToInt32(date.Substring(6, 2)));
        }

        /// <summary>
        /// Appends one line to the shared log; it behaves exactly as Message does.
        /// </summary>
        private void MessageErr(string Donnee)
        {
            message.AppendLine(Donnee);
        }

        private void Message(string Donnee)
        {
            message.AppendLine(Donnee);
        }

        /// <summary>
        /// Deletes the top-level files and then the folder. DirectoryInfo.Delete without recursion
        /// throws IOException if a subfolder is still present.
        /// </summary>
        private void DeleteDossier(DirectoryInfo directory)
        {
            FileInfo[] myDir = directory.GetFiles();
            foreach (FileInfo file in myDir)
            {
                file.Delete();
            }
            directory.Delete();
        }

        /// <summary>
        /// One sale group per store and sale field. DCaisse maps a till number to its debits, and
        /// in this file only till 0 is used.
        /// </summary>
        private class EntVente
        {
            public int Code_Magasin;
            public DateTime Date_Vte = DateTime.MinValue;
            public string No_Magasin = "";
            public string Magasin = "";
            public Dictionary<int, EntCaisse> DCaisse = new Dictionary<int, EntCaisse>();
        }

        /// <summary>
        /// Debits of one till keyed by the debit number from the file. MaxDebit numbers them, and
        /// No_EntVte stays "" until a header that is not closed is found or created.
        /// </summary>
        private class EntCaisse
        {
            public int Caisse;
            public long MaxDebit;
            public string No_EntVte = "";
            public Dictionary<string, DebitVente> ListDebit = new Dictionary<string, DebitVente>();
        }

        /// <summary>
        /// N_Debit is the shifted debit number, and Total is the sum of the PVT values in
        /// ListDetail.
        /// </summary>
        private class DebitVente
        {
            public long N_Debit;
            public decimal Total;
            public List<DetailVente> ListDetail = new List<DetailVente>();
        }

        /// <summary>
        /// One parsed sale detail. The "%nil%" defaults remain when the barcode lookup finds no
        /// model or article.
        /// </summary>
        private class DetailVente
        {
            public decimal Pamp;
            public decimal PVU;
            public decimal PVT;
            public int Qte;
            public string Ean13 = "";
            public DateTime Heure = DateTime.MinValue;
            public string No_Sous_Famille = "";
            public string Sous_Famille = "";
            public string No_CritMod = "%nil%";
            public string No_Article = "%nil%";
            public string No_Groupe_Taxe = "";
        }
        /// <summary>
        /// Returns true when at least one store mapping is configured and the name's first ten
        /// characters, lowercased, equal "mvtstyleco". With an empty mapping list every file is
        /// refused.
        /// </summary>
        private bool _ControleMapp(string fichier)
        {
            bool test = false;
            foreach (CronArgsPririfen.MapMagasin mapp in _Configuration.MappingMagasin)
            {
                if (fichier.Substring(0, Math.Min(10, fichier.Length)).ToLower() == "mvtstyleco")
                {
                    test = true;
                    break;
                }
            }
            return test ;
        }

        /// <summary>
        /// Empties a folder but keeps it: subfolders are emptied recursively and then deleted, and
        /// files are deleted directly.
        /// </summary>
        private void DeleteDossier(string chemindetravail)
        {
            DirectoryInfo di = new DirectoryInfo(chemindetravail);
            FileSystemInfo[] fsi = di.GetFileSystemInfos();
            foreach (FileSystemInfo fi in fsi)
            {
                if ((fi.Attributes & FileAttributes.Directory) == FileAttributes.Directory)
                    DeleteDossier(chemindetravail.TrimEnd('\\', '/') + '\\' + fi.Name);
                fi.Delete();
            }

        }

        /// <summary>
        /// Cuts a value to the field size, so size 5 turns "abcdefg" into "abcde", while shorter
        /// values come back unchanged.
        /// </summary>
        protected string ALaBonneTaille(string Donnne, DescriptionChamp DChamp)
        {
            return Donnne.Substring(0, Math.Min(Convert.ToInt32(DChamp.Taille), Donnne.Length));
        }

        /// <summary>
        /// Resolves both paths fully and checks the prefix without regard to case. The trailing
        /// separator stops "C:\w2\x" from matching the folder "C:\w", and "..\x" under "C:\w"
        /// resolves to "C:\x" and is rejected.
        /// </summary>
        private static bool EstDansDossier(string dossier, string nomFichier)
        {
            string baseDir = System.IO.Path.GetFullPath(dossier).TrimEnd('\\', '/') + System.IO.Path.DirectorySeparatorChar;
            string cible = System.IO.Path.GetFullPath(System.IO.Path.Combine(dossier, nomFichier));
            return cible.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Doubles each single quote for use inside a quoted SQL literal, so "l'eau" becomes
        /// "l''eau", and null is returned as null.
        /// </summary>
        private static string EchapperSQL(string Valeur)
        {
            return Valeur == null ? null : Valeur.Replace("'", "''");
        }

        /// <summary>
        /// Runs a query and returns the first column of the first row as a string. It returns ""
        /// when there is no row and "%nil%" when the value is null, and GetString expects a string
        /// column.
        /// </summary>
        public string DonneeMoiLeNoDe(ProgressTraitment Source, IDbConnection SqlConnection, string SQL)
        {
            string no = "";
            SQLDirectReader lecture = new SQLDirectReader(SqlConnection, SQL);
            lecture.DatasTraitment +=
                (Reader, SqlDataResult) =>
                {
                    if (SqlDataResult.DataReader.Read())
                    {
                        if (SqlDataResult.DataReader.IsDBNull(0))
                        {
                            no = "%nil%";
                            return;
                        }
                        else
                            no = SqlDataResult.DataReader.GetString(0);
                        return;
                    }
                    no = "";
                    return;
                };
            lecture.Execute(Source);
            return no;
        }
        /// <summary>
        /// Wraps the instruction set in an Operation bound to the single given store and runs it
        /// through TraitementOperation, returning its NoReturns.
        /// </summary>
        private RepGestionBase.Replication.NoReturns SendToReplicateur(ProgressTraitment CronTraitment, IDbConnection SqlConnection, RepGestionBase.Replication.Instructions ins, string No_Magasin)
        {
            return new RepGestionBase.Replication.Operation { Instructions = { ins }, No_Magasins = new[] { No_Magasin } }.TraitementOperation(CronTraitment, Environment, SqlConnection);
        }
        /// <summary>
        /// Same as the overload above for a single instruction; Run uses it to create a missing
        /// header and read back its number.
        /// </summary>
        private RepGestionBase.Replication.NoReturns SendToReplicateur(ProgressTraitment CronTraitment, IDbConnection SqlConnection, RepGestionBase.Replication.Instruction ins, string No_Magasin)
        {
            return new RepGestionBase.Replication.Operation { Instructions = { ins }, No_Magasins = new[] { No_Magasin } }.TraitementOperation(CronTraitment, Environment, SqlConnection);
        }
    }
}
