namespace MReportDesigner.UI
{
    partial class ElementExportForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElementExportForm));
            this.browseColumnHeader7 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader8 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader9 = new Browse.BrowseColumnHeader();
            this.bColumnHeader1 = new Listes.BColumnHeader();
            this.bColumnHeader2 = new Listes.BColumnHeader();
            this.bColumnHeader3 = new Listes.BColumnHeader();
            this.vSeparator1 = new MelnoBex.VSeparator();
            this.vSeparator2 = new MelnoBex.VSeparator();
            this.vLabel1 = new MelnoBex.VLabel();
            this.vLabel2 = new MelnoBex.VLabel();
            this.vLabel3 = new MelnoBex.VLabel();
            this.vGroupBox1 = new MelnoBex.VGroupBox();
            this.vTextBox1 = new MelnoBex.VTextBox();
            this.avLangage1 = new RenraLix.AvLangage();
            this.renraLixLangue3 = new RenraLix.RenraLixLangue();
            this.renraLixLangue1 = new RenraLix.RenraLixLangue();
            this.vButtonAccept = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonCancel = new MelnoBex.Templates.VButtonTemplate();
            this.vExplainations1 = new MelnoBex.Templates.VExplainations();
            this.vGroupBox3 = new MelnoBex.VGroupBox();
            this.avRepertoire1 = new RenraLix.AvRepertoire();
            this.vTabControl1 = new MelnoBex.VTabControl();
            this.vTabPage1 = new MelnoBex.VTabPage();
            this.browse1 = new Browse.Browse();
            this.browseColumnHeader1 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader2 = new Browse.BrowseColumnHeader();
            this.vTabPage3 = new MelnoBex.VTabPage();
            this.browse3 = new Browse.Browse();
            this.browseColumnHeader3 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader4 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader5 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader6 = new Browse.BrowseColumnHeader();
            this.vGroupBox1.SuspendLayout();
            this.vGroupBox3.SuspendLayout();
            this.vTabControl1.SuspendLayout();
            this.vTabPage1.SuspendLayout();
            this.vTabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // browseColumnHeader7
            // 
            this.browseColumnHeader7.ChampSQL = "libelle";
            this.browseColumnHeader7.CheckBox = true;
            this.browseColumnHeader7.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader7.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader7.IconPackImg = null;
            this.browseColumnHeader7.ImageIndex = 0;
            this.browseColumnHeader7.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader7.PosIndex = 0;
            this.browseColumnHeader7.Width = 200;
            // 
            // browseColumnHeader8
            // 
            this.browseColumnHeader8.ChampSQL = "loc_legend";
            this.browseColumnHeader8.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader8.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader8.IconPackImg = null;
            this.browseColumnHeader8.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader8.PosIndex = 1;
            this.browseColumnHeader8.Width = 300;
            // 
            // browseColumnHeader9
            // 
            this.browseColumnHeader9.ChampSQL = "Uid";
            this.browseColumnHeader9.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader9.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader9.FormatChamp = Listes.ColumnCasing.Upper;
            this.browseColumnHeader9.IconPackImg = null;
            this.browseColumnHeader9.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader9.PosIndex = 2;
            this.browseColumnHeader9.Width = 0;
            // 
            // bColumnHeader1
            // 
            this.bColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader1.IconPackImg = null;
            this.bColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader1.PosIndex = 0;
            this.bColumnHeader1.Width = 80;
            // 
            // bColumnHeader2
            // 
            this.bColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader2.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader2.IconPackImg = null;
            this.bColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader2.PosIndex = 1;
            this.bColumnHeader2.Width = 100;
            // 
            // bColumnHeader3
            // 
            this.bColumnHeader3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader3.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader3.IconPackImg = null;
            this.bColumnHeader3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader3.PosIndex = 2;
            this.bColumnHeader3.Width = 130;
            // 
            // vSeparator1
            // 
            this.vSeparator1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vSeparator1.BackColor = System.Drawing.SystemColors.Control;
            this.vSeparator1.ColorEnd = System.Drawing.SystemColors.Control;
            this.vSeparator1.ColorStart = System.Drawing.SystemColors.Control;
            this.vSeparator1.Location = new System.Drawing.Point(431, 368);
            this.vSeparator1.Name = "vSeparator1";
            this.vSeparator1.Size = new System.Drawing.Size(156, 10);
            this.vSeparator1.TabIndex = 5;
            this.vSeparator1.TabStop = false;
            this.vToolTip.SetToolTip(this.vSeparator1, "");
            // 
            // vSeparator2
            // 
            this.vSeparator2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.vSeparator2.BackColor = System.Drawing.SystemColors.Control;
            this.vSeparator2.ColorEnd = System.Drawing.SystemColors.Control;
            this.vSeparator2.ColorStart = System.Drawing.SystemColors.Control;
            this.vSeparator2.InverseColor = true;
            this.vSeparator2.Location = new System.Drawing.Point(12, 38);
            this.vSeparator2.Name = "vSeparator2";
            this.vSeparator2.Size = new System.Drawing.Size(575, 10);
            this.vSeparator2.TabIndex = 1;
            this.vSeparator2.TabStop = false;
            this.vToolTip.SetToolTip(this.vSeparator2, "");
            // 
            // vLabel1
            // 
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(235, 24);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(37, 13);
            this.vLabel1.TabIndex = 2;
            this.vLabel1.Text = "&Titre";
            this.vToolTip.SetToolTip(this.vLabel1, "");
            // 
            // vLabel2
            // 
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(6, 27);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(103, 13);
            this.vLabel2.TabIndex = 0;
            this.vLabel2.Text = "&Editeur du module:";
            this.vToolTip.SetToolTip(this.vLabel2, "");
            // 
            // vLabel3
            // 
            this.vLabel3.BackColor = System.Drawing.Color.Transparent;
            this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel3.Location = new System.Drawing.Point(7, 66);
            this.vLabel3.Name = "vLabel3";
            this.vLabel3.Size = new System.Drawing.Size(209, 13);
            this.vLabel3.TabIndex = 4;
            this.vLabel3.Text = "&Descriptif rapide des données exportées";
            this.vToolTip.SetToolTip(this.vLabel3, "");
            // 
            // vGroupBox1
            // 
            this.vGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox1.Controls.Add(this.vTextBox1);
            this.vGroupBox1.Controls.Add(this.avLangage1);
            this.vGroupBox1.Controls.Add(this.renraLixLangue3);
            this.vGroupBox1.Controls.Add(this.renraLixLangue1);
            this.vGroupBox1.Controls.Add(this.vLabel1);
            this.vGroupBox1.Controls.Add(this.vLabel2);
            this.vGroupBox1.Controls.Add(this.vLabel3);
            this.vGroupBox1.Location = new System.Drawing.Point(12, 54);
            this.vGroupBox1.Name = "vGroupBox1";
            this.vGroupBox1.Size = new System.Drawing.Size(575, 110);
            this.vGroupBox1.TabIndex = 2;
            this.vGroupBox1.TabStop = false;
            this.vGroupBox1.Text = "Information sur votre exportation";
            this.vToolTip.SetToolTip(this.vGroupBox1, "");
            // 
            // vTextBox1
            // 
            this.vTextBox1.ForceColor = false;
            this.vTextBox1.Location = new System.Drawing.Point(10, 43);
            this.vTextBox1.Name = "vTextBox1";
            this.vTextBox1.Size = new System.Drawing.Size(222, 20);
            this.vTextBox1.TabIndex = 1;
            this.vToolTip.SetToolTip(this.vTextBox1, "");
            // 
            // avLangage1
            // 
            this.avLangage1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.avLangage1.BackColor = System.Drawing.SystemColors.Control;
            this.avLangage1.Location = new System.Drawing.Point(430, 16);
            this.avLangage1.MaximumSize = new System.Drawing.Size(4000, 21);
            this.avLangage1.MinimumSize = new System.Drawing.Size(100, 21);
            this.avLangage1.Name = "avLangage1";
            this.avLangage1.Size = new System.Drawing.Size(139, 21);
            this.avLangage1.TabIndex = 6;
            this.vToolTip.SetToolTip(this.avLangage1, "");
            this.avLangage1.TypeList = RenraLix.AvLangage.AvLangageType.RensarenLanguages;
            // 
            // renraLixLangue3
            // 
            this.renraLixLangue3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.renraLixLangue3.ForceColor = false;
            this.renraLixLangue3.LangageSelector = this.avLangage1;
            this.renraLixLangue3.LangElement = ((LoadResources.LocalizableString)(resources.GetObject("renraLixLangue3.LangElement")));
            this.renraLixLangue3.Location = new System.Drawing.Point(10, 82);
            this.renraLixLangue3.Name = "renraLixLangue3";
            this.renraLixLangue3.Size = new System.Drawing.Size(559, 20);
            this.renraLixLangue3.TabIndex = 5;
            this.vToolTip.SetToolTip(this.renraLixLangue3, "");
            // 
            // renraLixLangue1
            // 
            this.renraLixLangue1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.renraLixLangue1.ForceColor = false;
            this.renraLixLangue1.LangageSelector = this.avLangage1;
            this.renraLixLangue1.LangElement = ((LoadResources.LocalizableString)(resources.GetObject("renraLixLangue1.LangElement")));
            this.renraLixLangue1.Location = new System.Drawing.Point(238, 43);
            this.renraLixLangue1.Name = "renraLixLangue1";
            this.renraLixLangue1.Size = new System.Drawing.Size(331, 20);
            this.renraLixLangue1.TabIndex = 3;
            this.vToolTip.SetToolTip(this.renraLixLangue1, "");
            // 
            // vButtonAccept
            // 
            this.vButtonAccept.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonAccept.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
            this.vButtonAccept.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.vButtonAccept.Enabled = false;
            this.vButtonAccept.IconSize = 32;
            this.vButtonAccept.Image = null;
            this.vButtonAccept.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonAccept.ImageFromIconPack = "Ok";
            this.vButtonAccept.Location = new System.Drawing.Point(431, 384);
            this.vButtonAccept.MultiLineLabel = true;
            this.vButtonAccept.Name = "vButtonAccept";
            this.vButtonAccept.Size = new System.Drawing.Size(75, 23);
            this.vButtonAccept.TabIndex = 5;
            this.vButtonAccept.Text = "&Valider";
            this.vToolTip.SetToolTip(this.vButtonAccept, "Valide les modifications et ferme la fenêtre");
            this.vButtonAccept.UseVisualStyleBackColor = true;
            this.vButtonAccept.Click += new System.EventHandler(this.vButtonTemplate1_Click);
            // 
            // vButtonCancel
            // 
            this.vButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonCancel.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
            this.vButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButtonCancel.IconSize = 32;
            this.vButtonCancel.Image = null;
            this.vButtonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonCancel.ImageFromIconPack = "Annuler";
            this.vButtonCancel.Location = new System.Drawing.Point(512, 384);
            this.vButtonCancel.MultiLineLabel = true;
            this.vButtonCancel.Name = "vButtonCancel";
            this.vButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.vButtonCancel.TabIndex = 6;
            this.vButtonCancel.Text = "&Annuler";
            this.vToolTip.SetToolTip(this.vButtonCancel, "Annule la modification des données et revient aux valeurs précédentes");
            this.vButtonCancel.UseVisualStyleBackColor = true;
            this.vButtonCancel.Click += new System.EventHandler(this.vButtonTemplate2_Click);
            // 
            // vExplainations1
            // 
            this.vExplainations1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.vExplainations1.BackColor = System.Drawing.Color.Transparent;
            this.vExplainations1.ColorFix = true;
            this.vExplainations1.ForeColor = System.Drawing.SystemColors.Highlight;
            this.vExplainations1.Image = null;
            this.vExplainations1.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.vExplainations1.Location = new System.Drawing.Point(9, 9);
            this.vExplainations1.Name = "vExplainations1";
            this.vExplainations1.Size = new System.Drawing.Size(578, 26);
            this.vExplainations1.TabIndex = 0;
            this.vExplainations1.Text = "Cette fenêtre vous permet d'exporter les éléments relatifs au gestionnaire d'analyses. Cochez les éléments que vous souhaitez exporter et cliquez sur le bouton \"valider\".";
            this.vExplainations1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vExplainations1, "");
            // 
            // vGroupBox3
            // 
            this.vGroupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBox3.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox3.Controls.Add(this.avRepertoire1);
            this.vGroupBox3.Location = new System.Drawing.Point(12, 361);
            this.vGroupBox3.Name = "vGroupBox3";
            this.vGroupBox3.Size = new System.Drawing.Size(413, 46);
            this.vGroupBox3.TabIndex = 3;
            this.vGroupBox3.TabStop = false;
            this.vGroupBox3.Text = "&Répertoire d'exportation";
            this.vToolTip.SetToolTip(this.vGroupBox3, "");
            // 
            // avRepertoire1
            // 
            this.avRepertoire1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.avRepertoire1.BackColor = System.Drawing.SystemColors.Control;
            this.avRepertoire1.Location = new System.Drawing.Point(6, 19);
            this.avRepertoire1.Name = "avRepertoire1";
            this.avRepertoire1.Repertoire = "";
            this.avRepertoire1.Size = new System.Drawing.Size(394, 20);
            this.avRepertoire1.TabIndex = 0;
            this.vToolTip.SetToolTip(this.avRepertoire1, "");
            // 
            // vTabControl1
            // 
            this.vTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.vTabControl1.Controls.Add(this.vTabPage1);
            this.vTabControl1.Controls.Add(this.vTabPage3);
            this.vTabControl1.Location = new System.Drawing.Point(12, 170);
            this.vTabControl1.Name = "vTabControl1";
            this.vTabControl1.SelectedIndex = 0;
            this.vTabControl1.Size = new System.Drawing.Size(575, 192);
            this.vTabControl1.TabIndex = 4;
            this.vToolTip.SetToolTip(this.vTabControl1, "");
            // 
            // vTabPage1
            // 
            this.vTabPage1.Controls.Add(this.browse1);
            this.vTabPage1.Location = new System.Drawing.Point(4, 22);
            this.vTabPage1.Name = "vTabPage1";
            this.vTabPage1.Size = new System.Drawing.Size(567, 166);
            this.vTabPage1.TabIndex = 0;
            this.vTabPage1.Text = "Analyses";
            this.vToolTip.SetToolTip(this.vTabPage1, "");
            // 
            // browse1
            // 
            this.browse1.AllowDrop = true;
            this.browse1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.browse1.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browse1.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browse1.BCreer = null;
            this.browse1.BLien = null;
            this.browse1.BModifier = null;
            this.browse1.BSelect = null;
            this.browse1.BSupprimer = null;
            this.browse1.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browse1.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browse1.ColorGrille = System.Drawing.Color.LightGray;
            this.browse1.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
            this.browse1.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browse1.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
            this.browse1.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browse1.Columns.AddRange(new Listes.BColumnHeader[] {
            this.browseColumnHeader1,
            this.browseColumnHeader2});
            this.browse1.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browse1.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browse1.LinkedTabForms = null;
            this.browse1.Location = new System.Drawing.Point(3, 0);
            this.browse1.Name = "browse1";
            this.browse1.Size = new System.Drawing.Size(561, 163);
            this.browse1.SqlAddColSelect = "Xml_def";
            this.browse1.SqlAddTable = "mr_report";
            this.browse1.SqlChampDeReference = "No_mr_report";
            this.browse1.SQLLien = "";
            this.browse1.SupportLocalization = true;
            this.browse1.TabIndex = 0;
            this.browse1.TailleHeader = 20;
            this.browse1.Tailleligne = 18;
            this.browse1.Text = "browse1";
            this.vToolTip.SetToolTip(this.browse1, "");
            this.browse1.TreeColumn = null;
            this.browse1.TypeFormSaisie = "";
            this.browse1.EvCheckBoxChange += new System.EventHandler<Listes.EventArgsCheckBox>(this.browse1_EvCheckBoxChange);
            // 
            // browseColumnHeader1
            // 
            this.browseColumnHeader1.ChampSQL = "Libelle";
            this.browseColumnHeader1.CheckBox = true;
            this.browseColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader1.IconPackImg = null;
            this.browseColumnHeader1.ImageIndex = 0;
            this.browseColumnHeader1.ListView = this.browse1;
            this.browseColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader1.PosIndex = 0;
            this.browseColumnHeader1.Text = "Nom de l'analyse";
            this.browseColumnHeader1.Width = 500;
            // 
            // browseColumnHeader2
            // 
            this.browseColumnHeader2.ChampSQL = "Uid_export";
            this.browseColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader2.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader2.FormatChamp = Listes.ColumnCasing.Upper;
            this.browseColumnHeader2.IconPackImg = null;
            this.browseColumnHeader2.ListView = this.browse1;
            this.browseColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader2.PosIndex = 1;
            this.browseColumnHeader2.Text = "GUID de l'analyse";
            this.browseColumnHeader2.Width = 0;
            // 
            // vTabPage3
            // 
            this.vTabPage3.Controls.Add(this.browse3);
            this.vTabPage3.Location = new System.Drawing.Point(4, 22);
            this.vTabPage3.Name = "vTabPage3";
            this.vTabPage3.Size = new System.Drawing.Size(567, 166);
            this.vTabPage3.TabIndex = 2;
            this.vTabPage3.Text = "Eléments d'éditions";
            this.vToolTip.SetToolTip(this.vTabPage3, "");
            // 
            // browse3
            // 
            this.browse3.AllowDrop = true;
            this.browse3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.browse3.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browse3.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browse3.BCreer = null;
            this.browse3.BLien = null;
            this.browse3.BModifier = null;
            this.browse3.BSelect = null;
            this.browse3.BSupprimer = null;
            this.browse3.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browse3.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browse3.ColorGrille = System.Drawing.Color.LightGray;
            this.browse3.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
            this.browse3.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browse3.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
            this.browse3.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browse3.Columns.AddRange(new Listes.BColumnHeader[] {
            this.browseColumnHeader3,
            this.browseColumnHeader4,
            this.browseColumnHeader5,
            this.browseColumnHeader6});
            this.browse3.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browse3.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browse3.LinkedTabForms = null;
            this.browse3.Location = new System.Drawing.Point(3, 3);
            this.browse3.Name = "browse3";
            this.browse3.Size = new System.Drawing.Size(561, 160);
            this.browse3.SqlAddColSelect = "e.xml_def, e.type_element";
            this.browse3.SqlAddTable = "mr_element AS e";
            this.browse3.SqlChampDeReference = "e.no_mr_element";
            this.browse3.SQLLien = "";
            this.browse3.SupportLocalization = true;
            this.browse3.TabIndex = 0;
            this.browse3.TailleHeader = 20;
            this.browse3.Tailleligne = 18;
            this.browse3.Text = "browse3";
            this.vToolTip.SetToolTip(this.browse3, "");
            this.browse3.TreeColumn = null;
            this.browse3.TypeFormSaisie = "";
            this.browse3.EvCheckBoxChange += new System.EventHandler<Listes.EventArgsCheckBox>(this.browse3_EvCheckBoxChange);
            // 
            // browseColumnHeader3
            // 
            this.browseColumnHeader3.ChampSQL = "libelle";
            this.browseColumnHeader3.CheckBox = true;
            this.browseColumnHeader3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader3.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader3.IconPackImg = null;
            this.browseColumnHeader3.ImageIndex = 0;
            this.browseColumnHeader3.ListView = this.browse3;
            this.browseColumnHeader3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader3.PosIndex = 0;
            this.browseColumnHeader3.Text = "Nom de l'élément";
            this.browseColumnHeader3.Width = 200;
            // 
            // browseColumnHeader4
            // 
            this.browseColumnHeader4.ChampSQL = "loc_titre";
            this.browseColumnHeader4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader4.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader4.FormatChamp = Listes.ColumnCasing.Upper;
            this.browseColumnHeader4.IconPackImg = null;
            this.browseColumnHeader4.ListView = this.browse3;
            this.browseColumnHeader4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader4.PosIndex = 1;
            this.browseColumnHeader4.Text = "Abréviation";
            this.browseColumnHeader4.Width = 100;
            // 
            // browseColumnHeader5
            // 
            this.browseColumnHeader5.ChampSQL = "loc_legend";
            this.browseColumnHeader5.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader5.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader5.IconPackImg = null;
            this.browseColumnHeader5.ListView = this.browse3;
            this.browseColumnHeader5.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader5.PosIndex = 2;
            this.browseColumnHeader5.Text = "Légende de l'élément";
            this.browseColumnHeader5.Width = 400;
            // 
            // browseColumnHeader6
            // 
            this.browseColumnHeader6.ChampSQL = "Uid";
            this.browseColumnHeader6.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader6.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader6.FormatChamp = Listes.ColumnCasing.Upper;
            this.browseColumnHeader6.IconPackImg = null;
            this.browseColumnHeader6.ListView = this.browse3;
            this.browseColumnHeader6.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader6.PosIndex = 3;
            this.browseColumnHeader6.Text = "GUID de l'élément";
            this.browseColumnHeader6.Width = 0;
            // 
            // ElementExportForm
            // 
            this.AcceptButton = this.vButtonAccept;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.vButtonCancel;
            this.ClientSize = new System.Drawing.Size(599, 419);
            this.Controls.Add(this.vTabControl1);
            this.Controls.Add(this.vGroupBox3);
            this.Controls.Add(this.vExplainations1);
            this.Controls.Add(this.vButtonCancel);
            this.Controls.Add(this.vButtonAccept);
            this.Controls.Add(this.vGroupBox1);
            this.Controls.Add(this.vSeparator2);
            this.Controls.Add(this.vSeparator1);
            this.MinimumSize = new System.Drawing.Size(607, 453);
            this.Name = "ElementExportForm";
            this.Text = "Exporter une distribution d'éléments";
            this.vToolTip.SetToolTip(this, "");
            this.vGroupBox1.ResumeLayout(false);
            this.vGroupBox1.PerformLayout();
            this.vGroupBox3.ResumeLayout(false);
            this.vTabControl1.ResumeLayout(false);
            this.vTabPage1.ResumeLayout(false);
            this.vTabPage3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private MelnoBex.VSeparator vSeparator1;
        private MelnoBex.VSeparator vSeparator2;
        private MelnoBex.VLabel vLabel1;
        private MelnoBex.VLabel vLabel2;
        private MelnoBex.VLabel vLabel3;
        private MelnoBex.VGroupBox vGroupBox1;
        private RenraLix.RenraLixLangue renraLixLangue3;
        private RenraLix.RenraLixLangue renraLixLangue1;
        private RenraLix.AvLangage avLangage1;
        private MelnoBex.Templates.VButtonTemplate vButtonAccept;
        private MelnoBex.Templates.VButtonTemplate vButtonCancel;
        private MelnoBex.Templates.VExplainations vExplainations1;
        private MelnoBex.VGroupBox vGroupBox3;
        private RenraLix.AvRepertoire avRepertoire1;
        private Listes.BColumnHeader bColumnHeader1;
        private Listes.BColumnHeader bColumnHeader2;
        private Listes.BColumnHeader bColumnHeader3;
        private MelnoBex.VTextBox vTextBox1;
        private MelnoBex.VTabControl vTabControl1;
        private MelnoBex.VTabPage vTabPage1;
        private MelnoBex.VTabPage vTabPage3;
        private Browse.Browse browse1;
        private Browse.Browse browse3;
        private Browse.BrowseColumnHeader browseColumnHeader1;
        private Browse.BrowseColumnHeader browseColumnHeader2;
        private Browse.BrowseColumnHeader browseColumnHeader3;
        private Browse.BrowseColumnHeader browseColumnHeader4;
        private Browse.BrowseColumnHeader browseColumnHeader5;
        private Browse.BrowseColumnHeader browseColumnHeader6;
        private Browse.BrowseColumnHeader browseColumnHeader7;
        private Browse.BrowseColumnHeader browseColumnHeader8;
        private Browse.BrowseColumnHeader browseColumnHeader9;
    }
}
