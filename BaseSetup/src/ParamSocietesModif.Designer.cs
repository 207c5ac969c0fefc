using LanveTo;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using RenraLix;
using Browse;
// ReSharper disable VirtualMemberCallInContructor
using LienSGBDM.UIs;
using MelnoBex;

using ObnoTor;            

namespace BaseSetup
{
    partial class ParamSocietesModif
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        [SuppressMessage("ReSharper", "ResourceItemNotResolved")]
        [SuppressMessage("ReSharper", "ResourceNotResolved")]
        [SuppressMessage("ReSharper", "LocalizableElement")]
        private void InitializeComponent()
        {
            this.components = new Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParamSocietesModif));
            vGroupMain = new VGroupBox();
            avPays1 = new AvRechFile();
            vLabelPays = new VLabel();
            vTextBoxVille = new SchemaTextBox();
            vTextBoxCP = new SchemaTextBox();
            vTextBoxAdr3 = new SchemaTextBox();
            vTextBoxAdr2 = new SchemaTextBox();
            vTextBoxAdr1 = new SchemaTextBox();
            vLabelVille = new VLabel();
            vLabelCP = new VLabel();
            vLabelAdresse = new VLabel();
            vTextBoxRaisonSociale = new SchemaTextBox();
            vLabelEnseigne = new VLabel();
            browseColumnHeader1 = new BrowseColumnHeader();
            browseColumnHeader2 = new BrowseColumnHeader();
            vGroupBox2 = new VGroupBox();
            vbVerrou1 = new VBVerrou();
            schemaTextOrdre = new SchemaTextBox();
            vLabel1 = new VLabel();
            avDateFinEx = new AvDate();
            vLabel6 = new VLabel();
            vTextBoxSiret = new SchemaTextBox();
            vLabel5 = new VLabel();
            vGroupBox3 = new VGroupBox();
            vLabel3 = new VLabel();
            vLabel2 = new VLabel();
            schemaTextBoxSiteInternet = new SchemaTextBox();
            avPhoneFax = new AvPhone();
            schemaTextBoxEmail = new SchemaTextBox();
            avPhoneTel = new AvPhone();
            vLabel9 = new VLabel();
            vLabel8 = new VLabel();
            diaporama1 = new SqlPhotosCollection.Diaporama();
            vGroupBox1 = new VGroupBox();
            vGroupMain.SuspendLayout();
            vGroupBox2.SuspendLayout();
            vGroupBox3.SuspendLayout();
            vGroupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // vGroupMain
            // 
            vGroupMain.Anchor = ((AnchorStyles.Top | AnchorStyles.Right));
            vGroupMain.BackColor = System.Drawing.Color.Transparent;
            vGroupMain.Controls.Add(avPays1);
            vGroupMain.Controls.Add(vLabelPays);
            vGroupMain.Controls.Add(vTextBoxVille);
            vGroupMain.Controls.Add(vTextBoxCP);
            vGroupMain.Controls.Add(vTextBoxAdr3);
            vGroupMain.Controls.Add(vTextBoxAdr2);
            vGroupMain.Controls.Add(vTextBoxAdr1);
            vGroupMain.Controls.Add(vLabelVille);
            vGroupMain.Controls.Add(vLabelCP);
            vGroupMain.Controls.Add(vLabelAdresse);
            vGroupMain.Controls.Add(vTextBoxRaisonSociale);
            vGroupMain.Controls.Add(vLabelEnseigne);
            vGroupMain.Location = new System.Drawing.Point(337, 6);
            vGroupMain.Name = "vGroupMain";
            vGroupMain.Size = new System.Drawing.Size(370, 209);
            vGroupMain.TabIndex = 1;
            vGroupMain.TabStop = false;
            vGroupMain.Text = "Coordonnées de la société";
            // 
            // avPays1
            // 
            avPays1.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            avPays1.BackColor = System.Drawing.SystemColors.Control;
            avPays1.FormSize = new System.Drawing.Size(0, 0);
            avPays1.IgnoreRef = "";
            avPays1.Location = new System.Drawing.Point(88, 177);
            avPays1.Name = "avPays1";
            avPays1.PreActiveRechereche = false;
            avPays1.Size = new System.Drawing.Size(274, 21);
            avPays1.TabIndex = 46;
            avPays1.TableToUse = AvRechFile.table.Pays;
            avPays1.Titre = "";
            vToolTip.SetToolTip(avPays1, "Pays dont lequel dépend cette société");
            // 
            // vLabelPays
            // 
            vLabelPays.AutoSize = true;
            vLabelPays.BackColor = System.Drawing.Color.Transparent;
            vLabelPays.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabelPays.Location = new System.Drawing.Point(6, 182);
            vLabelPays.Name = "vLabelPays";
            vLabelPays.Size = new System.Drawing.Size(30, 13);
            vLabelPays.TabIndex = 45;
            vLabelPays.Text = "Pa&ys";
            vLabelPays.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // vTextBoxVille
            // 
            vTextBoxVille.Affichage = SchemaTextBox.TAffichage.Lower;
            vTextBoxVille.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            vTextBoxVille.Champs = "ville";
            vTextBoxVille.FileSchema = TableSchema;
            vTextBoxVille.ForceColor = false;
            vTextBoxVille.Location = new System.Drawing.Point(216, 151);
            vTextBoxVille.Name = "vTextBoxVille";
            vTextBoxVille.Size = new System.Drawing.Size(146, 20);
            vTextBoxVille.TabIndex = 5;
            vToolTip.SetToolTip(vTextBoxVille, "Ville de la société");
            // 
            // vTextBoxCP
            // 
            vTextBoxCP.Champs = "code_postal";
            vTextBoxCP.FileSchema = TableSchema;
            vTextBoxCP.ForceColor = false;
            vTextBoxCP.Location = new System.Drawing.Point(88, 151);
            vTextBoxCP.Name = "vTextBoxCP";
            vTextBoxCP.Size = new System.Drawing.Size(72, 20);
            vTextBoxCP.TabIndex = 4;
            vToolTip.SetToolTip(vTextBoxCP,"Code postal de la société");
            // 
            // vTextBoxAdr3
            // 
            vTextBoxAdr3.Affichage = SchemaTextBox.TAffichage.Normal;
            vTextBoxAdr3.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            vTextBoxAdr3.Champs = "adresse3";
            vTextBoxAdr3.FileSchema = TableSchema;
            vTextBoxAdr3.ForceColor = false;
            vTextBoxAdr3.Location = new System.Drawing.Point(9, 125);
            vTextBoxAdr3.Name = "vTextBoxAdr3";
            vTextBoxAdr3.Size = new System.Drawing.Size(353, 20);
            vTextBoxAdr3.TabIndex = 3;
            vToolTip.SetToolTip(vTextBoxAdr3, "Adresse complémentaire");
            // 
            // vTextBoxAdr2
            // 
            vTextBoxAdr2.Affichage = SchemaTextBox.TAffichage.Normal;
            vTextBoxAdr2.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            vTextBoxAdr2.Champs = "adresse2";
            vTextBoxAdr2.FileSchema = TableSchema;
            vTextBoxAdr2.ForceColor = false;
            vTextBoxAdr2.Location = new System.Drawing.Point(9, 101);
            vTextBoxAdr2.Name = "vTextBoxAdr2";
            vTextBoxAdr2.Size = new System.Drawing.Size(353, 20);
            vTextBoxAdr2.TabIndex = 2;
            vToolTip.SetToolTip(vTextBoxAdr2, "Adresse complémentaire");
            // 
            // vTextBoxAdr1
            // 
            vTextBoxAdr1.Affichage = SchemaTextBox.TAffichage.Normal;
            vTextBoxAdr1.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            vTextBoxAdr1.Champs = "adresse1";
            vTextBoxAdr1.FileSchema = TableSchema;
            vTextBoxAdr1.ForceColor = false;
            vTextBoxAdr1.Location = new System.Drawing.Point(9, 77);
            vTextBoxAdr1.Name = "vTextBoxAdr1";
            vTextBoxAdr1.Size = new System.Drawing.Size(353, 20);
            vTextBoxAdr1.TabIndex = 1;
            vToolTip.SetToolTip(vTextBoxAdr1, "Numéro et la rue");
            // 
            // vLabelVille
            // 
            vLabelVille.AutoSize = true;
            vLabelVille.BackColor = System.Drawing.Color.Transparent;
            vLabelVille.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabelVille.Location = new System.Drawing.Point(184, 154);
            vLabelVille.Name = "vLabelVille";
            vLabelVille.Size = new System.Drawing.Size(26, 13);
            vLabelVille.TabIndex = 44;
            vLabelVille.Text = "Vi&lle";
            vLabelVille.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // vLabelCP
            // 
            vLabelCP.AutoSize = true;
            vLabelCP.BackColor = System.Drawing.Color.Transparent;
            vLabelCP.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabelCP.Location = new System.Drawing.Point(6, 154);
            vLabelCP.Name = "vLabelCP";
            vLabelCP.Size = new System.Drawing.Size(63, 13);
            vLabelCP.TabIndex = 43;
            vLabelCP.Text = "&Code postal";
            vLabelCP.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // vLabelAdresse
            // 
            vLabelAdresse.AutoSize = true;
            vLabelAdresse.BackColor = System.Drawing.Color.Transparent;
            vLabelAdresse.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabelAdresse.Location = new System.Drawing.Point(6, 59);
            vLabelAdresse.Name = "vLabelAdresse";
            vLabelAdresse.Size = new System.Drawing.Size(45, 13);
            vLabelAdresse.TabIndex = 42;
            vLabelAdresse.Text = "A&dresse";
            vLabelAdresse.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // vTextBoxRaisonSociale
            // 
            vTextBoxRaisonSociale.Affichage = SchemaTextBox.TAffichage.Lower;
            vTextBoxRaisonSociale.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            vTextBoxRaisonSociale.Champs = "nom";
            vTextBoxRaisonSociale.FileSchema = TableSchema;
            vTextBoxRaisonSociale.ForceColor = false;
            vTextBoxRaisonSociale.Location = new System.Drawing.Point(9, 35);
            vTextBoxRaisonSociale.Name = "vTextBoxRaisonSociale";
            vTextBoxRaisonSociale.Size = new System.Drawing.Size(353, 20);
            vTextBoxRaisonSociale.TabIndex = 0;
            vToolTip.SetToolTip(vTextBoxRaisonSociale, "Nom de la société");
            // 
            // vLabelEnseigne
            // 
            vLabelEnseigne.AutoSize = true;
            vLabelEnseigne.BackColor = System.Drawing.Color.Transparent;
            vLabelEnseigne.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabelEnseigne.Location = new System.Drawing.Point(6, 17);
            vLabelEnseigne.Name = "vLabelEnseigne";
            vLabelEnseigne.Size = new System.Drawing.Size(76, 13);
            vLabelEnseigne.TabIndex = 41;
            vLabelEnseigne.Text = "&Raison sociale";
            vLabelEnseigne.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // browseColumnHeader1
            // 
            browseColumnHeader1.ChampSQL = "pays";
            browseColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            browseColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            browseColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            browseColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            browseColumnHeader1.IconPackImg = null;
            browseColumnHeader1.ImageIndex = 1;
            browseColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            browseColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            browseColumnHeader1.Text = "Nom";
            browseColumnHeader1.Width = 60;
            // 
            // browseColumnHeader2
            // 
            browseColumnHeader2.ChampSQL = "province";
            browseColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            browseColumnHeader2.ColForeColor = System.Drawing.Color.Black;
            browseColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            browseColumnHeader2.ForeColor = System.Drawing.SystemColors.ControlText;
            browseColumnHeader2.IconPackImg = null;
            browseColumnHeader2.ImageIndex = 1;
            browseColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            browseColumnHeader2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            browseColumnHeader2.Text = "Province";
            browseColumnHeader2.Width = 50;
            // 
            // vGroupBox2
            // 
            vGroupBox2.Anchor = ((AnchorStyles.Top | AnchorStyles.Right));
            vGroupBox2.BackColor = System.Drawing.Color.Transparent;
            vGroupBox2.Controls.Add(vbVerrou1);
            vGroupBox2.Controls.Add(schemaTextOrdre);
            vGroupBox2.Controls.Add(vLabel1);
            vGroupBox2.Controls.Add(avDateFinEx);
            vGroupBox2.Controls.Add(vLabel6);
            vGroupBox2.Controls.Add(vTextBoxSiret);
            vGroupBox2.Controls.Add(vLabel5);
            vGroupBox2.Location = new System.Drawing.Point(337, 221);
            vGroupBox2.Name = "vGroupBox2";
            vGroupBox2.Size = new System.Drawing.Size(370, 122);
            vGroupBox2.TabIndex = 3;
            vGroupBox2.TabStop = false;
            vGroupBox2.Text = "Informations légales";
            // 
            // vbVerrou1
            // 
            vbVerrou1.Appearance = System.Windows.Forms.Appearance.Button;
            vbVerrou1.BackColor = System.Drawing.Color.Transparent;
            vbVerrou1.ControlVerrouille = schemaTextOrdre;
            vbVerrou1.Droit = JaldaNex.CSTRights.Modif_OrdreCheque;
            vbVerrou1.FlatAppearance.BorderSize = 0;
            vbVerrou1.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            vbVerrou1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            vbVerrou1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            vbVerrou1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            vbVerrou1.ImageFromIconPack = null;
            vbVerrou1.ImageIndex = 0;
            vbVerrou1.Location = new System.Drawing.Point(341, 44);
            vbVerrou1.Name = "vbVerrou1";
            vbVerrou1.Question = JaldaNex.CSTRights.Question_OrdreCheque;
            vbVerrou1.Size = new System.Drawing.Size(21, 20);
            vbVerrou1.TabIndex = 6;
            vbVerrou1.TabStop = false;
            vbVerrou1.UseVisualStyleBackColor = true;
            // 
            // schemaTextOrdre
            // 
            schemaTextOrdre.Affichage = SchemaTextBox.TAffichage.Lower;
            schemaTextOrdre.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            schemaTextOrdre.Champs = "ordrecheque";
            schemaTextOrdre.FileSchema = TableSchema;
            schemaTextOrdre.ForceColor = false;
            schemaTextOrdre.Location = new System.Drawing.Point(6, 67);
            schemaTextOrdre.Name = "schemaTextOrdre";
            schemaTextOrdre.Size = new System.Drawing.Size(356, 20);
            schemaTextOrdre.TabIndex = 5;
            vToolTip.SetToolTip(schemaTextOrdre, "Ordre des chèques");
            // 
            // vLabel1
            // 
            vLabel1.AutoSize = true;
            vLabel1.BackColor = System.Drawing.Color.Transparent;
            vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabel1.Location = new System.Drawing.Point(6, 48);
            vLabel1.Name = "vLabel1";
            vLabel1.Size = new System.Drawing.Size(110, 13);
            vLabel1.TabIndex = 4;
            vLabel1.Text = "&Ordre sur les chèques";
            vLabel1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // avDateFinEx
            // 
            avDateFinEx.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            avDateFinEx.BackColor = System.Drawing.SystemColors.Control;
            avDateFinEx.DateMin = null;
            avDateFinEx.FormatDate = "dd/MM";
            avDateFinEx.Location = new System.Drawing.Point(236, 92);
            avDateFinEx.Name = "avDateFinEx";
            avDateFinEx.Size = new System.Drawing.Size(126, 21);
            avDateFinEx.TabIndex = 3;
            vToolTip.SetToolTip(avDateFinEx, "Date de fin de l'exercice courant de cette société");
            // 
            // vLabel6
            // 
            vLabel6.BackColor = System.Drawing.Color.Transparent;
            vLabel6.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabel6.Location = new System.Drawing.Point(3, 92);
            vLabel6.Name = "vLabel6";
            vLabel6.Size = new System.Drawing.Size(221, 21);
            vLabel6.TabIndex = 2;
            vLabel6.Text = "Date de &fin d\'exercice de l\'année en cours : ";
            vLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vTextBoxSiret
            // 
            vTextBoxSiret.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            vTextBoxSiret.Champs = "siret";
            vTextBoxSiret.FileSchema = TableSchema;
            vTextBoxSiret.ForceColor = false;
            vTextBoxSiret.Location = new System.Drawing.Point(88, 22);
            vTextBoxSiret.Name = "vTextBoxSiret";
            vTextBoxSiret.Size = new System.Drawing.Size(274, 20);
            vTextBoxSiret.TabIndex = 0;
            vToolTip.SetToolTip(vTextBoxSiret, "SIRET de la société");
            // 
            // vLabel5
            // 
            vLabel5.AutoSize = true;
            vLabel5.BackColor = System.Drawing.Color.Transparent;
            vLabel5.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabel5.Location = new System.Drawing.Point(6, 25);
            vLabel5.Name = "vLabel5";
            vLabel5.Size = new System.Drawing.Size(39, 13);
            vLabel5.TabIndex = 0;
            vLabel5.Text = "SI&RET";
            vLabel5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // vGroupBox3
            // 
            vGroupBox3.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            vGroupBox3.BackColor = System.Drawing.Color.Transparent;
            vGroupBox3.Controls.Add(vLabel3);
            vGroupBox3.Controls.Add(vLabel2);
            vGroupBox3.Controls.Add(schemaTextBoxSiteInternet);
            vGroupBox3.Controls.Add(avPhoneFax);
            vGroupBox3.Controls.Add(schemaTextBoxEmail);
            vGroupBox3.Controls.Add(avPhoneTel);
            vGroupBox3.Controls.Add(vLabel9);
            vGroupBox3.Controls.Add(vLabel8);
            vGroupBox3.Location = new System.Drawing.Point(0, 221);
            vGroupBox3.Name = "vGroupBox3";
            vGroupBox3.Size = new System.Drawing.Size(331, 122);
            vGroupBox3.TabIndex = 2;
            vGroupBox3.TabStop = false;
            vGroupBox3.Text = "Coordonnées";
            // 
            // vLabel3
            // 
            vLabel3.AutoSize = true;
            vLabel3.BackColor = System.Drawing.Color.Transparent;
            vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabel3.Location = new System.Drawing.Point(6, 77);
            vLabel3.Name = "vLabel3";
            vLabel3.Size = new System.Drawing.Size(63, 13);
            vLabel3.TabIndex = 6;
            vLabel3.Text = "Site in&ternet";
            vLabel3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // vLabel2
            // 
            vLabel2.AutoSize = true;
            vLabel2.BackColor = System.Drawing.Color.Transparent;
            vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabel2.Location = new System.Drawing.Point(6, 51);
            vLabel2.Name = "vLabel2";
            vLabel2.Size = new System.Drawing.Size(32, 13);
            vLabel2.TabIndex = 4;
            vLabel2.Text = "&Email";
            vLabel2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // schemaTextBoxSiteInternet
            // 
            schemaTextBoxSiteInternet.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            schemaTextBoxSiteInternet.Champs = "web1";
            schemaTextBoxSiteInternet.CharacterCasing = CharacterCasing.Lower;
            schemaTextBoxSiteInternet.FileSchema = TableSchema;
            schemaTextBoxSiteInternet.ForceColor = false;
            schemaTextBoxSiteInternet.Location = new System.Drawing.Point(9, 93);
            schemaTextBoxSiteInternet.Name = "schemaTextBoxSiteInternet";
            schemaTextBoxSiteInternet.Size = new System.Drawing.Size(314, 20);
            schemaTextBoxSiteInternet.TabIndex = 7;
            vToolTip.SetToolTip(schemaTextBoxSiteInternet, "Adresse du site internet");
            // 
            // avPhoneFax
            // 
            avPhoneFax.Anchor = ((AnchorStyles.Top | AnchorStyles.Right));
            avPhoneFax.ForceColor = false;
            avPhoneFax.Location = new System.Drawing.Point(210, 18);
            avPhoneFax.Name = "avPhoneFax";
            avPhoneFax.Number = "";
            avPhoneFax.Size = new System.Drawing.Size(113, 20);
            avPhoneFax.TabIndex = 3;
            // 
            // schemaTextBoxEmail
            // 
            schemaTextBoxEmail.Affichage = SchemaTextBox.TAffichage.Upper;
            schemaTextBoxEmail.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            schemaTextBoxEmail.Champs = "mail1";
            schemaTextBoxEmail.CharacterCasing = CharacterCasing.Lower;
            schemaTextBoxEmail.FileSchema = TableSchema;
            schemaTextBoxEmail.ForceColor = false;
            schemaTextBoxEmail.Location = new System.Drawing.Point(44, 48);
            schemaTextBoxEmail.Name = "schemaTextBoxEmail";
            schemaTextBoxEmail.Size = new System.Drawing.Size(279, 20);
            schemaTextBoxEmail.TabIndex = 5;
            vToolTip.SetToolTip(schemaTextBoxEmail, "Adresse de courrier électronique");
            // 
            // avPhoneTel
            // 
            avPhoneTel.ForceColor = false;
            avPhoneTel.Location = new System.Drawing.Point(44, 18);
            avPhoneTel.Name = "avPhoneTel";
            avPhoneTel.Number = "";
            avPhoneTel.Size = new System.Drawing.Size(120, 20);
            avPhoneTel.TabIndex = 1;
            // 
            // vLabel9
            // 
            vLabel9.Anchor = ((AnchorStyles.Top | AnchorStyles.Right));
            vLabel9.AutoSize = true;
            vLabel9.BackColor = System.Drawing.Color.Transparent;
            vLabel9.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabel9.Location = new System.Drawing.Point(177, 21);
            vLabel9.Name = "vLabel9";
            vLabel9.Size = new System.Drawing.Size(27, 13);
            vLabel9.TabIndex = 2;
            vLabel9.Text = "Fa&x ";
            vLabel9.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // vLabel8
            // 
            vLabel8.AutoSize = true;
            vLabel8.BackColor = System.Drawing.Color.Transparent;
            vLabel8.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabel8.Location = new System.Drawing.Point(6, 21);
            vLabel8.Name = "vLabel8";
            vLabel8.Size = new System.Drawing.Size(25, 13);
            vLabel8.TabIndex = 0;
            vLabel8.Text = "&Tél.";
            vLabel8.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // diaporama1
            // 
            diaporama1.AllowDrop = true;
            diaporama1.BackColor = System.Drawing.SystemColors.Window;
            diaporama1.Dock = DockStyle.Fill;
            diaporama1.Location = new System.Drawing.Point(6, 19);
            diaporama1.Modifiable = SqlPhotosCollection.DiaporamaModifiableState.Always;
            diaporama1.Name = "diaporama1";
            diaporama1.OnePictureOnly = true;
            diaporama1.PhotosSizeMax = 0;
            diaporama1.Size = new System.Drawing.Size(316, 187);
            diaporama1.SlideTime = 2000;
            diaporama1.TabIndex = 0;
            diaporama1.TitleDiaporamaByDefault = "Diaporama";
            // 
            // vGroupBox1
            // 
            vGroupBox1.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            vGroupBox1.BackColor = System.Drawing.Color.Transparent;
            vGroupBox1.Controls.Add(diaporama1);
            vGroupBox1.Location = new System.Drawing.Point(3, 3);
            vGroupBox1.Name = "vGroupBox1";
            vGroupBox1.Padding = new Padding(6);
            vGroupBox1.Size = new System.Drawing.Size(328, 212);
            vGroupBox1.TabIndex = 0;
            vGroupBox1.TabStop = false;
            vGroupBox1.Text = "Logo de la société";
            // 
            // ParamSocietesModif
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            BackColor = System.Drawing.Color.Transparent;
            Controls.Add(vGroupBox1);
            Controls.Add(vGroupMain);
            Controls.Add(vGroupBox3);
            Controls.Add(vGroupBox2);
            IdTable = "s.no_societe";
            Name = "ParamSocietesModif";
            Size = new System.Drawing.Size(707, 345);
            SqlSelect = resources.GetString("$this.SqlSelect");
            vGroupMain.ResumeLayout(false);
            vGroupMain.PerformLayout();
            vGroupBox2.ResumeLayout(false);
            vGroupBox2.PerformLayout();
            vGroupBox3.ResumeLayout(false);
            vGroupBox3.PerformLayout();
            vGroupBox1.ResumeLayout(false);
            ResumeLayout(false);
        }

        private VGroupBox vGroupMain;
        private VGroupBox vGroupBox2;
        private SchemaTextBox vTextBoxSiret;
        private VLabel vLabel5;
        private VLabel vLabel6;
        private VGroupBox vGroupBox3;
        private VLabel vLabel8;
        private VLabel vLabel9;
        private BrowseColumnHeader browseColumnHeader1;
        private BrowseColumnHeader browseColumnHeader2;
        private VLabel vLabelPays;
        private SchemaTextBox vTextBoxVille;
        private SchemaTextBox vTextBoxCP;
        private SchemaTextBox vTextBoxAdr3;
        private SchemaTextBox vTextBoxAdr2;
        private SchemaTextBox vTextBoxAdr1;
        private VLabel vLabelVille;
        private VLabel vLabelCP;
        private VLabel vLabelAdresse;
        private SchemaTextBox vTextBoxRaisonSociale;
        private VLabel vLabelEnseigne;
        private AvDate avDateFinEx;
        private AvPhone avPhoneFax;
        private AvPhone avPhoneTel;
        #endregion

        private VLabel vLabel1;
        private SchemaTextBox schemaTextOrdre;
        private VBVerrou vbVerrou1;
        private IContainer components;

        private AvRechFile avPays1;
        private SqlPhotosCollection.Diaporama diaporama1;
        private VGroupBox vGroupBox1;
        private VLabel vLabel3;
        private VLabel vLabel2;
        private SchemaTextBox schemaTextBoxSiteInternet;
        private SchemaTextBox schemaTextBoxEmail;
    }
}
