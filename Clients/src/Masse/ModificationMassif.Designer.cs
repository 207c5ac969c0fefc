namespace Clients.Masse
{
    partial class ModificationMassif
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.vOk = new MelnoBex.Templates.VButtonTemplate();
            this.vAnnuler = new MelnoBex.Templates.VButtonTemplate();
            this.vSeparator1 = new MelnoBex.VSeparator();
            this.vLabel1 = new MelnoBex.VLabel();
            this.vTabControl1 = new MelnoBex.VTabControl();
            this.vTabPage1 = new MelnoBex.VTabPage();
            this.vFlowLayoutPanel1 = new MelnoBex.VFlowLayoutPanel();
            this.vPanelIdent = new MelnoBex.VPanelFlow();
            this.vCheckIdent = new MelnoBex.VCheckBox();
            this.avRechIdentifiant = new RenraLix.AvRecherche();
            this.browseIdentColumnHeader1 = new Browse.BrowseColumnHeader();
            this.vPanelCodePostal = new MelnoBex.VPanelFlow();
            this.vCheckCodePostal = new MelnoBex.VCheckBox();
            this.avRechCodePostal = new RenraLix.AvRecherche();
            this.browseCPColumnHeader1 = new Browse.BrowseColumnHeader();
            this.browseCPColumnHeader2 = new Browse.BrowseColumnHeader();
            this.vPanelVille = new MelnoBex.VPanelFlow();
            this.vCheckVilles = new MelnoBex.VCheckBox();
            this.avRechVille = new RenraLix.AvRecherche();
            this.vPanelPays = new MelnoBex.VPanelFlow();
            this.vCheckBoxPays = new MelnoBex.VCheckBox();
            this.avRecherchePays = new RenraLix.AvRecherche();
            this.browsePaysColumnHeader1 = new Browse.BrowseColumnHeader();
            this.vPanelMagasin = new MelnoBex.VPanelFlow();
            this.vCheckMagasin = new MelnoBex.VCheckBox();
            this.avRechMagasin = new RenraLix.AvRecherche();
            this.browseMagasinsColumnHeader2 = new Browse.BrowseColumnHeader();
            this.browseMagasinsColumnHeader1 = new Browse.BrowseColumnHeader();
            this.vPanelSecteurCom = new MelnoBex.VPanelFlow();
            this.vCheckBoxSecteurCom = new MelnoBex.VCheckBox();
            this.avRechercheSecteurCom = new RenraLix.AvRecherche();
            this.browseSecteurComColumnHeader1 = new Browse.BrowseColumnHeader();
            this.vPanelTarification = new MelnoBex.VPanelFlow();
            this.vCheckTarification = new MelnoBex.VCheckBox();
            this.avRechTarification = new RenraLix.AvRecherche();
            this.browseTarificationColumnHeader1 = new Browse.BrowseColumnHeader();
            this.vPanelCrit1 = new MelnoBex.VPanelFlow();
            this.vCheckCrit1 = new MelnoBex.VCheckBox();
            this.avRechCrit1 = new RenraLix.AvRecherche();
            this.browseCrit1ColumnHeader1 = new Browse.BrowseColumnHeader();
            this.vPanelCrit2 = new MelnoBex.VPanelFlow();
            this.vCheckCrit2 = new MelnoBex.VCheckBox();
            this.avRechCrit2 = new RenraLix.AvRecherche();
            this.browseCrit2ColumnHeader1 = new Browse.BrowseColumnHeader();
            this.vPanelCrit3 = new MelnoBex.VPanelFlow();
            this.vCheckCrit3 = new MelnoBex.VCheckBox();
            this.avRechCrit3 = new RenraLix.AvRecherche();
            this.vPanelDateAnniv2 = new MelnoBex.VPanelFlow();
            this.vCheckBoxDateAnniv2 = new MelnoBex.VCheckBox();
            this.vDateTimeDateAnniv2 = new MelnoBex.VDateTimePicker();
            this.vPanelDateAnniv3 = new MelnoBex.VPanelFlow();
            this.vCheckBoxDateAnniv3 = new MelnoBex.VCheckBox();
            this.vDateTimeDateAnniv3 = new MelnoBex.VDateTimePicker();
            this.vPanelMDP = new MelnoBex.VPanelFlow();
            this.vCheckBoxMDP = new MelnoBex.VCheckBox();
            this.vPanelTypeCarte = new MelnoBex.VPanelFlow();
            this.vCheckTypeCarte = new MelnoBex.VCheckBox();
            this.avRechTypeCarte = new RenraLix.AvRecherche();
            this.browseTypeCarteColumnHeader1 = new Browse.BrowseColumnHeader();
            this.vPanelNArt = new MelnoBex.VPanelFlow();
            this.avRControlNumeriqueNArt = new RenraLix.AvRControlNumerique();
            this.vCheckBoxNArt = new MelnoBex.VCheckBox();
            this.vPanelNPoint = new MelnoBex.VPanelFlow();
            this.avRControlNumeriqueNPoints = new RenraLix.AvRControlNumerique();
            this.vCheckBoxNPoint = new MelnoBex.VCheckBox();
            this.vPanelNPassages = new MelnoBex.VPanelFlow();
            this.avRControlNumeriqueNPassage = new RenraLix.AvRControlNumerique();
            this.vCheckBoxNPassage = new MelnoBex.VCheckBox();
            this.vPanelTotalVente = new MelnoBex.VPanelFlow();
            this.avRControlNumeriqueTotalVente = new RenraLix.AvRControlNumerique();
            this.vCheckBoxTotalVente = new MelnoBex.VCheckBox();
            this.vPanelMontantCadeaux = new MelnoBex.VPanelFlow();
            this.avRControlNumeriqueMontantCadeaux = new RenraLix.AvRControlNumerique();
            this.vCheckBoxMontantCadeaux = new MelnoBex.VCheckBox();
            this.browseCrit3ColumnHeader1 = new Browse.BrowseColumnHeader();
            this.vLabel2 = new MelnoBex.VLabel();
            this.filtreBouton1 = new ExtractionWindow.FiltreBouton();
            this.frontEndFilterComponent1 = new ExtractionWindow.FrontEndFilterComponent(this.components);
            this.vComboBoxOperateurCarte = new MelnoBex.VComboBox();
            this.vPanelOpeCarte = new MelnoBex.VPanel();
            this.vLabelOperateurCarte = new MelnoBex.VLabel();
            this.vPanelFlow1 = new MelnoBex.VPanelFlow();
            this.vCheckDateValidite = new MelnoBex.VCheckBox();
            this.avDateNull1 = new ObnoTor.AvDateNull();
            this.vTabControl1.SuspendLayout();
            this.vTabPage1.SuspendLayout();
            this.vFlowLayoutPanel1.SuspendLayout();
            this.vPanelIdent.SuspendLayout();
            this.vPanelCodePostal.SuspendLayout();
            this.vPanelVille.SuspendLayout();
            this.vPanelPays.SuspendLayout();
            this.vPanelMagasin.SuspendLayout();
            this.vPanelSecteurCom.SuspendLayout();
            this.vPanelTarification.SuspendLayout();
            this.vPanelCrit1.SuspendLayout();
            this.vPanelCrit2.SuspendLayout();
            this.vPanelCrit3.SuspendLayout();
            this.vPanelDateAnniv2.SuspendLayout();
            this.vPanelDateAnniv3.SuspendLayout();
            this.vPanelMDP.SuspendLayout();
            this.vPanelTypeCarte.SuspendLayout();
            this.vPanelNArt.SuspendLayout();
            this.vPanelNPoint.SuspendLayout();
            this.vPanelNPassages.SuspendLayout();
            this.vPanelTotalVente.SuspendLayout();
            this.vPanelMontantCadeaux.SuspendLayout();
            this.vPanelOpeCarte.SuspendLayout();
            this.vPanelFlow1.SuspendLayout();
            this.SuspendLayout();
            // 
            // vOk
            // 
            this.vOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vOk.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
            this.vOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.vOk.IconSize = 32;
            this.vOk.Image = null;
            this.vOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vOk.ImageFromIconPack = "Ok";
            this.vOk.Location = new System.Drawing.Point(480, 492);
            this.vOk.MultiLineLabel = true;
            this.vOk.Name = "vOk";
            this.vOk.Size = new System.Drawing.Size(75, 23);
            this.vOk.TabIndex = 2;
            this.vOk.Text = "&Valider";
            this.vToolTip.SetToolTip(this.vOk, "Valide les modifications et ferme la fenêtre");
            this.vOk.UseVisualStyleBackColor = true;
            this.vOk.Click += new System.EventHandler(this.vOk_Click);
            // 
            // vAnnuler
            // 
            this.vAnnuler.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vAnnuler.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
            this.vAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vAnnuler.IconSize = 32;
            this.vAnnuler.Image = null;
            this.vAnnuler.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vAnnuler.ImageFromIconPack = "Annuler";
            this.vAnnuler.Location = new System.Drawing.Point(561, 492);
            this.vAnnuler.MultiLineLabel = true;
            this.vAnnuler.Name = "vAnnuler";
            this.vAnnuler.Size = new System.Drawing.Size(75, 23);
            this.vAnnuler.TabIndex = 1;
            this.vAnnuler.Text = "&Annuler";
            this.vToolTip.SetToolTip(this.vAnnuler, "Annule la modification des données et revient aux valeurs précédentes");
            this.vAnnuler.UseVisualStyleBackColor = true;
            this.vAnnuler.Click += new System.EventHandler(this.vAnnuler_Click);
            // 
            // vSeparator1
            // 
            this.vSeparator1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.vSeparator1.BackColor = System.Drawing.SystemColors.Control;
            this.vSeparator1.ColorEnd = System.Drawing.SystemColors.Control;
            this.vSeparator1.ColorStart = System.Drawing.SystemColors.Control;
            this.vSeparator1.Location = new System.Drawing.Point(8, 103);
            this.vSeparator1.Name = "vSeparator1";
            this.vSeparator1.Size = new System.Drawing.Size(619, 10);
            this.vSeparator1.TabIndex = 15;
            this.vSeparator1.TabStop = false;
            this.vToolTip.SetToolTip(this.vSeparator1, "");
            // 
            // vLabel1
            // 
            this.vLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ColorFix = true;
            this.vLabel1.ForeColor = System.Drawing.Color.Red;
            this.vLabel1.Location = new System.Drawing.Point(12, 9);
            this.vLabel1.MinimumSize = new System.Drawing.Size(615, 55);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(615, 55);
            this.vLabel1.TabIndex = 5;
            this.vLabel1.Text = "Attention : ";
            this.vToolTip.SetToolTip(this.vLabel1, "");
            // 
            // vTabControl1
            // 
            this.vTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.vTabControl1.Controls.Add(this.vTabPage1);
            this.vTabControl1.Location = new System.Drawing.Point(12, 120);
            this.vTabControl1.Name = "vTabControl1";
            this.vTabControl1.SelectedIndex = 0;
            this.vTabControl1.Size = new System.Drawing.Size(619, 362);
            this.vTabControl1.TabIndex = 4;
            this.vToolTip.SetToolTip(this.vTabControl1, "");
            // 
            // vTabPage1
            // 
            this.vTabPage1.Controls.Add(this.vFlowLayoutPanel1);
            this.vTabPage1.Location = new System.Drawing.Point(4, 22);
            this.vTabPage1.Name = "vTabPage1";
            this.vTabPage1.Size = new System.Drawing.Size(611, 336);
            this.vTabPage1.TabIndex = 0;
            this.vTabPage1.Text = "Types de modification";
            this.vToolTip.SetToolTip(this.vTabPage1, "");
            // 
            // vFlowLayoutPanel1
            // 
            this.vFlowLayoutPanel1.Controls.Add(this.vPanelIdent);
            this.vFlowLayoutPanel1.Controls.Add(this.vPanelCodePostal);
            this.vFlowLayoutPanel1.Controls.Add(this.vPanelVille);
            this.vFlowLayoutPanel1.Controls.Add(this.vPanelPays);
            this.vFlowLayoutPanel1.Controls.Add(this.vPanelMagasin);
            this.vFlowLayoutPanel1.Controls.Add(this.vPanelSecteurCom);
            this.vFlowLayoutPanel1.Controls.Add(this.vPanelTarification);
            this.vFlowLayoutPanel1.Controls.Add(this.vPanelCrit1);
            this.vFlowLayoutPanel1.Controls.Add(this.vPanelCrit2);
            this.vFlowLayoutPanel1.Controls.Add(this.vPanelCrit3);
            this.vFlowLayoutPanel1.Controls.Add(this.vPanelDateAnniv2);
            this.vFlowLayoutPanel1.Controls.Add(this.vPanelDateAnniv3);
            this.vFlowLayoutPanel1.Controls.Add(this.vPanelMDP);
            this.vFlowLayoutPanel1.Controls.Add(this.vPanelTypeCarte);
            this.vFlowLayoutPanel1.Controls.Add(this.vPanelNArt);
            this.vFlowLayoutPanel1.Controls.Add(this.vPanelNPoint);
            this.vFlowLayoutPanel1.Controls.Add(this.vPanelNPassages);
            this.vFlowLayoutPanel1.Controls.Add(this.vPanelTotalVente);
            this.vFlowLayoutPanel1.Controls.Add(this.vPanelMontantCadeaux);
            this.vFlowLayoutPanel1.Controls.Add(this.vPanelFlow1);
            this.vFlowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.vFlowLayoutPanel1.Name = "vFlowLayoutPanel1";
            this.vFlowLayoutPanel1.Size = new System.Drawing.Size(611, 332);
            this.vFlowLayoutPanel1.TabIndex = 14;
            this.vToolTip.SetToolTip(this.vFlowLayoutPanel1, "");
            // 
            // vPanelIdent
            // 
            this.vPanelIdent.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelIdent.Controls.Add(this.vCheckIdent);
            this.vPanelIdent.Controls.Add(this.avRechIdentifiant);
            this.vPanelIdent.ListPos = -1;
            this.vPanelIdent.Location = new System.Drawing.Point(3, 3);
            this.vPanelIdent.MinWidth = 1;
            this.vPanelIdent.Name = "vPanelIdent";
            this.vPanelIdent.Size = new System.Drawing.Size(298, 27);
            this.vPanelIdent.TabIndex = 0;
            this.vToolTip.SetToolTip(this.vPanelIdent, "");
            // 
            // vCheckIdent
            // 
            this.vCheckIdent.AutoSize = true;
            this.vCheckIdent.BackColor = System.Drawing.Color.Transparent;
            this.vCheckIdent.ImageFromIconPack = null;
            this.vCheckIdent.Location = new System.Drawing.Point(3, 3);
            this.vCheckIdent.Name = "vCheckIdent";
            this.vCheckIdent.Size = new System.Drawing.Size(72, 17);
            this.vCheckIdent.TabIndex = 1;
            this.vCheckIdent.Text = "Identifiant";
            this.vToolTip.SetToolTip(this.vCheckIdent, "");
            this.vCheckIdent.UseVisualStyleBackColor = true;
            this.vCheckIdent.CheckedChanged += new System.EventHandler(this.vCheckCollection_CheckedChanged);
            // 
            // avRechIdentifiant
            // 
            this.avRechIdentifiant.BackColor = System.Drawing.SystemColors.Control;
            this.avRechIdentifiant.BaseModifier = "";
            this.avRechIdentifiant.Champ = "ident";
            this.avRechIdentifiant.Columns.AddRange(new Listes.BColumnHeader[] {
            this.browseIdentColumnHeader1});
            this.avRechIdentifiant.FormSize = new System.Drawing.Size(0, 0);
            this.avRechIdentifiant.IgnoreRef = "";
            this.avRechIdentifiant.Location = new System.Drawing.Point(146, 0);
            this.avRechIdentifiant.Name = "avRechIdentifiant";
            this.avRechIdentifiant.PreActiveRechereche = false;
            this.avRechIdentifiant.RefInterne = "ident";
            this.avRechIdentifiant.Size = new System.Drawing.Size(152, 21);
            this.avRechIdentifiant.SqlAddTable = "membre";
            this.avRechIdentifiant.SqlChampDeReference = "ident";
            this.avRechIdentifiant.SqlUseDistinct = true;
            this.avRechIdentifiant.TabIndex = 0;
            this.avRechIdentifiant.Table = "membre";
            this.avRechIdentifiant.Titre = "Identifiants";
            this.vToolTip.SetToolTip(this.avRechIdentifiant, "");
            // 
            // browseIdentColumnHeader1
            // 
            this.browseIdentColumnHeader1.ChampSQL = "ident";
            this.browseIdentColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseIdentColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.browseIdentColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseIdentColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseIdentColumnHeader1.IconPackImg = null;
            this.browseIdentColumnHeader1.ImageIndex = 0;
            this.browseIdentColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseIdentColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseIdentColumnHeader1.Text = "Identifiant";
            this.browseIdentColumnHeader1.Width = 120;
            // 
            // vPanelCodePostal
            // 
            this.vPanelCodePostal.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelCodePostal.Controls.Add(this.vCheckCodePostal);
            this.vPanelCodePostal.Controls.Add(this.avRechCodePostal);
            this.vPanelCodePostal.ListPos = -1;
            this.vPanelCodePostal.Location = new System.Drawing.Point(307, 3);
            this.vPanelCodePostal.MinWidth = 1;
            this.vPanelCodePostal.Name = "vPanelCodePostal";
            this.vPanelCodePostal.Size = new System.Drawing.Size(298, 27);
            this.vPanelCodePostal.TabIndex = 3;
            this.vToolTip.SetToolTip(this.vPanelCodePostal, "");
            // 
            // vCheckCodePostal
            // 
            this.vCheckCodePostal.AutoSize = true;
            this.vCheckCodePostal.BackColor = System.Drawing.Color.Transparent;
            this.vCheckCodePostal.ImageFromIconPack = null;
            this.vCheckCodePostal.Location = new System.Drawing.Point(3, 3);
            this.vCheckCodePostal.Name = "vCheckCodePostal";
            this.vCheckCodePostal.Size = new System.Drawing.Size(82, 17);
            this.vCheckCodePostal.TabIndex = 1;
            this.vCheckCodePostal.Text = "Code postal";
            this.vToolTip.SetToolTip(this.vCheckCodePostal, "");
            this.vCheckCodePostal.UseVisualStyleBackColor = true;
            this.vCheckCodePostal.CheckedChanged += new System.EventHandler(this.vCheckCollection_CheckedChanged);
            // 
            // avRechCodePostal
            // 
            this.avRechCodePostal.BackColor = System.Drawing.SystemColors.Control;
            this.avRechCodePostal.BaseModifier = "";
            this.avRechCodePostal.Champ = "code_postal";
            this.avRechCodePostal.Columns.AddRange(new Listes.BColumnHeader[] {
            this.browseCPColumnHeader1,
            this.browseCPColumnHeader2});
            this.avRechCodePostal.FormSize = new System.Drawing.Size(0, 0);
            this.avRechCodePostal.IgnoreRef = "";
            this.avRechCodePostal.Location = new System.Drawing.Point(146, 0);
            this.avRechCodePostal.Name = "avRechCodePostal";
            this.avRechCodePostal.PreActiveRechereche = false;
            this.avRechCodePostal.RefInterne = "code_postal";
            this.avRechCodePostal.Size = new System.Drawing.Size(152, 21);
            this.avRechCodePostal.SqlAddTable = "adresses";
            this.avRechCodePostal.SqlAddWhere = "code_postal != ''";
            this.avRechCodePostal.SqlChampDeReference = "code_postal";
            this.avRechCodePostal.SqlUseDistinct = true;
            this.avRechCodePostal.TabIndex = 0;
            this.avRechCodePostal.Table = "adresses";
            this.avRechCodePostal.Titre = "Codes postaux";
            this.vToolTip.SetToolTip(this.avRechCodePostal, "");
            // 
            // browseCPColumnHeader1
            // 
            this.browseCPColumnHeader1.ChampSQL = "code_postal";
            this.browseCPColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseCPColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.browseCPColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseCPColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseCPColumnHeader1.IconPackImg = null;
            this.browseCPColumnHeader1.ImageIndex = 0;
            this.browseCPColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseCPColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseCPColumnHeader1.Text = "Code postal";
            this.browseCPColumnHeader1.Width = 100;
            // 
            // browseCPColumnHeader2
            // 
            this.browseCPColumnHeader2.ChampSQL = "ville";
            this.browseCPColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseCPColumnHeader2.ColForeColor = System.Drawing.Color.Black;
            this.browseCPColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseCPColumnHeader2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseCPColumnHeader2.IconPackImg = null;
            this.browseCPColumnHeader2.ImageIndex = 0;
            this.browseCPColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseCPColumnHeader2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseCPColumnHeader2.Text = "Ville";
            this.browseCPColumnHeader2.Width = 400;
            // 
            // vPanelVille
            // 
            this.vPanelVille.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelVille.Controls.Add(this.vCheckVilles);
            this.vPanelVille.Controls.Add(this.avRechVille);
            this.vPanelVille.ListPos = -1;
            this.vPanelVille.Location = new System.Drawing.Point(3, 36);
            this.vPanelVille.MinWidth = 1;
            this.vPanelVille.Name = "vPanelVille";
            this.vPanelVille.Size = new System.Drawing.Size(298, 27);
            this.vPanelVille.TabIndex = 5;
            this.vToolTip.SetToolTip(this.vPanelVille, "");
            // 
            // vCheckVilles
            // 
            this.vCheckVilles.AutoSize = true;
            this.vCheckVilles.BackColor = System.Drawing.Color.Transparent;
            this.vCheckVilles.ImageFromIconPack = null;
            this.vCheckVilles.Location = new System.Drawing.Point(3, 3);
            this.vCheckVilles.Name = "vCheckVilles";
            this.vCheckVilles.Size = new System.Drawing.Size(45, 17);
            this.vCheckVilles.TabIndex = 1;
            this.vCheckVilles.Text = "Ville";
            this.vToolTip.SetToolTip(this.vCheckVilles, "");
            this.vCheckVilles.UseVisualStyleBackColor = true;
            this.vCheckVilles.CheckedChanged += new System.EventHandler(this.vCheckCollection_CheckedChanged);
            // 
            // avRechVille
            // 
            this.avRechVille.BackColor = System.Drawing.SystemColors.Control;
            this.avRechVille.BaseModifier = "";
            this.avRechVille.Champ = "ville";
            this.avRechVille.Columns.AddRange(new Listes.BColumnHeader[] {
            this.browseCPColumnHeader2,
            this.browseCPColumnHeader1});
            this.avRechVille.FormSize = new System.Drawing.Size(0, 0);
            this.avRechVille.IgnoreRef = "";
            this.avRechVille.Location = new System.Drawing.Point(146, 0);
            this.avRechVille.Name = "avRechVille";
            this.avRechVille.PreActiveRechereche = false;
            this.avRechVille.RefInterne = "ville";
            this.avRechVille.Size = new System.Drawing.Size(152, 21);
            this.avRechVille.SqlAddTable = "adresses";
            this.avRechVille.SqlAddWhere = "ville != ''";
            this.avRechVille.SqlChampDeReference = "ville";
            this.avRechVille.SqlUseDistinct = true;
            this.avRechVille.TabIndex = 0;
            this.avRechVille.Table = "adresses";
            this.avRechVille.Titre = "Villes";
            this.vToolTip.SetToolTip(this.avRechVille, "");
            // 
            // vPanelPays
            // 
            this.vPanelPays.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelPays.Controls.Add(this.vCheckBoxPays);
            this.vPanelPays.Controls.Add(this.avRecherchePays);
            this.vPanelPays.ListPos = -1;
            this.vPanelPays.Location = new System.Drawing.Point(307, 36);
            this.vPanelPays.MinWidth = 1;
            this.vPanelPays.Name = "vPanelPays";
            this.vPanelPays.Size = new System.Drawing.Size(298, 27);
            this.vPanelPays.TabIndex = 8;
            this.vToolTip.SetToolTip(this.vPanelPays, "");
            // 
            // vCheckBoxPays
            // 
            this.vCheckBoxPays.AutoSize = true;
            this.vCheckBoxPays.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxPays.ImageFromIconPack = null;
            this.vCheckBoxPays.Location = new System.Drawing.Point(3, 3);
            this.vCheckBoxPays.Name = "vCheckBoxPays";
            this.vCheckBoxPays.Size = new System.Drawing.Size(49, 17);
            this.vCheckBoxPays.TabIndex = 1;
            this.vCheckBoxPays.Text = "Pays";
            this.vToolTip.SetToolTip(this.vCheckBoxPays, "");
            this.vCheckBoxPays.UseVisualStyleBackColor = true;
            this.vCheckBoxPays.CheckedChanged += new System.EventHandler(this.vCheckCollection_CheckedChanged);
            // 
            // avRecherchePays
            // 
            this.avRecherchePays.BackColor = System.Drawing.SystemColors.Control;
            this.avRecherchePays.BaseModifier = "";
            this.avRecherchePays.Champ = "pays";
            this.avRecherchePays.Columns.AddRange(new Listes.BColumnHeader[] {
            this.browsePaysColumnHeader1});
            this.avRecherchePays.FormSize = new System.Drawing.Size(0, 0);
            this.avRecherchePays.IgnoreRef = "";
            this.avRecherchePays.Location = new System.Drawing.Point(146, 0);
            this.avRecherchePays.Name = "avRecherchePays";
            this.avRecherchePays.PreActiveRechereche = false;
            this.avRecherchePays.RefInterne = "no_pays";
            this.avRecherchePays.Size = new System.Drawing.Size(152, 21);
            this.avRecherchePays.SqlAddTable = "pays";
            this.avRecherchePays.SqlChampDeReference = "no_pays";
            this.avRecherchePays.TabIndex = 0;
            this.avRecherchePays.Table = "pays";
            this.avRecherchePays.Titre = "Pays";
            this.vToolTip.SetToolTip(this.avRecherchePays, "");
            // 
            // browsePaysColumnHeader1
            // 
            this.browsePaysColumnHeader1.ChampSQL = "pays";
            this.browsePaysColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browsePaysColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.browsePaysColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browsePaysColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browsePaysColumnHeader1.IconPackImg = null;
            this.browsePaysColumnHeader1.ImageIndex = 0;
            this.browsePaysColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browsePaysColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browsePaysColumnHeader1.Text = "Pays";
            this.browsePaysColumnHeader1.Width = 300;
            // 
            // vPanelMagasin
            // 
            this.vPanelMagasin.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelMagasin.Controls.Add(this.vCheckMagasin);
            this.vPanelMagasin.Controls.Add(this.avRechMagasin);
            this.vPanelMagasin.ListPos = -1;
            this.vPanelMagasin.Location = new System.Drawing.Point(3, 69);
            this.vPanelMagasin.MinWidth = 1;
            this.vPanelMagasin.Name = "vPanelMagasin";
            this.vPanelMagasin.Size = new System.Drawing.Size(298, 27);
            this.vPanelMagasin.TabIndex = 7;
            this.vToolTip.SetToolTip(this.vPanelMagasin, "");
            // 
            // vCheckMagasin
            // 
            this.vCheckMagasin.AutoSize = true;
            this.vCheckMagasin.BackColor = System.Drawing.Color.Transparent;
            this.vCheckMagasin.ImageFromIconPack = null;
            this.vCheckMagasin.Location = new System.Drawing.Point(3, 3);
            this.vCheckMagasin.Name = "vCheckMagasin";
            this.vCheckMagasin.Size = new System.Drawing.Size(66, 17);
            this.vCheckMagasin.TabIndex = 1;
            this.vCheckMagasin.Text = "Magasin";
            this.vToolTip.SetToolTip(this.vCheckMagasin, "");
            this.vCheckMagasin.UseVisualStyleBackColor = true;
            this.vCheckMagasin.CheckedChanged += new System.EventHandler(this.vCheckCollection_CheckedChanged);
            // 
            // avRechMagasin
            // 
            this.avRechMagasin.BackColor = System.Drawing.SystemColors.Control;
            this.avRechMagasin.BaseModifier = "";
            this.avRechMagasin.Champ = "nom";
            this.avRechMagasin.Columns.AddRange(new Listes.BColumnHeader[] {
            this.browseMagasinsColumnHeader2,
            this.browseMagasinsColumnHeader1});
            this.avRechMagasin.FormSize = new System.Drawing.Size(0, 0);
            this.avRechMagasin.IgnoreRef = "";
            this.avRechMagasin.Location = new System.Drawing.Point(146, 0);
            this.avRechMagasin.Name = "avRechMagasin";
            this.avRechMagasin.PreActiveRechereche = false;
            this.avRechMagasin.RefInterne = "no_magasin";
            this.avRechMagasin.Size = new System.Drawing.Size(152, 21);
            this.avRechMagasin.SqlAddTable = "magasin";
            this.avRechMagasin.SqlChampDeReference = "no_magasin";
            this.avRechMagasin.TabIndex = 0;
            this.avRechMagasin.Table = "magasin";
            this.avRechMagasin.Titre = "Magasins";
            this.vToolTip.SetToolTip(this.avRechMagasin, "");
            // 
            // browseMagasinsColumnHeader2
            // 
            this.browseMagasinsColumnHeader2.ChampSQL = "code_magasin";
            this.browseMagasinsColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseMagasinsColumnHeader2.ColForeColor = System.Drawing.Color.Black;
            this.browseMagasinsColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseMagasinsColumnHeader2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseMagasinsColumnHeader2.IconPackImg = null;
            this.browseMagasinsColumnHeader2.ImageIndex = 0;
            this.browseMagasinsColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseMagasinsColumnHeader2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseMagasinsColumnHeader2.Text = "Code";
            this.browseMagasinsColumnHeader2.Width = 120;
            // 
            // browseMagasinsColumnHeader1
            // 
            this.browseMagasinsColumnHeader1.ChampSQL = "nom";
            this.browseMagasinsColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseMagasinsColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.browseMagasinsColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseMagasinsColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseMagasinsColumnHeader1.IconPackImg = null;
            this.browseMagasinsColumnHeader1.ImageIndex = 0;
            this.browseMagasinsColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseMagasinsColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseMagasinsColumnHeader1.Text = "Nom";
            this.browseMagasinsColumnHeader1.Width = 300;
            // 
            // vPanelSecteurCom
            // 
            this.vPanelSecteurCom.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelSecteurCom.Controls.Add(this.vCheckBoxSecteurCom);
            this.vPanelSecteurCom.Controls.Add(this.avRechercheSecteurCom);
            this.vPanelSecteurCom.ListPos = -1;
            this.vPanelSecteurCom.Location = new System.Drawing.Point(307, 69);
            this.vPanelSecteurCom.MinWidth = 1;
            this.vPanelSecteurCom.Name = "vPanelSecteurCom";
            this.vPanelSecteurCom.Size = new System.Drawing.Size(298, 27);
            this.vPanelSecteurCom.TabIndex = 17;
            this.vToolTip.SetToolTip(this.vPanelSecteurCom, "");
            // 
            // vCheckBoxSecteurCom
            // 
            this.vCheckBoxSecteurCom.AutoSize = true;
            this.vCheckBoxSecteurCom.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxSecteurCom.ImageFromIconPack = null;
            this.vCheckBoxSecteurCom.Location = new System.Drawing.Point(3, 3);
            this.vCheckBoxSecteurCom.Name = "vCheckBoxSecteurCom";
            this.vCheckBoxSecteurCom.Size = new System.Drawing.Size(119, 17);
            this.vCheckBoxSecteurCom.TabIndex = 1;
            this.vCheckBoxSecteurCom.Text = "Secteur commercial";
            this.vToolTip.SetToolTip(this.vCheckBoxSecteurCom, "");
            this.vCheckBoxSecteurCom.UseVisualStyleBackColor = true;
            this.vCheckBoxSecteurCom.CheckedChanged += new System.EventHandler(this.vCheckCollection_CheckedChanged);
            // 
            // avRechercheSecteurCom
            // 
            this.avRechercheSecteurCom.BackColor = System.Drawing.SystemColors.Control;
            this.avRechercheSecteurCom.BaseModifier = "";
            this.avRechercheSecteurCom.Champ = "libelle";
            this.avRechercheSecteurCom.Columns.AddRange(new Listes.BColumnHeader[] {
            this.browseSecteurComColumnHeader1});
            this.avRechercheSecteurCom.FormSize = new System.Drawing.Size(0, 0);
            this.avRechercheSecteurCom.IgnoreRef = "";
            this.avRechercheSecteurCom.Location = new System.Drawing.Point(146, 0);
            this.avRechercheSecteurCom.Name = "avRechercheSecteurCom";
            this.avRechercheSecteurCom.PreActiveRechereche = false;
            this.avRechercheSecteurCom.RefInterne = "no_secteurcom";
            this.avRechercheSecteurCom.Size = new System.Drawing.Size(152, 21);
            this.avRechercheSecteurCom.SqlAddTable = "secteurcom";
            this.avRechercheSecteurCom.SqlChampDeReference = "no_secteurcom";
            this.avRechercheSecteurCom.TabIndex = 0;
            this.avRechercheSecteurCom.Table = "secteurcom";
            this.avRechercheSecteurCom.Titre = "Secteurs commerciaux";
            this.vToolTip.SetToolTip(this.avRechercheSecteurCom, "");
            // 
            // browseSecteurComColumnHeader1
            // 
            this.browseSecteurComColumnHeader1.ChampSQL = "libelle";
            this.browseSecteurComColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseSecteurComColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.browseSecteurComColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseSecteurComColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseSecteurComColumnHeader1.IconPackImg = null;
            this.browseSecteurComColumnHeader1.ImageIndex = 0;
            this.browseSecteurComColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseSecteurComColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseSecteurComColumnHeader1.Text = "Libellé";
            this.browseSecteurComColumnHeader1.Width = 120;
            // 
            // vPanelTarification
            // 
            this.vPanelTarification.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelTarification.Controls.Add(this.vCheckTarification);
            this.vPanelTarification.Controls.Add(this.avRechTarification);
            this.vPanelTarification.ListPos = -1;
            this.vPanelTarification.Location = new System.Drawing.Point(3, 102);
            this.vPanelTarification.MinWidth = 1;
            this.vPanelTarification.Name = "vPanelTarification";
            this.vPanelTarification.Size = new System.Drawing.Size(298, 27);
            this.vPanelTarification.TabIndex = 13;
            this.vToolTip.SetToolTip(this.vPanelTarification, "");
            // 
            // vCheckTarification
            // 
            this.vCheckTarification.AutoSize = true;
            this.vCheckTarification.BackColor = System.Drawing.Color.Transparent;
            this.vCheckTarification.ImageFromIconPack = null;
            this.vCheckTarification.Location = new System.Drawing.Point(3, 3);
            this.vCheckTarification.Name = "vCheckTarification";
            this.vCheckTarification.Size = new System.Drawing.Size(78, 17);
            this.vCheckTarification.TabIndex = 1;
            this.vCheckTarification.Text = "Tarification";
            this.vToolTip.SetToolTip(this.vCheckTarification, "");
            this.vCheckTarification.UseVisualStyleBackColor = true;
            this.vCheckTarification.CheckedChanged += new System.EventHandler(this.vCheckCollection_CheckedChanged);
            // 
            // avRechTarification
            // 
            this.avRechTarification.BackColor = System.Drawing.SystemColors.Control;
            this.avRechTarification.BaseModifier = "";
            this.avRechTarification.Champ = "libelle";
            this.avRechTarification.Columns.AddRange(new Listes.BColumnHeader[] {
            this.browseTarificationColumnHeader1});
            this.avRechTarification.FormSize = new System.Drawing.Size(0, 0);
            this.avRechTarification.IgnoreRef = "";
            this.avRechTarification.Location = new System.Drawing.Point(146, 0);
            this.avRechTarification.Name = "avRechTarification";
            this.avRechTarification.PreActiveRechereche = false;
            this.avRechTarification.RefInterne = "no_tarification";
            this.avRechTarification.Size = new System.Drawing.Size(152, 21);
            this.avRechTarification.SqlAddTable = "tarification";
            this.avRechTarification.SqlChampDeReference = "no_tarification";
            this.avRechTarification.TabIndex = 0;
            this.avRechTarification.Table = "tarification";
            this.avRechTarification.Titre = "Tarifications";
            this.vToolTip.SetToolTip(this.avRechTarification, "");
            // 
            // browseTarificationColumnHeader1
            // 
            this.browseTarificationColumnHeader1.ChampSQL = "libelle";
            this.browseTarificationColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseTarificationColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.browseTarificationColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseTarificationColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseTarificationColumnHeader1.IconPackImg = null;
            this.browseTarificationColumnHeader1.ImageIndex = 0;
            this.browseTarificationColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseTarificationColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseTarificationColumnHeader1.Text = "Libelle";
            this.browseTarificationColumnHeader1.Width = 300;
            // 
            // vPanelCrit1
            // 
            this.vPanelCrit1.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelCrit1.Controls.Add(this.vCheckCrit1);
            this.vPanelCrit1.Controls.Add(this.avRechCrit1);
            this.vPanelCrit1.ListPos = -1;
            this.vPanelCrit1.Location = new System.Drawing.Point(307, 102);
            this.vPanelCrit1.MinWidth = 1;
            this.vPanelCrit1.Name = "vPanelCrit1";
            this.vPanelCrit1.Size = new System.Drawing.Size(298, 27);
            this.vPanelCrit1.TabIndex = 9;
            this.vToolTip.SetToolTip(this.vPanelCrit1, "");
            // 
            // vCheckCrit1
            // 
            this.vCheckCrit1.AutoSize = true;
            this.vCheckCrit1.BackColor = System.Drawing.Color.Transparent;
            this.vCheckCrit1.ImageFromIconPack = null;
            this.vCheckCrit1.Location = new System.Drawing.Point(3, 3);
            this.vCheckCrit1.Name = "vCheckCrit1";
            this.vCheckCrit1.Size = new System.Drawing.Size(65, 17);
            this.vCheckCrit1.TabIndex = 1;
            this.vCheckCrit1.Text = "Critère 1";
            this.vToolTip.SetToolTip(this.vCheckCrit1, "");
            this.vCheckCrit1.UseVisualStyleBackColor = true;
            this.vCheckCrit1.CheckedChanged += new System.EventHandler(this.vCheckCollection_CheckedChanged);
            // 
            // avRechCrit1
            // 
            this.avRechCrit1.BackColor = System.Drawing.SystemColors.Control;
            this.avRechCrit1.BaseModifier = "";
            this.avRechCrit1.Champ = "crit1";
            this.avRechCrit1.Columns.AddRange(new Listes.BColumnHeader[] {
            this.browseCrit1ColumnHeader1});
            this.avRechCrit1.FormSize = new System.Drawing.Size(0, 0);
            this.avRechCrit1.IgnoreRef = "";
            this.avRechCrit1.Location = new System.Drawing.Point(146, 0);
            this.avRechCrit1.Name = "avRechCrit1";
            this.avRechCrit1.PreActiveRechereche = false;
            this.avRechCrit1.RefInterne = "crit1";
            this.avRechCrit1.Size = new System.Drawing.Size(152, 21);
            this.avRechCrit1.SqlAddTable = "membre";
            this.avRechCrit1.SqlChampDeReference = "crit1";
            this.avRechCrit1.SqlUseDistinct = true;
            this.avRechCrit1.TabIndex = 0;
            this.avRechCrit1.Table = "membre";
            this.avRechCrit1.Titre = "Critères";
            this.vToolTip.SetToolTip(this.avRechCrit1, "");
            // 
            // browseCrit1ColumnHeader1
            // 
            this.browseCrit1ColumnHeader1.ChampSQL = "crit1";
            this.browseCrit1ColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseCrit1ColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.browseCrit1ColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseCrit1ColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseCrit1ColumnHeader1.IconPackImg = null;
            this.browseCrit1ColumnHeader1.ImageIndex = 0;
            this.browseCrit1ColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseCrit1ColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseCrit1ColumnHeader1.Text = "Critère";
            this.browseCrit1ColumnHeader1.Width = 300;
            // 
            // vPanelCrit2
            // 
            this.vPanelCrit2.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelCrit2.Controls.Add(this.vCheckCrit2);
            this.vPanelCrit2.Controls.Add(this.avRechCrit2);
            this.vPanelCrit2.ListPos = -1;
            this.vPanelCrit2.Location = new System.Drawing.Point(3, 135);
            this.vPanelCrit2.MinWidth = 1;
            this.vPanelCrit2.Name = "vPanelCrit2";
            this.vPanelCrit2.Size = new System.Drawing.Size(298, 27);
            this.vPanelCrit2.TabIndex = 11;
            this.vToolTip.SetToolTip(this.vPanelCrit2, "");
            // 
            // vCheckCrit2
            // 
            this.vCheckCrit2.AutoSize = true;
            this.vCheckCrit2.BackColor = System.Drawing.Color.Transparent;
            this.vCheckCrit2.ImageFromIconPack = null;
            this.vCheckCrit2.Location = new System.Drawing.Point(3, 3);
            this.vCheckCrit2.Name = "vCheckCrit2";
            this.vCheckCrit2.Size = new System.Drawing.Size(65, 17);
            this.vCheckCrit2.TabIndex = 1;
            this.vCheckCrit2.Text = "Critère 2";
            this.vToolTip.SetToolTip(this.vCheckCrit2, "");
            this.vCheckCrit2.UseVisualStyleBackColor = true;
            this.vCheckCrit2.CheckedChanged += new System.EventHandler(this.vCheckCollection_CheckedChanged);
            // 
            // avRechCrit2
            // 
            this.avRechCrit2.BackColor = System.Drawing.SystemColors.Control;
            this.avRechCrit2.BaseModifier = "";
            this.avRechCrit2.Champ = "crit2";
            this.avRechCrit2.Columns.AddRange(new Listes.BColumnHeader[] {
            this.browseCrit2ColumnHeader1});
            this.avRechCrit2.FormSize = new System.Drawing.Size(0, 0);
            this.avRechCrit2.IgnoreRef = "";
            this.avRechCrit2.Location = new System.Drawing.Point(146, 0);
            this.avRechCrit2.Name = "avRechCrit2";
            this.avRechCrit2.PreActiveRechereche = false;
            this.avRechCrit2.RefInterne = "crit2";
            this.avRechCrit2.Size = new System.Drawing.Size(152, 21);
            this.avRechCrit2.SqlAddTable = "membre";
            this.avRechCrit2.SqlChampDeReference = "crit2";
            this.avRechCrit2.SqlUseDistinct = true;
            this.avRechCrit2.TabIndex = 0;
            this.avRechCrit2.Table = "membre";
            this.avRechCrit2.Titre = "Critères";
            this.vToolTip.SetToolTip(this.avRechCrit2, "");
            // 
            // browseCrit2ColumnHeader1
            // 
            this.browseCrit2ColumnHeader1.ChampSQL = "crit2";
            this.browseCrit2ColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseCrit2ColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.browseCrit2ColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseCrit2ColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseCrit2ColumnHeader1.IconPackImg = null;
            this.browseCrit2ColumnHeader1.ImageIndex = 0;
            this.browseCrit2ColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseCrit2ColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseCrit2ColumnHeader1.Text = "Critère";
            this.browseCrit2ColumnHeader1.Width = 300;
            // 
            // vPanelCrit3
            // 
            this.vPanelCrit3.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelCrit3.Controls.Add(this.vCheckCrit3);
            this.vPanelCrit3.Controls.Add(this.avRechCrit3);
            this.vPanelCrit3.ListPos = -1;
            this.vPanelCrit3.Location = new System.Drawing.Point(307, 135);
            this.vPanelCrit3.MinWidth = 1;
            this.vPanelCrit3.Name = "vPanelCrit3";
            this.vPanelCrit3.Size = new System.Drawing.Size(298, 27);
            this.vPanelCrit3.TabIndex = 2;
            this.vToolTip.SetToolTip(this.vPanelCrit3, "");
            // 
            // vCheckCrit3
            // 
            this.vCheckCrit3.AutoSize = true;
            this.vCheckCrit3.BackColor = System.Drawing.Color.Transparent;
            this.vCheckCrit3.ImageFromIconPack = null;
            this.vCheckCrit3.Location = new System.Drawing.Point(3, 3);
            this.vCheckCrit3.Name = "vCheckCrit3";
            this.vCheckCrit3.Size = new System.Drawing.Size(65, 17);
            this.vCheckCrit3.TabIndex = 1;
            this.vCheckCrit3.Text = "Critère 3";
            this.vToolTip.SetToolTip(this.vCheckCrit3, "");
            this.vCheckCrit3.UseVisualStyleBackColor = true;
            this.vCheckCrit3.CheckedChanged += new System.EventHandler(this.vCheckCollection_CheckedChanged);
            // 
            // avRechCrit3
            // 
            this.avRechCrit3.BackColor = System.Drawing.SystemColors.Control;
            this.avRechCrit3.BaseModifier = "";
            this.avRechCrit3.Champ = "crit3";
            this.avRechCrit3.Columns.AddRange(new Listes.BColumnHeader[] {
            this.browseCrit3ColumnHeader1});
            this.avRechCrit3.FormSize = new System.Drawing.Size(0, 0);
            this.avRechCrit3.IgnoreRef = "";
            this.avRechCrit3.Location = new System.Drawing.Point(146, 0);
            this.avRechCrit3.Name = "avRechCrit3";
            this.avRechCrit3.PreActiveRechereche = false;
            this.avRechCrit3.RefInterne = "crit3";
            this.avRechCrit3.Size = new System.Drawing.Size(152, 21);
            this.avRechCrit3.SqlAddTable = "membre";
            this.avRechCrit3.SqlChampDeReference = "crit3";
            this.avRechCrit3.SqlUseDistinct = true;
            this.avRechCrit3.TabIndex = 0;
            this.avRechCrit3.Table = "membre";
            this.avRechCrit3.Titre = "Critères";
            this.vToolTip.SetToolTip(this.avRechCrit3, "");
            // 
            // vPanelDateAnniv2
            // 
            this.vPanelDateAnniv2.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelDateAnniv2.Controls.Add(this.vCheckBoxDateAnniv2);
            this.vPanelDateAnniv2.Controls.Add(this.vDateTimeDateAnniv2);
            this.vPanelDateAnniv2.ListPos = -1;
            this.vPanelDateAnniv2.Location = new System.Drawing.Point(3, 168);
            this.vPanelDateAnniv2.MinWidth = 1;
            this.vPanelDateAnniv2.Name = "vPanelDateAnniv2";
            this.vPanelDateAnniv2.Size = new System.Drawing.Size(298, 27);
            this.vPanelDateAnniv2.TabIndex = 6;
            this.vToolTip.SetToolTip(this.vPanelDateAnniv2, "");
            // 
            // vCheckBoxDateAnniv2
            // 
            this.vCheckBoxDateAnniv2.AutoSize = true;
            this.vCheckBoxDateAnniv2.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxDateAnniv2.ImageFromIconPack = null;
            this.vCheckBoxDateAnniv2.Location = new System.Drawing.Point(3, 3);
            this.vCheckBoxDateAnniv2.Name = "vCheckBoxDateAnniv2";
            this.vCheckBoxDateAnniv2.Size = new System.Drawing.Size(118, 17);
            this.vCheckBoxDateAnniv2.TabIndex = 16;
            this.vCheckBoxDateAnniv2.Text = "Date anniversaire 2";
            this.vToolTip.SetToolTip(this.vCheckBoxDateAnniv2, "");
            this.vCheckBoxDateAnniv2.UseVisualStyleBackColor = true;
            this.vCheckBoxDateAnniv2.CheckedChanged += new System.EventHandler(this.vCheckCollection_CheckedChanged);
            // 
            // vDateTimeDateAnniv2
            // 
            this.vDateTimeDateAnniv2.Location = new System.Drawing.Point(127, 0);
            this.vDateTimeDateAnniv2.Name = "vDateTimeDateAnniv2";
            this.vDateTimeDateAnniv2.Size = new System.Drawing.Size(168, 20);
            this.vDateTimeDateAnniv2.TabIndex = 15;
            this.vToolTip.SetToolTip(this.vDateTimeDateAnniv2, "");
            // 
            // vPanelDateAnniv3
            // 
            this.vPanelDateAnniv3.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelDateAnniv3.Controls.Add(this.vCheckBoxDateAnniv3);
            this.vPanelDateAnniv3.Controls.Add(this.vDateTimeDateAnniv3);
            this.vPanelDateAnniv3.ListPos = -1;
            this.vPanelDateAnniv3.Location = new System.Drawing.Point(307, 168);
            this.vPanelDateAnniv3.MinWidth = 1;
            this.vPanelDateAnniv3.Name = "vPanelDateAnniv3";
            this.vPanelDateAnniv3.Size = new System.Drawing.Size(298, 27);
            this.vPanelDateAnniv3.TabIndex = 15;
            this.vToolTip.SetToolTip(this.vPanelDateAnniv3, "");
            // 
            // vCheckBoxDateAnniv3
            // 
            this.vCheckBoxDateAnniv3.AutoSize = true;
            this.vCheckBoxDateAnniv3.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxDateAnniv3.ImageFromIconPack = null;
            this.vCheckBoxDateAnniv3.Location = new System.Drawing.Point(3, 3);
            this.vCheckBoxDateAnniv3.Name = "vCheckBoxDateAnniv3";
            this.vCheckBoxDateAnniv3.Size = new System.Drawing.Size(118, 17);
            this.vCheckBoxDateAnniv3.TabIndex = 16;
            this.vCheckBoxDateAnniv3.Text = "Date anniversaire 3";
            this.vToolTip.SetToolTip(this.vCheckBoxDateAnniv3, "");
            this.vCheckBoxDateAnniv3.UseVisualStyleBackColor = true;
            this.vCheckBoxDateAnniv3.CheckedChanged += new System.EventHandler(this.vCheckCollection_CheckedChanged);
            // 
            // vDateTimeDateAnniv3
            // 
            this.vDateTimeDateAnniv3.Location = new System.Drawing.Point(127, 0);
            this.vDateTimeDateAnniv3.Name = "vDateTimeDateAnniv3";
            this.vDateTimeDateAnniv3.Size = new System.Drawing.Size(168, 20);
            this.vDateTimeDateAnniv3.TabIndex = 15;
            this.vToolTip.SetToolTip(this.vDateTimeDateAnniv3, "");
            // 
            // vPanelMDP
            // 
            this.vPanelMDP.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelMDP.Controls.Add(this.vCheckBoxMDP);
            this.vPanelMDP.ListPos = -1;
            this.vPanelMDP.Location = new System.Drawing.Point(3, 201);
            this.vPanelMDP.MinWidth = 1;
            this.vPanelMDP.Name = "vPanelMDP";
            this.vPanelMDP.Size = new System.Drawing.Size(298, 27);
            this.vPanelMDP.TabIndex = 16;
            this.vToolTip.SetToolTip(this.vPanelMDP, "");
            // 
            // vCheckBoxMDP
            // 
            this.vCheckBoxMDP.AutoSize = true;
            this.vCheckBoxMDP.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxMDP.ImageFromIconPack = null;
            this.vCheckBoxMDP.Location = new System.Drawing.Point(3, 3);
            this.vCheckBoxMDP.Name = "vCheckBoxMDP";
            this.vCheckBoxMDP.Size = new System.Drawing.Size(203, 17);
            this.vCheckBoxMDP.TabIndex = 16;
            this.vCheckBoxMDP.Text = "Réinitialiser le mot de passe internet ?";
            this.vToolTip.SetToolTip(this.vCheckBoxMDP, "");
            this.vCheckBoxMDP.UseVisualStyleBackColor = true;
            this.vCheckBoxMDP.CheckedChanged += new System.EventHandler(this.vCheckCollection_CheckedChanged);
            // 
            // vPanelTypeCarte
            // 
            this.vPanelTypeCarte.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelTypeCarte.Controls.Add(this.vCheckTypeCarte);
            this.vPanelTypeCarte.Controls.Add(this.avRechTypeCarte);
            this.vPanelTypeCarte.ListPos = -1;
            this.vPanelTypeCarte.Location = new System.Drawing.Point(307, 201);
            this.vPanelTypeCarte.MinWidth = 1;
            this.vPanelTypeCarte.Name = "vPanelTypeCarte";
            this.vPanelTypeCarte.Size = new System.Drawing.Size(298, 27);
            this.vPanelTypeCarte.TabIndex = 4;
            this.vToolTip.SetToolTip(this.vPanelTypeCarte, "");
            // 
            // vCheckTypeCarte
            // 
            this.vCheckTypeCarte.AutoSize = true;
            this.vCheckTypeCarte.BackColor = System.Drawing.Color.Transparent;
            this.vCheckTypeCarte.ImageFromIconPack = null;
            this.vCheckTypeCarte.Location = new System.Drawing.Point(3, 3);
            this.vCheckTypeCarte.Name = "vCheckTypeCarte";
            this.vCheckTypeCarte.Size = new System.Drawing.Size(92, 17);
            this.vCheckTypeCarte.TabIndex = 1;
            this.vCheckTypeCarte.Text = "Type de carte";
            this.vToolTip.SetToolTip(this.vCheckTypeCarte, "");
            this.vCheckTypeCarte.UseVisualStyleBackColor = true;
            this.vCheckTypeCarte.CheckedChanged += new System.EventHandler(this.vCheckCollection_CheckedChanged);
            // 
            // avRechTypeCarte
            // 
            this.avRechTypeCarte.BackColor = System.Drawing.SystemColors.Control;
            this.avRechTypeCarte.BaseModifier = "";
            this.avRechTypeCarte.Champ = "libelle";
            this.avRechTypeCarte.Columns.AddRange(new Listes.BColumnHeader[] {
            this.browseTypeCarteColumnHeader1});
            this.avRechTypeCarte.FormSize = new System.Drawing.Size(0, 0);
            this.avRechTypeCarte.IgnoreRef = "";
            this.avRechTypeCarte.Location = new System.Drawing.Point(146, 0);
            this.avRechTypeCarte.Name = "avRechTypeCarte";
            this.avRechTypeCarte.PreActiveRechereche = false;
            this.avRechTypeCarte.RefInterne = "no_typecarte";
            this.avRechTypeCarte.Size = new System.Drawing.Size(152, 21);
            this.avRechTypeCarte.SqlAddTable = "typecarte";
            this.avRechTypeCarte.SqlChampDeReference = "no_typecarte";
            this.avRechTypeCarte.TabIndex = 0;
            this.avRechTypeCarte.Table = "typecarte";
            this.avRechTypeCarte.Titre = "Types de cartes";
            this.vToolTip.SetToolTip(this.avRechTypeCarte, "");
            // 
            // browseTypeCarteColumnHeader1
            // 
            this.browseTypeCarteColumnHeader1.ChampSQL = "libelle";
            this.browseTypeCarteColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseTypeCarteColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.browseTypeCarteColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseTypeCarteColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseTypeCarteColumnHeader1.IconPackImg = null;
            this.browseTypeCarteColumnHeader1.ImageIndex = 0;
            this.browseTypeCarteColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseTypeCarteColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseTypeCarteColumnHeader1.Text = "Libelle";
            this.browseTypeCarteColumnHeader1.Width = 300;
            // 
            // vPanelNArt
            // 
            this.vPanelNArt.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelNArt.Controls.Add(this.avRControlNumeriqueNArt);
            this.vPanelNArt.Controls.Add(this.vCheckBoxNArt);
            this.vPanelNArt.ListPos = -1;
            this.vPanelNArt.Location = new System.Drawing.Point(3, 234);
            this.vPanelNArt.MinWidth = 1;
            this.vPanelNArt.Name = "vPanelNArt";
            this.vPanelNArt.Size = new System.Drawing.Size(298, 27);
            this.vPanelNArt.TabIndex = 18;
            this.vToolTip.SetToolTip(this.vPanelNArt, "");
            // 
            // avRControlNumeriqueNArt
            // 
            this.avRControlNumeriqueNArt.Donnee = 0;
            this.avRControlNumeriqueNArt.Location = new System.Drawing.Point(183, 3);
            this.avRControlNumeriqueNArt.Name = "avRControlNumeriqueNArt";
            this.avRControlNumeriqueNArt.SelectionLength = 0;
            this.avRControlNumeriqueNArt.SelectionStart = 0;
            this.avRControlNumeriqueNArt.Size = new System.Drawing.Size(113, 20);
            this.avRControlNumeriqueNArt.TabIndex = 18;
            this.avRControlNumeriqueNArt.TailleMin = 20;
            this.vToolTip.SetToolTip(this.avRControlNumeriqueNArt, "");
            this.avRControlNumeriqueNArt.Value = 0D;
            this.avRControlNumeriqueNArt.Visible = false;
            // 
            // vCheckBoxNArt
            // 
            this.vCheckBoxNArt.AutoSize = true;
            this.vCheckBoxNArt.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxNArt.ImageFromIconPack = null;
            this.vCheckBoxNArt.Location = new System.Drawing.Point(3, 3);
            this.vCheckBoxNArt.Name = "vCheckBoxNArt";
            this.vCheckBoxNArt.Size = new System.Drawing.Size(141, 17);
            this.vCheckBoxNArt.TabIndex = 17;
            this.vCheckBoxNArt.Text = "Carte : Nombre d'articles";
            this.vToolTip.SetToolTip(this.vCheckBoxNArt, "");
            this.vCheckBoxNArt.UseVisualStyleBackColor = true;
            this.vCheckBoxNArt.CheckedChanged += new System.EventHandler(this.vCheckCollection_CheckedChanged);
            // 
            // vPanelNPoint
            // 
            this.vPanelNPoint.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelNPoint.Controls.Add(this.avRControlNumeriqueNPoints);
            this.vPanelNPoint.Controls.Add(this.vCheckBoxNPoint);
            this.vPanelNPoint.ListPos = -1;
            this.vPanelNPoint.Location = new System.Drawing.Point(307, 234);
            this.vPanelNPoint.MinWidth = 1;
            this.vPanelNPoint.Name = "vPanelNPoint";
            this.vPanelNPoint.Size = new System.Drawing.Size(298, 27);
            this.vPanelNPoint.TabIndex = 19;
            this.vToolTip.SetToolTip(this.vPanelNPoint, "");
            // 
            // avRControlNumeriqueNPoints
            // 
            this.avRControlNumeriqueNPoints.Donnee = 0;
            this.avRControlNumeriqueNPoints.Location = new System.Drawing.Point(183, 3);
            this.avRControlNumeriqueNPoints.Name = "avRControlNumeriqueNPoints";
            this.avRControlNumeriqueNPoints.SelectionLength = 0;
            this.avRControlNumeriqueNPoints.SelectionStart = 0;
            this.avRControlNumeriqueNPoints.Size = new System.Drawing.Size(113, 20);
            this.avRControlNumeriqueNPoints.TabIndex = 18;
            this.avRControlNumeriqueNPoints.TailleMin = 20;
            this.vToolTip.SetToolTip(this.avRControlNumeriqueNPoints, "");
            this.avRControlNumeriqueNPoints.Value = 0D;
            this.avRControlNumeriqueNPoints.Visible = false;
            // 
            // vCheckBoxNPoint
            // 
            this.vCheckBoxNPoint.AutoSize = true;
            this.vCheckBoxNPoint.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxNPoint.ImageFromIconPack = null;
            this.vCheckBoxNPoint.Location = new System.Drawing.Point(3, 3);
            this.vCheckBoxNPoint.Name = "vCheckBoxNPoint";
            this.vCheckBoxNPoint.Size = new System.Drawing.Size(143, 17);
            this.vCheckBoxNPoint.TabIndex = 17;
            this.vCheckBoxNPoint.Text = "Carte : Nombre de points";
            this.vToolTip.SetToolTip(this.vCheckBoxNPoint, "");
            this.vCheckBoxNPoint.UseVisualStyleBackColor = true;
            this.vCheckBoxNPoint.CheckedChanged += new System.EventHandler(this.vCheckCollection_CheckedChanged);
            // 
            // vPanelNPassages
            // 
            this.vPanelNPassages.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelNPassages.Controls.Add(this.avRControlNumeriqueNPassage);
            this.vPanelNPassages.Controls.Add(this.vCheckBoxNPassage);
            this.vPanelNPassages.ListPos = -1;
            this.vPanelNPassages.Location = new System.Drawing.Point(3, 267);
            this.vPanelNPassages.MinWidth = 1;
            this.vPanelNPassages.Name = "vPanelNPassages";
            this.vPanelNPassages.Size = new System.Drawing.Size(298, 27);
            this.vPanelNPassages.TabIndex = 20;
            this.vToolTip.SetToolTip(this.vPanelNPassages, "");
            // 
            // avRControlNumeriqueNPassage
            // 
            this.avRControlNumeriqueNPassage.Donnee = 0;
            this.avRControlNumeriqueNPassage.Location = new System.Drawing.Point(183, 3);
            this.avRControlNumeriqueNPassage.Name = "avRControlNumeriqueNPassage";
            this.avRControlNumeriqueNPassage.SelectionLength = 0;
            this.avRControlNumeriqueNPassage.SelectionStart = 0;
            this.avRControlNumeriqueNPassage.Size = new System.Drawing.Size(113, 20);
            this.avRControlNumeriqueNPassage.TabIndex = 18;
            this.avRControlNumeriqueNPassage.TailleMin = 20;
            this.vToolTip.SetToolTip(this.avRControlNumeriqueNPassage, "");
            this.avRControlNumeriqueNPassage.Value = 0D;
            this.avRControlNumeriqueNPassage.Visible = false;
            // 
            // vCheckBoxNPassage
            // 
            this.vCheckBoxNPassage.AutoSize = true;
            this.vCheckBoxNPassage.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxNPassage.ImageFromIconPack = null;
            this.vCheckBoxNPassage.Location = new System.Drawing.Point(3, 3);
            this.vCheckBoxNPassage.Name = "vCheckBoxNPassage";
            this.vCheckBoxNPassage.Size = new System.Drawing.Size(160, 17);
            this.vCheckBoxNPassage.TabIndex = 17;
            this.vCheckBoxNPassage.Text = "Carte : Nombre de passages";
            this.vToolTip.SetToolTip(this.vCheckBoxNPassage, "");
            this.vCheckBoxNPassage.UseVisualStyleBackColor = true;
            this.vCheckBoxNPassage.CheckedChanged += new System.EventHandler(this.vCheckCollection_CheckedChanged);
            // 
            // vPanelTotalVente
            // 
            this.vPanelTotalVente.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelTotalVente.Controls.Add(this.avRControlNumeriqueTotalVente);
            this.vPanelTotalVente.Controls.Add(this.vCheckBoxTotalVente);
            this.vPanelTotalVente.ListPos = -1;
            this.vPanelTotalVente.Location = new System.Drawing.Point(307, 267);
            this.vPanelTotalVente.MinWidth = 1;
            this.vPanelTotalVente.Name = "vPanelTotalVente";
            this.vPanelTotalVente.Size = new System.Drawing.Size(298, 27);
            this.vPanelTotalVente.TabIndex = 21;
            this.vToolTip.SetToolTip(this.vPanelTotalVente, "");
            // 
            // avRControlNumeriqueTotalVente
            // 
            this.avRControlNumeriqueTotalVente.Donnee = 0;
            this.avRControlNumeriqueTotalVente.Location = new System.Drawing.Point(183, 3);
            this.avRControlNumeriqueTotalVente.Name = "avRControlNumeriqueTotalVente";
            this.avRControlNumeriqueTotalVente.SelectionLength = 0;
            this.avRControlNumeriqueTotalVente.SelectionStart = 0;
            this.avRControlNumeriqueTotalVente.Size = new System.Drawing.Size(113, 20);
            this.avRControlNumeriqueTotalVente.TabIndex = 18;
            this.avRControlNumeriqueTotalVente.TailleMin = 20;
            this.vToolTip.SetToolTip(this.avRControlNumeriqueTotalVente, "");
            this.avRControlNumeriqueTotalVente.Value = 0D;
            this.avRControlNumeriqueTotalVente.Visible = false;
            // 
            // vCheckBoxTotalVente
            // 
            this.vCheckBoxTotalVente.AutoSize = true;
            this.vCheckBoxTotalVente.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxTotalVente.ImageFromIconPack = null;
            this.vCheckBoxTotalVente.Location = new System.Drawing.Point(3, 3);
            this.vCheckBoxTotalVente.Name = "vCheckBoxTotalVente";
            this.vCheckBoxTotalVente.Size = new System.Drawing.Size(139, 17);
            this.vCheckBoxTotalVente.TabIndex = 17;
            this.vCheckBoxTotalVente.Text = "Carte : Total des ventes";
            this.vToolTip.SetToolTip(this.vCheckBoxTotalVente, "");
            this.vCheckBoxTotalVente.UseVisualStyleBackColor = true;
            this.vCheckBoxTotalVente.CheckedChanged += new System.EventHandler(this.vCheckCollection_CheckedChanged);
            // 
            // vPanelMontantCadeaux
            // 
            this.vPanelMontantCadeaux.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelMontantCadeaux.Controls.Add(this.avRControlNumeriqueMontantCadeaux);
            this.vPanelMontantCadeaux.Controls.Add(this.vCheckBoxMontantCadeaux);
            this.vPanelMontantCadeaux.ListPos = -1;
            this.vPanelMontantCadeaux.Location = new System.Drawing.Point(3, 300);
            this.vPanelMontantCadeaux.MinWidth = 1;
            this.vPanelMontantCadeaux.Name = "vPanelMontantCadeaux";
            this.vPanelMontantCadeaux.Size = new System.Drawing.Size(298, 27);
            this.vPanelMontantCadeaux.TabIndex = 22;
            this.vToolTip.SetToolTip(this.vPanelMontantCadeaux, "");
            // 
            // avRControlNumeriqueMontantCadeaux
            // 
            this.avRControlNumeriqueMontantCadeaux.Donnee = 0;
            this.avRControlNumeriqueMontantCadeaux.Location = new System.Drawing.Point(183, 3);
            this.avRControlNumeriqueMontantCadeaux.Name = "avRControlNumeriqueMontantCadeaux";
            this.avRControlNumeriqueMontantCadeaux.SelectionLength = 0;
            this.avRControlNumeriqueMontantCadeaux.SelectionStart = 0;
            this.avRControlNumeriqueMontantCadeaux.Size = new System.Drawing.Size(113, 20);
            this.avRControlNumeriqueMontantCadeaux.TabIndex = 18;
            this.avRControlNumeriqueMontantCadeaux.TailleMin = 20;
            this.vToolTip.SetToolTip(this.avRControlNumeriqueMontantCadeaux, "");
            this.avRControlNumeriqueMontantCadeaux.Value = 0D;
            this.avRControlNumeriqueMontantCadeaux.Visible = false;
            // 
            // vCheckBoxMontantCadeaux
            // 
            this.vCheckBoxMontantCadeaux.AutoSize = true;
            this.vCheckBoxMontantCadeaux.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxMontantCadeaux.ImageFromIconPack = null;
            this.vCheckBoxMontantCadeaux.Location = new System.Drawing.Point(3, 3);
            this.vCheckBoxMontantCadeaux.Name = "vCheckBoxMontantCadeaux";
            this.vCheckBoxMontantCadeaux.Size = new System.Drawing.Size(143, 17);
            this.vCheckBoxMontantCadeaux.TabIndex = 17;
            this.vCheckBoxMontantCadeaux.Text = "Carte : Montant cadeaux";
            this.vToolTip.SetToolTip(this.vCheckBoxMontantCadeaux, "");
            this.vCheckBoxMontantCadeaux.UseVisualStyleBackColor = true;
            this.vCheckBoxMontantCadeaux.CheckedChanged += new System.EventHandler(this.vCheckCollection_CheckedChanged);
            // 
            // browseCrit3ColumnHeader1
            // 
            this.browseCrit3ColumnHeader1.ChampSQL = "crit3";
            this.browseCrit3ColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseCrit3ColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.browseCrit3ColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseCrit3ColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseCrit3ColumnHeader1.IconPackImg = null;
            this.browseCrit3ColumnHeader1.ImageIndex = 0;
            this.browseCrit3ColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseCrit3ColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseCrit3ColumnHeader1.Text = "Critère";
            this.browseCrit3ColumnHeader1.Width = 300;
            // 
            // vLabel2
            // 
            this.vLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vLabel2.AutoSize = true;
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(8, 87);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(174, 13);
            this.vLabel2.TabIndex = 16;
            this.vLabel2.Text = "Sélectionner votre filtre de données";
            this.vToolTip.SetToolTip(this.vLabel2, "");
            // 
            // filtreBouton1
            // 
            this.filtreBouton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.filtreBouton1.BackColor = System.Drawing.SystemColors.Control;
            this.filtreBouton1.ButtonType = ExtractionWindow.FiltreBouton.FilterButtonType.Normal;
            this.filtreBouton1.FilterComponent = this.frontEndFilterComponent1;
            this.filtreBouton1.Location = new System.Drawing.Point(524, 67);
            this.filtreBouton1.Name = "filtreBouton1";
            this.filtreBouton1.Size = new System.Drawing.Size(97, 33);
            this.filtreBouton1.TabIndex = 17;
            this.vToolTip.SetToolTip(this.filtreBouton1, "");
            // 
            // frontEndFilterComponent1
            // 
            this.frontEndFilterComponent1.IncludeQuarantineDatas = Filters.Extractor.Filters.QuarantineState.No;
            this.frontEndFilterComponent1.Name_OwnedFilter = "";
            this.frontEndFilterComponent1.No_OwnedFilter = "";
            this.frontEndFilterComponent1.XMLFilter = "";
            // 
            // vComboBoxOperateurCarte
            // 
            this.vComboBoxOperateurCarte.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.vComboBoxOperateurCarte.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.vComboBoxOperateurCarte.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.vComboBoxOperateurCarte.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.vComboBoxOperateurCarte.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.vComboBoxOperateurCarte.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.vComboBoxOperateurCarte.FormattingEnabled = true;
            this.vComboBoxOperateurCarte.Items.AddRange(new object[] {
            "=",
            "-",
            "+"});
            this.vComboBoxOperateurCarte.Location = new System.Drawing.Point(321, 3);
            this.vComboBoxOperateurCarte.Name = "vComboBoxOperateurCarte";
            this.vComboBoxOperateurCarte.Size = new System.Drawing.Size(67, 21);
            this.vComboBoxOperateurCarte.TabIndex = 19;
            this.vToolTip.SetToolTip(this.vComboBoxOperateurCarte, "");
            // 
            // vPanelOpeCarte
            // 
            this.vPanelOpeCarte.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vPanelOpeCarte.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelOpeCarte.Controls.Add(this.vLabelOperateurCarte);
            this.vPanelOpeCarte.Controls.Add(this.vComboBoxOperateurCarte);
            this.vPanelOpeCarte.Location = new System.Drawing.Point(25, 487);
            this.vPanelOpeCarte.Name = "vPanelOpeCarte";
            this.vPanelOpeCarte.Size = new System.Drawing.Size(391, 27);
            this.vPanelOpeCarte.TabIndex = 20;
            this.vToolTip.SetToolTip(this.vPanelOpeCarte, "");
            // 
            // vLabelOperateurCarte
            // 
            this.vLabelOperateurCarte.AutoSize = true;
            this.vLabelOperateurCarte.BackColor = System.Drawing.Color.Transparent;
            this.vLabelOperateurCarte.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelOperateurCarte.Location = new System.Drawing.Point(3, 6);
            this.vLabelOperateurCarte.Name = "vLabelOperateurCarte";
            this.vLabelOperateurCarte.Size = new System.Drawing.Size(253, 13);
            this.vLabelOperateurCarte.TabIndex = 20;
            this.vLabelOperateurCarte.Text = "Opérateur à appliquer sur les informations des cartes";
            this.vToolTip.SetToolTip(this.vLabelOperateurCarte, "");
            // 
            // vPanelFlow1
            // 
            this.vPanelFlow1.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelFlow1.Controls.Add(this.avDateNull1);
            this.vPanelFlow1.Controls.Add(this.vCheckDateValidite);
            this.vPanelFlow1.ListPos = -1;
            this.vPanelFlow1.Location = new System.Drawing.Point(307, 300);
            this.vPanelFlow1.MinWidth = 1;
            this.vPanelFlow1.Name = "vPanelFlow1";
            this.vPanelFlow1.Size = new System.Drawing.Size(298, 27);
            this.vPanelFlow1.TabIndex = 23;
            this.vToolTip.SetToolTip(this.vPanelFlow1, "");
            // 
            // vCheckDateValidite
            // 
            this.vCheckDateValidite.AutoSize = true;
            this.vCheckDateValidite.BackColor = System.Drawing.Color.Transparent;
            this.vCheckDateValidite.ImageFromIconPack = null;
            this.vCheckDateValidite.Location = new System.Drawing.Point(3, 3);
            this.vCheckDateValidite.Name = "vCheckDateValidite";
            this.vCheckDateValidite.Size = new System.Drawing.Size(134, 17);
            this.vCheckDateValidite.TabIndex = 17;
            this.vCheckDateValidite.Text = "Carte : Date de validité";
            this.vToolTip.SetToolTip(this.vCheckDateValidite, "");
            this.vCheckDateValidite.UseVisualStyleBackColor = true;
            // 
            // avDateNull1
            // 
            this.avDateNull1.BackColor = System.Drawing.SystemColors.Control;
            this.avDateNull1.IsUsed = false;
            this.avDateNull1.Location = new System.Drawing.Point(183, 3);
            this.avDateNull1.Name = "avDateNull1";
            this.avDateNull1.Size = new System.Drawing.Size(115, 20);
            this.avDateNull1.TabIndex = 18;
            this.vToolTip.SetToolTip(this.avDateNull1, "");
            // 
            // ModificationMassif
            // 
            this.AcceptButton = this.vOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.vAnnuler;
            this.ClientSize = new System.Drawing.Size(643, 527);
            this.Controls.Add(this.vPanelOpeCarte);
            this.Controls.Add(this.filtreBouton1);
            this.Controls.Add(this.vLabel2);
            this.Controls.Add(this.vSeparator1);
            this.Controls.Add(this.vLabel1);
            this.Controls.Add(this.vTabControl1);
            this.Controls.Add(this.vOk);
            this.Controls.Add(this.vAnnuler);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "ModificationMassif";
            this.Text = "Modification massive des clients";
            this.vToolTip.SetToolTip(this, "");
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ModificationMassif_FormClosed);
            this.vTabControl1.ResumeLayout(false);
            this.vTabPage1.ResumeLayout(false);
            this.vFlowLayoutPanel1.ResumeLayout(false);
            this.vPanelIdent.ResumeLayout(false);
            this.vPanelIdent.PerformLayout();
            this.vPanelCodePostal.ResumeLayout(false);
            this.vPanelCodePostal.PerformLayout();
            this.vPanelVille.ResumeLayout(false);
            this.vPanelVille.PerformLayout();
            this.vPanelPays.ResumeLayout(false);
            this.vPanelPays.PerformLayout();
            this.vPanelMagasin.ResumeLayout(false);
            this.vPanelMagasin.PerformLayout();
            this.vPanelSecteurCom.ResumeLayout(false);
            this.vPanelSecteurCom.PerformLayout();
            this.vPanelTarification.ResumeLayout(false);
            this.vPanelTarification.PerformLayout();
            this.vPanelCrit1.ResumeLayout(false);
            this.vPanelCrit1.PerformLayout();
            this.vPanelCrit2.ResumeLayout(false);
            this.vPanelCrit2.PerformLayout();
            this.vPanelCrit3.ResumeLayout(false);
            this.vPanelCrit3.PerformLayout();
            this.vPanelDateAnniv2.ResumeLayout(false);
            this.vPanelDateAnniv2.PerformLayout();
            this.vPanelDateAnniv3.ResumeLayout(false);
            this.vPanelDateAnniv3.PerformLayout();
            this.vPanelMDP.ResumeLayout(false);
            this.vPanelMDP.PerformLayout();
            this.vPanelTypeCarte.ResumeLayout(false);
            this.vPanelTypeCarte.PerformLayout();
            this.vPanelNArt.ResumeLayout(false);
            this.vPanelNArt.PerformLayout();
            this.vPanelNPoint.ResumeLayout(false);
            this.vPanelNPoint.PerformLayout();
            this.vPanelNPassages.ResumeLayout(false);
            this.vPanelNPassages.PerformLayout();
            this.vPanelTotalVente.ResumeLayout(false);
            this.vPanelTotalVente.PerformLayout();
            this.vPanelMontantCadeaux.ResumeLayout(false);
            this.vPanelMontantCadeaux.PerformLayout();
            this.vPanelOpeCarte.ResumeLayout(false);
            this.vPanelOpeCarte.PerformLayout();
            this.vPanelFlow1.ResumeLayout(false);
            this.vPanelFlow1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private RenraLix.AvRecherche avRechIdentifiant;
        private MelnoBex.Templates.VButtonTemplate vAnnuler;
        private MelnoBex.Templates.VButtonTemplate vOk;
        private MelnoBex.VTabControl vTabControl1;
        private MelnoBex.VTabPage vTabPage1;
        private MelnoBex.VCheckBox vCheckIdent;
        private MelnoBex.VFlowLayoutPanel vFlowLayoutPanel1;
        private MelnoBex.VPanelFlow vPanelIdent;
        private MelnoBex.VPanelFlow vPanelCrit3;
        private MelnoBex.VCheckBox vCheckCrit3;
        private RenraLix.AvRecherche avRechCrit3;
        private MelnoBex.VPanelFlow vPanelCodePostal;
        private MelnoBex.VCheckBox vCheckCodePostal;
        private RenraLix.AvRecherche avRechCodePostal;
        private MelnoBex.VPanelFlow vPanelTypeCarte;
        private MelnoBex.VCheckBox vCheckTypeCarte;
        private RenraLix.AvRecherche avRechTypeCarte;
        private MelnoBex.VPanelFlow vPanelVille;
        private MelnoBex.VCheckBox vCheckVilles;
        private RenraLix.AvRecherche avRechVille;
        private MelnoBex.VPanelFlow vPanelMagasin;
        private MelnoBex.VCheckBox vCheckMagasin;
        private RenraLix.AvRecherche avRechMagasin;
        private MelnoBex.VPanelFlow vPanelCrit1;
        private MelnoBex.VCheckBox vCheckCrit1;
        private RenraLix.AvRecherche avRechCrit1;
        private MelnoBex.VPanelFlow vPanelCrit2;
        private MelnoBex.VCheckBox vCheckCrit2;
        private RenraLix.AvRecherche avRechCrit2;
        private MelnoBex.VPanelFlow vPanelTarification;
        private MelnoBex.VCheckBox vCheckTarification;
        private RenraLix.AvRecherche avRechTarification;
        private MelnoBex.VLabel vLabel1;
        private MelnoBex.VSeparator vSeparator1;
        private MelnoBex.VLabel vLabel2;
        public ExtractionWindow.FiltreBouton filtreBouton1;
        private ExtractionWindow.FrontEndFilterComponent frontEndFilterComponent1;
        private Browse.BrowseColumnHeader browseMagasinsColumnHeader1;
        private Browse.BrowseColumnHeader browseMagasinsColumnHeader2;
        private Browse.BrowseColumnHeader browseIdentColumnHeader1;
        private Browse.BrowseColumnHeader browseCPColumnHeader1;
        private Browse.BrowseColumnHeader browseCPColumnHeader2;
        private Browse.BrowseColumnHeader browseTarificationColumnHeader1;
        private Browse.BrowseColumnHeader browseTypeCarteColumnHeader1;
        private Browse.BrowseColumnHeader browseCrit1ColumnHeader1;
        private Browse.BrowseColumnHeader browseCrit2ColumnHeader1;
        private Browse.BrowseColumnHeader browseCrit3ColumnHeader1;
        private Browse.BrowseColumnHeader browsePaysColumnHeader1;
        private Browse.BrowseColumnHeader browseSecteurComColumnHeader1;
        private MelnoBex.VPanelFlow vPanelPays;
        private MelnoBex.VCheckBox vCheckBoxPays;
        private RenraLix.AvRecherche avRecherchePays;
        private MelnoBex.VDateTimePicker vDateTimeDateAnniv2;
        private MelnoBex.VPanelFlow vPanelDateAnniv2;
        private MelnoBex.VCheckBox vCheckBoxDateAnniv2;
        private MelnoBex.VPanelFlow vPanelDateAnniv3;
        private MelnoBex.VCheckBox vCheckBoxDateAnniv3;
        private MelnoBex.VDateTimePicker vDateTimeDateAnniv3;
        private MelnoBex.VPanelFlow vPanelMDP;
        private MelnoBex.VCheckBox vCheckBoxMDP;
        private MelnoBex.VPanelFlow vPanelSecteurCom;
        private MelnoBex.VCheckBox vCheckBoxSecteurCom;
        private RenraLix.AvRecherche avRechercheSecteurCom;
        private MelnoBex.VPanelFlow vPanelNArt;
        private MelnoBex.VCheckBox vCheckBoxNArt;
        private RenraLix.AvRControlNumerique avRControlNumeriqueNArt;
        private MelnoBex.VPanelFlow vPanelNPoint;
        private MelnoBex.VComboBox vComboBoxOperateurCarte;
        private RenraLix.AvRControlNumerique avRControlNumeriqueNPoints;
        private MelnoBex.VCheckBox vCheckBoxNPoint;
        private MelnoBex.VPanel vPanelOpeCarte;
        private MelnoBex.VLabel vLabelOperateurCarte;
        private MelnoBex.VPanelFlow vPanelNPassages;
        private RenraLix.AvRControlNumerique avRControlNumeriqueNPassage;
        private MelnoBex.VCheckBox vCheckBoxNPassage;
        private MelnoBex.VPanelFlow vPanelTotalVente;
        private RenraLix.AvRControlNumerique avRControlNumeriqueTotalVente;
        private MelnoBex.VCheckBox vCheckBoxTotalVente;
        private MelnoBex.VPanelFlow vPanelMontantCadeaux;
        private RenraLix.AvRControlNumerique avRControlNumeriqueMontantCadeaux;
        private MelnoBex.VCheckBox vCheckBoxMontantCadeaux;
        private MelnoBex.VPanelFlow vPanelFlow1;
        private MelnoBex.VCheckBox vCheckDateValidite;
        private ObnoTor.AvDateNull avDateNull1;
    }
}
