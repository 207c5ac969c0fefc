namespace SaisieCodeBarres.ChangementPrix
{
    partial class SaisieChgPrix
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaisieChgPrix));
            this.vSeparator1 = new MelnoBex.VSeparator();
            this.vGroupBoxNewCB = new MelnoBex.VGroupBox();
            this.controlCodeBarres = new LectureCodeBarres.ControlCode();
            this.fileSchemaCode = new LienSGBDM.UIs.FileSchema(this.components);
            this.vLabelPV = new MelnoBex.VLabel();
            this.schemaNumUpDownPV = new LienSGBDM.UIs.SchemaNumericUpDown();
            this.vLabelCB = new MelnoBex.VLabel();
            this.vButtonBrowseModif = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonBrowseDel = new MelnoBex.Templates.VButtonTemplate();
            this.browseCb = new Browse.Browse();
            this.bColCode = new Browse.BrowseColumnHeader();
            this.bColPV = new Browse.BrowseColumnHeader();
            this.bColCodeModele = new Browse.BrowseColumnHeader();
            this.bColLibModele = new Browse.BrowseColumnHeader();
            this.bColLibCritere = new Browse.BrowseColumnHeader();
            this.bColNiv1 = new Browse.BrowseColumnHeader();
            this.bColNiv2 = new Browse.BrowseColumnHeader();
            this.bColNiv3 = new Browse.BrowseColumnHeader();
            this.bColNiv4 = new Browse.BrowseColumnHeader();
            this.bColTaille = new Browse.BrowseColumnHeader();
            this.bColMarque = new Browse.BrowseColumnHeader();
            this.bColRFS = new Browse.BrowseColumnHeader();
            this.bColCat1 = new Browse.BrowseColumnHeader();
            this.bColCat2 = new Browse.BrowseColumnHeader();
            this.bColCat3 = new Browse.BrowseColumnHeader();
            this.bColCat4 = new Browse.BrowseColumnHeader();
            this.vGroupBoxListCB = new MelnoBex.VGroupBox();
            this.vRetractGroup21 = new MelnoBex.VRetractGroup2();
            this.vPanelEnteteFields = new MelnoBex.VPanel();
            this.vCheckBoxSolde = new MelnoBex.VCheckBox();
            this.vCheckBoxTousMag = new MelnoBex.VCheckBox();
            this.vLabelPlanSolde = new MelnoBex.VLabel();
            this.avRechFilePlanSolde = new RenraLix.AvRechFile();
            this.vLabelTarification = new MelnoBex.VLabel();
            this.avRechFileTarification = new RenraLix.AvRechFile();
            this.vLabelDate = new MelnoBex.VLabel();
            this.vLabelLib = new MelnoBex.VLabel();
            this.avDate = new ObnoTor.AvDate();
            this.vLabelColl = new MelnoBex.VLabel();
            this.schemaTextBoxLib = new LienSGBDM.UIs.SchemaTextBox();
            this.AvRechFileCollection = new RenraLix.AvRechFile();
            this.vLabelMag = new MelnoBex.VLabel();
            this.AvRechFileMagasin = new RenraLix.AvRechFile();
            this.vButtonEntModif = new MelnoBex.VButton();
            this.vButtonEntSave = new MelnoBex.VButton();
            this.vPanelSaisieCB = new MelnoBex.VPanel();
            this.vButtonFermer = new MelnoBex.Templates.VButtonTemplate();
            this.vPanelMain = new MelnoBex.VPanel();
            this.vGroupBoxNewCB.SuspendLayout();
            this.vGroupBoxListCB.SuspendLayout();
            this.vRetractGroup21.vPanelContainer.SuspendLayout();
            this.vRetractGroup21.SuspendLayout();
            this.vPanelEnteteFields.SuspendLayout();
            this.vPanelSaisieCB.SuspendLayout();
            this.vPanelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // vSeparator1
            // 
            this.vSeparator1.BackColor = System.Drawing.SystemColors.Control;
            this.vSeparator1.ColorEnd = System.Drawing.SystemColors.Control;
            this.vSeparator1.ColorStart = System.Drawing.SystemColors.Control;
            this.vSeparator1.Dock = System.Windows.Forms.DockStyle.Top;
            this.vSeparator1.Location = new System.Drawing.Point(0, 159);
            this.vSeparator1.Name = "vSeparator1";
            this.vSeparator1.Size = new System.Drawing.Size(552, 10);
            this.vSeparator1.TabIndex = 1;
            this.vSeparator1.TabStop = false;
            this.vToolTip.SetToolTip(this.vSeparator1, "");
            // 
            // vGroupBoxNewCB
            // 
            this.vGroupBoxNewCB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBoxNewCB.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxNewCB.Controls.Add(this.controlCodeBarres);
            this.vGroupBoxNewCB.Controls.Add(this.vLabelPV);
            this.vGroupBoxNewCB.Controls.Add(this.schemaNumUpDownPV);
            this.vGroupBoxNewCB.Controls.Add(this.vLabelCB);
            this.vGroupBoxNewCB.Location = new System.Drawing.Point(0, 221);
            this.vGroupBoxNewCB.Name = "vGroupBoxNewCB";
            this.vGroupBoxNewCB.Size = new System.Drawing.Size(552, 54);
            this.vGroupBoxNewCB.TabIndex = 0;
            this.vGroupBoxNewCB.TabStop = false;
            this.vGroupBoxNewCB.Text = "Nouveau code barres";
            this.vToolTip.SetToolTip(this.vGroupBoxNewCB, "");
            // 
            // controlCodeBarres
            // 
            this.controlCodeBarres.Champs = "code";
            this.controlCodeBarres.FileSchema = this.fileSchemaCode;
            this.controlCodeBarres.ForceColor = false;
            this.controlCodeBarres.KeepDisplay = true;
            this.controlCodeBarres.Location = new System.Drawing.Point(76, 25);
            this.controlCodeBarres.Name = "controlCodeBarres";
            this.controlCodeBarres.Size = new System.Drawing.Size(151, 20);
            this.controlCodeBarres.TabIndex = 1;
            this.vToolTip.SetToolTip(this.controlCodeBarres, "");
            this.controlCodeBarres.TypeRecherche = LectureCodeBarres.TypeRecherche.Toute;
            this.controlCodeBarres.EvRechercheTerminee += new System.EventHandler<LectureCodeBarres.EventArgsSelect>(this.controlCodeBarres_EvRechercheTerminee);
            // 
            // fileSchemaCode
            // 
            this.fileSchemaCode.Table = "prixcode";
            // 
            // vLabelPV
            // 
            this.vLabelPV.AutoSize = true;
            this.vLabelPV.BackColor = System.Drawing.Color.Transparent;
            this.vLabelPV.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelPV.Location = new System.Drawing.Point(244, 28);
            this.vLabelPV.Name = "vLabelPV";
            this.vLabelPV.Size = new System.Drawing.Size(69, 13);
            this.vLabelPV.TabIndex = 2;
            this.vLabelPV.Text = "Pri&x de vente";
            this.vToolTip.SetToolTip(this.vLabelPV, "");
            // 
            // schemaNumUpDownPV
            // 
            this.schemaNumUpDownPV.BackColor = System.Drawing.SystemColors.Window;
            this.schemaNumUpDownPV.Champs = "pv";
            this.schemaNumUpDownPV.FileSchema = this.fileSchemaCode;
            this.schemaNumUpDownPV.ForeColor = System.Drawing.SystemColors.WindowText;
            this.schemaNumUpDownPV.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.schemaNumUpDownPV.Location = new System.Drawing.Point(314, 25);
            this.schemaNumUpDownPV.Name = "schemaNumUpDownPV";
            this.schemaNumUpDownPV.Size = new System.Drawing.Size(58, 20);
            this.schemaNumUpDownPV.TabIndex = 3;
            this.vToolTip.SetToolTip(this.schemaNumUpDownPV, "");
            this.schemaNumUpDownPV.Validated += new System.EventHandler(this.schemaNumUpDownPV_Validated);
            // 
            // vLabelCB
            // 
            this.vLabelCB.AutoSize = true;
            this.vLabelCB.BackColor = System.Drawing.Color.Transparent;
            this.vLabelCB.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelCB.Location = new System.Drawing.Point(6, 28);
            this.vLabelCB.Name = "vLabelCB";
            this.vLabelCB.Size = new System.Drawing.Size(64, 13);
            this.vLabelCB.TabIndex = 0;
            this.vLabelCB.Text = "Code &barres";
            this.vToolTip.SetToolTip(this.vLabelCB, "");
            // 
            // vButtonBrowseModif
            // 
            this.vButtonBrowseModif.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonBrowseModif.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Modify;
            this.vButtonBrowseModif.IconSize = 32;
            this.vButtonBrowseModif.Image = null;
            this.vButtonBrowseModif.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonBrowseModif.ImageFromIconPack = "Modifier";
            this.vButtonBrowseModif.Location = new System.Drawing.Point(6, 186);
            this.vButtonBrowseModif.MultiLineLabel = true;
            this.vButtonBrowseModif.Name = "vButtonBrowseModif";
            this.vButtonBrowseModif.Size = new System.Drawing.Size(75, 23);
            this.vButtonBrowseModif.TabIndex = 1;
            this.vButtonBrowseModif.Text = "&Modifier";
            this.vToolTip.SetToolTip(this.vButtonBrowseModif, "Modifie l'enregistrement actuellement sélectionné");
            this.vButtonBrowseModif.UseVisualStyleBackColor = true;
            // 
            // vButtonBrowseDel
            // 
            this.vButtonBrowseDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonBrowseDel.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Delete;
            this.vButtonBrowseDel.IconSize = 32;
            this.vButtonBrowseDel.Image = null;
            this.vButtonBrowseDel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonBrowseDel.ImageFromIconPack = "Supprimer";
            this.vButtonBrowseDel.Location = new System.Drawing.Point(87, 186);
            this.vButtonBrowseDel.MultiLineLabel = true;
            this.vButtonBrowseDel.Name = "vButtonBrowseDel";
            this.vButtonBrowseDel.Size = new System.Drawing.Size(83, 23);
            this.vButtonBrowseDel.TabIndex = 2;
            this.vButtonBrowseDel.Text = "&Supprimer";
            this.vToolTip.SetToolTip(this.vButtonBrowseDel, "Supprime l'enregistrement actuellement sélectionné");
            this.vButtonBrowseDel.UseVisualStyleBackColor = true;
            // 
            // browseCb
            // 
            this.browseCb.ActiveLecture = false;
            this.browseCb.AllowDrop = true;
            this.browseCb.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.browseCb.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browseCb.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browseCb.BCreer = null;
            this.browseCb.BLien = null;
            this.browseCb.BModifier = this.vButtonBrowseModif;
            this.browseCb.BSelect = null;
            this.browseCb.BSupprimer = this.vButtonBrowseDel;
            this.browseCb.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColCode,
            this.bColPV,
            this.bColCodeModele,
            this.bColLibModele,
            this.bColLibCritere,
            this.bColNiv1,
            this.bColNiv2,
            this.bColNiv3,
            this.bColNiv4,
            this.bColTaille,
            this.bColMarque,
            this.bColRFS,
            this.bColCat1,
            this.bColCat2,
            this.bColCat3,
            this.bColCat4});
            this.browseCb.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browseCb.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browseCb.ColorGrille = System.Drawing.Color.LightGray;
            this.browseCb.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.browseCb.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browseCb.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.browseCb.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browseCb.DesActiveFiltre = true;
            this.browseCb.FenetrePop = false;
            this.browseCb.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browseCb.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browseCb.LinkedTabForms = null;
            this.browseCb.Location = new System.Drawing.Point(9, 19);
            this.browseCb.Name = "browseCb";
            this.browseCb.SelectNiveauTree = 0;
            this.browseCb.SelectParClickDroit = true;
            this.browseCb.Size = new System.Drawing.Size(537, 161);
            this.browseCb.SqlAddOrder = "p.no_prixcode";
            this.browseCb.SqlAddTable = resources.GetString("browseCb.SqlAddTable");
            this.browseCb.SqlAddWhereAvancer = "";
            this.browseCb.SqlChampDeReference = "p.no_prixcode";
            this.browseCb.SqlHavingFiltre = "";
            this.browseCb.SQLLien = "";
            this.browseCb.SupportLocalization = false;
            this.browseCb.TabIndex = 0;
            this.browseCb.TailleHeader = 20;
            this.browseCb.Tailleligne = 18;
            this.browseCb.TailleSupHeader = 20;
            this.browseCb.Text = "browseCb";
            this.vToolTip.SetToolTip(this.browseCb, "");
            this.browseCb.TreeColumn = null;
            this.browseCb.TypeFormSaisie = "";
            this.browseCb.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.browseCb_SelectedIndexChanged);
            this.browseCb.EventModification += new Listes.EventData(this.browseCb_EventModification);
            this.browseCb.EventSuppression += new Listes.EventData(this.browseCb_EventSuppression);
            // 
            // bColCode
            // 
            this.bColCode.ChampSQL = "p.code";
            this.bColCode.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCode.ColForeColor = System.Drawing.Color.Black;
            this.bColCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCode.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCode.FormatChamp = Listes.ColumnCasing.Code;
            this.bColCode.IconPackImg = null;
            this.bColCode.ListView = this.browseCb;
            this.bColCode.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCode.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCode.Text = "Codes barres";
            this.bColCode.Width = 150;
            // 
            // bColPV
            // 
            this.bColPV.ChampSQL = "p.PV";
            this.bColPV.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColPV.ColForeColor = System.Drawing.Color.Black;
            this.bColPV.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColPV.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColPV.FormatChamp = Listes.ColumnCasing.Prix;
            this.bColPV.IconPackImg = null;
            this.bColPV.ListView = this.browseCb;
            this.bColPV.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColPV.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColPV.Text = "Prix de vente";
            this.bColPV.Width = 70;
            // 
            // bColCodeModele
            // 
            this.bColCodeModele.ChampSQL = "mod.code_modele";
            this.bColCodeModele.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCodeModele.ColForeColor = System.Drawing.Color.Black;
            this.bColCodeModele.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCodeModele.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCodeModele.IconPackImg = null;
            this.bColCodeModele.ListView = this.browseCb;
            this.bColCodeModele.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCodeModele.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCodeModele.Text = "Code modèle";
            this.bColCodeModele.Width = 70;
            // 
            // bColLibModele
            // 
            this.bColLibModele.ChampSQL = "mod.libelle";
            this.bColLibModele.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColLibModele.ColForeColor = System.Drawing.Color.Black;
            this.bColLibModele.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColLibModele.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColLibModele.IconPackImg = null;
            this.bColLibModele.ListView = this.browseCb;
            this.bColLibModele.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColLibModele.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColLibModele.Text = "Libellé modèle";
            this.bColLibModele.Width = 70;
            // 
            // bColLibCritere
            // 
            this.bColLibCritere.ChampSQL = "crit.libelle";
            this.bColLibCritere.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColLibCritere.ColForeColor = System.Drawing.Color.Black;
            this.bColLibCritere.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColLibCritere.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColLibCritere.IconPackImg = null;
            this.bColLibCritere.ListView = this.browseCb;
            this.bColLibCritere.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColLibCritere.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColLibCritere.Text = "Libellé critère";
            this.bColLibCritere.Width = 70;
            // 
            // bColNiv1
            // 
            this.bColNiv1.ChampSQL = "n1.libelle";
            this.bColNiv1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiv1.ColForeColor = System.Drawing.Color.Black;
            this.bColNiv1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiv1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColNiv1.IconPackImg = null;
            this.bColNiv1.ListView = this.browseCb;
            this.bColNiv1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColNiv1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiv1.Text = "Niveau 1";
            this.bColNiv1.Width = 60;
            // 
            // bColNiv2
            // 
            this.bColNiv2.ChampSQL = "n2.libelle";
            this.bColNiv2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiv2.ColForeColor = System.Drawing.Color.Black;
            this.bColNiv2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiv2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColNiv2.IconPackImg = null;
            this.bColNiv2.ListView = this.browseCb;
            this.bColNiv2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColNiv2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiv2.Text = "Niveau 2";
            this.bColNiv2.Width = 60;
            // 
            // bColNiv3
            // 
            this.bColNiv3.ChampSQL = "n3.libelle";
            this.bColNiv3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiv3.ColForeColor = System.Drawing.Color.Black;
            this.bColNiv3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiv3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColNiv3.IconPackImg = null;
            this.bColNiv3.ListView = this.browseCb;
            this.bColNiv3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColNiv3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiv3.Text = "Niveau 3";
            this.bColNiv3.Width = 60;
            // 
            // bColNiv4
            // 
            this.bColNiv4.ChampSQL = "n4.libelle";
            this.bColNiv4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiv4.ColForeColor = System.Drawing.Color.Black;
            this.bColNiv4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiv4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColNiv4.IconPackImg = null;
            this.bColNiv4.ListView = this.browseCb;
            this.bColNiv4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColNiv4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColNiv4.Text = "Niveau 4";
            this.bColNiv4.Width = 60;
            // 
            // bColTaille
            // 
            this.bColTaille.ChampSQL = "lt.libelle";
            this.bColTaille.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColTaille.ColForeColor = System.Drawing.Color.Black;
            this.bColTaille.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColTaille.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColTaille.IconPackImg = null;
            this.bColTaille.ListView = this.browseCb;
            this.bColTaille.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColTaille.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColTaille.Text = "Taille";
            this.bColTaille.Width = 50;
            // 
            // bColMarque
            // 
            this.bColMarque.ChampSQL = "marq.nom";
            this.bColMarque.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColMarque.ColForeColor = System.Drawing.Color.Black;
            this.bColMarque.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColMarque.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColMarque.IconPackImg = null;
            this.bColMarque.ListView = this.browseCb;
            this.bColMarque.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColMarque.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColMarque.Text = "Marque";
            this.bColMarque.Width = 60;
            // 
            // bColRFS
            // 
            this.bColRFS.ChampSQL = "rfs.libelle";
            this.bColRFS.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColRFS.ColForeColor = System.Drawing.Color.Black;
            this.bColRFS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColRFS.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColRFS.IconPackImg = null;
            this.bColRFS.ListView = this.browseCb;
            this.bColRFS.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColRFS.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColRFS.Text = "Sous famille";
            this.bColRFS.Width = 60;
            // 
            // bColCat1
            // 
            this.bColCat1.ChampSQL = "c1.libelle";
            this.bColCat1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCat1.ColForeColor = System.Drawing.Color.Black;
            this.bColCat1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCat1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCat1.IconPackImg = null;
            this.bColCat1.ListView = this.browseCb;
            this.bColCat1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCat1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCat1.Text = "Catégorie 1";
            this.bColCat1.Width = 60;
            // 
            // bColCat2
            // 
            this.bColCat2.ChampSQL = "c2.libelle";
            this.bColCat2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCat2.ColForeColor = System.Drawing.Color.Black;
            this.bColCat2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCat2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCat2.IconPackImg = null;
            this.bColCat2.ListView = this.browseCb;
            this.bColCat2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCat2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCat2.Text = "Catégorie 2";
            this.bColCat2.Width = 60;
            // 
            // bColCat3
            // 
            this.bColCat3.ChampSQL = "c3.libelle";
            this.bColCat3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCat3.ColForeColor = System.Drawing.Color.Black;
            this.bColCat3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCat3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCat3.IconPackImg = null;
            this.bColCat3.ListView = this.browseCb;
            this.bColCat3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCat3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCat3.Text = "Catégorie 3";
            this.bColCat3.Width = 60;
            // 
            // bColCat4
            // 
            this.bColCat4.ChampSQL = "c4.libelle";
            this.bColCat4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCat4.ColForeColor = System.Drawing.Color.Black;
            this.bColCat4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCat4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColCat4.IconPackImg = null;
            this.bColCat4.ListView = this.browseCb;
            this.bColCat4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColCat4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColCat4.Text = "Catégorie 4";
            this.bColCat4.Width = 60;
            // 
            // vGroupBoxListCB
            // 
            this.vGroupBoxListCB.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBoxListCB.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxListCB.Controls.Add(this.browseCb);
            this.vGroupBoxListCB.Controls.Add(this.vButtonBrowseDel);
            this.vGroupBoxListCB.Controls.Add(this.vButtonBrowseModif);
            this.vGroupBoxListCB.Location = new System.Drawing.Point(0, 0);
            this.vGroupBoxListCB.Name = "vGroupBoxListCB";
            this.vGroupBoxListCB.Size = new System.Drawing.Size(552, 215);
            this.vGroupBoxListCB.TabIndex = 1;
            this.vGroupBoxListCB.TabStop = false;
            this.vGroupBoxListCB.Text = "Codes barres déjà saisis";
            this.vToolTip.SetToolTip(this.vGroupBoxListCB, "");
            // 
            // vRetractGroup21
            // 
            this.vRetractGroup21.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.vRetractGroup21.BackColor = System.Drawing.SystemColors.Control;
            this.vRetractGroup21.Dock = System.Windows.Forms.DockStyle.Top;
            this.vRetractGroup21.Location = new System.Drawing.Point(0, 0);
            this.vRetractGroup21.MinimumSize = new System.Drawing.Size(1, 1);
            this.vRetractGroup21.Name = "vRetractGroup21";
            this.vRetractGroup21.Size = new System.Drawing.Size(552, 159);
            this.vRetractGroup21.TabIndex = 0;
            this.vRetractGroup21.Title = "Entête de la saisie";
            this.vToolTip.SetToolTip(this.vRetractGroup21, "");
            // 
            // vRetractGroup21.vPanelContainer
            // 
            this.vRetractGroup21.vPanelContainer.BackColor = System.Drawing.SystemColors.Control;
            this.vRetractGroup21.vPanelContainer.Controls.Add(this.vPanelEnteteFields);
            this.vRetractGroup21.vPanelContainer.Controls.Add(this.vButtonEntModif);
            this.vRetractGroup21.vPanelContainer.Controls.Add(this.vButtonEntSave);
            this.vRetractGroup21.vPanelContainer.Location = new System.Drawing.Point(18, 21);
            this.vRetractGroup21.vPanelContainer.Name = "_vPanelContainer";
            this.vRetractGroup21.vPanelContainer.Size = new System.Drawing.Size(534, 138);
            this.vRetractGroup21.vPanelContainer.TabIndex = 2;
            this.vToolTip.SetToolTip(this.vRetractGroup21.vPanelContainer, "");
            // 
            // vPanelEnteteFields
            // 
            this.vPanelEnteteFields.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelEnteteFields.Controls.Add(this.vCheckBoxSolde);
            this.vPanelEnteteFields.Controls.Add(this.vCheckBoxTousMag);
            this.vPanelEnteteFields.Controls.Add(this.vLabelPlanSolde);
            this.vPanelEnteteFields.Controls.Add(this.avRechFilePlanSolde);
            this.vPanelEnteteFields.Controls.Add(this.vLabelTarification);
            this.vPanelEnteteFields.Controls.Add(this.avRechFileTarification);
            this.vPanelEnteteFields.Controls.Add(this.vLabelDate);
            this.vPanelEnteteFields.Controls.Add(this.vLabelLib);
            this.vPanelEnteteFields.Controls.Add(this.avDate);
            this.vPanelEnteteFields.Controls.Add(this.vLabelColl);
            this.vPanelEnteteFields.Controls.Add(this.schemaTextBoxLib);
            this.vPanelEnteteFields.Controls.Add(this.AvRechFileCollection);
            this.vPanelEnteteFields.Controls.Add(this.vLabelMag);
            this.vPanelEnteteFields.Controls.Add(this.AvRechFileMagasin);
            this.vPanelEnteteFields.Dock = System.Windows.Forms.DockStyle.Top;
            this.vPanelEnteteFields.Enabled = false;
            this.vPanelEnteteFields.Location = new System.Drawing.Point(0, 0);
            this.vPanelEnteteFields.Name = "vPanelEnteteFields";
            this.vPanelEnteteFields.Size = new System.Drawing.Size(534, 107);
            this.vPanelEnteteFields.TabIndex = 0;
            this.vToolTip.SetToolTip(this.vPanelEnteteFields, "");
            // 
            // vCheckBoxSolde
            // 
            this.vCheckBoxSolde.AutoSize = true;
            this.vCheckBoxSolde.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxSolde.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.vCheckBoxSolde.ImageFromIconPack = null;
            this.vCheckBoxSolde.Location = new System.Drawing.Point(416, 87);
            this.vCheckBoxSolde.Name = "vCheckBoxSolde";
            this.vCheckBoxSolde.Size = new System.Drawing.Size(116, 17);
            this.vCheckBoxSolde.TabIndex = 11;
            this.vCheckBoxSolde.Text = "Prix de vente sol&dé";
            this.vToolTip.SetToolTip(this.vCheckBoxSolde, "Coche pour changer le prix de vente en solde");
            this.vCheckBoxSolde.UseVisualStyleBackColor = true;
            this.vCheckBoxSolde.CheckedChanged += new System.EventHandler(this.vCheckBoxSolde_CheckedChanged);
            // 
            // vCheckBoxTousMag
            // 
            this.vCheckBoxTousMag.AutoSize = true;
            this.vCheckBoxTousMag.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxTousMag.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.vCheckBoxTousMag.ImageFromIconPack = null;
            this.vCheckBoxTousMag.Location = new System.Drawing.Point(235, 87);
            this.vCheckBoxTousMag.Name = "vCheckBoxTousMag";
            this.vCheckBoxTousMag.Size = new System.Drawing.Size(113, 17);
            this.vCheckBoxTousMag.TabIndex = 8;
            this.vCheckBoxTousMag.Text = "To&us les magasins";
            this.vToolTip.SetToolTip(this.vCheckBoxTousMag, "Coche si tous les magasins sont concernés par le changement de prix");
            this.vCheckBoxTousMag.UseVisualStyleBackColor = true;
            this.vCheckBoxTousMag.CheckedChanged += new System.EventHandler(this.vCheckBoxTousMag_CheckedChanged);
            // 
            // vLabelPlanSolde
            // 
            this.vLabelPlanSolde.AutoSize = true;
            this.vLabelPlanSolde.BackColor = System.Drawing.Color.Transparent;
            this.vLabelPlanSolde.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelPlanSolde.Location = new System.Drawing.Point(365, 42);
            this.vLabelPlanSolde.Name = "vLabelPlanSolde";
            this.vLabelPlanSolde.Size = new System.Drawing.Size(71, 13);
            this.vLabelPlanSolde.TabIndex = 12;
            this.vLabelPlanSolde.Text = "&Plan de solde";
            this.vToolTip.SetToolTip(this.vLabelPlanSolde, "");
            // 
            // avRechFilePlanSolde
            // 
            this.avRechFilePlanSolde.BackColor = System.Drawing.SystemColors.Control;
            this.avRechFilePlanSolde.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFilePlanSolde.IgnoreRef = "";
            this.avRechFilePlanSolde.Location = new System.Drawing.Point(368, 60);
            this.avRechFilePlanSolde.Name = "avRechFilePlanSolde";
            this.avRechFilePlanSolde.PreActiveRechereche = false;
            this.avRechFilePlanSolde.Size = new System.Drawing.Size(164, 21);
            this.avRechFilePlanSolde.SqlAddTable = "entsol";
            this.avRechFilePlanSolde.SqlChampDeReference = "no_entsol";
            this.avRechFilePlanSolde.TabIndex = 13;
            this.avRechFilePlanSolde.TableToUse = RenraLix.AvRechFile.table.Entsol;
            this.avRechFilePlanSolde.Titre = "";
            this.vToolTip.SetToolTip(this.avRechFilePlanSolde, "");
            // 
            // vLabelTarification
            // 
            this.vLabelTarification.AutoSize = true;
            this.vLabelTarification.BackColor = System.Drawing.Color.Transparent;
            this.vLabelTarification.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelTarification.Location = new System.Drawing.Point(365, 0);
            this.vLabelTarification.Name = "vLabelTarification";
            this.vLabelTarification.Size = new System.Drawing.Size(59, 13);
            this.vLabelTarification.TabIndex = 4;
            this.vLabelTarification.Text = "&Tarification";
            this.vToolTip.SetToolTip(this.vLabelTarification, "");
            // 
            // avRechFileTarification
            // 
            this.avRechFileTarification.BackColor = System.Drawing.SystemColors.Control;
            this.avRechFileTarification.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFileTarification.IgnoreRef = "";
            this.avRechFileTarification.Location = new System.Drawing.Point(368, 17);
            this.avRechFileTarification.Name = "avRechFileTarification";
            this.avRechFileTarification.PreActiveRechereche = false;
            this.avRechFileTarification.Size = new System.Drawing.Size(164, 21);
            this.avRechFileTarification.TabIndex = 5;
            this.avRechFileTarification.TableToUse = RenraLix.AvRechFile.table.Tarification;
            this.avRechFileTarification.Titre = "";
            this.vToolTip.SetToolTip(this.avRechFileTarification, "");
            // 
            // vLabelDate
            // 
            this.vLabelDate.AutoSize = true;
            this.vLabelDate.BackColor = System.Drawing.Color.Transparent;
            this.vLabelDate.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelDate.Location = new System.Drawing.Point(-3, 0);
            this.vLabelDate.Name = "vLabelDate";
            this.vLabelDate.Size = new System.Drawing.Size(30, 13);
            this.vLabelDate.TabIndex = 0;
            this.vLabelDate.Text = "&Date";
            this.vToolTip.SetToolTip(this.vLabelDate, "");
            // 
            // vLabelLib
            // 
            this.vLabelLib.AutoSize = true;
            this.vLabelLib.BackColor = System.Drawing.Color.Transparent;
            this.vLabelLib.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelLib.Location = new System.Drawing.Point(-3, 43);
            this.vLabelLib.Name = "vLabelLib";
            this.vLabelLib.Size = new System.Drawing.Size(37, 13);
            this.vLabelLib.TabIndex = 6;
            this.vLabelLib.Text = "&Libellé";
            this.vToolTip.SetToolTip(this.vLabelLib, "");
            // 
            // avDate
            // 
            this.avDate.BackColor = System.Drawing.SystemColors.Control;
            this.avDate.DateMin = null;
            this.avDate.Location = new System.Drawing.Point(0, 17);
            this.avDate.Name = "avDate";
            this.avDate.Size = new System.Drawing.Size(160, 21);
            this.avDate.TabIndex = 1;
            this.vToolTip.SetToolTip(this.avDate, "");
            // 
            // vLabelColl
            // 
            this.vLabelColl.AutoSize = true;
            this.vLabelColl.BackColor = System.Drawing.Color.Transparent;
            this.vLabelColl.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelColl.Location = new System.Drawing.Point(181, 0);
            this.vLabelColl.Name = "vLabelColl";
            this.vLabelColl.Size = new System.Drawing.Size(53, 13);
            this.vLabelColl.TabIndex = 2;
            this.vLabelColl.Text = "&Collection";
            this.vToolTip.SetToolTip(this.vLabelColl, "");
            // 
            // schemaTextBoxLib
            // 
            this.schemaTextBoxLib.ForceColor = false;
            this.schemaTextBoxLib.Location = new System.Drawing.Point(0, 60);
            this.schemaTextBoxLib.Name = "schemaTextBoxLib";
            this.schemaTextBoxLib.Size = new System.Drawing.Size(160, 20);
            this.schemaTextBoxLib.TabIndex = 7;
            this.vToolTip.SetToolTip(this.schemaTextBoxLib, "");
            // 
            // AvRechFileCollection
            // 
            this.AvRechFileCollection.BackColor = System.Drawing.SystemColors.Control;
            this.AvRechFileCollection.FormSize = new System.Drawing.Size(0, 0);
            this.AvRechFileCollection.IgnoreRef = "";
            this.AvRechFileCollection.Location = new System.Drawing.Point(184, 17);
            this.AvRechFileCollection.Name = "AvRechFileCollection";
            this.AvRechFileCollection.PreActiveRechereche = false;
            this.AvRechFileCollection.Size = new System.Drawing.Size(164, 21);
            this.AvRechFileCollection.TabIndex = 3;
            this.AvRechFileCollection.TableToUse = RenraLix.AvRechFile.table.Collection;
            this.AvRechFileCollection.Titre = "";
            this.vToolTip.SetToolTip(this.AvRechFileCollection, "");
            // 
            // vLabelMag
            // 
            this.vLabelMag.AutoSize = true;
            this.vLabelMag.BackColor = System.Drawing.Color.Transparent;
            this.vLabelMag.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelMag.Location = new System.Drawing.Point(181, 43);
            this.vLabelMag.Name = "vLabelMag";
            this.vLabelMag.Size = new System.Drawing.Size(47, 13);
            this.vLabelMag.TabIndex = 9;
            this.vLabelMag.Text = "Ma&gasin";
            this.vToolTip.SetToolTip(this.vLabelMag, "");
            // 
            // AvRechFileMagasin
            // 
            this.AvRechFileMagasin.BackColor = System.Drawing.SystemColors.Control;
            this.AvRechFileMagasin.FormSize = new System.Drawing.Size(0, 0);
            this.AvRechFileMagasin.IgnoreRef = "";
            this.AvRechFileMagasin.Location = new System.Drawing.Point(184, 60);
            this.AvRechFileMagasin.Name = "AvRechFileMagasin";
            this.AvRechFileMagasin.PreActiveRechereche = false;
            this.AvRechFileMagasin.Size = new System.Drawing.Size(164, 21);
            this.AvRechFileMagasin.TabIndex = 10;
            this.AvRechFileMagasin.TableToUse = RenraLix.AvRechFile.table.Magasin;
            this.AvRechFileMagasin.Titre = "";
            this.vToolTip.SetToolTip(this.AvRechFileMagasin, "");
            // 
            // vButtonEntModif
            // 
            this.vButtonEntModif.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonEntModif.Enabled = false;
            this.vButtonEntModif.IconSize = 32;
            this.vButtonEntModif.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonEntModif.ImageFromIconPack = "Modifier";
            this.vButtonEntModif.Location = new System.Drawing.Point(331, 112);
            this.vButtonEntModif.MultiLineLabel = true;
            this.vButtonEntModif.Name = "vButtonEntModif";
            this.vButtonEntModif.Size = new System.Drawing.Size(108, 23);
            this.vButtonEntModif.TabIndex = 1;
            this.vButtonEntModif.Text = "M&odifier l\'entête";
            this.vToolTip.SetToolTip(this.vButtonEntModif, "");
            this.vButtonEntModif.UseVisualStyleBackColor = true;
            this.vButtonEntModif.Click += new System.EventHandler(this.vButtonEntModif_Click);
            // 
            // vButtonEntSave
            // 
            this.vButtonEntSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonEntSave.Enabled = false;
            this.vButtonEntSave.IconSize = 32;
            this.vButtonEntSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonEntSave.ImageFromIconPack = "Ok";
            this.vButtonEntSave.Location = new System.Drawing.Point(445, 112);
            this.vButtonEntSave.MultiLineLabel = true;
            this.vButtonEntSave.Name = "vButtonEntSave";
            this.vButtonEntSave.Size = new System.Drawing.Size(87, 23);
            this.vButtonEntSave.TabIndex = 2;
            this.vButtonEntSave.Text = "&Enregistrer";
            this.vToolTip.SetToolTip(this.vButtonEntSave, "");
            this.vButtonEntSave.UseVisualStyleBackColor = true;
            this.vButtonEntSave.Click += new System.EventHandler(this.vButtonEntSave_Click);
            // 
            // vPanelSaisieCB
            // 
            this.vPanelSaisieCB.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelSaisieCB.Controls.Add(this.vGroupBoxListCB);
            this.vPanelSaisieCB.Controls.Add(this.vGroupBoxNewCB);
            this.vPanelSaisieCB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vPanelSaisieCB.Location = new System.Drawing.Point(0, 169);
            this.vPanelSaisieCB.Name = "vPanelSaisieCB";
            this.vPanelSaisieCB.Size = new System.Drawing.Size(552, 275);
            this.vPanelSaisieCB.TabIndex = 2;
            this.vToolTip.SetToolTip(this.vPanelSaisieCB, "");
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
            this.vButtonFermer.Location = new System.Drawing.Point(489, 462);
            this.vButtonFermer.MultiLineLabel = true;
            this.vButtonFermer.Name = "vButtonFermer";
            this.vButtonFermer.Size = new System.Drawing.Size(75, 23);
            this.vButtonFermer.TabIndex = 3;
            this.vButtonFermer.Text = "&Fermer";
            this.vToolTip.SetToolTip(this.vButtonFermer, "Ferme la fenêtre");
            this.vButtonFermer.UseVisualStyleBackColor = true;
            this.vButtonFermer.Click += new System.EventHandler(this.vButtonFermer_Click);
            // 
            // vPanelMain
            // 
            this.vPanelMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vPanelMain.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelMain.Controls.Add(this.vPanelSaisieCB);
            this.vPanelMain.Controls.Add(this.vSeparator1);
            this.vPanelMain.Controls.Add(this.vRetractGroup21);
            this.vPanelMain.Location = new System.Drawing.Point(12, 12);
            this.vPanelMain.Name = "vPanelMain";
            this.vPanelMain.Size = new System.Drawing.Size(552, 444);
            this.vPanelMain.TabIndex = 4;
            this.vToolTip.SetToolTip(this.vPanelMain, "");
            // 
            // SaisieChgPrix
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.vButtonFermer;
            this.ClientSize = new System.Drawing.Size(576, 499);
            this.Controls.Add(this.vPanelMain);
            this.Controls.Add(this.vButtonFermer);
            this.MinimumSize = new System.Drawing.Size(592, 535);
            this.Name = "SaisieChgPrix";
            this.Text = "Saisie des codes barres de changement de prix";
            this.vToolTip.SetToolTip(this, "");
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SaisieChgPrix_FormClosing);
            this.vGroupBoxNewCB.ResumeLayout(false);
            this.vGroupBoxNewCB.PerformLayout();
            this.vGroupBoxListCB.ResumeLayout(false);
            this.vRetractGroup21.vPanelContainer.ResumeLayout(false);
            this.vRetractGroup21.ResumeLayout(false);
            this.vRetractGroup21.PerformLayout();
            this.vPanelEnteteFields.ResumeLayout(false);
            this.vPanelEnteteFields.PerformLayout();
            this.vPanelSaisieCB.ResumeLayout(false);
            this.vPanelMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private MelnoBex.VSeparator vSeparator1;
        private MelnoBex.VGroupBox vGroupBoxNewCB;
        private MelnoBex.VGroupBox vGroupBoxListCB;
        private Browse.BrowseColumnHeader bColCode;
        private MelnoBex.VLabel vLabelPV;
        private LienSGBDM.UIs.SchemaNumericUpDown schemaNumUpDownPV;
        private Browse.BrowseColumnHeader bColPV;
        private Browse.BrowseColumnHeader bColCodeModele;
        private Browse.BrowseColumnHeader bColLibModele;
        private Browse.BrowseColumnHeader bColLibCritere;
        private Browse.BrowseColumnHeader bColNiv1;
        private Browse.BrowseColumnHeader bColNiv2;
        private Browse.BrowseColumnHeader bColNiv3;
        private Browse.BrowseColumnHeader bColNiv4;
        private Browse.BrowseColumnHeader bColTaille;
        private Browse.BrowseColumnHeader bColMarque;
        private Browse.BrowseColumnHeader bColRFS;
        private Browse.BrowseColumnHeader bColCat1;
        private Browse.BrowseColumnHeader bColCat2;
        private Browse.BrowseColumnHeader bColCat3;
        private Browse.BrowseColumnHeader bColCat4;
        private MelnoBex.VRetractGroup2 vRetractGroup21;
        private ObnoTor.AvDate avDate;
        private LienSGBDM.UIs.SchemaTextBox schemaTextBoxLib;
        private RenraLix.AvRechFile AvRechFileCollection;
        private RenraLix.AvRechFile AvRechFileMagasin;
        private MelnoBex.VLabel vLabelMag;
        private MelnoBex.VLabel vLabelColl;
        private MelnoBex.VLabel vLabelLib;
        private MelnoBex.VLabel vLabelDate;
        private MelnoBex.Templates.VButtonTemplate vButtonBrowseModif;
        private MelnoBex.Templates.VButtonTemplate vButtonBrowseDel;
        private Browse.Browse browseCb;
        private MelnoBex.VLabel vLabelCB;
        private MelnoBex.VPanel vPanelSaisieCB;
        private MelnoBex.VButton vButtonEntSave;
        private LectureCodeBarres.ControlCode controlCodeBarres;
        private MelnoBex.VButton vButtonEntModif;
        private MelnoBex.VPanel vPanelEnteteFields;
        private MelnoBex.Templates.VButtonTemplate vButtonFermer;
        private LienSGBDM.UIs.FileSchema fileSchemaCode;
        private MelnoBex.VLabel vLabelTarification;
        private RenraLix.AvRechFile avRechFileTarification;
        private MelnoBex.VLabel vLabelPlanSolde;
        private RenraLix.AvRechFile avRechFilePlanSolde;
        private MelnoBex.VCheckBox vCheckBoxTousMag;
        private MelnoBex.VCheckBox vCheckBoxSolde;
        private MelnoBex.VPanel vPanelMain;
    }
}
