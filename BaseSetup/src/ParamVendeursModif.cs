/*
 * Lets a user create, edit or delete one seller row of the vendeur table through the
 * RecordSQLObject record form. On creation the country is preset from the user's settings and an
 * asynchronous MAX query proposes the next seller code. On update, ReceiptSQLData copies the
 * columns of SqlSelect into the controls by position. Before saving, PrepareData fixes the store
 * reference in _magasin and CheckData validates the fields. The InstructionAdd, InstructionUpdate
 * and InstructionDelete methods then build replication instructions through GestionBase, sent with
 * High priority.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObnoTor;
using TemplateRecord;
using MelnoBex;
using Parametre;
using Listes;
using LoadResources;
using RepCommon;
using RepGestionBase;
using RepGestionBase.Replication;
using LienSGBDM;
using LienSGBDM.UIs;
using RepGestionSQL;
using RenraLix;
using DesignProgress;
using GestionBase;

namespace BaseSetup
{
	/// <summary>
	/// Description résumée de ParamVendeursModif.
	/// </summary>
	
	public class ParamVendeursModif : RecordSQLObject
	{
		#region Variables d'instances

		private VGroupBox vGroupMain;
		private VLabel vLabelPays;
		private SchemaTextBox vTextBoxVille;
		private SchemaTextBox vTextBoxCP;
		private SchemaTextBox vTextBoxAdr3;
		private SchemaTextBox vTextBoxAdr2;
		private SchemaTextBox vTextBoxAdr1;
		private SchemaTextBox vTextBoxNom;
		private VLabel vLabelVille;
		private VLabel vLabelCP;
		private VLabel vLabelAdresse;
		private VLabel vLabelNom;
		private SchemaTextBox vTextBoxPrenom;
		private VLabel vLabelPrenom;
		private VGroupBox vGroupBoxTels;
		private VLabel vLabelTelPortable;
		private VLabel vLabelEmail;
		private VGroupBox vGroupBox1;
		private SchemaTextBox vTextBoxInfos;
		private AvRechFile avSimpleMag1;
		private SchemaNumericUpDown vNumericUpDownCodeVendeur;
		private VGroupBox vGroupBoxCoordVend;
		private VLabel vLabelCodeVendeur;
		private VCheckBox vCheckBoxMagLink;
		private VLabel vLabelTelBureau;
		private AvRechFile avPays1;
		private AvPhone avPhoneTelPortable;
		private AvPhone avPhoneTelBureau;
		private SchemaTextBox vTextBoxEmail;

		/// <summary>
		/// Store reference passed to both Add and Update; it keeps the %nil% marker unless a linked
		/// store is chosen.
		/// </summary>
		private string _magasin = "%nil%";
		
		#endregion

		#region Constructeur

		public ParamVendeursModif()
		{
			// Must come first: the controls touched below do not exist until InitializeComponent
			// creates them.
			InitializeComponent();

			// The store search stays disabled until the link box is ticked.
			avSimpleMag1.Enabled = false;
		}

		#endregion

		#region Méthodes virtuelles d'héritage

		protected override string GetSQLTableName()
		{
			return "vendeur";
		}

		protected override string GetTitleOnCreate()
		{
			return LoadPack.Translate("Création d'un vendeur");
		}

		protected override string GetTitleOnUpdate()
		{
			return LoadPack.Translate("Mise à jour d'un vendeur");
		}
		#endregion

		#region Code généré par le Concepteur de composants
		/// <summary> 
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this.vGroupMain = new MelnoBex.VGroupBox();
			this.avSimpleMag1 = new RenraLix.AvRechFile();
			this.vCheckBoxMagLink = new MelnoBex.VCheckBox();
			this.vLabelCodeVendeur = new MelnoBex.VLabel();
			this.vNumericUpDownCodeVendeur = new LienSGBDM.UIs.SchemaNumericUpDown();
			this.vLabelPays = new MelnoBex.VLabel();
			this.vTextBoxVille = new LienSGBDM.UIs.SchemaTextBox();
			this.vTextBoxCP = new LienSGBDM.UIs.SchemaTextBox();
			this.vTextBoxAdr3 = new LienSGBDM.UIs.SchemaTextBox();
			this.vTextBoxAdr2 = new LienSGBDM.UIs.SchemaTextBox();
			this.vTextBoxAdr1 = new LienSGBDM.UIs.SchemaTextBox();
			this.vTextBoxNom = new LienSGBDM.UIs.SchemaTextBox();
			this.vLabelVille = new MelnoBex.VLabel();
			this.vLabelCP = new MelnoBex.VLabel();
			this.vLabelAdresse = new MelnoBex.VLabel();
			this.vLabelNom = new MelnoBex.VLabel();
			this.vTextBoxPrenom = new LienSGBDM.UIs.SchemaTextBox();
			this.vLabelPrenom = new MelnoBex.VLabel();
			this.vGroupBoxTels = new MelnoBex.VGroupBox();
			this.avPhoneTelPortable = new RenraLix.AvPhone();
			this.avPhoneTelBureau = new RenraLix.AvPhone();
			this.vLabelTelPortable = new MelnoBex.VLabel();
			this.vLabelEmail = new MelnoBex.VLabel();
			this.vTextBoxEmail = new LienSGBDM.UIs.SchemaTextBox();
			this.vLabelTelBureau = new MelnoBex.VLabel();
			this.vGroupBox1 = new MelnoBex.VGroupBox();
			this.vTextBoxInfos = new LienSGBDM.UIs.SchemaTextBox();
			this.vGroupBoxCoordVend = new MelnoBex.VGroupBox();
			this.avPays1 = new RenraLix.AvRechFile();
			this.vGroupMain.SuspendLayout();
			this.vGroupBoxTels.SuspendLayout();
			this.vGroupBox1.SuspendLayout();
			this.vGroupBoxCoordVend.SuspendLayout();
			this.SuspendLayout();
			// 
			// vGroupMain
			// 
			this.vGroupMain.BackColor = System.Drawing.Color.Transparent;
			this.vGroupMain.Controls.Add(this.avSimpleMag1);
			this.vGroupMain.Controls.Add(this.vCheckBoxMagLink);
			this.vGroupMain.Controls.Add(this.vLabelCodeVendeur);
			this.vGroupMain.Controls.Add(this.vNumericUpDownCodeVendeur);
			this.vGroupMain.Location = new System.Drawing.Point(0, 0);
			this.vGroupMain.Name = "vGroupMain";
			this.vGroupMain.Size = new System.Drawing.Size(637, 48);
			this.vGroupMain.TabIndex = 0;
			this.vGroupMain.TabStop = false;
			this.vGroupMain.Text = "Code vendeur";
			// 
			// avSimpleMag1
			// 
			this.avSimpleMag1.BackColor = System.Drawing.SystemColors.Control;
			this.avSimpleMag1.FormSize = new System.Drawing.Size(0, 0);
			this.avSimpleMag1.IgnoreRef = "";
			this.avSimpleMag1.Location = new System.Drawing.Point(444, 15);
			this.avSimpleMag1.Name = "avSimpleMag1";
			this.avSimpleMag1.PreActiveRechereche = false;
			this.avSimpleMag1.Size = new System.Drawing.Size(187, 21);
			// The store search (table.Magasin) reads magasin AS m joined with societe AS s: both have nom.
			this.avSimpleMag1.SqlAddColSelect = "m.nom";
			this.avSimpleMag1.SqlAddTable = "magasin";
			this.avSimpleMag1.TabIndex = 3;
			this.avSimpleMag1.TableToUse = AvRechFile.table.Magasin;
			this.avSimpleMag1.Titre = "Magasins";
			// 
			// vCheckBoxMagLink
			// 
			this.vCheckBoxMagLink.BackColor = Color.Transparent;
			this.vCheckBoxMagLink.ImageFromIconPack = null;
			this.vCheckBoxMagLink.Location = new System.Drawing.Point(321, 17);
			this.vCheckBoxMagLink.Name = "vCheckBoxMagLink";
			this.vCheckBoxMagLink.Size = new System.Drawing.Size(117, 17);
			this.vCheckBoxMagLink.TabIndex = 2;
			this.vCheckBoxMagLink.Text = "&Lier à un magasin";
			this.vCheckBoxMagLink.UseVisualStyleBackColor = true;
			this.vCheckBoxMagLink.CheckedChanged += new System.EventHandler(this.vCheckBoxMagLink_CheckedChanged);
			// 
			// vLabelCodeVendeur
			// 
			this.vLabelCodeVendeur.AutoSize = true;
			this.vLabelCodeVendeur.BackColor = Color.Transparent;
			this.vLabelCodeVendeur.ForeColor = SystemColors.WindowText;
			this.vLabelCodeVendeur.Location = new System.Drawing.Point(6, 21);
			this.vLabelCodeVendeur.Name = "vLabelCodeVendeur";
			this.vLabelCodeVendeur.Size = new System.Drawing.Size(74, 13);
			this.vLabelCodeVendeur.TabIndex = 0;
			this.vLabelCodeVendeur.Text = "&Code vendeur";
			// 
			// vNumericUpDownCodeVendeur
			// 
			this.vNumericUpDownCodeVendeur.BackColor = SystemColors.Window;
			this.vNumericUpDownCodeVendeur.Champs = "code_vendeur";
			this.vNumericUpDownCodeVendeur.FileSchema = this.TableSchema;
			this.vNumericUpDownCodeVendeur.ForeColor = SystemColors.WindowText;
			this.vNumericUpDownCodeVendeur.Location = new System.Drawing.Point(88, 19);
			this.vNumericUpDownCodeVendeur.Name = "vNumericUpDownCodeVendeur";
			this.vNumericUpDownCodeVendeur.Size = new System.Drawing.Size(128, 20);
			this.vNumericUpDownCodeVendeur.TabIndex = 1;
			// 
			// vLabelPays
			// 
			this.vLabelPays.BackColor = Color.Transparent;
			this.vLabelPays.ForeColor = SystemColors.WindowText;
			this.vLabelPays.Location = new System.Drawing.Point(7, 190);
			this.vLabelPays.Name = "vLabelPays";
			this.vLabelPays.Size = new System.Drawing.Size(75, 21);
			this.vLabelPays.TabIndex = 12;
			this.vLabelPays.Text = "Pa&ys";
			this.vLabelPays.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// vTextBoxVille
			// 
			this.vTextBoxVille.Affichage = SchemaTextBox.TAffichage.Style;
			this.vTextBoxVille.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
						| AnchorStyles.Right)));
			this.vTextBoxVille.Champs = "ville";
			this.vTextBoxVille.FileSchema = this.TableSchema;
			this.vTextBoxVille.ForceColor = false;
			this.vTextBoxVille.Location = new System.Drawing.Point(216, 164);
			this.vTextBoxVille.Name = "vTextBoxVille";
			this.vTextBoxVille.Size = new System.Drawing.Size(128, 20);
			this.vTextBoxVille.TabIndex = 11;
			// 
			// vTextBoxCP
			// 
			this.vTextBoxCP.Champs = "code_postal";
			this.vTextBoxCP.FileSchema = this.TableSchema;
			this.vTextBoxCP.ForceColor = false;
			this.vTextBoxCP.Location = new System.Drawing.Point(88, 164);
			this.vTextBoxCP.Name = "vTextBoxCP";
			this.vTextBoxCP.Size = new System.Drawing.Size(72, 20);
			this.vTextBoxCP.TabIndex = 9;
			// 
			// vTextBoxAdr3
			// 
			this.vTextBoxAdr3.Affichage = SchemaTextBox.TAffichage.Normal;
			this.vTextBoxAdr3.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
						| AnchorStyles.Right)));
			this.vTextBoxAdr3.Champs = "adresse3";
			this.vTextBoxAdr3.FileSchema = this.TableSchema;
			this.vTextBoxAdr3.ForceColor = false;
			this.vTextBoxAdr3.Location = new System.Drawing.Point(9, 138);
			this.vTextBoxAdr3.Name = "vTextBoxAdr3";
			this.vTextBoxAdr3.Size = new System.Drawing.Size(335, 20);
			this.vTextBoxAdr3.TabIndex = 7;
			// 
			// vTextBoxAdr2
			// 
			this.vTextBoxAdr2.Affichage = SchemaTextBox.TAffichage.Normal;
			this.vTextBoxAdr2.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
						| AnchorStyles.Right)));
			this.vTextBoxAdr2.Champs = "adresse2";
			this.vTextBoxAdr2.FileSchema = this.TableSchema;
			this.vTextBoxAdr2.ForceColor = false;
			this.vTextBoxAdr2.Location = new System.Drawing.Point(9, 114);
			this.vTextBoxAdr2.Name = "vTextBoxAdr2";
			this.vTextBoxAdr2.Size = new System.Drawing.Size(335, 20);
			this.vTextBoxAdr2.TabIndex = 6;
			// 
			// vTextBoxAdr1
			// 
			this.vTextBoxAdr1.Affichage = SchemaTextBox.TAffichage.Normal;
			this.vTextBoxAdr1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
						| AnchorStyles.Right)));
			this.vTextBoxAdr1.Champs = "adresse1";
			this.vTextBoxAdr1.FileSchema = this.TableSchema;
			this.vTextBoxAdr1.ForceColor = false;
			this.vTextBoxAdr1.Location = new System.Drawing.Point(9, 90);
			this.vTextBoxAdr1.Name = "vTextBoxAdr1";
			this.vTextBoxAdr1.Size = new System.Drawing.Size(335, 20);
			this.vTextBoxAdr1.TabIndex = 5;
			// 
			// vTextBoxNom
			// 
			this.vTextBoxNom.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
						| AnchorStyles.Right)));
			this.vTextBoxNom.Champs = "nom";
			this.vTextBoxNom.CharacterCasing = CharacterCasing.Upper;
			this.vTextBoxNom.FileSchema = this.TableSchema;
			this.vTextBoxNom.ForceColor = false;
			this.vTextBoxNom.Location = new System.Drawing.Point(88, 19);
			this.vTextBoxNom.Name = "vTextBoxNom";
			this.vTextBoxNom.Size = new System.Drawing.Size(256, 20);
			this.vTextBoxNom.TabIndex = 1;
			// 
			// vLabelVille
			// 
			this.vLabelVille.AutoSize = true;
			this.vLabelVille.BackColor = Color.Transparent;
			this.vLabelVille.ForeColor = SystemColors.WindowText;
			this.vLabelVille.Location = new System.Drawing.Point(184, 167);
			this.vLabelVille.Name = "vLabelVille";
			this.vLabelVille.Size = new System.Drawing.Size(26, 13);
			this.vLabelVille.TabIndex = 10;
			this.vLabelVille.Text = "Vi&lle";
			this.vLabelVille.TextAlign = ContentAlignment.BottomLeft;
			// 
			// vLabelCP
			// 
			this.vLabelCP.AutoSize = true;
			this.vLabelCP.BackColor = Color.Transparent;
			this.vLabelCP.ForeColor = SystemColors.WindowText;
			this.vLabelCP.Location = new System.Drawing.Point(7, 167);
			this.vLabelCP.Name = "vLabelCP";
			this.vLabelCP.Size = new System.Drawing.Size(63, 13);
			this.vLabelCP.TabIndex = 8;
			this.vLabelCP.Text = "C&ode postal";
			this.vLabelCP.TextAlign = ContentAlignment.BottomLeft;
			// 
			// vLabelAdresse
			// 
			this.vLabelAdresse.AutoSize = true;
			this.vLabelAdresse.BackColor = Color.Transparent;
			this.vLabelAdresse.ForeColor = SystemColors.WindowText;
			this.vLabelAdresse.Location = new System.Drawing.Point(6, 71);
			this.vLabelAdresse.Name = "vLabelAdresse";
			this.vLabelAdresse.Size = new System.Drawing.Size(45, 13);
			this.vLabelAdresse.TabIndex = 4;
			this.vLabelAdresse.Text = "A&dresse";
			this.vLabelAdresse.TextAlign = ContentAlignment.BottomLeft;
			// 
			// vLabelNom
			// 
			this.vLabelNom.AutoSize = true;
			this.vLabelNom.BackColor = Color.Transparent;
			this.vLabelNom.ForeColor = SystemColors.WindowText;
			this.vLabelNom.Location = new System.Drawing.Point(7, 22);
			this.vLabelNom.Name = "vLabelNom";
			this.vLabelNom.Size = new System.Drawing.Size(29, 13);
			this.vLabelNom.TabIndex = 0;
			this.vLabelNom.Text = "&Nom";
			this.vLabelNom.TextAlign = ContentAlignment.BottomLeft;
			// 
			// vTextBoxPrenom
			// 
			this.vTextBoxPrenom.Affichage = SchemaTextBox.TAffichage.Style;
			this.vTextBoxPrenom.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
						| AnchorStyles.Right)));
			this.vTextBoxPrenom.Champs = "prenom";
			this.vTextBoxPrenom.FileSchema = this.TableSchema;
			this.vTextBoxPrenom.ForceColor = false;
			this.vTextBoxPrenom.Location = new System.Drawing.Point(88, 45);
			this.vTextBoxPrenom.Name = "vTextBoxPrenom";
			this.vTextBoxPrenom.Size = new System.Drawing.Size(256, 20);
			this.vTextBoxPrenom.TabIndex = 3;
			// 
			// vLabelPrenom
			// 
			this.vLabelPrenom.AutoSize = true;
			this.vLabelPrenom.BackColor = Color.Transparent;
			this.vLabelPrenom.ForeColor = SystemColors.WindowText;
			this.vLabelPrenom.Location = new System.Drawing.Point(6, 46);
			this.vLabelPrenom.Name = "vLabelPrenom";
			this.vLabelPrenom.Size = new System.Drawing.Size(43, 13);
			this.vLabelPrenom.TabIndex = 2;
			this.vLabelPrenom.Text = "&Prénom";
			this.vLabelPrenom.TextAlign = ContentAlignment.BottomLeft;
			// 
			// vGroupBoxTels
			// 
			this.vGroupBoxTels.BackColor = Color.Transparent;
			this.vGroupBoxTels.Controls.Add(this.avPhoneTelPortable);
			this.vGroupBoxTels.Controls.Add(this.avPhoneTelBureau);
			this.vGroupBoxTels.Controls.Add(this.vLabelTelPortable);
			this.vGroupBoxTels.Controls.Add(this.vLabelEmail);
			this.vGroupBoxTels.Controls.Add(this.vTextBoxEmail);
			this.vGroupBoxTels.Controls.Add(this.vLabelTelBureau);
			this.vGroupBoxTels.Location = new System.Drawing.Point(356, 54);
			this.vGroupBoxTels.Name = "vGroupBoxTels";
			this.vGroupBoxTels.Size = new System.Drawing.Size(281, 99);
			this.vGroupBoxTels.TabIndex = 2;
			this.vGroupBoxTels.TabStop = false;
			this.vGroupBoxTels.Text = "Coordonnées téléphoniques";
			// 
			// avPhoneTelPortable
			// 
			this.avPhoneTelPortable.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
						| AnchorStyles.Right)));
			this.avPhoneTelPortable.ForceColor = false;
			this.avPhoneTelPortable.Location = new System.Drawing.Point(88, 45);
			this.avPhoneTelPortable.Name = "avPhoneTelPortable";
			this.avPhoneTelPortable.Number = "";
			this.avPhoneTelPortable.Size = new System.Drawing.Size(187, 20);
			this.avPhoneTelPortable.TabIndex = 3;
			// 
			// avPhoneTelBureau
			// 
			this.avPhoneTelBureau.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
						| AnchorStyles.Right)));
			this.avPhoneTelBureau.ForceColor = false;
			this.avPhoneTelBureau.Location = new System.Drawing.Point(88, 19);
			this.avPhoneTelBureau.Name = "avPhoneTelBureau";
			this.avPhoneTelBureau.Number = "";
			this.avPhoneTelBureau.Size = new System.Drawing.Size(187, 20);
			this.avPhoneTelBureau.TabIndex = 1;
			// 
			// vLabelTelPortable
			// 
			this.vLabelTelPortable.AutoSize = true;
			this.vLabelTelPortable.BackColor = Color.Transparent;
			this.vLabelTelPortable.ForeColor = SystemColors.WindowText;
			this.vLabelTelPortable.Location = new System.Drawing.Point(6, 48);
			this.vLabelTelPortable.Name = "vLabelTelPortable";
			this.vLabelTelPortable.Size = new System.Drawing.Size(66, 13);
			this.vLabelTelPortable.TabIndex = 2;
			this.vLabelTelPortable.Text = "&Tél. portable";
			this.vLabelTelPortable.TextAlign = ContentAlignment.BottomLeft;
			// 
			// vLabelEmail
			// 
			this.vLabelEmail.AutoSize = true;
			this.vLabelEmail.BackColor = Color.Transparent;
			this.vLabelEmail.ForeColor = SystemColors.WindowText;
			this.vLabelEmail.Location = new System.Drawing.Point(6, 75);
			this.vLabelEmail.Name = "vLabelEmail";
			this.vLabelEmail.Size = new System.Drawing.Size(33, 13);
			this.vLabelEmail.TabIndex = 4;
			this.vLabelEmail.Text = "&EMail";
			// 
			// vTextBoxEmail
			// 
			this.vTextBoxEmail.Affichage = SchemaTextBox.TAffichage.Upper;
			this.vTextBoxEmail.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
						| AnchorStyles.Right)));
			this.vTextBoxEmail.Champs = "mail1";
			this.vTextBoxEmail.FileSchema = this.TableSchema;
			this.vTextBoxEmail.ForceColor = false;
			this.vTextBoxEmail.Location = new System.Drawing.Point(88, 72);
			this.vTextBoxEmail.Name = "vTextBoxEmail";
			this.vTextBoxEmail.Size = new System.Drawing.Size(187, 20);
			this.vTextBoxEmail.TabIndex = 5;
			// 
			// vLabelTelBureau
			// 
			this.vLabelTelBureau.AutoSize = true;
			this.vLabelTelBureau.BackColor = Color.Transparent;
			this.vLabelTelBureau.ForeColor = SystemColors.WindowText;
			this.vLabelTelBureau.Location = new System.Drawing.Point(6, 22);
			this.vLabelTelBureau.Name = "vLabelTelBureau";
			this.vLabelTelBureau.Size = new System.Drawing.Size(61, 13);
			this.vLabelTelBureau.TabIndex = 0;
			this.vLabelTelBureau.Text = "Tél. &bureau";
			this.vLabelTelBureau.TextAlign = ContentAlignment.BottomLeft;
			// 
			// vGroupBox1
			// 
			this.vGroupBox1.BackColor = Color.Transparent;
			this.vGroupBox1.Controls.Add(this.vTextBoxInfos);
			this.vGroupBox1.Location = new System.Drawing.Point(356, 159);
			this.vGroupBox1.Name = "vGroupBox1";
			this.vGroupBox1.Size = new System.Drawing.Size(281, 117);
			this.vGroupBox1.TabIndex = 3;
			this.vGroupBox1.TabStop = false;
			this.vGroupBox1.Text = "Informations du vendeur";
			// 
			// vTextBoxInfos
			// 
			this.vTextBoxInfos.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
						| AnchorStyles.Left) 
						| AnchorStyles.Right)));
			this.vTextBoxInfos.Champs = "info";
			this.vTextBoxInfos.FileSchema = this.TableSchema;
			this.vTextBoxInfos.ForceColor = false;
			this.vTextBoxInfos.Location = new System.Drawing.Point(6, 19);
			this.vTextBoxInfos.Multiline = true;
			this.vTextBoxInfos.Name = "vTextBoxInfos";
			this.vTextBoxInfos.Size = new System.Drawing.Size(269, 92);
			this.vTextBoxInfos.TabIndex = 0;
			// 
			// vGroupBoxCoordVend
			// 
			this.vGroupBoxCoordVend.BackColor = Color.Transparent;
			this.vGroupBoxCoordVend.Controls.Add(this.avPays1);
			this.vGroupBoxCoordVend.Controls.Add(this.vTextBoxNom);
			this.vGroupBoxCoordVend.Controls.Add(this.vTextBoxPrenom);
			this.vGroupBoxCoordVend.Controls.Add(this.vLabelNom);
			this.vGroupBoxCoordVend.Controls.Add(this.vLabelPrenom);
			this.vGroupBoxCoordVend.Controls.Add(this.vLabelAdresse);
			this.vGroupBoxCoordVend.Controls.Add(this.vLabelPays);
			this.vGroupBoxCoordVend.Controls.Add(this.vLabelCP);
			this.vGroupBoxCoordVend.Controls.Add(this.vTextBoxVille);
			this.vGroupBoxCoordVend.Controls.Add(this.vLabelVille);
			this.vGroupBoxCoordVend.Controls.Add(this.vTextBoxCP);
			this.vGroupBoxCoordVend.Controls.Add(this.vTextBoxAdr1);
			this.vGroupBoxCoordVend.Controls.Add(this.vTextBoxAdr3);
			this.vGroupBoxCoordVend.Controls.Add(this.vTextBoxAdr2);
			this.vGroupBoxCoordVend.Location = new System.Drawing.Point(0, 54);
			this.vGroupBoxCoordVend.Name = "vGroupBoxCoordVend";
			this.vGroupBoxCoordVend.Size = new System.Drawing.Size(350, 222);
			this.vGroupBoxCoordVend.TabIndex = 1;
			this.vGroupBoxCoordVend.TabStop = false;
			this.vGroupBoxCoordVend.Text = "Coordonnées du vendeur";
			// 
			// avPays1
			// 
			this.avPays1.BackColor = SystemColors.Control;
			this.avPays1.FormSize = new System.Drawing.Size(0, 0);
			this.avPays1.IgnoreRef = "";
			this.avPays1.Location = new System.Drawing.Point(88, 190);
			this.avPays1.Name = "avPays1";
			this.avPays1.PreActiveRechereche = false;
			this.avPays1.Size = new System.Drawing.Size(256, 21);
			this.avPays1.TabIndex = 13;
			this.avPays1.TableToUse = AvRechFile.table.Pays;
			this.avPays1.Titre = "";
			// 
			// ParamVendeursModif
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.BackColor = Color.Transparent;
			this.Controls.Add(this.vGroupMain);
			this.Controls.Add(this.vGroupBoxCoordVend);
			this.Controls.Add(this.vGroupBox1);
			this.Controls.Add(this.vGroupBoxTels);
			this.IdTable = "no_vendeur";
			this.Name = "ParamVendeursModif";
			this.Size = new System.Drawing.Size(637, 276);
			this.SqlSelect = "v.no_vendeur, v.nom, v.prenom, v.adresse1, v.adresse2, v.adresse3, v.code_postal, v.ville, v.tel1, v.tel2, v.mail1, v.code_vendeur, v.info, v.no_pays, v.no_magasin FROM vendeur AS v ";
			this.vGroupMain.ResumeLayout(false);
			this.vGroupMain.PerformLayout();
			this.vGroupBoxTels.ResumeLayout(false);
			this.vGroupBoxTels.PerformLayout();
			this.vGroupBox1.ResumeLayout(false);
			this.vGroupBox1.PerformLayout();
			this.vGroupBoxCoordVend.ResumeLayout(false);
			this.vGroupBoxCoordVend.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Also runs when ReceiptSQLData ticks the box, so a loaded record with a store gets an
		/// enabled search box.
		/// </summary>
		private void vCheckBoxMagLink_CheckedChanged(object sender, System.EventArgs e)
		{
			if(vCheckBoxMagLink.Checked)
				avSimpleMag1.Enabled = true;
			else
				avSimpleMag1.Enabled = false;
		}

		protected override void OnOpeningCreation()
		{
			// Resets the code to 0 until the asynchronous MAX query answers; CheckData rejects 0,
			// so saving before the answer fails.
			vNumericUpDownCodeVendeur.Value = 0;
			avPays1.Choix = Parametre.CurrentUser.Params.Comportement.PaysDefaut;
			base.OnOpeningCreation();

			//Gérer le champ code vendeur à l'ouverture du contrôle
			SQLReader rdPay = new SQLReader(TypeQuery.Scalar, "SELECT COALESCE(MAX(code_vendeur),0) FROM vendeur");
			// The handler is attached before BeginExecute so that an early answer is not missed.
			rdPay.DatasReady += new SQLReader.DataReadyEventHandler(this.MaxVendeur_DatasReady);
			// The query runs asynchronously; the code field keeps 0 until MaxVendeur_DatasReady
			// fires.
			rdPay.BeginExecute(this.GetWindow().Owner);
		}

		private void MaxVendeur_DatasReady(SQLReader Reader, SQLReaderResult SqlDataResult)
		{
			// COALESCE makes an empty table return 0, so the first seller gets code 1; with a
			// current maximum of 41, the proposal is 42.
			vNumericUpDownCodeVendeur.Value = Convert.ToInt32(SqlDataResult.ScalarResult) + 1;
			// Snapshots the form after the code arrives, so the proposed code does not count as a
			// user change.
			SnapData();
		}

		protected override RepCommon.Constantes.RepPriorities GetOpPriority()
		{
			// Seller instructions go out at High replication priority.
			return RepCommon.Constantes.RepPriorities.High;
		}

		protected override void OnOpeningUpdate()
		{
			// The base opening runs first, and only then is the code field locked.
			base.OnOpeningUpdate();

			// The seller code cannot be changed once the record exists; it stays as read from the
			// database.
			vNumericUpDownCodeVendeur.Enabled = false;
		}

		protected override void ReceiptSQLData(string[] SqlData)
		{
			base.ReceiptSQLData(SqlData);

			// SqlData follows the column order of SqlSelect: 0 is no_vendeur, 1 is nom, up to 14
			// for no_magasin.
			vGroupMain.Text = vGroupMain.Text + " " + SqlData[1]; // Affichage du nom du vendeur dans le Group principal

			//Récupération tels & value des champs principaux
			vTextBoxNom.Text = SqlData[1];
			vTextBoxPrenom.Text = SqlData[2];
			vTextBoxAdr1.Text = SqlData[3];
			vTextBoxAdr2.Text = SqlData[4];
			vTextBoxAdr3.Text = SqlData[5];
			vTextBoxCP.Text = SqlData[6];
			vTextBoxVille.Text = SqlData[7];
			avPhoneTelBureau.Number = SqlData[8];
			avPhoneTelPortable.Number  = SqlData[9];
			vTextBoxEmail.Text = SqlData[10];
			// Assumes column 11 always holds a number; an empty or null value would throw here.
			vNumericUpDownCodeVendeur.Value = Convert.ToDecimal(SqlData[11]);
			vTextBoxInfos.Text = SqlData[12];
			// Column 13 is no_pays, given to the country search as its choice.
			avPays1.Choix = SqlData[13];
			// Column 14 is no_magasin; only a non-empty value ticks the store link, whose handler
			// enables the store search box.
			if(SqlData[14] != ""  && SqlData[14] !=null)
			{
				vCheckBoxMagLink.Checked = true;
				// The store is set after the tick so that the search box is already enabled when
				// it receives its value.
				avSimpleMag1.Choix = SqlData[14];
			}
		}

		/// <summary>
		/// _magasin is only set here, so PrepareData must run before InstructionAdd or
		/// InstructionUpdate read it.
		/// </summary>
		protected override void PrepareData()
		{
			base.PrepareData();		

			if(vCheckBoxMagLink.Checked)
			{
				// A store choice of "0" counts as no store, and is stored as the same %nil% marker
				// as an unticked box.
				_magasin = avSimpleMag1.Choix;
				if(_magasin == "0")
					_magasin = "%nil%";
			}
			else
			{
				// An unticked box always yields the marker, even if a store was loaded earlier.
				_magasin = "%nil%";
			}

		}

		/// <summary>
		/// All checks run even after a failure, so every invalid field gets its own hot spot at
		/// once.
		/// </summary>
		protected override bool CheckData()
		{
			// Données valides
			bool bDVReturn = true;
			
			// The chosen country must pass the existence check; an unknown one fails validation.
			if(!avPays1.CheckMustExist(true))
				bDVReturn = false;

			// At least one of last name or first name is required; both empty is refused.
			if (vTextBoxNom.Text == "" && vTextBoxPrenom.Text == "")
			{
				// The hot spot marks the name box with its message number; the object itself is
				// not kept.
				VCtrlHotSpot vchsNom = new VCtrlHotSpot(vTextBoxNom, 150994945);
				bDVReturn = false;
			}

			// Catches the 0 left by OnOpeningCreation when the MAX answer has not arrived yet, and
			// any negative code.
			if (vNumericUpDownCodeVendeur.Value <= 0)
			{
				VCtrlHotSpot vchsCode = new VCtrlHotSpot(vNumericUpDownCodeVendeur, 150994946);
				bDVReturn = false;
			}
			
			// The store must exist only when the link box is ticked.
			if(vCheckBoxMagLink.Checked)
			{
				if(!avSimpleMag1.CheckMustExist(true))
					bDVReturn = false;
			}

			// False if any single check failed.
			return bDVReturn;
		}

		protected override RepGestionBase.Replication.Instruction InstructionAdd()
		{
			// Arguments go by position: country, store, code, the name and address texts, info,
			// both phones and email. Their order must match GestionBase.Add.Vendeur.
			return GestionBase.Add.Vendeur(
				avPays1.Choix,
				_magasin,
				vNumericUpDownCodeVendeur.ValueInt,
				vTextBoxNom.Text,
				vTextBoxPrenom.Text,
				vTextBoxAdr1.Text,
				vTextBoxAdr2.Text,
				vTextBoxAdr3.Text,
				vTextBoxCP.Text,
				vTextBoxVille.Text,
				vTextBoxInfos.Text,
				avPhoneTelBureau.Number,
				avPhoneTelPortable.Number,
				vTextBoxEmail.Text
				);
		}

		protected override RepGestionBase.Replication.Instruction InstructionUpdate(string reference)
		{
			// Same values and order as InstructionAdd, with the reference of the edited row added
			// last.
			return GestionBase.Update.Vendeur(
				avPays1.Choix,
				_magasin,
				vNumericUpDownCodeVendeur.ValueInt,
				vTextBoxNom.Text,
				vTextBoxPrenom.Text,
				vTextBoxAdr1.Text,
				vTextBoxAdr2.Text,
				vTextBoxAdr3.Text,
				vTextBoxCP.Text,
				vTextBoxVille.Text,
				vTextBoxInfos.Text,
				avPhoneTelBureau.Number,
				avPhoneTelPortable.Number,
				vTextBoxEmail.Text,
				reference
				);
		}

		protected override RepGestionBase.Replication.Instruction InstructionDelete(string reference, string Quarantaine)
		{
			// Deletion needs only the row reference and the quarantine value, both passed as
			// received.
			return GestionBase.Delete.Vendeur(reference, Quarantaine);
		}
	}
}
