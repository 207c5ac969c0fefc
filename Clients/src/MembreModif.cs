/*
 * Provides the create-and-edit screen for a member of a client family, bound to the membre table.
 * On creation, CreationTClassWrite returns an empty TMembre at once and starts two queries: one
 * reads the default card type options, the other reads the family head's pricing and flag.
 * reader_DatasReady then puts the defaults on the controls and copies them into the record through
 * Implementation. On modification, ModificationTClassWrite loads the record and DataLoaded puts
 * its fields on the controls. Implementation copies the controls back into the record, and
 * CheckData flags invalid fields. The fields _Membre, _No_FamilleClient and _OptionCarteSelect
 * carry state between these steps, and event handlers reformat names, derive the sex from the
 * title, warn on odd dates, keep the age current and lay out the phone boxes.
 */
using System;
using System.Text;
using System.Windows.Forms;
using LienSGBDM;
using TemplateRecord;
using GestionBase.ClassWrite;
using ObnoTor;
using LienSGBDM.UIs;

namespace Clients
{
    /// <summary>
    /// Inherits from RecordTClassWrite, which supplies TableSchema, _Reference, IsInCreation and
    /// the AfterCreation event used below; the protected overrides are the hooks this screen fills
    /// in.
    /// </summary>
    public class MembreModif : RecordTClassWrite
    {
        private SchemaTextBox vTextBoxPrenom;
        private MelnoBex.VLabel vLabelPrenom;
        private SchemaTextBox vTextBoxNom;
        private MelnoBex.VLabel vLabelNom;
        private SchemaTextBox vTextBoxIdent;
        private MelnoBex.VLabel vLabelIdent;
        private MelnoBex.VLabel vLabelTel;
        private MelnoBex.VLabel vLabelTel2;
        private MelnoBex.VRadioButton vRadioButtonFemme;
        private MelnoBex.VRadioButton vRadioButtonInconnu;
        private MelnoBex.VRadioButton vRadioButtonHomme;
        private MelnoBex.VGroupBox vGroupBoxCoordTel;
        private MelnoBex.VGroupBox vGroupBoxSexe;
        private System.ComponentModel.IContainer components;
        private MelnoBex.VButton vButtonCheckNames;
        private ObnoTor.FormFlottante.ConteneurTabForm vTabFormConteneur;
        private SchemaTextBox vTextBoxEMail;
        private MelnoBex.VLabel vLabelEMail;
        private MelnoBex.VGroupBox vGroupMain;
        private MelnoBex.VGroupBox vGroupBoxInfosComp;
        private RenraLix.AvComboMonth avComboMonthMM3;
        private RenraLix.AvComboMonth avComboMonthMM2;
        private RenraLix.AvComboMonth avComboMonthMM1;
        private MelnoBex.VNumericUpDown vNumericUpDownAge;
        private SchemaNumericUpDown vNumericUpDownAA1;
        private MelnoBex.VLabel vLabelEvt1;
        private SchemaNumericUpDown vNumericUpDownJJ1;
        private SchemaNumericUpDown vNumericUpDownAA3;
        private MelnoBex.VLabel vLabelAge;
        private MelnoBex.VLabel vLabelNee;
        private MelnoBex.VLabel vLabelEvt2;
        private SchemaNumericUpDown vNumericUpDownJJ2;
        private SchemaNumericUpDown vNumericUpDownAA2;
        private SchemaNumericUpDown vNumericUpDownJJ3;
        private MelnoBex.VGroupBox vGroupBoxCriteres;
        private MelnoBex.VLabel vLabelCrit3;
        private MelnoBex.VLabel vLabelCrit2;
        private MelnoBex.VLabel vLabelCrit1;
        private SchemaNumericUpDown vNumericUpDownCrit3;
        private SchemaNumericUpDown vNumericUpDownCrit1;
        private SchemaNumericUpDown vNumericUpDownCrit2;
        private MelnoBex.VGroupBox vGroupBoxTarif;
        private RenraLix.AvRechFile avRechercheTarification;
        private MelnoBex.VCheckBox vMailing;
        private MelnoBex.VTabPage vTabPage1;
        private SqlPhotosCollection.Diaporama diaporama1;
        private MelnoBex.VGroupBox vGroupeCarte;
        private RenraLix.AvRechFile avRechFileCarte;
        private MelnoBex.VSplitContainer vSplitContainer1;
        private RenraLix.AvPhone avPhoneTelPortable;
        private RenraLix.AvPhone avPhoneTelBureau;

        /// <summary>
        /// The member being edited. CreationTClassWrite, ModificationTClassWrite and Implementation
        /// each replace it, so it always refers to the latest record built or written.
        /// </summary>
        internal TMembre _Membre;
        /// <summary>
        /// The family number. On creation it comes from SetBrowseContext and feeds the head-member
        /// query; on modification DataLoaded takes it from the record. Implementation writes it
        /// back, so the member stays in the same family.
        /// </summary>
        private string _No_FamilleClient = "";           
        /// <summary>
        /// The family head's pricing, read by query 1 and used only as the default choice of the
        /// pricing picker.
        /// </summary>
        private string _No_Tarification = "";
        /// <summary>
        /// The options of the chosen card type. Query 0 or cartereader_DatasReady fills it, and
        /// Implementation passes it to ModifCarte.Create when a record is created.
        /// </summary>
        private GestionBase.Carte.TOptionCarte _OptionCarteSelect;
        /// <summary>
        /// The head member's flag from query 1. Only bit 0 is read, to set the default of the
        /// mailing box.
        /// </summary>
        private int _Flag;

