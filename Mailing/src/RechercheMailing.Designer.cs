namespace Mailing
{
    partial class RechercheMailing
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RechercheMailing));
            this.vClose = new MelnoBex.Templates.VButtonTemplate();
            this.vOk = new MelnoBex.Templates.VButtonTemplate();
            this.vFiltreClient = new ExtractionWindow.FiltersControl();
            this.vExtractionClients = new ExtractionWindow.FrontEndFilterComponent(this.components);
            this.vTabControl1 = new MelnoBex.VTabControl();
            this.vGeneral = new MelnoBex.VTabPage();
            this.vSeparator1 = new MelnoBex.VSeparator();
            this.avDate = new ObnoTor.AvDate();
            this.vLabel3 = new MelnoBex.VLabel();
            this.avLibelle = new LienSGBDM.UIs.SchemaTextBox();
            this.fileMailing = new LienSGBDM.UIs.FileSchema(this.components);
            this.vLabel2 = new MelnoBex.VLabel();
            this.avComboBoxEnum1 = new MelnoBex.AvComboBoxEnum();
            this.vLibelle = new MelnoBex.VTextBox();
            this.vLabel1 = new MelnoBex.VLabel();
            this.vGroupBox2 = new MelnoBex.VGroupBox();
            this.vCheckMembre = new MelnoBex.VCheckBox();
            this.vCheckMailing = new MelnoBex.VCheckBox();
            this.vGroupBox1 = new MelnoBex.VGroupBox();
            this.vCheckBon = new MelnoBex.VCheckBox();
            this.vCheckCompte = new MelnoBex.VCheckBox();
            this.vCheckNonAchat = new MelnoBex.VCheckBox();
            this.vCheckAchat = new MelnoBex.VCheckBox();
            this.vCheckCarte = new MelnoBex.VCheckBox();
            this.vCheckClient = new MelnoBex.VCheckBox();
            this.vClients = new MelnoBex.VTabPage();
            this.vCartes = new MelnoBex.VTabPage();
            this.vFiltreCartes = new ExtractionWindow.FiltersControl();
            this.vExtractionCartes = new ExtractionWindow.FrontEndFilterComponent(this.components);
            this.vAchats = new MelnoBex.VTabPage();
            this.vFiltreAchats = new ExtractionWindow.FiltersControl();
            this.vExtractionAchats = new ExtractionWindow.FrontEndFilterComponent(this.components);
            this.vNonachats = new MelnoBex.VTabPage();
            this.vFiltreNonAchats = new ExtractionWindow.FiltersControl();
            this.vExtractionNonAchats = new ExtractionWindow.FrontEndFilterComponent(this.components);
            this.vComptes = new MelnoBex.VTabPage();
            this.vFiltreComptes = new ExtractionWindow.FiltersControl();
            this.vExtractionComptes = new ExtractionWindow.FrontEndFilterComponent(this.components);
            this.vBons = new MelnoBex.VTabPage();
            this.vFiltreBons = new ExtractionWindow.FiltersControl();
            this.vExtractionBons = new ExtractionWindow.FrontEndFilterComponent(this.components);
            this.vMailing = new MelnoBex.VTabPage();
            this.vFiltersMailing = new ExtractionWindow.FiltersControl();
            this.vExtractionMailing = new ExtractionWindow.FrontEndFilterComponent(this.components);
            this.vSplitContainer1 = new MelnoBex.VSplitContainer();
            this.vTabControl2 = new MelnoBex.VTabControl();
            this.vTabPage1 = new MelnoBex.VTabPage();
            this.vSupprimer = new MelnoBex.Templates.VButtonTemplate();
            this.browseFiltreMailing1 = new Mailing.BrowseFiltreMailing();
            this.vCreate = new MelnoBex.Templates.VButtonTemplate();
            this.vTabControl1.SuspendLayout();
            this.vGeneral.SuspendLayout();
            this.vGroupBox2.SuspendLayout();
            this.vGroupBox1.SuspendLayout();
            this.vClients.SuspendLayout();
            this.vCartes.SuspendLayout();
            this.vAchats.SuspendLayout();
            this.vNonachats.SuspendLayout();
            this.vComptes.SuspendLayout();
            this.vBons.SuspendLayout();
            this.vMailing.SuspendLayout();
            this.vSplitContainer1.Panel1.SuspendLayout();
            this.vSplitContainer1.Panel2.SuspendLayout();
            this.vSplitContainer1.SuspendLayout();
            this.vTabControl2.SuspendLayout();
            this.vTabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // vClose
            // 
            this.vClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vClose.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
            this.vClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vClose.IconSize = 32;
            this.vClose.Image = null;
            this.vClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vClose.ImageFromIconPack = "Annuler";
            this.vClose.Location = new System.Drawing.Point(717, 283);
            this.vClose.MultiLineLabel = true;
            this.vClose.Name = "vClose";
            this.vClose.Size = new System.Drawing.Size(75, 23);
            this.vClose.TabIndex = 2;
            this.vClose.Text = "&Annuler";
            this.vToolTip.SetToolTip(this.vClose, "Annule la modification des données et revient aux valeurs précédentes");
            this.vClose.UseVisualStyleBackColor = true;
            this.vClose.Click += new System.EventHandler(this.vClose_Click);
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
            this.vOk.Location = new System.Drawing.Point(636, 283);
            this.vOk.MultiLineLabel = true;
            this.vOk.Name = "vOk";
            this.vOk.Size = new System.Drawing.Size(75, 23);
            this.vOk.TabIndex = 1;
            this.vOk.Text = "&Valider";
            this.vToolTip.SetToolTip(this.vOk, "Valide les modifications et ferme la fenêtre");
            this.vOk.UseVisualStyleBackColor = true;
            this.vOk.Click += new System.EventHandler(this.vOk_Click);
            // 
            // vFiltreClient
            // 
            this.vFiltreClient.BackColor = System.Drawing.SystemColors.Control;
            this.vFiltreClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vFiltreClient.ExtractComponent = this.vExtractionClients;
            this.vFiltreClient.Location = new System.Drawing.Point(0, 0);
            this.vFiltreClient.MinimumSize = new System.Drawing.Size(507, 205);
            this.vFiltreClient.Name = "vFiltreClient";
            this.vFiltreClient.Size = new System.Drawing.Size(508, 239);
            this.vFiltreClient.TabIndex = 2;
            this.vToolTip.SetToolTip(this.vFiltreClient, "");
            this.vExtractionClients.IncludeQuarantineDatas = Filters.Extractor.Filters.QuarantineState.No;
            this.vExtractionClients.Name_OwnedFilter = "";
            this.vExtractionClients.No_OwnedFilter = "";
            this.vExtractionClients.XMLFilter = "";
            // 
            // vTabControl1
            // 
            this.vTabControl1.Controls.Add(this.vGeneral);
            this.vTabControl1.Controls.Add(this.vClients);
            this.vTabControl1.Controls.Add(this.vCartes);
            this.vTabControl1.Controls.Add(this.vAchats);
            this.vTabControl1.Controls.Add(this.vNonachats);
            this.vTabControl1.Controls.Add(this.vComptes);
            this.vTabControl1.Controls.Add(this.vBons);
            this.vTabControl1.Controls.Add(this.vMailing);
            this.vTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vTabControl1.Location = new System.Drawing.Point(0, 0);
            this.vTabControl1.Name = "vTabControl1";
            this.vTabControl1.SelectedIndex = 0;
            this.vTabControl1.Size = new System.Drawing.Size(516, 265);
            this.vTabControl1.TabIndex = 0;
            this.vToolTip.SetToolTip(this.vTabControl1, "");
            // 
            // vGeneral
            // 
            this.vGeneral.AutoScroll = true;
            this.vGeneral.AutoScrollMinSize = new System.Drawing.Size(508, 239);
            this.vGeneral.Controls.Add(this.vSeparator1);
            this.vGeneral.Controls.Add(this.avDate);
            this.vGeneral.Controls.Add(this.vLabel3);
            this.vGeneral.Controls.Add(this.avLibelle);
            this.vGeneral.Controls.Add(this.vLabel2);
            this.vGeneral.Controls.Add(this.avComboBoxEnum1);
            this.vGeneral.Controls.Add(this.vLibelle);
            this.vGeneral.Controls.Add(this.vLabel1);
            this.vGeneral.Controls.Add(this.vGroupBox2);
            this.vGeneral.Controls.Add(this.vGroupBox1);
            this.vGeneral.Location = new System.Drawing.Point(4, 22);
            this.vGeneral.Name = "vGeneral";
            this.vGeneral.Size = new System.Drawing.Size(508, 239);
            this.vGeneral.TabIndex = 7;
            this.vGeneral.Text = "Général";
            this.vToolTip.SetToolTip(this.vGeneral, "");
            // 
            // vSeparator1
            // 
            this.vSeparator1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vSeparator1.BackColor = System.Drawing.SystemColors.Control;
            this.vSeparator1.ColorEnd = System.Drawing.SystemColors.Control;
            this.vSeparator1.ColorStart = System.Drawing.SystemColors.Control;
            this.vSeparator1.Location = new System.Drawing.Point(9, 35);
            this.vSeparator1.Name = "vSeparator1";
            this.vSeparator1.Size = new System.Drawing.Size(494, 10);
            this.vSeparator1.TabIndex = 4;
            this.vSeparator1.TabStop = false;
            this.vToolTip.SetToolTip(this.vSeparator1, "");
            // 
            // avDate
            // 
            this.avDate.BackColor = System.Drawing.SystemColors.Control;
            this.avDate.DateMin = null;
            this.avDate.Location = new System.Drawing.Point(400, 8);
            this.avDate.Name = "avDate";
            this.avDate.Size = new System.Drawing.Size(101, 21);
            this.avDate.TabIndex = 3;
            this.vToolTip.SetToolTip(this.avDate, "");
            // 
            // vLabel3
            // 
            this.vLabel3.AutoSize = true;
            this.vLabel3.BackColor = System.Drawing.Color.Transparent;
            this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel3.Location = new System.Drawing.Point(314, 11);
            this.vLabel3.Name = "vLabel3";
            this.vLabel3.Size = new System.Drawing.Size(80, 13);
            this.vLabel3.TabIndex = 2;
            this.vLabel3.Text = "Date du mailing";
            this.vToolTip.SetToolTip(this.vLabel3, "");
            // 
            // avLibelle
            // 
            this.avLibelle.Champs = "libelle";
            this.avLibelle.FileSchema = this.fileMailing;
            this.avLibelle.ForceColor = false;
            this.avLibelle.Location = new System.Drawing.Point(93, 8);
            this.avLibelle.Name = "avLibelle";
            this.avLibelle.Size = new System.Drawing.Size(215, 20);
            this.avLibelle.TabIndex = 1;
            this.vToolTip.SetToolTip(this.avLibelle, "");
            // 
            // fileMailing
            // 
            this.fileMailing.Table = "mailing";
            // 
            // vLabel2
            // 
            this.vLabel2.AutoSize = true;
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(6, 11);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(79, 13);
            this.vLabel2.TabIndex = 0;
            this.vLabel2.Text = "Nom du mailing";
            this.vToolTip.SetToolTip(this.vLabel2, "");
            // 
            // avComboBoxEnum1
            // 
            this.avComboBoxEnum1.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.avComboBoxEnum1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.avComboBoxEnum1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.avComboBoxEnum1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.avComboBoxEnum1.DropDownWidth = 79;
            this.avComboBoxEnum1.Enumeration = "Filters.Extractor.Filter+FilterMode, Filters";
            this.avComboBoxEnum1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.avComboBoxEnum1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.avComboBoxEnum1.FormattingEnabled = true;
            this.avComboBoxEnum1.Location = new System.Drawing.Point(317, 52);
            this.avComboBoxEnum1.Name = "avComboBoxEnum1";
            this.avComboBoxEnum1.Size = new System.Drawing.Size(121, 21);
            this.avComboBoxEnum1.TabIndex = 6;
            this.vToolTip.SetToolTip(this.avComboBoxEnum1, "");
            this.avComboBoxEnum1.SelectedIndexChanged += new System.EventHandler(this.avComboBoxEnum1_SelectedIndexChanged);
            // 
            // vLibelle
            // 
            this.vLibelle.ForceColor = false;
            this.vLibelle.Location = new System.Drawing.Point(93, 53);
            this.vLibelle.Name = "vLibelle";
            this.vLibelle.Size = new System.Drawing.Size(215, 20);
            this.vLibelle.TabIndex = 5;
            this.vToolTip.SetToolTip(this.vLibelle, "");
            this.vLibelle.TextChanged += new System.EventHandler(this.vLibelle_TextChanged);
            // 
            // vLabel1
            // 
            this.vLabel1.AutoSize = true;
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(6, 56);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(37, 13);
            this.vLabel1.TabIndex = 7;
            this.vLabel1.Text = "Libellé";
            this.vToolTip.SetToolTip(this.vLabel1, "");
            // 
            // vGroupBox2
            // 
            this.vGroupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBox2.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox2.Controls.Add(this.vCheckMembre);
            this.vGroupBox2.Controls.Add(this.vCheckMailing);
            this.vGroupBox2.Location = new System.Drawing.Point(157, 79);
            this.vGroupBox2.Name = "vGroupBox2";
            this.vGroupBox2.Size = new System.Drawing.Size(346, 155);
            this.vGroupBox2.TabIndex = 9;
            this.vGroupBox2.TabStop = false;
            this.vGroupBox2.Text = "Avancé";
            this.vToolTip.SetToolTip(this.vGroupBox2, "");
            // 
            // vCheckMembre
            // 
            this.vCheckMembre.AutoSize = true;
            this.vCheckMembre.BackColor = System.Drawing.Color.Transparent;
            this.vCheckMembre.ImageFromIconPack = null;
            this.vCheckMembre.Location = new System.Drawing.Point(15, 19);
            this.vCheckMembre.Name = "vCheckMembre";
            this.vCheckMembre.Size = new System.Drawing.Size(236, 17);
            this.vCheckMembre.TabIndex = 0;
            this.vCheckMembre.Text = "Sélectionner les autres membres de la famille";
            this.vToolTip.SetToolTip(this.vCheckMembre, "");
            this.vCheckMembre.UseVisualStyleBackColor = true;
            // 
            // vCheckMailing
            // 
            this.vCheckMailing.AutoSize = true;
            this.vCheckMailing.BackColor = System.Drawing.Color.Transparent;
            this.vCheckMailing.ImageFromIconPack = null;
            this.vCheckMailing.Location = new System.Drawing.Point(15, 42);
            this.vCheckMailing.Name = "vCheckMailing";
            this.vCheckMailing.Size = new System.Drawing.Size(221, 17);
            this.vCheckMailing.TabIndex = 1;
            this.vCheckMailing.Text = "Exclure les clients des mailing précédents";
            this.vToolTip.SetToolTip(this.vCheckMailing, "");
            this.vCheckMailing.UseVisualStyleBackColor = true;
            this.vCheckMailing.CheckedChanged += new System.EventHandler(this.vCheckClient_CheckedChanged);
            // 
            // vGroupBox1
            // 
            this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox1.Controls.Add(this.vCheckBon);
            this.vGroupBox1.Controls.Add(this.vCheckCompte);
            this.vGroupBox1.Controls.Add(this.vCheckNonAchat);
            this.vGroupBox1.Controls.Add(this.vCheckAchat);
            this.vGroupBox1.Controls.Add(this.vCheckCarte);
            this.vGroupBox1.Controls.Add(this.vCheckClient);
            this.vGroupBox1.Location = new System.Drawing.Point(9, 79);
            this.vGroupBox1.Name = "vGroupBox1";
            this.vGroupBox1.Size = new System.Drawing.Size(142, 155);
            this.vGroupBox1.TabIndex = 8;
            this.vGroupBox1.TabStop = false;
            this.vGroupBox1.Text = "Recherche sur ";
            this.vToolTip.SetToolTip(this.vGroupBox1, "");
            // 
            // vCheckBon
            // 
            this.vCheckBon.AutoSize = true;
            this.vCheckBon.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBon.ImageFromIconPack = null;
            this.vCheckBon.Location = new System.Drawing.Point(6, 134);
            this.vCheckBon.Name = "vCheckBon";
            this.vCheckBon.Size = new System.Drawing.Size(69, 17);
            this.vCheckBon.TabIndex = 5;
            this.vCheckBon.Text = "Les bons";
            this.vToolTip.SetToolTip(this.vCheckBon, "");
            this.vCheckBon.UseVisualStyleBackColor = true;
            this.vCheckBon.CheckedChanged += new System.EventHandler(this.vCheckClient_CheckedChanged);
            // 
            // vCheckCompte
            // 
            this.vCheckCompte.AutoSize = true;
            this.vCheckCompte.BackColor = System.Drawing.Color.Transparent;
            this.vCheckCompte.ImageFromIconPack = null;
            this.vCheckCompte.Location = new System.Drawing.Point(6, 111);
            this.vCheckCompte.Name = "vCheckCompte";
            this.vCheckCompte.Size = new System.Drawing.Size(86, 17);
            this.vCheckCompte.TabIndex = 4;
            this.vCheckCompte.Text = "Les comptes";
            this.vToolTip.SetToolTip(this.vCheckCompte, "");
            this.vCheckCompte.UseVisualStyleBackColor = true;
            this.vCheckCompte.CheckedChanged += new System.EventHandler(this.vCheckClient_CheckedChanged);
            // 
            // vCheckNonAchat
            // 
            this.vCheckNonAchat.AutoSize = true;
            this.vCheckNonAchat.BackColor = System.Drawing.Color.Transparent;
            this.vCheckNonAchat.ImageFromIconPack = null;
            this.vCheckNonAchat.Location = new System.Drawing.Point(6, 88);
            this.vCheckNonAchat.Name = "vCheckNonAchat";
            this.vCheckNonAchat.Size = new System.Drawing.Size(99, 17);
            this.vCheckNonAchat.TabIndex = 3;
            this.vCheckNonAchat.Text = "Les non achats";
            this.vToolTip.SetToolTip(this.vCheckNonAchat, "");
            this.vCheckNonAchat.UseVisualStyleBackColor = true;
            this.vCheckNonAchat.CheckedChanged += new System.EventHandler(this.vCheckClient_CheckedChanged);
            // 
            // vCheckAchat
            // 
            this.vCheckAchat.AutoSize = true;
            this.vCheckAchat.BackColor = System.Drawing.Color.Transparent;
            this.vCheckAchat.ImageFromIconPack = null;
            this.vCheckAchat.Location = new System.Drawing.Point(6, 65);
            this.vCheckAchat.Name = "vCheckAchat";
            this.vCheckAchat.Size = new System.Drawing.Size(78, 17);
            this.vCheckAchat.TabIndex = 2;
            this.vCheckAchat.Text = "Les achats";
            this.vToolTip.SetToolTip(this.vCheckAchat, "");
            this.vCheckAchat.UseVisualStyleBackColor = true;
            this.vCheckAchat.CheckedChanged += new System.EventHandler(this.vCheckClient_CheckedChanged);
            // 
            // vCheckCarte
            // 
            this.vCheckCarte.AutoSize = true;
            this.vCheckCarte.BackColor = System.Drawing.Color.Transparent;
            this.vCheckCarte.ImageFromIconPack = null;
            this.vCheckCarte.Location = new System.Drawing.Point(6, 42);
            this.vCheckCarte.Name = "vCheckCarte";
            this.vCheckCarte.Size = new System.Drawing.Size(123, 17);
            this.vCheckCarte.TabIndex = 1;
            this.vCheckCarte.Text = "Les cartes de fidélité";
            this.vToolTip.SetToolTip(this.vCheckCarte, "");
            this.vCheckCarte.UseVisualStyleBackColor = true;
            this.vCheckCarte.CheckedChanged += new System.EventHandler(this.vCheckClient_CheckedChanged);
            // 
            // vCheckClient
            // 
            this.vCheckClient.AutoSize = true;
            this.vCheckClient.BackColor = System.Drawing.Color.Transparent;
            this.vCheckClient.ImageFromIconPack = null;
            this.vCheckClient.Location = new System.Drawing.Point(6, 19);
            this.vCheckClient.Name = "vCheckClient";
            this.vCheckClient.Size = new System.Drawing.Size(76, 17);
            this.vCheckClient.TabIndex = 0;
            this.vCheckClient.Text = "Les clients";
            this.vToolTip.SetToolTip(this.vCheckClient, "");
            this.vCheckClient.UseVisualStyleBackColor = true;
            this.vCheckClient.CheckedChanged += new System.EventHandler(this.vCheckClient_CheckedChanged);
            // 
            // vClients
            // 
            this.vClients.AutoScroll = true;
            this.vClients.AutoScrollMinSize = new System.Drawing.Size(508, 239);
            this.vClients.Controls.Add(this.vFiltreClient);
            this.vClients.Location = new System.Drawing.Point(4, 22);
            this.vClients.Name = "vClients";
            this.vClients.Size = new System.Drawing.Size(508, 239);
            this.vClients.TabIndex = 0;
            this.vClients.Text = "Clients";
            this.vToolTip.SetToolTip(this.vClients, "");
            // 
            // vCartes
            // 
            this.vCartes.AutoScroll = true;
            this.vCartes.AutoScrollMinSize = new System.Drawing.Size(508, 239);
            this.vCartes.Controls.Add(this.vFiltreCartes);
            this.vCartes.Location = new System.Drawing.Point(4, 22);
            this.vCartes.Name = "vCartes";
            this.vCartes.Size = new System.Drawing.Size(508, 239);
            this.vCartes.TabIndex = 1;
            this.vCartes.Text = "Cartes";
            this.vToolTip.SetToolTip(this.vCartes, "");
            // 
            // vFiltreCartes
            // 
            this.vFiltreCartes.BackColor = System.Drawing.SystemColors.Control;
            this.vFiltreCartes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vFiltreCartes.ExtractComponent = this.vExtractionCartes;
            this.vFiltreCartes.Location = new System.Drawing.Point(0, 0);
            this.vFiltreCartes.MinimumSize = new System.Drawing.Size(507, 205);
            this.vFiltreCartes.Name = "vFiltreCartes";
            this.vFiltreCartes.Size = new System.Drawing.Size(508, 239);
            this.vFiltreCartes.TabIndex = 4;
            this.vToolTip.SetToolTip(this.vFiltreCartes, "");
            this.vExtractionCartes.IncludeQuarantineDatas = Filters.Extractor.Filters.QuarantineState.No;
            this.vExtractionCartes.Name_OwnedFilter = "";
            this.vExtractionCartes.No_OwnedFilter = "";
            this.vExtractionCartes.XMLFilter = "";
            // 
            // vAchats
            // 
            this.vAchats.AutoScroll = true;
            this.vAchats.AutoScrollMinSize = new System.Drawing.Size(508, 239);
            this.vAchats.Controls.Add(this.vFiltreAchats);
            this.vAchats.Location = new System.Drawing.Point(4, 22);
            this.vAchats.Name = "vAchats";
            this.vAchats.Size = new System.Drawing.Size(508, 239);
            this.vAchats.TabIndex = 2;
            this.vAchats.Text = "Achats";
            this.vToolTip.SetToolTip(this.vAchats, "");
            // 
            // vFiltreAchats
            // 
            this.vFiltreAchats.BackColor = System.Drawing.SystemColors.Control;
            this.vFiltreAchats.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vFiltreAchats.ExtractComponent = this.vExtractionAchats;
            this.vFiltreAchats.Location = new System.Drawing.Point(0, 0);
            this.vFiltreAchats.MinimumSize = new System.Drawing.Size(507, 205);
            this.vFiltreAchats.Name = "vFiltreAchats";
            this.vFiltreAchats.Size = new System.Drawing.Size(508, 239);
            this.vFiltreAchats.TabIndex = 5;
            this.vToolTip.SetToolTip(this.vFiltreAchats, "");
            this.vExtractionAchats.ActiveHaving = true;
            this.vExtractionAchats.IncludeQuarantineDatas = Filters.Extractor.Filters.QuarantineState.No;
            this.vExtractionAchats.Name_OwnedFilter = "";
            this.vExtractionAchats.No_OwnedFilter = "";
            this.vExtractionAchats.XMLFilter = "";
            // 
            // vNonachats
            // 
            this.vNonachats.AutoScroll = true;
            this.vNonachats.AutoScrollMinSize = new System.Drawing.Size(508, 239);
            this.vNonachats.Controls.Add(this.vFiltreNonAchats);
            this.vNonachats.Location = new System.Drawing.Point(4, 22);
            this.vNonachats.Name = "vNonachats";
            this.vNonachats.Size = new System.Drawing.Size(508, 239);
            this.vNonachats.TabIndex = 3;
            this.vNonachats.Text = "Non achats";
            this.vToolTip.SetToolTip(this.vNonachats, "");
            // 
            // vFiltreNonAchats
            // 
            this.vFiltreNonAchats.BackColor = System.Drawing.SystemColors.Control;
            this.vFiltreNonAchats.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vFiltreNonAchats.ExtractComponent = this.vExtractionNonAchats;
            this.vFiltreNonAchats.Location = new System.Drawing.Point(0, 0);
            this.vFiltreNonAchats.MinimumSize = new System.Drawing.Size(507, 205);
            this.vFiltreNonAchats.Name = "vFiltreNonAchats";
            this.vFiltreNonAchats.Size = new System.Drawing.Size(508, 239);
            this.vFiltreNonAchats.TabIndex = 6;
            this.vToolTip.SetToolTip(this.vFiltreNonAchats, "");
            this.vExtractionNonAchats.ActiveHaving = true;
            this.vExtractionNonAchats.IncludeQuarantineDatas = Filters.Extractor.Filters.QuarantineState.No;
            this.vExtractionNonAchats.Name_OwnedFilter = "";
            this.vExtractionNonAchats.No_OwnedFilter = "";
            this.vExtractionNonAchats.XMLFilter = "";
            // 
            // vComptes
            // 
            this.vComptes.AutoScroll = true;
            this.vComptes.AutoScrollMinSize = new System.Drawing.Size(508, 239);
            this.vComptes.Controls.Add(this.vFiltreComptes);
            this.vComptes.Location = new System.Drawing.Point(4, 22);
            this.vComptes.Name = "vComptes";
            this.vComptes.Size = new System.Drawing.Size(508, 239);
            this.vComptes.TabIndex = 4;
            this.vComptes.Text = "Comptes";
            this.vToolTip.SetToolTip(this.vComptes, "");
            // 
            // vFiltreComptes
            // 
            this.vFiltreComptes.BackColor = System.Drawing.SystemColors.Control;
            this.vFiltreComptes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vFiltreComptes.ExtractComponent = this.vExtractionComptes;
            this.vFiltreComptes.Location = new System.Drawing.Point(0, 0);
            this.vFiltreComptes.MinimumSize = new System.Drawing.Size(507, 205);
            this.vFiltreComptes.Name = "vFiltreComptes";
            this.vFiltreComptes.Size = new System.Drawing.Size(508, 239);
            this.vFiltreComptes.TabIndex = 7;
            this.vToolTip.SetToolTip(this.vFiltreComptes, "");
            this.vExtractionComptes.ActiveHaving = true;
            this.vExtractionComptes.IncludeQuarantineDatas = Filters.Extractor.Filters.QuarantineState.No;
            this.vExtractionComptes.Name_OwnedFilter = "";
            this.vExtractionComptes.No_OwnedFilter = "";
            this.vExtractionComptes.XMLFilter = "";
            // 
            // vBons
            // 
            this.vBons.AutoScroll = true;
            this.vBons.AutoScrollMinSize = new System.Drawing.Size(508, 239);
            this.vBons.Controls.Add(this.vFiltreBons);
            this.vBons.Location = new System.Drawing.Point(4, 22);
            this.vBons.Name = "vBons";
            this.vBons.Size = new System.Drawing.Size(508, 239);
            this.vBons.TabIndex = 5;
            this.vBons.Text = "Bons";
            this.vToolTip.SetToolTip(this.vBons, "");
            // 
            // vFiltreBons
            // 
            this.vFiltreBons.BackColor = System.Drawing.SystemColors.Control;
            this.vFiltreBons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vFiltreBons.ExtractComponent = this.vExtractionBons;
            this.vFiltreBons.Location = new System.Drawing.Point(0, 0);
            this.vFiltreBons.MinimumSize = new System.Drawing.Size(507, 205);
            this.vFiltreBons.Name = "vFiltreBons";
            this.vFiltreBons.Size = new System.Drawing.Size(508, 239);
            this.vFiltreBons.TabIndex = 8;
            this.vToolTip.SetToolTip(this.vFiltreBons, "");
            this.vExtractionBons.IncludeQuarantineDatas = Filters.Extractor.Filters.QuarantineState.No;
            this.vExtractionBons.Name_OwnedFilter = "";
            this.vExtractionBons.No_OwnedFilter = "";
            this.vExtractionBons.XMLFilter = "";
            // 
            // vMailing
            // 
            this.vMailing.AutoScroll = true;
            this.vMailing.AutoScrollMinSize = new System.Drawing.Size(508, 239);
            this.vMailing.Controls.Add(this.vFiltersMailing);
            this.vMailing.Location = new System.Drawing.Point(4, 22);
            this.vMailing.Name = "vMailing";
            this.vMailing.Size = new System.Drawing.Size(508, 239);
            this.vMailing.TabIndex = 6;
            this.vMailing.Text = "Mailings précédents";
            this.vToolTip.SetToolTip(this.vMailing, "");
            // 
            // vFiltersMailing
            // 
            this.vFiltersMailing.BackColor = System.Drawing.SystemColors.Control;
            this.vFiltersMailing.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vFiltersMailing.ExtractComponent = this.vExtractionMailing;
            this.vFiltersMailing.Location = new System.Drawing.Point(0, 0);
            this.vFiltersMailing.MinimumSize = new System.Drawing.Size(507, 205);
            this.vFiltersMailing.Name = "vFiltersMailing";
            this.vFiltersMailing.Size = new System.Drawing.Size(508, 239);
            this.vFiltersMailing.TabIndex = 3;
            this.vToolTip.SetToolTip(this.vFiltersMailing, "");
            this.vExtractionMailing.IncludeQuarantineDatas = Filters.Extractor.Filters.QuarantineState.No;
            this.vExtractionMailing.Name_OwnedFilter = "";
            this.vExtractionMailing.No_OwnedFilter = "";
            this.vExtractionMailing.XMLFilter = "";
            // 
            // vSplitContainer1
            // 
            this.vSplitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vSplitContainer1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Location = new System.Drawing.Point(12, 12);
            this.vSplitContainer1.Name = "vSplitContainer1";
            // 
            // vSplitContainer1.Panel1
            // 
            this.vSplitContainer1.Panel1.AutoScroll = true;
            this.vSplitContainer1.Panel1.AutoScrollMinSize = new System.Drawing.Size(200, 200);
            this.vSplitContainer1.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Panel1.Controls.Add(this.vTabControl2);
            this.vToolTip.SetToolTip(this.vSplitContainer1.Panel1, "");
            // 
            // vSplitContainer1.Panel2
            // 
            this.vSplitContainer1.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Panel2.Controls.Add(this.vTabControl1);
            this.vToolTip.SetToolTip(this.vSplitContainer1.Panel2, "");
            this.vSplitContainer1.Size = new System.Drawing.Size(780, 265);
            this.vSplitContainer1.SplitterDistance = 260;
            this.vSplitContainer1.TabIndex = 0;
            this.vSplitContainer1.TabStop = false;
            this.vToolTip.SetToolTip(this.vSplitContainer1, "");
            // 
            // vTabControl2
            // 
            this.vTabControl2.Controls.Add(this.vTabPage1);
            this.vTabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vTabControl2.Location = new System.Drawing.Point(0, 0);
            this.vTabControl2.Name = "vTabControl2";
            this.vTabControl2.SelectedIndex = 0;
            this.vTabControl2.Size = new System.Drawing.Size(260, 265);
            this.vTabControl2.TabIndex = 3;
            this.vToolTip.SetToolTip(this.vTabControl2, "");
            // 
            // vTabPage1
            // 
            this.vTabPage1.Controls.Add(this.vSupprimer);
            this.vTabPage1.Controls.Add(this.browseFiltreMailing1);
            this.vTabPage1.Controls.Add(this.vCreate);
            this.vTabPage1.Location = new System.Drawing.Point(4, 22);
            this.vTabPage1.Name = "vTabPage1";
            this.vTabPage1.Size = new System.Drawing.Size(252, 239);
            this.vTabPage1.TabIndex = 0;
            this.vTabPage1.Text = "Filtres de recherches";
            this.vToolTip.SetToolTip(this.vTabPage1, "");
            // 
            // vSupprimer
            // 
            this.vSupprimer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vSupprimer.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Delete;
            this.vSupprimer.IconSize = 32;
            this.vSupprimer.Image = null;
            this.vSupprimer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vSupprimer.ImageFromIconPack = "Supprimer";
            this.vSupprimer.Location = new System.Drawing.Point(81, 216);
            this.vSupprimer.MultiLineLabel = true;
            this.vSupprimer.Name = "vSupprimer";
            this.vSupprimer.Size = new System.Drawing.Size(83, 23);
            this.vSupprimer.TabIndex = 2;
            this.vSupprimer.Text = "&Supprimer";
            this.vToolTip.SetToolTip(this.vSupprimer, "Supprime l\'enregistrement actuellement sélectionné");
            this.vSupprimer.UseVisualStyleBackColor = true;
            // 
            // browseFiltreMailing1
            // 
            this.browseFiltreMailing1.AllowDrop = true;
            this.browseFiltreMailing1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.browseFiltreMailing1.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browseFiltreMailing1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browseFiltreMailing1.BCreer = null;
            this.browseFiltreMailing1.BModifier = null;
            this.browseFiltreMailing1.BSelect = null;
            this.browseFiltreMailing1.BSupprimer = this.vSupprimer;
            this.browseFiltreMailing1.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browseFiltreMailing1.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browseFiltreMailing1.ColorGrille = System.Drawing.Color.LightGray;
            this.browseFiltreMailing1.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.browseFiltreMailing1.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browseFiltreMailing1.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.browseFiltreMailing1.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browseFiltreMailing1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browseFiltreMailing1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browseFiltreMailing1.Liste = null;
            this.browseFiltreMailing1.Location = new System.Drawing.Point(0, 0);
            this.browseFiltreMailing1.MultiSelect = true;
            this.browseFiltreMailing1.Name = "browseFiltreMailing1";
            this.browseFiltreMailing1.SelectNiveauTree = 0;
            this.browseFiltreMailing1.Size = new System.Drawing.Size(252, 210);
            this.browseFiltreMailing1.TabIndex = 0;
            this.browseFiltreMailing1.TailleHeader = 20;
            this.browseFiltreMailing1.Tailleligne = 18;
            this.browseFiltreMailing1.TailleSupHeader = 20;
            this.browseFiltreMailing1.Text = "browseFiltreMailing1";
            this.vToolTip.SetToolTip(this.browseFiltreMailing1, "");
            this.browseFiltreMailing1.TreeColumn = null;
            this.browseFiltreMailing1.TypeFormSaisie = "";
            this.browseFiltreMailing1.EvAvantSelectedIndexChanged += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.browseFiltreMailing1_EvAvantSelectedIndexChanged);
            this.browseFiltreMailing1.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.browseFiltreMailing1_SelectedIndexChanged);
            this.browseFiltreMailing1.EventSuppression += new Listes.EventData(this.browseFiltreMailing1_EventSuppression);
            this.browseFiltreMailing1.ApresConstructionListe += new Listes.EventBrowse(this.browseFiltreMailing1_ApresConstructionListe);
            // 
            // vCreate
            // 
            this.vCreate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vCreate.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Create;
            this.vCreate.IconSize = 32;
            this.vCreate.Image = null;
            this.vCreate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vCreate.ImageFromIconPack = "Creer";
            this.vCreate.Location = new System.Drawing.Point(0, 216);
            this.vCreate.MultiLineLabel = true;
            this.vCreate.Name = "vCreate";
            this.vCreate.Size = new System.Drawing.Size(75, 23);
            this.vCreate.TabIndex = 1;
            this.vCreate.Text = "&Créer";
            this.vToolTip.SetToolTip(this.vCreate, "Crée un nouvel enregistrement");
            this.vCreate.UseVisualStyleBackColor = true;
            this.vCreate.Click += new System.EventHandler(this.vCreate_Click);
            // 
            // RechercheMailing
            // 
            this.AcceptButton = this.vOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.vClose;
            this.ClientSize = new System.Drawing.Size(804, 318);
            this.Controls.Add(this.vSplitContainer1);
            this.Controls.Add(this.vOk);
            this.Controls.Add(this.vClose);
            this.MinimumSize = new System.Drawing.Size(820, 354);
            this.Name = "RechercheMailing";
            this.NomDeSauveGarde = "RechercheMailing";
            this.Text = "Recherche clients";
            this.vToolTip.SetToolTip(this, "");
            this.vTabControl1.ResumeLayout(false);
            this.vGeneral.ResumeLayout(false);
            this.vGeneral.PerformLayout();
            this.vGroupBox2.ResumeLayout(false);
            this.vGroupBox2.PerformLayout();
            this.vGroupBox1.ResumeLayout(false);
            this.vGroupBox1.PerformLayout();
            this.vClients.ResumeLayout(false);
            this.vCartes.ResumeLayout(false);
            this.vAchats.ResumeLayout(false);
            this.vNonachats.ResumeLayout(false);
            this.vComptes.ResumeLayout(false);
            this.vBons.ResumeLayout(false);
            this.vMailing.ResumeLayout(false);
            this.vSplitContainer1.Panel1.ResumeLayout(false);
            this.vSplitContainer1.Panel2.ResumeLayout(false);
            this.vSplitContainer1.ResumeLayout(false);
            this.vTabControl2.ResumeLayout(false);
            this.vTabPage1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private MelnoBex.Templates.VButtonTemplate vClose;
        private MelnoBex.Templates.VButtonTemplate vOk;
        private ExtractionWindow.FiltersControl vFiltreClient;
        private ExtractionWindow.FrontEndFilterComponent vExtractionClients;
        private MelnoBex.VTabControl vTabControl1;
        private MelnoBex.VTabPage vClients;
        private MelnoBex.VTabPage vCartes;
        private MelnoBex.VTabPage vAchats;
        private MelnoBex.VTabPage vNonachats;
        private MelnoBex.VTabPage vComptes;
        private ExtractionWindow.FiltersControl vFiltreCartes;
        private ExtractionWindow.FiltersControl vFiltreAchats;
        private ExtractionWindow.FiltersControl vFiltreNonAchats;
        private ExtractionWindow.FiltersControl vFiltreComptes;
        private MelnoBex.VTabPage vBons;
        private ExtractionWindow.FiltersControl vFiltreBons;
        private MelnoBex.VSplitContainer vSplitContainer1;
        private ExtractionWindow.FrontEndFilterComponent vExtractionCartes;
        private ExtractionWindow.FrontEndFilterComponent vExtractionAchats;
        private ExtractionWindow.FrontEndFilterComponent vExtractionNonAchats;
        private ExtractionWindow.FrontEndFilterComponent vExtractionComptes;
        private ExtractionWindow.FrontEndFilterComponent vExtractionBons;
        private MelnoBex.VTabPage vMailing;
        private ExtractionWindow.FiltersControl vFiltersMailing;
        private ExtractionWindow.FrontEndFilterComponent vExtractionMailing;
        private MelnoBex.VTabPage vGeneral;
        private MelnoBex.VCheckBox vCheckClient;
        private MelnoBex.VGroupBox vGroupBox1;
        private MelnoBex.VCheckBox vCheckMailing;
        private MelnoBex.VCheckBox vCheckBon;
        private MelnoBex.VCheckBox vCheckCompte;
        private MelnoBex.VCheckBox vCheckNonAchat;
        private MelnoBex.VCheckBox vCheckAchat;
        private MelnoBex.VCheckBox vCheckCarte;
        private MelnoBex.VCheckBox vCheckMembre;
        private MelnoBex.VGroupBox vGroupBox2;
        private BrowseFiltreMailing browseFiltreMailing1;
        private MelnoBex.Templates.VButtonTemplate vSupprimer;
        private MelnoBex.Templates.VButtonTemplate vCreate;
        private MelnoBex.AvComboBoxEnum avComboBoxEnum1;
        private MelnoBex.VTextBox vLibelle;
        private MelnoBex.VLabel vLabel1;
        private MelnoBex.VLabel vLabel3;
        private LienSGBDM.UIs.SchemaTextBox avLibelle;
        private MelnoBex.VLabel vLabel2;
        private LienSGBDM.UIs.FileSchema fileMailing;
        private MelnoBex.VSeparator vSeparator1;
        private ObnoTor.AvDate avDate;
        private MelnoBex.VTabControl vTabControl2;
        private MelnoBex.VTabPage vTabPage1;
    }
}
