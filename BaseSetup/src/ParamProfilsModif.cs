/*
 * Edits one row of the profil table in a record form. ReceiptSQLData fills the controls from the
 * string array returned by the base load. PrepareData turns the controls back into the new_*
 * strings, and InstructionAdd, InstructionUpdate and InstructionDelete build replication
 * instructions from them, so PrepareData has to run before any instruction is built;
 * ContainHasBeenModified follows that order itself. Reference 16384 is handled apart throughout:
 * controls locked on load, rights forced on save, filter emptied on update, delete refused. The
 * title callbacks set createMode, which OnDataWrited reads to send a welcome message, and after a
 * save the options are reapplied if the edited profile is the current user's.
 */
#pragma warning disable 108

using System;
using TemplateRecord;
using MelnoBex;
using TemplateObjet;
using Parametrage;
using RepCommon;
using Constantes = RepCommon.Constantes;
using LienSGBDM;
using JaldaNex;

namespace BaseSetup
{
    /// <summary>
    /// Derives from RecordSQLObject and overrides its load, prepare, check, instruction and title
    /// hooks. TableSchema.Table and SqlSelect, set in InitializeComponent, tie it to the profil
    /// table.
    /// </summary>
    public class ParamProfilsModif : RecordSQLObject
    {
        /// <summary>
        /// Set to true by GetTitleOnCreate and to false by GetTitleOnUpdate. OnDataWrited reads it
        /// to decide whether to send the welcome message.
        /// </summary>
        private bool createMode = false;

        private VGroupBox vGroupMain;
        private SqlPhotosCollection.Diaporama vPictureBoxLogo;
        private LienSGBDM.UIs.SchemaTextBox vTextBoxName;
        private VLabel vLabelAdresse;
        private ObnoTor.FormFlottante.ConteneurTabForm vContainer2;
        private VTabPage vTabPage2;
        private VGroupBox vGroupBox1;
        private VCheckBox vCheckBoxDimanche;
        private VCheckBox vCheckBoxVendredi;
        private VCheckBox vCheckBoxSamedi;
        private VCheckBox vCheckBoxJeudi;
        private VCheckBox vCheckBoxMercredi;
        private VCheckBox vCheckBoxMardi;
        private VCheckBox vCheckBoxLundi;
        private VGroupBox vGroupBox2;
        private VCheckBox vCheckBoxDecembre;
        private VCheckBox vCheckBoxNovembre;
        private VCheckBox vCheckBoxOctobre;
        private VCheckBox vCheckBoxSeptembre;
        private VCheckBox vCheckBoxAout;
        private VCheckBox vCheckBoxJuillet;
        private VCheckBox vCheckBoxJuin;
        private VCheckBox vCheckBoxMai;
        private VCheckBox vCheckBoxAvril;
        private VCheckBox vCheckBoxMars;
        private VCheckBox vCheckBoxFevrier;
        private VCheckBox vCheckBoxJanvier;
        private VLabel vLabel2;
        private VLabel vLabel1;
        private VCheckBox vCheckBoxWork;
        private VCheckBox vCheckBoxPG;
        private VComboBox vComboBoxPlug;
        private AvComboBoxEnum vComboBoxTProg;
        private VLabel vLabel3;
        private VLabel vLabel4;
        private VSeparator vSeparator1;
        private VTextBox vTextBox1;
        private VLabel vLabel5;
        private System.ComponentModel.IContainer components;
        private VLabel vLabel6;
        private RenraLix.AvRechFile avRechFile1;
        private VDateTimePicker vDateTimePickerE;
        private VDateTimePicker vDateTimePickerS;
        private VSeparator vSeparator2;
        private ObnoTor.FormFlottante.ConteneurTabForm vContainer;
        private VTabPage tabPage1;
        private VTabPage tabPage2;
        private Parametrage.ParamsUsers ParamsUsers;
        private VTabPage vTabPage1;
        private MelnoBex.Templates.VExplainations vExplainations1;
        private ExtractionWindow.FiltersControl filtersControl1;
        private VTabPage vTabPage3;
        private Listes.BColumnHeader bColumnHeader1;
        private Listes.BStyle bStyle1;
        private Listes.BStyle bStyle2;
        private LienSGBDM.UIs.SchemaTextBox schemaTextBoxEMail;
        private LienSGBDM.UIs.SchemaTextBox schemaTextBoxPoste;
        private VLabel vLabel9;
        private VLabel vLabel8;
        private VLabel vLabel7;
        private RenraLix.AvPhone avPhoneTel;
        private ExtractionWindow.FrontEndFilterComponent extractComponent1;
        /// <summary>
        /// Program type as read by ReceiptSQLData from SqlData[2].
        /// </summary>
        private TokenKind _LastTokenKind;
        private VCheckBox vCB_AllowOutside;
        private Listes.BStyle bStyle3;
        private Listes.BStyle bStyle4;
        private LanveTo.UserRightsControl userRightsControl1;

        /// <summary>
        /// Encoded icon as read from SqlData[12], trimmed. InstructionUpdate compares it with
        /// new_sql_icon to decide whether the icon is sent again.
        /// </summary>
        private string sql_icon = "";

        /// <summary>
        /// The new_* strings are filled by PrepareData and read by InstructionAdd and
        /// InstructionUpdate. They stay empty until PrepareData has run once.
        /// </summary>
        private string new_type_prog = "";
        private string new_sql_flag = "";
        private string new_sql_work = "";
        private string new_sql_timestart = "";
        private string new_sql_timeend = "";
        private string new_sql_plug = "";
        private string new_sql_icon = "";
        private string new_sql_days = "";
        private string new_user_rights = "";
        private string new_sql_months = "";

        /// <summary>
        /// Text of the first plug-in combo entry: the translated word wrapped in &lt;&lt; and
        /// &gt;&gt;. Because it is a string and not a PluginEntry, PrepareData can tell it apart
        /// and stores an empty plug-in identifier for it.
        /// </summary>
        private static string NullValue = "<<" + LoadResources.LoadPack.Translate("Aucun") + ">>";

        private JaldaNex.Rights _GroupesRights = new Rights(false);

        /// <summary>
        /// Set by InstructionAdd to the lowercased name, without the Trim that is applied to the
        /// value actually sent.
        /// </summary>
        private string _ProfilName = "";


        /// <summary>
        /// InitializeComponent must come first because every later step uses designer-created
        /// controls. The default hours set at the end are today's date at 08:00:00 and 21:59:59;
        /// ReceiptSQLData overwrites them when an existing profile is loaded.
        /// </summary>
        public ParamProfilsModif()
        {
            InitializeComponent();

            // Only a session on profile 16384 turns off DoNotLoadForcedFilters.
            if (SGBDM.Replicateur.CurrentUser.No_Profil == "16384")
                // Pas d'exclusion de données confidentielles...
                extractComponent1.DoNotLoadForcedFilters = false;

            extractComponent1.AddBuiltinCategories();

            InitCombos();

            // The diaporama loads its pictures after ReceiptSQLData returns, so this handler
            // retakes the snapshot once they are there.
            vPictureBoxLogo.DiaporamaLoaded += new SqlPhotosCollection.StdDiaporamaEvent(vPictureBoxLogo_DiaporamaLoaded);

            // Par défaut, on ne donne pas une heure ridicule
            vDateTimePickerS.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 8, 0, 0);
            // The :59 seconds match what PrepareData forces on the end time, so an untouched new
            // profile yields the same values it would save.
            vDateTimePickerE.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 21, 59, 59);
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// Runs on every visibility change, both show and hide. It builds a FROM clause from every
        /// key of DataFilters, separated by commas. For example, keys A and B give "FROM A,B," and
        /// the Substring cuts the final comma, giving "FROM A,B". With no keys, the cut removes the
        /// trailing space instead, leaving "FROM".
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            string f = "FROM ";
            foreach (System.Collections.Generic.KeyValuePair<string, string> kvp in Filters.FilterComponent.DataFilters)
                f += kvp.Key + ",";