        /// <summary>
        /// Builds the layout and wires the events. A split container at the top holds the name and
        /// phone groups on the left and the dates and criteria on the right, with the tab container
        /// below it. Each Schema control is tied to a column by Champs and to TableSchema. Only the
        /// Homme and Femme radio buttons, the first month combo and the three day and three year
        /// boxes have change handlers, so picking Inconnu or changing month 2 or 3 triggers nothing
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.vTextBoxPrenom = new LienSGBDM.UIs.SchemaTextBox();
            this.vLabelPrenom = new MelnoBex.VLabel();
            this.vTextBoxNom = new LienSGBDM.UIs.SchemaTextBox();
            this.vLabelNom = new MelnoBex.VLabel();
            this.vTextBoxIdent = new LienSGBDM.UIs.SchemaTextBox();
            this.vLabelIdent = new MelnoBex.VLabel();
            this.vLabelTel2 = new MelnoBex.VLabel();
            this.vLabelTel = new MelnoBex.VLabel();
            this.vRadioButtonFemme = new MelnoBex.VRadioButton();
            this.vRadioButtonInconnu = new MelnoBex.VRadioButton();
            this.vRadioButtonHomme = new MelnoBex.VRadioButton();
            this.vGroupBoxCoordTel = new MelnoBex.VGroupBox();
            this.avPhoneTelPortable = new RenraLix.AvPhone();
            this.avPhoneTelBureau = new RenraLix.AvPhone();
            this.vTextBoxEMail = new LienSGBDM.UIs.SchemaTextBox();
            this.vLabelEMail = new MelnoBex.VLabel();
            this.vButtonCheckNames = new MelnoBex.VButton();
            this.vGroupBoxSexe = new MelnoBex.VGroupBox();
            this.vGroupMain = new MelnoBex.VGroupBox();
            this.vTabFormConteneur = new ObnoTor.FormFlottante.ConteneurTabForm();
            this.vTabPage1 = new MelnoBex.VTabPage();
            this.vMailing = new MelnoBex.VCheckBox();
            this.vGroupeCarte = new MelnoBex.VGroupBox();
            this.avRechFileCarte = new RenraLix.AvRechFile();
            this.vGroupBoxTarif = new MelnoBex.VGroupBox();
            this.avRechercheTarification = new RenraLix.AvRechFile();
            this.diaporama1 = new SqlPhotosCollection.Diaporama();
            this.vGroupBoxInfosComp = new MelnoBex.VGroupBox();
            this.avComboMonthMM3 = new RenraLix.AvComboMonth();
            this.avComboMonthMM2 = new RenraLix.AvComboMonth();
            this.avComboMonthMM1 = new RenraLix.AvComboMonth();
            this.vNumericUpDownAge = new MelnoBex.VNumericUpDown();
            this.vNumericUpDownAA1 = new LienSGBDM.UIs.SchemaNumericUpDown();
            this.vLabelEvt1 = new MelnoBex.VLabel();
            this.vNumericUpDownJJ1 = new LienSGBDM.UIs.SchemaNumericUpDown();
            this.vNumericUpDownAA3 = new LienSGBDM.UIs.SchemaNumericUpDown();
            this.vLabelAge = new MelnoBex.VLabel();
            this.vLabelNee = new MelnoBex.VLabel();
            this.vLabelEvt2 = new MelnoBex.VLabel();
            this.vNumericUpDownJJ2 = new LienSGBDM.UIs.SchemaNumericUpDown();
            this.vNumericUpDownAA2 = new LienSGBDM.UIs.SchemaNumericUpDown();
            this.vNumericUpDownJJ3 = new LienSGBDM.UIs.SchemaNumericUpDown();
            this.vGroupBoxCriteres = new MelnoBex.VGroupBox();
            this.vLabelCrit3 = new MelnoBex.VLabel();
            this.vLabelCrit2 = new MelnoBex.VLabel();
            this.vLabelCrit1 = new MelnoBex.VLabel();
            this.vNumericUpDownCrit3 = new LienSGBDM.UIs.SchemaNumericUpDown();
            this.vNumericUpDownCrit1 = new LienSGBDM.UIs.SchemaNumericUpDown();
            this.vNumericUpDownCrit2 = new LienSGBDM.UIs.SchemaNumericUpDown();
            this.vSplitContainer1 = new MelnoBex.VSplitContainer();
            this.vGroupBoxCoordTel.SuspendLayout();
            this.vGroupBoxSexe.SuspendLayout();
            this.vGroupMain.SuspendLayout();
            this.vTabFormConteneur.SuspendLayout();
            this.vTabPage1.SuspendLayout();
            this.vGroupeCarte.SuspendLayout();
            this.vGroupBoxTarif.SuspendLayout();
            this.vGroupBoxInfosComp.SuspendLayout();
            this.vGroupBoxCriteres.SuspendLayout();
            this.vSplitContainer1.Panel1.SuspendLayout();
            this.vSplitContainer1.Panel2.SuspendLayout();
            this.vSplitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // vTextBoxPrenom
            // 
            this.vTextBoxPrenom.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Prenom;
            this.vTextBoxPrenom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBoxPrenom.Champs = "prenom";
            this.vTextBoxPrenom.FileSchema = this.TableSchema;
            this.vTextBoxPrenom.ForceColor = false;
            this.vTextBoxPrenom.Location = new System.Drawing.Point(199, 35);
            this.vTextBoxPrenom.Name = "vTextBoxPrenom";
            this.vTextBoxPrenom.Size = new System.Drawing.Size(114, 20);
            this.vTextBoxPrenom.TabIndex = 6;
            this.vTextBoxPrenom.Leave += new System.EventHandler(this.vTextBoxPrenom_Leave);
            this.vTextBoxPrenom.TextChanged += new System.EventHandler(this.vTextBoxPrenom_TextChanged);
            // 
            // vLabelPrenom
            // 
            this.vLabelPrenom.BackColor = System.Drawing.Color.Transparent;
            this.vLabelPrenom.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelPrenom.Location = new System.Drawing.Point(196, 16);
            this.vLabelPrenom.Name = "vLabelPrenom";
            this.vLabelPrenom.Size = new System.Drawing.Size(62, 16);
            this.vLabelPrenom.TabIndex = 5;
            this.vLabelPrenom.Text = "&Prénom";
            this.vLabelPrenom.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // vTextBoxNom
            // 
            this.vTextBoxNom.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Upper;
            this.vTextBoxNom.Champs = "nom";
            this.vTextBoxNom.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.vTextBoxNom.FileSchema = this.TableSchema;
            this.vTextBoxNom.ForceColor = false;
            this.vTextBoxNom.Location = new System.Drawing.Point(52, 35);
            this.vTextBoxNom.Name = "vTextBoxNom";
            this.vTextBoxNom.Size = new System.Drawing.Size(111, 20);
            this.vTextBoxNom.TabIndex = 3;
            this.vTextBoxNom.Leave += new System.EventHandler(this.vTextBoxNom_Leave);
            this.vTextBoxNom.TextChanged += new System.EventHandler(this.vTextBoxNom_TextChanged);
            // 
            // vLabelNom
            // 
            this.vLabelNom.BackColor = System.Drawing.Color.Transparent;
            this.vLabelNom.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelNom.Location = new System.Drawing.Point(49, 16);
            this.vLabelNom.Name = "vLabelNom";
            this.vLabelNom.Size = new System.Drawing.Size(72, 16);
            this.vLabelNom.TabIndex = 2;
            this.vLabelNom.Text = "&Nom";
            this.vLabelNom.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // vTextBoxIdent
            // 
            this.vTextBoxIdent.Champs = "ident";
            this.vTextBoxIdent.FileSchema = this.TableSchema;
            this.vTextBoxIdent.ForceColor = false;
            this.vTextBoxIdent.Location = new System.Drawing.Point(9, 35);
            this.vTextBoxIdent.Name = "vTextBoxIdent";
            this.vTextBoxIdent.Size = new System.Drawing.Size(37, 20);
            this.vTextBoxIdent.TabIndex = 1;
            this.vTextBoxIdent.Leave += new System.EventHandler(this.vTextBoxIdent_Leave);
            // 
            // vLabelIdent
            // 
            this.vLabelIdent.BackColor = System.Drawing.Color.Transparent;
            this.vLabelIdent.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelIdent.Location = new System.Drawing.Point(6, 16);
            this.vLabelIdent.Name = "vLabelIdent";
            this.vLabelIdent.Size = new System.Drawing.Size(40, 16);
            this.vLabelIdent.TabIndex = 0;
            this.vLabelIdent.Text = "Id&ent.";
            this.vLabelIdent.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // vLabelTel2
            // 
            this.vLabelTel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabelTel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelTel2.Location = new System.Drawing.Point(155, 16);
            this.vLabelTel2.Name = "vLabelTel2";
            this.vLabelTel2.Size = new System.Drawing.Size(71, 16);
            this.vLabelTel2.TabIndex = 1;
            this.vLabelTel2.Text = "Tél. portable";
            this.vLabelTel2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // vLabelTel
            // 
            this.vLabelTel.BackColor = System.Drawing.Color.Transparent;
            this.vLabelTel.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelTel.Location = new System.Drawing.Point(6, 16);
            this.vLabelTel.Name = "vLabelTel";
            this.vLabelTel.Size = new System.Drawing.Size(103, 16);
            this.vLabelTel.TabIndex = 0;
            this.vLabelTel.Text = "Téléphone";
            this.vLabelTel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vRadioButtonFemme
            // 
            this.vRadioButtonFemme.AutoSize = true;
            this.vRadioButtonFemme.BackColor = System.Drawing.Color.Transparent;
            this.vRadioButtonFemme.Location = new System.Drawing.Point(190, 19);
            this.vRadioButtonFemme.Name = "vRadioButtonFemme";
            this.vRadioButtonFemme.Size = new System.Drawing.Size(59, 17);
            this.vRadioButtonFemme.TabIndex = 2;
            this.vRadioButtonFemme.TabStop = true;
            this.vRadioButtonFemme.Text = "&Femme";
            this.vRadioButtonFemme.UseVisualStyleBackColor = false;
            this.vRadioButtonFemme.CheckedChanged += new System.EventHandler(this.vRadioButtonFemme_CheckedChanged);
            // 
            // vRadioButtonInconnu
            // 
            this.vRadioButtonInconnu.AutoSize = true;
            this.vRadioButtonInconnu.BackColor = System.Drawing.Color.Transparent;
            this.vRadioButtonInconnu.Location = new System.Drawing.Point(6, 17);
            this.vRadioButtonInconnu.Name = "vRadioButtonInconnu";
            this.vRadioButtonInconnu.Size = new System.Drawing.Size(64, 17);
            this.vRadioButtonInconnu.TabIndex = 0;
            this.vRadioButtonInconnu.TabStop = true;
            this.vRadioButtonInconnu.Text = "&Inconnu";
            this.vRadioButtonInconnu.UseVisualStyleBackColor = false;
            // 
            // vRadioButtonHomme
            // 
            this.vRadioButtonHomme.AutoSize = true;
            this.vRadioButtonHomme.BackColor = System.Drawing.Color.Transparent;
            this.vRadioButtonHomme.Location = new System.Drawing.Point(96, 17);
            this.vRadioButtonHomme.Name = "vRadioButtonHomme";
            this.vRadioButtonHomme.Size = new System.Drawing.Size(61, 17);
            this.vRadioButtonHomme.TabIndex = 1;
            this.vRadioButtonHomme.TabStop = true;
            this.vRadioButtonHomme.Text = "&Homme";
            this.vRadioButtonHomme.UseVisualStyleBackColor = false;
            this.vRadioButtonHomme.CheckedChanged += new System.EventHandler(this.vRadioButtonHomme_CheckedChanged);
            // 
            // vGroupBoxCoordTel
            // 
            this.vGroupBoxCoordTel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBoxCoordTel.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxCoordTel.Controls.Add(this.avPhoneTelPortable);
            this.vGroupBoxCoordTel.Controls.Add(this.avPhoneTelBureau);
            this.vGroupBoxCoordTel.Controls.Add(this.vTextBoxEMail);
            this.vGroupBoxCoordTel.Controls.Add(this.vLabelEMail);
            this.vGroupBoxCoordTel.Controls.Add(this.vLabelTel);
            this.vGroupBoxCoordTel.Controls.Add(this.vLabelTel2);
            this.vGroupBoxCoordTel.Location = new System.Drawing.Point(0, 71);
            this.vGroupBoxCoordTel.Name = "vGroupBoxCoordTel";
            this.vGroupBoxCoordTel.Size = new System.Drawing.Size(319, 112);
            this.vGroupBoxCoordTel.TabIndex = 1;
            this.vGroupBoxCoordTel.TabStop = false;
            this.vGroupBoxCoordTel.Text = "Coordonnées téléphoni&ques";
            // 
            // avPhoneTelPortable
            // 
            this.avPhoneTelPortable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.avPhoneTelPortable.Champs = "tel1";
            this.avPhoneTelPortable.FileSchema = this.TableSchema;
            this.avPhoneTelPortable.ForceColor = false;
            this.avPhoneTelPortable.Location = new System.Drawing.Point(158, 35);
            this.avPhoneTelPortable.Name = "avPhoneTelPortable";
            this.avPhoneTelPortable.Number = "";
            this.avPhoneTelPortable.Size = new System.Drawing.Size(155, 20);
            this.avPhoneTelPortable.TabIndex = 14;
            // 
            // avPhoneTelBureau
            // 
            this.avPhoneTelBureau.Champs = "tel2";
            this.avPhoneTelBureau.FileSchema = this.TableSchema;
            this.avPhoneTelBureau.ForceColor = false;
            this.avPhoneTelBureau.Location = new System.Drawing.Point(9, 35);
            this.avPhoneTelBureau.Name = "avPhoneTelBureau";
            this.avPhoneTelBureau.Number = "";
            this.avPhoneTelBureau.Size = new System.Drawing.Size(143, 20);
            this.avPhoneTelBureau.TabIndex = 13;
            // 
            // vTextBoxEMail
            // 
            this.vTextBoxEMail.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Lower;
            this.vTextBoxEMail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBoxEMail.Champs = "mail";
            this.vTextBoxEMail.FileSchema = this.TableSchema;
            this.vTextBoxEMail.ForceColor = false;
            this.vTextBoxEMail.Location = new System.Drawing.Point(9, 85);
            this.vTextBoxEMail.Name = "vTextBoxEMail";
            this.vTextBoxEMail.Size = new System.Drawing.Size(304, 20);
            this.vTextBoxEMail.TabIndex = 5;
            // 
            // vLabelEMail
            // 
            this.vLabelEMail.AutoSize = true;
            this.vLabelEMail.BackColor = System.Drawing.Color.Transparent;
            this.vLabelEMail.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelEMail.Location = new System.Drawing.Point(6, 65);
            this.vLabelEMail.Name = "vLabelEMail";
            this.vLabelEMail.Size = new System.Drawing.Size(36, 13);
            this.vLabelEMail.TabIndex = 4;
            this.vLabelEMail.Text = "E-Mai&l";
            // 
            // vButtonCheckNames
            // 
            this.vButtonCheckNames.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vButtonCheckNames.IconSize = 32;
            this.vButtonCheckNames.ImageFromIconPack = null;
            this.vButtonCheckNames.Location = new System.Drawing.Point(169, 34);
            this.vButtonCheckNames.MultiLineLabel = true;
            this.vButtonCheckNames.Name = "vButtonCheckNames";
            this.vButtonCheckNames.Size = new System.Drawing.Size(21, 21);
            this.vButtonCheckNames.TabIndex = 4;
            this.vButtonCheckNames.TabStop = false;
            this.vButtonCheckNames.Text = "?";
            this.vButtonCheckNames.UseVisualStyleBackColor = true;
            this.vButtonCheckNames.Click += new System.EventHandler(this.vButtonCheckNames_Click);
            // 
            // vGroupBoxSexe
            // 
            this.vGroupBoxSexe.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxSexe.Controls.Add(this.vRadioButtonFemme);
            this.vGroupBoxSexe.Controls.Add(this.vRadioButtonInconnu);
            this.vGroupBoxSexe.Controls.Add(this.vRadioButtonHomme);
            this.vGroupBoxSexe.Location = new System.Drawing.Point(5, 9);
            this.vGroupBoxSexe.Name = "vGroupBoxSexe";
            this.vGroupBoxSexe.Size = new System.Drawing.Size(257, 43);
            this.vGroupBoxSexe.TabIndex = 0;
            this.vGroupBoxSexe.TabStop = false;
            this.vGroupBoxSexe.Text = "Sexe";
            // 
            // vGroupMain
            // 
            this.vGroupMain.BackColor = System.Drawing.Color.Transparent;
            this.vGroupMain.Controls.Add(this.vLabelIdent);
            this.vGroupMain.Controls.Add(this.vTextBoxIdent);
            this.vGroupMain.Controls.Add(this.vLabelNom);
            this.vGroupMain.Controls.Add(this.vTextBoxPrenom);
            this.vGroupMain.Controls.Add(this.vButtonCheckNames);
            this.vGroupMain.Controls.Add(this.vTextBoxNom);
            this.vGroupMain.Controls.Add(this.vLabelPrenom);
            this.vGroupMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.vGroupMain.Location = new System.Drawing.Point(0, 0);
            this.vGroupMain.Name = "vGroupMain";
            this.vGroupMain.Size = new System.Drawing.Size(319, 65);
            this.vGroupMain.TabIndex = 0;
            this.vGroupMain.TabStop = false;
            this.vGroupMain.Text = "Identifiant client";
            // 
            // vTabFormConteneur
            // 
            this.vTabFormConteneur.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vTabFormConteneur.Controls.Add(this.vTabPage1);
            this.vTabFormConteneur.Location = new System.Drawing.Point(0, 189);
            this.vTabFormConteneur.Name = "vTabFormConteneur";
            this.vTabFormConteneur.SelectedIndex = 0;
            this.vTabFormConteneur.Size = new System.Drawing.Size(639, 256);
            this.vTabFormConteneur.TabIndex = 1;
            // 
            // vTabPage1
            // 
            this.vTabPage1.Controls.Add(this.vMailing);
            this.vTabPage1.Controls.Add(this.vGroupeCarte);
            this.vTabPage1.Controls.Add(this.vGroupBoxTarif);
            this.vTabPage1.Controls.Add(this.diaporama1);
            this.vTabPage1.Controls.Add(this.vGroupBoxSexe);
            this.vTabPage1.Location = new System.Drawing.Point(4, 23);
            this.vTabPage1.Name = "vTabPage1";
            this.vTabPage1.Size = new System.Drawing.Size(631, 229);
            this.vTabPage1.TabIndex = 0;
            this.vTabPage1.Text = "Informations complémentaires";
            // 
            // vMailing
            // 
            this.vMailing.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vMailing.AutoSize = true;
            this.vMailing.BackColor = System.Drawing.Color.Transparent;
            this.vMailing.ImageFromIconPack = null;
            this.vMailing.Location = new System.Drawing.Point(5, 211);
            this.vMailing.Name = "vMailing";
            this.vMailing.Size = new System.Drawing.Size(206, 17);
            this.vMailing.TabIndex = 3;
            this.vMailing.Text = "Le client souhaite recevoir les mailin&gs";
            this.vMailing.UseVisualStyleBackColor = true;
            // 
            // vGroupeCarte
            // 
            this.vGroupeCarte.BackColor = System.Drawing.Color.Transparent;
            this.vGroupeCarte.Controls.Add(this.avRechFileCarte);
            this.vGroupeCarte.Location = new System.Drawing.Point(5, 107);
            this.vGroupeCarte.Name = "vGroupeCarte";
            this.vGroupeCarte.Size = new System.Drawing.Size(257, 43);
            this.vGroupeCarte.TabIndex = 2;
            this.vGroupeCarte.TabStop = false;
            this.vGroupeCarte.Text = "T&ype de carte client par défaut";
            // 
            // avRechFileCarte
            // 
            this.avRechFileCarte.BackColor = System.Drawing.SystemColors.Control;
            this.avRechFileCarte.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFileCarte.IgnoreRef = "";
            this.avRechFileCarte.Location = new System.Drawing.Point(6, 16);
            this.avRechFileCarte.Name = "avRechFileCarte";
            this.avRechFileCarte.PreActiveRechereche = false;
            this.avRechFileCarte.Size = new System.Drawing.Size(243, 21);
            this.avRechFileCarte.TabIndex = 0;
            this.avRechFileCarte.TableToUse = RenraLix.AvRechFile.table.TypeCarte;
            this.avRechFileCarte.Titre = "";
            this.avRechFileCarte.DataValidated += new System.EventHandler(this.avRechFileCarte_DataValidated);
            // 
            // vGroupBoxTarif
            // 
            this.vGroupBoxTarif.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxTarif.Controls.Add(this.avRechercheTarification);
            this.vGroupBoxTarif.Location = new System.Drawing.Point(5, 58);
            this.vGroupBoxTarif.Name = "vGroupBoxTarif";
            this.vGroupBoxTarif.Size = new System.Drawing.Size(257, 43);
            this.vGroupBoxTarif.TabIndex = 1;
            this.vGroupBoxTarif.TabStop = false;
            this.vGroupBoxTarif.Text = "Tarificati&on";
            // 
            // avRechercheTarification
            // 
            this.avRechercheTarification.BackColor = System.Drawing.SystemColors.Control;
            this.avRechercheTarification.FormSize = new System.Drawing.Size(0, 0);
            this.avRechercheTarification.IgnoreRef = "";
            this.avRechercheTarification.Location = new System.Drawing.Point(6, 16);
            this.avRechercheTarification.Name = "avRechercheTarification";
            this.avRechercheTarification.PreActiveRechereche = false;
            this.avRechercheTarification.Size = new System.Drawing.Size(243, 21);
            this.avRechercheTarification.TabIndex = 0;
            this.avRechercheTarification.TableToUse = RenraLix.AvRechFile.table.Tarification;
            this.avRechercheTarification.Titre = "";
            // 
            // diaporama1
            // 
            this.diaporama1.AllowDrop = true;
            this.diaporama1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.diaporama1.BackColor = System.Drawing.SystemColors.Window;
            this.diaporama1.Location = new System.Drawing.Point(268, 3);
            this.diaporama1.Modifiable = SqlPhotosCollection.DiaporamaModifiableState.Always;
            this.diaporama1.Name = "diaporama1";
            this.diaporama1.OnePictureOnly = true;
            this.diaporama1.PhotosSizeMax = 0;
            this.diaporama1.Size = new System.Drawing.Size(362, 223);
            this.diaporama1.SlideTime = 2000;
            this.diaporama1.TabIndex = 4;
            this.diaporama1.TitleDiaporamaByDefault = "Diaporama";
            // 
            // vGroupBoxInfosComp
            // 
            this.vGroupBoxInfosComp.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxInfosComp.Controls.Add(this.avComboMonthMM3);
            this.vGroupBoxInfosComp.Controls.Add(this.avComboMonthMM2);
            this.vGroupBoxInfosComp.Controls.Add(this.avComboMonthMM1);
            this.vGroupBoxInfosComp.Controls.Add(this.vNumericUpDownAge);
            this.vGroupBoxInfosComp.Controls.Add(this.vNumericUpDownAA1);
            this.vGroupBoxInfosComp.Controls.Add(this.vLabelEvt1);
            this.vGroupBoxInfosComp.Controls.Add(this.vNumericUpDownJJ1);
            this.vGroupBoxInfosComp.Controls.Add(this.vNumericUpDownAA3);
            this.vGroupBoxInfosComp.Controls.Add(this.vLabelAge);
            this.vGroupBoxInfosComp.Controls.Add(this.vLabelNee);
            this.vGroupBoxInfosComp.Controls.Add(this.vLabelEvt2);
            this.vGroupBoxInfosComp.Controls.Add(this.vNumericUpDownJJ2);
            this.vGroupBoxInfosComp.Controls.Add(this.vNumericUpDownAA2);
            this.vGroupBoxInfosComp.Controls.Add(this.vNumericUpDownJJ3);
            this.vGroupBoxInfosComp.Dock = System.Windows.Forms.DockStyle.Top;
            this.vGroupBoxInfosComp.Location = new System.Drawing.Point(0, 0);
            this.vGroupBoxInfosComp.Name = "vGroupBoxInfosComp";
            this.vGroupBoxInfosComp.Size = new System.Drawing.Size(316, 126);
            this.vGroupBoxInfosComp.TabIndex = 1;
            this.vGroupBoxInfosComp.TabStop = false;
            this.vGroupBoxInfosComp.Text = "Principales &dates";
            // 
            // avComboMonthMM3
            // 
            this.avComboMonthMM3.BackColor = System.Drawing.SystemColors.Control;
            this.avComboMonthMM3.Location = new System.Drawing.Point(160, 96);
            this.avComboMonthMM3.MaximumSize = new System.Drawing.Size(10000, 21);
            this.avComboMonthMM3.MinimumSize = new System.Drawing.Size(10, 21);
            this.avComboMonthMM3.Name = "avComboMonthMM3";
            this.avComboMonthMM3.Size = new System.Drawing.Size(94, 21);
            this.avComboMonthMM3.TabIndex = 12;
            // 
            // avComboMonthMM2
            // 
            this.avComboMonthMM2.BackColor = System.Drawing.SystemColors.Control;
            this.avComboMonthMM2.Location = new System.Drawing.Point(160, 70);
            this.avComboMonthMM2.MaximumSize = new System.Drawing.Size(10000, 21);
            this.avComboMonthMM2.MinimumSize = new System.Drawing.Size(10, 21);
            this.avComboMonthMM2.Name = "avComboMonthMM2";
            this.avComboMonthMM2.Size = new System.Drawing.Size(94, 21);
            this.avComboMonthMM2.TabIndex = 8;
            // 
            // avComboMonthMM1
            // 
            this.avComboMonthMM1.BackColor = System.Drawing.SystemColors.Control;
            this.avComboMonthMM1.Location = new System.Drawing.Point(160, 19);
            this.avComboMonthMM1.MaximumSize = new System.Drawing.Size(10000, 21);
            this.avComboMonthMM1.MinimumSize = new System.Drawing.Size(10, 21);
            this.avComboMonthMM1.Name = "avComboMonthMM1";
            this.avComboMonthMM1.Size = new System.Drawing.Size(94, 21);
            this.avComboMonthMM1.TabIndex = 2;
            this.avComboMonthMM1.DataChanged += new System.EventHandler(this.avComboMonth1_DataChanged);
            // 
            // vNumericUpDownAge
            // 
            this.vNumericUpDownAge.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDownAge.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDownAge.Location = new System.Drawing.Point(108, 43);
            this.vNumericUpDownAge.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.vNumericUpDownAge.Name = "vNumericUpDownAge";
            this.vNumericUpDownAge.Size = new System.Drawing.Size(46, 20);
            this.vNumericUpDownAge.TabIndex = 5;
            // 
            // vNumericUpDownAA1
            // 
            this.vNumericUpDownAA1.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDownAA1.Champs = "aa1";
            this.vNumericUpDownAA1.FileSchema = this.TableSchema;
            this.vNumericUpDownAA1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDownAA1.Location = new System.Drawing.Point(260, 20);
            this.vNumericUpDownAA1.Name = "vNumericUpDownAA1";
            this.vNumericUpDownAA1.Size = new System.Drawing.Size(50, 20);
            this.vNumericUpDownAA1.TabIndex = 3;
            this.vNumericUpDownAA1.ThousandsSeparator = false;
            this.vNumericUpDownAA1.ValueChanged += new System.EventHandler(this.vNumericUpDownAA1_ValueChanged);
            // 
            // vLabelEvt1
            // 
            this.vLabelEvt1.BackColor = System.Drawing.Color.Transparent;
            this.vLabelEvt1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelEvt1.Location = new System.Drawing.Point(6, 69);
            this.vLabelEvt1.Name = "vLabelEvt1";
            this.vLabelEvt1.Size = new System.Drawing.Size(97, 20);
            this.vLabelEvt1.TabIndex = 6;
            this.vLabelEvt1.Text = "Evènement 1";
            this.vLabelEvt1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vNumericUpDownJJ1
            // 
            this.vNumericUpDownJJ1.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDownJJ1.Champs = "jj1";
            this.vNumericUpDownJJ1.FileSchema = this.TableSchema;
            this.vNumericUpDownJJ1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDownJJ1.Location = new System.Drawing.Point(108, 19);
            this.vNumericUpDownJJ1.Name = "vNumericUpDownJJ1";
            this.vNumericUpDownJJ1.Size = new System.Drawing.Size(46, 20);
            this.vNumericUpDownJJ1.TabIndex = 1;
            this.vNumericUpDownJJ1.ValueChanged += new System.EventHandler(this.vNumericUpDownJJ1_ValueChanged);
            // 
            // vNumericUpDownAA3
            // 
            this.vNumericUpDownAA3.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDownAA3.Champs = "aa3";
            this.vNumericUpDownAA3.FileSchema = this.TableSchema;
            this.vNumericUpDownAA3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDownAA3.Location = new System.Drawing.Point(260, 96);
            this.vNumericUpDownAA3.Name = "vNumericUpDownAA3";
            this.vNumericUpDownAA3.Size = new System.Drawing.Size(50, 20);
            this.vNumericUpDownAA3.TabIndex = 13;
            this.vNumericUpDownAA3.ThousandsSeparator = false;
            this.vNumericUpDownAA3.ValueChanged += new System.EventHandler(this.vNumericUpDownAA3_ValueChanged);
            // 
            // vLabelAge
            // 
            this.vLabelAge.BackColor = System.Drawing.Color.Transparent;
            this.vLabelAge.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelAge.Location = new System.Drawing.Point(6, 43);
            this.vLabelAge.Name = "vLabelAge";
            this.vLabelAge.Size = new System.Drawing.Size(80, 20);
            this.vLabelAge.TabIndex = 4;
            this.vLabelAge.Text = "Age";
            this.vLabelAge.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vLabelNee
            // 
            this.vLabelNee.BackColor = System.Drawing.Color.Transparent;
            this.vLabelNee.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelNee.Location = new System.Drawing.Point(6, 19);
            this.vLabelNee.Name = "vLabelNee";
            this.vLabelNee.Size = new System.Drawing.Size(80, 20);
            this.vLabelNee.TabIndex = 0;
            this.vLabelNee.Text = "Né(e) le";
            this.vLabelNee.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vLabelEvt2
            // 
            this.vLabelEvt2.BackColor = System.Drawing.Color.Transparent;
            this.vLabelEvt2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelEvt2.Location = new System.Drawing.Point(6, 97);
            this.vLabelEvt2.Name = "vLabelEvt2";
            this.vLabelEvt2.Size = new System.Drawing.Size(97, 20);
            this.vLabelEvt2.TabIndex = 10;
            this.vLabelEvt2.Text = "Evènement 2";
            this.vLabelEvt2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vNumericUpDownJJ2
            // 
            this.vNumericUpDownJJ2.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDownJJ2.Champs = "jj2";
            this.vNumericUpDownJJ2.FileSchema = this.TableSchema;
            this.vNumericUpDownJJ2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDownJJ2.Location = new System.Drawing.Point(108, 69);
            this.vNumericUpDownJJ2.Name = "vNumericUpDownJJ2";
            this.vNumericUpDownJJ2.Size = new System.Drawing.Size(46, 20);
            this.vNumericUpDownJJ2.TabIndex = 7;
            this.vNumericUpDownJJ2.ValueChanged += new System.EventHandler(this.vNumericUpDownJJ2_ValueChanged);
            // 
            // vNumericUpDownAA2
            // 
            this.vNumericUpDownAA2.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDownAA2.Champs = "aa2";
            this.vNumericUpDownAA2.FileSchema = this.TableSchema;
            this.vNumericUpDownAA2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDownAA2.Location = new System.Drawing.Point(260, 69);
            this.vNumericUpDownAA2.Name = "vNumericUpDownAA2";
            this.vNumericUpDownAA2.Size = new System.Drawing.Size(50, 20);
            this.vNumericUpDownAA2.TabIndex = 9;
            this.vNumericUpDownAA2.ThousandsSeparator = false;
            this.vNumericUpDownAA2.ValueChanged += new System.EventHandler(this.vNumericUpDownAA2_ValueChanged);
            // 
            // vNumericUpDownJJ3
            // 
            this.vNumericUpDownJJ3.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDownJJ3.Champs = "jj3";
            this.vNumericUpDownJJ3.FileSchema = this.TableSchema;
            this.vNumericUpDownJJ3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDownJJ3.Location = new System.Drawing.Point(108, 97);
            this.vNumericUpDownJJ3.Name = "vNumericUpDownJJ3";
            this.vNumericUpDownJJ3.Size = new System.Drawing.Size(46, 20);
            this.vNumericUpDownJJ3.TabIndex = 11;
            this.vNumericUpDownJJ3.ValueChanged += new System.EventHandler(this.vNumericUpDownJJ3_ValueChanged);
            // 
            // vGroupBoxCriteres
            // 
            this.vGroupBoxCriteres.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBoxCriteres.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxCriteres.Controls.Add(this.vLabelCrit3);
            this.vGroupBoxCriteres.Controls.Add(this.vLabelCrit2);
            this.vGroupBoxCriteres.Controls.Add(this.vLabelCrit1);
            this.vGroupBoxCriteres.Controls.Add(this.vNumericUpDownCrit3);
            this.vGroupBoxCriteres.Controls.Add(this.vNumericUpDownCrit1);
            this.vGroupBoxCriteres.Controls.Add(this.vNumericUpDownCrit2);
            this.vGroupBoxCriteres.Location = new System.Drawing.Point(0, 132);
            this.vGroupBoxCriteres.Name = "vGroupBoxCriteres";
            this.vGroupBoxCriteres.Size = new System.Drawing.Size(316, 51);
            this.vGroupBoxCriteres.TabIndex = 0;
            this.vGroupBoxCriteres.TabStop = false;
            // 
            // vLabelCrit3
            // 
            this.vLabelCrit3.BackColor = System.Drawing.Color.Transparent;
            this.vLabelCrit3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelCrit3.Location = new System.Drawing.Point(209, 4);
            this.vLabelCrit3.Name = "vLabelCrit3";
            this.vLabelCrit3.Size = new System.Drawing.Size(60, 17);
            this.vLabelCrit3.TabIndex = 4;
            this.vLabelCrit3.Text = "Critères 3";
            this.vLabelCrit3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vLabelCrit2
            // 
            this.vLabelCrit2.BackColor = System.Drawing.Color.Transparent;
            this.vLabelCrit2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelCrit2.Location = new System.Drawing.Point(106, 4);
            this.vLabelCrit2.Name = "vLabelCrit2";
            this.vLabelCrit2.Size = new System.Drawing.Size(60, 17);
            this.vLabelCrit2.TabIndex = 2;
            this.vLabelCrit2.Text = "Critères 2";
            this.vLabelCrit2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vLabelCrit1
            // 
            this.vLabelCrit1.BackColor = System.Drawing.Color.Transparent;
            this.vLabelCrit1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelCrit1.Location = new System.Drawing.Point(3, 4);
            this.vLabelCrit1.Name = "vLabelCrit1";
            this.vLabelCrit1.Size = new System.Drawing.Size(60, 17);
            this.vLabelCrit1.TabIndex = 0;
            this.vLabelCrit1.Text = "C&ritères 1";
            this.vLabelCrit1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vNumericUpDownCrit3
            // 
            this.vNumericUpDownCrit3.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDownCrit3.Champs = "crit3";
            this.vNumericUpDownCrit3.FileSchema = this.TableSchema;
            this.vNumericUpDownCrit3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDownCrit3.Location = new System.Drawing.Point(212, 24);
            this.vNumericUpDownCrit3.Name = "vNumericUpDownCrit3";
            this.vNumericUpDownCrit3.Size = new System.Drawing.Size(98, 21);
            this.vNumericUpDownCrit3.TabIndex = 5;
            // 
            // vNumericUpDownCrit1
            // 
            this.vNumericUpDownCrit1.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDownCrit1.Champs = "crit1";
            this.vNumericUpDownCrit1.FileSchema = this.TableSchema;
            this.vNumericUpDownCrit1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDownCrit1.Location = new System.Drawing.Point(6, 24);
            this.vNumericUpDownCrit1.Name = "vNumericUpDownCrit1";
            this.vNumericUpDownCrit1.Size = new System.Drawing.Size(97, 21);
            this.vNumericUpDownCrit1.TabIndex = 1;
            // 
            // vNumericUpDownCrit2
            // 
            this.vNumericUpDownCrit2.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDownCrit2.Champs = "crit2";
            this.vNumericUpDownCrit2.FileSchema = this.TableSchema;
            this.vNumericUpDownCrit2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDownCrit2.Location = new System.Drawing.Point(109, 24);
            this.vNumericUpDownCrit2.Name = "vNumericUpDownCrit2";
            this.vNumericUpDownCrit2.Size = new System.Drawing.Size(97, 21);
            this.vNumericUpDownCrit2.TabIndex = 3;
            // 
            // vSplitContainer1
            // 
            this.vSplitContainer1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Dock = System.Windows.Forms.DockStyle.Top;
            this.vSplitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.vSplitContainer1.IsSplitterFixed = true;
            this.vSplitContainer1.Location = new System.Drawing.Point(0, 0);
            this.vSplitContainer1.Name = "vSplitContainer1";
            // 
            // vSplitContainer1.Panel1
            // 
            this.vSplitContainer1.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Panel1.Controls.Add(this.vGroupMain);
            this.vSplitContainer1.Panel1.Controls.Add(this.vGroupBoxCoordTel);
            // 
            // vSplitContainer1.Panel2
            // 
            this.vSplitContainer1.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Panel2.Controls.Add(this.vGroupBoxCriteres);
            this.vSplitContainer1.Panel2.Controls.Add(this.vGroupBoxInfosComp);
            this.vSplitContainer1.Size = new System.Drawing.Size(639, 183);
            this.vSplitContainer1.SplitterDistance = 319;
            this.vSplitContainer1.TabIndex = 0;
            this.vSplitContainer1.TabStop = false;
            // 
            // MembreModif
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.vSplitContainer1);
            this.Controls.Add(this.vTabFormConteneur);
            this.MinimumSize = new System.Drawing.Size(639, 445);
            this.Name = "MembreModif";
            this.ParentResizable = true;
            this.Size = new System.Drawing.Size(639, 445);
            this.Resize += new System.EventHandler(this.MembreModif_Resize);
            this.AfterCreation += new EventHandler<EventArgsNoReturns>(MembreModif_AfterCreation);
            this.vGroupBoxCoordTel.ResumeLayout(false);
            this.vGroupBoxCoordTel.PerformLayout();
            this.vGroupBoxSexe.ResumeLayout(false);
            this.vGroupBoxSexe.PerformLayout();
            this.vGroupMain.ResumeLayout(false);
            this.vGroupMain.PerformLayout();
            this.vTabFormConteneur.ResumeLayout(false);
            this.vTabPage1.ResumeLayout(false);
            this.vTabPage1.PerformLayout();
            this.vGroupeCarte.ResumeLayout(false);
            this.vGroupBoxTarif.ResumeLayout(false);
            this.vGroupBoxInfosComp.ResumeLayout(false);
            this.vGroupBoxCriteres.ResumeLayout(false);
            this.vSplitContainer1.Panel1.ResumeLayout(false);
            this.vSplitContainer1.Panel2.ResumeLayout(false);
            this.vSplitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);


        }

        public MembreModif()
        {
            // Must run first, because the following lines write to vLabelEvt1, vLabelEvt2 and
            // diaporama1, which it creates.
            InitializeComponent();
            // The screen cannot open without a default card type and a default pricing, because
            // creation reads both.
            if (OptionClient.CarteDefaut == "")
                throw new logger.UEG_Exception(150994989, new object[] { LoadResources.LoadPack.Translate("la carte de fidèlité") });
            if (Parametre.CurrentUser.Params.Comportement.TarificationDefaut == "")
                throw new logger.UEG_Exception(150994989, new object[] { LoadResources.LoadPack.Translate("la tarification") });
            // The two event labels are replaced by names from the user's behaviour settings, so
            // the designer texts "Evènement 1/2" are shown only when those settings hold them.
            vLabelEvt1.Text = Parametre.CurrentUser.Params.Comportement.EvtClient1;
            vLabelEvt2.Text = Parametre.CurrentUser.Params.Comportement.EvtClient2;
            // The photo size limit set to 0 in the designer is replaced by the user's setting.
            diaporama1.PhotosSizeMax = Parametre.CurrentUser.Params.Comportement.DiaporamaInsertClientPhotoMaxSize;
        }

        /// <summary>
        /// Returns the empty record before either query has answered. The defaults reach the
        /// controls and the record only later, in reader_DatasReady case 1.
        /// </summary>
        protected override TClassWrite CreationTClassWrite()
        {
            _Membre = TMembre.CreateMembre();
            // A member added to a family is not its head ("Nommer chef" makes one).
            _Membre.Chef = false;
            // Both queries share one reader and differ by UID, 0 for the card type and 1 for the
            // head member. Both values pass through EscapeSql before they go into the literals.
            SQLReader reader = new SQLReader("", new RepGestionSQL.SQLQuery[] {
                new RepGestionSQL.SQLQuery(0, string.Format("SELECT paramobject FROM typecarte WHERE no_typecarte = '{0}'", EscapeSql(OptionClient.CarteDefaut))),
                new RepGestionSQL.SQLQuery(1, string.Format("SELECT no_tarification, flag FROM membre WHERE chef = 'true' AND no_familleclient = '{0}'", EscapeSql(_No_FamilleClient)))
                });
            // The handler is attached before BeginExecute so that no result can arrive before it
            // is subscribed.
            reader.DatasReady += new SQLReader.DataReadyEventHandler(reader_DatasReady);
            reader.BeginExecute(this.FindForm());
            return _Membre;
        }

        /// <summary>
        /// Single quotes are doubled so that a value can sit inside the quoted SQL literals; null
        /// is passed through unchanged.
        /// </summary>
        private static string EscapeSql(string value)
        {
            // For example, O'Neil becomes O''Neil, which SQL reads back as O'Neil inside '...'.
            return value == null ? null : value.Replace("'", "''");
        }

        void reader_DatasReady(SQLReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult)
        {
            // Each query result arrives separately, told apart by the UID given in
            // CreationTClassWrite. Query 0 loads the default card options, and query 1 loads the
            // family head's pricing and flag.
            switch (SqlDataResult.Query.UID)
            {
                case 0:
                    // A missing card type row stops creation with an error instead of leaving the
                    // card options null.
                    if (!SqlDataResult.DataReader.Read())
                        throw new logger.UEG_Exception(16777257);

                    Reader.CancelCheck();

                    // The paramobject column holds XML, which SerialiseurOption turns into the
                    // card options object.
                    _OptionCarteSelect = GestionBase.Carte.SerialiseurOption.LoadFromXML(SqlDataResult.DataReader.GetString(0)).OptionCarte;

                    break;
                case 1:
                    // When no member is flagged as chef for this family, an error is raised, so
                    // creation needs an existing head member.
                    if (!SqlDataResult.DataReader.Read())
                        throw new logger.UEG_Exception(16777257);

                    Reader.CancelCheck();

                    // The column indexes follow the SELECT order: no_tarification is column 0,
                    // read as a string, and flag is column 1, read as an int.
                    _No_Tarification = SqlDataResult.DataReader.GetString(0);
                    _Flag = SqlDataResult.DataReader.GetInt32(1);

                    // The defaults must be on the controls before Implementation runs, because
                    // Implementation copies the controls into _Membre.
                    vTextBoxIdent.Text = OptionClient.IdentDefaut;
                    avRechFileCarte.Choix = OptionClient.CarteDefaut;
                    // The title is set on the line before, so the radio button handlers below fill
                    // "Mr" or "Mme" only when IdentDefaut is empty. For example, an empty default
                    // with SexeDefaut Femme leaves "Mme" in the title box.
                    switch (OptionClient.SexeDefaut)
                    {
                        case RepCommon.Sexe.Homme:
                            vRadioButtonHomme.Checked = true;
                            break;
                        case RepCommon.Sexe.Femme:
                            vRadioButtonFemme.Checked = true;
                            break;
                        default:
                            vRadioButtonInconnu.Checked = true;
                            break;
                    }
                    avRechercheTarification.Choix = _No_Tarification;
                    // Bit 0 of the head's flag means the member does not want mailings. For
                    // example, flag 3 leaves the box unchecked and flag 2 checks it.
                    vMailing.Checked = (_Flag & 1) == 0;
                    // The three months start at 0, so the record starts with month 0 for each
                    // event unless the user picks one.
                    avComboMonthMM1.Value = 0;
                    avComboMonthMM2.Value = 0;
                    avComboMonthMM3.Value = 0;
                    // The new member is filled from the default controls, then marked as new so
                    // the save inserts it.
                    Implementation(_Membre);
                    _Membre.ForceNew();
                    vTabFormConteneur.PublishContextChanged(this);
                    // Focus goes to the title box, the first field in tab order, once the defaults
                    // are in place.
                    vTextBoxIdent.Focus();

                    break;
            }
        }

        /// <summary>
        /// Builds the member from the reference string using the supplied reader. If _Reference is
        /// not a string, the as cast passes null.
        /// </summary>
        protected override TClassWrite ModificationTClassWrite(RepGestionSQL.SQLDirectReader LoadingTraitment)
        {
            _Membre = TMembre.CreateMembre(_Reference as string, LoadingTraitment);
            return _Membre;
        }

        protected override string GetSQLTableName()
        {
            // The same table that CreationTClassWrite queries for the head member.
            return "membre";
        }

        protected override string GetTitleOnCreate()
        {
            // Both titles also enable maximize, since the form is resizable through
            // ParentResizable.
            this.ParentForm.MaximizeBox = true;
            // The title text goes through the translation pack, as do all user-facing strings
            // here.
            return LoadResources.LoadPack.Translate("Création d'un membre");
        }

        protected override string GetTitleOnUpdate()
        {
            this.ParentForm.MaximizeBox = true;
            return LoadResources.LoadPack.Translate("Modification d'un membre");
        }

        public string Reference
        {
            get
            {
                // Returns null when _Reference is null or not a string, because of the as cast.
                return _Reference as string;
            }
        }

        private void vTextBoxIdent_Leave(object sender, EventArgs e)
        {
            // The title is compared in upper case, so "mme" and "Mme." both select Femme. Any
            // other value, including an empty one, selects Inconnu.
            string ident = vTextBoxIdent.Text.ToUpper();
            // For example, "Mr." gives MR. and selects Homme, and "Dr" gives DR and selects
            // Inconnu. Selecting Homme or Femme here does not rewrite the title, because it is no
            // longer empty.
            switch (ident)
            {
                case "M":
                case "MR":
                case "M.":
                case "MR.":
                    vRadioButtonHomme.Checked = true;
                    break;
                case "MME":
                case "MLLE":
                case "MRS":
                case "MISS":
                case "MME.":
                case "MLLE.":
                case "MRS.":
                case "MISS.":
                    vRadioButtonFemme.Checked = true;
                    break;
                default:
                    vRadioButtonInconnu.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Opens the name-check dialog when at least one of the two names has non-blank text; if
        /// both are blank, only a warning is shown.
        /// </summary>
        void vButtonCheckNames_Click(object sender, EventArgs e)
        {
            if (vTextBoxNom.Text.Trim() == "" && vTextBoxPrenom.Text.Trim() == "")
                System.Windows.Forms.MessageBox.Show(this.FindForm(), LoadResources.LoadPack.Translate("Les champs nom et prénom sont vides"), LoadResources.LoadPack.Translate("Attention"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            else
            {
                VerifNoms vn = new VerifNoms(vTextBoxNom.Text, vTextBoxPrenom.Text);
                vn.FormClosing += new FormClosingEventHandler(NewVerifNoms_FormClosing);
                // ShowDialog blocks until the dialog closes, and by then NewVerifNoms_FormClosing
                // has already copied the names back.
                vn.ShowDialog();
            }
        }

        void NewVerifNoms_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The names are copied back however the check dialog is closed, so its NomToSend and
            // PrenomToSend must hold the current names even on cancel.
            vTextBoxNom.Text = ((VerifNoms)sender).NomToSend;
            // The text is set while the dialog has focus, so both TextChanged handlers see an
            // unfocused box and reformat the names.
            vTextBoxPrenom.Text = ((VerifNoms)sender).PrenomToSend;
        }

        private void vTextBoxNom_TextChanged(object sender, EventArgs e)
        {
            // The name is reformatted only when the text is set while the box is not focused, such
            // as on load or on return from VerifNoms, so typing is not disturbed. Setting the
            // upper-cased text again yields the same string, so the reformatting settles.
            if (!vTextBoxNom.Focused)
            {
                FormatNomToUpper();
            }
        }

        private void vTextBoxNom_Leave(object sender, EventArgs e)
        {
            // Leaving the box always upper-cases it, which covers text typed while focused that
            // TextChanged left untouched.
            FormatNomToUpper();
        }

        private void vTextBoxPrenom_TextChanged(object sender, EventArgs e)
        {
            // The same rule as for the last name: reformat only when the text is set from outside,
            // not while the user types.
            if (!vTextBoxPrenom.Focused)
            {
                FormatNomNormal(vTextBoxPrenom);
            }
        }

        private void vTextBoxPrenom_Leave(object sender, EventArgs e)
        {
            // The first name is reformatted on leave, after TextChanged skipped it while the user
            // typed.
            FormatNomNormal(vTextBoxPrenom);
        }

        private void FormatNomToUpper()
        {
            // Setting Text raises TextChanged again. The box is unfocused when this comes from
            // that handler, so it runs once more on text that is already upper case.
            vTextBoxNom.Text = vTextBoxNom.Text.ToUpper();
        }

        /// <summary>
        /// Capitalises each part of a name split on hyphens and spaces and keeps the separators.
        /// Setting Text at the end raises TextChanged, and a second pass gives the same result.
        /// </summary>
        private void FormatNomNormal(MelnoBex.VTextBox champText)
        {
            string MyString = champText.Text;
            // TrimEnd/TrimStart with an empty char array strip white space, so "  jean " becomes
            // "jean" before it is split.
            MyString = MyString.TrimEnd(new char[] { });
            MyString = MyString.TrimStart(new char[] { });
            string[] MyStringCut = new string[15];
            // The split keeps empty parts, so two delimiters in a row give an empty element. The
            // delimiter list below always holds exactly one entry fewer than this array, which is
            // why index i lines up in the rebuild.
            MyStringCut = MyString.Split(new char[] { '-', ' ' });

            // Each part is capitalised on its own. An empty input splits into a single empty part
            // with no delimiters, so the result is empty too.
            for (int i = 0; i < MyStringCut.Length; i++)
            {
                MyStringCut[i] = FormatString(MyStringCut[i]);
            }

            // on récupère les délimiteurs
            System.Collections.ArrayList tdelimiteur_at = new System.Collections.ArrayList();
            // Delimiters are collected from the trimmed string in the same left-to-right order
            // Split used, which keeps delimiter i between parts i and i+1.
            foreach (char charTmp_con in MyString)
            {
                if (charTmp_con == '-' || charTmp_con == ' ')
                {
                    tdelimiteur_at.Add(charTmp_con);
                }
            }

            // on re-construit le nom
            string strResult = "";
            // This rebuild puts each part back with its original delimiter. For example,
            // "jean-paul marie" gives "Jean-Paul Marie" and keeps the '-' and the ' ' where they
            // were.
            for (int i = 0; i < MyStringCut.Length; i++)
            {
                // The last part has no delimiter after it, which is why it is added alone.
                if (i == MyStringCut.Length - 1)
                {
                    strResult = strResult + MyStringCut[i];
                }
                else
                {
                    strResult = strResult + MyStringCut[i] + tdelimiteur_at[i];
                }
            }

            champText.Text = strResult;
        }

        /// <summary>
        /// Only the first letter is raised; the rest stays as typed, so "mcDONALD" gives
        /// "McDONALD". A part of zero or one character goes through ToUpper, which leaves an empty
        /// part empty.
        /// </summary>
        private string FormatString(string s)
        {
            // si l'élément de tab fait plus d'un caractère
            if (s.Length > 1)
            {
                // For example, "jean" becomes "J" followed by "ean", giving "Jean".
                s = s[0].ToString().ToUpper() + s.Substring(1, s.Length - 1);
                // sinon on le convertit universellement en majuscule
            }
            else
            {
                // A one-letter part such as the "j" in "j-p" becomes "J".
                s = s.ToUpper();
            }

            return s;
        }

        protected override void OnOpeningCreation()
        {
            base.OnOpeningCreation();
        }

        /// <summary>
        /// Copies the loaded member onto the controls. The order matters where handlers fire, as
        /// noted at the sex switch below.
        /// </summary>
        protected override void DataLoaded(object LoadedData)
        {            
            TMembre TClassWrite = (TMembre)LoadedData;

            // The tab container is told about the new context before the fields are filled.
            vTabFormConteneur.PublishContextChanged(this);

            vTextBoxIdent.Text = TClassWrite.Ident;
            // The name is set while the box is unfocused, so TextChanged runs too, but the text is
            // already upper case.
            vTextBoxNom.Text = TClassWrite.Nom.ToUpper();
            // This also triggers FormatNomNormal through TextChanged, so a stored "jean-paul" is
            // shown as "Jean-Paul".
            vTextBoxPrenom.Text = TClassWrite.Prenom;
            avPhoneTelBureau.Number = TClassWrite.Tel2;
            avPhoneTelPortable.Number = TClassWrite.Tel1;
            vTextBoxEMail.Text = TClassWrite.Mail;
            vNumericUpDownJJ1.Value = (decimal)TClassWrite.JJ1;
            vNumericUpDownJJ2.Value = (decimal)TClassWrite.JJ2;
            vNumericUpDownJJ3.Value = (decimal)TClassWrite.JJ3;
            avComboMonthMM1.Value = TClassWrite.MM1;
            avComboMonthMM2.Value = TClassWrite.MM2;
            avComboMonthMM3.Value = TClassWrite.MM3;
            vNumericUpDownAA1.Value = (decimal)TClassWrite.AA1;
            vNumericUpDownAA2.Value = (decimal)TClassWrite.AA2;
            vNumericUpDownAA3.Value = (decimal)TClassWrite.AA3;
            vNumericUpDownCrit1.Value = (decimal)TClassWrite.Crit1;
            vNumericUpDownCrit2.Value = (decimal)TClassWrite.Crit2;
            vNumericUpDownCrit3.Value = (decimal)TClassWrite.Crit3;
            avRechercheTarification.Choix = TClassWrite.No_Tarification;
            // The family number is kept so that Implementation writes the same value back.
            _No_FamilleClient = TClassWrite.No_FamilleClient;

            // The age is derived from the first date, which is the birth date, and is shown only;
            // it is not written back to the record.
            vNumericUpDownAge.ValueInt = TemplateObjet.API.FormatDate.CalculAge(vNumericUpDownJJ1.ValueInt, avComboMonthMM1.Value, vNumericUpDownAA1.ValueInt);


            // The title is already set, so the radio button handlers fill it only for a record
            // with an empty title. For example, an empty title with sex Homme shows "Mr".
            switch (TClassWrite.Sexe)
            {
                case RepCommon.Sexe.Homme:
                    vRadioButtonHomme.Checked = true;
                    break;
                case RepCommon.Sexe.Femme:
                    vRadioButtonFemme.Checked = true;
                    break;
                default:
                    vRadioButtonInconnu.Checked = true;
                    break;
            }

            // Only the Mailling value checks the box; any other value leaves it unchecked.
            if (TClassWrite.TypeMailingMembre == RepCommon.TypeMailingMembre.Mailling) vMailing.Checked = true;
            else vMailing.Checked = false;

            // "%nil%" is the marker Implementation writes when there is no photo, so it is treated
            // like an empty reference.
            if (TClassWrite.No_SequencePhoto != null && TClassWrite.No_SequencePhoto != "" && TClassWrite.No_SequencePhoto != "%nil%")
            {
                diaporama1.SetNoDiaporama(TClassWrite.No_SequencePhoto);
            }

            // The card type can only be chosen on creation; a card is issued only in that case, in
            // Implementation.
            vGroupeCarte.Enabled = false;
            avRechFileCarte.Choix = OptionClient.CarteDefaut;
        }

        /// <summary>
        /// Copies every control back into the given record. It runs from reader_DatasReady on
        /// creation, and as an override of the base.
        /// </summary>
        protected override void Implementation(TClassWrite TModule)
        {
            TMembre TClassWrite = (TMembre)(object)TModule;
           // The family number comes from the field, not from a control, so it is never edited on
           // this screen.
           TClassWrite.No_FamilleClient = _No_FamilleClient;           
            TClassWrite.Ident = vTextBoxIdent.Text;
            TClassWrite.Nom = vTextBoxNom.Text;
            TClassWrite.Prenom = vTextBoxPrenom.Text;
            TClassWrite.Tel2 = avPhoneTelBureau.Number;
            TClassWrite.Tel1 = avPhoneTelPortable.Number;
            TClassWrite.Mail = vTextBoxEMail.Text;
            // The date parts are stored as separate day, month and year numbers, with ValueInt
            // giving the int form of each box.
            TClassWrite.JJ1 = vNumericUpDownJJ1.ValueInt;
            TClassWrite.JJ2 = vNumericUpDownJJ2.ValueInt;
            TClassWrite.JJ3 = vNumericUpDownJJ3.ValueInt;
            TClassWrite.MM1 = avComboMonthMM1.Value;
            TClassWrite.MM2 = avComboMonthMM2.Value;
            TClassWrite.MM3 = avComboMonthMM3.Value;
            TClassWrite.AA1 = vNumericUpDownAA1.ValueInt;
            TClassWrite.AA2 = vNumericUpDownAA2.ValueInt;
            TClassWrite.AA3 = vNumericUpDownAA3.ValueInt;
            TClassWrite.Crit1 = vNumericUpDownCrit1.ValueInt;
            TClassWrite.Crit2 = vNumericUpDownCrit2.ValueInt;
            TClassWrite.Crit3 = vNumericUpDownCrit3.ValueInt;
            TClassWrite.No_Tarification = avRechercheTarification.Choix;
            // Homme is checked first, then Femme, and anything else, including no button checked,
            // stores Inconnu.
            if (vRadioButtonHomme.Checked) TClassWrite.Sexe = RepCommon.Sexe.Homme;
            else if (vRadioButtonFemme.Checked) TClassWrite.Sexe = RepCommon.Sexe.Femme;
            else TClassWrite.Sexe = RepCommon.Sexe.Inconnu;
            // _Membre is pointed at the record being written, so later code sees the same instance
            // that is saved.
            _Membre = TClassWrite;
            if (vMailing.Checked) TClassWrite.TypeMailingMembre = RepCommon.TypeMailingMembre.Mailling;
            else TClassWrite.TypeMailingMembre = RepCommon.TypeMailingMembre.PasMailling;

            // The tab container takes its own controls' values back into the record at this point,
            // before the photo and card are set.
            vTabFormConteneur.ReturnControls(this);

            // NoDiaporama equal to 0 means no photo is attached, and the "%nil%" marker is stored
            // instead of a sequence number.
            if (diaporama1.NoDiaporama != 0)
            {
                // GetNoDiaporama supplies the photo sequence reference for a photo that is
                // attached.
                TClassWrite.No_SequencePhoto = diaporama1.GetNoDiaporama();
            }
            else
            {
                TClassWrite.No_SequencePhoto = "%nil%";
            }

            // Only on creation is the first card of the member given the chosen type and created
            // with the options read for that type. This assumes Cartes already holds at least one
            // entry.
            if (IsInCreation)
            {
                // The first card takes the type currently chosen in the picker, not necessarily
                // the default, and the options read for that type.
                TCarte tCarte = TClassWrite.Cartes[0];
                tCarte.No_TypeCarte = avRechFileCarte.Choix;

                ModifCarte.Create(ref tCarte, _OptionCarteSelect);
            }
        }

        /// <summary>
        /// Every check runs even after one fails, so all bad fields are marked at once, and the
        /// result is false if any check failed.
        /// </summary>
        protected override bool CheckData()
        {
            bool ok = true;

            // verification de la saisie du NOM
            if (vTextBoxNom.Text == "")
            {
                // An empty name is refused. A name of spaces only is not empty here and passes.
                new VCtrlHotSpot(vTextBoxNom, 150994945);
                ok = false;
            }

            // verification des années
            if (vNumericUpDownAA1.Value < 1901 && vNumericUpDownAA1.Value != 0)
            {
                new VCtrlHotSpot(vNumericUpDownAA1, 150994997);
                ok = false;
            }
            if (vNumericUpDownAA2.Value < 1901 && vNumericUpDownAA2.Value != 0)
            {
                new VCtrlHotSpot(vNumericUpDownAA2, 150994997);
                ok = false;
            }
            if (vNumericUpDownAA3.Value < 1901 && vNumericUpDownAA3.Value != 0)
            {
                new VCtrlHotSpot(vNumericUpDownAA3, 150994997);
                ok = false;
            }

            // on controle la tarification
            if (!avRechercheTarification.CheckMustExist(true)) ok = false;

            // on controle la liste des cartes
            if (!avRechFileCarte.CheckMustExist(true)) ok = false;

            return ok;
        }


        /// <summary>
        /// Deletion is delegated to GestionBase.Delete.Membre with the reference and quarantine
        /// value given by the caller.
        /// </summary>
        protected override RepGestionBase.Replication.Instruction InstructionDelete(string reference, string Quarantaine)
        {
            return GestionBase.Delete.Membre(reference, Quarantaine);
        }

        public override void SetBrowseContext(object Data)
        {
            // The browse context gives the family number, which the creation query uses to find
            // the head member.
            _No_FamilleClient = (string)Data;
        }

        private void avRechFileCarte_DataValidated(object sender, EventArgs e)
        {
            // An empty choice starts no query and leaves the card options read earlier in place.
            if (avRechFileCarte.Choix != "")
            {
                // The chosen card type is escaped in the same way as in CreationTClassWrite before
                // it goes into the literal.
                SQLReader readercarte = new SQLReader(string.Format("SELECT paramobject FROM typecarte WHERE no_typecarte = '{0}'", EscapeSql(avRechFileCarte.Choix)));
                readercarte.DatasReady += new SQLReader.DataReadyEventHandler(cartereader_DatasReady);
                readercarte.BeginExecute(this.FindForm());
            }
        }

        void cartereader_DatasReady(SQLReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult)
        {
            // An unknown card type raises an error instead of leaving stale options.
            if (!SqlDataResult.DataReader.Read())
                throw new logger.UEG_Exception(16777258);

            Reader.CancelCheck();

            // The new options replace those from query 0, so Implementation uses the type picked
            // last.
            _OptionCarteSelect = GestionBase.Carte.SerialiseurOption.LoadFromXML(SqlDataResult.DataReader.GetString(0)).OptionCarte;
        }

        private void MembreModif_Resize(object sender, EventArgs e)
        {
            // The two phone boxes share the group width less 21 pixels of margins and gap. For
            // example, a width of 319 gives (319-21)/2 = 149 pixels each, with the mobile box
            // placed 6 pixels right of the office box.
            int width = (vGroupBoxCoordTel.Width - 21) / 2;
            avPhoneTelBureau.Width = width;
            avPhoneTelPortable.Width = width;

            // Because Right is Left plus Width, the mobile box starts 6 pixels right of the office
            // box's new right edge.
            avPhoneTelPortable.Location = new System.Drawing.Point(avPhoneTelBureau.Right + 6, avPhoneTelPortable.Location.Y);
            // The label sits 3 pixels left of its box, matching the offset of the designer layout
            // (155 against 158).
            vLabelTel2.Location = new System.Drawing.Point(avPhoneTelPortable.Location.X - 3, vLabelTel2.Location.Y);
        }

        private void vNumericUpDownJJ1_ValueChanged(object sender, EventArgs e)
        {
            // A day above 31 only raises a warning marker; the value is kept, and CheckData does
            // not check days.
            if (vNumericUpDownJJ1.Value > 31)
            {
                new VCtrlHotSpot(vNumericUpDownJJ1, 150994952);
            }
        }

        /// <summary>
        /// The same warning-only rule as for the first day, applied to the second event.
        /// </summary>
        private void vNumericUpDownJJ2_ValueChanged(object sender, EventArgs e)
        {
            if (vNumericUpDownJJ2.Value > 31)
            {
                new VCtrlHotSpot(vNumericUpDownJJ2, 150994952);
            }
        }

        /// <summary>
        /// The same warning-only rule, applied to the third event.
        /// </summary>
        private void vNumericUpDownJJ3_ValueChanged(object sender, EventArgs e)
        {
            if (vNumericUpDownJJ3.Value > 31)
            {
                new VCtrlHotSpot(vNumericUpDownJJ3, 150994952);
            }
        }

        private void avComboMonth1_DataChanged(object sender, EventArgs e)
        {
            // The age is recomputed whenever the birth month or year changes. A change of birth
            // day does not recompute it.
            vNumericUpDownAge.ValueInt = TemplateObjet.API.FormatDate.CalculAge(vNumericUpDownJJ1.ValueInt, avComboMonthMM1.Value, vNumericUpDownAA1.ValueInt);
        }

        private void vNumericUpDownAA1_ValueChanged(object sender, EventArgs e)
        {
            if (vNumericUpDownAA1.Value != 0)
            {
                // This check only shows a warning and does not block. Years between 1850 and 1900
                // are therefore warned-free here but are still refused by CheckData.
                if (vNumericUpDownAA1.Value < 1850 || vNumericUpDownAA1.Value > DateTime.Now.Year)
                {
                    new VCtrlHotSpot(vNumericUpDownAA1, 150994952);
                }
            }
            // The age is recomputed on every birth year change, including a change back to 0.
            vNumericUpDownAge.ValueInt = TemplateObjet.API.FormatDate.CalculAge(vNumericUpDownJJ1.ValueInt, avComboMonthMM1.Value, vNumericUpDownAA1.ValueInt);
        }

        /// <summary>
        /// The second and third event years get the same warning as the birth year, but no age is
        /// derived from them.
        /// </summary>
        private void vNumericUpDownAA2_ValueChanged(object sender, EventArgs e)
        {
            if (vNumericUpDownAA2.Value != 0)
            {
                if (vNumericUpDownAA2.Value < 1850 || vNumericUpDownAA2.Value > DateTime.Now.Year)
                {
                    new VCtrlHotSpot(vNumericUpDownAA2, 150994952);
                }
            }
        }

        private void vNumericUpDownAA3_ValueChanged(object sender, EventArgs e)
        {
            if (vNumericUpDownAA3.Value != 0)
            {
                if (vNumericUpDownAA3.Value < 1850 || vNumericUpDownAA3.Value > DateTime.Now.Year)
                {
                    new VCtrlHotSpot(vNumericUpDownAA3, 150994952);
                }
            }
        }

        private void vRadioButtonHomme_CheckedChanged(object sender, EventArgs e)
        {
            // The title is filled only when it is empty, so choosing a radio button never
            // overwrites a typed title.
            if (vRadioButtonHomme.Checked && vTextBoxIdent.Text == "")
                vTextBoxIdent.Text = LoadResources.LoadPack.Translate("Mr");
        }

        /// <summary>
        /// The mirror of the Homme handler, filling "Mme" into an empty title.
        /// </summary>
        private void vRadioButtonFemme_CheckedChanged(object sender, EventArgs e)
        {
            if (vRadioButtonFemme.Checked && vTextBoxIdent.Text == "")
                vTextBoxIdent.Text = LoadResources.LoadPack.Translate("Mme");
        }

        /// <summary>
        /// Runs after a record is created. For example, with automatic printing on and the save
        /// returning card number 42, a label job is started for card 42.
        /// </summary>
        private void MembreModif_AfterCreation(object sender, EventArgsNoReturns e)
        {
            if (ImpressionDirect.ParamIDirect.OptionIDirect.EltronAutoCli)
            {
                // The label is printed only when automatic printing is enabled and the save
                // returned an internal card number.
                string noCarte = e.NoReturns.ReturnNo_Interne("carte");
                if (noCarte != null && noCarte != "")
                {
                    DesignProgress.Traitment traitment = new DesignProgress.Traitment();
                    traitment.TraitmentProc += new DesignProgress.Traitment.TraitmentEventHandler(traitement_TraitmentProc);
                    // The job runs as a background treatment owned by the main window, and the
                    // card number is wrapped in Port.OptionClients as the only context item.
                    traitment.BeginExecute(ObnoTor.WindowsManager.Manager.MainWindow, new object[] { new Port.OptionClients(noCarte) });
                }
            }
        }

        void traitement_TraitmentProc(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
        {
            // The options built in MembreModif_AfterCreation are the first and only item of the
            // context array.
            ImpressionDirect.ParamIDirect.OptionIDirect.PortEltronCli.PrintEtiquetteClient((Port.OptionClients)((object[])Source.ContextDatas)[0], Source);
        }
    }
}
