/*
 * Provides the edit panel for one store row of the magasin table: it loads the row with its three
 * photo links, shows it across four tabs, and builds the replication instructions that add, update
 * or delete the store. The constructor fixes the column list, and ReceiptSQLData reads those
 * columns back by position into the controls. Before instructions are built, PrepareData copies
 * the depot and second currency choices into _code_depot and _monnaie2, and InstructionAdd and
 * InstructionUpdate pass those fields on. CheckData validates the lookups and the name.
 * ContainHasBeenModified compares the instructions the form would produce with a snapshot. After a
 * save, AfterEnregistrement queues InvokeParam, which applies the store options to the session
 * when the saved store is this workstation's store.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LienSGBDM.UIs;
using RepGestionBase;
using TemplateRecord;
using RepCommon;
using Parametrage;
using LoadResources;
using SqlPhotosCollection;
using DesignProgress;
using System.Threading;
using TemplateObjet;
using RepGestionSQL;
using Parametre;
using PlugIns;
using logger;
using MelnoBex;

namespace BaseSetup
{
    /// <summary>
    /// Record editor for one store, keyed by m.no_magasin (IdTable). Each field is bound either
    /// through Champs and TableSchema or by explicit assignment in ReceiptSQLData and the
    /// Instruction methods.
    /// </summary>
    public class ParamMagasinsModif : RecordSQLObject
    {
        /// <summary>
        /// Hidden group box of zero width. Its Text only collects the store name that
        /// ReceiptSQLData appends.
        /// </summary>
        private VGroupBox vGroupMain;
        private System.ComponentModel.IContainer components;
        VTabPage vTabPage1;
        VGroupBox vGroupBox1;
		Diaporama vPictureBoxLogo;
        SchemaTextBox vTextBoxVille;
        VLabel vLabelCodeMag;
        SchemaTextBox vTextBoxEnseigne;
        VLabel vLabelEnseigne;
        private RenraLix.AvRechFile avPays1;
        VLabel vLabelAdresse;
        private RenraLix.AvRechFile avSimpleMagCodeDepot;
        VLabel vLabelCP;
        SchemaNumericUpDown vNumericUpDownCodeMag;
        VLabel vLabelVille;
        private VCheckBox vCheckBoxCodeDepot;
        SchemaTextBox vTextBoxAdr1;
        private RenraLix.AvRechFile avRechercheSte;
        SchemaTextBox vTextBoxAdr2;
        VLabel vLabelSte;
        SchemaTextBox vTextBoxAdr3;
        SchemaTextBox vTextBoxCP;
        VLabel vLabelPays;
        VGroupBox vGroupBoxTels;
        SchemaTextBox vTextBoxWeb1;
        SchemaTextBox vTextBoxEmail1;
        VLabel vLabelTelAutre;
        VLabel vLabelTelPortable;
        VLabel vLabelWeb1;
        VLabel vLabelEmail1;
        VLabel vLabelFax;
        VLabel vLabelTelBureau;
        VGroupBox vGroupBoxImages;
        VGroupBox vGroupBoxMonnaie;
        VCheckBox vCheckBoxUseMoney2;
        private RenraLix.AvRechFile avRechercheMonnaie2;
        private RenraLix.AvRechFile avRechercheMonnaie;
        /// <summary>
        /// Tab container holding the four pages. PublishContextChanged is called on it after both
        /// creation and update openings.
        /// </summary>
        private ObnoTor.FormFlottante.ConteneurTabForm vContainer;
        VTabPage vTabPage2;
        /// <summary>
        /// Options editor on the "Options sur ce magasin" tab. It is loaded with the store number
        /// as key, and its InstSave instruction joins the store row in the first instruction group.
        /// </summary>
        private Parametrage.ParamsUsers ParamsUsers;
        VCheckBox vSamedi;
        VCheckBox vVendredi;
        VCheckBox vJeudi;
        VCheckBox vMercredi;
        VCheckBox vMardi;
        VCheckBox vLundi;
        VCheckBox vDimanche;
        VTabPage vTabPage3;
        private VSplitContainer vSplitContainer1;
        private VGroupBox vGroupBox2;
        private Diaporama vLogoTicket;
        private VGroupBox vGroupBox3;
        private Diaporama vLogoEtiquette;
        RenraLix.AvPhone avPhoneTelAutre;
        RenraLix.AvPhone avPhoneFax;
        RenraLix.AvPhone avPhoneTelBureau;
        RenraLix.AvPhone avPhoneTelPortable;
        private VTabPage vTabPage4;
        private VGroupBox vGroupBox5;
        private VGroupBox vGroupBox4;
        private VCheckBox vCheckBoxMagPro;
        private VCheckBox vCheckBoxMagGallerie;
        private VCheckBox vCheckBoxMagUsine;
        /// <summary>
        /// Filled from the RepCommon.MagasinTailles enumeration by name. Its SelectedItem is cast
        /// back to that enum when instructions are built.
        /// </summary>
        private AvComboBoxEnum avComboBoxEnumTaille;
        /// <summary>
        /// Filled from RepCommon.MagasinSituationsGeo. Like the size combo, its SelectedItem is
        /// cast to the enum in InstructionAdd and InstructionUpdate.
        /// </summary>
        private AvComboBoxEnum avComboBoxEnumSituationGeo;
        private VLabel vLabel2;
        private VLabel vLabel1;


        /// <summary>
        /// Builds the four tabs: general details, logos, store options and other information. It
        /// wires the two CheckedChanged handlers and AfterEnregistrement, and sets IdTable. The
        /// second currency search starts disabled here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.vGroupMain = new MelnoBex.VGroupBox();
            this.vTabPage1 = new MelnoBex.VTabPage();
            this.vGroupBox1 = new MelnoBex.VGroupBox();
            this.vPictureBoxLogo = new SqlPhotosCollection.Diaporama();
            this.vTextBoxVille = new LienSGBDM.UIs.SchemaTextBox();
            this.vLabelCodeMag = new MelnoBex.VLabel();
            this.vTextBoxEnseigne = new LienSGBDM.UIs.SchemaTextBox();
            this.vLabelEnseigne = new MelnoBex.VLabel();
            this.avPays1 = new RenraLix.AvRechFile();
            this.vLabelAdresse = new MelnoBex.VLabel();
            this.avSimpleMagCodeDepot = new RenraLix.AvRechFile();
            this.vLabelCP = new MelnoBex.VLabel();
            this.vNumericUpDownCodeMag = new LienSGBDM.UIs.SchemaNumericUpDown();
            this.vLabelVille = new MelnoBex.VLabel();
            this.vCheckBoxCodeDepot = new MelnoBex.VCheckBox();
            this.vTextBoxAdr1 = new LienSGBDM.UIs.SchemaTextBox();
            this.avRechercheSte = new RenraLix.AvRechFile();
            this.vTextBoxAdr2 = new LienSGBDM.UIs.SchemaTextBox();
            this.vLabelSte = new MelnoBex.VLabel();
            this.vTextBoxAdr3 = new LienSGBDM.UIs.SchemaTextBox();
            this.vTextBoxCP = new LienSGBDM.UIs.SchemaTextBox();
            this.vLabelPays = new MelnoBex.VLabel();
            this.vGroupBoxTels = new MelnoBex.VGroupBox();
            this.avPhoneTelPortable = new RenraLix.AvPhone();
            this.avPhoneTelAutre = new RenraLix.AvPhone();
            this.avPhoneFax = new RenraLix.AvPhone();
            this.avPhoneTelBureau = new RenraLix.AvPhone();
            this.vTextBoxWeb1 = new LienSGBDM.UIs.SchemaTextBox();
            this.vTextBoxEmail1 = new LienSGBDM.UIs.SchemaTextBox();
            this.vLabelTelAutre = new MelnoBex.VLabel();
            this.vLabelTelPortable = new MelnoBex.VLabel();
            this.vLabelWeb1 = new MelnoBex.VLabel();
            this.vLabelEmail1 = new MelnoBex.VLabel();
            this.vLabelFax = new MelnoBex.VLabel();
            this.vLabelTelBureau = new MelnoBex.VLabel();
            this.vGroupBoxImages = new MelnoBex.VGroupBox();
            this.vSamedi = new MelnoBex.VCheckBox();
            this.vVendredi = new MelnoBex.VCheckBox();
            this.vJeudi = new MelnoBex.VCheckBox();
            this.vMercredi = new MelnoBex.VCheckBox();
            this.vMardi = new MelnoBex.VCheckBox();
            this.vLundi = new MelnoBex.VCheckBox();
            this.vDimanche = new MelnoBex.VCheckBox();
            this.vGroupBoxMonnaie = new MelnoBex.VGroupBox();
            this.vCheckBoxUseMoney2 = new MelnoBex.VCheckBox();
            this.avRechercheMonnaie2 = new RenraLix.AvRechFile();
            this.avRechercheMonnaie = new RenraLix.AvRechFile();
            this.vContainer = new ObnoTor.FormFlottante.ConteneurTabForm();
            this.vTabPage3 = new MelnoBex.VTabPage();
            this.vSplitContainer1 = new MelnoBex.VSplitContainer();
            this.vGroupBox2 = new MelnoBex.VGroupBox();
            this.vLogoTicket = new SqlPhotosCollection.Diaporama();
            this.vGroupBox3 = new MelnoBex.VGroupBox();
            this.vLogoEtiquette = new SqlPhotosCollection.Diaporama();
            this.vTabPage2 = new MelnoBex.VTabPage();
            this.ParamsUsers = new Parametrage.ParamsUsers();
            this.vTabPage4 = new MelnoBex.VTabPage();
            this.vGroupBox5 = new MelnoBex.VGroupBox();
            this.vLabel2 = new MelnoBex.VLabel();
            this.vLabel1 = new MelnoBex.VLabel();
            this.avComboBoxEnumTaille = new MelnoBex.AvComboBoxEnum();
            this.avComboBoxEnumSituationGeo = new MelnoBex.AvComboBoxEnum();
            this.vGroupBox4 = new MelnoBex.VGroupBox();
            this.vCheckBoxMagPro = new MelnoBex.VCheckBox();
            this.vCheckBoxMagGallerie = new MelnoBex.VCheckBox();
            this.vCheckBoxMagUsine = new MelnoBex.VCheckBox();
            this.vTabPage1.SuspendLayout();
            this.vGroupBox1.SuspendLayout();
            this.vGroupBoxTels.SuspendLayout();
            this.vGroupBoxImages.SuspendLayout();
            this.vGroupBoxMonnaie.SuspendLayout();
            this.vContainer.SuspendLayout();
            this.vTabPage3.SuspendLayout();
            this.vSplitContainer1.Panel1.SuspendLayout();
            this.vSplitContainer1.Panel2.SuspendLayout();
            this.vSplitContainer1.SuspendLayout();
            this.vGroupBox2.SuspendLayout();
            this.vGroupBox3.SuspendLayout();
            this.vTabPage2.SuspendLayout();
            this.vTabPage4.SuspendLayout();
            this.vGroupBox5.SuspendLayout();
            this.vGroupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // vGroupMain
            // 
            this.vGroupMain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupMain.BackColor = System.Drawing.Color.Transparent;
            this.vGroupMain.Location = new System.Drawing.Point(0, 0);
            this.vGroupMain.Name = "vGroupMain";
            this.vGroupMain.Size = new System.Drawing.Size(0, 32);
            this.vGroupMain.TabIndex = 0;
            this.vGroupMain.TabStop = false;
            this.vGroupMain.Visible = false;
            // 
            // vTabPage1
            // 
            this.vTabPage1.Controls.Add(this.vGroupBox1);
            this.vTabPage1.Controls.Add(this.vGroupBoxTels);
            this.vTabPage1.Controls.Add(this.vGroupBoxImages);
            this.vTabPage1.Controls.Add(this.vGroupBoxMonnaie);
            this.vTabPage1.Location = new System.Drawing.Point(4, 23);
            this.vTabPage1.Name = "vTabPage1";
            this.vTabPage1.Size = new System.Drawing.Size(641, 443);
            this.vTabPage1.TabIndex = 0;
            this.vTabPage1.Text = "Généralités";
            // 
            // vGroupBox1
            // 
            this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox1.Controls.Add(this.vPictureBoxLogo);
            this.vGroupBox1.Controls.Add(this.vTextBoxVille);
            this.vGroupBox1.Controls.Add(this.vLabelCodeMag);
            this.vGroupBox1.Controls.Add(this.vTextBoxEnseigne);
            this.vGroupBox1.Controls.Add(this.vLabelEnseigne);
            this.vGroupBox1.Controls.Add(this.avPays1);
            this.vGroupBox1.Controls.Add(this.vLabelAdresse);
            this.vGroupBox1.Controls.Add(this.avSimpleMagCodeDepot);
            this.vGroupBox1.Controls.Add(this.vLabelCP);
            this.vGroupBox1.Controls.Add(this.vNumericUpDownCodeMag);
            this.vGroupBox1.Controls.Add(this.vLabelVille);
            this.vGroupBox1.Controls.Add(this.vCheckBoxCodeDepot);
            this.vGroupBox1.Controls.Add(this.vTextBoxAdr1);
            this.vGroupBox1.Controls.Add(this.avRechercheSte);
            this.vGroupBox1.Controls.Add(this.vTextBoxAdr2);
            this.vGroupBox1.Controls.Add(this.vLabelSte);
            this.vGroupBox1.Controls.Add(this.vTextBoxAdr3);
            this.vGroupBox1.Controls.Add(this.vTextBoxCP);
            this.vGroupBox1.Controls.Add(this.vLabelPays);
            this.vGroupBox1.Location = new System.Drawing.Point(3, 3);
            this.vGroupBox1.Name = "vGroupBox1";
            this.vGroupBox1.Size = new System.Drawing.Size(632, 248);
            this.vGroupBox1.TabIndex = 0;
            this.vGroupBox1.TabStop = false;
            this.vGroupBox1.Text = "Coordonnées du magasin";
            // 
            // vPictureBoxLogo
            // 
            this.vPictureBoxLogo.AllowDrop = true;
            this.vPictureBoxLogo.BackColor = System.Drawing.SystemColors.Control;
            this.vPictureBoxLogo.Location = new System.Drawing.Point(6, 22);
            this.vPictureBoxLogo.Modifiable = SqlPhotosCollection.DiaporamaModifiableState.Always;
            this.vPictureBoxLogo.Name = "vPictureBoxLogo";
            this.vPictureBoxLogo.OnePictureOnly = false;
            this.vPictureBoxLogo.PhotosSizeMax = 0;
            this.vPictureBoxLogo.Size = new System.Drawing.Size(230, 221);
            this.vPictureBoxLogo.SlideTime = 0;
            this.vPictureBoxLogo.TabIndex = 0;
            this.vPictureBoxLogo.TabStop = false;
            this.vPictureBoxLogo.TitleDiaporamaByDefault = "Diaporama";
            // 
            // vTextBoxVille
            // 
            this.vTextBoxVille.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Upper;
            this.vTextBoxVille.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBoxVille.Champs = "ville";
            this.vTextBoxVille.FileSchema = this.TableSchema;
            this.vTextBoxVille.ForceColor = false;
            this.vTextBoxVille.Location = new System.Drawing.Point(465, 197);
            this.vTextBoxVille.Name = "vTextBoxVille";
            this.vTextBoxVille.Size = new System.Drawing.Size(161, 20);
            this.vTextBoxVille.TabIndex = 16;
            // 
            // vLabelCodeMag
            // 
            this.vLabelCodeMag.AutoSize = true;
            this.vLabelCodeMag.BackColor = System.Drawing.Color.Transparent;
            this.vLabelCodeMag.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelCodeMag.Location = new System.Drawing.Point(245, 26);
            this.vLabelCodeMag.Name = "vLabelCodeMag";
            this.vLabelCodeMag.Size = new System.Drawing.Size(32, 13);
            this.vLabelCodeMag.TabIndex = 1;
            this.vLabelCodeMag.Text = "&Code";
            // 
            // vTextBoxEnseigne
            // 
            this.vTextBoxEnseigne.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Upper;
            this.vTextBoxEnseigne.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBoxEnseigne.Champs = "nom";
            this.vTextBoxEnseigne.FileSchema = this.TableSchema;
            this.vTextBoxEnseigne.ForceColor = false;
            this.vTextBoxEnseigne.Location = new System.Drawing.Point(323, 50);
            this.vTextBoxEnseigne.Name = "vTextBoxEnseigne";
            this.vTextBoxEnseigne.Size = new System.Drawing.Size(303, 20);
            this.vTextBoxEnseigne.TabIndex = 6;
            // 
            // vLabelEnseigne
            // 
            this.vLabelEnseigne.AutoSize = true;
            this.vLabelEnseigne.BackColor = System.Drawing.Color.Transparent;
            this.vLabelEnseigne.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelEnseigne.Location = new System.Drawing.Point(245, 53);
            this.vLabelEnseigne.Name = "vLabelEnseigne";
            this.vLabelEnseigne.Size = new System.Drawing.Size(51, 13);
            this.vLabelEnseigne.TabIndex = 5;
            this.vLabelEnseigne.Text = "&Enseigne";
            this.vLabelEnseigne.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // avPays1
            // 
            this.avPays1.BackColor = System.Drawing.SystemColors.Control;
            this.avPays1.FormSize = new System.Drawing.Size(0, 0);
            this.avPays1.IgnoreRef = "";
            this.avPays1.Location = new System.Drawing.Point(323, 221);
            this.avPays1.Name = "avPays1";
            this.avPays1.PreActiveRechereche = false;
            this.avPays1.Size = new System.Drawing.Size(291, 21);
            this.avPays1.TabIndex = 18;
            this.avPays1.TableToUse = RenraLix.AvRechFile.table.Pays;
            this.avPays1.Titre = "";
            // 
            // vLabelAdresse
            // 
            this.vLabelAdresse.AutoSize = true;
            this.vLabelAdresse.BackColor = System.Drawing.Color.Transparent;
            this.vLabelAdresse.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelAdresse.Location = new System.Drawing.Point(245, 104);
            this.vLabelAdresse.Name = "vLabelAdresse";
            this.vLabelAdresse.Size = new System.Drawing.Size(45, 13);
            this.vLabelAdresse.TabIndex = 9;
            this.vLabelAdresse.Text = "Ad&resse";
            this.vLabelAdresse.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // avSimpleMagCodeDepot
            // 
            this.avSimpleMagCodeDepot.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.avSimpleMagCodeDepot.BackColor = System.Drawing.SystemColors.Control;
            this.avSimpleMagCodeDepot.FormSize = new System.Drawing.Size(0, 0);
            this.avSimpleMagCodeDepot.IgnoreRef = "";
            this.avSimpleMagCodeDepot.Location = new System.Drawing.Point(511, 22);
            this.avSimpleMagCodeDepot.Name = "avSimpleMagCodeDepot";
            this.avSimpleMagCodeDepot.PreActiveRechereche = false;
            this.avSimpleMagCodeDepot.Size = new System.Drawing.Size(115, 21);
            // The store search (table.Magasin) reads magasin AS m joined with societe AS s: both have nom.
            this.avSimpleMagCodeDepot.SqlAddColSelect = "m.nom";
            this.avSimpleMagCodeDepot.SqlAddTable = "magasin";
            this.avSimpleMagCodeDepot.TabIndex = 4;
            this.avSimpleMagCodeDepot.TableToUse = RenraLix.AvRechFile.table.Magasin;
            this.avSimpleMagCodeDepot.Titre = "Magasins";
            // 
            // vLabelCP
            // 
            this.vLabelCP.AutoSize = true;
            this.vLabelCP.BackColor = System.Drawing.Color.Transparent;
            this.vLabelCP.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelCP.Location = new System.Drawing.Point(245, 200);
            this.vLabelCP.Name = "vLabelCP";
            this.vLabelCP.Size = new System.Drawing.Size(63, 13);
            this.vLabelCP.TabIndex = 13;
            this.vLabelCP.Text = "Code posta&l";
            this.vLabelCP.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // vNumericUpDownCodeMag
            // 
            this.vNumericUpDownCodeMag.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDownCodeMag.Champs = "code_magasin";
            this.vNumericUpDownCodeMag.FileSchema = this.TableSchema;
            this.vNumericUpDownCodeMag.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDownCodeMag.Location = new System.Drawing.Point(323, 22);
            this.vNumericUpDownCodeMag.Name = "vNumericUpDownCodeMag";
            this.vNumericUpDownCodeMag.Size = new System.Drawing.Size(62, 21);
            this.vNumericUpDownCodeMag.TabIndex = 2;
            // 
            // vLabelVille
            // 
            this.vLabelVille.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabelVille.AutoSize = true;
            this.vLabelVille.BackColor = System.Drawing.Color.Transparent;
            this.vLabelVille.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelVille.Location = new System.Drawing.Point(433, 200);
            this.vLabelVille.Name = "vLabelVille";
            this.vLabelVille.Size = new System.Drawing.Size(26, 13);
            this.vLabelVille.TabIndex = 15;
            this.vLabelVille.Text = "V&ille";
            this.vLabelVille.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // vCheckBoxCodeDepot
            // 
            this.vCheckBoxCodeDepot.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vCheckBoxCodeDepot.AutoSize = true;
            this.vCheckBoxCodeDepot.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxCodeDepot.ImageFromIconPack = null;
            this.vCheckBoxCodeDepot.Location = new System.Drawing.Point(424, 25);
            this.vCheckBoxCodeDepot.Name = "vCheckBoxCodeDepot";
            this.vCheckBoxCodeDepot.Size = new System.Drawing.Size(81, 17);
            this.vCheckBoxCodeDepot.TabIndex = 3;
            this.vCheckBoxCodeDepot.Text = "Code &dépôt";
            this.vCheckBoxCodeDepot.UseVisualStyleBackColor = true;
            this.vCheckBoxCodeDepot.CheckedChanged += new System.EventHandler(this.vCheckBoxCodeDepot_CheckedChanged);
            // 
            // vTextBoxAdr1
            // 
            this.vTextBoxAdr1.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Normal;
            this.vTextBoxAdr1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBoxAdr1.Champs = "adresse1";
            this.vTextBoxAdr1.FileSchema = this.TableSchema;
            this.vTextBoxAdr1.ForceColor = false;
            this.vTextBoxAdr1.Location = new System.Drawing.Point(248, 123);
            this.vTextBoxAdr1.Name = "vTextBoxAdr1";
            this.vTextBoxAdr1.Size = new System.Drawing.Size(378, 20);
            this.vTextBoxAdr1.TabIndex = 10;
            // 
            // avRechercheSte
            // 
            this.avRechercheSte.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.avRechercheSte.BackColor = System.Drawing.SystemColors.Control;
            this.avRechercheSte.FormSize = new System.Drawing.Size(0, 0);
            this.avRechercheSte.IgnoreRef = "";
            this.avRechercheSte.Location = new System.Drawing.Point(323, 75);
            this.avRechercheSte.Name = "avRechercheSte";
            this.avRechercheSte.PreActiveRechereche = false;
            this.avRechercheSte.Size = new System.Drawing.Size(304, 21);
            this.avRechercheSte.SqlAddColSelect = "nom";
            this.avRechercheSte.SqlAddTable = "societe";
            this.avRechercheSte.TabIndex = 8;
            this.avRechercheSte.TableToUse = RenraLix.AvRechFile.table.Societe;
            this.avRechercheSte.Titre = "Société";
            // 
            // vTextBoxAdr2
            // 
            this.vTextBoxAdr2.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Normal;
            this.vTextBoxAdr2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBoxAdr2.Champs = "adresse2";
            this.vTextBoxAdr2.FileSchema = this.TableSchema;
            this.vTextBoxAdr2.ForceColor = false;
            this.vTextBoxAdr2.Location = new System.Drawing.Point(248, 147);
            this.vTextBoxAdr2.Name = "vTextBoxAdr2";
            this.vTextBoxAdr2.Size = new System.Drawing.Size(378, 20);
            this.vTextBoxAdr2.TabIndex = 11;
            // 
            // vLabelSte
            // 
            this.vLabelSte.AutoSize = true;
            this.vLabelSte.BackColor = System.Drawing.Color.Transparent;
            this.vLabelSte.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelSte.Location = new System.Drawing.Point(245, 80);
            this.vLabelSte.Name = "vLabelSte";
            this.vLabelSte.Size = new System.Drawing.Size(43, 13);
            this.vLabelSte.TabIndex = 7;
            this.vLabelSte.Text = "&Société";
            // 
            // vTextBoxAdr3
            // 
            this.vTextBoxAdr3.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Normal;
            this.vTextBoxAdr3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBoxAdr3.Champs = "adresse3";
            this.vTextBoxAdr3.FileSchema = this.TableSchema;
            this.vTextBoxAdr3.ForceColor = false;
            this.vTextBoxAdr3.Location = new System.Drawing.Point(248, 171);
            this.vTextBoxAdr3.Name = "vTextBoxAdr3";
            this.vTextBoxAdr3.Size = new System.Drawing.Size(378, 20);
            this.vTextBoxAdr3.TabIndex = 12;
            // 
            // vTextBoxCP
            // 
            this.vTextBoxCP.Champs = "code_postal";
            this.vTextBoxCP.FileSchema = this.TableSchema;
            this.vTextBoxCP.ForceColor = false;
            this.vTextBoxCP.Location = new System.Drawing.Point(323, 197);
            this.vTextBoxCP.Name = "vTextBoxCP";
            this.vTextBoxCP.Size = new System.Drawing.Size(76, 20);
            this.vTextBoxCP.TabIndex = 14;
            // 
            // vLabelPays
            // 
            this.vLabelPays.AutoSize = true;
            this.vLabelPays.BackColor = System.Drawing.Color.Transparent;
            this.vLabelPays.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelPays.Location = new System.Drawing.Point(245, 225);
            this.vLabelPays.Name = "vLabelPays";
            this.vLabelPays.Size = new System.Drawing.Size(30, 13);
            this.vLabelPays.TabIndex = 17;
            this.vLabelPays.Text = "Pa&ys";
            this.vLabelPays.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // vGroupBoxTels
            // 
            this.vGroupBoxTels.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBoxTels.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxTels.Controls.Add(this.avPhoneTelPortable);
            this.vGroupBoxTels.Controls.Add(this.avPhoneTelAutre);
            this.vGroupBoxTels.Controls.Add(this.avPhoneFax);
            this.vGroupBoxTels.Controls.Add(this.avPhoneTelBureau);
            this.vGroupBoxTels.Controls.Add(this.vTextBoxWeb1);
            this.vGroupBoxTels.Controls.Add(this.vTextBoxEmail1);
            this.vGroupBoxTels.Controls.Add(this.vLabelTelAutre);
            this.vGroupBoxTels.Controls.Add(this.vLabelTelPortable);
            this.vGroupBoxTels.Controls.Add(this.vLabelWeb1);
            this.vGroupBoxTels.Controls.Add(this.vLabelEmail1);
            this.vGroupBoxTels.Controls.Add(this.vLabelFax);
            this.vGroupBoxTels.Controls.Add(this.vLabelTelBureau);
            this.vGroupBoxTels.Location = new System.Drawing.Point(3, 257);
            this.vGroupBoxTels.Name = "vGroupBoxTels";
            this.vGroupBoxTels.Size = new System.Drawing.Size(511, 117);
            this.vGroupBoxTels.TabIndex = 1;
            this.vGroupBoxTels.TabStop = false;
            this.vGroupBoxTels.Text = "Coordonnées téléphoniques";
            // 
            // avPhoneTelPortable
            // 
            this.avPhoneTelPortable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.avPhoneTelPortable.ForceColor = false;
            this.avPhoneTelPortable.Location = new System.Drawing.Point(347, 19);
            this.avPhoneTelPortable.Name = "avPhoneTelPortable";
            this.avPhoneTelPortable.Number = "";
            this.avPhoneTelPortable.Size = new System.Drawing.Size(158, 20);
            this.avPhoneTelPortable.TabIndex = 3;
            // 
            // avPhoneTelAutre
            // 
            this.avPhoneTelAutre.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.avPhoneTelAutre.ForceColor = false;
            this.avPhoneTelAutre.Location = new System.Drawing.Point(347, 45);
            this.avPhoneTelAutre.Name = "avPhoneTelAutre";
            this.avPhoneTelAutre.Number = "";
            this.avPhoneTelAutre.Size = new System.Drawing.Size(158, 20);
            this.avPhoneTelAutre.TabIndex = 7;
            // 
            // avPhoneFax
            // 
            this.avPhoneFax.ForceColor = false;
            this.avPhoneFax.Location = new System.Drawing.Point(96, 45);
            this.avPhoneFax.Name = "avPhoneFax";
            this.avPhoneFax.Number = "";
            this.avPhoneFax.Size = new System.Drawing.Size(158, 20);
            this.avPhoneFax.TabIndex = 5;
            // 
            // avPhoneTelBureau
            // 
            this.avPhoneTelBureau.ForceColor = false;
            this.avPhoneTelBureau.Location = new System.Drawing.Point(96, 19);
            this.avPhoneTelBureau.Name = "avPhoneTelBureau";
            this.avPhoneTelBureau.Number = "";
            this.avPhoneTelBureau.Size = new System.Drawing.Size(158, 20);
            this.avPhoneTelBureau.TabIndex = 1;
            // 
            // vTextBoxWeb1
            // 
            this.vTextBoxWeb1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBoxWeb1.Champs = "web1";
            this.vTextBoxWeb1.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.vTextBoxWeb1.FileSchema = this.TableSchema;
            this.vTextBoxWeb1.ForceColor = false;
            this.vTextBoxWeb1.Location = new System.Drawing.Point(263, 89);
            this.vTextBoxWeb1.Name = "vTextBoxWeb1";
            this.vTextBoxWeb1.Size = new System.Drawing.Size(242, 20);
            this.vTextBoxWeb1.TabIndex = 11;
            // 
            // vTextBoxEmail1
            // 
            this.vTextBoxEmail1.Champs = "mail1";
            this.vTextBoxEmail1.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.vTextBoxEmail1.FileSchema = this.TableSchema;
            this.vTextBoxEmail1.ForceColor = false;
            this.vTextBoxEmail1.Location = new System.Drawing.Point(9, 89);
            this.vTextBoxEmail1.Name = "vTextBoxEmail1";
            this.vTextBoxEmail1.Size = new System.Drawing.Size(245, 20);
            this.vTextBoxEmail1.TabIndex = 9;
            // 
            // vLabelTelAutre
            // 
            this.vLabelTelAutre.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabelTelAutre.AutoSize = true;
            this.vLabelTelAutre.BackColor = System.Drawing.Color.Transparent;
            this.vLabelTelAutre.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelTelAutre.Location = new System.Drawing.Point(260, 48);
            this.vLabelTelAutre.Name = "vLabelTelAutre";
            this.vLabelTelAutre.Size = new System.Drawing.Size(53, 13);
            this.vLabelTelAutre.TabIndex = 6;
            this.vLabelTelAutre.Text = "Autre &Tél.";
            this.vLabelTelAutre.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // vLabelTelPortable
            // 
            this.vLabelTelPortable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabelTelPortable.AutoSize = true;
            this.vLabelTelPortable.BackColor = System.Drawing.Color.Transparent;
            this.vLabelTelPortable.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelTelPortable.Location = new System.Drawing.Point(260, 22);
            this.vLabelTelPortable.Name = "vLabelTelPortable";
            this.vLabelTelPortable.Size = new System.Drawing.Size(66, 13);
            this.vLabelTelPortable.TabIndex = 2;
            this.vLabelTelPortable.Text = "Tél. p&ortable";
            this.vLabelTelPortable.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // vLabelWeb1
            // 
            this.vLabelWeb1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabelWeb1.AutoSize = true;
            this.vLabelWeb1.BackColor = System.Drawing.Color.Transparent;
            this.vLabelWeb1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelWeb1.Location = new System.Drawing.Point(260, 72);
            this.vLabelWeb1.Name = "vLabelWeb1";
            this.vLabelWeb1.Size = new System.Drawing.Size(83, 13);
            this.vLabelWeb1.TabIndex = 10;
            this.vLabelWeb1.Text = "Adresse inter&net";
            // 
            // vLabelEmail1
            // 
            this.vLabelEmail1.AutoSize = true;
            this.vLabelEmail1.BackColor = System.Drawing.Color.Transparent;
            this.vLabelEmail1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelEmail1.Location = new System.Drawing.Point(6, 72);
            this.vLabelEmail1.Name = "vLabelEmail1";
            this.vLabelEmail1.Size = new System.Drawing.Size(39, 13);
            this.vLabelEmail1.TabIndex = 8;
            this.vLabelEmail1.Text = "E-&Mail ";
            // 
            // vLabelFax
            // 
            this.vLabelFax.AutoSize = true;
            this.vLabelFax.BackColor = System.Drawing.Color.Transparent;
            this.vLabelFax.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelFax.Location = new System.Drawing.Point(6, 48);
            this.vLabelFax.Name = "vLabelFax";
            this.vLabelFax.Size = new System.Drawing.Size(24, 13);
            this.vLabelFax.TabIndex = 4;
            this.vLabelFax.Text = "Fa&x";
            // 
            // vLabelTelBureau
            // 
            this.vLabelTelBureau.AutoSize = true;
            this.vLabelTelBureau.BackColor = System.Drawing.Color.Transparent;
            this.vLabelTelBureau.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelTelBureau.Location = new System.Drawing.Point(6, 22);
            this.vLabelTelBureau.Name = "vLabelTelBureau";
            this.vLabelTelBureau.Size = new System.Drawing.Size(61, 13);
            this.vLabelTelBureau.TabIndex = 0;
            this.vLabelTelBureau.Text = "Tél. &bureau";
            this.vLabelTelBureau.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // vGroupBoxImages
            // 
            this.vGroupBoxImages.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBoxImages.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxImages.Controls.Add(this.vSamedi);
            this.vGroupBoxImages.Controls.Add(this.vVendredi);
            this.vGroupBoxImages.Controls.Add(this.vJeudi);
            this.vGroupBoxImages.Controls.Add(this.vMercredi);
            this.vGroupBoxImages.Controls.Add(this.vMardi);
            this.vGroupBoxImages.Controls.Add(this.vLundi);
            this.vGroupBoxImages.Controls.Add(this.vDimanche);
            this.vGroupBoxImages.Location = new System.Drawing.Point(520, 257);
            this.vGroupBoxImages.Name = "vGroupBoxImages";
            this.vGroupBoxImages.Size = new System.Drawing.Size(115, 181);
            this.vGroupBoxImages.TabIndex = 3;
            this.vGroupBoxImages.TabStop = false;
            this.vGroupBoxImages.Text = "Jours d\'ouverture";
            // 
            // vSamedi
            // 
            this.vSamedi.AutoSize = true;
            this.vSamedi.BackColor = System.Drawing.Color.Transparent;
            this.vSamedi.ImageFromIconPack = null;
            this.vSamedi.Location = new System.Drawing.Point(6, 156);
            this.vSamedi.Name = "vSamedi";
            this.vSamedi.Size = new System.Drawing.Size(61, 17);
            this.vSamedi.TabIndex = 6;
            this.vSamedi.Text = "Samedi";
            this.vSamedi.UseVisualStyleBackColor = true;
            // 
            // vVendredi
            // 
            this.vVendredi.AutoSize = true;
            this.vVendredi.BackColor = System.Drawing.Color.Transparent;
            this.vVendredi.ImageFromIconPack = null;
            this.vVendredi.Location = new System.Drawing.Point(6, 133);
            this.vVendredi.Name = "vVendredi";
            this.vVendredi.Size = new System.Drawing.Size(68, 17);
            this.vVendredi.TabIndex = 5;
            this.vVendredi.Text = "Vendredi";
            this.vVendredi.UseVisualStyleBackColor = true;
            // 
            // vJeudi
            // 
            this.vJeudi.AutoSize = true;
            this.vJeudi.BackColor = System.Drawing.Color.Transparent;
            this.vJeudi.ImageFromIconPack = null;
            this.vJeudi.Location = new System.Drawing.Point(6, 110);
            this.vJeudi.Name = "vJeudi";
            this.vJeudi.Size = new System.Drawing.Size(51, 17);
            this.vJeudi.TabIndex = 4;
            this.vJeudi.Text = "Jeudi";
            this.vJeudi.UseVisualStyleBackColor = true;
            // 
            // vMercredi
            // 
            this.vMercredi.AutoSize = true;
            this.vMercredi.BackColor = System.Drawing.Color.Transparent;
            this.vMercredi.ImageFromIconPack = null;
            this.vMercredi.Location = new System.Drawing.Point(6, 87);
            this.vMercredi.Name = "vMercredi";
            this.vMercredi.Size = new System.Drawing.Size(67, 17);
            this.vMercredi.TabIndex = 3;
            this.vMercredi.Text = "Mercredi";
            this.vMercredi.UseVisualStyleBackColor = true;
            // 
            // vMardi
            // 
            this.vMardi.AutoSize = true;
            this.vMardi.BackColor = System.Drawing.Color.Transparent;
            this.vMardi.ImageFromIconPack = null;
            this.vMardi.Location = new System.Drawing.Point(6, 64);
            this.vMardi.Name = "vMardi";
            this.vMardi.Size = new System.Drawing.Size(52, 17);
            this.vMardi.TabIndex = 2;
            this.vMardi.Text = "Mardi";
            this.vMardi.UseVisualStyleBackColor = true;
            // 
            // vLundi
            // 
            this.vLundi.AutoSize = true;
            this.vLundi.BackColor = System.Drawing.Color.Transparent;
            this.vLundi.ImageFromIconPack = null;
            this.vLundi.Location = new System.Drawing.Point(6, 41);
            this.vLundi.Name = "vLundi";
            this.vLundi.Size = new System.Drawing.Size(52, 17);
            this.vLundi.TabIndex = 1;
            this.vLundi.Text = "Lundi";
            this.vLundi.UseVisualStyleBackColor = true;
            // 
            // vDimanche
            // 
            this.vDimanche.AutoSize = true;
            this.vDimanche.BackColor = System.Drawing.Color.Transparent;
            this.vDimanche.ImageFromIconPack = null;
            this.vDimanche.Location = new System.Drawing.Point(6, 18);
            this.vDimanche.Name = "vDimanche";
            this.vDimanche.Size = new System.Drawing.Size(74, 17);
            this.vDimanche.TabIndex = 0;
            this.vDimanche.Text = "Dimanche";
            this.vDimanche.UseVisualStyleBackColor = true;
            // 
            // vGroupBoxMonnaie
            // 
            this.vGroupBoxMonnaie.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxMonnaie.Controls.Add(this.vCheckBoxUseMoney2);
            this.vGroupBoxMonnaie.Controls.Add(this.avRechercheMonnaie2);
            this.vGroupBoxMonnaie.Controls.Add(this.avRechercheMonnaie);
            this.vGroupBoxMonnaie.Location = new System.Drawing.Point(3, 380);
            this.vGroupBoxMonnaie.Name = "vGroupBoxMonnaie";
            this.vGroupBoxMonnaie.Size = new System.Drawing.Size(511, 58);
            this.vGroupBoxMonnaie.TabIndex = 2;
            this.vGroupBoxMonnaie.TabStop = false;
            this.vGroupBoxMonnaie.Text = "Monnaies";
            // 
            // vCheckBoxUseMoney2
            // 
            this.vCheckBoxUseMoney2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vCheckBoxUseMoney2.AutoSize = true;
            this.vCheckBoxUseMoney2.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxUseMoney2.ImageFromIconPack = null;
            this.vCheckBoxUseMoney2.Location = new System.Drawing.Point(233, 33);
            this.vCheckBoxUseMoney2.Name = "vCheckBoxUseMoney2";
            this.vCheckBoxUseMoney2.Size = new System.Drawing.Size(93, 17);
            this.vCheckBoxUseMoney2.TabIndex = 1;
            this.vCheckBoxUseMoney2.Text = "&2nde monnaie";
            this.vCheckBoxUseMoney2.UseVisualStyleBackColor = true;
            this.vCheckBoxUseMoney2.CheckedChanged += new System.EventHandler(this.vCheckBoxUseMoney2_CheckedChanged);
            // 
            // avRechercheMonnaie2
            // 
            this.avRechercheMonnaie2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.avRechercheMonnaie2.BackColor = System.Drawing.SystemColors.Control;
            this.avRechercheMonnaie2.Enabled = false;
            this.avRechercheMonnaie2.FormSize = new System.Drawing.Size(0, 0);
            this.avRechercheMonnaie2.IgnoreRef = "";
            this.avRechercheMonnaie2.Location = new System.Drawing.Point(347, 29);
            this.avRechercheMonnaie2.Name = "avRechercheMonnaie2";
            this.avRechercheMonnaie2.PreActiveRechereche = false;
            this.avRechercheMonnaie2.Size = new System.Drawing.Size(158, 21);
            this.avRechercheMonnaie2.SqlAddColSelect = "nom";
            this.avRechercheMonnaie2.SqlAddTable = "monnaies";
            this.avRechercheMonnaie2.TabIndex = 2;
            this.avRechercheMonnaie2.TableToUse = RenraLix.AvRechFile.table.Monnaie;
            this.avRechercheMonnaie2.Titre = "Monnaie";
            // 
            // avRechercheMonnaie
            // 
            this.avRechercheMonnaie.BackColor = System.Drawing.SystemColors.Control;
            this.avRechercheMonnaie.FormSize = new System.Drawing.Size(0, 0);
            this.avRechercheMonnaie.IgnoreRef = "";
            this.avRechercheMonnaie.Location = new System.Drawing.Point(9, 29);
            this.avRechercheMonnaie.Name = "avRechercheMonnaie";
            this.avRechercheMonnaie.PreActiveRechereche = false;
            this.avRechercheMonnaie.Size = new System.Drawing.Size(148, 21);
            this.avRechercheMonnaie.SqlAddColSelect = "nom";
            this.avRechercheMonnaie.SqlAddTable = "monnaies";
            this.avRechercheMonnaie.TabIndex = 0;
            this.avRechercheMonnaie.TableToUse = RenraLix.AvRechFile.table.Monnaie;
            this.avRechercheMonnaie.Titre = "Monnaie";
            // 
            // vContainer
            // 
            this.vContainer.Controls.Add(this.vTabPage1);
            this.vContainer.Controls.Add(this.vTabPage3);
            this.vContainer.Controls.Add(this.vTabPage2);
            this.vContainer.Controls.Add(this.vTabPage4);
            this.vContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vContainer.Location = new System.Drawing.Point(0, 0);
            this.vContainer.Name = "vContainer";
            this.vContainer.SelectedIndex = 0;
            this.vContainer.Size = new System.Drawing.Size(649, 470);
            this.vContainer.TabIndex = 0;
            // 
            // vTabPage3
            // 
            this.vTabPage3.Controls.Add(this.vSplitContainer1);
            this.vTabPage3.Location = new System.Drawing.Point(4, 23);
            this.vTabPage3.Name = "vTabPage3";
            this.vTabPage3.Size = new System.Drawing.Size(641, 443);
            this.vTabPage3.TabIndex = 3;
            this.vTabPage3.Text = "Logos";
            // 
            // vSplitContainer1
            // 
            this.vSplitContainer1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vSplitContainer1.Location = new System.Drawing.Point(0, 0);
            this.vSplitContainer1.Name = "vSplitContainer1";
            // 
            // vSplitContainer1.Panel1
            // 
            this.vSplitContainer1.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Panel1.Controls.Add(this.vGroupBox2);
            this.vSplitContainer1.Panel1MinSize = 50;
            // 
            // vSplitContainer1.Panel2
            // 
            this.vSplitContainer1.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Panel2.Controls.Add(this.vGroupBox3);
            this.vSplitContainer1.Panel2MinSize = 50;
            this.vSplitContainer1.Size = new System.Drawing.Size(641, 443);
            this.vSplitContainer1.SplitterDistance = 311;
            this.vSplitContainer1.TabIndex = 0;
            this.vSplitContainer1.TabStop = false;
            // 
            // vGroupBox2
            // 
            this.vGroupBox2.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox2.Controls.Add(this.vLogoTicket);
            this.vGroupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vGroupBox2.Location = new System.Drawing.Point(0, 0);
            this.vGroupBox2.Name = "vGroupBox2";
            this.vGroupBox2.Size = new System.Drawing.Size(311, 443);
            this.vGroupBox2.TabIndex = 0;
            this.vGroupBox2.TabStop = false;
            this.vGroupBox2.Text = "Logo sur les tickets";
            // 
            // vLogoTicket
            // 
            this.vLogoTicket.AllowDrop = true;
            this.vLogoTicket.BackColor = System.Drawing.SystemColors.Window;
            this.vLogoTicket.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vLogoTicket.Location = new System.Drawing.Point(3, 16);
            this.vLogoTicket.Modifiable = SqlPhotosCollection.DiaporamaModifiableState.Always;
            this.vLogoTicket.Name = "vLogoTicket";
            this.vLogoTicket.OnePictureOnly = true;
            this.vLogoTicket.PhotosSizeMax = 0;
            this.vLogoTicket.Size = new System.Drawing.Size(305, 424);
            this.vLogoTicket.SlideTime = 2000;
            this.vLogoTicket.TabIndex = 0;
            this.vLogoTicket.TitleDiaporamaByDefault = "Diaporama";
            // 
            // vGroupBox3
            // 
            this.vGroupBox3.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox3.Controls.Add(this.vLogoEtiquette);
            this.vGroupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vGroupBox3.Location = new System.Drawing.Point(0, 0);
            this.vGroupBox3.Name = "vGroupBox3";
            this.vGroupBox3.Size = new System.Drawing.Size(326, 443);
            this.vGroupBox3.TabIndex = 1;
            this.vGroupBox3.TabStop = false;
            this.vGroupBox3.Text = "Logo sur les étiquettes et factures";
            // 
            // vLogoEtiquette
            // 
            this.vLogoEtiquette.AllowDrop = true;
            this.vLogoEtiquette.BackColor = System.Drawing.SystemColors.Window;
            this.vLogoEtiquette.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vLogoEtiquette.Location = new System.Drawing.Point(3, 16);
            this.vLogoEtiquette.Modifiable = SqlPhotosCollection.DiaporamaModifiableState.Always;
            this.vLogoEtiquette.Name = "vLogoEtiquette";
            this.vLogoEtiquette.OnePictureOnly = true;
            this.vLogoEtiquette.PhotosSizeMax = 0;
            this.vLogoEtiquette.Size = new System.Drawing.Size(320, 424);
            this.vLogoEtiquette.SlideTime = 2000;
            this.vLogoEtiquette.TabIndex = 0;
            this.vLogoEtiquette.TitleDiaporamaByDefault = "Diaporama";
            // 
            // vTabPage2
            // 
            this.vTabPage2.Controls.Add(this.ParamsUsers);
            this.vTabPage2.Location = new System.Drawing.Point(4, 23);
            this.vTabPage2.Name = "vTabPage2";
            this.vTabPage2.Size = new System.Drawing.Size(641, 443);
            this.vTabPage2.TabIndex = 2;
            this.vTabPage2.Text = "Options sur ce magasin";
            // 
            // ParamsUsers
            // 
            this.ParamsUsers.BackColor = System.Drawing.SystemColors.Control;
            this.ParamsUsers.ButtonTemplateApply = null;
            this.ParamsUsers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ParamsUsers.Location = new System.Drawing.Point(0, 0);
            this.ParamsUsers.Name = "ParamsUsers";
            this.ParamsUsers.Size = new System.Drawing.Size(641, 443);
            this.ParamsUsers.TabIndex = 0;
            // 
            // vTabPage4
            // 
            this.vTabPage4.Controls.Add(this.vGroupBox5);
            this.vTabPage4.Controls.Add(this.vGroupBox4);
            this.vTabPage4.Location = new System.Drawing.Point(4, 23);
            this.vTabPage4.Name = "vTabPage4";
            this.vTabPage4.Size = new System.Drawing.Size(641, 443);
            this.vTabPage4.TabIndex = 4;
            this.vTabPage4.Text = "Autres informations";
            // 
            // vGroupBox5
            // 
            this.vGroupBox5.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox5.Controls.Add(this.vLabel2);
            this.vGroupBox5.Controls.Add(this.vLabel1);
            this.vGroupBox5.Controls.Add(this.avComboBoxEnumTaille);
            this.vGroupBox5.Controls.Add(this.avComboBoxEnumSituationGeo);
            this.vGroupBox5.Location = new System.Drawing.Point(330, 3);
            this.vGroupBox5.Name = "vGroupBox5";
            this.vGroupBox5.Size = new System.Drawing.Size(308, 102);
            this.vGroupBox5.TabIndex = 1;
            this.vGroupBox5.TabStop = false;
            this.vGroupBox5.Text = "Classification du magasin";
            // 
            // vLabel2
            // 
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(11, 50);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(126, 35);
            this.vLabel2.TabIndex = 2;
            this.vLabel2.Text = "Taille de la surface de vente : ";
            // 
            // vLabel1
            // 
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(11, 28);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(126, 18);
            this.vLabel1.TabIndex = 0;
            this.vLabel1.Text = "Situation géographique :";
            // 
            // avComboBoxEnumTaille
            // 
            this.avComboBoxEnumTaille.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.avComboBoxEnumTaille.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.avComboBoxEnumTaille.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.avComboBoxEnumTaille.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.avComboBoxEnumTaille.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.avComboBoxEnumTaille.DropDownWidth = 112;
            this.avComboBoxEnumTaille.Enumeration = "RepCommon.MagasinTailles";
            this.avComboBoxEnumTaille.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.avComboBoxEnumTaille.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.avComboBoxEnumTaille.FormattingEnabled = true;
            this.avComboBoxEnumTaille.Location = new System.Drawing.Point(143, 52);
            this.avComboBoxEnumTaille.Name = "avComboBoxEnumTaille";
            this.avComboBoxEnumTaille.Size = new System.Drawing.Size(159, 21);
            this.avComboBoxEnumTaille.TabIndex = 3;
            // 
            // avComboBoxEnumSituationGeo
            // 
            this.avComboBoxEnumSituationGeo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.avComboBoxEnumSituationGeo.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.avComboBoxEnumSituationGeo.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.avComboBoxEnumSituationGeo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.avComboBoxEnumSituationGeo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.avComboBoxEnumSituationGeo.DropDownWidth = 131;
            this.avComboBoxEnumSituationGeo.Enumeration = "RepCommon.MagasinSituationsGeo";
            this.avComboBoxEnumSituationGeo.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.avComboBoxEnumSituationGeo.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.avComboBoxEnumSituationGeo.FormattingEnabled = true;
            this.avComboBoxEnumSituationGeo.Location = new System.Drawing.Point(143, 25);
            this.avComboBoxEnumSituationGeo.Name = "avComboBoxEnumSituationGeo";
            this.avComboBoxEnumSituationGeo.Size = new System.Drawing.Size(159, 21);
            this.avComboBoxEnumSituationGeo.TabIndex = 1;
            // 
            // vGroupBox4
            // 
            this.vGroupBox4.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox4.Controls.Add(this.vCheckBoxMagPro);
            this.vGroupBox4.Controls.Add(this.vCheckBoxMagGallerie);
            this.vGroupBox4.Controls.Add(this.vCheckBoxMagUsine);
            this.vGroupBox4.Location = new System.Drawing.Point(3, 3);
            this.vGroupBox4.Name = "vGroupBox4";
            this.vGroupBox4.Size = new System.Drawing.Size(321, 102);
            this.vGroupBox4.TabIndex = 0;
            this.vGroupBox4.TabStop = false;
            this.vGroupBox4.Text = "Caractéristiques du magasin";
            // 
            // vCheckBoxMagPro
            // 
            this.vCheckBoxMagPro.AutoSize = true;
            this.vCheckBoxMagPro.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxMagPro.ImageFromIconPack = null;
            this.vCheckBoxMagPro.Location = new System.Drawing.Point(14, 50);
            this.vCheckBoxMagPro.Name = "vCheckBoxMagPro";
            this.vCheckBoxMagPro.Size = new System.Drawing.Size(194, 17);
            this.vCheckBoxMagPro.TabIndex = 1;
            this.vCheckBoxMagPro.Text = "Magasin réservé aux professionnels";
            this.vCheckBoxMagPro.UseVisualStyleBackColor = true;
            // 
            // vCheckBoxMagGallerie
            // 
            this.vCheckBoxMagGallerie.AutoSize = true;
            this.vCheckBoxMagGallerie.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxMagGallerie.ImageFromIconPack = null;
            this.vCheckBoxMagGallerie.Location = new System.Drawing.Point(14, 73);
            this.vCheckBoxMagGallerie.Name = "vCheckBoxMagGallerie";
            this.vCheckBoxMagGallerie.Size = new System.Drawing.Size(228, 17);
            this.vCheckBoxMagGallerie.TabIndex = 2;
            this.vCheckBoxMagGallerie.Text = "Magasin situé dans une galerie marchande";
            this.vCheckBoxMagGallerie.UseVisualStyleBackColor = true;
            // 
            // vCheckBoxMagUsine
            // 
            this.vCheckBoxMagUsine.AutoSize = true;
            this.vCheckBoxMagUsine.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxMagUsine.ImageFromIconPack = null;
            this.vCheckBoxMagUsine.Location = new System.Drawing.Point(14, 27);
            this.vCheckBoxMagUsine.Name = "vCheckBoxMagUsine";
            this.vCheckBoxMagUsine.Size = new System.Drawing.Size(102, 17);
            this.vCheckBoxMagUsine.TabIndex = 0;
            this.vCheckBoxMagUsine.Text = "Magasin d\'usine";
            this.vCheckBoxMagUsine.UseVisualStyleBackColor = true;
            // 
            // ParamMagasinsModif
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.vContainer);
            this.Controls.Add(this.vGroupMain);
            this.IdTable = "m.no_magasin";
            this.Name = "ParamMagasinsModif";
            this.Size = new System.Drawing.Size(649, 470);
            this.AfterEnregistrement += new System.EventHandler(this.ParamMagasinsModif_AfterEnregistrement);
            this.vTabPage1.ResumeLayout(false);
            this.vGroupBox1.ResumeLayout(false);
            this.vGroupBox1.PerformLayout();
            this.vGroupBoxTels.ResumeLayout(false);
            this.vGroupBoxTels.PerformLayout();
            this.vGroupBoxImages.ResumeLayout(false);
            this.vGroupBoxImages.PerformLayout();
            this.vGroupBoxMonnaie.ResumeLayout(false);
            this.vGroupBoxMonnaie.PerformLayout();
            this.vContainer.ResumeLayout(false);
            this.vTabPage3.ResumeLayout(false);
            this.vSplitContainer1.Panel1.ResumeLayout(false);
            this.vSplitContainer1.Panel2.ResumeLayout(false);
            this.vSplitContainer1.ResumeLayout(false);
            this.vGroupBox2.ResumeLayout(false);
            this.vGroupBox3.ResumeLayout(false);
            this.vTabPage2.ResumeLayout(false);
            this.vTabPage4.ResumeLayout(false);
            this.vGroupBox5.ResumeLayout(false);
            this.vGroupBox4.ResumeLayout(false);
            this.vGroupBox4.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// "%nil%" is the value passed to the instructions when no depot or second currency is
        /// used; PrepareData resets these fields before each build.
        /// </summary>
        string _code_depot = "%nil%";
        string _monnaie2 = "%nil%";

		/// <summary>
		/// InitializeComponent has to run first, because every control used below, and
		/// TableSchema-bound fields, exist only after it.
		/// </summary>
		public ParamMagasinsModif() : base()
		{
			InitializeComponent();

			// The depot search starts disabled to match its unchecked check box. Setting the
			// initial state does not raise CheckedChanged, so the handler cannot do this.
			avSimpleMagCodeDepot.Enabled = false;
            // Column order here fixes the SqlData indexes read in ReceiptSQLData; inserting or
            // moving a column shifts every later index. The three photo joins use types 1, 2 and
            // 3, which land in SqlData[20], [21] and [22] and go to the ticket logo, the label
            // logo and the main logo in that order.
            SqlSelect = string.Format("m.code_magasin, m.nom, m.adresse1, m.adresse2, m.adresse3, m.code_postal, m.ville, m.tel1, m.tel2, m.tel3, m.fax, m.mail1, m.web1, m.no_societe, m.no_pays, m.no_monnaies, m.no_double_monnaie, m.code_depot, m.no_magasin, m.jourouverture, mp1.no_sequencephoto, mp2.no_sequencephoto, mp3.no_sequencephoto, m.attrs, m.situationgeo, m.taille FROM magasin AS m LEFT JOIN magasinphoto AS mp1 ON (m.no_magasin = mp1.no_magasin AND mp1.type = '{0}') LEFT JOIN magasinphoto AS mp2 ON (m.no_magasin = mp2.no_magasin AND mp2.type = '{1}') LEFT JOIN magasinphoto AS mp3 ON (m.no_magasin = mp3.no_magasin AND mp3.type = '{2}' )", 1, 2, 3);
		}

		/// <summary>
		/// Operations from this editor run at low priority.
		/// </summary>
		protected override RepCommon.Constantes.RepPriorities GetOpPriority()
		{
			return RepCommon.Constantes.RepPriorities.Low;
		}

		protected override string GetSQLTableName() 
		{
			return "magasin";
		}

		protected override string GetTitleOnCreate()
		{
			return LoadPack.Translate("Création d'un magasin");
		}

		protected override string GetTitleOnUpdate()
		{
			return LoadPack.Translate("Mise à jour d'un magasin");
		}

		protected override void OnOpeningCreation()
		{
			// Defaults come from the current user's behaviour settings. They are set before
			// base.OnOpeningCreation runs.
			avPays1.Choix = Parametre.CurrentUser.Params.Comportement.PaysDefaut;
			avRechercheMonnaie.Choix = Parametre.CurrentUser.Params.Comportement.MonnaieDefaut;
			// The second currency is preset to the default currency but stays disabled until its
			// box is checked. PrepareData sends "%nil%" while the box is unchecked, whatever this
			// holds.
			avRechercheMonnaie2.Choix = Parametre.CurrentUser.Params.Comportement.MonnaieDefaut;
            avRechercheSte.Choix = Parametre.CurrentUser.Params.Comportement.SocieteDefaut;
            // The default depot is filled in even though the depot search is disabled. It only
            // counts once the depot box is checked.
            avSimpleMagCodeDepot.Choix = Parametre.CurrentUser.Params.Comportement.DepotDefaut;

            // Jours d'ouverture par défaut
            vDimanche.Checked = false;
            vLundi.Checked = true;
            vMardi.Checked = true;
            vMercredi.Checked = true;
            vJeudi.Checked = true;
            vVendredi.Checked = true;
            vSamedi.Checked = true;

			base.OnOpeningCreation();

			// This runs after base.OnOpeningCreation and completes asynchronously, so the code
			// field holds its default until MaxMagReader_DatasReady fires.
			LienSGBDM.SQLReader maxMagReader = new LienSGBDM.SQLReader(RepGestionSQL.TypeQuery.Scalar, "SELECT COALESCE(MAX(code_magasin), 0) FROM magasin");
			maxMagReader.DatasReady += new LienSGBDM.SQLReader.DataReadyEventHandler(MaxMagReader_DatasReady);
			// The query runs against the form's owner window, and its result arrives in
			// MaxMagReader_DatasReady.
			maxMagReader.BeginExecute(this.GetWindow().Owner);

			vContainer.PublishContextChanged(this);
		}

		private void MaxMagReader_DatasReady(LienSGBDM.SQLReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult)
		{
			// The next free code is the highest existing code plus one; with an empty table
			// COALESCE gives 0, so the first store gets code 1. Example: codes 1, 2 and 7 exist,
			// so the new store gets 8.
			int idxMag = Convert.ToInt32(SqlDataResult.ScalarResult) + 1;
			vNumericUpDownCodeMag.Value = idxMag;
			// The snapshot is taken after the code is set so that the computed code alone does not
			// count as a user change.
			base.SnapData();

            // Publie les param user car l'appel à SnapData fait perdre la valeur NULL des options
            ParamsUsers.Chargement("", "", TemplateObjet.ParamsControl.ParamLocation.CurrentSite);
		}

		/// <summary>
		/// Same order as creation: the base opening runs first, then the tab container publishes
		/// the context.
		/// </summary>
		protected override void OnOpeningUpdate()
		{
			base.OnOpeningUpdate();
			vContainer.PublishContextChanged(this);
		}

		public override bool ContainHasBeenModified()
		{
			// Without a snapshot detector there is nothing to compare against, so only the base
			// check applies.
			if (_SameDataDetector != null)
			{
                // PrepareData must run before the instructions are built, because they read
                // _code_depot and _monnaie2 from it.
                PrepareData();
				RepGestionBase.Replication.Instructions instr = null;
				// A new store is compared through its add instructions, and an existing one
				// through its update instructions built on _Reference.
				if (IsInCreation)
				{
					instr = InstructionsAdd();
				}
				else
				{
					instr = InstructionsUpdate(_Reference as string);
				}

			    // The form counts as modified when the instructions it would produce differ from
			    // the snapshot; otherwise the base check decides.
			    if (!_SameDataDetector.IsSame(instr))
			    {
			        return true;
			    }
			}
			return base.ContainHasBeenModified();
		}

		protected override void ReceiptSQLData(string[] SqlData)
		{
			// The base load runs before the controls are filled from the columns in SqlSelect
			// order.
			base.ReceiptSQLData(SqlData);
			// Uses +=, so each call adds another space and name to the hidden group title.
			vGroupMain.Text += " " + SqlData [1];
			vNumericUpDownCodeMag.Value = Convert.ToDecimal(SqlData [0]);
			// The store code cannot be edited once the store exists; only new stores get an
			// editable code.
			vNumericUpDownCodeMag.Enabled = false;
			vTextBoxEnseigne.Text = SqlData [1];
			vTextBoxAdr1.Text = SqlData [2];
			vTextBoxAdr2.Text = SqlData [3];
			vTextBoxAdr3.Text = SqlData [4];
			vTextBoxCP.Text = SqlData [5];
			vTextBoxVille.Text = SqlData [6];
			avPhoneTelBureau.Number = SqlData [7];
			avPhoneTelPortable.Number = SqlData [8];
			avPhoneTelAutre.Number = SqlData [9];
			avPhoneFax.Number = SqlData [10];
			vTextBoxEmail1.Text = SqlData [11];
			vTextBoxWeb1.Text = SqlData [12];
			// Columns 13 to 15 are lookup keys for company, country and currency, set directly as
			// the search controls' choices.
			avRechercheSte.Choix = SqlData [13];
			avPays1.Choix = SqlData [14];
			avRechercheMonnaie.Choix = SqlData [15];
			
			// An empty second currency column means the option is off; the check change also
			// disables the search box and resets it.
			if (SqlData [16] != "")
			{
				vCheckBoxUseMoney2.Checked = true;
				avRechercheMonnaie2.Choix = SqlData [16];
			}
			else
			{
				vCheckBoxUseMoney2.Checked = false;
			}
			
			// When the depot is empty the check box is left as it is.
			if (SqlData [17] != "")
			{
				// Checking the box also enables the depot search through
				// vCheckBoxCodeDepot_CheckedChanged.
				vCheckBoxCodeDepot.Checked = true;
				avSimpleMagCodeDepot.Choix = SqlData [17];
			}

            // Charge les param utilisateur
            ParamsUsers.Chargement(SqlData[18], "", TemplateObjet.ParamsControl.ParamLocation.CurrentSite);

            // Every day is cleared first so that days checked by the creation defaults or a
            // previous load do not stay checked when their bit is absent.
            vDimanche.Checked = false;
            vLundi.Checked = false;
            vMardi.Checked = false;
            vMercredi.Checked = false;
            vJeudi.Checked = false;
            vVendredi.Checked = false;
            vSamedi.Checked = false;

            // Opening days are a bit mask with Sunday as bit 1 up to Saturday as bit 64, matching
            // JourOuverture. Example: 126 means Monday to Saturday, and 127 means every day.
            int value = Convert.ToInt32(SqlData[19]);
            if ((value & 1) != 0)
                vDimanche.Checked = true;
            if ((value & 2) != 0)
                vLundi.Checked = true;
            if ((value & 4) != 0)
                vMardi.Checked = true;
            if ((value & 8) != 0)
                vMercredi.Checked = true;
            if ((value & 16) != 0)
                vJeudi.Checked = true;
            if ((value & 32) != 0)
                vVendredi.Checked = true;
            if ((value & 64) != 0)
                vSamedi.Checked = true;

            // Columns 20 to 22 come from the LEFT JOINs, so a store without a photo of a given
            // type yields that join's empty value.
            vLogoTicket.SetNoDiaporama((string)SqlData [20]);
            vLogoEtiquette.SetNoDiaporama((string)SqlData [21]);
            vPictureBoxLogo.SetNoDiaporama((string)SqlData [22]);

            // Attributs divers
            MagasinAttributes attrs = (MagasinAttributes)Convert.ToInt32(SqlData[23]);
            MagasinSituationsGeo situationGeo = (MagasinSituationsGeo)Convert.ToInt32(SqlData[24]);
            MagasinTailles taille = (MagasinTailles)Convert.ToInt32(SqlData[25]);

            // Each box is set from its own flag, so all three are overwritten on every load. For
            // example, attrs holding Pro and Usine checks those two boxes and clears Gallerie.
            vCheckBoxMagPro.Checked = ((attrs & MagasinAttributes.Pro) > 0);
            vCheckBoxMagUsine.Checked = ((attrs & MagasinAttributes.Usine) > 0);
            vCheckBoxMagGallerie.Checked = ((attrs & MagasinAttributes.Gallerie) > 0);

            // Items are matched by enum value, the same type the instruction builders cast
            // SelectedItem back to.
            avComboBoxEnumSituationGeo.SelectedItem = situationGeo;
            avComboBoxEnumTaille.SelectedItem = taille;
		}

		protected override void PrepareData()
		{
			// The base preparation runs first. Both fields are then overwritten on every call, so
			// unchecking a box after a previous build returns its field to "%nil%".
			base.PrepareData();
			
			if (vCheckBoxCodeDepot.Checked)
			{
				_code_depot = avSimpleMagCodeDepot.Choix;
			}
			else
			{
				_code_depot = "%nil%";
			}
			
			if (vCheckBoxUseMoney2.Checked)
			{
				_monnaie2 = avRechercheMonnaie2.Choix;
			}
			else
			{
				_monnaie2 = "%nil%";
			}
			
		}

		protected override bool CheckData()
		{
			// No check returns early, so every failing lookup gets its own CheckMustExist call and
			// the result is false if any one fails.
			bool rv = true;
			
			//Verifie les controles AvRecherche
			if (vCheckBoxUseMoney2.Checked == true && avRechercheMonnaie2.CheckMustExist(true) == false)
				rv = false;
			
			// The main currency, country and company are checked unconditionally. Only the second
			// currency and the depot depend on their check boxes.
			if (avRechercheMonnaie.CheckMustExist(true) == false)
				rv = false;
			
			if (avPays1.CheckMustExist(true) == false)
				rv = false;
			
			if (avRechercheSte.CheckMustExist(true) == false)
				rv = false;
				
			//Verifie le controle du dépôt
			if (vCheckBoxCodeDepot.Checked)
			{
				if (avSimpleMagCodeDepot.CheckMustExist(true) == false)
					rv = false;
				
				//Verifie que le code magasin/dépot choisie n'est pas le code du magasin actuelle
				if (rv == true)
				{
					// A store cannot name its own code as its depot. This runs only once the
					// chosen depot is known to exist.
					if (avSimpleMagCodeDepot.Choix == vNumericUpDownCodeMag.ValueInt.ToString())
					{
						new ObnoTor.VCtrlHotSpot(avSimpleMagCodeDepot, 150994947);
						rv = false;
					}
				}
			}
			
			// An empty store name is refused and its field is marked.
			if (vTextBoxEnseigne.Text == "")
			{
				new ObnoTor.VCtrlHotSpot(vTextBoxEnseigne, 150994945);
				rv = false;
			}
				
			return rv;
		}

        protected override RepGestionBase.Replication.Instructions InstructionsAdd()
        {
            // The base builds the instruction groups, and the options save is appended to group 0.
            RepGestionBase.Replication.Instructions instr = base.InstructionsAdd();
            // Store-level options are saved in the same first instruction group as the store row,
            // so both replicate together.
            instr[0].Instructions.Add(ParamsUsers.InstSave());

            return instr;
        }

        protected override RepGestionBase.Replication.Instructions InstructionsUpdate(string reference) 
		{
            RepGestionBase.Replication.Instructions instr = base.InstructionsUpdate(reference);
            // As with creation, the options are saved with the store row in group 0.
            instr[0].Instructions.Add(ParamsUsers.InstSave());

            return instr;
		}

        protected override RepGestionBase.Replication.Instruction InstructionAdd()
        {
            // The attribute flags are rebuilt from the three check boxes each time, so an
            // unchecked box always clears its flag.
            MagasinAttributes attrs = 0;
            if (vCheckBoxMagGallerie.Checked)
                attrs |= MagasinAttributes.Gallerie;
            if (vCheckBoxMagPro.Checked)
                attrs |= MagasinAttributes.Pro;
            if (vCheckBoxMagUsine.Checked)
                attrs |= MagasinAttributes.Usine;

            // Arguments follow GestionBase.Add.Magasin's order. The three photos go as ticket,
            // label and main logo, matching the SqlSelect joins. Only the name is trimmed; the
            // other texts are sent as typed.
            return GestionBase.Add.Magasin((int)vNumericUpDownCodeMag.ValueInt, avRechercheSte.Choix, avPays1.Choix, avRechercheMonnaie.Choix, _monnaie2,
                vTextBoxEnseigne.Text.Trim(), vTextBoxAdr1.Text, vTextBoxAdr2.Text, vTextBoxAdr3.Text, vTextBoxCP.Text, vTextBoxVille.Text,
            avPhoneTelBureau.Number, avPhoneTelPortable.Number, avPhoneTelAutre.Number,
                avPhoneFax.Number, vTextBoxEmail1.Text, vTextBoxWeb1.Text, _code_depot, JourOuverture(),
				vLogoTicket.GetNoDiaporama(), vLogoEtiquette.GetNoDiaporama(),
                vPictureBoxLogo.GetNoDiaporama(), attrs,
                                                                       (MagasinSituationsGeo) avComboBoxEnumSituationGeo.SelectedItem,
                                                                       (MagasinTailles) avComboBoxEnumTaille.SelectedItem);
        }

		/// <summary>
		/// Builds the flags the same way as InstructionAdd, then passes the same values plus the
		/// reference. The code comes from the numeric field, which ReceiptSQLData disabled, so it
		/// stays at the loaded value.
		/// </summary>
		protected override RepGestionBase.Replication.Instruction InstructionUpdate(string reference)
		{

            MagasinAttributes attrs = 0;
            if (vCheckBoxMagGallerie.Checked)
                attrs |= MagasinAttributes.Gallerie;
            if (vCheckBoxMagPro.Checked)
                attrs |= MagasinAttributes.Pro;
            if (vCheckBoxMagUsine.Checked)
                attrs |= MagasinAttributes.Usine;   
           
            return GestionBase.Update.Magasin((int)vNumericUpDownCodeMag.ValueInt, avRechercheSte.Choix, avPays1.Choix, avRechercheMonnaie.Choix, _monnaie2,
                vTextBoxEnseigne.Text.Trim(), vTextBoxAdr1.Text, vTextBoxAdr2.Text, vTextBoxAdr3.Text, vTextBoxCP.Text, vTextBoxVille.Text,
			avPhoneTelBureau.Number, avPhoneTelPortable.Number, avPhoneTelAutre.Number,
                avPhoneFax.Number, vTextBoxEmail1.Text, vTextBoxWeb1.Text, _code_depot, JourOuverture(),
				vLogoTicket.GetNoDiaporama(), vLogoEtiquette.GetNoDiaporama(), vPictureBoxLogo.GetNoDiaporama(), attrs,
                                                                       (MagasinSituationsGeo) avComboBoxEnumSituationGeo.SelectedItem,
                                                                       (MagasinTailles) avComboBoxEnumTaille.SelectedItem, reference);
		}

		protected override RepGestionBase.Replication.Instruction InstructionDelete(string reference, string Quarantaine)
		{
			// Deletion passes the reference and the quarantine value straight through, with no
			// form data.
			return GestionBase.Delete.Magasin(reference, Quarantaine);
		}

		#region Handle Controls Event

		private void vCheckBoxUseMoney2_CheckedChanged(object sender, System.EventArgs e)
		{
			if (vCheckBoxUseMoney2.Checked)
			{
				avRechercheMonnaie2.Enabled = true;
			}
			else
			{
				// Unchecking clears the chosen second currency as well as disabling the search.
				// Rechecking starts from an empty choice.
				avRechercheMonnaie2.ResetObject();
				avRechercheMonnaie2.Enabled = false;
			}
		}

		private void vCheckBoxCodeDepot_CheckedChanged(object sender, System.EventArgs e)
		{
			if (vCheckBoxCodeDepot.Checked)
			{
				avSimpleMagCodeDepot.Enabled = true;
			}
			else
			{
				// Unchecking only disables the depot search and keeps its choice. PrepareData then
				// sends "%nil%" instead.
				avSimpleMagCodeDepot.Enabled = false;
			}
		}
		#endregion

		void ParamMagasinsModif_AfterEnregistrement(object sender, EventArgs e)
		{
			// The options are applied through the owner window's message loop after saving, not
			// inside the save event itself.
			this.FindForm().Owner.BeginInvoke(new System.Threading.ThreadStart(InvokeParam));
		}

		void InvokeParam()
		{
			try
			{
				// Options are applied to the running session only when the saved store is this
				// workstation's own store.
				if ((string)_Reference == LienSGBDM.SGBDM.Replicateur.CurrentService.NoMagasin)
				{
					// The session parameters are merged into the form's options, and the result is
					// then cloned into the session.
					ParamsUsers.Options.Merge(Parametre.CurrentUser.Params);
					// A clone is stored so that later edits in this form do not change the live
					// session parameters.
					Parametre.CurrentUser.Params = (TemplateObjet.ParamsControl.ParamsValues)ParamsUsers.Options.Clone();
					// Plug-ins receive the new session parameters, and then the theme is
					// reapplied.
					PlugIns.PluginManager.DefaultManager.ApplyOptions(Parametre.CurrentUser.Params);
					Parametre.Params.AppliquerTheme();
				}
			}
			catch (Exception ex)
    		{
				// A failure while applying options is logged and does not undo the save that has
				// already happened.
				logger.RensarenLogs.logs.AddError(ex);
    		}
		}

        /// <summary>
        /// Builds the bit mask read back in ReceiptSQLData: Sunday 1, Monday 2, Tuesday 4,
        /// Wednesday 8, Thursday 16, Friday 32, Saturday 64. The creation defaults give
        /// 2+4+8+16+32+64 = 126.
        /// </summary>
        private int JourOuverture()
        {
            // Each checked day adds its bit. For example, Sunday and Saturday only give 1 + 64 =
            // 65.
            int r = 0;

            if (vDimanche.Checked)
                r += 1;
            if (vLundi.Checked)
                r += 2;
            if (vMardi.Checked)
                r += 4;
            if (vMercredi.Checked)
                r += 8;
            if (vJeudi.Checked)
                r += 16;
            if (vVendredi.Checked)
                r += 32;
            if (vSamedi.Checked)
                r += 64;

            return r;
        }
	}
}
