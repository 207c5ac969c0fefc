/*
 * Synchronises a scanning device with the local database from a Windows Forms dialog. On load, and
 * on each refresh, a background traitment connects to the device, reads the movement file headers
 * and sends five reference lists built from SQL queries. During that pass it refills the store and
 * supplier lookups that BuildListFiles uses to label and colour each header row. Retrieval walks
 * the selection in order: inventory and sale-plan price changes first ask for a number through
 * chained owned dialogs whose answers go to _Answers. GetRecords then downloads each file on a
 * worker, hands it to TraitementFichier and runs the updates queued in _BonsToUpdate. Each
 * traitment opens and closes its own connection on the shared _ListFiles.
 */
namespace SolveRio
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Resources;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using ObnoTor;
    using GestionVte.Solde;
    using JaldaNex;
    using Inventaires;
    using Listes;
    using logger;
    using LoadResources;
    using LienSGBDM;
    using RepClient;
    using RepGestionBase;
    using SaisieCodeBarres.MajBar;
    using RepGestionBase.Replication;
    using RepGestionSQL;
    using TemplateObjet;
    using Templates;
    using MelnoBex;
    using DesignProgress;

    public partial class SolveRio : VForm
    {
        #region Properties

        /// <summary>
        /// Sets both TailleHeader and TailleSupHeader of listeFichiers in the designer code, so
        /// changing it resizes both header bands.
        /// </summary>
        private const int _BlocInstructions = 20;

        /// <summary>
        /// Static, so every instance of the form shares one store code; the value is read and
        /// written only as text, and the integer lives in _CodeMag.
        /// </summary>
        public static string CodeMag
        {
            // Always three digits: 7 gives "007" and 1234 gives "1234". The setter parses with
            // Convert.ToInt32, so a non-numeric value throws FormatException and null stores 0.
            get { return string.Format("{0:000}", _CodeMag); }
            set { _CodeMag = Convert.ToInt32(value); }
        }

        /// <summary>
        /// Same formatting and parsing as CodeMag, applied to _CodeCaisse: setting "12" reads back
        /// as "012", and setting "0012" also reads back as "012".
        /// </summary>
        public static string CodeCaisse
        {
            get { return string.Format("{0:000}", _CodeCaisse); }
            set { _CodeCaisse = Convert.ToInt32(value); }
        }

        #endregion

        #region FieldDatas

        /// <summary>
        /// Device link and header collection in one object. It connects, sends and retrieves files,
        /// and is enumerated as toEntete items by BuildListFiles and SolveRio_Closing. It is
        /// created in the constructor and kept for the form's lifetime, while each traitment opens
        /// and closes its own connection on it.
        /// </summary>
        private WMFiles _ListFiles;
        private bool _bLoadingHeaders = false;
        /// <summary>
        /// Keys are the code_magasin text exactly as read. BuildListFiles looks up a code with its
        /// leading zeros stripped, so a name is shown only for codes whose stored text has no
        /// leading zeros.
        /// </summary>
        private Dictionary<string, string> _ListMagasins = new Dictionary<string, string>();
        /// <summary>
        /// Supplier names from the fournisseur table, refilled on each header load. BuildListFiles
        /// tests device supplier names against it with List.Contains, which is an exact,
        /// case-sensitive comparison.
        /// </summary>
        private List<string> _ListFournisseurs = new List<string>();

        /// <summary>
        /// Per movement type, the values that are each passed to the matching MAJ class after the
        /// download phase of GetRecords_TraitmentProc.
        /// </summary>
        private Dictionary<WMTypeFile, List<string>> _BonsToUpdate = new Dictionary<WMTypeFile, List<string>>();

        /// <summary>
        /// Numeric store code mapped to no_magasin, filled by LoadMags_DatasTraitment and read by
        /// GetMagasin. LoadMagasins adds or overwrites entries without clearing first, so codes
        /// loaded by earlier calls stay available.
        /// </summary>
        private Dictionary<int, string> _Codes_Magasin = new Dictionary<int, string>();
        /// <summary>
        /// Device file name mapped to the inventory or sale plan number the user picked, or "%nil%"
        /// when nothing was picked. Add throws if the same file name is answered twice.
        /// </summary>
        private Dictionary<string, string> _Answers = new Dictionary<string, string>();

        /// <summary>
        /// Held for the whole time BuildListFiles walks _ListFiles.
        /// </summary>
        private Mutex _WorkingOnDataMutex = new Mutex();

        /// <summary>
        /// Backing values for CodeMag and CodeCaisse, kept as integers so the three-digit padding
        /// is applied on every read.
        /// </summary>
        private static int _CodeMag = 0;
        private static int _CodeCaisse = 0;

        private readonly System.Version _VersOSXP = new System.Version(5, 1, 2600);
        private readonly System.Version _VersOSVista = new System.Version(6, 0, 6000);


        #endregion

        #region Constructeur

        /// <summary>
        /// Order matters here. InitializeComponent must create listeFichiers before ThreadStart is
        /// attached to it, and _ListFiles must exist before CheckConnection is called on it.
        /// </summary>
        public SolveRio()
		{
            this.InitializeComponent();

            // The Closing handler offers to delete the downloaded files from the PC; see
            // SolveRio_Closing.
            Closing += new System.ComponentModel.CancelEventHandler(SolveRio_Closing);

            // Hands BuildListFiles to the list as its row builder. GeneListe is called after a
            // successful header load and on every column header click, and each call rebuilds the
            // rows from _ListFiles.
            listeFichiers.ThreadStart = BuildListFiles;

            // Local housekeeping: any .SPE in the working directory created more than 400 days ago
            // is deleted along with its .SPD companion. File.Delete does not throw when the .SPD
            // is absent.
            string[] spes = Directory.GetFiles(".", "*.SPE");
            foreach (string spe in spes)
            {
                // Age is measured from creation time and the test is strictly greater: a file
                // created 401 days ago is deleted, one created exactly 400.0 days ago is kept.
                TimeSpan ts = DateTime.Now - File.GetCreationTime(spe);
                if (ts.TotalDays > 400)
                {
                    File.Delete(spe);
                    // The companion has the same path with .SPD in place of .SPE: ".\A12.SPE"
                    // gives ".\A12.SPD".
                    string spd = spe.Replace(".SPE", ".SPD");
                    File.Delete(spd);
                }
            }

            // Stays disabled until GetHeaders_TraitmentComplete succeeds, so no stale row can be
            // picked before the device has answered.
            this.listeFichiers.Enabled = false;
            this._ListFiles = new WMFiles();
            // The form is passed as owner. The header transfer itself waits for LoadHeaders, which
            // the Load event starts.
            this._ListFiles.CheckConnection(this);
        }

        #endregion

        #region Form Methodes

        /// <summary>
        /// Handles the form's Load event, which InitializeComponent wires. This is the only
        /// automatic start of a header load; later loads come from buttonRefresh.
        /// </summary>
        private void ScanSync_Load(object sender, System.EventArgs e)
        {
            // Without the licence option the form closes before any connection to the device is
            // attempted.
            if (!SGBDM.Replicateur.CurrentLicence.HaveOption(JaldaNexOptions.OptionPocketPC))
            {
                MessageBox.Show(this.FindForm(), LoadPack.Translate("Ce module est disponible sur option, si vous souhaitez utiliser ce module contactez votre revendeur."),
                                LoadPack.Translate("Option indisponible"));
                Close();
                return;
            }
            // Guards against starting a second header load while one is still running; the flag is
            // cleared only in GetHeaders_TraitmentComplete.
            if (!this._bLoadingHeaders)
            {
                this.LoadHeaders();
            }
        }

        /// <summary>
        /// Fills ItemsTrie with one row per toEntete in _ListFiles and never assigns
        /// IndexDeSelection. The text in the Informations column depends on the movement type, and
        /// Apparence marks each file as in use, already downloaded or new.
        /// </summary>
        private void BuildListFiles(ref BListViewItem IndexDeSelection, BListViewItemCollection ItemsTrie)
        {
            // The mutex is released in finally, so a format error on one header cannot leave it
            // owned.
            this._WorkingOnDataMutex.WaitOne();
            try
            {
                if (this._ListFiles != null)
                {
                    // This method is the only one that takes the mutex. It stops two builds from
                    // running at once but does not block other code that uses _ListFiles.
                    foreach (toEntete Fichier in this._ListFiles)
                    {
                        string MagasinSt = Fichier.Magasin;
                        string Magasin1 = "";
                        string Magasin2 = "";
                        string Info = "";
                        // A type with no case leaves Info empty, so its Informations cell is
                        // blank.
                        switch (Fichier.Type)
                        {
                            case WMTypeFile.Vente:
                            case WMTypeFile.Inventaire:
                            case WMTypeFile.ChgPrix:
                                // The int round-trip drops leading zeros so the key matches
                                // _ListMagasins: "007" looks up "7". A non-numeric store field
                                // throws FormatException and stops the whole list build.
                                string MagStr1 = Convert.ToString(Convert.ToInt32(MagasinSt));
                                if (this._ListMagasins.ContainsKey(MagStr1) == false)
                                {
                                    // Unknown store: "Mag. : 7"; known store: "Mag. : 7 - "
                                    // followed by its name.
                                    Magasin1 = String.Format("Mag. : {0}", MagStr1);
                                }
                                else
                                {
                                    Magasin1 = String.Format("Mag. : {0} - {1}", MagStr1, this._ListMagasins[MagStr1]);
                                }
                                Info = String.Format("{0}", Magasin1);
                                break;
                            case WMTypeFile.Transfert:
                                // A transfer's store field carries the sending store after 'D' and
                                // the receiving one after 'C', three digits each: "D005C012" gives
                                // MagE "5" and MagR "12". If a letter is absent IndexOf returns -1
                                // and the first three characters are read instead.
                                string MagE = Convert.ToString(Convert.ToInt32(MagasinSt.Substring(MagasinSt.IndexOf('D') + 1, 3)));
                                string MagR = Convert.ToString(Convert.ToInt32(MagasinSt.Substring(MagasinSt.IndexOf('C') + 1, 3)));

                                if (this._ListMagasins.ContainsKey(MagE) == false)
                                {
                                    Magasin1 = String.Format("{0}", MagE);
                                }
                                else
                                {
                                    Magasin1 = String.Format("{0} - {1}", MagE, this._ListMagasins[MagE]);
                                }
                                if (this._ListMagasins.ContainsKey(MagR) == false)
                                {
                                    Magasin2 = String.Format("{0}", MagR);
                                }
                                else
                                {
                                    Magasin2 = String.Format("{0} - {1}", MagR, this._ListMagasins[MagR]);

                                }
                                // With neither code known, "D005C012" reads "Mag. Emet. : 5 / Mag.
                                // Réc. : 12".
                                Info = String.Format("Mag. Emet. : {0} / Mag. Réc. : {1}", Magasin1, Magasin2);
                                break;
                            case WMTypeFile.RetourFournisseur:
                            case WMTypeFile.Reception:
                                // Unlike sales and inventories, Magasin1 gets no "Mag. :" prefix
                                // here, because the prefix is part of the final Info format
                                // instead.
                                string MagStr2 = Convert.ToString(Convert.ToInt32(MagasinSt));
                                if (this._ListMagasins.ContainsKey(MagStr2) == false)
                                {
                                    Magasin1 = String.Format("{0}", MagStr2);
                                }
                                else
                                {
                                    // The known-store branch shows the raw field: "007" with a
                                    // known name reads "007 - name", while an unknown "007" reads
                                    // "7".
                                    Magasin1 = String.Format("{0} - {1}", MagasinSt, this._ListMagasins[MagStr2]);
                                }

                                // With no supplier, Magasin2 stays empty and the text ends with
                                // "Fourn. : ".
                                if (Fichier.Fournisseur != null)
                                {
                                    if (this._ListFournisseurs.Contains(Fichier.Fournisseur) == false)
                                    {
                                        Magasin2 = String.Format("Inconnu");
                                    }
                                    else
                                    {
                                        Magasin2 = String.Format("{0}", Fichier.Fournisseur);
                                    }
                                }
                                Info = String.Format("Mag. : {0} / Fourn. : {1}", Magasin1, Magasin2);
                                break;
                        }

                        // Five cells against the four declared columns; the styling loops below
                        // stop at Columns.Count, so the fifth cell, which holds the header object,
                        // keeps its default look.
                        BListViewItem item = new BListViewItem(5);
                        // Cells follow the column order Date, Type, Libellé, Informations, the
                        // order bColumnHeader1 to 4 are added to Columns.
                        item.data[0].donnee = Fichier.Date;
                        item.data[1].donnee = TemplateObjet.EnumDescription.ReturnDescription(Fichier.Type);
                        item.data[2].donnee = Fichier.Libelle;
                        item.data[3].donnee = Info;
                        item.data[4].donnee = Fichier;
                        // Tag holds the header so the retrieval methods can cast it back to
                        // toEntete; the SPEX branch below replaces it with a string.
                        item.Tag = Fichier;
                        // Only the bare name is kept, without the device directory, for the suffix
                        // test and the local .SPD check below.
                        string Filename = Path.GetFileName(Fichier.Filename);
                        // A name ending in "SPEX" marks a file still open on the device. Its Tag
                        // is replaced by the translated marker that
                        // listeFichiers_SelectedIndexChanged compares against. Substring throws on
                        // a name shorter than four characters.
                        if (Filename.Substring(Filename.Length - 4, 4) == "SPEX")
                        {
                            for (int i = 0; i < this.listeFichiers.Columns.Count; i++)
                            {
                                // Apparence values set here: 2 for a file in use, 3 for an already
                                // downloaded file, 0 otherwise. The legend next to the blue panel1
                                // describes downloaded rows as blue.
                                item.data[i].Apparence = 2;
                            }
                            item.Tag = LoadPack.Translate("NonUtilisable");
                        }
                        else
                        {
                            // A matching .SPD in the working directory means the file was already
                            // downloaded, and Apparence 3 shows it that way. Only the bare file
                            // name is checked, so the lookup is relative to the current directory.
                            string FileConso = Filename.Replace(".SPE", ".SPD");
                            if (System.IO.File.Exists(FileConso))
                            {
                                for (int i = 0; i < this.listeFichiers.Columns.Count; i++)
                                {
                                    item.data[i].Apparence = 3;
                                }
                            }
                            else
                            {
                                for (int i = 0; i < this.listeFichiers.Columns.Count; i++)
                                {
                                    item.data[i].Apparence = 0;
                                }
                            }
                        }
                        // Rows are appended in the order _ListFiles enumerates them.
                        ItemsTrie.Add(item);
                    }
                }
            }
            finally
            {
                this._WorkingOnDataMutex.ReleaseMutex();
            }
        }

        /// <summary>
        /// Same guard as ScanSync_Load, without the licence check, which has already passed once
        /// the form is open.
        /// </summary>
        private void buttonRefresh_Click(object sender, System.EventArgs e)
        {
            if (!this._bLoadingHeaders)
            {
                this.LoadHeaders();
            }
        }

        /// <summary>
        /// Recomputes buttonRecup and labelWarning from the whole current selection after each
        /// change.
        /// </summary>
        private void listeFichiers_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.listeFichiers.SelectValide())
            {
                // Cleared first, so a warning from an earlier selection does not stay on screen
                // once only usable files are selected.
                this.labelWarning.Text = "";
                List<BListViewItem> LesItems = this.listeFichiers.GetMultiSelect();
                // An in-use item disables buttonRecup and ends the loop, so any in-use file in the
                // selection keeps the button disabled and the warning shown.
                foreach (BListViewItem item in LesItems)
                {
                    // Must use the same translated key as BuildListFiles; a different string would
                    // leave in-use files retrievable.
                    if (item.Tag as string == LoadPack.Translate("NonUtilisable"))
                    {
                        this.labelWarning.Text = LoadPack.Translate("Ce fichier est en cours d'utilisation sur le portable");
                        this.buttonRecup.Enabled = false;
                        break;
                    }
                    else
                    {
                        this.buttonRecup.Enabled = true;
                    }
                }
            }
            else
            {
                // Without a valid selection, only the button is disabled and labelWarning keeps
                // its last text.
                this.buttonRecup.Enabled = false;
            }
        }

        private void buttonRecup_Click(object sender, System.EventArgs e)
        {
            this.RecupererFichiers();
        }

        /// <summary>
        /// Double-click calls RecupererFichiers directly, without going through buttonRecup, so it
        /// runs whatever the button's enabled state.
        /// </summary>
        private void listeFichiers_DoubleClick(object sender, System.EventArgs e)
        {
            this.RecupererFichiers();
        }

        /// <summary>
        /// Any header click rebuilds the rows through GeneListe, whatever column Index was clicked.
        /// </summary>
        private void listeFichiers_HeaderClickColumn(object sender, int Index)
        {
            this.listeFichiers.GeneListe();
        }

        #endregion

        #region Autocompletion

        #region Magasin

        /// <summary>
        /// The DatasTraitment handler runs inside Execute, because ContextReturnData is read right
        /// after it. By the time this method returns, _ListMagasins has already been refilled.
        /// </summary>
        private string Store_AutoCompletion_Magasin(TemplateObjet.ProgressTraitment StockTraitment)
        {
            // Execute runs readerMag_DatasTraitment, which writes the file and leaves its name in
            // ContextReturnData; an empty string tells the caller not to send anything.
            string Tempo = "SELECT code_magasin, nom FROM magasin ORDER BY code_magasin, nom";

            SQLDirectReader StockReaderSQL = new SQLDirectReader(SGBDM.ListeConnexions, Tempo);
            StockReaderSQL.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(readerMag_DatasTraitment);
            StockReaderSQL.Execute(StockTraitment);

            // Convert.ToString turns a null ContextReturnData into an empty string, which
            // GetHeaders_TraitmentProc reads as nothing to send.
            return (Convert.ToString(StockReaderSQL.ContextReturnData));
        }

        /// <summary>
        /// Writes magasin.dat and refills _ListMagasins in a single pass over the reader.
        /// </summary>
        private void readerMag_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            // Relative path, so the file lands in the current working directory and is overwritten
            // on each sync.
            string TempoString = "magasin.dat";
            // The writer is opened before the try. If opening throws, nothing is written and
            // _ListMagasins keeps its previous contents.
            StreamWriter TempoFichier = new StreamWriter(TempoString);
            // Refilled on every header load; BuildListFiles uses this dictionary to add store
            // names, so labels reflect the last sync.
            this._ListMagasins.Clear();
            try
            {
                while (SqlDataResult.DataReader.Read())
                {
                    // CancelCheck is called once per row, before anything from that row is
                    // written.
                    Reader.CancelCheck();
                    // GetString expects non-null text; a null code or name throws here and ends
                    // this step of the header load.
                    string NoMag = SqlDataResult.DataReader.GetString(0);
                    string NomMag = SqlDataResult.DataReader.GetString(1);

                    // One line per store as "code";"name", the layout sent to the device as
                    // magasins.dat.
                    TempoFichier.WriteLine(String.Format("\"{0}\";\"{1}\"", NoMag, NomMag));
                    
                    // Dictionary.Add throws ArgumentException on a repeated code_magasin, which
                    // aborts this step of the header load.
                    this._ListMagasins.Add(NoMag, NomMag);
                }
            }
            finally
            {
                // Closing in finally flushes the file and releases it before
                // GetHeaders_TraitmentProc sends it to the device.
                TempoFichier.Close();
            }
            if (TempoFichier.ToString().Length > 0)
            {
                Reader.ContextReturnData = TempoString;
            }
            else
            {
                Reader.ContextReturnData = "";
            }
        }

        #endregion

        #region Fournisseur

        /// <summary>
        /// Same pattern as the store list, applied to supplier names only.
        /// </summary>
        private string Store_AutoCompletion_Fournisseur(TemplateObjet.ProgressTraitment StockTraitment)
        {
            // DISTINCT removes repeated names, so each supplier appears once both in the file and
            // in _ListFournisseurs.
            string Tempo = "SELECT DISTINCT nom FROM fournisseur ORDER BY nom";

            SQLDirectReader StockReaderSQL = new SQLDirectReader(SGBDM.ListeConnexions, Tempo);
            StockReaderSQL.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(readerFourn_DatasTraitment);
            StockReaderSQL.Execute(StockTraitment);

            return (Convert.ToString(StockReaderSQL.ContextReturnData));
        }

        /// <summary>
        /// Writes fournisseur.dat locally; GetHeaders_TraitmentProc sends it to the device as
        /// fournisseurs.dat.
        /// </summary>
        private void readerFourn_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            string TempoString = "fournisseur.dat";
            StreamWriter TempoFichier = new StreamWriter(TempoString);
            // Refilled here; BuildListFiles shows "Inconnu" for any supplier name not in this
            // list, compared exactly as the device wrote it.
            this._ListFournisseurs.Clear();
            try
            {
                while (SqlDataResult.DataReader.Read())
                {
                    Reader.CancelCheck();
                    string NomFourn = SqlDataResult.DataReader.GetString(0);
                    // Names only, one per line and unquoted, unlike the store, seller and
                    // sub-family files.
                    TempoFichier.WriteLine(String.Format("{0}", NomFourn));
                    this._ListFournisseurs.Add(NomFourn);
                }
            }
            finally
            {
                TempoFichier.Close();
            }
            if (TempoFichier.ToString().Length > 0)
            {
                Reader.ContextReturnData = TempoString;
            }
            else
            {
                Reader.ContextReturnData = "";
            }
        }

        #endregion

        #region Vendeur

        /// <summary>
        /// Seller list of code and name, with the same quoted, semicolon-separated layout as the
        /// store file.
        /// </summary>
        private string Store_AutoCompletion_Vendeur(TemplateObjet.ProgressTraitment StockTraitment)
        {
            string Tempo = "SELECT code_vendeur, nom FROM vendeur ORDER BY code_vendeur, nom";

            SQLDirectReader StockReaderSQL = new SQLDirectReader(SGBDM.ListeConnexions, Tempo);
            StockReaderSQL.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(readerVendeur_DatasTraitment);
            StockReaderSQL.Execute(StockTraitment);

            return (Convert.ToString(StockReaderSQL.ContextReturnData));
        }

        /// <summary>
        /// Writes vendeur.dat, which is sent as vendeurs.dat. Unlike stores and suppliers, no
        /// in-memory list is kept for sellers.
        /// </summary>
        private void readerVendeur_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            string TempoString = "vendeur.dat";
            StreamWriter TempoFichier = new StreamWriter(TempoString);
            try
            {
                while (SqlDataResult.DataReader.Read())
                {
                    Reader.CancelCheck();
                    string NoVendeur = SqlDataResult.DataReader.GetString(0);
                    string NomVendeur = SqlDataResult.DataReader.GetString(1);
                    TempoFichier.WriteLine(String.Format("\"{0}\";\"{1}\"", NoVendeur, NomVendeur));
                }
            }
            finally
            {
                TempoFichier.Close();
            }
            if (TempoFichier.ToString().Length > 0)
            {
                Reader.ContextReturnData = TempoString;
            }
            else
            {
                Reader.ContextReturnData = "";
            }
        }

        #endregion

        #region RFS

        private string Store_AutoCompletion_RFS(TemplateObjet.ProgressTraitment StockTraitment)
        {
            string Tempo = "SELECT code_rfs, libelle FROM sous_famille ORDER BY code_rfs, libelle";

            SQLDirectReader StockReaderSQL = new SQLDirectReader(SGBDM.ListeConnexions, Tempo);
            StockReaderSQL.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(readerRfs_DatasTraitment);
            StockReaderSQL.Execute(StockTraitment);

            return (Convert.ToString(StockReaderSQL.ContextReturnData));
        }

        /// <summary>
        /// Writes rfs.dat with the same "code";"label" layout; the file has the same name locally
        /// and on the device.
        /// </summary>
        private void readerRfs_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            string TempoString = "rfs.dat";
            StreamWriter TempoFichier = new StreamWriter(TempoString);
            try
            {

                while (SqlDataResult.DataReader.Read())
                {
                    Reader.CancelCheck();
                    string CodeRfs = SqlDataResult.DataReader.GetString(0);
                    string Libelle = SqlDataResult.DataReader.GetString(1);
                    TempoFichier.WriteLine(String.Format("\"{0}\";\"{1}\"", CodeRfs, Libelle));
                }
            }
            finally
            {
                TempoFichier.Close();
            }
            if (TempoFichier.ToString().Length > 0)
            {
                Reader.ContextReturnData = TempoString;
            }
            else
            {
                Reader.ContextReturnData = "";
            }
        }

        #endregion

        #region Code barres

        /// <summary>
        /// The query text is built by string.Format only from the two enum integers, so nothing
        /// typed by the user reaches it.
        /// </summary>
        private string Store_AutoCompletion_CodesBarres(TemplateObjet.ProgressTraitment StockTraitment)
        {
            // Codes are left-padded to 13 digits before sorting so the order is numeric-like:
            // "12345" becomes "0000000012345". Only Article and General code types are sent.
            string Tempo = string.Format("SELECT lpad(code,13,'0') FROM code WHERE type = {0} OR type = {1} ORDER BY lpad(code,13,'0');",
                                         (int)RepCommon.TTypeDeCode.Article, (int)RepCommon.TTypeDeCode.Generique);

            SQLDirectReader StockReaderSQL = new SQLDirectReader(SGBDM.ListeConnexions, Tempo);
            StockReaderSQL.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(readerCodesBarres_DatasTraitment);
            StockReaderSQL.Execute(StockTraitment);

            return (Convert.ToString(StockReaderSQL.ContextReturnData));
        }

        /// <summary>
        /// Writes barcodes.dat, one padded code per line, under the same name on the device.
        /// </summary>
        private void readerCodesBarres_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            string TempoString = "barcodes.dat";
            StreamWriter TempoFichier = new StreamWriter(TempoString);
            try
            {
                while (SqlDataResult.DataReader.Read())
                {
                    Reader.CancelCheck();
                    string Code = SqlDataResult.DataReader.GetString(0).Trim();
                    TempoFichier.WriteLine(String.Format("{0}", Code));
                }
            }
            finally
            {
                TempoFichier.Close();
            }
            if (TempoFichier.ToString().Length > 0)
            {
                Reader.ContextReturnData = TempoString;
            }
            else
            {
                Reader.ContextReturnData = "";
            }
        }

        #endregion

        #endregion

        #region Chargement des Headers

        /// <summary>
        /// Public entry for a header refresh. It builds a three-step progress traitment with
        /// GetHeaders_TraitmentProc as worker and GetHeaders_TraitmentComplete as continuation, and
        /// starts it with the form as owner.
        /// </summary>
        public void LoadHeaders()
        {
            this.listeFichiers.Enabled = false;
            // The list is cleared before the device is contacted, so a failed load leaves it empty
            // rather than showing old rows.
            this.listeFichiers.Items.Clear();
            // With no _ListFiles, no traitment starts: the list stays empty and disabled, and
            // _bLoadingHeaders is left unchanged.
            if (this._ListFiles != null)
            {
                DesignProgress.Traitment LoadHeaders = new DesignProgress.Traitment();
                LoadHeaders.Title = LoadPack.Translate("Echange de données avec le portable");
                LoadHeaders.Stats.AddStep(new ProgressStep(LoadPack.Translate("Connexion au portable"), LoadPack.Translate("Le programme tente de se connecter à votre portable d'inventaire, merci de vérifier qu'il est bien branché..."), false));
                LoadHeaders.Stats.AddStep(new ProgressStep(LoadPack.Translate("Réception des données du portable"), LoadPack.Translate("Le programme récupère les entêtes des mouvements saisis sur le portable..."), false));
                LoadHeaders.Stats.AddStep(new ProgressStep(LoadPack.Translate("Envoi de la base d'aide à la saisie"), LoadPack.Translate("Le programme envoi la liste des codes barres, des magasins et des fournisseurs sur le portable afin de vous faciliter la saisie sur ce dernier..."), true));
                LoadHeaders.TraitmentProc += new DesignProgress.Traitment.TraitmentEventHandler(GetHeaders_TraitmentProc);
                LoadHeaders.TraitmentComplete += new DesignProgress.Traitment.TraitmentCompleteEventHandler(GetHeaders_TraitmentComplete);
                // Set before BeginExecute so Load or Refresh cannot start a second run while this
                // one is queued.
                this._bLoadingHeaders = true;
                LoadHeaders.BeginExecute(this);
            }
        }

        /// <summary>
        /// Worker of the header load: it connects, fetches headers, then builds and sends each
        /// reference list in turn. An exception leaves through finally after Disconnect, and the
        /// completion handler then gets it as Error.
        /// </summary>
        private void GetHeaders_TraitmentProc(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
        {
            try
            {
                // Step 0 is sized 3 and gets three increments, step 1 is sized 5 and gets five;
                // keep each size equal to its number of increments when adding or removing a list.
                Stats.ChangeToStep(0, 3);
                Stats.CurrentNbMade += 1;
                // Connect is inside the try so Disconnect in finally runs even when the device
                // cannot be reached.
                this._ListFiles.Connect(Source);

                Stats.CurrentNbMade += 1;
                // Headers are read before any list is built. A later failure in building or
                // sending a list still fails the whole load, and the completion handler clears the
                // rows even though headers were read.
                this._ListFiles.RetrieveHeaders();

                Stats.CurrentNbMade += 1;
                Stats.ChangeToStep(1, 5);
                // Each list is written locally first and sent only when its writer returned a file
                // name.
                string Filename = "";

                // The store list goes first. Building it also refills _ListMagasins, which
                // BuildListFiles needs when GeneListe runs on completion.
                Filename = this.Store_AutoCompletion_Magasin(Source);
                if (Filename != "")
                    this._ListFiles.SendToDevice(Filename, @"magasins.dat");

                Stats.CurrentNbMade += 1;
                // Refills _ListFournisseurs before the rows are rebuilt, so "Inconnu" reflects
                // this sync's supplier table.
                Filename = this.Store_AutoCompletion_Fournisseur(Source);
                if (Filename != "")
                    this._ListFiles.SendToDevice(Filename, @"fournisseurs.dat");

                Stats.CurrentNbMade += 1;
                Filename = this.Store_AutoCompletion_Vendeur(Source);
                if (Filename != "") this._ListFiles.SendToDevice(Filename, @"vendeurs.dat");

                Stats.CurrentNbMade += 1;
                Filename = this.Store_AutoCompletion_RFS(Source);
                if (Filename != "")
                    this._ListFiles.SendToDevice(Filename, @"rfs.dat");

                Stats.CurrentNbMade += 1;
                Filename = this.Store_AutoCompletion_CodesBarres(Source);
                if (Filename != "")
                    this._ListFiles.SendToDevice(Filename, @"barcodes.dat");
                Stats.CurrentNbMade += 1;
            }
            finally
            {
                this._ListFiles.Disconnect();
            }
        }

        /// <summary>
        /// Runs once the worker ends, with Error set when the worker threw. ExceptionHandled is not
        /// assigned here.
        /// </summary>
        private void GetHeaders_TraitmentComplete(DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error == null)
            {
                this.listeFichiers.Enabled = true;
                // GeneListe rebuilds the rows from _ListFiles through BuildListFiles, now with
                // this sync's store and supplier names.
                this.listeFichiers.GeneListe();
            }
            else
            {
                // On error the list stays empty and disabled; only the flag below is reset.
                this.listeFichiers.Items.Clear();
            }
            this._bLoadingHeaders = false;
			// Invalidate(true) repaints the form and all its children, so the re-enabled or
			// cleared list is redrawn.
			this.Invalidate(true);
        }

        #endregion

        #region Récupération des bons

        /// <summary>
        /// Shared by the Récupérer button and double-click. It picks between the dialog chain and a
        /// direct download.
        /// </summary>
        private void RecupererFichiers()
        {
            // Nothing happens without a valid selection, which is what keeps GetMoreInformations
            // from indexing an empty list.
            if (this.listeFichiers.SelectValide() == false)
            {
                return;
            }
            bool bReponse = false;
            List<BListViewItem> LesFichiers = this.listeFichiers.GetMultiSelect();
            foreach (BListViewItem Entete in LesFichiers)
            {
                toEntete Fichier = (toEntete)Entete.Tag;
                // One inventory or price change in the selection is enough to take the dialog
                // path; every other type is downloaded directly.
                if (Fichier.Type == WMTypeFile.Inventaire || Fichier.Type == WMTypeFile.ChgPrix)
                {
                    bReponse = true;
                    break;
                }
            }

            if (bReponse)
            {
                // Starts a chain over the selection: each dialog's close or select handler
                // continues with index Cpt + 1, and the last one calls GetRecords.
                this.GetMoreInformations(LesFichiers[0], 0);
            }
            else
            {
                this.GetRecords();
            }
        }

        /// <summary>
        /// Dialogs are shown owned, not modal, so this method returns at once; the position in the
        /// selection travels in the dialog's Tag.
        /// </summary>
        private void GetMoreInformations(BListViewItem item, int Cpt)
        {
            toEntete Fichier = (toEntete)item.Tag;

            switch (Fichier.Type)
            {
                case WMTypeFile.Inventaire:
                    // The dialog gets the header's label and file name.
                    // PickInvent_ApresParentReactive reads Filename and No_Inventaire back from
                    // it.
                    ListeInventaires PickInvent = new ListeInventaires(true, Fichier.Libelle, Fichier.Filename);
                    // Cpt travels as a boxed int and is unboxed with (int) in the handler.
                    PickInvent.Tag = Cpt;
                    PickInvent.ApresParentReactive += new EventHandler(this.PickInvent_ApresParentReactive);
                    PickInvent.ShowOwned(this);
                    break;
                case WMTypeFile.ChgPrix:
                    // Only price changes tied to a sale plan ask for a plan; the others move
                    // straight on to the next file.
                    if (Fichier.PSoldes)
                    {
                        // PickPlanSolde_OnSelect reads SelectedNo and Filename back from this
                        // dialog.
                        ListeSolde PickPlanSolde = new ListeSolde(Fichier.Libelle, Fichier.Filename);
                        PickPlanSolde.Tag = Cpt;
                        PickPlanSolde.OnSelect += new ManagingParent.SelectEventHandler(this.PickPlanSolde_OnSelect);
                        PickPlanSolde.ShowOwned(this);
                    }
                    else
                    {
                        List<BListViewItem> LesFichiers = this.listeFichiers.GetMultiSelect();
                        // Cpt < Count - 1 means another selected row follows: with three rows, Cpt
                        // 0 and 1 continue, and Cpt 2 calls GetRecords.
                        if (Cpt < LesFichiers.Count - 1)
                        {
                            this.GetMoreInformations(LesFichiers[Cpt + 1], Cpt + 1);
                        }
                        else
                        {
                            this.GetRecords();
                        }
                    }
                    break;
                default:
                    // Re-reads the live selection each time, so changing the selection while a
                    // dialog is open changes which file comes next.
                    List<BListViewItem> LesFichiers1 = this.listeFichiers.GetMultiSelect();
                    if (Cpt < LesFichiers1.Count - 1)
                    {
                        this.GetMoreInformations(LesFichiers1[Cpt + 1], Cpt + 1);
                    }
                    else
                    {
                        this.GetRecords();
                    }
                    break;
            }
        }

        /// <summary>
        /// Runs when the inventory dialog hands control back to this form. It records the answer
        /// keyed by file name, then continues the chain at Cpt + 1.
        /// </summary>
        private void PickInvent_ApresParentReactive(object sender, EventArgs e)
        {
            int Cpt = (int)((ListeInventaires)sender).Tag;
            string NoInventaire = ((ListeInventaires)sender).No_Inventaire;
            // An empty number is recorded as "%nil%" rather than skipped, so every inventory file
            // processed through this dialog gets an entry.
            if (NoInventaire != "")
            {
                string Filename = ((ListeInventaires)sender).Filename;
                this._Answers.Add(Filename, NoInventaire);
            }
            else
            {
                this._Answers.Add(((ListeInventaires)sender).Filename, "%nil%");
            }
            List<BListViewItem> LesFichiers = this.listeFichiers.GetMultiSelect();
            if (Cpt < LesFichiers.Count - 1)
            {
                this.GetMoreInformations(LesFichiers[Cpt + 1], Cpt + 1);
            }
            else
            {
                this.GetRecords();
            }
        }

        /// <summary>
        /// Same bookkeeping for the sale plan dialog, triggered by its selection event instead of
        /// by reactivation.
        /// </summary>
        private void PickPlanSolde_OnSelect(object source, BrowseEventDataArgs e)
        {
            int Cpt = (int)((ListeSolde)source).Tag;
            // SelectedNo becomes text through ToString, so the "%nil%" branch is taken only when
            // that text is empty.
            string NoPlan = ((ListeSolde)source).SelectedNo.ToString();
            if (NoPlan != "")
            {
                string Filename = ((ListeSolde)source).Filename;
                this._Answers.Add(Filename, NoPlan);
            }
            else
            {
                this._Answers.Add(((ListeSolde)source).Filename, "%nil%");
            }
            List<BListViewItem> LesFichiers = this.listeFichiers.GetMultiSelect();
            if (Cpt < LesFichiers.Count - 1)
            {
                this.GetMoreInformations(LesFichiers[Cpt + 1], Cpt + 1);
            }
            else
            {
                this.GetRecords();
            }
        }

        /// <summary>
        /// Starts the download traitment. Without _ListFiles nothing happens and no message is
        /// shown.
        /// </summary>
        private void GetRecords()
        {
            if (this._ListFiles != null)
            {
                DesignProgress.Traitment GetRecords = new DesignProgress.Traitment(LoadPack.Translate("Téléchargement des fichiers"));
                GetRecords.TraitmentProc += new DesignProgress.Traitment.TraitmentEventHandler(GetRecords_TraitmentProc);
                GetRecords.TraitmentComplete += new DesignProgress.Traitment.TraitmentCompleteEventHandler(GetRecords_TraitmentComplete);
                // The selection is cloned and passed as ContextDatas[0], so the worker and the
                // completion handler both use this snapshot even if the list changes.
                GetRecords.BeginExecute(this, AutoObject.StaticClone(this.listeFichiers.GetMultiSelect()));
            }
        }

        /// <summary>
        /// Worker of the download. It connects once, retrieves and processes each file of the
        /// snapshot in order, disconnects, then runs the updates queued in _BonsToUpdate. A
        /// download error is logged and kept, and is rethrown only after the updates, so values
        /// queued before the failure are still applied.
        /// </summary>
        private void GetRecords_TraitmentProc(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
        {
            int Cpt = 0;
            Exception ErreurTelechargement = null;
            List<BListViewItem> LesEntetes = (List<BListViewItem>)((object[])Source.ContextDatas)[0];
            
            try
            {
                // Gives _ListFiles the running traitment before connecting.
                this._ListFiles.Tag = Source;
                this._ListFiles.Connect(Source);
                foreach (BListViewItem Entete in LesEntetes)
                {
                    // A row whose Tag is not a toEntete makes this cast throw, which ends the loop
                    // through the general catch below.
                    toEntete Fichier = (toEntete)Entete.Tag;
                    ArrayList Infos = new ArrayList();

                    // The four stock movement types call RetrieveFile with true, sales and price
                    // changes with false. Any other type keeps the empty ArrayList.
                    switch (Fichier.Type)
                    {
                        case WMTypeFile.Inventaire:
                        case WMTypeFile.Transfert:
                        case WMTypeFile.Reception:
                        case WMTypeFile.RetourFournisseur:
                            Infos = this._ListFiles.RetrieveFile(Fichier, true);
                            break;
                        case WMTypeFile.Vente:
                        case WMTypeFile.ChgPrix:
                            Infos = this._ListFiles.RetrieveFile(Fichier, false);
                            break;
                    }
                    // TraitementFichier receives the header and the retrieved data; types without
                    // a case reach it with an empty ArrayList.
                    this.TraitementFichier(Source, Fichier, Infos);
                    ++Cpt;
                }
            }
            catch (ExceptionTime)
            {
                // A timeout is replaced by a translated message with no inner exception, while
                // other errors keep the original as inner exception.
                ErreurTelechargement = new Exception(LoadPack.Translate("TimeOut sur le traitement des fichiers"));
                RensarenLogs.logs.AddError(ErreurTelechargement);
            }
            catch (Exception ex)
            {
                ErreurTelechargement = new Exception(LoadPack.Translate("Une erreur s'est produite lors du traitement des fichiers"), ex);
                RensarenLogs.logs.AddError(ErreurTelechargement);
            }
            finally
            {
                this._ListFiles.Disconnect();
            }

            // Updates run only after the device is disconnected. Sales have no case here, so
            // queued sales are never updated in this loop.
            try
            {
                // One try covers all types, so the first failing update stops every remaining one.
                if (this._BonsToUpdate.Count > 0)
                {
                    // The dictionary's enumeration order decides which movement type is updated
                    // first.
                    foreach (KeyValuePair<WMTypeFile, List<string>> pair in this._BonsToUpdate)
                    {
                        WMTypeFile Type = pair.Key;
                        switch (Type)
                        {
                            case WMTypeFile.Inventaire:
                                foreach (string value in pair.Value)
                                {
                                    MAJInventaire miseajour = new MAJInventaire();
                                    // Each queued value gets a fresh MAJ instance and the running
                                    // traitment as Source. The third argument is true for every
                                    // type.
                                    miseajour.Run(Source, value, true);
                                }
                                break;
                            case WMTypeFile.Transfert:
                                foreach (string value in pair.Value)
                                {
                                    MAJTransfert miseajour = new MAJTransfert();
                                    miseajour.Run(Source, value, true);
                                }
                                break;
                            case WMTypeFile.Reception:
                                foreach (string value in pair.Value)
                                {
                                    MAJReceptionX miseajour = new MAJReceptionX();
                                    miseajour.Run(Source, value, true);
                                }
                                break;
                            case WMTypeFile.RetourFournisseur:
                                foreach (string value in pair.Value)
                                {
                                    MAJAjustement miseajour = new MAJAjustement();
                                    miseajour.Run(Source, value, true);
                                }
                                break;
                            case WMTypeFile.ChgPrix:
                                foreach (string value in pair.Value)
                                {
                                    MAJChangPrix miseajour = new MAJChangPrix();
                                    miseajour.Run(Source, value, true);
                                }
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                RensarenLogs.logs.AddError(new Exception(LoadPack.Translate("Une erreur s'est produite lors de la mise à jour des bons"), ex));
            }
            finally
            {
                // Cleared even after a failed update, so queued values never carry over into the
                // next retrieval.
                this._BonsToUpdate.Clear();
            }
            if (ErreurTelechargement != null)
            {
                // Rethrowing here hands the error to GetRecords_TraitmentComplete, which then
                // skips the summary and the delete prompt.
                throw ErreurTelechargement;
            }
        }

        /// <summary>
        /// On error nothing is shown here and the form stays open; the success path reports
        /// completion and offers to delete the files on the device.
        /// </summary>
        private void GetRecords_TraitmentComplete(DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error == null)
            {
                // Reads the same cloned snapshot the worker used, so deletion targets exactly the
                // headers that were downloaded.
                List<BListViewItem> LesEntetes = (List<BListViewItem>)((object[])Source.ContextDatas)[0];
                MessageBox.Show(LoadPack.Translate("Traitement terminé!"), LoadPack.Translate("Informations"));
                // The delete question defaults to No. If the user declines, the form stays open.
                if (LesEntetes.Count > 0)
                {
                    if (MessageBox.Show(LoadPack.Translate("Voulez-vous supprimer les informations téléchargées du mobile ?"), LoadPack.Translate("Suppression des fichiers codes barres..."), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                    {
                        DesignProgress.Traitment Del = new DesignProgress.Traitment();
                        // The delete runs as its own traitment with its own connection, since the
                        // download connection was closed in the worker.
                        Del.TraitmentProc += delegate(DesignProgress.Traitment Source2, ProgressStats Stats)
                        {
                            // Connect is outside the try. A failed connection skips the message
                            // and Disconnect, reaches Del's completion as Error2, and leaves the
                            // form open.
                            this._ListFiles.Connect(Source2);
                            try
                            {
                                foreach (BListViewItem item in LesEntetes)
                                {
                                    toEntete Entete = (toEntete)item.Tag;
                                    this._ListFiles.DeleteFiles(Entete);
                                }
                                MessageBox.Show(LoadPack.Translate("Fichiers supprimés"));
                            }
                            catch (Exception ex)
                            {
                                // Delete errors are shown and swallowed, so Error2 stays null and
                                // the form closes anyway.
                                MessageBox.Show(String.Format("Err. suppression SPD & SPE sur le mobile : {0}", ex));
                            }
                            finally
                            {
                                this._ListFiles.Disconnect();
                            }
                        };
                        Del.TraitmentComplete += delegate(DesignProgress.Traitment Source2, Exception Error2, ref bool ExceptionHandled2)
                        {
                            // The form closes only when the delete worker ended without an
                            // escaping exception.
                            if (Error2 == null) Close();
                        };
                        Del.BeginExecute(this);
                    }
                }
                else
                {
                    // With no headers in the snapshot there is nothing to delete, and the form
                    // closes at once.
                    Close();
                }
            }
        }

        #endregion

        #region Ecriture des informations dans le Rensaren

        private bool WriteBarCodes(TemplateObjet.ProgressTraitment Source, Instructions Instrs)
        {
            // Throws RepException on any answer other than OK, so a return value is always true.
            RepMessage Repondeur = LienSGBDM.SGBDM.SendToReplicateur(Source, Instrs);
            if (Repondeur.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
            {
                throw new RepException(Repondeur);
            }
            return true;
        }

        /// <summary>
        /// Sends one instruction and returns the internal number the replicator assigned to the
        /// header row of TableEntete; any answer other than OK is thrown as RepException.
        /// </summary>
        private string WriteEntetes(TemplateObjet.ProgressTraitment Source, Instruction Instr, string TableEntete)
        {
            RepMessage Repondeur = LienSGBDM.SGBDM.SendToReplicateur(Source, Instr);

            if (Repondeur.AnswerCode == RepClient.RepMessaging.RepProtocol.OK)
            {
                // On success StrErr carries the serialized NoReturns, from which the internal
                // number of the header row in TableEntete is read.
                NoReturns Returns = SerializableXml<NoReturns>.LoadFromXML(Repondeur.StrErr);
                return Returns.ReturnNo_Interne(TableEntete);
            }
            else
            {
                // Get the error
                throw new RepException(Repondeur);
            }
        }


        #endregion

        #region Lecture des informations du Rensaren

        /// <summary>
        /// Fills _Codes_Magasin for the given codes, running the query through
        /// LoadMags_DatasTraitment during Execute.
        /// </summary>
        private void LoadMagasins(TemplateObjet.ProgressTraitment Source, string Codes_Mag)
        {
            // Only digits, commas, spaces and single quotes reach the IN clause: "'001', '002'"
            // passes unchanged, while "1;x" becomes "1". A null list leaves nothing between the
            // parentheses.
            StringBuilder CodesFiltres = new StringBuilder();
            if (Codes_Mag != null)
            {
                foreach (char c in Codes_Mag)
                {
                    if (char.IsDigit(c) || c == ',' || c == ' ' || c == '\'')
                    {
                        CodesFiltres.Append(c);
                    }
                }
            }

            StringBuilder SQLLoadMags = new StringBuilder();
            // Only digits, commas, spaces and quotes survive the filter, so Codes_Mag must already
            // be a comma list whose quoting matches the column type.
            SQLLoadMags.AppendFormat("SELECT code_magasin, no_magasin FROM magasin WHERE code_magasin IN ({0})",
                                    CodesFiltres.ToString());

            SQLDirectReader StockReaderSQL = new SQLDirectReader(SGBDM.ListeConnexions, SQLLoadMags.ToString());
            StockReaderSQL.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler(LoadMags_DatasTraitment);
            StockReaderSQL.Execute(Source);
        }

        void LoadMags_DatasTraitment(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
        {
            while (SqlDataResult.DataReader.Read())
            {
                Reader.CancelCheck();
                // Keyed by the numeric value, so "007" and "7" land on one entry; the indexer
                // keeps the last row instead of throwing on duplicates.
                int Code_Magasin = Convert.ToInt32(SqlDataResult.DataReader.GetString(0));
                this._Codes_Magasin[Code_Magasin] = SqlDataResult.DataReader.GetString(1);
            }
        }

        /// <summary>
        /// Only stores loaded by LoadMagasins are known; any other code throws.
        /// </summary>
        public string GetMagasin(int CodeMag)
        {
            // Lookups use the numeric key, so GetMagasin(7) finds a row loaded as "007".
            if (this._Codes_Magasin.ContainsKey(CodeMag) == true)
            {
                return this._Codes_Magasin[CodeMag];
            }
            else
            {
                throw new Exception(LoadPack.Translate("Le magasin n'existe pas"));
            }
        }

        #endregion

        #region Divers

        private void vButtonFermer_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs on every close path, including the Close calls after the licence check and after
        /// downloads. After a failed licence check the list is empty, so no question is asked.
        /// </summary>
        private void SolveRio_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // With an empty list the form closes without asking.
            if (this.listeFichiers.Items.Count < 1)
            {
                return;
            }
            if (this._ListFiles != null)
            {
                // e.Cancel is never set, so either answer lets the form close.
                if (MessageBox.Show(LoadPack.Translate("Voulez-vous supprimer les fichiers téléchargés sur le PC ?"), LoadPack.Translate("Suppression des fichiers codes barres..."), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // Deletes only in the working directory, by bare file name: the .SPE when
                    // present, then its .SPD.
                    foreach (toEntete file in this._ListFiles)
                    {
                        string Filename = Path.GetFileName(file.Filename);
                        // Here the .SPD is removed only when its .SPE is present. The
                        // constructor's sweep instead decides by the .SPE's age.
                        if (File.Exists(Filename))
                        {
                            {
                                File.Delete(Filename);
                                string FilenameC = Filename.Replace(".SPE", ".SPD");
                                File.Delete(FilenameC);
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Disposes the designer container only when disposing is true, then lets VForm release its
        /// own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        #region Fields

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Starts disabled in the designer; only listeFichiers_SelectedIndexChanged enables it.
        /// </summary>
        private MelnoBex.VButton buttonRecup;
        private MelnoBex.VButton buttonRefresh;
        private MelnoBex.VPictureBox pictureBox1;
        private System.Windows.Forms.Panel panel1;
        private MelnoBex.VLabel labelDesc;
        private MelnoBex.VLabel labelLegend;
        /// <summary>
        /// Placed at almost the same spot as vCheckBoxUpdateAuto. Its text is set and cleared in
        /// listeFichiers_SelectedIndexChanged.
        /// </summary>
        private MelnoBex.VLabel labelWarning;
        private Listes.ListeAvecBouton listeFichiers;
        private Listes.BColumnHeader bColumnHeader1;
        private Listes.BColumnHeader bColumnHeader2;
        private Listes.BColumnHeader bColumnHeader3;
        private Listes.BColumnHeader bColumnHeader4;
        /// <summary>
        /// bStyle1 draws text in Firebrick and bStyle2 in RoyalBlue, the same colour as panel1
        /// beside the downloaded-files legend.
        /// </summary>
        private Listes.BStyle bStyle1;
        private Listes.BStyle bStyle2;
        private VCheckBox vCheckBoxUpdateAuto; 

        #endregion Fields

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.bColumnHeader3 = new Listes.BColumnHeader();
            this.listeFichiers = new Listes.ListeAvecBouton();
            this.bColumnHeader1 = new Listes.BColumnHeader();
            this.bColumnHeader2 = new Listes.BColumnHeader();
            this.bColumnHeader4 = new Listes.BColumnHeader();
            this.bStyle1 = new Listes.BStyle();
            this.bStyle2 = new Listes.BStyle();
            this.buttonRecup = new MelnoBex.VButton();
            this.labelDesc = new MelnoBex.VLabel();
            this.buttonRefresh = new MelnoBex.VButton();
            this.labelLegend = new MelnoBex.VLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelWarning = new MelnoBex.VLabel();
            this.pictureBox1 = new MelnoBex.VPictureBox();
            this.vCheckBoxUpdateAuto = new MelnoBex.VCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // bColumnHeader3
            // 
            this.bColumnHeader3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader3.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader3.IconPackImg = null;
            this.bColumnHeader3.ImageIndex = 0;
            this.bColumnHeader3.ListView = this.listeFichiers;
            this.bColumnHeader3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader3.Text = "Libellé";
            this.bColumnHeader3.Width = 200;
            // 
            // listeFichiers
            // 
            this.listeFichiers.AllowDrop = true;
            this.listeFichiers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listeFichiers.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.listeFichiers.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.listeFichiers.BCreer = null;
            this.listeFichiers.BModifier = null;
            this.listeFichiers.BSelect = null;
            this.listeFichiers.BSupprimer = null;
            this.listeFichiers.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.listeFichiers.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.listeFichiers.ColorGrille = System.Drawing.Color.LightGray;
            this.listeFichiers.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.listeFichiers.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.listeFichiers.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.listeFichiers.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.listeFichiers.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColumnHeader1,
            this.bColumnHeader2,
            this.bColumnHeader3,
            this.bColumnHeader4});
            this.listeFichiers.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.listeFichiers.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.listeFichiers.Location = new System.Drawing.Point(8, 73);
            this.listeFichiers.MultiSelect = true;
            this.listeFichiers.Name = "listeFichiers";
            this.listeFichiers.SelectNiveauTree = 0;
            this.listeFichiers.Size = new System.Drawing.Size(659, 245);
            this.listeFichiers.StyleCase.AddRange(new Listes.BStyle[] {
            this.bStyle1,
            this.bStyle2});
            this.listeFichiers.TabIndex = 9;
            this.listeFichiers.TailleHeader = _BlocInstructions;
            this.listeFichiers.Tailleligne = 18;
            this.listeFichiers.TailleSupHeader = _BlocInstructions;
            this.listeFichiers.Text = "listeFichiers";
            this.vToolTip.SetToolTip(this.listeFichiers, "");
            this.listeFichiers.TreeColumn = null;
            this.listeFichiers.TypeFormSaisie = "";
            this.listeFichiers.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.listeFichiers_SelectedIndexChanged);
            this.listeFichiers.HeaderClickColumn += new Listes.BListView.PHeaderClickColumn(this.listeFichiers_HeaderClickColumn);
            // 
            // bColumnHeader1
            // 
            this.bColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader1.FormatChamp = Listes.ColumnCasing.Date;
            this.bColumnHeader1.IconPackImg = null;
            this.bColumnHeader1.ImageIndex = 1;
            this.bColumnHeader1.ListView = this.listeFichiers;
            this.bColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.Text = "Date";
            this.bColumnHeader1.Width = 90;
            // 
            // bColumnHeader2
            // 
            this.bColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader2.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader2.IconPackImg = null;
            this.bColumnHeader2.ListView = this.listeFichiers;
            this.bColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader2.Text = "Type";
            this.bColumnHeader2.Width = 110;
            // 
            // bColumnHeader4
            // 
            this.bColumnHeader4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader4.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader4.IconPackImg = null;
            this.bColumnHeader4.ListView = this.listeFichiers;
            this.bColumnHeader4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader4.Text = "Informations";
            this.bColumnHeader4.Width = 230;
            // 
            // bStyle1
            // 
            this.bStyle1.BackColor = System.Drawing.Color.White;
            this.bStyle1.CadreColor = System.Drawing.Color.Black;
            this.bStyle1.EcritureStyleDefaut = false;
            this.bStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle1.ForeColor = System.Drawing.Color.Firebrick;
            this.bStyle1.IconPackImg = null;
            this.bStyle1.IconSize = 32;
            this.bStyle1.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyle1.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle1.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bStyle2
            // 
            this.bStyle2.BackColor = System.Drawing.Color.White;
            this.bStyle2.CadreColor = System.Drawing.Color.Black;
            this.bStyle2.EcritureStyleDefaut = false;
            this.bStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle2.ForeColor = System.Drawing.Color.RoyalBlue;
            this.bStyle2.IconPackImg = null;
            this.bStyle2.IconSize = 32;
            this.bStyle2.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyle2.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle2.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // buttonRecup
            // 
            this.buttonRecup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRecup.Enabled = false;
            this.buttonRecup.IconSize = 32;
            this.buttonRecup.ImageFromIconPack = null;
            this.buttonRecup.Location = new System.Drawing.Point(592, 44);
            this.buttonRecup.MultiLineLabel = true;
            this.buttonRecup.Name = "buttonRecup";
            this.buttonRecup.Size = new System.Drawing.Size(75, 23);
            this.buttonRecup.TabIndex = 2;
            this.buttonRecup.Text = "Ré&cupérer";
            this.vToolTip.SetToolTip(this.buttonRecup, "");
            this.buttonRecup.Click += new System.EventHandler(this.buttonRecup_Click);
            // 
            // labelDesc
            // 
            this.labelDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDesc.BackColor = System.Drawing.Color.Transparent;
            this.labelDesc.ForeColor = System.Drawing.SystemColors.WindowText;
            this.labelDesc.Location = new System.Drawing.Point(64, 8);
            this.labelDesc.Name = "labelDesc";
            this.labelDesc.Size = new System.Drawing.Size(603, 33);
            this.labelDesc.TabIndex = 3;
            this.labelDesc.Text = "Cet utilitaire vous permet de rapatrier vos fichiers saisis sur le portable. Au b" +
                "esoin, posez votre portable sur son socle et cliquez sur \"Rafraichir\" pour choisi" +
                "r les fichiers à récupérer. ";
            this.vToolTip.SetToolTip(this.labelDesc, "");
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRefresh.IconSize = 32;
            this.buttonRefresh.ImageFromIconPack = null;
            this.buttonRefresh.Location = new System.Drawing.Point(512, 44);
            this.buttonRefresh.MultiLineLabel = true;
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(75, 23);
            this.buttonRefresh.TabIndex = 4;
            this.buttonRefresh.Text = "&Rafraîchir";
            this.vToolTip.SetToolTip(this.buttonRefresh, "");
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // labelLegend
            // 
            this.labelLegend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelLegend.BackColor = System.Drawing.Color.Transparent;
            this.labelLegend.ForeColor = System.Drawing.SystemColors.WindowText;
            this.labelLegend.Location = new System.Drawing.Point(28, 324);
            this.labelLegend.Name = "labelLegend";
            this.labelLegend.Size = new System.Drawing.Size(284, 16);
            this.labelLegend.TabIndex = 6;
            this.labelLegend.Text = "En bleu, les fichiers déjà téléchargés.";
            this.labelLegend.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.labelLegend, "");
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panel1.BackColor = System.Drawing.Color.RoyalBlue;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Location = new System.Drawing.Point(8, 324);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(16, 16);
            this.panel1.TabIndex = 7;
            this.vToolTip.SetToolTip(this.panel1, "");
            // 
            // labelWarning
            // 
            this.labelWarning.BackColor = System.Drawing.Color.Transparent;
            this.labelWarning.ForeColor = System.Drawing.SystemColors.WindowText;
            this.labelWarning.Location = new System.Drawing.Point(64, 48);
            this.labelWarning.Name = "labelWarning";
            this.labelWarning.Size = new System.Drawing.Size(316, 16);
            this.labelWarning.TabIndex = 8;
            this.vToolTip.SetToolTip(this.labelWarning, "");
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::SolveRio.Properties.Resources.memor_ico;
            this.pictureBox1.ImageFromIconPack = null;
            this.pictureBox1.Location = new System.Drawing.Point(0, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(64, 60);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            this.vToolTip.SetToolTip(this.pictureBox1, "");
            // 
            // vCheckBoxUpdateAuto
            // 
            this.vCheckBoxUpdateAuto.AutoSize = true;
            this.vCheckBoxUpdateAuto.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxUpdateAuto.Checked = true;
            this.vCheckBoxUpdateAuto.CheckState = System.Windows.Forms.CheckState.Checked;
            this.vCheckBoxUpdateAuto.ImageFromIconPack = null;
            this.vCheckBoxUpdateAuto.Location = new System.Drawing.Point(67, 48);
            this.vCheckBoxUpdateAuto.Name = "vCheckBoxUpdateAuto";
            this.vCheckBoxUpdateAuto.Size = new System.Drawing.Size(252, 17);
            this.vCheckBoxUpdateAuto.TabIndex = 10;
            this.vCheckBoxUpdateAuto.Text = "Mettre à jour automatiquement les bons générés";
            this.vToolTip.SetToolTip(this.vCheckBoxUpdateAuto, "");
            this.vCheckBoxUpdateAuto.UseVisualStyleBackColor = true;
            // 
            // SolveRio
            // 
            this.ClientSize = new System.Drawing.Size(676, 346);
            this.Controls.Add(this.vCheckBoxUpdateAuto);
            this.Controls.Add(this.listeFichiers);
            this.Controls.Add(this.labelWarning);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.labelLegend);
            this.Controls.Add(this.buttonRecup);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.buttonRefresh);
            this.Controls.Add(this.labelDesc);
            this.MinimumSize = new System.Drawing.Size(684, 380);
            this.Name = "SolveRio";
            this.Text = "Synchronisation ScanMobile";
            this.vToolTip.SetToolTip(this, "");
            this.Load += new System.EventHandler(this.ScanSync_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
