namespace MReportDesigner.UI.Manager
{
    partial class ReportConfig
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportConfig));
            this.bListViewEdt = new MReportDesigner.Manager.CategoriseurAnalyses();
            this.vButtonTemplateOK = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonTemplateCancel = new MelnoBex.Templates.VButtonTemplate();
            this.vTabControl1 = new MelnoBex.VTabControl();
            this.vTabAnalyse = new MelnoBex.VTabPage();
            this.vSplitContainer3 = new MelnoBex.VSplitContainer();
            this.vSplitContainer2 = new MelnoBex.VSplitContainer();
            this.vGroupBox1 = new MelnoBex.VGroupBox();
            this.vGroupBox2 = new MelnoBex.VGroupBox();
            this.vExplainations5 = new MelnoBex.VLabel();
            this.filtersControl1 = new ExtractionWindow.FiltersControl();
            this.vTabGeneral = new MelnoBex.VTabPage();
            this.vGroupBox6 = new MelnoBex.VGroupBox();
            this.avComboBoxEnumGraph = new MelnoBex.AvComboBoxEnum();
            this.vCheckBoxPublic = new MelnoBex.VCheckBox();
            this.vGroupBox5 = new MelnoBex.VGroupBox();
            this.renraLixNotes = new RenraLix.RenraLixLangue();
            this.avLangage1 = new RenraLix.AvLangage();
            this.vGroupBox4 = new MelnoBex.VGroupBox();
            this.vExplainations6 = new MelnoBex.Templates.VExplainations();
            this.vButtonFFilters = new MelnoBex.VButton();
            this.vLabel3 = new MelnoBex.VLabel();
            this.vGroupBox3 = new MelnoBex.VGroupBox();
            this.renraLixPath = new RenraLix.RenraLixLangue();
            this.vLabel4 = new MelnoBex.VLabel();
            this.vLabel2 = new MelnoBex.VLabel();
            this.vLabel1 = new MelnoBex.VLabel();
            this.renraLixTitre = new RenraLix.RenraLixLangue();
            this.vTabTotaux = new MelnoBex.VTabPage();
            this.vSplitContainer1 = new MelnoBex.VSplitContainer();
            this.vGroupBoxLevels = new MelnoBex.VGroupBox();
            this.vExplainations2 = new MelnoBex.Templates.VExplainations();
            this.vButtonLevelsProp = new MelnoBex.VButton();
            this.vButtonLevelsDel = new MelnoBex.VButton();
            this.vButtonLevelsAdd = new MelnoBex.VButton();
            this.vButtonLevelsDown = new MelnoBex.VButton();
            this.vButtonLevelsUp = new MelnoBex.VButton();
            this.bListViewLevels = new Listes.BListView();
            this.bColumnHeader4 = new Listes.BColumnHeader();
            this.bColumnHeader5 = new Listes.BColumnHeader();
            this.bColumnHeader11 = new Listes.BColumnHeader();
            this.bColumnHeader6 = new Listes.BColumnHeader();
            this.vGroupBoxDetails = new MelnoBex.VGroupBox();
            this.vExplainations1 = new MelnoBex.Templates.VExplainations();
            this.vButtonDetailsDown = new MelnoBex.VButton();
            this.vButtonDetailsUp = new MelnoBex.VButton();
            this.vButtonDetailsProp = new MelnoBex.VButton();
            this.vButtonDetailsDel = new MelnoBex.VButton();
            this.vButtonDetailsAdd = new MelnoBex.VButton();
            this.bListViewDetails = new Listes.BListView();
            this.bColumnHeader7 = new Listes.BColumnHeader();
            this.bColumnHeader8 = new Listes.BColumnHeader();
            this.bColumnHeader12 = new Listes.BColumnHeader();
            this.bColumnHeader9 = new Listes.BColumnHeader();
            this.vTabDatas = new MelnoBex.VTabPage();
            this.vGroupBoxCols = new MelnoBex.VGroupBox();
            this.vExplainations4 = new MelnoBex.Templates.VExplainations();
            this.vExplainations3 = new MelnoBex.Templates.VExplainations();
            this.vButtonColsDown = new MelnoBex.VButton();
            this.vButtonColsUp = new MelnoBex.VButton();
            this.vButtonColsProp = new MelnoBex.VButton();
            this.vButtonColsDel = new MelnoBex.VButton();
            this.vButtonColsAdd = new MelnoBex.VButton();
            this.bListViewCols = new Listes.BListView();
            this.bColumnHeader1 = new Listes.BColumnHeader();
            this.bColumnHeader2 = new Listes.BColumnHeader();
            this.bColumnHeader13 = new Listes.BColumnHeader();
            this.bColumnHeader3 = new Listes.BColumnHeader();
            this.vButtonSave = new MelnoBex.VButton();
            this.vContextMenuSave = new MelnoBex.VContextMenu();
            this.vMenuItem3 = new MelnoBex.VMenuItem();
            this.vMenuItemSaveAs = new MelnoBex.VMenuItem();
            this.vMenuItem2 = new MelnoBex.VMenuItem();
            this.vMenuItemCreateNew = new MelnoBex.VMenuItem();
            this.vButtonTemplateDelete = new MelnoBex.Templates.VButtonTemplate();
            this.vTabControl1.SuspendLayout();
            this.vTabAnalyse.SuspendLayout();
            this.vSplitContainer3.Panel1.SuspendLayout();
            this.vSplitContainer3.Panel2.SuspendLayout();
            this.vSplitContainer3.SuspendLayout();
            this.vSplitContainer2.Panel1.SuspendLayout();
            this.vSplitContainer2.Panel2.SuspendLayout();
            this.vSplitContainer2.SuspendLayout();
            this.vGroupBox1.SuspendLayout();
            this.vGroupBox2.SuspendLayout();
            this.vTabGeneral.SuspendLayout();
            this.vGroupBox6.SuspendLayout();
            this.vGroupBox5.SuspendLayout();
            this.vGroupBox4.SuspendLayout();
            this.vGroupBox3.SuspendLayout();
            this.vTabTotaux.SuspendLayout();
            this.vSplitContainer1.Panel1.SuspendLayout();
            this.vSplitContainer1.Panel2.SuspendLayout();
            this.vSplitContainer1.SuspendLayout();
            this.vGroupBoxLevels.SuspendLayout();
            this.vGroupBoxDetails.SuspendLayout();
            this.vTabDatas.SuspendLayout();
            this.vGroupBoxCols.SuspendLayout();
            this.SuspendLayout();
            // 
            // bListViewEdt
            // 
            this.bListViewEdt.AllowDrop = true;
            this.bListViewEdt.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.bListViewEdt.BackColor = System.Drawing.SystemColors.Control;
            this.bListViewEdt.Location = new System.Drawing.Point(6, 19);
            this.bListViewEdt.Name = "bListViewEdt";
            this.bListViewEdt.Size = new System.Drawing.Size(793, 126);
            this.bListViewEdt.TabIndex = 0;
            this.vToolTip.SetToolTip(this.bListViewEdt, "");
            this.bListViewEdt.SelectedReport += new MReportDesigner.Manager.CategoriseurAnalyses.SelectedReportEventHandler(this.bListViewEdt_SelectedReportChanged);
            // 
            // vButtonTemplateOK
            // 
            this.vButtonTemplateOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonTemplateOK.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
            this.vButtonTemplateOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.vButtonTemplateOK.IconSize = 32;
            this.vButtonTemplateOK.Image = null;
            this.vButtonTemplateOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplateOK.ImageFromIconPack = "Ok";
            this.vButtonTemplateOK.Location = new System.Drawing.Point(675, 413);
            this.vButtonTemplateOK.MultiLineLabel = true;
            this.vButtonTemplateOK.Name = "vButtonTemplateOK";
            this.vButtonTemplateOK.Size = new System.Drawing.Size(75, 23);
            this.vButtonTemplateOK.TabIndex = 2;
            this.vButtonTemplateOK.Text = "&Valider";
            this.vToolTip.SetToolTip(this.vButtonTemplateOK, "Valide les modifications et ferme la fenêtre");
            this.vButtonTemplateOK.UseVisualStyleBackColor = true;
            this.vButtonTemplateOK.Click += new System.EventHandler(this.vButtonTemplateOK_Click);
            // 
            // vButtonTemplateCancel
            // 
            this.vButtonTemplateCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonTemplateCancel.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
            this.vButtonTemplateCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButtonTemplateCancel.IconSize = 32;
            this.vButtonTemplateCancel.Image = null;
            this.vButtonTemplateCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplateCancel.ImageFromIconPack = "Annuler";
            this.vButtonTemplateCancel.Location = new System.Drawing.Point(756, 413);
            this.vButtonTemplateCancel.MultiLineLabel = true;
            this.vButtonTemplateCancel.Name = "vButtonTemplateCancel";
            this.vButtonTemplateCancel.Size = new System.Drawing.Size(75, 23);
            this.vButtonTemplateCancel.TabIndex = 3;
            this.vButtonTemplateCancel.Text = "&Annuler";
            this.vToolTip.SetToolTip(this.vButtonTemplateCancel, "Annule la modification des données et revient aux valeurs précédentes");
            this.vButtonTemplateCancel.UseVisualStyleBackColor = true;
            this.vButtonTemplateCancel.Click += new System.EventHandler(this.vButtonTemplateCancel_Click);
            // 
            // vTabControl1
            // 
            this.vTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.vTabControl1.Controls.Add(this.vTabAnalyse);
            this.vTabControl1.Controls.Add(this.vTabGeneral);
            this.vTabControl1.Controls.Add(this.vTabTotaux);
            this.vTabControl1.Controls.Add(this.vTabDatas);
            this.vTabControl1.Location = new System.Drawing.Point(6, 12);
            this.vTabControl1.Name = "vTabControl1";
            this.vTabControl1.SelectedIndex = 0;
            this.vTabControl1.Size = new System.Drawing.Size(825, 395);
            this.vTabControl1.TabIndex = 0;
            this.vToolTip.SetToolTip(this.vTabControl1, "");
            this.vTabControl1.SelectedIndexChanged += new System.EventHandler(this.vTabControl1_SelectedIndexChanged);
            // 
            // vTabAnalyse
            // 
            this.vTabAnalyse.Controls.Add(this.vSplitContainer3);
            this.vTabAnalyse.Location = new System.Drawing.Point(4, 22);
            this.vTabAnalyse.Name = "vTabAnalyse";
            this.vTabAnalyse.Padding = new System.Windows.Forms.Padding(3);
            this.vTabAnalyse.Size = new System.Drawing.Size(817, 369);
            this.vTabAnalyse.TabIndex = 0;
            this.vTabAnalyse.Text = "Analyse";
            this.vToolTip.SetToolTip(this.vTabAnalyse, "");
            this.vTabAnalyse.UseVisualStyleBackColor = true;
            // 
            // vSplitContainer3
            // 
            this.vSplitContainer3.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vSplitContainer3.Location = new System.Drawing.Point(3, 3);
            this.vSplitContainer3.Name = "vSplitContainer3";
            this.vSplitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // vSplitContainer3.Panel1
            // 
            this.vSplitContainer3.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer3.Panel1.Controls.Add(this.vSplitContainer2);
            this.vToolTip.SetToolTip(this.vSplitContainer3.Panel1, "");
            // 
            // vSplitContainer3.Panel2
            // 
            this.vSplitContainer3.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer3.Panel2.Controls.Add(this.filtersControl1);
            this.vToolTip.SetToolTip(this.vSplitContainer3.Panel2, "");
            this.vSplitContainer3.Size = new System.Drawing.Size(811, 363);
            this.vSplitContainer3.SplitterDistance = 221;
            this.vSplitContainer3.TabIndex = 3;
            this.vSplitContainer3.TabStop = false;
            this.vToolTip.SetToolTip(this.vSplitContainer3, "");
            // 
            // vSplitContainer2
            // 
            this.vSplitContainer2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vSplitContainer2.Location = new System.Drawing.Point(0, 0);
            this.vSplitContainer2.Name = "vSplitContainer2";
            this.vSplitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // vSplitContainer2.Panel1
            // 
            this.vSplitContainer2.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer2.Panel1.Controls.Add(this.vGroupBox1);
            this.vToolTip.SetToolTip(this.vSplitContainer2.Panel1, "");
            this.vSplitContainer2.Panel1MinSize = 80;
            // 
            // vSplitContainer2.Panel2
            // 
            this.vSplitContainer2.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer2.Panel2.Controls.Add(this.vGroupBox2);
            this.vToolTip.SetToolTip(this.vSplitContainer2.Panel2, "");
            this.vSplitContainer2.Panel2MinSize = 60;
            this.vSplitContainer2.Size = new System.Drawing.Size(811, 221);
            this.vSplitContainer2.SplitterDistance = 157;
            this.vSplitContainer2.TabIndex = 2;
            this.vSplitContainer2.TabStop = false;
            this.vToolTip.SetToolTip(this.vSplitContainer2, "");
            // 
            // vGroupBox1
            // 
            this.vGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox1.Controls.Add(this.bListViewEdt);
            this.vGroupBox1.Location = new System.Drawing.Point(3, 3);
            this.vGroupBox1.Name = "vGroupBox1";
            this.vGroupBox1.Size = new System.Drawing.Size(806, 151);
            this.vGroupBox1.TabIndex = 0;
            this.vGroupBox1.TabStop = false;
            this.vGroupBox1.Text = "Rapports disponibles";
            this.vToolTip.SetToolTip(this.vGroupBox1, "");
            // 
            // vGroupBox2
            // 
            this.vGroupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBox2.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox2.Controls.Add(this.vExplainations5);
            this.vGroupBox2.Location = new System.Drawing.Point(0, 3);
            this.vGroupBox2.Name = "vGroupBox2";
            this.vGroupBox2.Size = new System.Drawing.Size(808, 54);
            this.vGroupBox2.TabIndex = 0;
            this.vGroupBox2.TabStop = false;
            this.vGroupBox2.Text = "Notes sur le rapport sélectionné";
            this.vToolTip.SetToolTip(this.vGroupBox2, "");
            // 
            // vExplainations5
            // 
            this.vExplainations5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.vExplainations5.BackColor = System.Drawing.Color.Transparent;
            this.vExplainations5.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vExplainations5.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.vExplainations5.Location = new System.Drawing.Point(19, 19);
            this.vExplainations5.Name = "vExplainations5";
            this.vExplainations5.Size = new System.Drawing.Size(783, 29);
            this.vExplainations5.TabIndex = 0;
            this.vExplainations5.Text = "Choisissez votre analyse et validez la fenêtre...";
            this.vToolTip.SetToolTip(this.vExplainations5, "");
            // 
            // filtersControl1
            // 
            this.filtersControl1.BackColor = System.Drawing.SystemColors.Control;
            this.filtersControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.filtersControl1.ExtractComponent = null;
            this.filtersControl1.Location = new System.Drawing.Point(0, 0);
            this.filtersControl1.MinimumSize = new System.Drawing.Size(507, 135);
            this.filtersControl1.Name = "filtersControl1";
            this.filtersControl1.Size = new System.Drawing.Size(811, 138);
            this.filtersControl1.TabIndex = 0;
            this.vToolTip.SetToolTip(this.filtersControl1, "");
            // 
            // vTabGeneral
            // 
            this.vTabGeneral.Controls.Add(this.vGroupBox6);
            this.vTabGeneral.Controls.Add(this.vGroupBox5);
            this.vTabGeneral.Controls.Add(this.vGroupBox4);
            this.vTabGeneral.Controls.Add(this.vGroupBox3);
            this.vTabGeneral.Location = new System.Drawing.Point(4, 22);
            this.vTabGeneral.Name = "vTabGeneral";
            this.vTabGeneral.Size = new System.Drawing.Size(817, 369);
            this.vTabGeneral.TabIndex = 3;
            this.vTabGeneral.Text = "Général";
            this.vToolTip.SetToolTip(this.vTabGeneral, "");
            // 
            // vGroupBox6
            // 
            this.vGroupBox6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vGroupBox6.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox6.Controls.Add(this.avComboBoxEnumGraph);
            this.vGroupBox6.Controls.Add(this.vCheckBoxPublic);
            this.vGroupBox6.Location = new System.Drawing.Point(3, 283);
            this.vGroupBox6.Name = "vGroupBox6";
            this.vGroupBox6.Size = new System.Drawing.Size(298, 83);
            this.vGroupBox6.TabIndex = 3;
            this.vGroupBox6.TabStop = false;
            this.vGroupBox6.Text = "Autres options";
            this.vToolTip.SetToolTip(this.vGroupBox6, "");
            // 
            // avComboBoxEnumGraph
            // 
            this.avComboBoxEnumGraph.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.avComboBoxEnumGraph.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.avComboBoxEnumGraph.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.avComboBoxEnumGraph.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.avComboBoxEnumGraph.DropDownWidth = 200;
            this.avComboBoxEnumGraph.Enumeration = "MReportDesigner.Manager.GraphChoix";
            this.avComboBoxEnumGraph.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.avComboBoxEnumGraph.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.avComboBoxEnumGraph.FormattingEnabled = true;
            this.avComboBoxEnumGraph.Location = new System.Drawing.Point(8, 44);
            this.avComboBoxEnumGraph.Name = "avComboBoxEnumGraph";
            this.avComboBoxEnumGraph.Size = new System.Drawing.Size(275, 21);
            this.avComboBoxEnumGraph.TabIndex = 1;
            this.vToolTip.SetToolTip(this.avComboBoxEnumGraph, "");
            // 
            // vCheckBoxPublic
            // 
            this.vCheckBoxPublic.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxPublic.ImageFromIconPack = null;
            this.vCheckBoxPublic.Location = new System.Drawing.Point(8, 19);
            this.vCheckBoxPublic.Name = "vCheckBoxPublic";
            this.vCheckBoxPublic.Size = new System.Drawing.Size(284, 19);
            this.vCheckBoxPublic.TabIndex = 0;
            this.vCheckBoxPublic.Text = "Cette analyse est publique";
            this.vToolTip.SetToolTip(this.vCheckBoxPublic, "Si cette case est cochée, tous les utilisateurs peuvent se servir de cette analyse");
            this.vCheckBoxPublic.UseVisualStyleBackColor = true;
            // 
            // vGroupBox5
            // 
            this.vGroupBox5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.vGroupBox5.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox5.Controls.Add(this.renraLixNotes);
            this.vGroupBox5.Location = new System.Drawing.Point(3, 140);
            this.vGroupBox5.Name = "vGroupBox5";
            this.vGroupBox5.Size = new System.Drawing.Size(298, 137);
            this.vGroupBox5.TabIndex = 2;
            this.vGroupBox5.TabStop = false;
            this.vGroupBox5.Text = "Notes";
            this.vToolTip.SetToolTip(this.vGroupBox5, "");
            // 
            // renraLixNotes
            // 
            this.renraLixNotes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.renraLixNotes.ForceColor = false;
            this.renraLixNotes.LangageSelector = this.avLangage1;
            this.renraLixNotes.LangElement = ((LoadResources.LocalizableString)(resources.GetObject("renraLixNotes.LangElement")));
            this.renraLixNotes.Location = new System.Drawing.Point(6, 19);
            this.renraLixNotes.Multiline = true;
            this.renraLixNotes.Name = "renraLixNotes";
            this.renraLixNotes.Size = new System.Drawing.Size(286, 112);
            this.renraLixNotes.TabIndex = 0;
            this.vToolTip.SetToolTip(this.renraLixNotes, "");
            // 
            // avLangage1
            // 
            this.avLangage1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.avLangage1.BackColor = System.Drawing.SystemColors.Control;
            this.avLangage1.Location = new System.Drawing.Point(134, 19);
            this.avLangage1.MaximumSize = new System.Drawing.Size(4000, 21);
            this.avLangage1.MinimumSize = new System.Drawing.Size(100, 21);
            this.avLangage1.Name = "avLangage1";
            this.avLangage1.Size = new System.Drawing.Size(158, 21);
            this.avLangage1.TabIndex = 4;
            this.vToolTip.SetToolTip(this.avLangage1, "");
            this.avLangage1.TypeList = RenraLix.AvLangage.AvLangageType.SystemCodesISO;
            // 
            // vGroupBox4
            // 
            this.vGroupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBox4.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox4.Controls.Add(this.vExplainations6);
            this.vGroupBox4.Controls.Add(this.vButtonFFilters);
            this.vGroupBox4.Controls.Add(this.vLabel3);
            this.vGroupBox4.Location = new System.Drawing.Point(307, 6);
            this.vGroupBox4.Name = "vGroupBox4";
            this.vGroupBox4.Size = new System.Drawing.Size(474, 360);
            this.vGroupBox4.TabIndex = 0;
            this.vGroupBox4.TabStop = false;
            this.vGroupBox4.Text = "Requête serveur";
            this.vToolTip.SetToolTip(this.vGroupBox4, "");
            // 
            // vExplainations6
            // 
            this.vExplainations6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.vExplainations6.BackColor = System.Drawing.Color.Transparent;
            this.vExplainations6.ColorFix = true;
            this.vExplainations6.ForeColor = System.Drawing.SystemColors.Highlight;
            this.vExplainations6.Image = null;
            this.vExplainations6.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.vExplainations6.Location = new System.Drawing.Point(9, 85);
            this.vExplainations6.Name = "vExplainations6";
            this.vExplainations6.Size = new System.Drawing.Size(459, 107);
            this.vExplainations6.TabIndex = 2;
            this.vExplainations6.Text = resources.GetString("vExplainations6.Text");
            this.vExplainations6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vExplainations6, "");
            // 
            // vButtonFFilters
            // 
            this.vButtonFFilters.IconSize = 32;
            this.vButtonFFilters.ImageFromIconPack = null;
            this.vButtonFFilters.Location = new System.Drawing.Point(160, 59);
            this.vButtonFFilters.MultiLineLabel = true;
            this.vButtonFFilters.Name = "vButtonFFilters";
            this.vButtonFFilters.Size = new System.Drawing.Size(141, 23);
            this.vButtonFFilters.TabIndex = 1;
            this.vButtonFFilters.Text = "Filtres fixés d'édition";
            this.vToolTip.SetToolTip(this.vButtonFFilters, "");
            this.vButtonFFilters.UseVisualStyleBackColor = true;
            this.vButtonFFilters.Click += new System.EventHandler(this.vButtonFFilters_Click);
            // 
            // vLabel3
            // 
            this.vLabel3.BackColor = System.Drawing.Color.Transparent;
            this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel3.Location = new System.Drawing.Point(6, 16);
            this.vLabel3.Name = "vLabel3";
            this.vLabel3.Size = new System.Drawing.Size(295, 42);
            this.vLabel3.TabIndex = 0;
            this.vLabel3.Text = "Indiquez ci-dessous les spécificitées modifiant les requêtes serveur générant les données de l'édition:";
            this.vToolTip.SetToolTip(this.vLabel3, "");
            // 
            // vGroupBox3
            // 
            this.vGroupBox3.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox3.Controls.Add(this.renraLixPath);
            this.vGroupBox3.Controls.Add(this.vLabel4);
            this.vGroupBox3.Controls.Add(this.vLabel2);
            this.vGroupBox3.Controls.Add(this.vLabel1);
            this.vGroupBox3.Controls.Add(this.avLangage1);
            this.vGroupBox3.Controls.Add(this.renraLixTitre);
            this.vGroupBox3.Location = new System.Drawing.Point(3, 6);
            this.vGroupBox3.Name = "vGroupBox3";
            this.vGroupBox3.Size = new System.Drawing.Size(298, 128);
            this.vGroupBox3.TabIndex = 1;
            this.vGroupBox3.TabStop = false;
            this.vGroupBox3.Text = "Identification de l'édition";
            this.vToolTip.SetToolTip(this.vGroupBox3, "");
            // 
            // renraLixPath
            // 
            this.renraLixPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.renraLixPath.ForceColor = false;
            this.renraLixPath.LangageSelector = this.avLangage1;
            this.renraLixPath.LangElement = ((LoadResources.LocalizableString)(resources.GetObject("renraLixPath.LangElement")));
            this.renraLixPath.Location = new System.Drawing.Point(6, 101);
            this.renraLixPath.Name = "renraLixPath";
            this.renraLixPath.Size = new System.Drawing.Size(286, 20);
            this.renraLixPath.TabIndex = 2;
            this.vToolTip.SetToolTip(this.renraLixPath, "");
            // 
            // vLabel4
            // 
            this.vLabel4.AutoSize = true;
            this.vLabel4.BackColor = System.Drawing.Color.Transparent;
            this.vLabel4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel4.Location = new System.Drawing.Point(3, 85);
            this.vLabel4.Name = "vLabel4";
            this.vLabel4.Size = new System.Drawing.Size(77, 13);
            this.vLabel4.TabIndex = 1;
            this.vLabel4.Text = "&Emplacement :";
            this.vToolTip.SetToolTip(this.vLabel4, "");
            // 
            // vLabel2
            // 
            this.vLabel2.AutoSize = true;
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(3, 45);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(92, 13);
            this.vLabel2.TabIndex = 2;
            this.vLabel2.Text = "&Titre de l'analyse :";
            this.vToolTip.SetToolTip(this.vLabel2, "");
            // 
            // vLabel1
            // 
            this.vLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabel1.AutoSize = true;
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(57, 23);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(71, 13);
            this.vLabel1.TabIndex = 3;
            this.vLabel1.Text = "Travailler en :";
            this.vToolTip.SetToolTip(this.vLabel1, "");
            // 
            // renraLixTitre
            // 
            this.renraLixTitre.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.renraLixTitre.ForceColor = false;
            this.renraLixTitre.LangageSelector = this.avLangage1;
            this.renraLixTitre.LangElement = ((LoadResources.LocalizableString)(resources.GetObject("renraLixTitre.LangElement")));
            this.renraLixTitre.Location = new System.Drawing.Point(6, 62);
            this.renraLixTitre.Name = "renraLixTitre";
            this.renraLixTitre.Size = new System.Drawing.Size(286, 20);
            this.renraLixTitre.TabIndex = 0;
            this.vToolTip.SetToolTip(this.renraLixTitre, "");
            // 
            // vTabTotaux
            // 
            this.vTabTotaux.Controls.Add(this.vSplitContainer1);
            this.vTabTotaux.Location = new System.Drawing.Point(4, 22);
            this.vTabTotaux.Name = "vTabTotaux";
            this.vTabTotaux.Size = new System.Drawing.Size(817, 369);
            this.vTabTotaux.TabIndex = 2;
            this.vTabTotaux.Text = "Niveaux de totalisations";
            this.vToolTip.SetToolTip(this.vTabTotaux, "");
            // 
            // vSplitContainer1
            // 
            this.vSplitContainer1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vSplitContainer1.Location = new System.Drawing.Point(0, 0);
            this.vSplitContainer1.Name = "vSplitContainer1";
            this.vSplitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // vSplitContainer1.Panel1
            // 
            this.vSplitContainer1.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Panel1.Controls.Add(this.vGroupBoxLevels);
            this.vToolTip.SetToolTip(this.vSplitContainer1.Panel1, "");
            // 
            // vSplitContainer1.Panel2
            // 
            this.vSplitContainer1.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Panel2.Controls.Add(this.vGroupBoxDetails);
            this.vToolTip.SetToolTip(this.vSplitContainer1.Panel2, "");
            this.vSplitContainer1.Size = new System.Drawing.Size(817, 369);
            this.vSplitContainer1.SplitterDistance = 200;
            this.vSplitContainer1.TabIndex = 0;
            this.vSplitContainer1.TabStop = false;
            this.vToolTip.SetToolTip(this.vSplitContainer1, "");
            // 
            // vGroupBoxLevels
            // 
            this.vGroupBoxLevels.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBoxLevels.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxLevels.Controls.Add(this.vExplainations2);
            this.vGroupBoxLevels.Controls.Add(this.vButtonLevelsProp);
            this.vGroupBoxLevels.Controls.Add(this.vButtonLevelsDel);
            this.vGroupBoxLevels.Controls.Add(this.vButtonLevelsAdd);
            this.vGroupBoxLevels.Controls.Add(this.vButtonLevelsDown);
            this.vGroupBoxLevels.Controls.Add(this.vButtonLevelsUp);
            this.vGroupBoxLevels.Controls.Add(this.bListViewLevels);
            this.vGroupBoxLevels.Location = new System.Drawing.Point(3, 3);
            this.vGroupBoxLevels.Name = "vGroupBoxLevels";
            this.vGroupBoxLevels.Size = new System.Drawing.Size(811, 194);
            this.vGroupBoxLevels.TabIndex = 4;
            this.vGroupBoxLevels.TabStop = false;
            this.vGroupBoxLevels.Text = "Niveaux de totalisation";
            this.vToolTip.SetToolTip(this.vGroupBoxLevels, "");
            // 
            // vExplainations2
            // 
            this.vExplainations2.BackColor = System.Drawing.Color.Transparent;
            this.vExplainations2.ColorFix = true;
            this.vExplainations2.ForeColor = System.Drawing.SystemColors.Highlight;
            this.vExplainations2.Image = null;
            this.vExplainations2.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.vExplainations2.Location = new System.Drawing.Point(6, 19);
            this.vExplainations2.Name = "vExplainations2";
            this.vExplainations2.Size = new System.Drawing.Size(156, 140);
            this.vExplainations2.TabIndex = 0;
            this.vExplainations2.Text = resources.GetString("vExplainations2.Text");
            this.vExplainations2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vExplainations2, "");
            // 
            // vButtonLevelsProp
            // 
            this.vButtonLevelsProp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonLevelsProp.IconSize = 32;
            this.vButtonLevelsProp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonLevelsProp.ImageFromIconPack = "filtre";
            this.vButtonLevelsProp.Location = new System.Drawing.Point(683, 165);
            this.vButtonLevelsProp.MultiLineLabel = true;
            this.vButtonLevelsProp.Name = "vButtonLevelsProp";
            this.vButtonLevelsProp.Size = new System.Drawing.Size(91, 23);
            this.vButtonLevelsProp.TabIndex = 4;
            this.vButtonLevelsProp.Text = "Propriétés";
            this.vToolTip.SetToolTip(this.vButtonLevelsProp, "Affiche les propriétés de l'élément d'édition sélectionné");
            this.vButtonLevelsProp.UseVisualStyleBackColor = true;
            this.vButtonLevelsProp.Click += new System.EventHandler(this.vButtonLevelsProp_Click);
            // 
            // vButtonLevelsDel
            // 
            this.vButtonLevelsDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonLevelsDel.IconSize = 32;
            this.vButtonLevelsDel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonLevelsDel.ImageFromIconPack = "Supprimer";
            this.vButtonLevelsDel.Location = new System.Drawing.Point(249, 165);
            this.vButtonLevelsDel.MultiLineLabel = true;
            this.vButtonLevelsDel.Name = "vButtonLevelsDel";
            this.vButtonLevelsDel.Size = new System.Drawing.Size(75, 23);
            this.vButtonLevelsDel.TabIndex = 3;
            this.vButtonLevelsDel.Text = "Enlever";
            this.vToolTip.SetToolTip(this.vButtonLevelsDel, "Enlève la donnée sélectionnée de l'analyse");
            this.vButtonLevelsDel.UseVisualStyleBackColor = true;
            this.vButtonLevelsDel.Click += new System.EventHandler(this.vButtonLevelsDel_Click);
            // 
            // vButtonLevelsAdd
            // 
            this.vButtonLevelsAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonLevelsAdd.IconSize = 32;
            this.vButtonLevelsAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonLevelsAdd.ImageFromIconPack = "Creer";
            this.vButtonLevelsAdd.Location = new System.Drawing.Point(168, 165);
            this.vButtonLevelsAdd.MultiLineLabel = true;
            this.vButtonLevelsAdd.Name = "vButtonLevelsAdd";
            this.vButtonLevelsAdd.Size = new System.Drawing.Size(75, 23);
            this.vButtonLevelsAdd.TabIndex = 2;
            this.vButtonLevelsAdd.Text = "Ajouter";
            this.vToolTip.SetToolTip(this.vButtonLevelsAdd, "Ajoute un niveau de totalisation");
            this.vButtonLevelsAdd.UseVisualStyleBackColor = true;
            this.vButtonLevelsAdd.Click += new System.EventHandler(this.vButtonLevelsAdd_Click);
            // 
            // vButtonLevelsDown
            // 
            this.vButtonLevelsDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonLevelsDown.IconSize = 32;
            this.vButtonLevelsDown.ImageFromIconPack = "FlecheDown";
            this.vButtonLevelsDown.Location = new System.Drawing.Point(780, 50);
            this.vButtonLevelsDown.MultiLineLabel = true;
            this.vButtonLevelsDown.Name = "vButtonLevelsDown";
            this.vButtonLevelsDown.Size = new System.Drawing.Size(25, 25);
            this.vButtonLevelsDown.TabIndex = 6;
            this.vToolTip.SetToolTip(this.vButtonLevelsDown, "Change l'ordre d'affichage de l'élément sélectionné.");
            this.vButtonLevelsDown.UseVisualStyleBackColor = true;
            // 
            // vButtonLevelsUp
            // 
            this.vButtonLevelsUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonLevelsUp.IconSize = 32;
            this.vButtonLevelsUp.ImageFromIconPack = "FlecheUp";
            this.vButtonLevelsUp.Location = new System.Drawing.Point(780, 19);
            this.vButtonLevelsUp.MultiLineLabel = true;
            this.vButtonLevelsUp.Name = "vButtonLevelsUp";
            this.vButtonLevelsUp.Size = new System.Drawing.Size(25, 25);
            this.vButtonLevelsUp.TabIndex = 5;
            this.vToolTip.SetToolTip(this.vButtonLevelsUp, "Change l'ordre d'affichage de l'élément sélectionné.");
            this.vButtonLevelsUp.UseVisualStyleBackColor = true;
            // 
            // bListViewLevels
            // 
            this.bListViewLevels.AllowDrop = true;
            this.bListViewLevels.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.bListViewLevels.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.bListViewLevels.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.bListViewLevels.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.bListViewLevels.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.bListViewLevels.ColorGrille = System.Drawing.Color.LightGray;
            this.bListViewLevels.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
            this.bListViewLevels.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.bListViewLevels.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
            this.bListViewLevels.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.bListViewLevels.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColumnHeader4,
            this.bColumnHeader5,
            this.bColumnHeader11,
            this.bColumnHeader6});
            this.bListViewLevels.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.bListViewLevels.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.bListViewLevels.Location = new System.Drawing.Point(168, 19);
            this.bListViewLevels.Name = "bListViewLevels";
            this.bListViewLevels.Size = new System.Drawing.Size(606, 140);
            this.bListViewLevels.TabIndex = 1;
            this.bListViewLevels.TailleHeader = 20;
            this.bListViewLevels.Tailleligne = 18;
            this.bListViewLevels.TailleSupHeader = 20;
            this.bListViewLevels.Text = "bListViewLevels";
            this.vToolTip.SetToolTip(this.bListViewLevels, "");
            this.bListViewLevels.TreeColumn = null;
            this.bListViewLevels.EvCheckBoxChange += new System.EventHandler<Listes.EventArgsCheckBox>(this.bListViewLevels_EvCheckBoxChange);
            this.bListViewLevels.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.bListViewLevels_SelectedIndexChanged);
            // 
            // bColumnHeader4
            // 
            this.bColumnHeader4.CheckBox = true;
            this.bColumnHeader4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader4.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader4.FormatChamp = Listes.ColumnCasing.Normal;
            this.bColumnHeader4.IconPackImg = null;
            this.bColumnHeader4.ListView = this.bListViewLevels;
            this.bColumnHeader4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader4.Text = "Titre";
            this.bColumnHeader4.Width = 100;
            // 
            // bColumnHeader5
            // 
            this.bColumnHeader5.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader5.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader5.IconPackImg = null;
            this.bColumnHeader5.ListView = this.bListViewLevels;
            this.bColumnHeader5.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader5.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader5.Text = "Donnée";
            this.bColumnHeader5.Width = 150;
            // 
            // bColumnHeader11
            // 
            this.bColumnHeader11.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader11.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader11.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader11.IconPackImg = null;
            this.bColumnHeader11.ListView = this.bListViewLevels;
            this.bColumnHeader11.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader11.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader11.Text = "Classe";
            this.bColumnHeader11.Width = 90;
            // 
            // bColumnHeader6
            // 
            this.bColumnHeader6.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader6.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader6.IconPackImg = null;
            this.bColumnHeader6.ListView = this.bListViewLevels;
            this.bColumnHeader6.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader6.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader6.Text = "Légende affichée";
            this.bColumnHeader6.Width = 140;
            // 
            // vGroupBoxDetails
            // 
            this.vGroupBoxDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBoxDetails.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxDetails.Controls.Add(this.vExplainations1);
            this.vGroupBoxDetails.Controls.Add(this.vButtonDetailsDown);
            this.vGroupBoxDetails.Controls.Add(this.vButtonDetailsUp);
            this.vGroupBoxDetails.Controls.Add(this.vButtonDetailsProp);
            this.vGroupBoxDetails.Controls.Add(this.vButtonDetailsDel);
            this.vGroupBoxDetails.Controls.Add(this.vButtonDetailsAdd);
            this.vGroupBoxDetails.Controls.Add(this.bListViewDetails);
            this.vGroupBoxDetails.Location = new System.Drawing.Point(3, 3);
            this.vGroupBoxDetails.Name = "vGroupBoxDetails";
            this.vGroupBoxDetails.Size = new System.Drawing.Size(811, 159);
            this.vGroupBoxDetails.TabIndex = 5;
            this.vGroupBoxDetails.TabStop = false;
            this.vGroupBoxDetails.Text = "Détails par niveau de totalisation";
            this.vToolTip.SetToolTip(this.vGroupBoxDetails, "");
            // 
            // vExplainations1
            // 
            this.vExplainations1.BackColor = System.Drawing.Color.Transparent;
            this.vExplainations1.ColorFix = true;
            this.vExplainations1.ForeColor = System.Drawing.SystemColors.Highlight;
            this.vExplainations1.Image = null;
            this.vExplainations1.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.vExplainations1.Location = new System.Drawing.Point(3, 19);
            this.vExplainations1.Name = "vExplainations1";
            this.vExplainations1.Size = new System.Drawing.Size(159, 105);
            this.vExplainations1.TabIndex = 0;
            this.vExplainations1.Text = resources.GetString("vExplainations1.Text");
            this.vExplainations1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vExplainations1, "");
            // 
            // vButtonDetailsDown
            // 
            this.vButtonDetailsDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonDetailsDown.IconSize = 32;
            this.vButtonDetailsDown.ImageFromIconPack = "FlecheDown";
            this.vButtonDetailsDown.Location = new System.Drawing.Point(780, 48);
            this.vButtonDetailsDown.MultiLineLabel = true;
            this.vButtonDetailsDown.Name = "vButtonDetailsDown";
            this.vButtonDetailsDown.Size = new System.Drawing.Size(25, 25);
            this.vButtonDetailsDown.TabIndex = 6;
            this.vToolTip.SetToolTip(this.vButtonDetailsDown, "Change l'ordre d'affichage de l'élément sélectionné.");
            this.vButtonDetailsDown.UseVisualStyleBackColor = true;
            // 
            // vButtonDetailsUp
            // 
            this.vButtonDetailsUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonDetailsUp.IconSize = 32;
            this.vButtonDetailsUp.ImageFromIconPack = "FlecheUp";
            this.vButtonDetailsUp.Location = new System.Drawing.Point(780, 19);
            this.vButtonDetailsUp.MultiLineLabel = true;
            this.vButtonDetailsUp.Name = "vButtonDetailsUp";
            this.vButtonDetailsUp.Size = new System.Drawing.Size(25, 25);
            this.vButtonDetailsUp.TabIndex = 5;
            this.vToolTip.SetToolTip(this.vButtonDetailsUp, "Change l'ordre d'affichage de l'élément sélectionné.");
            this.vButtonDetailsUp.UseVisualStyleBackColor = true;
            // 
            // vButtonDetailsProp
            // 
            this.vButtonDetailsProp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonDetailsProp.IconSize = 32;
            this.vButtonDetailsProp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonDetailsProp.ImageFromIconPack = "filtre";
            this.vButtonDetailsProp.Location = new System.Drawing.Point(683, 130);
            this.vButtonDetailsProp.MultiLineLabel = true;
            this.vButtonDetailsProp.Name = "vButtonDetailsProp";
            this.vButtonDetailsProp.Size = new System.Drawing.Size(91, 23);
            this.vButtonDetailsProp.TabIndex = 4;
            this.vButtonDetailsProp.Text = "Propriétés";
            this.vToolTip.SetToolTip(this.vButtonDetailsProp, "Affiche les propriétés de l'élément d'édition sélectionné");
            this.vButtonDetailsProp.UseVisualStyleBackColor = true;
            this.vButtonDetailsProp.Click += new System.EventHandler(this.vButtonDetailsProp_Click);
            // 
            // vButtonDetailsDel
            // 
            this.vButtonDetailsDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonDetailsDel.IconSize = 32;
            this.vButtonDetailsDel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonDetailsDel.ImageFromIconPack = "Supprimer";
            this.vButtonDetailsDel.Location = new System.Drawing.Point(249, 130);
            this.vButtonDetailsDel.MultiLineLabel = true;
            this.vButtonDetailsDel.Name = "vButtonDetailsDel";
            this.vButtonDetailsDel.Size = new System.Drawing.Size(75, 23);
            this.vButtonDetailsDel.TabIndex = 3;
            this.vButtonDetailsDel.Text = "Enlever";
            this.vToolTip.SetToolTip(this.vButtonDetailsDel, "Enlève la donnée sélectionnée de l'analyse");
            this.vButtonDetailsDel.UseVisualStyleBackColor = true;
            this.vButtonDetailsDel.Click += new System.EventHandler(this.vButtonDetailsDel_Click);
            // 
            // vButtonDetailsAdd
            // 
            this.vButtonDetailsAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonDetailsAdd.IconSize = 32;
            this.vButtonDetailsAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonDetailsAdd.ImageFromIconPack = "Creer";
            this.vButtonDetailsAdd.Location = new System.Drawing.Point(168, 130);
            this.vButtonDetailsAdd.MultiLineLabel = true;
            this.vButtonDetailsAdd.Name = "vButtonDetailsAdd";
            this.vButtonDetailsAdd.Size = new System.Drawing.Size(75, 23);
            this.vButtonDetailsAdd.TabIndex = 2;
            this.vButtonDetailsAdd.Text = "Ajouter";
            this.vToolTip.SetToolTip(this.vButtonDetailsAdd, "Ajoute un détail de niveau de totalisation");
            this.vButtonDetailsAdd.UseVisualStyleBackColor = true;
            this.vButtonDetailsAdd.Click += new System.EventHandler(this.vButtonDetailsAdd_Click);
            // 
            // bListViewDetails
            // 
            this.bListViewDetails.AllowDrop = true;
            this.bListViewDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.bListViewDetails.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.bListViewDetails.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.bListViewDetails.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.bListViewDetails.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.bListViewDetails.ColorGrille = System.Drawing.Color.LightGray;
            this.bListViewDetails.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
            this.bListViewDetails.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.bListViewDetails.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
            this.bListViewDetails.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.bListViewDetails.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColumnHeader7,
            this.bColumnHeader8,
            this.bColumnHeader12,
            this.bColumnHeader9});
            this.bListViewDetails.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.bListViewDetails.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.bListViewDetails.Location = new System.Drawing.Point(168, 19);
            this.bListViewDetails.Name = "bListViewDetails";
            this.bListViewDetails.Size = new System.Drawing.Size(606, 105);
            this.bListViewDetails.TabIndex = 1;
            this.bListViewDetails.TailleHeader = 20;
            this.bListViewDetails.Tailleligne = 18;
            this.bListViewDetails.TailleSupHeader = 20;
            this.bListViewDetails.Text = "bListViewDetails";
            this.vToolTip.SetToolTip(this.bListViewDetails, "");
            this.bListViewDetails.TreeColumn = null;
            this.bListViewDetails.EvCheckBoxChange += new System.EventHandler<Listes.EventArgsCheckBox>(this.bListViewDetails_EvCheckBoxChange);
            this.bListViewDetails.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.bListViewDetails_SelectedIndexChanged);
            // 
            // bColumnHeader7
            // 
            this.bColumnHeader7.CheckBox = true;
            this.bColumnHeader7.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader7.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader7.FormatChamp = Listes.ColumnCasing.Normal;
            this.bColumnHeader7.IconPackImg = null;
            this.bColumnHeader7.ListView = this.bListViewDetails;
            this.bColumnHeader7.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader7.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader7.Text = "Titre";
            this.bColumnHeader7.Width = 100;
            // 
            // bColumnHeader8
            // 
            this.bColumnHeader8.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader8.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader8.IconPackImg = null;
            this.bColumnHeader8.ListView = this.bListViewDetails;
            this.bColumnHeader8.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader8.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader8.Text = "Donnée";
            this.bColumnHeader8.Width = 150;
            // 
            // bColumnHeader12
            // 
            this.bColumnHeader12.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader12.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader12.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader12.IconPackImg = null;
            this.bColumnHeader12.ListView = this.bListViewDetails;
            this.bColumnHeader12.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader12.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader12.Text = "Classe";
            this.bColumnHeader12.Width = 90;
            // 
            // bColumnHeader9
            // 
            this.bColumnHeader9.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader9.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader9.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader9.IconPackImg = null;
            this.bColumnHeader9.ListView = this.bListViewDetails;
            this.bColumnHeader9.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader9.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader9.Text = "Légende";
            this.bColumnHeader9.Width = 140;
            // 
            // vTabDatas
            // 
            this.vTabDatas.Controls.Add(this.vGroupBoxCols);
            this.vTabDatas.Location = new System.Drawing.Point(4, 22);
            this.vTabDatas.Name = "vTabDatas";
            this.vTabDatas.Padding = new System.Windows.Forms.Padding(3);
            this.vTabDatas.Size = new System.Drawing.Size(817, 369);
            this.vTabDatas.TabIndex = 1;
            this.vTabDatas.Text = "Données présentées";
            this.vToolTip.SetToolTip(this.vTabDatas, "");
            this.vTabDatas.UseVisualStyleBackColor = true;
            // 
            // vGroupBoxCols
            // 
            this.vGroupBoxCols.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBoxCols.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxCols.Controls.Add(this.vExplainations4);
            this.vGroupBoxCols.Controls.Add(this.vExplainations3);
            this.vGroupBoxCols.Controls.Add(this.vButtonColsDown);
            this.vGroupBoxCols.Controls.Add(this.vButtonColsUp);
            this.vGroupBoxCols.Controls.Add(this.vButtonColsProp);
            this.vGroupBoxCols.Controls.Add(this.vButtonColsDel);
            this.vGroupBoxCols.Controls.Add(this.vButtonColsAdd);
            this.vGroupBoxCols.Controls.Add(this.bListViewCols);
            this.vGroupBoxCols.Location = new System.Drawing.Point(3, 6);
            this.vGroupBoxCols.Name = "vGroupBoxCols";
            this.vGroupBoxCols.Size = new System.Drawing.Size(808, 357);
            this.vGroupBoxCols.TabIndex = 3;
            this.vGroupBoxCols.TabStop = false;
            this.vGroupBoxCols.Text = "Données en colonnes";
            this.vToolTip.SetToolTip(this.vGroupBoxCols, "");
            // 
            // vExplainations4
            // 
            this.vExplainations4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.vExplainations4.BackColor = System.Drawing.Color.Transparent;
            this.vExplainations4.ColorFix = true;
            this.vExplainations4.ForeColor = System.Drawing.SystemColors.Highlight;
            this.vExplainations4.Image = null;
            this.vExplainations4.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.vExplainations4.Location = new System.Drawing.Point(6, 293);
            this.vExplainations4.Name = "vExplainations4";
            this.vExplainations4.Size = new System.Drawing.Size(763, 61);
            this.vExplainations4.TabIndex = 7;
            this.vExplainations4.Text = resources.GetString("vExplainations4.Text");
            this.vExplainations4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vExplainations4, "");
            // 
            // vExplainations3
            // 
            this.vExplainations3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.vExplainations3.BackColor = System.Drawing.Color.Transparent;
            this.vExplainations3.ColorFix = true;
            this.vExplainations3.ForeColor = System.Drawing.SystemColors.Highlight;
            this.vExplainations3.Image = null;
            this.vExplainations3.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.vExplainations3.Location = new System.Drawing.Point(6, 19);
            this.vExplainations3.Name = "vExplainations3";
            this.vExplainations3.Size = new System.Drawing.Size(765, 40);
            this.vExplainations3.TabIndex = 0;
            this.vExplainations3.Text = "Sélectionnez ici les données qui seront disposées en colonnes sur votre édition. Le bouton propriété vous permet d'en configurer le rendu et la méthode de calcul. ";
            this.vExplainations3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vExplainations3, "");
            // 
            // vButtonColsDown
            // 
            this.vButtonColsDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonColsDown.IconSize = 32;
            this.vButtonColsDown.ImageFromIconPack = "FlecheDown";
            this.vButtonColsDown.Location = new System.Drawing.Point(777, 93);
            this.vButtonColsDown.MultiLineLabel = true;
            this.vButtonColsDown.Name = "vButtonColsDown";
            this.vButtonColsDown.Size = new System.Drawing.Size(25, 25);
            this.vButtonColsDown.TabIndex = 6;
            this.vToolTip.SetToolTip(this.vButtonColsDown, "Change l'ordre d'affichage de l'élément sélectionné.");
            this.vButtonColsDown.UseVisualStyleBackColor = true;
            // 
            // vButtonColsUp
            // 
            this.vButtonColsUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonColsUp.IconSize = 32;
            this.vButtonColsUp.ImageFromIconPack = "FlecheUp";
            this.vButtonColsUp.Location = new System.Drawing.Point(777, 62);
            this.vButtonColsUp.MultiLineLabel = true;
            this.vButtonColsUp.Name = "vButtonColsUp";
            this.vButtonColsUp.Size = new System.Drawing.Size(25, 25);
            this.vButtonColsUp.TabIndex = 5;
            this.vToolTip.SetToolTip(this.vButtonColsUp, "Change l'ordre d'affichage de l'élément sélectionné.");
            this.vButtonColsUp.UseVisualStyleBackColor = true;
            // 
            // vButtonColsProp
            // 
            this.vButtonColsProp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonColsProp.IconSize = 32;
            this.vButtonColsProp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonColsProp.ImageFromIconPack = "filtre";
            this.vButtonColsProp.Location = new System.Drawing.Point(680, 267);
            this.vButtonColsProp.MultiLineLabel = true;
            this.vButtonColsProp.Name = "vButtonColsProp";
            this.vButtonColsProp.Size = new System.Drawing.Size(91, 23);
            this.vButtonColsProp.TabIndex = 4;
            this.vButtonColsProp.Text = "Propriétés";
            this.vToolTip.SetToolTip(this.vButtonColsProp, "Affiche les propriétés de l'élément d'édition sélectionné");
            this.vButtonColsProp.UseVisualStyleBackColor = true;
            this.vButtonColsProp.Click += new System.EventHandler(this.vButtonColsProp_Click);
            // 
            // vButtonColsDel
            // 
            this.vButtonColsDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonColsDel.IconSize = 32;
            this.vButtonColsDel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonColsDel.ImageFromIconPack = "Supprimer";
            this.vButtonColsDel.Location = new System.Drawing.Point(87, 267);
            this.vButtonColsDel.MultiLineLabel = true;
            this.vButtonColsDel.Name = "vButtonColsDel";
            this.vButtonColsDel.Size = new System.Drawing.Size(75, 23);
            this.vButtonColsDel.TabIndex = 3;
            this.vButtonColsDel.Text = "Enlever";
            this.vToolTip.SetToolTip(this.vButtonColsDel, "Enlève la donnée sélectionnée de l'analyse");
            this.vButtonColsDel.UseVisualStyleBackColor = true;
            this.vButtonColsDel.Click += new System.EventHandler(this.vButtonColsDel_Click);
            // 
            // vButtonColsAdd
            // 
            this.vButtonColsAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonColsAdd.IconSize = 32;
            this.vButtonColsAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonColsAdd.ImageFromIconPack = "Creer";
            this.vButtonColsAdd.Location = new System.Drawing.Point(6, 267);
            this.vButtonColsAdd.MultiLineLabel = true;
            this.vButtonColsAdd.Name = "vButtonColsAdd";
            this.vButtonColsAdd.Size = new System.Drawing.Size(75, 23);
            this.vButtonColsAdd.TabIndex = 2;
            this.vButtonColsAdd.Text = "Ajouter";
            this.vToolTip.SetToolTip(this.vButtonColsAdd, "Ajoute une donnée en colonne à l'analyse");
            this.vButtonColsAdd.UseVisualStyleBackColor = true;
            this.vButtonColsAdd.Click += new System.EventHandler(this.vButtonColsAdd_Click);
            // 
            // bListViewCols
            // 
            this.bListViewCols.AllowDrop = true;
            this.bListViewCols.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.bListViewCols.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.bListViewCols.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.bListViewCols.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.bListViewCols.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.bListViewCols.ColorGrille = System.Drawing.Color.LightGray;
            this.bListViewCols.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
            this.bListViewCols.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.bListViewCols.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
            this.bListViewCols.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.bListViewCols.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColumnHeader1,
            this.bColumnHeader2,
            this.bColumnHeader13,
            this.bColumnHeader3});
            this.bListViewCols.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.bListViewCols.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.bListViewCols.Location = new System.Drawing.Point(6, 62);
            this.bListViewCols.Name = "bListViewCols";
            this.bListViewCols.Size = new System.Drawing.Size(765, 199);
            this.bListViewCols.TabIndex = 1;
            this.bListViewCols.TailleHeader = 20;
            this.bListViewCols.Tailleligne = 18;
            this.bListViewCols.TailleSupHeader = 20;
            this.bListViewCols.Text = "bListViewCols";
            this.vToolTip.SetToolTip(this.bListViewCols, "");
            this.bListViewCols.TreeColumn = null;
            this.bListViewCols.EvCheckBoxChange += new System.EventHandler<Listes.EventArgsCheckBox>(this.bListViewCols_EvCheckBoxChange);
            this.bListViewCols.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.bListViewCols_SelectedIndexChanged);
            // 
            // bColumnHeader1
            // 
            this.bColumnHeader1.CheckBox = true;
            this.bColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader1.FormatChamp = Listes.ColumnCasing.Normal;
            this.bColumnHeader1.IconPackImg = null;
            this.bColumnHeader1.ListView = this.bListViewCols;
            this.bColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.Text = "Titre";
            this.bColumnHeader1.Width = 100;
            // 
            // bColumnHeader2
            // 
            this.bColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader2.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader2.IconPackImg = null;
            this.bColumnHeader2.ListView = this.bListViewCols;
            this.bColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader2.Text = "Donnée";
            this.bColumnHeader2.Width = 160;
            // 
            // bColumnHeader13
            // 
            this.bColumnHeader13.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader13.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader13.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader13.IconPackImg = null;
            this.bColumnHeader13.ListView = this.bListViewCols;
            this.bColumnHeader13.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader13.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader13.Text = "Classe";
            this.bColumnHeader13.Width = 90;
            // 
            // bColumnHeader3
            // 
            this.bColumnHeader3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader3.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader3.IconPackImg = null;
            this.bColumnHeader3.ListView = this.bListViewCols;
            this.bColumnHeader3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader3.Text = "Légende affichée";
            this.bColumnHeader3.Width = 280;
            // 
            // vButtonSave
            // 
            this.vButtonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonSave.IconSize = 32;
            this.vButtonSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonSave.ImageFromIconPack = "sauver";
            this.vButtonSave.Location = new System.Drawing.Point(12, 413);
            this.vButtonSave.MultiLineLabel = true;
            this.vButtonSave.Name = "vButtonSave";
            this.vButtonSave.Size = new System.Drawing.Size(75, 23);
            this.vButtonSave.TabIndex = 3;
            this.vButtonSave.Text = "&Sauver";
            this.vToolTip.SetToolTip(this.vButtonSave, "Sauve l'analyse en cours");
            this.vButtonSave.UseVisualStyleBackColor = true;
            this.vButtonSave.Click += new System.EventHandler(this.vButtonSave_Click);
            // 
            // vContextMenuSave
            // 
            this.vContextMenuSave.ColorBar = System.Drawing.SystemColors.Highlight;
            this.vContextMenuSave.IconMenu = null;
            this.vContextMenuSave.MenuItems.AddRange(new MelnoBex.VMenuItem[] {
            this.vMenuItem3,
            this.vMenuItemSaveAs,
            this.vMenuItem2,
            this.vMenuItemCreateNew});
            // 
            // vMenuItem3
            // 
            this.vMenuItem3.Image = null;
            this.vMenuItem3.ImageFromIconPack = null;
            this.vMenuItem3.Index = 0;
            this.vMenuItem3.OwnerDraw = true;
            this.vMenuItem3.Text = "-Sauver l'édition :";
            // 
            // vMenuItemSaveAs
            // 
            this.vMenuItemSaveAs.Image = null;
            this.vMenuItemSaveAs.ImageFromIconPack = null;
            this.vMenuItemSaveAs.Index = 1;
            this.vMenuItemSaveAs.OwnerDraw = true;
            this.vMenuItemSaveAs.Text = "Remplacer l'analyse avec ces paramètres...";
            // 
            // vMenuItem2
            // 
            this.vMenuItem2.Image = null;
            this.vMenuItem2.ImageFromIconPack = null;
            this.vMenuItem2.Index = 2;
            this.vMenuItem2.OwnerDraw = true;
            this.vMenuItem2.Text = "-";
            // 
            // vMenuItemCreateNew
            // 
            this.vMenuItemCreateNew.Image = null;
            this.vMenuItemCreateNew.ImageFromIconPack = null;
            this.vMenuItemCreateNew.Index = 3;
            this.vMenuItemCreateNew.OwnerDraw = true;
            this.vMenuItemCreateNew.Text = "Créer une nouvelle analyse avec ces paramètres...";
            // 
            // vButtonTemplateDelete
            // 
            this.vButtonTemplateDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonTemplateDelete.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Delete;
            this.vButtonTemplateDelete.IconSize = 32;
            this.vButtonTemplateDelete.Image = null;
            this.vButtonTemplateDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplateDelete.ImageFromIconPack = "Supprimer";
            this.vButtonTemplateDelete.Location = new System.Drawing.Point(6, 413);
            this.vButtonTemplateDelete.MultiLineLabel = true;
            this.vButtonTemplateDelete.Name = "vButtonTemplateDelete";
            this.vButtonTemplateDelete.Size = new System.Drawing.Size(83, 23);
            this.vButtonTemplateDelete.TabIndex = 1;
            this.vButtonTemplateDelete.Text = "&Supprimer";
            this.vToolTip.SetToolTip(this.vButtonTemplateDelete, "Supprime l'enregistrement actuellement sélectionné");
            this.vButtonTemplateDelete.UseVisualStyleBackColor = true;
            this.vButtonTemplateDelete.Click += new System.EventHandler(this.vButtonTemplateDelete_Click);
            // 
            // ReportConfig
            // 
            this.AcceptButton = this.vButtonTemplateOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.vButtonTemplateCancel;
            this.ClientSize = new System.Drawing.Size(836, 448);
            this.Controls.Add(this.vButtonTemplateDelete);
            this.Controls.Add(this.vButtonSave);
            this.Controls.Add(this.vTabControl1);
            this.Controls.Add(this.vButtonTemplateCancel);
            this.Controls.Add(this.vButtonTemplateOK);
            this.MinimumSize = new System.Drawing.Size(800, 482);
            this.Name = "ReportConfig";
            this.Text = "Configuration de l'analyse...";
            this.vToolTip.SetToolTip(this, "");
            this.Shown += new System.EventHandler(this.ReportConfig_Shown);
            this.AvantSauvegardXml += new System.EventHandler(this.ReportConfig_AvantSauvegardXml);
            this.vTabControl1.ResumeLayout(false);
            this.vTabAnalyse.ResumeLayout(false);
            this.vSplitContainer3.Panel1.ResumeLayout(false);
            this.vSplitContainer3.Panel2.ResumeLayout(false);
            this.vSplitContainer3.ResumeLayout(false);
            this.vSplitContainer2.Panel1.ResumeLayout(false);
            this.vSplitContainer2.Panel2.ResumeLayout(false);
            this.vSplitContainer2.ResumeLayout(false);
            this.vGroupBox1.ResumeLayout(false);
            this.vGroupBox2.ResumeLayout(false);
            this.vTabGeneral.ResumeLayout(false);
            this.vGroupBox6.ResumeLayout(false);
            this.vGroupBox5.ResumeLayout(false);
            this.vGroupBox5.PerformLayout();
            this.vGroupBox4.ResumeLayout(false);
            this.vGroupBox3.ResumeLayout(false);
            this.vGroupBox3.PerformLayout();
            this.vTabTotaux.ResumeLayout(false);
            this.vSplitContainer1.Panel1.ResumeLayout(false);
            this.vSplitContainer1.Panel2.ResumeLayout(false);
            this.vSplitContainer1.ResumeLayout(false);
            this.vGroupBoxLevels.ResumeLayout(false);
            this.vGroupBoxDetails.ResumeLayout(false);
            this.vTabDatas.ResumeLayout(false);
            this.vGroupBoxCols.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private MelnoBex.Templates.VButtonTemplate vButtonTemplateOK;
        private MelnoBex.Templates.VButtonTemplate vButtonTemplateCancel;
        private MelnoBex.VTabControl vTabControl1;
        private MelnoBex.VTabPage vTabAnalyse;
        private MelnoBex.VTabPage vTabDatas;
        private MelnoBex.VGroupBox vGroupBoxDetails;
        private Listes.BListView bListViewDetails;
        private MelnoBex.VGroupBox vGroupBoxLevels;
        private MelnoBex.VButton vButtonLevelsDel;
        private MelnoBex.VButton vButtonLevelsAdd;
        private MelnoBex.VButton vButtonLevelsDown;
        private MelnoBex.VButton vButtonLevelsUp;
        private Listes.BListView bListViewLevels;
        private MelnoBex.VGroupBox vGroupBoxCols;
        private Listes.BListView bListViewCols;
        private MelnoBex.VButton vButtonDetailsDown;
        private MelnoBex.VButton vButtonDetailsUp;
        private MelnoBex.VButton vButtonDetailsProp;
        private MelnoBex.VButton vButtonDetailsDel;
        private MelnoBex.VButton vButtonDetailsAdd;
        private MelnoBex.VButton vButtonLevelsProp;
        private MelnoBex.VButton vButtonColsDown;
        private MelnoBex.VButton vButtonColsUp;
        private MelnoBex.VButton vButtonColsProp;
        private MelnoBex.VButton vButtonColsDel;
        private MelnoBex.VButton vButtonColsAdd;
        private MelnoBex.VSplitContainer vSplitContainer1;
        private Listes.BColumnHeader bColumnHeader1;
        private Listes.BColumnHeader bColumnHeader2;
        private Listes.BColumnHeader bColumnHeader3;
        private Listes.BColumnHeader bColumnHeader4;
        private Listes.BColumnHeader bColumnHeader5;
        private Listes.BColumnHeader bColumnHeader6;
        private Listes.BColumnHeader bColumnHeader7;
        private Listes.BColumnHeader bColumnHeader8;
        private Listes.BColumnHeader bColumnHeader9;
        private MelnoBex.VTabPage vTabTotaux;
        private MelnoBex.Templates.VExplainations vExplainations1;
        private MelnoBex.Templates.VExplainations vExplainations2;
        private MelnoBex.Templates.VExplainations vExplainations3;
        private MelnoBex.Templates.VExplainations vExplainations4;
        private MelnoBex.VGroupBox vGroupBox2;
        private MelnoBex.VGroupBox vGroupBox1;
        private MReportDesigner.Manager.CategoriseurAnalyses bListViewEdt;
        private MelnoBex.VSplitContainer vSplitContainer2;
        private MelnoBex.VLabel vExplainations5;
        private MelnoBex.VTabPage vTabGeneral;
        private MelnoBex.VGroupBox vGroupBox3;
        private MelnoBex.VLabel vLabel2;
        private MelnoBex.VLabel vLabel1;
        private RenraLix.AvLangage avLangage1;
        private RenraLix.RenraLixLangue renraLixTitre;
        private MelnoBex.VGroupBox vGroupBox4;
        private MelnoBex.VLabel vLabel3;
        private RenraLix.RenraLixLangue renraLixPath;
        private MelnoBex.VLabel vLabel4;
        private MelnoBex.VGroupBox vGroupBox5;
        private RenraLix.RenraLixLangue renraLixNotes;
        private MelnoBex.VGroupBox vGroupBox6;
        private MelnoBex.VCheckBox vCheckBoxPublic;
        private MelnoBex.VButton vButtonSave;
        private MelnoBex.VContextMenu vContextMenuSave;
        private MelnoBex.VMenuItem vMenuItem3;
        private MelnoBex.VMenuItem vMenuItemSaveAs;
        private MelnoBex.VMenuItem vMenuItem2;
        private MelnoBex.VMenuItem vMenuItemCreateNew;
        private MelnoBex.Templates.VButtonTemplate vButtonTemplateDelete;
        private ExtractionWindow.FiltersControl filtersControl1;
        private MelnoBex.Templates.VExplainations vExplainations6;
        private MelnoBex.VButton vButtonFFilters;
        private MelnoBex.VSplitContainer vSplitContainer3;
        private Listes.BColumnHeader bColumnHeader11;
        private Listes.BColumnHeader bColumnHeader12;
        private Listes.BColumnHeader bColumnHeader13;
        private MelnoBex.AvComboBoxEnum avComboBoxEnumGraph;
    }
}
