namespace Referencier.Utilitaires {
    using RepGestionBase.Utilitaire.TacheCron;
    using RenraLix;
    using RepCommon;
    using LienSGBDM.UIs;
    using System.Windows.Forms;
    using LanveTo;
    using MelnoBex;
    using Listes;
    
    
    public partial class ArgsImportations {
        
        private System.ComponentModel.IContainer components = null;
        
        private MelnoBex.VTooltip vTooltip1;
        
        private BrowseTImp bType;
        
        private CronDesigner.LocalControls.FTPConfigurator ftpConfigurator1;
        
        private MelnoBex.VPanel vPanel1;
        
        private MelnoBex.VTextBox vNameFiles;
        
        private MelnoBex.VLabel vLabel1;
        
        private RenraLix.AvRecherche avMarque;
        
        private MelnoBex.VLabel vLabel17;
        
        private RenraLix.AvRechFile avReferencier;
        
        private MelnoBex.VLabel vLabel2;
        
        private MelnoBex.VLabel vLabel5;
        
        private RenraLix.AvRechFile avSaison;
        
        private MelnoBex.VLabel vLabel4;
        
        private MelnoBex.VCheckBox vSupFile;
        
        private MelnoBex.VCheckBox vArchive;
        
        private MelnoBex.AvComboBoxEnum avTypeCde;
        
        private MelnoBex.VLabel vLabel18;
        
        private MelnoBex.VLabel vLabel10;
        
        private LienSGBDM.UIs.SchemaNumericUpDown vCoef_PaCde;
        
        private RenraLix.AvRechFile avMagasinRec;
        
        private MelnoBex.VLabel vLabel15;
        
        private LienSGBDM.UIs.FileSchema fileEntcde;
        
        private RenraLix.AvRepertoire avRepertoire1;
        
        private MelnoBex.VTabControl vTabControl1;
        
        private MelnoBex.VTabPage vTabPage1;
        
        private MelnoBex.VTabPage vTabPage2;
        
        private RenraLix.AvRechFile avVendeur;
        
        private MelnoBex.VLabel vLabel19;
        
        private MelnoBex.VCheckBox vCheckModif;
        
        private RenraLix.AvRechFile avRechSousFamille;
        
        private MelnoBex.VLabel vLabel12;
        
        private MelnoBex.VCheckBox vCheckVente;
        
        private MelnoBex.VTabPage vTabPage3;
        
        private LanveTo.AvMultiMag avMultiMagModele;
        
        private RenraLix.AvRechFile avRechMonnaies;
        
        private MelnoBex.VCheckBox vCheckMonnaies;
        
        private MelnoBex.VCheckBox vSansModifStock;
        
        private MelnoBex.VLabel vLabel6;
        
        private RenraLix.AvRechFile avMagasinR;
        
        private RenraLix.AvRechFile avMagasinE;
        
        private MelnoBex.VLabel vLabel3;
        
        private MelnoBex.AvComboBoxEnum avOptra;
        