            this.extractComponent1.ActifDynamique = true;
            this.extractComponent1.FilterQuery(f.Substring(0, f.Length - 1));
        }


        /// <summary>
        /// Handler for DiaporamaLoaded, hooked in the constructor. It receives the diaporama as
        /// Source but only calls SnapData.
        /// </summary>
        void vPictureBoxLogo_DiaporamaLoaded(SqlPhotosCollection.Diaporama Source)
        {
            // Le diaporama dit avoir fini son chargement deferé... On prend en compte ça!!!
            SnapData();
        }

        /// <summary>
        /// Initialise les combobox du contrôle.
        /// </summary>
        private void InitCombos()
        {
            // Liste des programmes extérieurs à lancer
            vComboBoxPlug.Items.Add(NullValue);
            // The list is sorted in place with Sorter before it is copied into the combo.
            System.Collections.Generic.List<PlugIns.PluginEntry> list = PlugIns.PluginManager.DefaultManager.GetAllEntries();
            // Entries are sorted by their displayed text so the combo is alphabetical.
            list.Sort(new Comparison<PlugIns.PluginEntry>(this.Sorter));
            // Only entries whose IsDirectLaunchable returns true are offered.
            foreach (PlugIns.PluginEntry entry in list)
                if (entry.IsDirectLaunchable())
                    vComboBoxPlug.Items.Add(entry);

            // Index 0 is always NullValue, added before the plugins. A stored plugin is chosen
            // later in ReceiptSQLData.
            vComboBoxPlug.SelectedIndex = 0;
        }

        /// <summary>
        /// Orders entries by their ToString text with String.CompareTo, which is culture-sensitive.
        /// It returns negative, zero or positive, as List.Sort expects.
        /// </summary>
        private int Sorter(PlugIns.PluginEntry Entry1, PlugIns.PluginEntry Entry2)
        {
            return Entry1.ToString().CompareTo(Entry2.ToString());
        }

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is the container that InitializeComponent passes to extractComponent1's
            // constructor. Disposing it releases what was added to it; the base call then handles
            // the rest of the control.
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The name, e-mail and extension boxes are bound to columns through
        /// FileSchema and Champs. SqlSelect and the initial rights string come from the resource
        /// file. vComboBoxTProg lists the TokenKind values. Every day and month box starts checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParamProfilsModif));
            this.bColumnHeader1 = new Listes.BColumnHeader();
            this.bStyle1 = new Listes.BStyle();
            this.bStyle2 = new Listes.BStyle();
            this.bStyle3 = new Listes.BStyle();
            this.bStyle4 = new Listes.BStyle();
            this.vGroupMain = new MelnoBex.VGroupBox();
            this.vCB_AllowOutside = new MelnoBex.VCheckBox();
            this.vSeparator2 = new MelnoBex.VSeparator();
            this.vTextBox1 = new MelnoBex.VTextBox();
            this.vCheckBoxWork = new MelnoBex.VCheckBox();
            this.vLabel5 = new MelnoBex.VLabel();
            this.vSeparator1 = new MelnoBex.VSeparator();
            this.vCheckBoxPG = new MelnoBex.VCheckBox();
            this.vTextBoxName = new LienSGBDM.UIs.SchemaTextBox();
            this.vLabelAdresse = new MelnoBex.VLabel();
            this.vPictureBoxLogo = new SqlPhotosCollection.Diaporama();
            this.vGroupBox1 = new MelnoBex.VGroupBox();
            this.vCheckBoxDimanche = new MelnoBex.VCheckBox();
            this.vCheckBoxVendredi = new MelnoBex.VCheckBox();
            this.vCheckBoxSamedi = new MelnoBex.VCheckBox();
            this.vCheckBoxJeudi = new MelnoBex.VCheckBox();
            this.vCheckBoxMercredi = new MelnoBex.VCheckBox();
            this.vCheckBoxMardi = new MelnoBex.VCheckBox();
            this.vCheckBoxLundi = new MelnoBex.VCheckBox();
            this.vGroupBox2 = new MelnoBex.VGroupBox();
            this.vCheckBoxDecembre = new MelnoBex.VCheckBox();
            this.vCheckBoxNovembre = new MelnoBex.VCheckBox();
            this.vCheckBoxOctobre = new MelnoBex.VCheckBox();
            this.vCheckBoxSeptembre = new MelnoBex.VCheckBox();
            this.vCheckBoxAout = new MelnoBex.VCheckBox();
            this.vCheckBoxJuillet = new MelnoBex.VCheckBox();
            this.vCheckBoxJuin = new MelnoBex.VCheckBox();
            this.vCheckBoxMai = new MelnoBex.VCheckBox();
            this.vCheckBoxAvril = new MelnoBex.VCheckBox();
            this.vCheckBoxMars = new MelnoBex.VCheckBox();
            this.vCheckBoxFevrier = new MelnoBex.VCheckBox();
            this.vCheckBoxJanvier = new MelnoBex.VCheckBox();
            this.vContainer2 = new ObnoTor.FormFlottante.ConteneurTabForm();
            this.vTabPage2 = new MelnoBex.VTabPage();
            this.avPhoneTel = new RenraLix.AvPhone();
            this.schemaTextBoxEMail = new LienSGBDM.UIs.SchemaTextBox();
            this.schemaTextBoxPoste = new LienSGBDM.UIs.SchemaTextBox();
            this.vLabel9 = new MelnoBex.VLabel();
            this.vLabel8 = new MelnoBex.VLabel();
            this.vLabel7 = new MelnoBex.VLabel();
            this.vDateTimePickerS = new MelnoBex.VDateTimePicker();
            this.avRechFile1 = new RenraLix.AvRechFile();
            this.vLabel6 = new MelnoBex.VLabel();
            this.vDateTimePickerE = new MelnoBex.VDateTimePicker();
            this.vLabel3 = new MelnoBex.VLabel();
            this.vComboBoxPlug = new MelnoBex.VComboBox();
            this.vLabel2 = new MelnoBex.VLabel();
            this.vLabel4 = new MelnoBex.VLabel();
            this.vLabel1 = new MelnoBex.VLabel();
            this.vComboBoxTProg = new MelnoBex.AvComboBoxEnum();
            this.vContainer = new ObnoTor.FormFlottante.ConteneurTabForm();
            this.tabPage1 = new MelnoBex.VTabPage();
            this.tabPage2 = new MelnoBex.VTabPage();
            this.ParamsUsers = new Parametrage.ParamsUsers();
            this.vTabPage1 = new MelnoBex.VTabPage();
            this.vExplainations1 = new MelnoBex.Templates.VExplainations();
            this.filtersControl1 = new ExtractionWindow.FiltersControl();
            this.extractComponent1 = new ExtractionWindow.FrontEndFilterComponent(this.components);
            this.vTabPage3 = new MelnoBex.VTabPage();
            this.userRightsControl1 = new LanveTo.UserRightsControl();
            this.vGroupMain.SuspendLayout();
            this.vGroupBox1.SuspendLayout();
            this.vGroupBox2.SuspendLayout();
            this.vContainer2.SuspendLayout();
            this.vTabPage2.SuspendLayout();
            this.vContainer.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.vTabPage1.SuspendLayout();
            this.vTabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // TableSchema
            // 
            this.TableSchema.Table = "profil";
            // 
            // bColumnHeader1
            // 
            this.bColumnHeader1.CheckBox = true;
            this.bColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader1.IconPackImg = null;
            this.bColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.Width = 400;
            // 
            // bStyle1
            // 
            this.bStyle1.BackColor = System.Drawing.Color.White;
            this.bStyle1.CadreColor = System.Drawing.Color.Black;
            this.bStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyle1.IconPackImg = null;
            this.bStyle1.IconSize = 16;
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
            this.bStyle2.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.bStyle2.IconPackImg = null;
            this.bStyle2.IconSize = 16;
            this.bStyle2.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyle2.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle2.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bStyle3
            // 
            this.bStyle3.BackColor = System.Drawing.Color.White;
            this.bStyle3.CadreColor = System.Drawing.Color.Black;
            this.bStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyle3.IconPackImg = "Coche16";
            this.bStyle3.IconSize = 16;
            this.bStyle3.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bStyle3.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyle3.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle3.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bStyle4
            // 
            this.bStyle4.BackColor = System.Drawing.Color.White;
            this.bStyle4.CadreColor = System.Drawing.Color.Black;
            this.bStyle4.EcritureStyleDefaut = false;
            this.bStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle4.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.bStyle4.IconPackImg = "Coche16";
            this.bStyle4.IconSize = 16;
            this.bStyle4.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bStyle4.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyle4.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle4.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // vGroupMain
            // 
            this.vGroupMain.BackColor = System.Drawing.Color.Transparent;
            this.vGroupMain.Controls.Add(this.vCB_AllowOutside);
            this.vGroupMain.Controls.Add(this.vSeparator2);
            this.vGroupMain.Controls.Add(this.vTextBox1);
            this.vGroupMain.Controls.Add(this.vCheckBoxWork);
            this.vGroupMain.Controls.Add(this.vLabel5);
            this.vGroupMain.Controls.Add(this.vSeparator1);
            this.vGroupMain.Controls.Add(this.vCheckBoxPG);
            this.vGroupMain.Controls.Add(this.vTextBoxName);
            this.vGroupMain.Controls.Add(this.vLabelAdresse);
            this.vGroupMain.Controls.Add(this.vPictureBoxLogo);
            this.vGroupMain.Location = new System.Drawing.Point(6, 6);
            this.vGroupMain.Name = "vGroupMain";
            this.vGroupMain.Size = new System.Drawing.Size(265, 416);
            this.vGroupMain.TabIndex = 0;
            this.vGroupMain.TabStop = false;
            this.vGroupMain.Text = "Identification du profil";
            // 
            // vCB_AllowOutside
            // 
            this.vCB_AllowOutside.AutoSize = true;
            this.vCB_AllowOutside.BackColor = System.Drawing.Color.Transparent;
            this.vCB_AllowOutside.ImageFromIconPack = null;
            this.vCB_AllowOutside.Location = new System.Drawing.Point(9, 354);
            this.vCB_AllowOutside.Name = "vCB_AllowOutside";
            this.vCB_AllowOutside.Size = new System.Drawing.Size(238, 17);
            this.vCB_AllowOutside.TabIndex = 9;
            this.vCB_AllowOutside.Text = "Permettre l\'accès depuis l\'extérieur du &réseau";
            this.vCB_AllowOutside.UseVisualStyleBackColor = true;
            // 
            // vSeparator2
            // 
            this.vSeparator2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vSeparator2.BackColor = System.Drawing.SystemColors.Control;
            this.vSeparator2.ColorEnd = System.Drawing.SystemColors.Control;
            this.vSeparator2.ColorStart = System.Drawing.SystemColors.Control;
            this.vSeparator2.Location = new System.Drawing.Point(9, 372);
            this.vSeparator2.Name = "vSeparator2";
            this.vSeparator2.Size = new System.Drawing.Size(248, 10);
            this.vSeparator2.TabIndex = 7;
            this.vSeparator2.TabStop = false;
            // 
            // vTextBox1
            // 
            this.vTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBox1.ForceColor = false;
            this.vTextBox1.Location = new System.Drawing.Point(97, 320);
            this.vTextBox1.Name = "vTextBox1";
            this.vTextBox1.Size = new System.Drawing.Size(160, 20);
            this.vTextBox1.TabIndex = 6;
            this.vTextBox1.UseSystemPasswordChar = true;
            // 
            // vCheckBoxWork
            // 
            this.vCheckBoxWork.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vCheckBoxWork.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxWork.Checked = true;
            this.vCheckBoxWork.CheckState = System.Windows.Forms.CheckState.Checked;
            this.vCheckBoxWork.ImageFromIconPack = null;
            this.vCheckBoxWork.Location = new System.Drawing.Point(9, 388);
            this.vCheckBoxWork.Name = "vCheckBoxWork";
            this.vCheckBoxWork.Size = new System.Drawing.Size(252, 24);
            this.vCheckBoxWork.TabIndex = 8;
            this.vCheckBoxWork.Text = "Ce profil est a&ctivé";
            this.vToolTip.SetToolTip(this.vCheckBoxWork, "Cocher cette case pour spécifier au programme que ce profil est utilisable");
            this.vCheckBoxWork.UseVisualStyleBackColor = true;
            // 
            // vLabel5
            // 
            this.vLabel5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabel5.AutoSize = true;
            this.vLabel5.BackColor = System.Drawing.Color.Transparent;
            this.vLabel5.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel5.Location = new System.Drawing.Point(6, 323);
            this.vLabel5.Name = "vLabel5";
            this.vLabel5.Size = new System.Drawing.Size(77, 13);
            this.vLabel5.TabIndex = 5;
            this.vLabel5.Text = "Mot de &passe :";
            // 
            // vSeparator1
            // 
            this.vSeparator1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vSeparator1.BackColor = System.Drawing.SystemColors.Control;
            this.vSeparator1.ColorEnd = System.Drawing.SystemColors.Control;
            this.vSeparator1.ColorStart = System.Drawing.SystemColors.Control;
            this.vSeparator1.Location = new System.Drawing.Point(9, 257);
            this.vSeparator1.Name = "vSeparator1";
            this.vSeparator1.Size = new System.Drawing.Size(248, 10);
            this.vSeparator1.TabIndex = 2;
            this.vSeparator1.TabStop = false;
            // 
            // vCheckBoxPG
            // 
            this.vCheckBoxPG.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vCheckBoxPG.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxPG.ImageFromIconPack = null;
            this.vCheckBoxPG.Location = new System.Drawing.Point(9, 239);
            this.vCheckBoxPG.Name = "vCheckBoxPG";
            this.vCheckBoxPG.Size = new System.Drawing.Size(248, 19);
            this.vCheckBoxPG.TabIndex = 1;
            this.vCheckBoxPG.Text = "Pro&fil de groupe";
            this.vToolTip.SetToolTip(this.vCheckBoxPG, "Plusieurs connexions simultanées de ce profil sont admises lorsque cette case est " +
                    "cochée");
            this.vCheckBoxPG.UseVisualStyleBackColor = true;
            // 
            // vTextBoxName
            // 
            this.vTextBoxName.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Normal;
            this.vTextBoxName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBoxName.Champs = "utilisateur";
            this.vTextBoxName.FileSchema = this.TableSchema;
            this.vTextBoxName.ForceColor = false;
            this.vTextBoxName.Location = new System.Drawing.Point(9, 289);
            this.vTextBoxName.Name = "vTextBoxName";
            this.vTextBoxName.Size = new System.Drawing.Size(248, 20);
            this.vTextBoxName.TabIndex = 4;
            // 
            // vLabelAdresse
            // 
            this.vLabelAdresse.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabelAdresse.BackColor = System.Drawing.Color.Transparent;
            this.vLabelAdresse.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelAdresse.Location = new System.Drawing.Point(6, 270);
            this.vLabelAdresse.Name = "vLabelAdresse";
            this.vLabelAdresse.Size = new System.Drawing.Size(218, 16);
            this.vLabelAdresse.TabIndex = 3;
            this.vLabelAdresse.Text = "&Nom de l\'utilisateur";
            this.vLabelAdresse.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // vPictureBoxLogo
            // 
            this.vPictureBoxLogo.AllowDrop = true;
            this.vPictureBoxLogo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vPictureBoxLogo.BackColor = System.Drawing.SystemColors.Control;
            this.vPictureBoxLogo.Location = new System.Drawing.Point(9, 19);
            this.vPictureBoxLogo.Modifiable = SqlPhotosCollection.DiaporamaModifiableState.Always;
            this.vPictureBoxLogo.Name = "vPictureBoxLogo";
            this.vPictureBoxLogo.OnePictureOnly = false;
            this.vPictureBoxLogo.PhotosSizeMax = 0;
            this.vPictureBoxLogo.Size = new System.Drawing.Size(248, 214);
            this.vPictureBoxLogo.SlideTime = 0;
            this.vPictureBoxLogo.TabIndex = 0;
            this.vPictureBoxLogo.TabStop = false;
            this.vPictureBoxLogo.TitleDiaporamaByDefault = "Diaporama";
            // 
            // vGroupBox1
            // 
            this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox1.Controls.Add(this.vCheckBoxDimanche);
            this.vGroupBox1.Controls.Add(this.vCheckBoxVendredi);
            this.vGroupBox1.Controls.Add(this.vCheckBoxSamedi);
            this.vGroupBox1.Controls.Add(this.vCheckBoxJeudi);
            this.vGroupBox1.Controls.Add(this.vCheckBoxMercredi);
            this.vGroupBox1.Controls.Add(this.vCheckBoxMardi);
            this.vGroupBox1.Controls.Add(this.vCheckBoxLundi);
            this.vGroupBox1.Location = new System.Drawing.Point(7, 209);
            this.vGroupBox1.Name = "vGroupBox1";
            this.vGroupBox1.Size = new System.Drawing.Size(338, 74);
            this.vGroupBox1.TabIndex = 16;
            this.vGroupBox1.TabStop = false;
            this.vGroupBox1.Text = "Jours de la semaine";
            // 
            // vCheckBoxDimanche
            // 
            this.vCheckBoxDimanche.AutoSize = true;
            this.vCheckBoxDimanche.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxDimanche.Checked = true;
            this.vCheckBoxDimanche.CheckState = System.Windows.Forms.CheckState.Checked;
            this.vCheckBoxDimanche.ImageFromIconPack = null;
            this.vCheckBoxDimanche.Location = new System.Drawing.Point(164, 42);
            this.vCheckBoxDimanche.Name = "vCheckBoxDimanche";
            this.vCheckBoxDimanche.Size = new System.Drawing.Size(74, 17);
            this.vCheckBoxDimanche.TabIndex = 6;
            this.vCheckBoxDimanche.Text = "&Dimanche";
            this.vToolTip.SetToolTip(this.vCheckBoxDimanche, "Ce profil est utilisable le dimanche");
            this.vCheckBoxDimanche.UseVisualStyleBackColor = true;
            // 
            // vCheckBoxVendredi
            // 
            this.vCheckBoxVendredi.AutoSize = true;
            this.vCheckBoxVendredi.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxVendredi.Checked = true;
            this.vCheckBoxVendredi.CheckState = System.Windows.Forms.CheckState.Checked;
            this.vCheckBoxVendredi.ImageFromIconPack = null;
            this.vCheckBoxVendredi.Location = new System.Drawing.Point(11, 42);
            this.vCheckBoxVendredi.Name = "vCheckBoxVendredi";
            this.vCheckBoxVendredi.Size = new System.Drawing.Size(68, 17);
            this.vCheckBoxVendredi.TabIndex = 4;
            this.vCheckBoxVendredi.Text = "&Vendredi";
            this.vToolTip.SetToolTip(this.vCheckBoxVendredi, "Ce profil est utilisable le vendredi");
            this.vCheckBoxVendredi.UseVisualStyleBackColor = true;
            // 
            // vCheckBoxSamedi
            // 
            this.vCheckBoxSamedi.AutoSize = true;
            this.vCheckBoxSamedi.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxSamedi.Checked = true;
            this.vCheckBoxSamedi.CheckState = System.Windows.Forms.CheckState.Checked;
            this.vCheckBoxSamedi.ImageFromIconPack = null;
            this.vCheckBoxSamedi.Location = new System.Drawing.Point(94, 42);
            this.vCheckBoxSamedi.Name = "vCheckBoxSamedi";
            this.vCheckBoxSamedi.Size = new System.Drawing.Size(61, 17);
            this.vCheckBoxSamedi.TabIndex = 5;
            this.vCheckBoxSamedi.Text = "&Samedi";
            this.vToolTip.SetToolTip(this.vCheckBoxSamedi, "Ce profil est utilisable le samedi");
            this.vCheckBoxSamedi.UseVisualStyleBackColor = true;
            // 
            // vCheckBoxJeudi
            // 
            this.vCheckBoxJeudi.AutoSize = true;
            this.vCheckBoxJeudi.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxJeudi.Checked = true;
            this.vCheckBoxJeudi.CheckState = System.Windows.Forms.CheckState.Checked;
            this.vCheckBoxJeudi.ImageFromIconPack = null;
            this.vCheckBoxJeudi.Location = new System.Drawing.Point(245, 19);
            this.vCheckBoxJeudi.Name = "vCheckBoxJeudi";
            this.vCheckBoxJeudi.Size = new System.Drawing.Size(51, 17);
            this.vCheckBoxJeudi.TabIndex = 3;
            this.vCheckBoxJeudi.Text = "&Jeudi";
            this.vToolTip.SetToolTip(this.vCheckBoxJeudi, "Ce profil est utilisable le jeudi");
            this.vCheckBoxJeudi.UseVisualStyleBackColor = true;
            // 
            // vCheckBoxMercredi
            // 
            this.vCheckBoxMercredi.AutoSize = true;
            this.vCheckBoxMercredi.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxMercredi.Checked = true;
            this.vCheckBoxMercredi.CheckState = System.Windows.Forms.CheckState.Checked;
            this.vCheckBoxMercredi.ImageFromIconPack = null;
            this.vCheckBoxMercredi.Location = new System.Drawing.Point(164, 19);
            this.vCheckBoxMercredi.Name = "vCheckBoxMercredi";
            this.vCheckBoxMercredi.Size = new System.Drawing.Size(67, 17);
            this.vCheckBoxMercredi.TabIndex = 2;
            this.vCheckBoxMercredi.Text = "M&ercredi";
            this.vToolTip.SetToolTip(this.vCheckBoxMercredi, "Ce profil est utilisable le mercredi");
            this.vCheckBoxMercredi.UseVisualStyleBackColor = true;
            // 
            // vCheckBoxMardi
            // 
            this.vCheckBoxMardi.AutoSize = true;
            this.vCheckBoxMardi.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxMardi.Checked = true;
            this.vCheckBoxMardi.CheckState = System.Windows.Forms.CheckState.Checked;
            this.vCheckBoxMardi.ImageFromIconPack = null;
            this.vCheckBoxMardi.Location = new System.Drawing.Point(94, 19);
            this.vCheckBoxMardi.Name = "vCheckBoxMardi";
            this.vCheckBoxMardi.Size = new System.Drawing.Size(52, 17);
            this.vCheckBoxMardi.TabIndex = 1;
            this.vCheckBoxMardi.Text = "&Mardi";
            this.vToolTip.SetToolTip(this.vCheckBoxMardi, "Ce profil est utilisable le mardi");
            this.vCheckBoxMardi.UseVisualStyleBackColor = true;
            // 
            // vCheckBoxLundi
            // 
            this.vCheckBoxLundi.AutoSize = true;
            this.vCheckBoxLundi.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxLundi.Checked = true;
            this.vCheckBoxLundi.CheckState = System.Windows.Forms.CheckState.Checked;
            this.vCheckBoxLundi.ImageFromIconPack = null;
            this.vCheckBoxLundi.Location = new System.Drawing.Point(11, 19);
            this.vCheckBoxLundi.Name = "vCheckBoxLundi";
            this.vCheckBoxLundi.Size = new System.Drawing.Size(52, 17);
            this.vCheckBoxLundi.TabIndex = 0;
            this.vCheckBoxLundi.Text = "&Lundi";
            this.vToolTip.SetToolTip(this.vCheckBoxLundi, "Ce profil est utilisable le lundi");
            this.vCheckBoxLundi.UseVisualStyleBackColor = true;
            // 
            // vGroupBox2
            // 
            this.vGroupBox2.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox2.Controls.Add(this.vCheckBoxDecembre);
            this.vGroupBox2.Controls.Add(this.vCheckBoxNovembre);
            this.vGroupBox2.Controls.Add(this.vCheckBoxOctobre);
            this.vGroupBox2.Controls.Add(this.vCheckBoxSeptembre);
            this.vGroupBox2.Controls.Add(this.vCheckBoxAout);
            this.vGroupBox2.Controls.Add(this.vCheckBoxJuillet);
            this.vGroupBox2.Controls.Add(this.vCheckBoxJuin);
            this.vGroupBox2.Controls.Add(this.vCheckBoxMai);
            this.vGroupBox2.Controls.Add(this.vCheckBoxAvril);
            this.vGroupBox2.Controls.Add(this.vCheckBoxMars);
            this.vGroupBox2.Controls.Add(this.vCheckBoxFevrier);
            this.vGroupBox2.Controls.Add(this.vCheckBoxJanvier);
            this.vGroupBox2.Location = new System.Drawing.Point(7, 289);
            this.vGroupBox2.Name = "vGroupBox2";
            this.vGroupBox2.Size = new System.Drawing.Size(337, 91);
            this.vGroupBox2.TabIndex = 17;
            this.vGroupBox2.TabStop = false;
            this.vGroupBox2.Text = "Mois de l\'année";
            // 
            // vCheckBoxDecembre
            // 
            this.vCheckBoxDecembre.AutoSize = true;
            this.vCheckBoxDecembre.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxDecembre.Checked = true;
            this.vCheckBoxDecembre.CheckState = System.Windows.Forms.CheckState.Checked;
            this.vCheckBoxDecembre.ImageFromIconPack = null;
            this.vCheckBoxDecembre.Location = new System.Drawing.Point(245, 65);
            this.vCheckBoxDecembre.Name = "vCheckBoxDecembre";
            this.vCheckBoxDecembre.Size = new System.Drawing.Size(75, 17);
            this.vCheckBoxDecembre.TabIndex = 11;
            this.vCheckBoxDecembre.Text = "&Décembre";
            this.vToolTip.SetToolTip(this.vCheckBoxDecembre, "Ce profil est utilisable en décembre");
            this.vCheckBoxDecembre.UseVisualStyleBackColor = true;
            // 
            // vCheckBoxNovembre
            // 
            this.vCheckBoxNovembre.AutoSize = true;
            this.vCheckBoxNovembre.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxNovembre.Checked = true;
            this.vCheckBoxNovembre.CheckState = System.Windows.Forms.CheckState.Checked;
            this.vCheckBoxNovembre.ImageFromIconPack = null;
            this.vCheckBoxNovembre.Location = new System.Drawing.Point(164, 65);
            this.vCheckBoxNovembre.Name = "vCheckBoxNovembre";
            this.vCheckBoxNovembre.Size = new System.Drawing.Size(75, 17);
            this.vCheckBoxNovembre.TabIndex = 10;
            this.vCheckBoxNovembre.Text = "&Novembre";
            this.vToolTip.SetToolTip(this.vCheckBoxNovembre, "Ce profil est utilisable en novembre");
            this.vCheckBoxNovembre.UseVisualStyleBackColor = true;
            // 
            // vCheckBoxOctobre
            // 
            this.vCheckBoxOctobre.AutoSize = true;
            this.vCheckBoxOctobre.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxOctobre.Checked = true;
            this.vCheckBoxOctobre.CheckState = System.Windows.Forms.CheckState.Checked;
            this.vCheckBoxOctobre.ImageFromIconPack = null;
            this.vCheckBoxOctobre.Location = new System.Drawing.Point(94, 65);
            this.vCheckBoxOctobre.Name = "vCheckBoxOctobre";
            this.vCheckBoxOctobre.Size = new System.Drawing.Size(64, 17);
            this.vCheckBoxOctobre.TabIndex = 9;
            this.vCheckBoxOctobre.Text = "O&ctobre";
            this.vToolTip.SetToolTip(this.vCheckBoxOctobre, "Ce profil est utilisable en octobre");
            this.vCheckBoxOctobre.UseVisualStyleBackColor = true;
            // 
            // vCheckBoxSeptembre
            // 
            this.vCheckBoxSeptembre.AutoSize = true;
            this.vCheckBoxSeptembre.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxSeptembre.Checked = true;
            this.vCheckBoxSeptembre.CheckState = System.Windows.Forms.CheckState.Checked;
            this.vCheckBoxSeptembre.ImageFromIconPack = null;
            this.vCheckBoxSeptembre.Location = new System.Drawing.Point(11, 65);
            this.vCheckBoxSeptembre.Name = "vCheckBoxSeptembre";
            this.vCheckBoxSeptembre.Size = new System.Drawing.Size(77, 17);
            this.vCheckBoxSeptembre.TabIndex = 8;
            this.vCheckBoxSeptembre.Text = "&Septembre";
            this.vToolTip.SetToolTip(this.vCheckBoxSeptembre, "Ce profil est utilisable en septembre");
            this.vCheckBoxSeptembre.UseVisualStyleBackColor = true;
            // 
            // vCheckBoxAout
            // 
            this.vCheckBoxAout.AutoSize = true;
            this.vCheckBoxAout.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxAout.Checked = true;
            this.vCheckBoxAout.CheckState = System.Windows.Forms.CheckState.Checked;
            this.vCheckBoxAout.ImageFromIconPack = null;
            this.vCheckBoxAout.Location = new System.Drawing.Point(245, 42);
            this.vCheckBoxAout.Name = "vCheckBoxAout";
            this.vCheckBoxAout.Size = new System.Drawing.Size(48, 17);
            this.vCheckBoxAout.TabIndex = 7;
            this.vCheckBoxAout.Text = "A&oût";
            this.vToolTip.SetToolTip(this.vCheckBoxAout, "Ce profil est utilisable en août");
            this.vCheckBoxAout.UseVisualStyleBackColor = true;
            // 
            // vCheckBoxJuillet
            // 
            this.vCheckBoxJuillet.AutoSize = true;
            this.vCheckBoxJuillet.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxJuillet.Checked = true;
            this.vCheckBoxJuillet.CheckState = System.Windows.Forms.CheckState.Checked;
            this.vCheckBoxJuillet.ImageFromIconPack = null;
            this.vCheckBoxJuillet.Location = new System.Drawing.Point(164, 42);
            this.vCheckBoxJuillet.Name = "vCheckBoxJuillet";
            this.vCheckBoxJuillet.Size = new System.Drawing.Size(52, 17);
            this.vCheckBoxJuillet.TabIndex = 6;
            this.vCheckBoxJuillet.Text = "Jui&llet";
            this.vToolTip.SetToolTip(this.vCheckBoxJuillet, "Ce profil est utilisable en juillet");
            this.vCheckBoxJuillet.UseVisualStyleBackColor = true;
            // 
            // vCheckBoxJuin
            // 
            this.vCheckBoxJuin.AutoSize = true;
            this.vCheckBoxJuin.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxJuin.Checked = true;
            this.vCheckBoxJuin.CheckState = System.Windows.Forms.CheckState.Checked;
            this.vCheckBoxJuin.ImageFromIconPack = null;
            this.vCheckBoxJuin.Location = new System.Drawing.Point(94, 42);
            this.vCheckBoxJuin.Name = "vCheckBoxJuin";
            this.vCheckBoxJuin.Size = new System.Drawing.Size(45, 17);
            this.vCheckBoxJuin.TabIndex = 5;
            this.vCheckBoxJuin.Text = "J&uin";
            this.vToolTip.SetToolTip(this.vCheckBoxJuin, "Ce profil est utilisable en juin");
            this.vCheckBoxJuin.UseVisualStyleBackColor = true;
            // 
            // vCheckBoxMai
            // 
            this.vCheckBoxMai.AutoSize = true;
            this.vCheckBoxMai.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxMai.Checked = true;
            this.vCheckBoxMai.CheckState = System.Windows.Forms.CheckState.Checked;
            this.vCheckBoxMai.ImageFromIconPack = null;
            this.vCheckBoxMai.Location = new System.Drawing.Point(11, 42);
            this.vCheckBoxMai.Name = "vCheckBoxMai";
            this.vCheckBoxMai.Size = new System.Drawing.Size(43, 17);
            this.vCheckBoxMai.TabIndex = 4;
            this.vCheckBoxMai.Text = "Ma&i";
            this.vToolTip.SetToolTip(this.vCheckBoxMai, "Ce profil est utilisable en mai");
            this.vCheckBoxMai.UseVisualStyleBackColor = true;
            // 
            // vCheckBoxAvril
            // 
            this.vCheckBoxAvril.AutoSize = true;
            this.vCheckBoxAvril.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxAvril.Checked = true;
            this.vCheckBoxAvril.CheckState = System.Windows.Forms.CheckState.Checked;
            this.vCheckBoxAvril.ImageFromIconPack = null;
            this.vCheckBoxAvril.Location = new System.Drawing.Point(245, 19);
            this.vCheckBoxAvril.Name = "vCheckBoxAvril";
            this.vCheckBoxAvril.Size = new System.Drawing.Size(46, 17);
            this.vCheckBoxAvril.TabIndex = 3;
            this.vCheckBoxAvril.Text = "&Avril";
            this.vToolTip.SetToolTip(this.vCheckBoxAvril, "Ce profil est utilisable en avril");
            this.vCheckBoxAvril.UseVisualStyleBackColor = true;
            // 
            // vCheckBoxMars
            // 
            this.vCheckBoxMars.AutoSize = true;
            this.vCheckBoxMars.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxMars.Checked = true;
            this.vCheckBoxMars.CheckState = System.Windows.Forms.CheckState.Checked;
            this.vCheckBoxMars.ImageFromIconPack = null;
            this.vCheckBoxMars.Location = new System.Drawing.Point(164, 19);
            this.vCheckBoxMars.Name = "vCheckBoxMars";
            this.vCheckBoxMars.Size = new System.Drawing.Size(49, 17);
            this.vCheckBoxMars.TabIndex = 2;
            this.vCheckBoxMars.Text = "&Mars";
            this.vToolTip.SetToolTip(this.vCheckBoxMars, "Ce profil est utilisable en mars");
            this.vCheckBoxMars.UseVisualStyleBackColor = true;
            // 
            // vCheckBoxFevrier
            // 
            this.vCheckBoxFevrier.AutoSize = true;
            this.vCheckBoxFevrier.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxFevrier.Checked = true;
            this.vCheckBoxFevrier.CheckState = System.Windows.Forms.CheckState.Checked;
            this.vCheckBoxFevrier.ImageFromIconPack = null;
            this.vCheckBoxFevrier.Location = new System.Drawing.Point(94, 19);
            this.vCheckBoxFevrier.Name = "vCheckBoxFevrier";
            this.vCheckBoxFevrier.Size = new System.Drawing.Size(58, 17);
            this.vCheckBoxFevrier.TabIndex = 1;
            this.vCheckBoxFevrier.Text = "&Février";
            this.vToolTip.SetToolTip(this.vCheckBoxFevrier, "Ce profil est utilisable en février");
            this.vCheckBoxFevrier.UseVisualStyleBackColor = true;
            // 
            // vCheckBoxJanvier
            // 
            this.vCheckBoxJanvier.AutoSize = true;
            this.vCheckBoxJanvier.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxJanvier.Checked = true;
            this.vCheckBoxJanvier.CheckState = System.Windows.Forms.CheckState.Checked;
            this.vCheckBoxJanvier.ImageFromIconPack = null;
            this.vCheckBoxJanvier.Location = new System.Drawing.Point(11, 19);
            this.vCheckBoxJanvier.Name = "vCheckBoxJanvier";
            this.vCheckBoxJanvier.Size = new System.Drawing.Size(60, 17);
            this.vCheckBoxJanvier.TabIndex = 0;
            this.vCheckBoxJanvier.Text = "&Janvier";
            this.vToolTip.SetToolTip(this.vCheckBoxJanvier, "Ce profil est utilisable en janvier");
            this.vCheckBoxJanvier.UseVisualStyleBackColor = true;
            // 
            // vContainer2
            // 
            this.vContainer2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vContainer2.Controls.Add(this.vTabPage2);
            this.vContainer2.Location = new System.Drawing.Point(425, 6);
            this.vContainer2.Name = "vContainer2";
            this.vContainer2.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.vContainer2.SelectedIndex = 0;
            this.vContainer2.Size = new System.Drawing.Size(357, 416);
            this.vContainer2.TabIndex = 1;
            // 
            // vTabPage2
            // 
            this.vTabPage2.Controls.Add(this.avPhoneTel);
            this.vTabPage2.Controls.Add(this.schemaTextBoxEMail);
            this.vTabPage2.Controls.Add(this.schemaTextBoxPoste);
            this.vTabPage2.Controls.Add(this.vLabel9);
            this.vTabPage2.Controls.Add(this.vLabel8);
            this.vTabPage2.Controls.Add(this.vLabel7);
            this.vTabPage2.Controls.Add(this.vDateTimePickerS);
            this.vTabPage2.Controls.Add(this.avRechFile1);
            this.vTabPage2.Controls.Add(this.vLabel6);
            this.vTabPage2.Controls.Add(this.vDateTimePickerE);
            this.vTabPage2.Controls.Add(this.vLabel3);
            this.vTabPage2.Controls.Add(this.vComboBoxPlug);
            this.vTabPage2.Controls.Add(this.vLabel2);
            this.vTabPage2.Controls.Add(this.vLabel4);
            this.vTabPage2.Controls.Add(this.vLabel1);
            this.vTabPage2.Controls.Add(this.vGroupBox2);
            this.vTabPage2.Controls.Add(this.vGroupBox1);
            this.vTabPage2.Controls.Add(this.vComboBoxTProg);
            this.vTabPage2.Location = new System.Drawing.Point(4, 23);
            this.vTabPage2.Name = "vTabPage2";
            this.vTabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.vTabPage2.Size = new System.Drawing.Size(349, 389);
            this.vTabPage2.TabIndex = 0;
            this.vTabPage2.Text = "Options";
            this.vTabPage2.UseVisualStyleBackColor = true;
            // 
            // avPhoneTel
            // 
            this.avPhoneTel.ForceColor = false;
            this.avPhoneTel.Location = new System.Drawing.Point(84, 121);
            this.avPhoneTel.Name = "avPhoneTel";
            this.avPhoneTel.Number = "";
            this.avPhoneTel.Size = new System.Drawing.Size(135, 20);
            this.avPhoneTel.TabIndex = 7;
            // 
            // schemaTextBoxEMail
            // 
            this.schemaTextBoxEMail.Champs = "email";
            this.schemaTextBoxEMail.FileSchema = this.TableSchema;
            this.schemaTextBoxEMail.ForceColor = false;
            this.schemaTextBoxEMail.Location = new System.Drawing.Point(116, 147);
            this.schemaTextBoxEMail.Name = "schemaTextBoxEMail";
            this.schemaTextBoxEMail.Size = new System.Drawing.Size(227, 20);
            this.schemaTextBoxEMail.TabIndex = 11;
            // 
            // schemaTextBoxPoste
            // 
            this.schemaTextBoxPoste.Champs = "poste";
            this.schemaTextBoxPoste.FileSchema = this.TableSchema;
            this.schemaTextBoxPoste.ForceColor = false;
            this.schemaTextBoxPoste.Location = new System.Drawing.Point(277, 121);
            this.schemaTextBoxPoste.Name = "schemaTextBoxPoste";
            this.schemaTextBoxPoste.Size = new System.Drawing.Size(66, 20);
            this.schemaTextBoxPoste.TabIndex = 9;
            // 
            // vLabel9
            // 
            this.vLabel9.BackColor = System.Drawing.Color.Transparent;
            this.vLabel9.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel9.Location = new System.Drawing.Point(8, 150);
            this.vLabel9.Name = "vLabel9";
            this.vLabel9.Size = new System.Drawing.Size(87, 18);
            this.vLabel9.TabIndex = 10;
            this.vLabel9.Text = "A&dresse email :";
            // 
            // vLabel8
            // 
            this.vLabel8.BackColor = System.Drawing.Color.Transparent;
            this.vLabel8.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel8.Location = new System.Drawing.Point(227, 124);
            this.vLabel8.Name = "vLabel8";
            this.vLabel8.Size = new System.Drawing.Size(44, 18);
            this.vLabel8.TabIndex = 8;
            this.vLabel8.Text = "P&oste :";
            // 
            // vLabel7
            // 
            this.vLabel7.BackColor = System.Drawing.Color.Transparent;
            this.vLabel7.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel7.Location = new System.Drawing.Point(8, 125);
            this.vLabel7.Name = "vLabel7";
            this.vLabel7.Size = new System.Drawing.Size(70, 18);
            this.vLabel7.TabIndex = 6;
            this.vLabel7.Text = "&Téléphone :";
            // 
            // vDateTimePickerS
            // 
            this.vDateTimePickerS.CustomFormat = "HH:mm";
            this.vDateTimePickerS.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.vDateTimePickerS.Location = new System.Drawing.Point(127, 183);
            this.vDateTimePickerS.Name = "vDateTimePickerS";
            this.vDateTimePickerS.ShowUpDown = true;
            this.vDateTimePickerS.Size = new System.Drawing.Size(92, 20);
            this.vDateTimePickerS.TabIndex = 13;
            // 
            // avRechFile1
            // 
            this.avRechFile1.BackColor = System.Drawing.SystemColors.Control;
            this.avRechFile1.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFile1.IgnoreRef = "";
            this.avRechFile1.Location = new System.Drawing.Point(142, 39);
            this.avRechFile1.Name = "avRechFile1";
            this.avRechFile1.PreActiveRechereche = false;
            this.avRechFile1.Size = new System.Drawing.Size(201, 21);
            this.avRechFile1.TabIndex = 3;
            this.avRechFile1.TableToUse = RenraLix.AvRechFile.table.Magasin;
            this.avRechFile1.Titre = "";
            // 
            // vLabel6
            // 
            this.vLabel6.BackColor = System.Drawing.Color.Transparent;
            this.vLabel6.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel6.Location = new System.Drawing.Point(8, 42);
            this.vLabel6.Name = "vLabel6";
            this.vLabel6.Size = new System.Drawing.Size(128, 18);
            this.vLabel6.TabIndex = 2;
            this.vLabel6.Text = "&Magasin lié :";
            // 
            // vDateTimePickerE
            // 
            this.vDateTimePickerE.CustomFormat = "HH:mm";
            this.vDateTimePickerE.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.vDateTimePickerE.Location = new System.Drawing.Point(253, 183);
            this.vDateTimePickerE.Name = "vDateTimePickerE";
            this.vDateTimePickerE.ShowUpDown = true;
            this.vDateTimePickerE.Size = new System.Drawing.Size(92, 20);
            this.vDateTimePickerE.TabIndex = 15;
            // 
            // vLabel3
            // 
            this.vLabel3.BackColor = System.Drawing.Color.Transparent;
            this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel3.Location = new System.Drawing.Point(6, 68);
            this.vLabel3.Name = "vLabel3";
            this.vLabel3.Size = new System.Drawing.Size(344, 16);
            this.vLabel3.TabIndex = 4;
            this.vLabel3.Text = "Démarrer automatiquement l\'application suivante à la conne&xion :";
            // 
            // vComboBoxPlug
            // 
            this.vComboBoxPlug.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.vComboBoxPlug.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.vComboBoxPlug.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.vComboBoxPlug.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.vComboBoxPlug.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.vComboBoxPlug.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.vComboBoxPlug.FormattingEnabled = true;
            this.vComboBoxPlug.Location = new System.Drawing.Point(9, 87);
            this.vComboBoxPlug.Name = "vComboBoxPlug";
            this.vComboBoxPlug.Size = new System.Drawing.Size(334, 21);
            this.vComboBoxPlug.TabIndex = 5;
            // 
            // vLabel2
            // 
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(225, 185);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(22, 18);
            this.vLabel2.TabIndex = 14;
            this.vLabel2.Text = "à :";
            // 
            // vLabel4
            // 
            this.vLabel4.BackColor = System.Drawing.Color.Transparent;
            this.vLabel4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel4.Location = new System.Drawing.Point(8, 13);
            this.vLabel4.Name = "vLabel4";
            this.vLabel4.Size = new System.Drawing.Size(172, 20);
            this.vLabel4.TabIndex = 0;
            this.vLabel4.Text = "Pro&gramme utilisé par ce profil :";
            // 
            // vLabel1
            // 
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(8, 185);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(113, 18);
            this.vLabel1.TabIndex = 12;
            this.vLabel1.Text = "Profil &utilisable de :";
            this.vLabel1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // vComboBoxTProg
            // 
            this.vComboBoxTProg.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.vComboBoxTProg.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.vComboBoxTProg.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.vComboBoxTProg.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.vComboBoxTProg.DropDownWidth = 146;
            this.vComboBoxTProg.Enumeration = "JaldaNex.TokenKind, JaldaNex";
            this.vComboBoxTProg.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.vComboBoxTProg.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.vComboBoxTProg.FormattingEnabled = true;
            this.vComboBoxTProg.Location = new System.Drawing.Point(186, 10);
            this.vComboBoxTProg.Name = "vComboBoxTProg";
            this.vComboBoxTProg.Size = new System.Drawing.Size(158, 21);
            this.vComboBoxTProg.TabIndex = 1;
            this.vComboBoxTProg.SelectedIndexChanged += new System.EventHandler(this.vComboBoxTProg_SelectedIndexChanged);
            // 
            // vContainer
            // 
            this.vContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vContainer.Controls.Add(this.tabPage1);
            this.vContainer.Controls.Add(this.tabPage2);
            this.vContainer.Controls.Add(this.vTabPage1);
            this.vContainer.Controls.Add(this.vTabPage3);
            this.vContainer.Location = new System.Drawing.Point(0, 0);
            this.vContainer.Name = "vContainer";
            this.vContainer.SelectedIndex = 0;
            this.vContainer.Size = new System.Drawing.Size(796, 454);
            this.vContainer.TabIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.vGroupMain);
            this.tabPage1.Controls.Add(this.vContainer2);
            this.tabPage1.Location = new System.Drawing.Point(4, 23);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(788, 427);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Généralités";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.ParamsUsers);
            this.tabPage2.Location = new System.Drawing.Point(4, 23);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(788, 427);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Options sur ce profil";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // ParamsUsers
            // 
            this.ParamsUsers.BackColor = System.Drawing.SystemColors.Control;
            this.ParamsUsers.ButtonTemplateApply = null;
            this.ParamsUsers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ParamsUsers.Location = new System.Drawing.Point(3, 3);
            this.ParamsUsers.Name = "ParamsUsers";
            this.ParamsUsers.Size = new System.Drawing.Size(782, 421);
            this.ParamsUsers.TabIndex = 0;
            // 
            // vTabPage1
            // 
            this.vTabPage1.Controls.Add(this.vExplainations1);
            this.vTabPage1.Controls.Add(this.filtersControl1);
            this.vTabPage1.Location = new System.Drawing.Point(4, 23);
            this.vTabPage1.Name = "vTabPage1";
            this.vTabPage1.Size = new System.Drawing.Size(788, 427);
            this.vTabPage1.TabIndex = 2;
            this.vTabPage1.Text = "Filtre sur les données";
            // 
            // vExplainations1
            // 
            this.vExplainations1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vExplainations1.BackColor = System.Drawing.Color.Transparent;
            this.vExplainations1.ColorFix = true;
            this.vExplainations1.ForeColor = System.Drawing.SystemColors.Highlight;
            this.vExplainations1.Image = null;
            this.vExplainations1.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.vExplainations1.Location = new System.Drawing.Point(3, 9);
            this.vExplainations1.Name = "vExplainations1";
            this.vExplainations1.Size = new System.Drawing.Size(979, 40);
            this.vExplainations1.TabIndex = 1;
            this.vExplainations1.Text = "Vous pouvez restreindre ce profil à consulter, créer ou modifier uniquement certa" +
                "ines données. Il vous suffit pour cela de les sélectionner dans la liste ci-desso" +
                "us.";
            this.vExplainations1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // filtersControl1
            // 
            this.filtersControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.filtersControl1.BackColor = System.Drawing.SystemColors.Control;
            this.filtersControl1.ExtractComponent = this.extractComponent1;
            this.filtersControl1.Location = new System.Drawing.Point(3, 52);
            this.filtersControl1.MinimumSize = new System.Drawing.Size(507, 135);
            this.filtersControl1.Name = "filtersControl1";
            this.filtersControl1.QuarantaineDisabled = true;
            this.filtersControl1.Size = new System.Drawing.Size(782, 372);
            this.filtersControl1.TabIndex = 0;
            // 
            // extractComponent1
            // 
            this.extractComponent1.IncludeQuarantineDatas = Filters.Extractor.Filters.QuarantineState.No;
            this.extractComponent1.Name_OwnedFilter = "";
            this.extractComponent1.No_OwnedFilter = "";
            this.extractComponent1.XMLFilter = "";
            // 
            // vTabPage3
            // 
            this.vTabPage3.Controls.Add(this.userRightsControl1);
            this.vTabPage3.Location = new System.Drawing.Point(4, 23);
            this.vTabPage3.Name = "vTabPage3";
            this.vTabPage3.Size = new System.Drawing.Size(788, 427);
            this.vTabPage3.TabIndex = 3;
            this.vTabPage3.Text = "Droits";
            // 
            // userRightsControl1
            // 
            this.userRightsControl1.BackColor = System.Drawing.SystemColors.Control;
            this.userRightsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userRightsControl1.Location = new System.Drawing.Point(0, 0);
            this.userRightsControl1.Name = "userRightsControl1";
            this.userRightsControl1.RestrictToToken = JaldaNex.TokenKind.Consultation;
            this.userRightsControl1.Size = new System.Drawing.Size(788, 427);
            this.userRightsControl1.TabIndex = 0;
            this.userRightsControl1.UserRightsString = resources.GetString("userRightsControl1.UserRightsString");
            // 
            // ParamProfilsModif
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.vContainer);
            this.IdTable = "p.no_profil";
            this.MinimumSize = new System.Drawing.Size(800, 454);
            this.Name = "ParamProfilsModif";
            this.ParentResizable = true;
            this.Size = new System.Drawing.Size(800, 454);
            this.SqlSelect = resources.GetString("$this.SqlSelect");
            this.AfterEnregistrement += new System.EventHandler(this.ParamProfilsModif_AfterEnregistrement);
            this.vGroupMain.ResumeLayout(false);
            this.vGroupMain.PerformLayout();
            this.vGroupBox1.ResumeLayout(false);
            this.vGroupBox1.PerformLayout();
            this.vGroupBox2.ResumeLayout(false);
            this.vGroupBox2.PerformLayout();
            this.vContainer2.ResumeLayout(false);
            this.vTabPage2.ResumeLayout(false);
            this.vTabPage2.PerformLayout();
            this.vContainer.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.vTabPage1.ResumeLayout(false);
            this.vTabPage3.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Reads columns by fixed position in SqlData: 1 name, 2 program type, 3 diaporama number,
        /// 4 flags, 5 active, 6 and 7 hours, 8 days, 9 months, 11 plug-in, 12 icon, 13 store, 14
        /// XML filter, 15 to 17 phone, extension and e-mail, 18 outside access.
        /// </summary>
        protected override void ReceiptSQLData(string[] SqlData)
        {
            // Runs before anything below so that the base handling is done first; the 16384 checks
            // and the two loads at the end read _Reference.
            base.ReceiptSQLData(SqlData);

            // The profile name is appended to the designer caption of the identification group.
            this.vGroupMain.Text += " " + SqlData[1];
            this.vTextBoxName.Text = SqlData[1];
            // SqlData[2] must be a TokenKind member name or number, otherwise Enum.Parse throws.
            // The loaded kind is kept in _LastTokenKind.
            vComboBoxTProg.SelectedItem = Enum.Parse(typeof(TokenKind), SqlData[2]);
            // Read back from the combo, so it holds the same boxed TokenKind value that was just
            // parsed.
            _LastTokenKind = (TokenKind)vComboBoxTProg.SelectedItem;
            // Loading is deferred. SnapData runs again when DiaporamaLoaded fires, so the snapshot
            // includes the pictures.
            vPictureBoxLogo.LoadCollection(Convert.ToInt64(SqlData[3]));

            // Bit flags: the group-profile box reflects only the UnLicenceByPost bit. Any other
            // bit is ignored on load, and on save the flag is rebuilt from this box alone.
            if ((Convert.ToInt32(SqlData[4]) & (int)Constantes.MaskProfil.UnLicenceByPost) > 0)
                this.vCheckBoxPG.Checked = true;
            else
                this.vCheckBoxPG.Checked = false;

            // Any positive value marks the profile active, while 0 or a negative value leaves it
            // inactive. Convert.ToInt32 throws on text that is not numeric.
            if (Convert.ToInt32(SqlData[5]) > 0)
                this.vCheckBoxWork.Checked = true;
            else
                this.vCheckBoxWork.Checked = false;

            // StringSQL.FromSQLDateTime converts the stored start and end times; only the hour and
            // minute are shown, because of the HH:mm format.
            this.vDateTimePickerS.Value = StringSQL.FromSQLDateTime(SqlData[6]);
            this.vDateTimePickerE.Value = StringSQL.FromSQLDateTime(SqlData[7]);

            // All boxes are cleared before parsing because the designer leaves every day and month
            // checked. Only the values listed in the stored string end up checked. Unknown values
            // are skipped by the switch.
            vCheckBoxLundi.Checked = false; vCheckBoxMardi.Checked = false;
            vCheckBoxMercredi.Checked = false; vCheckBoxJeudi.Checked = false;
            vCheckBoxVendredi.Checked = false; vCheckBoxSamedi.Checked = false;
            vCheckBoxDimanche.Checked = false;
            // Example: ",1,5," splits into "", "1", "5" and "", so only Monday and Friday end up
            // checked.
            string sql_days = SqlData[8];
            foreach (string j in sql_days.Split(','))
                switch (j)
                {
                    case "1": vCheckBoxLundi.Checked = true; break;
                    case "2": vCheckBoxMardi.Checked = true; break;
                    case "3": vCheckBoxMercredi.Checked = true; break;
                    case "4": vCheckBoxJeudi.Checked = true; break;
                    case "5": vCheckBoxVendredi.Checked = true; break;
                    case "6": vCheckBoxSamedi.Checked = true; break;
                    // Sunday is "0", which matches the numbering PrepareData writes.
                    case "0": vCheckBoxDimanche.Checked = true; break;
                }
            vCheckBoxJanvier.Checked = false; vCheckBoxFevrier.Checked = false;
            vCheckBoxMars.Checked = false; vCheckBoxAvril.Checked = false;
            vCheckBoxMai.Checked = false; vCheckBoxJuin.Checked = false;
            vCheckBoxJuillet.Checked = false; vCheckBoxAout.Checked = false;
            vCheckBoxSeptembre.Checked = false; vCheckBoxOctobre.Checked = false;
            vCheckBoxNovembre.Checked = false; vCheckBoxDecembre.Checked = false;
            // Month numbers are matched as whole strings, so ",10," checks only October and never
            // January.
            string sql_months = SqlData[9];
            foreach (string j in sql_months.Split(','))
                switch (j)
                {
                    case "1": vCheckBoxJanvier.Checked = true; break;
                    case "2": vCheckBoxFevrier.Checked = true; break;
                    case "3": vCheckBoxMars.Checked = true; break;
                    case "4": vCheckBoxAvril.Checked = true; break;
                    case "5": vCheckBoxMai.Checked = true; break;
                    case "6": vCheckBoxJuin.Checked = true; break;
                    case "7": vCheckBoxJuillet.Checked = true; break;
                    case "8": vCheckBoxAout.Checked = true; break;
                    case "9": vCheckBoxSeptembre.Checked = true; break;
                    case "10": vCheckBoxOctobre.Checked = true; break;
                    case "11": vCheckBoxNovembre.Checked = true; break;
                    case "12": vCheckBoxDecembre.Checked = true; break;
                }


            // Resets to the "none" entry first, so an empty or unknown plugin identifier leaves
            // nothing selected.
            vComboBoxPlug.SelectedIndex = 0;
            if (SqlData[11].Trim() != "")
            {
                PlugIns.PluginEntry entry = PlugIns.PluginManager.DefaultManager.GetPluginEntry(SqlData[11]);
                if (entry != null)
                    vComboBoxPlug.SelectedItem = entry;
            }

            // Trimmed so that the comparison in InstructionUpdate matches the trimmed
            // new_sql_icon.
            sql_icon = SqlData[12].Trim();

            this.avRechFile1.Choix = SqlData[13];
            // The stored filter is handed to the extract component. InstructionUpdate later reads
            // it back from there, except for profile 16384.
            this.extractComponent1.XMLFilter = SqlData[14];

            // Phone, extension and e-mail are copied as stored, and InstructionAdd and
            // InstructionUpdate send them back unchanged.
            this.avPhoneTel.Number = SqlData[15];
            this.schemaTextBoxPoste.Text = SqlData[16];
            this.schemaTextBoxEMail.Text = SqlData[17];
            // SqlData[18] must be numeric. Any non-zero value checks the box.
            this.vCB_AllowOutside.Checked = Convert.ToBoolean(Convert.ToInt32(SqlData[18]));

            // For profile 16384, the active flag, hours, days, months and rights cannot be edited,
            // and the password box is cleared.
            if (Convert.ToString(this._Reference) == "16384")
            {
                vCheckBoxWork.Enabled = false;
                vLabel1.Enabled = false; vLabel2.Enabled = false;
                vDateTimePickerE.Enabled = false; vDateTimePickerS.Enabled = false;
                vGroupBox1.Enabled = false; vGroupBox2.Enabled = false;
                userRightsControl1.Enabled = false;

                vTextBox1.Enabled = false;
                vTextBox1.Text = "";
            }

            // This check runs after the 16384 block and overrides it for the password box. A user
            // holding all SQPGWRITERIGHTS can re-enable the password even on profile 16384.
            if (SGBDM.Replicateur.CurrentRights.ContainsAll(CSTRights.Admin_ChangeProfils))
            {
                vTextBox1.Enabled = true;
            }
            else
            {
                vTextBox1.Enabled = false;
                vTextBox1.Text = "";
            }



            // Options and rights are loaded per profile reference, after the base class has set
            // _Reference.
            this.ParamsUsers.Chargement("", Convert.ToString(this._Reference), TemplateObjet.ParamsControl.ParamLocation.CurrentProfil);

            // The rights shown here return through UserRightsString in PrepareData, except for
            // profile 16384, whose rights are replaced.
            userRightsControl1.LoadUserRights(Convert.ToString(_Reference));
        }

        /// <summary>
        /// Converts the screen into the new_* strings without validating anything; validation is in
        /// CheckData. ContainHasBeenModified calls it too, so it must have no effect besides
        /// setting these fields.
        /// </summary>
        protected override void PrepareData()
        {
            base.PrepareData();

            // Seconds are forced to :00 on the start time and :59 on the end time, so the whole
            // end minute is included. For example, a 08:00 to 21:59 window is stored as 08:00:00
            // to 21:59:59.
            new_sql_timestart = StringSQL.FormatSQLTime(new DateTime(vDateTimePickerS.Value.Year, vDateTimePickerS.Value.Month, vDateTimePickerS.Value.Day, vDateTimePickerS.Value.Hour, vDateTimePickerS.Value.Minute, 0));
            // Year, month and day are copied from the picker, but StringSQL.FormatSQLTime is given
            // the whole DateTime; only the hour and minute come from the user.
            new_sql_timeend = StringSQL.FormatSQLTime(new DateTime(vDateTimePickerE.Value.Year, vDateTimePickerE.Value.Month, vDateTimePickerE.Value.Day, vDateTimePickerE.Value.Hour, vDateTimePickerE.Value.Minute, 59));

            // Days are stored as a comma list with leading and trailing commas, Sunday as 0
            // through Saturday as 6. Monday plus Friday gives ",1,5,". With no day checked the
            // list is ",". ReceiptSQLData ignores the empty pieces when splitting.
            new_sql_days = ",";
            if (this.vCheckBoxDimanche.Checked)
                new_sql_days += "0,";
            if (this.vCheckBoxLundi.Checked)
                new_sql_days += "1,";
            if (this.vCheckBoxMardi.Checked)
                new_sql_days += "2,";
            if (this.vCheckBoxMercredi.Checked)
                new_sql_days += "3,";
            if (this.vCheckBoxJeudi.Checked)
                new_sql_days += "4,";
            if (this.vCheckBoxVendredi.Checked)
                new_sql_days += "5,";
            if (this.vCheckBoxSamedi.Checked)
                new_sql_days += "6,";
            // Months use the same comma format, numbered 1 to 12. January plus December gives
            // ",1,12,".
            new_sql_months = ",";
            if (this.vCheckBoxJanvier.Checked)
                new_sql_months += "1,";
            if (this.vCheckBoxFevrier.Checked)
                new_sql_months += "2,";
            if (this.vCheckBoxMars.Checked)
                new_sql_months += "3,";
            if (this.vCheckBoxAvril.Checked)
                new_sql_months += "4,";
            if (this.vCheckBoxMai.Checked)
                new_sql_months += "5,";
            if (this.vCheckBoxJuin.Checked)
                new_sql_months += "6,";
            if (this.vCheckBoxJuillet.Checked)
                new_sql_months += "7,";
            if (this.vCheckBoxAout.Checked)
                new_sql_months += "8,";
            if (this.vCheckBoxSeptembre.Checked)
                new_sql_months += "9,";
            if (this.vCheckBoxOctobre.Checked)
                new_sql_months += "10,";
            if (this.vCheckBoxNovembre.Checked)
                new_sql_months += "11,";
            if (this.vCheckBoxDecembre.Checked)
                new_sql_months += "12,";


            // Reset first, so that with no diaporama, no current image, or any exception inside
            // the try block the icon stays empty.
            new_sql_icon = "";
            try
            {
                // When NoDiaporama is 0 no picture is read and the icon stays empty.
                if (vPictureBoxLogo.NoDiaporama != 0)
                {
                    // Seule la premiere image est stockable
                    System.Drawing.Image img = null;
                    // Only the first picture of the diaporama is turned into the icon, reduced
                    // through RetailImg with 128.
                    vPictureBoxLogo.GoToPhoto(0);
                    img = vPictureBoxLogo.CurrentImage;

                    if (img != null)
                    {
                        System.Drawing.Image imgMinimized = RepGestionBase.Utilitaire.IMessage.MetierMsgAttachement.RetailImg(img, 128);

                        // Format de retour
                        System.Drawing.Imaging.ImageFormat format = System.Drawing.Imaging.ImageFormat.Jpeg;
                        // GIF, PNG and icon sources keep their own format. Every other format is
                        // encoded as JPEG.
                        if ((img.RawFormat.Guid == System.Drawing.Imaging.ImageFormat.Gif.Guid) ||
                            (img.RawFormat.Guid == System.Drawing.Imaging.ImageFormat.Png.Guid) ||
                            (img.RawFormat.Guid == System.Drawing.Imaging.ImageFormat.Icon.Guid))
                            format = img.RawFormat;

                        // Trimmed, matching the trimmed sql_icon, so that an unchanged picture
                        // compares equal in InstructionUpdate.
                        this.new_sql_icon = StringSQL.ImgToSQL(imgMinimized, format).Trim();
                    }
                }
            }
            catch { }

            // The flag is rebuilt from the group-profile box alone. Checked gives the
            // UnLicenceByPost value as text; unchecked gives "0".
            int iTmp = 0;
            if (this.vCheckBoxPG.Checked)
                iTmp |= (int)Constantes.MaskProfil.UnLicenceByPost;
            this.new_sql_flag = iTmp.ToString();

            // Active is stored as "1" or "0". ReceiptSQLData reads any positive value as active.
            iTmp = 0;
            if (this.vCheckBoxWork.Checked)
                iTmp = 1;

            this.new_sql_work = iTmp.ToString();

            // Profile 16384 is always saved with a Rights(true) set, whatever the rights control
            // shows. Its rights control is disabled on load, so its content is ignored here.
            if (Convert.ToString(this._Reference) == "16384")
                new_user_rights = new JaldaNex.Rights(true).SaveToString();
            else
                new_user_rights = userRightsControl1.UserRightsString;

            // The "none" entry is a string, not a PluginEntry, so it stores an empty identifier.
            if (vComboBoxPlug.SelectedItem is PlugIns.PluginEntry)
                new_sql_plug = (vComboBoxPlug.SelectedItem as PlugIns.PluginEntry).GetUniqueIdentifier();
            else
                new_sql_plug = "";

            // The program type is stored as the TokenKind integer value.
            new_type_prog = Convert.ToInt32(vComboBoxTProg.SelectedItem).ToString();
        }

        /// <summary>
        /// Reports Medium as the replication priority of this form's operations.
        /// </summary>
        protected override RepCommon.Constantes.RepPriorities GetOpPriority()
        {
            return Constantes.RepPriorities.Medium;
        }

        /// <summary>
        /// Every rule is checked before returning, so each failing control gets its own hot spot
        /// instead of stopping at the first failure.
        /// </summary>
        protected override bool CheckData()
        {
            bool result = true;

            // An empty name, or one containing a backslash, is refused.
            if ((this.vTextBoxName.Text.Trim() == "") || this.vTextBoxName.Text.IndexOf('\\') >= 0)
            {
                // The same code is shown on the name box and on the program type combo.
                new ObnoTor.VCtrlHotSpot(vTextBoxName, 150994945);
                result = false;
            }

            // The linked store, if one is given, must exist.
            if (!this.avRechFile1.CheckMustExist(true))
                result = false;

            // A program type is required. PrepareData converts the selected item to int and needs
            // a selection.
            if (this.vComboBoxTProg.SelectedIndex < 0)
            {
                // Without a selection, the conversion in PrepareData and the cast in
                // vComboBoxTProg_SelectedIndexChanged have no value to use.
                new ObnoTor.VCtrlHotSpot(vComboBoxTProg, 150994945);
                result = false;
            }

            return result;
        }



        /// <summary>
        /// Adds the ParamsUsers save to the first instruction group built by the base, so the
        /// options travel with the profile row. Because ContainHasBeenModified also calls this, an
        /// edited option counts as a change.
        /// </summary>
        protected override RepGestionBase.Replication.Instructions InstructionsAdd()
        {
            RepGestionBase.Replication.Instructions liste = base.InstructionsAdd();

            // Mise à jour des options non automatisées
            liste[0].Instructions.Add(this.ParamsUsers.InstSave());

            return liste;
        }

        /// <summary>
        /// Same addition as InstructionsAdd, for an existing profile.
        /// </summary>
        protected override RepGestionBase.Replication.Instructions InstructionsUpdate(string reference)
        {
            RepGestionBase.Replication.Instructions liste = base.InstructionsUpdate(reference);

            // Mise à jour des options non automatisées
            liste[0].Instructions.Add(this.ParamsUsers.InstSave());

            return liste;
        }

        /// <summary>
        /// Retourne l'instruction de creation de contenu dans la table.
        /// </summary>
        /// <returns>L'objet instruction</returns>
        protected override RepGestionBase.Replication.Instruction InstructionAdd()
        {
            // The name is stored lowercased and trimmed, both on creation and on update.
            this._ProfilName = this.vTextBoxName.Text.ToLower();

            // Arguments are positional. Here the outside-access flag comes before the diaporama
            // number, while InstructionUpdate passes them in the other order, followed by the
            // reference. The password is trimmed and sent as typed.
            RepGestionBase.Replication.Instruction inst = GestionBase.Add.Profil(this.vTextBoxName.Text.ToLower().Trim(),
                        this.avRechFile1.Choix, this.vTextBox1.Text.Trim(),
                        this.new_type_prog, JaldaNex.Rights.FromString(new_user_rights, false),
                        this.new_sql_plug, this.new_sql_flag, this.new_sql_icon,
                        this.new_sql_work, this.new_sql_timestart, this.new_sql_timeend,
                        this.new_sql_days, this.new_sql_months, this.extractComponent1.XMLFilter,
                        this.avPhoneTel.Number, this.schemaTextBoxPoste.Text,
                        this.schemaTextBoxEMail.Text, this.vCB_AllowOutside.Checked,
                        this.vPictureBoxLogo.NoDiaporama);

            return inst;
        }


        /// <summary>
        /// The welcome message is sent by the current user. Its body is the embedded resource
        /// BaseSetup.Profils.welcome.htm, read with the system default encoding and passed through
        /// PrepareBody with no replacement pairs.
        /// </summary>
        protected override void OnDataWrited(DesignProgress.Traitment WritingTraitment)
        {
            // createMode is set only by GetTitleOnCreate, so the welcome message goes only to
            // newly created profiles.
            if (createMode)
            {
                try
                {
                    // Envoi du message de bienvenue
                    piuSysteme.IMail.MetierMsg newMsg = new piuSysteme.IMail.MetierMsg(SGBDM.Replicateur.CurrentUser.Name, LoadResources.LoadPack.Translate("Bienvenue !"));
                    System.IO.StreamReader reader = new System.IO.StreamReader(
                        System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("BaseSetup.Profils.welcome.htm"),
                        System.Text.Encoding.Default);
                    newMsg.Append(piuSysteme.IMail.MetierMsg.PrepareBody(reader.ReadToEnd(),
                    SGBDM.Replicateur.CurrentUser.Name, new System.Collections.Generic.KeyValuePair<string, string>[0]));
                    // The welcome message is addressed to the new profile by its reference and is
                    // sent within the current write context.
                    newMsg.AddDestinataireNos(new string[] { _Reference.ToString() }); newMsg.Send(new LienSGBDM.ContexteFrontEnd(WritingTraitment));
                }
                catch (Exception ex)
                {
                    // Any failure while building or sending the message is logged under a
                    // translated text, and the save itself is not undone.
                    logger.RensarenLogs.logs.AddError(new Exception(LoadResources.LoadPack.Translate("Impossible d\'envoyer le message de bienvenue !"), ex));
                }
            }
        }

        /// <summary>
        /// Retourne l'instruction de modification de contenu dans la table.
        /// </summary>
        /// <param name="reference">La référence du profil modifié.</param>
        /// <returns>L'objet instruction</returns>
        protected override RepGestionBase.Replication.Instruction InstructionUpdate(string reference)
        {
            // The string "null" is sent when the icon is unchanged, so an unchanged picture is not
            // rewritten. Only a picture whose encoded value differs from the one read in
            // ReceiptSQLData replaces it.
            string finalIcon = "null";
            // Both values are trimmed encoded strings. For example, an empty stored icon with no
            // diaporama gives "" == "", so "null" is sent.
            if (new_sql_icon != sql_icon)
                finalIcon = new_sql_icon;

            // Le profil super administrateur ne doit pas avoir de filtre
            string finalXMLFilter = this.extractComponent1.XMLFilter;
            // Profile 16384 is always saved with an empty filter, whatever the filter component
            // holds.
            if (reference == "16384")
                finalXMLFilter = "";

            // Same fields as InstructionAdd, except that the icon and filter are the adjusted
            // values above. Here the diaporama number is passed before the outside-access flag,
            // and the reference comes last.
            RepGestionBase.Replication.Instruction inst = GestionBase.Update.Profil(this.vTextBoxName.Text.ToLower().Trim(),
                this.avRechFile1.Choix, this.vTextBox1.Text.Trim(),
                this.new_type_prog, JaldaNex.Rights.FromString(new_user_rights, false),
                this.new_sql_plug, this.new_sql_flag, finalIcon,
                this.new_sql_work, this.new_sql_timestart, this.new_sql_timeend,
                this.new_sql_days, this.new_sql_months, finalXMLFilter,
                this.avPhoneTel.Number, this.schemaTextBoxPoste.Text,
                this.schemaTextBoxEMail.Text, this.vPictureBoxLogo.NoDiaporama,
                this.vCB_AllowOutside.Checked, reference);

            return inst;
        }

        /// <summary>
        /// Retourne l'instruction de suppression du contenu dans la table.
        /// </summary>
        /// <returns>L'objet instruction</returns>
        protected override RepGestionBase.Replication.Instruction InstructionDelete(string reference, string Quarantaine)
        {
            // Profile 16384 can never be deleted from this screen. The delete raises an error
            // before any instruction is built.
            if (reference == "16384")
                throw new logger.UEG_Exception(33554599, new object[0]);
            // The quarantine argument is passed unchanged to GestionBase.Delete.Profil.
            return GestionBase.Delete.Profil(reference, Quarantaine);
        }


        protected override string GetTitleOnCreate()
        {
            // The title callback also records the mode, which OnDataWrited reads.
            createMode = true;
            // Calling this marks the form as creating, so a later OnDataWrited sends the welcome
            // message.
            return LoadResources.LoadPack.Translate("Création d\'un nouveau profil utilisateur");
        }

        protected override string GetTitleOnUpdate()
        {
            // Clears the creation mark, so no welcome message goes to an existing profile.
            createMode = false;
            return LoadResources.LoadPack.Translate("Modification d\'un profil utilisateur");
        }


        protected override string GetSQLTableName()
        {
            // Same table name that InitializeComponent sets on TableSchema.
            return "profil";
        }


        protected override void OnOpeningCreation()
        {
            // The base call runs first; then the option grid is loaded with an empty reference,
            // since a new profile has none yet.
            base.OnOpeningCreation();
            // A new profile starts from options loaded with an empty reference.
            this.ParamsUsers.Chargement("", "", TemplateObjet.ParamsControl.ParamLocation.CurrentProfil);
        }


        /// <summary>
        /// When no detector exists, or the rebuilt instructions match its snapshot, the base
        /// implementation decides.
        /// </summary>
        public override bool ContainHasBeenModified()
        {
            if (_SameDataDetector != null)
            {
                // PrepareData has to run first so the new_* fields reflect the current screen. The
                // instructions built next are then compared with the detector's snapshot, and any
                // difference counts as a change.
                PrepareData();

                RepGestionBase.Replication.Instructions instrs = null;
                // In creation mode the add path is compared, otherwise the update path for the
                // current reference, so each mode is compared with the instructions it would
                // actually save.
                if (IsInCreation)
                    instrs = InstructionsAdd();
                else
                    instrs = InstructionsUpdate(_Reference as string);

                if (!this._SameDataDetector.IsSame(instrs))
                    return true;
            }

            return base.ContainHasBeenModified();
        }

        /// <summary>
        /// Needs the form to have an Owner. BeginInvoke queues InvokeParam on the owner's UI
        /// thread, so it runs after this handler returns.
        /// </summary>
        private void ParamProfilsModif_AfterEnregistrement(object sender, EventArgs e)
        {
            // L'objet parent sera reactivé, on lance le thread dans Back End
            FindForm().Owner.BeginInvoke((System.Threading.ThreadStart)InvokeParam);
        }

        /// <summary>
        /// Runs later on the owner's thread, from the BeginInvoke in
        /// ParamProfilsModif_AfterEnregistrement.
        /// </summary>
        private void InvokeParam()
        {
            // Rafraichissement des options si le profil courant est celui applqué
            if (Convert.ToString(_Reference) == SGBDM.Replicateur.CurrentUser.No_Profil)
            {
                // Stored options are merged with the current ones, then copied, so later edits in
                // this control do not change the live settings.
                this.ParamsUsers.Options.Merge(Parametre.CurrentUser.Params);
                // The clone becomes the live settings. Plug-in options and the theme are then
                // reapplied from it, in that order.
                Parametre.CurrentUser.Params = (TemplateObjet.ParamsControl.ParamsValues)this.ParamsUsers.Options.Clone();

                // Ca s'applique...
                PlugIns.PluginManager.DefaultManager.ApplyOptions(Parametre.CurrentUser.Params);

                // On rafraichit les colonnes foundations
                Parametre.Params.AppliquerTheme();
            }
        }

        /// <summary>
        /// Also fires when ReceiptSQLData sets SelectedItem and the index changes, so the loaded
        /// program type restricts the rights control before LoadUserRights runs.
        /// </summary>
        private void vComboBoxTProg_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Rights offered in the rights control follow the chosen program type.
            userRightsControl1.RestrictToToken = (TokenKind)vComboBoxTProg.SelectedItem;
        }

    }
}
