namespace iCatalog.UserInterface
{
    partial class SendColis
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SendColis));
            this.browseColis = new Browse.Browse();
            this.bColumnColisNoCde = new Browse.BrowseColumnHeader();
            this.bColumnColisIdColis = new Browse.BrowseColumnHeader();
            this.bColumnColisPreparateur = new Browse.BrowseColumnHeader();
            this.bColumnColisDateEnvoi = new Browse.BrowseColumnHeader();
            this.bColumnColisDateRec = new Browse.BrowseColumnHeader();
            this.bColumnColisTransporteur = new Browse.BrowseColumnHeader();
            this.vGroupBoxListeColis = new MelnoBex.VGroupBox();
            this.vButtonReception = new MelnoBex.VButton();
            this.vButtonBonCde = new MelnoBex.VButton();
            this.vButtonFacture = new MelnoBex.VButton();
            this.vButtonEtiquette = new MelnoBex.VButton();
            this.vButtonBL = new MelnoBex.VButton();
            this.vLabelIdColis = new MelnoBex.VLabel();
            this.vTabControl1 = new MelnoBex.VTabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.vButtonEnvoyer = new MelnoBex.VButton();
            this.vTextBoxIdColis = new MelnoBex.VTextBox();
            this.vButtonFermer = new MelnoBex.Templates.VButtonTemplate();
            this.vContextMenuReceptionColis = new MelnoBex.VContextMenu();
            this.vMenuItemColisRecu = new MelnoBex.VMenuItem();
            this.vMenuItemColisNonRecu = new MelnoBex.VMenuItem();
            this.vGroupBoxListeColis.SuspendLayout();
            this.vTabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // browseColis
            // 
            this.browseColis.AllowDrop = true;
            this.browseColis.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browseColis.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browseColis.BCreer = null;
            this.browseColis.BLien = null;
            this.browseColis.BModifier = null;
            this.browseColis.BSelect = null;
            this.browseColis.BSupprimer = null;
            this.browseColis.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browseColis.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browseColis.ColorGrille = System.Drawing.Color.LightGray;
            this.browseColis.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.browseColis.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browseColis.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.browseColis.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browseColis.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColumnColisNoCde,
            this.bColumnColisIdColis,
            this.bColumnColisPreparateur,
            this.bColumnColisDateEnvoi,
            this.bColumnColisDateRec,
            this.bColumnColisTransporteur});
            this.browseColis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browseColis.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browseColis.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browseColis.LinkedTabForms = null;
            this.browseColis.Location = new System.Drawing.Point(3, 3);
            this.browseColis.MultiSelect = true;
            this.browseColis.Name = "browseColis";
            this.browseColis.SelectNiveauTree = 0;
            this.browseColis.Size = new System.Drawing.Size(600, 134);
            this.browseColis.SqlAddColSelect = "COALESCE(c.no_ligvte, \'0\'), c.date_envoi";
            this.browseColis.SqlAddOrder = "e.no_si_entcdecli";
            this.browseColis.SqlAddTable = "si_colis AS c JOIN si_entcdecli AS e ON (e.no_si_entcdecli = c.no_si_entcdecli) LEFT JOIN profil AS p ON (p.no_profil = c.no_profil)" +
                " LEFT JOIN si_transporteur AS trp ON (trp.no_si_transporteur = c.no_si_transporteur)";
            this.browseColis.SqlAddWhere = "c.date_envoi is null";
            this.browseColis.SqlAddWhereAvancer = "";
            this.browseColis.SqlChampDeReference = "c.no_si_colis";
            this.browseColis.SqlHavingFiltre = "";
            this.browseColis.SQLLien = "";
            this.browseColis.SupportLocalization = false;
            this.browseColis.TabIndex = 0;
            this.browseColis.TailleHeader = 20;
            this.browseColis.Tailleligne = 18;
            this.browseColis.TailleSupHeader = 20;
            this.browseColis.Text = "listeAvecBouton1";
            this.vToolTip.SetToolTip(this.browseColis, "");
            this.browseColis.TreeColumn = null;
            this.browseColis.TypeFormSaisie = "";
            this.browseColis.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.browseColis_SelectedIndexChanged);
            // 
            // bColumnColisNoCde
            // 
            this.bColumnColisNoCde.ChampSQL = "e.no_si_entcdecli";
            this.bColumnColisNoCde.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnColisNoCde.ColForeColor = System.Drawing.Color.Black;
            this.bColumnColisNoCde.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnColisNoCde.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnColisNoCde.FormatChamp = Listes.ColumnCasing.Code;
            this.bColumnColisNoCde.IconPackImg = null;
            this.bColumnColisNoCde.ListView = this.browseColis;
            this.bColumnColisNoCde.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnColisNoCde.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnColisNoCde.Text = "Commande";
            this.bColumnColisNoCde.Width = 70;
            // 
            // bColumnColisIdColis
            // 
            this.bColumnColisIdColis.ChampSQL = "c.id_colis";
            this.bColumnColisIdColis.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnColisIdColis.ColForeColor = System.Drawing.Color.Black;
            this.bColumnColisIdColis.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnColisIdColis.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnColisIdColis.IconPackImg = null;
            this.bColumnColisIdColis.ListView = this.browseColis;
            this.bColumnColisIdColis.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnColisIdColis.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnColisIdColis.Text = "ID Colis";
            this.bColumnColisIdColis.Width = 70;
            // 
            // bColumnColisPreparateur
            // 
            this.bColumnColisPreparateur.ChampSQL = "p.utilisateur";
            this.bColumnColisPreparateur.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnColisPreparateur.ColForeColor = System.Drawing.Color.Black;
            this.bColumnColisPreparateur.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnColisPreparateur.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnColisPreparateur.IconPackImg = null;
            this.bColumnColisPreparateur.ListView = this.browseColis;
            this.bColumnColisPreparateur.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnColisPreparateur.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnColisPreparateur.Text = "Préparateur";
            this.bColumnColisPreparateur.Width = 70;
            // 
            // bColumnColisDateEnvoi
            // 
            this.bColumnColisDateEnvoi.ChampSQL = "UPPER(c.date_envoi)";
            this.bColumnColisDateEnvoi.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnColisDateEnvoi.ColForeColor = System.Drawing.Color.Black;
            this.bColumnColisDateEnvoi.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnColisDateEnvoi.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnColisDateEnvoi.FormatChamp = Listes.ColumnCasing.TimestampISO;
            this.bColumnColisDateEnvoi.IconPackImg = null;
            this.bColumnColisDateEnvoi.ListView = this.browseColis;
            this.bColumnColisDateEnvoi.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnColisDateEnvoi.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnColisDateEnvoi.Text = "Date d\'envoi";
            this.bColumnColisDateEnvoi.Width = 90;
            // 
            // bColumnColisDateRec
            // 
            this.bColumnColisDateRec.ChampSQL = "UPPER(c.date_recu)";
            this.bColumnColisDateRec.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnColisDateRec.ColForeColor = System.Drawing.Color.Black;
            this.bColumnColisDateRec.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnColisDateRec.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnColisDateRec.FormatChamp = Listes.ColumnCasing.TimestampISO;
            this.bColumnColisDateRec.IconPackImg = null;
            this.bColumnColisDateRec.ListView = this.browseColis;
            this.bColumnColisDateRec.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnColisDateRec.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnColisDateRec.Text = "Date de réception";
            this.bColumnColisDateRec.Width = 90;
            // 
            // bColumnColisTransporteur
            // 
            this.bColumnColisTransporteur.ChampSQL = "COALESCE(trp.Nom, \'Inconnu\')";
            this.bColumnColisTransporteur.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnColisTransporteur.ColForeColor = System.Drawing.Color.Black;
            this.bColumnColisTransporteur.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnColisTransporteur.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnColisTransporteur.IconPackImg = null;
            this.bColumnColisTransporteur.ListView = this.browseColis;
            this.bColumnColisTransporteur.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnColisTransporteur.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnColisTransporteur.Text = "Transporteur";
            this.bColumnColisTransporteur.Width = 70;
            // 
            // vGroupBoxListeColis
            // 
            this.vGroupBoxListeColis.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBoxListeColis.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxListeColis.Controls.Add(this.vButtonReception);
            this.vGroupBoxListeColis.Controls.Add(this.vButtonBonCde);
            this.vGroupBoxListeColis.Controls.Add(this.vButtonEtiquette);
            this.vGroupBoxListeColis.Controls.Add(this.vButtonFacture);
            this.vGroupBoxListeColis.Controls.Add(this.vButtonBL);
            this.vGroupBoxListeColis.Controls.Add(this.vLabelIdColis);
            this.vGroupBoxListeColis.Controls.Add(this.vTabControl1);
            this.vGroupBoxListeColis.Controls.Add(this.vButtonEnvoyer);
            this.vGroupBoxListeColis.Controls.Add(this.vTextBoxIdColis);
            this.vGroupBoxListeColis.Location = new System.Drawing.Point(12, 12);
            this.vGroupBoxListeColis.Name = "vGroupBoxListeColis";
            this.vGroupBoxListeColis.Size = new System.Drawing.Size(626, 246);
            this.vGroupBoxListeColis.TabIndex = 1;
            this.vGroupBoxListeColis.TabStop = false;
            this.vGroupBoxListeColis.Text = "Liste des colis à expédier";
            this.vToolTip.SetToolTip(this.vGroupBoxListeColis, "");
            // 
            // vButtonReception
            // 
            this.vButtonReception.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonReception.IconSize = 32;
            this.vButtonReception.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonReception.ImageFromIconPack = "Appliquer";
            this.vButtonReception.Location = new System.Drawing.Point(87, 217);
            this.vButtonReception.MultiLineLabel = true;
            this.vButtonReception.Name = "vButtonReception";
            this.vButtonReception.Size = new System.Drawing.Size(87, 23);
            this.vButtonReception.TabIndex = 9;
            this.vButtonReception.Text = "&Réception";
            this.vToolTip.SetToolTip(this.vButtonReception, "");
            this.vButtonReception.UseVisualStyleBackColor = true;
            this.vButtonReception.Click += new System.EventHandler(this.vButtonReception_Click);
            // 
            // vButtonBonCde
            // 
            this.vButtonBonCde.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonBonCde.Enabled = false;
            this.vButtonBonCde.IconSize = 32;
            this.vButtonBonCde.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonBonCde.ImageFromIconPack = null;
            this.vButtonBonCde.Location = new System.Drawing.Point(516, 217);
            this.vButtonBonCde.MultiLineLabel = true;
            this.vButtonBonCde.Name = "vButtonBonCde";
            this.vButtonBonCde.Size = new System.Drawing.Size(104, 23);
            this.vButtonBonCde.TabIndex = 8;
            this.vButtonBonCde.Text = "Bon commande";
            this.vToolTip.SetToolTip(this.vButtonBonCde, "");
            this.vButtonBonCde.UseVisualStyleBackColor = true;
            this.vButtonBonCde.Click += new System.EventHandler(this.vButtonBonCde_Click);
            // 
            // vButtonFacture
            // 
            this.vButtonFacture.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonFacture.Enabled = false;
            this.vButtonFacture.IconSize = 32;
            this.vButtonFacture.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonFacture.ImageFromIconPack = null;
            this.vButtonFacture.Location = new System.Drawing.Point(435, 217);
            this.vButtonFacture.MultiLineLabel = true;
            this.vButtonFacture.Name = "vButtonFacture";
            this.vButtonFacture.Size = new System.Drawing.Size(75, 23);
            this.vButtonFacture.TabIndex = 7;
            this.vButtonFacture.Text = "Facture";
            this.vToolTip.SetToolTip(this.vButtonFacture, "");
            this.vButtonFacture.UseVisualStyleBackColor = true;
            this.vButtonFacture.Click += new System.EventHandler(this.vButtonFacture_Click);
            // 
            // vButtonEtiquette
            // 
            this.vButtonEtiquette.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonEtiquette.Enabled = false;
            this.vButtonEtiquette.IconSize = 32;
            this.vButtonEtiquette.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonEtiquette.ImageFromIconPack = null;
            this.vButtonEtiquette.Location = new System.Drawing.Point(240, 217);
            this.vButtonEtiquette.MultiLineLabel = true;
            this.vButtonEtiquette.Name = "vButtonEtiquette";
            this.vButtonEtiquette.Size = new System.Drawing.Size(79, 23);
            this.vButtonEtiquette.TabIndex = 6;
            this.vButtonEtiquette.Text = "Etiquettes";
            this.vToolTip.SetToolTip(this.vButtonEtiquette, "");
            this.vButtonEtiquette.UseVisualStyleBackColor = true;
            this.vButtonEtiquette.Visible = false;
            this.vButtonEtiquette.Click += new System.EventHandler(this.vButtonEtiquette_Click);
            // 
            // vButtonBL
            // 
            this.vButtonBL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonBL.Enabled = false;
            this.vButtonBL.IconSize = 32;
            this.vButtonBL.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonBL.ImageFromIconPack = null;
            this.vButtonBL.Location = new System.Drawing.Point(325, 217);
            this.vButtonBL.MultiLineLabel = true;
            this.vButtonBL.Name = "vButtonBL";
            this.vButtonBL.Size = new System.Drawing.Size(104, 23);
            this.vButtonBL.TabIndex = 5;
            this.vButtonBL.Text = "Bon livraison";
            this.vToolTip.SetToolTip(this.vButtonBL, "");
            this.vButtonBL.UseVisualStyleBackColor = true;
            this.vButtonBL.Click += new System.EventHandler(this.vButtonBL_Click);
            // 
            // vLabelIdColis
            // 
            this.vLabelIdColis.AutoSize = true;
            this.vLabelIdColis.BackColor = System.Drawing.Color.Transparent;
            this.vLabelIdColis.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelIdColis.Location = new System.Drawing.Point(223, 22);
            this.vLabelIdColis.Name = "vLabelIdColis";
            this.vLabelIdColis.Size = new System.Drawing.Size(45, 13);
            this.vLabelIdColis.TabIndex = 4;
            this.vLabelIdColis.Text = "ID colis ";
            this.vToolTip.SetToolTip(this.vLabelIdColis, "");
            // 
            // vTabControl1
            // 
            this.vTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vTabControl1.Controls.Add(this.tabPage1);
            this.vTabControl1.Controls.Add(this.tabPage2);
            this.vTabControl1.Location = new System.Drawing.Point(6, 45);
            this.vTabControl1.Name = "vTabControl1";
            this.vTabControl1.SelectedIndex = 0;
            this.vTabControl1.Size = new System.Drawing.Size(614, 166);
            this.vTabControl1.TabIndex = 3;
            this.vToolTip.SetToolTip(this.vTabControl1, "");
            this.vTabControl1.SelectedIndexChanged += new System.EventHandler(this.vTabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.browseColis);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(606, 140);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "A envoyer";
            this.vToolTip.SetToolTip(this.tabPage1, "");
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(606, 140);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Totalité";
            this.vToolTip.SetToolTip(this.tabPage2, "");
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // vButtonEnvoyer
            // 
            this.vButtonEnvoyer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonEnvoyer.Enabled = false;
            this.vButtonEnvoyer.IconSize = 32;
            this.vButtonEnvoyer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonEnvoyer.ImageFromIconPack = "export";
            this.vButtonEnvoyer.Location = new System.Drawing.Point(6, 217);
            this.vButtonEnvoyer.MultiLineLabel = true;
            this.vButtonEnvoyer.Name = "vButtonEnvoyer";
            this.vButtonEnvoyer.Size = new System.Drawing.Size(75, 23);
            this.vButtonEnvoyer.TabIndex = 2;
            this.vButtonEnvoyer.Text = "&Envoyer";
            this.vToolTip.SetToolTip(this.vButtonEnvoyer, "");
            this.vButtonEnvoyer.UseVisualStyleBackColor = true;
            this.vButtonEnvoyer.Click += new System.EventHandler(this.vButtonEnvoyer_Click);
            // 
            // vTextBoxIdColis
            // 
            this.vTextBoxIdColis.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBoxIdColis.ForceColor = false;
            this.vTextBoxIdColis.Location = new System.Drawing.Point(274, 19);
            this.vTextBoxIdColis.Name = "vTextBoxIdColis";
            this.vTextBoxIdColis.Size = new System.Drawing.Size(346, 20);
            this.vTextBoxIdColis.TabIndex = 3;
            this.vToolTip.SetToolTip(this.vTextBoxIdColis, "");
            this.vTextBoxIdColis.Validated += new System.EventHandler(this.vTextBoxIdColis_Validated);
            // 
            // vButtonFermer
            // 
            this.vButtonFermer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonFermer.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Close;
            this.vButtonFermer.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButtonFermer.IconSize = 32;
            this.vButtonFermer.Image = null;
            this.vButtonFermer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonFermer.ImageFromIconPack = "Fermer";
            this.vButtonFermer.Location = new System.Drawing.Point(563, 264);
            this.vButtonFermer.MultiLineLabel = true;
            this.vButtonFermer.Name = "vButtonFermer";
            this.vButtonFermer.Size = new System.Drawing.Size(75, 23);
            this.vButtonFermer.TabIndex = 2;
            this.vButtonFermer.Text = "&Fermer";
            this.vToolTip.SetToolTip(this.vButtonFermer, "Ferme la fenêtre");
            this.vButtonFermer.UseVisualStyleBackColor = true;
            this.vButtonFermer.Click += new System.EventHandler(this.vButtonFermer_Click);
            // 
            // vContextMenuReceptionColis
            // 
            this.vContextMenuReceptionColis.ColorBar = System.Drawing.SystemColors.Highlight;
            this.vContextMenuReceptionColis.IconMenu = null;
            this.vContextMenuReceptionColis.MenuItems.AddRange(new MelnoBex.VMenuItem[] {
            this.vMenuItemColisRecu,
            this.vMenuItemColisNonRecu});
            // 
            // vMenuItemColisRecu
            // 
            this.vMenuItemColisRecu.Image = null;
            this.vMenuItemColisRecu.ImageFromIconPack = null;
            this.vMenuItemColisRecu.Index = 0;
            this.vMenuItemColisRecu.OwnerDraw = true;
            this.vMenuItemColisRecu.Text = "Reçu";
            // 
            // vMenuItemColisNonRecu
            // 
            this.vMenuItemColisNonRecu.Image = null;
            this.vMenuItemColisNonRecu.ImageFromIconPack = null;
            this.vMenuItemColisNonRecu.Index = 1;
            this.vMenuItemColisNonRecu.OwnerDraw = true;
            this.vMenuItemColisNonRecu.Text = "Non Reçu";
            // 
            // SendColis
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.vButtonFermer;
            this.ClientSize = new System.Drawing.Size(650, 301);
            this.Controls.Add(this.vButtonFermer);
            this.Controls.Add(this.vGroupBoxListeColis);
            this.MinimumSize = new System.Drawing.Size(515, 335);
            this.Name = "SendColis";
            this.Text = "Expédition des colis";
            this.vToolTip.SetToolTip(this, "");
            this.vGroupBoxListeColis.ResumeLayout(false);
            this.vGroupBoxListeColis.PerformLayout();
            this.vTabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Browse.Browse browseColis;
        private MelnoBex.VGroupBox vGroupBoxListeColis;
        private Browse.BrowseColumnHeader bColumnColisIdColis;
        private Browse.BrowseColumnHeader bColumnColisPreparateur;
        private Browse.BrowseColumnHeader bColumnColisDateEnvoi;
        private Browse.BrowseColumnHeader bColumnColisDateRec;
        private Browse.BrowseColumnHeader bColumnColisTransporteur;
        private MelnoBex.VButton vButtonEnvoyer;
        private MelnoBex.Templates.VButtonTemplate vButtonFermer;
        private MelnoBex.VLabel vLabelIdColis;
        private MelnoBex.VTextBox vTextBoxIdColis;
        private MelnoBex.VTabControl vTabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private MelnoBex.VButton vButtonBL;
        private MelnoBex.VButton vButtonBonCde;
        private MelnoBex.VButton vButtonFacture;
        private MelnoBex.VButton vButtonEtiquette;
        private Browse.BrowseColumnHeader bColumnColisNoCde;
        private MelnoBex.VButton vButtonReception;
        private MelnoBex.VContextMenu vContextMenuReceptionColis;
        private MelnoBex.VMenuItem vMenuItemColisRecu;
        private MelnoBex.VMenuItem vMenuItemColisNonRecu;
    }
}
