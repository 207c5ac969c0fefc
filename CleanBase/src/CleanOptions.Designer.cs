namespace CleanBase
{
    partial class CleanOptions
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

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CleanOptions));
            this.vArticle = new MelnoBex.VCheckBox();
            this.vReliquat = new MelnoBex.VCheckBox();
            this.vCompteAchat = new MelnoBex.VCheckBox();
            this.browse1 = new Browse.Browse();
            this.vArticles = new MelnoBex.VRetractGroup2();
            this.vArt = new MelnoBex.VCheckBox();
            this.vClient = new MelnoBex.VRetractGroup2();
            this.vNumericCA = new MelnoBex.VNumericUpDown();
            this.filtersControl1 = new ExtractionWindow.FiltersControl();
            this.frontEndFilterComponent1 = new ExtractionWindow.FrontEndFilterComponent(this.components);
            this.vClients = new MelnoBex.VCheckBox();
            this.vDivers = new MelnoBex.VRetractGroup2();
            this.vNumericJ = new MelnoBex.VNumericUpDown();
            this.vNumericSB = new MelnoBex.VNumericUpDown();
            this.vNumericCP = new MelnoBex.VNumericUpDown();
            this.vNumericBons = new MelnoBex.VNumericUpDown();
            this.vCheckJournaux = new MelnoBex.VCheckBox();
            this.vCheckBarre = new MelnoBex.VCheckBox();
            this.vCheckCarteP = new MelnoBex.VCheckBox();
            this.vAnnee = new MelnoBex.VNumericUpDown();
            this.vCheckHisto = new MelnoBex.VCheckBox();
            this.vBons = new MelnoBex.VCheckBox();
            this.vPhoto = new MelnoBex.VCheckBox();
            this.vTooltip1 = new MelnoBex.VTooltip();
            this.vRetractGroup21 = new MelnoBex.VRetractGroup2();
            this.vCheckBoxResync = new MelnoBex.VCheckBox();
            this.vLabel2 = new MelnoBex.VLabel();
            this.vLabel1 = new MelnoBex.VLabel();
            this.browseColumnHeader1 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader3 = new Browse.BrowseColumnHeader();
            this.vArticles.vPanelContainer.SuspendLayout();
            this.vArticles.SuspendLayout();
            this.vClient.vPanelContainer.SuspendLayout();
            this.vClient.SuspendLayout();
            this.vDivers.vPanelContainer.SuspendLayout();
            this.vDivers.SuspendLayout();
            this.vRetractGroup21.vPanelContainer.SuspendLayout();
            this.vRetractGroup21.SuspendLayout();
            this.SuspendLayout();
            // 
            // browseColumnHeader1
            // 
            this.browseColumnHeader1.ChampSQL = "c.date_debut";
            this.browseColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader1.FormatChamp = Listes.ColumnCasing.Date;
            this.browseColumnHeader1.IconPackImg = null;
            this.browseColumnHeader1.ImageIndex = 0;
            this.browseColumnHeader1.ListView = this.browse1;
            this.browseColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.Text = "Début";
            this.browseColumnHeader1.Width = 56;
            // 
            // browseColumnHeader3
            // 
            this.browseColumnHeader3.ChampSQL = "c.libelle";
            this.browseColumnHeader3.CheckBox = true;
            this.browseColumnHeader3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader3.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader3.IconPackImg = null;
            this.browseColumnHeader3.ListView = this.browse1;
            this.browseColumnHeader3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader3.Text = "Collections";
            this.browseColumnHeader3.Width = 150;
            // 
            // vArticle
            // 
            this.vArticle.AutoSize = true;
            this.vArticle.BackColor = System.Drawing.Color.Transparent;
            this.vArticle.ImageFromIconPack = null;
            this.vArticle.Location = new System.Drawing.Point(2, 7);
            this.vArticle.Name = "vArticle";
            this.vArticle.Size = new System.Drawing.Size(164, 17);
            this.vArticle.TabIndex = 3;
            this.vArticle.Text = "Traitement de la base articles";
            this.vTooltip1.SetToolTip(this.vArticle, "Supprime si possible tous les références des collections sélectionnées");
            this.vArticle.UseVisualStyleBackColor = true;
            this.vArticle.CheckedChanged += new System.EventHandler(this.vArticle_CheckedChanged);
            // 
            // vReliquat
            // 
            this.vReliquat.AutoSize = true;
            this.vReliquat.BackColor = System.Drawing.Color.Transparent;
            this.vReliquat.Enabled = false;
            this.vReliquat.ImageFromIconPack = null;
            this.vReliquat.Location = new System.Drawing.Point(23, 30);
            this.vReliquat.Name = "vReliquat";
            this.vReliquat.Size = new System.Drawing.Size(132, 17);
            this.vReliquat.TabIndex = 2;
            this.vReliquat.Text = "Conserver les reliquats";
            this.vTooltip1.SetToolTip(this.vReliquat, "Conserve les reliquats de commande");
            this.vReliquat.UseVisualStyleBackColor = true;
            // 
            // vCompteAchat
            // 
            this.vCompteAchat.AutoSize = true;
            this.vCompteAchat.BackColor = System.Drawing.Color.Transparent;
            this.vCompteAchat.ImageFromIconPack = null;
            this.vCompteAchat.Location = new System.Drawing.Point(2, 5);
            this.vCompteAchat.Name = "vCompteAchat";
            this.vCompteAchat.Size = new System.Drawing.Size(205, 17);
            this.vCompteAchat.TabIndex = 1;
            this.vCompteAchat.Text = "Comptes et achats (Conserver X mois)";
            this.vTooltip1.SetToolTip(this.vCompteAchat, "Supprime les comptes et les achats jusqu\'à la date donnée");
            this.vCompteAchat.UseVisualStyleBackColor = true;
            this.vCompteAchat.CheckedChanged += new System.EventHandler(this.vCompteAchat_CheckedChanged);
            // 
            // browse1
            // 
            this.browse1.ActiveLecture = false;
            this.browse1.AllowDrop = true;
            this.browse1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.browse1.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browse1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browse1.BCreer = null;
            this.browse1.BLien = null;
            this.browse1.BModifier = null;
            this.browse1.BSelect = null;
            this.browse1.BSupprimer = null;
            this.browse1.Columns.AddRange(new Listes.BColumnHeader[] {
            this.browseColumnHeader3,
            this.browseColumnHeader1});
            this.browse1.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browse1.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browse1.ColorGrille = System.Drawing.Color.LightGray;
            this.browse1.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
            this.browse1.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browse1.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
            this.browse1.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browse1.DesActiveFiltre = true;
            this.browse1.FenetrePop = false;
            this.browse1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browse1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browse1.LinkedTabForms = null;
            this.browse1.Location = new System.Drawing.Point(251, 7);
            this.browse1.Name = "browse1";
            this.browse1.SauveFiltre = false;
            this.browse1.SelectNiveauTree = 0;
            this.browse1.Size = new System.Drawing.Size(370, 143);
            this.browse1.SqlAddTable = "collection AS c";
            this.browse1.SqlAddWhereAvancer = "";
            this.browse1.SqlChampDeReference = "c.no_collection";
            this.browse1.SqlHavingFiltre = "";
            this.browse1.SQLLien = "";
            this.browse1.SupportLocalization = false;
            this.browse1.TabIndex = 0;
            this.browse1.TailleHeader = 20;
            this.browse1.Tailleligne = 18;
            this.browse1.TailleSupHeader = 20;
            this.browse1.Text = "browse1";
            this.vTooltip1.SetToolTip(this.browse1, "");
            this.browse1.TreeColumn = null;
            this.browse1.TypeFormSaisie = "";
            this.browse1.EvCheckBoxChange += new System.EventHandler<Listes.EventArgsCheckBox>(this.browse1_EvCheckBoxChange);
            this.browse1.ApresConstructionListe += new Listes.EventBrowse(this.browse1_ApresConstructionListe);
            // 
            // vArticles
            // 
            this.vArticles.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.vArticles.BackColor = System.Drawing.SystemColors.Control;
            this.vArticles.Dock = System.Windows.Forms.DockStyle.Top;
            this.vArticles.Location = new System.Drawing.Point(0, 155);
            this.vArticles.MinimumSize = new System.Drawing.Size(1, 1);
            this.vArticles.Name = "vArticles";
            this.vArticles.Size = new System.Drawing.Size(642, 177);
            this.vArticles.TabIndex = 4;
            this.vArticles.Title = "Base articles";
            this.vTooltip1.SetToolTip(this.vArticles, "");
            // 
            // vArticles.vPanelContainer
            // 
            this.vArticles.vPanelContainer.BackColor = System.Drawing.SystemColors.Control;
            this.vArticles.vPanelContainer.Controls.Add(this.vArt);
            this.vArticles.vPanelContainer.Controls.Add(this.browse1);
            this.vArticles.vPanelContainer.Controls.Add(this.vReliquat);
            this.vArticles.vPanelContainer.Controls.Add(this.vArticle);
            this.vArticles.vPanelContainer.Location = new System.Drawing.Point(18, 21);
            this.vArticles.vPanelContainer.Name = "_vPanelContainer";
            this.vArticles.vPanelContainer.Size = new System.Drawing.Size(624, 156);
            this.vArticles.vPanelContainer.TabIndex = 2;
            this.vTooltip1.SetToolTip(this.vArticles.vPanelContainer, "");
            // 
            // vArt
            // 
            this.vArt.AutoSize = true;
            this.vArt.BackColor = System.Drawing.Color.Transparent;
            this.vArt.ImageFromIconPack = null;
            this.vArt.Location = new System.Drawing.Point(2, 54);
            this.vArt.Name = "vArt";
            this.vArt.Size = new System.Drawing.Size(127, 17);
            this.vArt.TabIndex = 4;
            this.vArt.Text = "Articles des magasins";
            this.vTooltip1.SetToolTip(this.vArt, "Supprime si possible tous les articles des magasins sans stock et sans aucune ré" +
        "férence");
            this.vArt.UseVisualStyleBackColor = true;
            // 
            // vClient
            // 
            this.vClient.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.vClient.BackColor = System.Drawing.SystemColors.Control;
            this.vClient.Dock = System.Windows.Forms.DockStyle.Top;
            this.vClient.Location = new System.Drawing.Point(0, 470);
            this.vClient.MinimumSize = new System.Drawing.Size(1, 1);
            this.vClient.Name = "vClient";
            this.vClient.Size = new System.Drawing.Size(642, 350);
            this.vClient.TabIndex = 5;
            this.vClient.Title = "Base clients";
            this.vTooltip1.SetToolTip(this.vClient, "");
            // 
            // vClient.vPanelContainer
            // 
            this.vClient.vPanelContainer.BackColor = System.Drawing.SystemColors.Control;
            this.vClient.vPanelContainer.Controls.Add(this.vNumericCA);
            this.vClient.vPanelContainer.Controls.Add(this.filtersControl1);
            this.vClient.vPanelContainer.Controls.Add(this.vClients);
            this.vClient.vPanelContainer.Controls.Add(this.vCompteAchat);
            this.vClient.vPanelContainer.Location = new System.Drawing.Point(18, 21);
            this.vClient.vPanelContainer.Name = "_vPanelContainer";
            this.vClient.vPanelContainer.Size = new System.Drawing.Size(624, 329);
            this.vClient.vPanelContainer.TabIndex = 2;
            this.vTooltip1.SetToolTip(this.vClient.vPanelContainer, "");
            // 
            // vNumericCA
            // 
            this.vNumericCA.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericCA.Enabled = false;
            this.vNumericCA.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericCA.Location = new System.Drawing.Point(251, 3);
            this.vNumericCA.Name = "vNumericCA";
            this.vNumericCA.Size = new System.Drawing.Size(65, 21);
            this.vNumericCA.TabIndex = 13;
            this.vTooltip1.SetToolTip(this.vNumericCA, "");
            // 
            // filtersControl1
            // 
            this.filtersControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.filtersControl1.BackColor = System.Drawing.SystemColors.Control;
            this.filtersControl1.ExtractComponent = this.frontEndFilterComponent1;
            this.filtersControl1.Location = new System.Drawing.Point(2, 51);
            this.filtersControl1.MinimumSize = new System.Drawing.Size(507, 205);
            this.filtersControl1.Name = "filtersControl1";
            this.filtersControl1.Size = new System.Drawing.Size(619, 278);
            this.filtersControl1.TabIndex = 8;
            this.vTooltip1.SetToolTip(this.filtersControl1, "");
            // 
            // frontEndFilterComponent1
            // 
            this.frontEndFilterComponent1.IncludeQuarantineDatas = Filters.Extractor.Filters.QuarantineState.No;
            this.frontEndFilterComponent1.Name_OwnedFilter = "";
            this.frontEndFilterComponent1.No_OwnedFilter = "";
            this.frontEndFilterComponent1.XMLFilter = "";
            // 
            // vClients
            // 
            this.vClients.AutoSize = true;
            this.vClients.BackColor = System.Drawing.Color.Transparent;
            this.vClients.ImageFromIconPack = null;
            this.vClients.Location = new System.Drawing.Point(2, 28);
            this.vClients.Name = "vClients";
            this.vClients.Size = new System.Drawing.Size(57, 17);
            this.vClients.TabIndex = 7;
            this.vClients.Text = "Clients";
            this.vTooltip1.SetToolTip(this.vClients, "Supprime les clients en fonction des filtres sélectionnés");
            this.vClients.UseVisualStyleBackColor = true;
            // 
            // vDivers
            // 
            this.vDivers.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.vDivers.BackColor = System.Drawing.SystemColors.Control;
            this.vDivers.Dock = System.Windows.Forms.DockStyle.Top;
            this.vDivers.Location = new System.Drawing.Point(0, 332);
            this.vDivers.MinimumSize = new System.Drawing.Size(1, 1);
            this.vDivers.Name = "vDivers";
            this.vDivers.Size = new System.Drawing.Size(642, 138);
            this.vDivers.TabIndex = 6;
            this.vDivers.Title = "Autres bases";
            this.vTooltip1.SetToolTip(this.vDivers, "");
            // 
            // vDivers.vPanelContainer
            // 
            this.vDivers.vPanelContainer.BackColor = System.Drawing.SystemColors.Control;
            this.vDivers.vPanelContainer.Controls.Add(this.vNumericJ);
            this.vDivers.vPanelContainer.Controls.Add(this.vNumericSB);
            this.vDivers.vPanelContainer.Controls.Add(this.vNumericCP);
            this.vDivers.vPanelContainer.Controls.Add(this.vNumericBons);
            this.vDivers.vPanelContainer.Controls.Add(this.vCheckJournaux);
            this.vDivers.vPanelContainer.Controls.Add(this.vCheckBarre);
            this.vDivers.vPanelContainer.Controls.Add(this.vCheckCarteP);
            this.vDivers.vPanelContainer.Controls.Add(this.vAnnee);
            this.vDivers.vPanelContainer.Controls.Add(this.vCheckHisto);
            this.vDivers.vPanelContainer.Controls.Add(this.vBons);
            this.vDivers.vPanelContainer.Controls.Add(this.vPhoto);
            this.vDivers.vPanelContainer.Location = new System.Drawing.Point(18, 21);
            this.vDivers.vPanelContainer.Name = "_vPanelContainer";
            this.vDivers.vPanelContainer.Size = new System.Drawing.Size(624, 117);
            this.vDivers.vPanelContainer.TabIndex = 2;
            this.vTooltip1.SetToolTip(this.vDivers.vPanelContainer, "");
            // 
            // vNumericJ
            // 
            this.vNumericJ.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericJ.Enabled = false;
            this.vNumericJ.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericJ.Location = new System.Drawing.Point(251, 93);
            this.vNumericJ.Name = "vNumericJ";
            this.vNumericJ.Size = new System.Drawing.Size(65, 21);
            this.vNumericJ.TabIndex = 15;
            this.vTooltip1.SetToolTip(this.vNumericJ, "");
            // 
            // vNumericSB
            // 
            this.vNumericSB.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericSB.Enabled = false;
            this.vNumericSB.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericSB.Location = new System.Drawing.Point(251, 66);
            this.vNumericSB.Name = "vNumericSB";
            this.vNumericSB.Size = new System.Drawing.Size(65, 21);
            this.vNumericSB.TabIndex = 14;
            this.vTooltip1.SetToolTip(this.vNumericSB, "");
            // 
            // vNumericCP
            // 
            this.vNumericCP.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericCP.Enabled = false;
            this.vNumericCP.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericCP.Location = new System.Drawing.Point(251, 39);
            this.vNumericCP.Name = "vNumericCP";
            this.vNumericCP.Size = new System.Drawing.Size(65, 21);
            this.vNumericCP.TabIndex = 13;
            this.vTooltip1.SetToolTip(this.vNumericCP, "");
            // 
            // vNumericBons
            // 
            this.vNumericBons.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericBons.Enabled = false;
            this.vNumericBons.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericBons.Location = new System.Drawing.Point(251, 12);
            this.vNumericBons.Name = "vNumericBons";
            this.vNumericBons.Size = new System.Drawing.Size(65, 21);
            this.vNumericBons.TabIndex = 12;
            this.vTooltip1.SetToolTip(this.vNumericBons, "");
            // 
            // vCheckJournaux
            // 
            this.vCheckJournaux.BackColor = System.Drawing.Color.Transparent;
            this.vCheckJournaux.ImageFromIconPack = null;
            this.vCheckJournaux.Location = new System.Drawing.Point(2, 93);
            this.vCheckJournaux.Name = "vCheckJournaux";
            this.vCheckJournaux.Size = new System.Drawing.Size(187, 21);
            this.vCheckJournaux.TabIndex = 11;
            this.vCheckJournaux.Text = "Journaux (Conserver X mois)";
            this.vTooltip1.SetToolTip(this.vCheckJournaux, "Supprime les journaux du programme");
            this.vCheckJournaux.UseVisualStyleBackColor = true;
            this.vCheckJournaux.CheckedChanged += new System.EventHandler(this.vCheckJournaux_CheckedChanged);
            // 
            // vCheckBarre
            // 
            this.vCheckBarre.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBarre.ImageFromIconPack = null;
            this.vCheckBarre.Location = new System.Drawing.Point(2, 66);
            this.vCheckBarre.Name = "vCheckBarre";
            this.vCheckBarre.Size = new System.Drawing.Size(218, 21);
            this.vCheckBarre.TabIndex = 10;
            this.vCheckBarre.Text = "Saisies codes barres (Conserver X mois)";
            this.vTooltip1.SetToolTip(this.vCheckBarre, "Supprime les saisies par codes barres");
            this.vCheckBarre.UseVisualStyleBackColor = true;
            this.vCheckBarre.CheckedChanged += new System.EventHandler(this.vCheckBarre_CheckedChanged);
            // 
            // vCheckCarteP
            // 
            this.vCheckCarteP.BackColor = System.Drawing.Color.Transparent;
            this.vCheckCarteP.ImageFromIconPack = null;
            this.vCheckCarteP.Location = new System.Drawing.Point(2, 39);
            this.vCheckCarteP.Name = "vCheckCarteP";
            this.vCheckCarteP.Size = new System.Drawing.Size(198, 21);
            this.vCheckCarteP.TabIndex = 8;
            this.vCheckCarteP.Text = "Carte pré-payées (Conserver X mois)";
            this.vTooltip1.SetToolTip(this.vCheckCarteP, "Supprime les cartes pré-payées");
            this.vCheckCarteP.UseVisualStyleBackColor = true;
            this.vCheckCarteP.CheckedChanged += new System.EventHandler(this.vCheckCarteP_CheckedChanged);
            // 
            // vAnnee
            // 
            this.vAnnee.BackColor = System.Drawing.SystemColors.Window;
            this.vAnnee.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vAnnee.Location = new System.Drawing.Point(511, 12);
            this.vAnnee.Name = "vAnnee";
            this.vAnnee.Size = new System.Drawing.Size(92, 21);
            this.vAnnee.TabIndex = 7;
            this.vTooltip1.SetToolTip(this.vAnnee, "");
            // 
            // vCheckHisto
            // 
            this.vCheckHisto.BackColor = System.Drawing.Color.Transparent;
            this.vCheckHisto.ImageFromIconPack = null;
            this.vCheckHisto.Location = new System.Drawing.Point(322, 12);
            this.vCheckHisto.Name = "vCheckHisto";
            this.vCheckHisto.Size = new System.Drawing.Size(183, 21);
            this.vCheckHisto.TabIndex = 6;
            this.vCheckHisto.Text = "Historique, supérieur à X années";
            this.vTooltip1.SetToolTip(this.vCheckHisto, "Supprime les historiques dont la date de création est inférieur de X années à la " +
        "date donnée");
            this.vCheckHisto.UseVisualStyleBackColor = true;
            // 
            // vBons
            // 
            this.vBons.BackColor = System.Drawing.Color.Transparent;
            this.vBons.ImageFromIconPack = null;
            this.vBons.Location = new System.Drawing.Point(2, 12);
            this.vBons.Name = "vBons";
            this.vBons.Size = new System.Drawing.Size(187, 21);
            this.vBons.TabIndex = 4;
            this.vBons.Text = "Bons (Conserver X mois)";
            this.vTooltip1.SetToolTip(this.vBons, "Supprime les bons");
            this.vBons.UseVisualStyleBackColor = true;
            this.vBons.CheckedChanged += new System.EventHandler(this.vBons_CheckedChanged);
            // 
            // vPhoto
            // 
            this.vPhoto.BackColor = System.Drawing.Color.Transparent;
            this.vPhoto.ImageFromIconPack = null;
            this.vPhoto.Location = new System.Drawing.Point(322, 39);
            this.vPhoto.Name = "vPhoto";
            this.vPhoto.Size = new System.Drawing.Size(87, 21);
            this.vPhoto.TabIndex = 3;
            this.vPhoto.Text = "Photos";
            this.vTooltip1.SetToolTip(this.vPhoto, "Supprime les séquences de photos non utilisées");
            this.vPhoto.UseVisualStyleBackColor = true;
            // 
            // vTooltip1
            // 
            this.vTooltip1.AutoPopDelay = 5000;
            this.vTooltip1.ToolTipTitle = "";
            // 
            // vRetractGroup21
            // 
            this.vRetractGroup21.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.vRetractGroup21.BackColor = System.Drawing.SystemColors.Control;
            this.vRetractGroup21.Dock = System.Windows.Forms.DockStyle.Top;
            this.vRetractGroup21.Location = new System.Drawing.Point(0, 0);
            this.vRetractGroup21.MinimumSize = new System.Drawing.Size(1, 1);
            this.vRetractGroup21.Name = "vRetractGroup21";
            this.vRetractGroup21.Size = new System.Drawing.Size(642, 155);
            this.vRetractGroup21.TabIndex = 6;
            this.vRetractGroup21.Title = "Informations importantes";
            this.vTooltip1.SetToolTip(this.vRetractGroup21, "");
            // 
            // vRetractGroup21.vPanelContainer
            // 
            this.vRetractGroup21.vPanelContainer.BackColor = System.Drawing.SystemColors.Control;
            this.vRetractGroup21.vPanelContainer.Controls.Add(this.vCheckBoxResync);
            this.vRetractGroup21.vPanelContainer.Controls.Add(this.vLabel2);
            this.vRetractGroup21.vPanelContainer.Controls.Add(this.vLabel1);
            this.vRetractGroup21.vPanelContainer.Location = new System.Drawing.Point(18, 21);
            this.vRetractGroup21.vPanelContainer.Name = "_vPanelContainer";
            this.vRetractGroup21.vPanelContainer.Size = new System.Drawing.Size(624, 134);
            this.vRetractGroup21.vPanelContainer.TabIndex = 2;
            this.vTooltip1.SetToolTip(this.vRetractGroup21.vPanelContainer, "");
            // 
            // vCheckBoxResync
            // 
            this.vCheckBoxResync.AutoSize = true;
            this.vCheckBoxResync.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxResync.ImageFromIconPack = null;
            this.vCheckBoxResync.Location = new System.Drawing.Point(2, 108);
            this.vCheckBoxResync.Name = "vCheckBoxResync";
            this.vCheckBoxResync.Size = new System.Drawing.Size(308, 17);
            this.vCheckBoxResync.TabIndex = 2;
            this.vCheckBoxResync.Text = "Effectuer une resynchronisation générale après le traitement";
            this.vTooltip1.SetToolTip(this.vCheckBoxResync, "Resynchronise les bases de données, cette option allongera considérablement le te" +
        "mps de traitement");
            this.vCheckBoxResync.UseVisualStyleBackColor = true;
            // 
            // vLabel2
            // 
            this.vLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ColorFix = true;
            this.vLabel2.ForeColor = System.Drawing.Color.Red;
            this.vLabel2.Location = new System.Drawing.Point(2, 59);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(619, 49);
            this.vLabel2.TabIndex = 1;
            this.vLabel2.Text = resources.GetString("vLabel2.Text");
            this.vTooltip1.SetToolTip(this.vLabel2, "");
            // 
            // vLabel1
            // 
            this.vLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ColorFix = true;
            this.vLabel1.ForeColor = System.Drawing.Color.Red;
            this.vLabel1.Location = new System.Drawing.Point(2, 5);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(619, 93);
            this.vLabel1.TabIndex = 0;
            this.vLabel1.Text = resources.GetString("vLabel1.Text");
            this.vTooltip1.SetToolTip(this.vLabel1, "");
            // 
            // CleanOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.vClient);
            this.Controls.Add(this.vDivers);
            this.Controls.Add(this.vArticles);
            this.Controls.Add(this.vRetractGroup21);
            this.Name = "CleanOptions";
            this.Size = new System.Drawing.Size(642, 767);
            this.vTooltip1.SetToolTip(this, "");
            this.vArticles.vPanelContainer.ResumeLayout(false);
            this.vArticles.vPanelContainer.PerformLayout();
            this.vArticles.ResumeLayout(false);
            this.vArticles.PerformLayout();
            this.vClient.vPanelContainer.ResumeLayout(false);
            this.vClient.vPanelContainer.PerformLayout();
            this.vClient.ResumeLayout(false);
            this.vClient.PerformLayout();
            this.vDivers.vPanelContainer.ResumeLayout(false);
            this.vDivers.ResumeLayout(false);
            this.vDivers.PerformLayout();
            this.vRetractGroup21.vPanelContainer.ResumeLayout(false);
            this.vRetractGroup21.vPanelContainer.PerformLayout();
            this.vRetractGroup21.ResumeLayout(false);
            this.vRetractGroup21.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private MelnoBex.VCheckBox vArticle;
        private ExtractionWindow.FrontEndFilterComponent frontEndFilterComponent1;
        private MelnoBex.VRetractGroup2 vRetractGroup21;
        private MelnoBex.VLabel vLabel1;
        private MelnoBex.VLabel vLabel2;
        private MelnoBex.VNumericUpDown vAnnee;
        private MelnoBex.VCheckBox vCheckHisto;
        private MelnoBex.VCheckBox vReliquat;
        private MelnoBex.VCheckBox vCompteAchat;
        private MelnoBex.VRetractGroup2 vArticles;
        private MelnoBex.VRetractGroup2 vClient;
        private MelnoBex.VRetractGroup2 vDivers;
        private MelnoBex.VCheckBox vPhoto;
        private MelnoBex.VTooltip vTooltip1;
        private MelnoBex.VCheckBox vCheckCarteP;
        private MelnoBex.VCheckBox vArt;
        private MelnoBex.VCheckBox vBons;
        private Browse.Browse browse1;
        private Browse.BrowseColumnHeader browseColumnHeader3;
        private Browse.BrowseColumnHeader browseColumnHeader1;
        private MelnoBex.VCheckBox vClients;
        private ExtractionWindow.FiltersControl filtersControl1;
        private MelnoBex.VCheckBox vCheckBoxResync;
        private MelnoBex.VCheckBox vCheckBarre;
        private MelnoBex.VCheckBox vCheckJournaux;
        private MelnoBex.VNumericUpDown vNumericJ;
        private MelnoBex.VNumericUpDown vNumericSB;
        private MelnoBex.VNumericUpDown vNumericCP;
        private MelnoBex.VNumericUpDown vNumericBons;
        private MelnoBex.VNumericUpDown vNumericCA;
    }
}