        private MelnoBex.VLabel vLabel7;
        
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.ftpConfigurator1 = new CronDesigner.LocalControls.FTPConfigurator();
            this.vPanel1 = new MelnoBex.VPanel();
            this.vTabControl1 = new MelnoBex.VTabControl();
            this.vTabPage3 = new MelnoBex.VTabPage();
            this.avRechMonnaies = new RenraLix.AvRechFile();
            this.vCheckMonnaies = new MelnoBex.VCheckBox();
            this.avRepertoire1 = new RenraLix.AvRepertoire();
            this.vSupFile = new MelnoBex.VCheckBox();
            this.vArchive = new MelnoBex.VCheckBox();
            this.vTabPage1 = new MelnoBex.VTabPage();
            this.avOptra = new MelnoBex.AvComboBoxEnum();
            this.vLabel7 = new MelnoBex.VLabel();
            this.vLabel6 = new MelnoBex.VLabel();
            this.avMagasinR = new RenraLix.AvRechFile();
            this.avMagasinE = new RenraLix.AvRechFile();
            this.vLabel3 = new MelnoBex.VLabel();
            this.avMultiMagModele = new LanveTo.AvMultiMag();
            this.vCoef_PaCde = new LienSGBDM.UIs.SchemaNumericUpDown();
            this.fileEntcde = new LienSGBDM.UIs.FileSchema(this.components);
            this.vLabel5 = new MelnoBex.VLabel();
            this.vLabel4 = new MelnoBex.VLabel();
            this.vLabel10 = new MelnoBex.VLabel();
            this.avTypeCde = new MelnoBex.AvComboBoxEnum();
            this.avMagasinRec = new RenraLix.AvRechFile();
            this.avSaison = new RenraLix.AvRechFile();
            this.vLabel18 = new MelnoBex.VLabel();
            this.vLabel15 = new MelnoBex.VLabel();
            this.vTabPage2 = new MelnoBex.VTabPage();
            this.vSansModifStock = new MelnoBex.VCheckBox();
            this.avVendeur = new RenraLix.AvRechFile();
            this.vLabel19 = new MelnoBex.VLabel();
            this.vCheckModif = new MelnoBex.VCheckBox();
            this.avRechSousFamille = new RenraLix.AvRechFile();
            this.vLabel12 = new MelnoBex.VLabel();
            this.vCheckVente = new MelnoBex.VCheckBox();
            this.avMarque = new RenraLix.AvRecherche();
            this.vLabel17 = new MelnoBex.VLabel();
            this.avReferencier = new RenraLix.AvRechFile();
            this.vLabel2 = new MelnoBex.VLabel();
            this.vNameFiles = new MelnoBex.VTextBox();
            this.vLabel1 = new MelnoBex.VLabel();
            this.bType = new BrowseTImp();
            this.vTooltip1 = new MelnoBex.VTooltip();
            this.vPanel1.SuspendLayout();
            this.vTabControl1.SuspendLayout();
            this.vTabPage3.SuspendLayout();
            this.vTabPage1.SuspendLayout();
            this.vTabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // ftpConfigurator1
            // 
            this.ftpConfigurator1.BackColor = System.Drawing.SystemColors.Control;
            this.ftpConfigurator1.Location = new System.Drawing.Point(3, 55);
            this.ftpConfigurator1.Name = "ftpConfigurator1";
            this.ftpConfigurator1.Size = new System.Drawing.Size(392, 144);
            this.ftpConfigurator1.TabIndex = 1;
            this.vTooltip1.SetToolTip(this.ftpConfigurator1, "");
            // 
            // vPanel1
            // 
            this.vPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.vPanel1.Controls.Add(this.vTabControl1);
            this.vPanel1.Controls.Add(this.avMarque);
            this.vPanel1.Controls.Add(this.vLabel17);
            this.vPanel1.Controls.Add(this.avReferencier);
            this.vPanel1.Controls.Add(this.vLabel2);
            this.vPanel1.Controls.Add(this.vNameFiles);
            this.vPanel1.Controls.Add(this.vLabel1);
            this.vPanel1.Controls.Add(this.bType);
            this.vPanel1.Controls.Add(this.ftpConfigurator1);
            this.vPanel1.Location = new System.Drawing.Point(10, 13);
            this.vPanel1.Name = "vPanel1";
            this.vPanel1.Size = new System.Drawing.Size(685, 441);
            this.vPanel1.TabIndex = 2;
            this.vTooltip1.SetToolTip(this.vPanel1, "");
            // 
            // vTabControl1
            // 
            this.vTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vTabControl1.Controls.Add(this.vTabPage3);
            this.vTabControl1.Controls.Add(this.vTabPage1);
            this.vTabControl1.Controls.Add(this.vTabPage2);
            this.vTabControl1.Location = new System.Drawing.Point(3, 205);
            this.vTabControl1.Name = "vTabControl1";
            this.vTabControl1.SelectedIndex = 0;
            this.vTabControl1.Size = new System.Drawing.Size(679, 233);
            this.vTabControl1.TabIndex = 25;
            this.vTooltip1.SetToolTip(this.vTabControl1, "");
            // 
            // vTabPage3
            // 
            this.vTabPage3.Controls.Add(this.avRechMonnaies);
            this.vTabPage3.Controls.Add(this.vCheckMonnaies);
            this.vTabPage3.Controls.Add(this.avRepertoire1);
            this.vTabPage3.Controls.Add(this.vSupFile);
            this.vTabPage3.Controls.Add(this.vArchive);
            this.vTabPage3.Location = new System.Drawing.Point(4, 22);
            this.vTabPage3.Name = "vTabPage3";
            this.vTabPage3.Size = new System.Drawing.Size(671, 207);
            this.vTabPage3.TabIndex = 2;
            this.vTabPage3.Text = "Général";
            this.vTooltip1.SetToolTip(this.vTabPage3, "");
            // 
            // avRechMonnaies
            // 
            this.avRechMonnaies.BackColor = System.Drawing.SystemColors.Control;
            this.avRechMonnaies.Enabled = false;
            this.avRechMonnaies.FormSize = new System.Drawing.Size(0, 0);
            this.avRechMonnaies.IgnoreRef = "";
            this.avRechMonnaies.Location = new System.Drawing.Point(95, 75);
            this.avRechMonnaies.Name = "avRechMonnaies";
            this.avRechMonnaies.PreActiveRechereche = false;
            this.avRechMonnaies.Size = new System.Drawing.Size(153, 21);
            this.avRechMonnaies.TabIndex = 19;
            this.avRechMonnaies.TableToUse = RenraLix.AvRechFile.table.Monnaie;
            this.avRechMonnaies.Titre = "";
            this.vTooltip1.SetToolTip(this.avRechMonnaies, "");
            // 
            // vCheckMonnaies
            // 
            this.vCheckMonnaies.ImageFromIconPack = null;
            this.vCheckMonnaies.BackColor = System.Drawing.Color.Transparent;
            this.vCheckMonnaies.Location = new System.Drawing.Point(3, 75);
            this.vCheckMonnaies.Name = "vCheckMonnaies";
            this.vCheckMonnaies.Size = new System.Drawing.Size(86, 21);
            this.vCheckMonnaies.TabIndex = 18;
            this.vCheckMonnaies.Text = "Monnaies";
            this.vTooltip1.SetToolTip(this.vCheckMonnaies, "");
            this.vCheckMonnaies.UseVisualStyleBackColor = true;
            this.vCheckMonnaies.CheckedChanged += new System.EventHandler(this.vCheckMonnaies_CheckedChanged);
            // 
            // avRepertoire1
            // 
            this.avRepertoire1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.avRepertoire1.BackColor = System.Drawing.SystemColors.Control;
            this.avRepertoire1.Enabled = false;
            this.avRepertoire1.Location = new System.Drawing.Point(22, 49);
            this.avRepertoire1.Name = "avRepertoire1";
            this.avRepertoire1.Repertoire = "";
            this.avRepertoire1.Size = new System.Drawing.Size(646, 20);
            this.avRepertoire1.TabIndex = 17;
            this.vTooltip1.SetToolTip(this.avRepertoire1, "");
            // 
            // vSupFile
            // 
            this.vSupFile.AutoSize = true;
            this.vSupFile.ImageFromIconPack = null;
            this.vSupFile.BackColor = System.Drawing.Color.Transparent;
            this.vSupFile.Location = new System.Drawing.Point(3, 3);
            this.vSupFile.Name = "vSupFile";
            this.vSupFile.Size = new System.Drawing.Size(178, 17);
            this.vSupFile.TabIndex = 15;
            this.vSupFile.Text = "Supprimer les fichiers du serveur";
            this.vTooltip1.SetToolTip(this.vSupFile, "");
            this.vSupFile.UseVisualStyleBackColor = true;
            // 
            // vArchive
            // 
            this.vArchive.AutoSize = true;
            this.vArchive.ImageFromIconPack = null;
            this.vArchive.BackColor = System.Drawing.Color.Transparent;
            this.vArchive.Location = new System.Drawing.Point(3, 26);
            this.vArchive.Name = "vArchive";
            this.vArchive.Size = new System.Drawing.Size(65, 17);
            this.vArchive.TabIndex = 16;
            this.vArchive.Text = "Archiver";
            this.vTooltip1.SetToolTip(this.vArchive, "");
            this.vArchive.UseVisualStyleBackColor = true;
            this.vArchive.CheckedChanged += new System.EventHandler(this.vArchive_CheckedChanged);
            // 
            // vTabPage1
            // 
            this.vTabPage1.Controls.Add(this.avOptra);
            this.vTabPage1.Controls.Add(this.vLabel7);
            this.vTabPage1.Controls.Add(this.vLabel6);
            this.vTabPage1.Controls.Add(this.avMagasinR);
            this.vTabPage1.Controls.Add(this.avMagasinE);
            this.vTabPage1.Controls.Add(this.vLabel3);
            this.vTabPage1.Controls.Add(this.avMultiMagModele);
            this.vTabPage1.Controls.Add(this.vCoef_PaCde);
            this.vTabPage1.Controls.Add(this.vLabel5);
            this.vTabPage1.Controls.Add(this.vLabel4);
            this.vTabPage1.Controls.Add(this.vLabel10);
            this.vTabPage1.Controls.Add(this.avTypeCde);
            this.vTabPage1.Controls.Add(this.avMagasinRec);
            this.vTabPage1.Controls.Add(this.avSaison);
            this.vTabPage1.Controls.Add(this.vLabel18);
            this.vTabPage1.Controls.Add(this.vLabel15);
            this.vTabPage1.Location = new System.Drawing.Point(4, 22);
            this.vTabPage1.Name = "vTabPage1";
            this.vTabPage1.Size = new System.Drawing.Size(671, 207);
            this.vTabPage1.TabIndex = 0;
            this.vTabPage1.Text = "Mouvements";
            this.vTooltip1.SetToolTip(this.vTabPage1, "");
            // 
            // avOptra
            // 
            this.avOptra.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.avOptra.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.avOptra.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.avOptra.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.avOptra.DropDownWidth = 263;
            this.avOptra.Enabled = false;
            this.avOptra.Enumeration = "RepCommon.OpTra, RepCommon";
            this.avOptra.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.avOptra.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.avOptra.FormattingEnabled = true;
            this.avOptra.Location = new System.Drawing.Point(192, 168);
            this.avOptra.Name = "avOptra";
            this.avOptra.Size = new System.Drawing.Size(155, 21);
            this.avOptra.TabIndex = 29;
            this.vTooltip1.SetToolTip(this.avOptra, "");
            // 
            // vLabel7
            // 
            this.vLabel7.BackColor = System.Drawing.Color.Transparent;
            this.vLabel7.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel7.Location = new System.Drawing.Point(-3, 167);
            this.vLabel7.Name = "vLabel7";
            this.vLabel7.Size = new System.Drawing.Size(140, 21);
            this.vLabel7.TabIndex = 28;
            this.vLabel7.Text = "Type de transferts";
            this.vLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vTooltip1.SetToolTip(this.vLabel7, "");
            // 
            // vLabel6
            // 
            this.vLabel6.BackColor = System.Drawing.Color.Transparent;
            this.vLabel6.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel6.Location = new System.Drawing.Point(-3, 140);
            this.vLabel6.Name = "vLabel6";
            this.vLabel6.Size = new System.Drawing.Size(120, 21);
            this.vLabel6.TabIndex = 27;
            this.vLabel6.Text = "Magasin récepteur";
            this.vLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vTooltip1.SetToolTip(this.vLabel6, "");
            // 
            // avMagasinR
            // 
            this.avMagasinR.BackColor = System.Drawing.SystemColors.Control;
            this.avMagasinR.Enabled = false;
            this.avMagasinR.FormSize = new System.Drawing.Size(0, 0);
            this.avMagasinR.IgnoreRef = "";
            this.avMagasinR.Location = new System.Drawing.Point(192, 140);
            this.avMagasinR.Name = "avMagasinR";
            this.avMagasinR.PreActiveRechereche = false;
            this.avMagasinR.Size = new System.Drawing.Size(155, 21);
            this.avMagasinR.TabIndex = 26;
            this.avMagasinR.TableToUse = RenraLix.AvRechFile.table.Magasin;
            this.avMagasinR.Titre = "";
            this.vTooltip1.SetToolTip(this.avMagasinR, "");
            // 
            // avMagasinE
            // 
            this.avMagasinE.BackColor = System.Drawing.SystemColors.Control;
            this.avMagasinE.Enabled = false;
            this.avMagasinE.FormSize = new System.Drawing.Size(0, 0);
            this.avMagasinE.IgnoreRef = "";
            this.avMagasinE.Location = new System.Drawing.Point(192, 113);
            this.avMagasinE.Name = "avMagasinE";
            this.avMagasinE.PreActiveRechereche = false;
            this.avMagasinE.Size = new System.Drawing.Size(155, 21);
            this.avMagasinE.TabIndex = 25;
            this.avMagasinE.TableToUse = RenraLix.AvRechFile.table.Magasin;
            this.avMagasinE.Titre = "";
            this.vTooltip1.SetToolTip(this.avMagasinE, "");
            // 
            // vLabel3
            // 
            this.vLabel3.BackColor = System.Drawing.Color.Transparent;
            this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel3.Location = new System.Drawing.Point(-3, 113);
            this.vLabel3.Name = "vLabel3";
            this.vLabel3.Size = new System.Drawing.Size(120, 21);
            this.vLabel3.TabIndex = 24;
            this.vLabel3.Text = "Magasin émetteur";
            this.vLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vTooltip1.SetToolTip(this.vLabel3, "");
            // 
            // avMultiMagModele
            // 
            this.avMultiMagModele.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.avMultiMagModele.BackColor = System.Drawing.SystemColors.Control;
            this.avMultiMagModele.Enabled = false;
            this.avMultiMagModele.Location = new System.Drawing.Point(356, 29);
            this.avMultiMagModele.Name = "avMultiMagModele";
            this.avMultiMagModele.Size = new System.Drawing.Size(312, 169);
            this.avMultiMagModele.TabIndex = 23;
            this.vTooltip1.SetToolTip(this.avMultiMagModele, "");
            // 
            // vCoef_PaCde
            // 
            this.vCoef_PaCde.BackColor = System.Drawing.SystemColors.Window;
            this.vCoef_PaCde.Champs = "coef_pa";
            this.vCoef_PaCde.FileSchema = this.fileEntcde;
            this.vCoef_PaCde.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vCoef_PaCde.Location = new System.Drawing.Point(192, 86);
            this.vCoef_PaCde.Name = "vCoef_PaCde";
            this.vCoef_PaCde.Size = new System.Drawing.Size(155, 21);
            this.vCoef_PaCde.TabIndex = 20;
            this.vTooltip1.SetToolTip(this.vCoef_PaCde, "");
            // 
            // fileEntcde
            // 
            this.fileEntcde.Table = "entcde";
            // 
            // vLabel5
            // 
            this.vLabel5.BackColor = System.Drawing.Color.Transparent;
            this.vLabel5.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel5.Location = new System.Drawing.Point(353, 3);
            this.vLabel5.Name = "vLabel5";
            this.vLabel5.Size = new System.Drawing.Size(258, 21);
            this.vLabel5.TabIndex = 6;
            this.vLabel5.Text = "Sélection des magasins par défaut";
            this.vLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vTooltip1.SetToolTip(this.vLabel5, "");
            // 
            // vLabel4
            // 
            this.vLabel4.BackColor = System.Drawing.Color.Transparent;
            this.vLabel4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel4.Location = new System.Drawing.Point(-1, 3);
            this.vLabel4.Name = "vLabel4";
            this.vLabel4.Size = new System.Drawing.Size(123, 21);
            this.vLabel4.TabIndex = 4;
            this.vLabel4.Text = "Saison par défaut";
            this.vLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vTooltip1.SetToolTip(this.vLabel4, "");
            // 
            // vLabel10
            // 
            this.vLabel10.BackColor = System.Drawing.Color.Transparent;
            this.vLabel10.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel10.Location = new System.Drawing.Point(-1, 86);
            this.vLabel10.Name = "vLabel10";
            this.vLabel10.Size = new System.Drawing.Size(187, 21);
            this.vLabel10.TabIndex = 19;
            this.vLabel10.Text = "Coefficient sur prix d\'achats";
            this.vLabel10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vTooltip1.SetToolTip(this.vLabel10, "");
            // 
            // avTypeCde
            // 
            this.avTypeCde.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.avTypeCde.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.avTypeCde.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.avTypeCde.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.avTypeCde.DropDownWidth = 304;
            this.avTypeCde.Enabled = false;
            this.avTypeCde.Enumeration = "RepCommon.TypeCde, RepCommon";
            this.avTypeCde.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.avTypeCde.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.avTypeCde.FormattingEnabled = true;
            this.avTypeCde.Location = new System.Drawing.Point(192, 59);
            this.avTypeCde.Name = "avTypeCde";
            this.avTypeCde.Size = new System.Drawing.Size(155, 21);
            this.avTypeCde.TabIndex = 18;
            this.vTooltip1.SetToolTip(this.avTypeCde, "");
            // 
            // avMagasinRec
            // 
            this.avMagasinRec.BackColor = System.Drawing.SystemColors.Control;
            this.avMagasinRec.Enabled = false;
            this.avMagasinRec.FormSize = new System.Drawing.Size(0, 0);
            this.avMagasinRec.IgnoreRef = "";
            this.avMagasinRec.Location = new System.Drawing.Point(192, 29);
            this.avMagasinRec.Name = "avMagasinRec";
            this.avMagasinRec.PreActiveRechereche = false;
            this.avMagasinRec.Size = new System.Drawing.Size(155, 21);
            this.avMagasinRec.TabIndex = 22;
            this.avMagasinRec.TableToUse = RenraLix.AvRechFile.table.Magasin;
            this.avMagasinRec.Titre = "";
            this.vTooltip1.SetToolTip(this.avMagasinRec, "");
            // 
            // avSaison
            // 
            this.avSaison.BackColor = System.Drawing.SystemColors.Control;
            this.avSaison.Enabled = false;
            this.avSaison.FormSize = new System.Drawing.Size(0, 0);
            this.avSaison.IgnoreRef = "";
            this.avSaison.Location = new System.Drawing.Point(192, 3);
            this.avSaison.Name = "avSaison";
            this.avSaison.PreActiveRechereche = false;
            this.avSaison.Size = new System.Drawing.Size(155, 21);
            this.avSaison.TabIndex = 5;
            this.avSaison.TableToUse = RenraLix.AvRechFile.table.Saison;
            this.avSaison.Titre = "";
            this.vTooltip1.SetToolTip(this.avSaison, "");
            // 
            // vLabel18
            // 
            this.vLabel18.BackColor = System.Drawing.Color.Transparent;
            this.vLabel18.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel18.Location = new System.Drawing.Point(-1, 59);
            this.vLabel18.Name = "vLabel18";
            this.vLabel18.Size = new System.Drawing.Size(140, 21);
            this.vLabel18.TabIndex = 17;
            this.vLabel18.Text = "Type de commandes";
            this.vLabel18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vTooltip1.SetToolTip(this.vLabel18, "");
            // 
            // vLabel15
            // 
            this.vLabel15.BackColor = System.Drawing.Color.Transparent;
            this.vLabel15.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel15.Location = new System.Drawing.Point(-1, 29);
            this.vLabel15.Name = "vLabel15";
            this.vLabel15.Size = new System.Drawing.Size(120, 21);
            this.vLabel15.TabIndex = 21;
            this.vLabel15.Text = "Magasin par défaut";
            this.vLabel15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vTooltip1.SetToolTip(this.vLabel15, "");
            // 
            // vTabPage2
            // 
            this.vTabPage2.Controls.Add(this.vSansModifStock);
            this.vTabPage2.Controls.Add(this.avVendeur);
            this.vTabPage2.Controls.Add(this.vLabel19);
            this.vTabPage2.Controls.Add(this.vCheckModif);
            this.vTabPage2.Controls.Add(this.avRechSousFamille);
            this.vTabPage2.Controls.Add(this.vLabel12);
            this.vTabPage2.Controls.Add(this.vCheckVente);
            this.vTabPage2.Location = new System.Drawing.Point(4, 22);
            this.vTabPage2.Name = "vTabPage2";
            this.vTabPage2.Size = new System.Drawing.Size(671, 207);
            this.vTabPage2.TabIndex = 1;
            this.vTabPage2.Text = "Ventes";
            this.vTooltip1.SetToolTip(this.vTabPage2, "");
            // 
            // vSansModifStock
            // 
            this.vSansModifStock.AutoSize = true;
            this.vSansModifStock.ImageFromIconPack = null;
            this.vSansModifStock.BackColor = System.Drawing.Color.Transparent;
            this.vSansModifStock.Location = new System.Drawing.Point(3, 103);
            this.vSansModifStock.Name = "vSansModifStock";
            this.vSansModifStock.Size = new System.Drawing.Size(282, 17);
            this.vSansModifStock.TabIndex = 13;
            this.vSansModifStock.Text = "Forcer la mise à jour des ventes sans changer le stock";
            this.vTooltip1.SetToolTip(this.vSansModifStock, "");
            this.vSansModifStock.UseVisualStyleBackColor = true;
            // 
            // avVendeur
            // 
            this.avVendeur.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.avVendeur.BackColor = System.Drawing.SystemColors.Control;
            this.avVendeur.FormSize = new System.Drawing.Size(0, 0);
            this.avVendeur.IgnoreRef = "";
            this.avVendeur.Location = new System.Drawing.Point(233, 76);
            this.avVendeur.Name = "avVendeur";
            this.avVendeur.PreActiveRechereche = false;
            this.avVendeur.Size = new System.Drawing.Size(155, 21);
            this.avVendeur.TabIndex = 12;
            this.avVendeur.TableToUse = RenraLix.AvRechFile.table.Vendeur;
            this.avVendeur.Titre = "";
            this.vTooltip1.SetToolTip(this.avVendeur, "");
            // 
            // vLabel19
            // 
            this.vLabel19.BackColor = System.Drawing.Color.Transparent;
            this.vLabel19.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel19.Location = new System.Drawing.Point(0, 76);
            this.vLabel19.Name = "vLabel19";
            this.vLabel19.Size = new System.Drawing.Size(151, 21);
            this.vLabel19.TabIndex = 11;
            this.vLabel19.Text = "Vendeur par défaut";
            this.vLabel19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vTooltip1.SetToolTip(this.vLabel19, "");
            // 
            // vCheckModif
            // 
            this.vCheckModif.AutoSize = true;
            this.vCheckModif.ImageFromIconPack = null;
            this.vCheckModif.BackColor = System.Drawing.Color.Transparent;
            this.vCheckModif.Location = new System.Drawing.Point(3, 26);
            this.vCheckModif.Name = "vCheckModif";
            this.vCheckModif.Size = new System.Drawing.Size(242, 17);
            this.vCheckModif.TabIndex = 10;
            this.vCheckModif.Text = "Modifier les ventes si elles sont déjà importées";
            this.vTooltip1.SetToolTip(this.vCheckModif, "");
            this.vCheckModif.UseVisualStyleBackColor = true;
            // 
            // avRechSousFamille
            // 
            this.avRechSousFamille.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.avRechSousFamille.BackColor = System.Drawing.SystemColors.Control;
            this.avRechSousFamille.FormSize = new System.Drawing.Size(0, 0);
            this.avRechSousFamille.IgnoreRef = "";
            this.avRechSousFamille.Location = new System.Drawing.Point(233, 49);
            this.avRechSousFamille.Name = "avRechSousFamille";
            this.avRechSousFamille.PreActiveRechereche = false;
            this.avRechSousFamille.Size = new System.Drawing.Size(155, 21);
            this.avRechSousFamille.TabIndex = 9;
            this.avRechSousFamille.TableToUse = RenraLix.AvRechFile.table.SousFamille;
            this.avRechSousFamille.Titre = "";
            this.vTooltip1.SetToolTip(this.avRechSousFamille, "");
            // 
            // vLabel12
            // 
            this.vLabel12.BackColor = System.Drawing.Color.Transparent;
            this.vLabel12.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel12.Location = new System.Drawing.Point(0, 49);
            this.vLabel12.Name = "vLabel12";
            this.vLabel12.Size = new System.Drawing.Size(157, 21);
            this.vLabel12.TabIndex = 8;
            this.vLabel12.Text = "Sous-famille d\'auto correction";
            this.vLabel12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vTooltip1.SetToolTip(this.vLabel12, "");
            // 
            // vCheckVente
            // 
            this.vCheckVente.AutoSize = true;
            this.vCheckVente.ImageFromIconPack = null;
            this.vCheckVente.BackColor = System.Drawing.Color.Transparent;
            this.vCheckVente.Location = new System.Drawing.Point(3, 3);
            this.vCheckVente.Name = "vCheckVente";
            this.vCheckVente.Size = new System.Drawing.Size(309, 17);
            this.vCheckVente.TabIndex = 7;
            this.vCheckVente.Text = "Forcer la mise à jour des ventes sans erreur(Auto Correction)";
            this.vTooltip1.SetToolTip(this.vCheckVente, "");
            this.vCheckVente.UseVisualStyleBackColor = true;
            // 
            // avMarque
            // 
            this.avMarque.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.avMarque.BackColor = System.Drawing.SystemColors.Control;
            this.avMarque.BaseModifier = "BaseSetup.ParamMarques, BaseSetup";
            this.avMarque.Champ = "nom";
            this.avMarque.Distinct = true;
            this.avMarque.FormSize = new System.Drawing.Size(0, 0);
            this.avMarque.IgnoreRef = "";
            this.avMarque.Location = new System.Drawing.Point(506, 0);
            this.avMarque.Name = "avMarque";
            this.avMarque.PreActiveRechereche = false;
            this.avMarque.RefInterne = "marque.no_marque";
            this.avMarque.Size = new System.Drawing.Size(176, 21);
            this.avMarque.SQLAddJointure = "LEFT JOIN lienfourmarque AS lfm ON(marque.no_marque = lfm.no_marque)";
            this.avMarque.SqlAddTable = "marque AS m LEFT JOIN lienfourmarque AS lfm ON (m.no_marque = lfm.no_marque)";
            this.avMarque.SqlChampDeReference = "m.no_marque";
            this.avMarque.TabIndex = 14;
            this.avMarque.Table = "marque";
            this.avMarque.Titre = "Sélection d\'une marque";
            this.vTooltip1.SetToolTip(this.avMarque, "");
            // 
            // vLabel17
            // 
            this.vLabel17.BackColor = System.Drawing.Color.Transparent;
            this.vLabel17.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel17.Location = new System.Drawing.Point(346, 0);
            this.vLabel17.Name = "vLabel17";
            this.vLabel17.Size = new System.Drawing.Size(126, 21);
            this.vLabel17.TabIndex = 13;
            this.vLabel17.Text = "Marque";
            this.vLabel17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vTooltip1.SetToolTip(this.vLabel17, "");
            // 
            // avReferencier
            // 
            this.avReferencier.BackColor = System.Drawing.SystemColors.Control;
            this.avReferencier.FormSize = new System.Drawing.Size(0, 0);
            this.avReferencier.IgnoreRef = "";
            this.avReferencier.Location = new System.Drawing.Point(164, 0);
            this.avReferencier.Name = "avReferencier";
            this.avReferencier.PreActiveRechereche = false;
            this.avReferencier.Size = new System.Drawing.Size(176, 21);
            this.avReferencier.SqlAddTable = "si_site";
            this.avReferencier.SqlChampDeReference = "no_si_site";
            this.avReferencier.TabIndex = 12;
            this.avReferencier.TableToUse = RenraLix.AvRechFile.table.ParamReferencier;
            this.avReferencier.Titre = "";
            this.vTooltip1.SetToolTip(this.avReferencier, "");
            this.avReferencier.DataValidated += new System.EventHandler(this.avReferencier_DataValidated);
            // 
            // vLabel2
            // 
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(0, 0);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(126, 21);
            this.vLabel2.TabIndex = 11;
            this.vLabel2.Text = "Type de réferencier";
            this.vLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vTooltip1.SetToolTip(this.vLabel2, "");
            // 
            // vNameFiles
            // 
            this.vNameFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vNameFiles.ForceColor = false;
            this.vNameFiles.Location = new System.Drawing.Point(164, 29);
            this.vNameFiles.Name = "vNameFiles";
            this.vNameFiles.Size = new System.Drawing.Size(518, 20);
            this.vNameFiles.TabIndex = 3;
            this.vTooltip1.SetToolTip(this.vNameFiles, "Noms des fichiers à importer séparés par un point virgule (Exp FT001*.CSV;FT002*" +
                    ".CSV)");
            // 
            // vLabel1
            // 
            this.vLabel1.AutoSize = true;
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(0, 32);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(139, 13);
            this.vLabel1.TabIndex = 2;
            this.vLabel1.Text = "Noms des fichiers à importer";
            this.vTooltip1.SetToolTip(this.vLabel1, "");
            // 
            // bType
            // 
            this.bType.ActiveLecture = false;
            this.bType.AllowDrop = true;
            this.bType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.bType.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.bType.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.bType.BCreer = null;
            this.bType.BModifier = null;
            this.bType.BSelect = null;
            this.bType.BSupprimer = null;
            this.bType.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.bType.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.bType.ColorGrille = System.Drawing.Color.LightGray;
            this.bType.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.bType.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.bType.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.bType.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.bType.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.bType.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.bType.Location = new System.Drawing.Point(404, 55);
            this.bType.MonoLecture = true;
            this.bType.Name = "bType";
            this.bType.Quarantaine = false;
            this.bType.SaisieBox = true;
            this.bType.SelectNiveauTree = 0;
            this.bType.Size = new System.Drawing.Size(278, 144);
            this.bType.TabIndex = 0;
            this.bType.TailleHeader = 20;
            this.bType.Tailleligne = 18;
            this.bType.TailleSupHeader = 20;
            this.bType.Text = "browse1";
            this.vTooltip1.SetToolTip(this.bType, "");
            this.bType.TreeColumn = null;
            this.bType.TypeFormSaisie = "";
            this.bType.EvCheckBoxChange += new System.EventHandler<Listes.EventArgsCheckBox>(this.bType_EvCheckBoxChange);
            this.bType.ValideEdit += new Listes.BListView.PEdit(this.bType_ValideEdit);
            // 
            // vTooltip1
            // 
            this.vTooltip1.AutoPopDelay = 5000;
            this.vTooltip1.ToolTipTitle = "";
            // 
            // ArgsImportations
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.vPanel1);
            this.Name = "ArgsImportations";
            this.Size = new System.Drawing.Size(707, 470);
            this.vTooltip1.SetToolTip(this, "");
            this.vPanel1.ResumeLayout(false);
            this.vPanel1.PerformLayout();
            this.vTabControl1.ResumeLayout(false);
            this.vTabPage3.ResumeLayout(false);
            this.vTabPage3.PerformLayout();
            this.vTabPage1.ResumeLayout(false);
            this.vTabPage2.ResumeLayout(false);
            this.vTabPage2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
