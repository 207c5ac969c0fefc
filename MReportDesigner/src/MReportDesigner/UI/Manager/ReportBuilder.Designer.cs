namespace MReportDesigner.UI.Manager
{
    partial class ReportBuilder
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
            LienSGBDM.Impressions.VPreviewControl.SaveableOptions saveableOptions1 = new LienSGBDM.Impressions.VPreviewControl.SaveableOptions();
            this.PanelTop = new MelnoBex.VPanel();
            this.vComboBoxMonnaie = new MelnoBex.VComboBox();
            this.vBFilterComparative = new ExtractionWindow.FiltreBouton();
            this.FilterComparatifComponent = new ExtractionWindow.FrontEndFilterComponent(this.components);
            this.vButtonPanelRetractor = new MelnoBex.VButton();
            this.vButtonSort = new MelnoBex.VButton();
            this.vBFiltres = new ExtractionWindow.FiltreBouton();
            this.FilterMainComponent = new ExtractionWindow.FrontEndFilterComponent(this.components);
            this.avLangageSortie = new RenraLix.AvLangage();
            this.vBAnalyses = new MelnoBex.VButton();
            this.vCheckBoxTGN = new MelnoBex.VCheckBox();
            this.PanelBottom = new MelnoBex.VPanel();
            this.vButtonExport = new MelnoBex.VButton();
            this.vButtonZoomIn = new MelnoBex.VButton();
            this.vButtonOut = new MelnoBex.VButton();
            this.vButtonOpt = new MelnoBex.VButton();
            this.vPanelPage = new MelnoBex.VPanel();
            this.vLabelNoPage = new MelnoBex.VLabel();
            this.vNumericUpDownNoPage = new MelnoBex.VNumericUpDown();
            this.vButtonPageEnd = new MelnoBex.VButton();
            this.vButtonPageNext = new MelnoBex.VButton();
            this.vButtonPageBack = new MelnoBex.VButton();
            this.vButtonPageStart = new MelnoBex.VButton();
            this.vButtonClose = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonImpr = new MelnoBex.VButton();
            this.PanelClient = new MelnoBex.VPanel();
            this.vSplitContainer1 = new MelnoBex.VSplitContainer();
            this.vTabControl1 = new MelnoBex.VTabControl();
            this.tabPageResults = new System.Windows.Forms.TabPage();
            this.PanelPreview = new MelnoBex.VPanel();
            this.printPreview = new LienSGBDM.Impressions.VPreviewControl();
            this.tabPageGraphs = new System.Windows.Forms.TabPage();
            this.statistiques = new GraphStat.Statistique();
            this.vSplitContainer2 = new MelnoBex.VSplitContainer();
            this.bListViewColumns = new Listes.BListView();
            this.bColumnHeader1 = new Listes.BColumnHeader();
            this.bColumnHeader2 = new Listes.BColumnHeader();
            this.bColumnHeader4 = new Listes.BColumnHeader();
            this.bColumnHeader10 = new Listes.BColumnHeader();
            this.bStyle2 = new Listes.BStyle();
            this.bStyle3 = new Listes.BStyle();
            this.vSplitContainer3 = new MelnoBex.VSplitContainer();
            this.bListViewLevels = new Listes.BListView();
            this.bColumnHeader3 = new Listes.BColumnHeader();
            this.bColumnHeader8 = new Listes.BColumnHeader();
            this.bColumnHeader6 = new Listes.BColumnHeader();
            this.bColumnHeader11 = new Listes.BColumnHeader();
            this.bStyle1 = new Listes.BStyle();
            this.bStyle4 = new Listes.BStyle();
            this.bListViewDetails = new Listes.BListView();
            this.bColumnHeader5 = new Listes.BColumnHeader();
            this.bColumnHeader9 = new Listes.BColumnHeader();
            this.bColumnHeader7 = new Listes.BColumnHeader();
            this.bColumnHeader12 = new Listes.BColumnHeader();
            this.bStyle5 = new Listes.BStyle();
            this.bStyle6 = new Listes.BStyle();
            this.vContextMenuAnalyse = new MelnoBex.VContextMenu();
            this.vMenuItemChange = new MelnoBex.VMenuItem();
            this.vMenuItemSep3 = new MelnoBex.VMenuItem();
            this.vMenuItemConfig = new MelnoBex.VMenuItem();
            this.vMenuItemSep1 = new MelnoBex.VMenuItem();
            this.vMenuItemFilters = new MelnoBex.VMenuItem();
            this.vMenuItemLegends = new MelnoBex.VMenuItem();
            this.vMenuItemNoEmptyLines = new MelnoBex.VMenuItem();
            this.vMenuItemSep2 = new MelnoBex.VMenuItem();
            this.vMenuItemRecompute = new MelnoBex.VMenuItem();
            this.listDragDropperCol = new Listes.DragDroppers.ListDragDropper();
            this.listDragDropperLevels = new Listes.DragDroppers.ListDragDropper();
            this.listDragDropperDetails = new Listes.DragDroppers.ListDragDropper();
            this.PanelTop.SuspendLayout();
            this.PanelBottom.SuspendLayout();
            this.vPanelPage.SuspendLayout();
            this.PanelClient.SuspendLayout();
            this.vSplitContainer1.Panel1.SuspendLayout();
            this.vSplitContainer1.Panel2.SuspendLayout();
            this.vSplitContainer1.SuspendLayout();
            this.vTabControl1.SuspendLayout();
            this.tabPageResults.SuspendLayout();
            this.PanelPreview.SuspendLayout();
            this.tabPageGraphs.SuspendLayout();
            this.vSplitContainer2.Panel1.SuspendLayout();
            this.vSplitContainer2.Panel2.SuspendLayout();
            this.vSplitContainer2.SuspendLayout();
            this.vSplitContainer3.Panel1.SuspendLayout();
            this.vSplitContainer3.Panel2.SuspendLayout();
            this.vSplitContainer3.SuspendLayout();
            this.SuspendLayout();
            // 
            // PanelTop
            // 
            this.PanelTop.BackColor = System.Drawing.SystemColors.Control;
            this.PanelTop.Controls.Add(this.vComboBoxMonnaie);
            this.PanelTop.Controls.Add(this.vBFilterComparative);
            this.PanelTop.Controls.Add(this.vButtonPanelRetractor);
            this.PanelTop.Controls.Add(this.vButtonSort);
            this.PanelTop.Controls.Add(this.vBFiltres);
            this.PanelTop.Controls.Add(this.avLangageSortie);
            this.PanelTop.Controls.Add(this.vBAnalyses);
            this.PanelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelTop.Location = new System.Drawing.Point(0, 0);
            this.PanelTop.Name = "PanelTop";
            this.PanelTop.Size = new System.Drawing.Size(782, 38);
            this.PanelTop.TabIndex = 0;
            this.vToolTip.SetToolTip(this.PanelTop, "");
            // 
            // vComboBoxMonnaie
            // 
            this.vComboBoxMonnaie.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vComboBoxMonnaie.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.vComboBoxMonnaie.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.vComboBoxMonnaie.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.vComboBoxMonnaie.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.vComboBoxMonnaie.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.vComboBoxMonnaie.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.vComboBoxMonnaie.FormattingEnabled = true;
            this.vComboBoxMonnaie.Location = new System.Drawing.Point(466, 11);
            this.vComboBoxMonnaie.Name = "vComboBoxMonnaie";
            this.vComboBoxMonnaie.Size = new System.Drawing.Size(121, 21);
            this.vComboBoxMonnaie.TabIndex = 7;
            this.vToolTip.SetToolTip(this.vComboBoxMonnaie, "Le programme ne considére que les montants de la monnaie sélectionnée");
            this.vComboBoxMonnaie.Visible = false;
            this.vComboBoxMonnaie.SelectedIndexChanged += new System.EventHandler(this.vComboBoxMonnaie_SelectedIndexChanged);
            // 
            // vBFilterComparative
            // 
            this.vBFilterComparative.BackColor = System.Drawing.SystemColors.Control;
            this.vBFilterComparative.ButtonType = ExtractionWindow.FiltreBouton.FilterButtonType.Comparative;
            this.vBFilterComparative.FilterComponent = this.FilterComparatifComponent;
            this.vBFilterComparative.Location = new System.Drawing.Point(194, 4);
            this.vBFilterComparative.Name = "vBFilterComparative";
            this.vBFilterComparative.Size = new System.Drawing.Size(144, 34);
            this.vBFilterComparative.TabIndex = 6;
            this.vToolTip.SetToolTip(this.vBFilterComparative, "");
            this.vBFilterComparative.SelectedFilter += new System.EventHandler(this.vBFilterComparative_SelectedFilter);
            this.vBFilterComparative.BeforeDisplayMenu += new System.EventHandler(this.vBFilterComparative_BeforeDisplayMenu);
            // 
            // FilterComparatifComponent
            // 
            this.FilterComparatifComponent.IncludeQuarantineDatas = Filters.Extractor.Filters.QuarantineState.No;
            this.FilterComparatifComponent.Name_OwnedFilter = "";
            this.FilterComparatifComponent.No_OwnedFilter = "";
            this.FilterComparatifComponent.XMLFilter = "";
            // 
            // vButtonPanelRetractor
            // 
            this.vButtonPanelRetractor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonPanelRetractor.IconSize = 32;
            this.vButtonPanelRetractor.ImageFromIconPack = "Attachment16";
            this.vButtonPanelRetractor.Location = new System.Drawing.Point(738, 11);
            this.vButtonPanelRetractor.MultiLineLabel = true;
            this.vButtonPanelRetractor.Name = "vButtonPanelRetractor";
            this.vButtonPanelRetractor.Size = new System.Drawing.Size(32, 21);
            this.vButtonPanelRetractor.TabIndex = 5;
            this.vToolTip.SetToolTip(this.vButtonPanelRetractor, "Cliquez ici pour faire apparaître ou disparaitre le menu latéral droit");
            this.vButtonPanelRetractor.UseVisualStyleBackColor = true;
            this.vButtonPanelRetractor.Click += new System.EventHandler(this.vButtonPanelRetractor_Click);
            // 
            // vButtonSort
            // 
            this.vButtonSort.IconSize = 32;
            this.vButtonSort.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonSort.ImageFromIconPack = "FlecheDown";
            this.vButtonSort.Location = new System.Drawing.Point(343, 9);
            this.vButtonSort.MultiLineLabel = true;
            this.vButtonSort.Name = "vButtonSort";
            this.vButtonSort.Size = new System.Drawing.Size(68, 23);
            this.vButtonSort.TabIndex = 2;
            this.vButtonSort.Text = "Tri";
            this.vToolTip.SetToolTip(this.vButtonSort, "");
            this.vButtonSort.UseVisualStyleBackColor = true;
            this.vButtonSort.Click += new System.EventHandler(this.vButtonSort_Click);
            // 
            // vBFiltres
            // 
            this.vBFiltres.BackColor = System.Drawing.SystemColors.Control;
            this.vBFiltres.ButtonType = ExtractionWindow.FiltreBouton.FilterButtonType.Main;
            this.vBFiltres.FilterComponent = this.FilterMainComponent;
            this.vBFiltres.Location = new System.Drawing.Point(102, 4);
            this.vBFiltres.Name = "vBFiltres";
            this.vBFiltres.Size = new System.Drawing.Size(92, 34);
            this.vBFiltres.TabIndex = 1;
            this.vToolTip.SetToolTip(this.vBFiltres, "");
            this.vBFiltres.SelectedFilter += new System.EventHandler(this.vBFiltres_SelectedFilter);
            // 
            // FilterMainComponent
            // 
            this.FilterMainComponent.IncludeQuarantineDatas = Filters.Extractor.Filters.QuarantineState.No;
            this.FilterMainComponent.Name_OwnedFilter = "";
            this.FilterMainComponent.No_OwnedFilter = "";
            this.FilterMainComponent.XMLFilter = "";
            // 
            // avLangageSortie
            // 
            this.avLangageSortie.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.avLangageSortie.BackColor = System.Drawing.SystemColors.Control;
            this.avLangageSortie.Location = new System.Drawing.Point(593, 11);
            this.avLangageSortie.MaximumSize = new System.Drawing.Size(4000, 21);
            this.avLangageSortie.MinimumSize = new System.Drawing.Size(100, 21);
            this.avLangageSortie.Name = "avLangageSortie";
            this.avLangageSortie.Size = new System.Drawing.Size(139, 21);
            this.avLangageSortie.TabIndex = 4;
            this.vToolTip.SetToolTip(this.avLangageSortie, "");
            this.avLangageSortie.TypeList = RenraLix.AvLangage.AvLangageType.RensarenLanguages;
            this.avLangageSortie.SelectedCultureChanged += new RenraLix.AvLangage.SelectedCultureChangedEventHandler(this.avLangageSortie_SelectedCultureChanged);
            // 
            // vBAnalyses
            // 
            this.vBAnalyses.IconSize = 32;
            this.vBAnalyses.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.vBAnalyses.ImageFromIconPack = "Depliable";
            this.vBAnalyses.Location = new System.Drawing.Point(12, 9);
            this.vBAnalyses.MultiLineLabel = true;
            this.vBAnalyses.Name = "vBAnalyses";
            this.vBAnalyses.Size = new System.Drawing.Size(85, 23);
            this.vBAnalyses.TabIndex = 0;
            this.vBAnalyses.Text = "&Analyse";
            this.vToolTip.SetToolTip(this.vBAnalyses, "");
            this.vBAnalyses.UseVisualStyleBackColor = true;
            this.vBAnalyses.Click += new System.EventHandler(this.vBAnalyses_Click);
            // 
            // vCheckBoxTGN
            // 
            this.vCheckBoxTGN.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vCheckBoxTGN.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxTGN.ImageFromIconPack = null;
            this.vCheckBoxTGN.Location = new System.Drawing.Point(436, 11);
            this.vCheckBoxTGN.Name = "vCheckBoxTGN";
            this.vCheckBoxTGN.Size = new System.Drawing.Size(93, 17);
            this.vCheckBoxTGN.TabIndex = 3;
            this.vCheckBoxTGN.Text = "Pré&générer";
            this.vToolTip.SetToolTip(this.vCheckBoxTGN, "Générer toutes les pages de l'édition pour une meilleure consultation");
            this.vCheckBoxTGN.UseVisualStyleBackColor = true;
            this.vCheckBoxTGN.CheckedChanged += new System.EventHandler(this.vCheckBoxTGN_CheckedChanged);
            // 
            // PanelBottom
            // 
            this.PanelBottom.BackColor = System.Drawing.SystemColors.Control;
            this.PanelBottom.Controls.Add(this.vButtonExport);
            this.PanelBottom.Controls.Add(this.vButtonZoomIn);
            this.PanelBottom.Controls.Add(this.vButtonOut);
            this.PanelBottom.Controls.Add(this.vButtonOpt);
            this.PanelBottom.Controls.Add(this.vCheckBoxTGN);
            this.PanelBottom.Controls.Add(this.vPanelPage);
            this.PanelBottom.Controls.Add(this.vNumericUpDownNoPage);
            this.PanelBottom.Controls.Add(this.vButtonPageEnd);
            this.PanelBottom.Controls.Add(this.vButtonPageNext);
            this.PanelBottom.Controls.Add(this.vButtonPageBack);
            this.PanelBottom.Controls.Add(this.vButtonPageStart);
            this.PanelBottom.Controls.Add(this.vButtonClose);
            this.PanelBottom.Controls.Add(this.vButtonImpr);
            this.PanelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PanelBottom.Location = new System.Drawing.Point(0, 381);
            this.PanelBottom.Name = "PanelBottom";
            this.PanelBottom.Size = new System.Drawing.Size(782, 41);
            this.PanelBottom.TabIndex = 1;
            this.vToolTip.SetToolTip(this.PanelBottom, "");
            // 
            // vButtonExport
            // 
            this.vButtonExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonExport.IconSize = 32;
            this.vButtonExport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonExport.ImageFromIconPack = "pdf";
            this.vButtonExport.Location = new System.Drawing.Point(527, 7);
            this.vButtonExport.MultiLineLabel = true;
            this.vButtonExport.Name = "vButtonExport";
            this.vButtonExport.Size = new System.Drawing.Size(83, 23);
            this.vButtonExport.TabIndex = 6;
            this.vButtonExport.Text = "&Exporter...";
            this.vToolTip.SetToolTip(this.vButtonExport, "");
            this.vButtonExport.UseVisualStyleBackColor = true;
            this.vButtonExport.Click += new System.EventHandler(this.vButtonExport_Click);
            // 
            // vButtonZoomIn
            // 
            this.vButtonZoomIn.IconSize = 32;
            this.vButtonZoomIn.ImageFromIconPack = "sqlpc_zoom_in";
            this.vButtonZoomIn.Location = new System.Drawing.Point(114, 7);
            this.vButtonZoomIn.MultiLineLabel = true;
            this.vButtonZoomIn.Name = "vButtonZoomIn";
            this.vButtonZoomIn.Size = new System.Drawing.Size(32, 23);
            this.vButtonZoomIn.TabIndex = 15;
            this.vToolTip.SetToolTip(this.vButtonZoomIn, "Zoomer");
            this.vButtonZoomIn.UseVisualStyleBackColor = true;
            this.vButtonZoomIn.Click += new System.EventHandler(this.vButtonZoomIn_Click);
            // 
            // vButtonOut
            // 
            this.vButtonOut.IconSize = 32;
            this.vButtonOut.ImageFromIconPack = "sqlpc_zoom_out";
            this.vButtonOut.Location = new System.Drawing.Point(81, 7);
            this.vButtonOut.MultiLineLabel = true;
            this.vButtonOut.Name = "vButtonOut";
            this.vButtonOut.Size = new System.Drawing.Size(32, 23);
            this.vButtonOut.TabIndex = 14;
            this.vToolTip.SetToolTip(this.vButtonOut, "Dézoomer");
            this.vButtonOut.UseVisualStyleBackColor = true;
            this.vButtonOut.Click += new System.EventHandler(this.vButtonOut_Click);
            // 
            // vButtonOpt
            // 
            this.vButtonOpt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonOpt.IconSize = 32;
            this.vButtonOpt.ImageFromIconPack = null;
            this.vButtonOpt.Location = new System.Drawing.Point(12, 7);
            this.vButtonOpt.MultiLineLabel = true;
            this.vButtonOpt.Name = "vButtonOpt";
            this.vButtonOpt.Size = new System.Drawing.Size(63, 23);
            this.vButtonOpt.TabIndex = 13;
            this.vButtonOpt.Text = "&Options";
            this.vToolTip.SetToolTip(this.vButtonOpt, "");
            this.vButtonOpt.UseVisualStyleBackColor = true;
            this.vButtonOpt.Click += new System.EventHandler(this.vButtonOpt_Click);
            // 
            // vPanelPage
            // 
            this.vPanelPage.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelPage.Controls.Add(this.vLabelNoPage);
            this.vPanelPage.ExStyle = MelnoBex.PanelExStyle.LightDown;
            this.vPanelPage.Location = new System.Drawing.Point(304, 7);
            this.vPanelPage.Name = "vPanelPage";
            this.vPanelPage.Size = new System.Drawing.Size(50, 22);
            this.vPanelPage.TabIndex = 12;
            this.vToolTip.SetToolTip(this.vPanelPage, "");
            // 
            // vLabelNoPage
            // 
            this.vLabelNoPage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabelNoPage.BackColor = System.Drawing.Color.Transparent;
            this.vLabelNoPage.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelNoPage.Location = new System.Drawing.Point(3, 4);
            this.vLabelNoPage.Name = "vLabelNoPage";
            this.vLabelNoPage.Size = new System.Drawing.Size(34, 16);
            this.vLabelNoPage.TabIndex = 0;
            this.vLabelNoPage.Text = "/ 1";
            this.vToolTip.SetToolTip(this.vLabelNoPage, "");
            // 
            // vNumericUpDownNoPage
            // 
            this.vNumericUpDownNoPage.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDownNoPage.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDownNoPage.Location = new System.Drawing.Point(236, 7);
            this.vNumericUpDownNoPage.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.vNumericUpDownNoPage.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.vNumericUpDownNoPage.Name = "vNumericUpDownNoPage";
            this.vNumericUpDownNoPage.Size = new System.Drawing.Size(62, 23);
            this.vNumericUpDownNoPage.TabIndex = 2;
            this.vNumericUpDownNoPage.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.vToolTip.SetToolTip(this.vNumericUpDownNoPage, "");
            this.vNumericUpDownNoPage.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.vNumericUpDownNoPage.ValueChanged += new System.EventHandler(this.vNumericUpDownNoPage_ValueChanged);
            // 
            // vButtonPageEnd
            // 
            this.vButtonPageEnd.IconSize = 32;
            this.vButtonPageEnd.ImageFromIconPack = "sqlpc_fast";
            this.vButtonPageEnd.Location = new System.Drawing.Point(398, 7);
            this.vButtonPageEnd.MultiLineLabel = true;
            this.vButtonPageEnd.Name = "vButtonPageEnd";
            this.vButtonPageEnd.Size = new System.Drawing.Size(32, 23);
            this.vButtonPageEnd.TabIndex = 4;
            this.vToolTip.SetToolTip(this.vButtonPageEnd, "");
            this.vButtonPageEnd.UseVisualStyleBackColor = true;
            this.vButtonPageEnd.Click += new System.EventHandler(this.vButtonPageEnd_Click);
            // 
            // vButtonPageNext
            // 
            this.vButtonPageNext.IconSize = 32;
            this.vButtonPageNext.ImageFromIconPack = "sqlpc_play";
            this.vButtonPageNext.Location = new System.Drawing.Point(360, 7);
            this.vButtonPageNext.MultiLineLabel = true;
            this.vButtonPageNext.Name = "vButtonPageNext";
            this.vButtonPageNext.Size = new System.Drawing.Size(32, 23);
            this.vButtonPageNext.TabIndex = 3;
            this.vToolTip.SetToolTip(this.vButtonPageNext, "");
            this.vButtonPageNext.UseVisualStyleBackColor = true;
            this.vButtonPageNext.Click += new System.EventHandler(this.vButtonPageNext_Click);
            // 
            // vButtonPageBack
            // 
            this.vButtonPageBack.IconSize = 32;
            this.vButtonPageBack.ImageFromIconPack = "sqlpc_back";
            this.vButtonPageBack.Location = new System.Drawing.Point(198, 7);
            this.vButtonPageBack.MultiLineLabel = true;
            this.vButtonPageBack.Name = "vButtonPageBack";
            this.vButtonPageBack.Size = new System.Drawing.Size(32, 23);
            this.vButtonPageBack.TabIndex = 1;
            this.vToolTip.SetToolTip(this.vButtonPageBack, "");
            this.vButtonPageBack.UseVisualStyleBackColor = true;
            this.vButtonPageBack.Click += new System.EventHandler(this.vButtonPageBack_Click);
            // 
            // vButtonPageStart
            // 
            this.vButtonPageStart.IconSize = 32;
            this.vButtonPageStart.ImageFromIconPack = "sqlpc_slow";
            this.vButtonPageStart.Location = new System.Drawing.Point(160, 7);
            this.vButtonPageStart.MultiLineLabel = true;
            this.vButtonPageStart.Name = "vButtonPageStart";
            this.vButtonPageStart.Size = new System.Drawing.Size(32, 23);
            this.vButtonPageStart.TabIndex = 0;
            this.vToolTip.SetToolTip(this.vButtonPageStart, "");
            this.vButtonPageStart.UseVisualStyleBackColor = true;
            this.vButtonPageStart.Click += new System.EventHandler(this.vButtonPageStart_Click);
            // 
            // vButtonClose
            // 
            this.vButtonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonClose.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Close;
            this.vButtonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButtonClose.IconSize = 32;
            this.vButtonClose.Image = null;
            this.vButtonClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonClose.ImageFromIconPack = "Fermer";
            this.vButtonClose.Location = new System.Drawing.Point(695, 6);
            this.vButtonClose.MultiLineLabel = true;
            this.vButtonClose.Name = "vButtonClose";
            this.vButtonClose.Size = new System.Drawing.Size(75, 23);
            this.vButtonClose.TabIndex = 8;
            this.vButtonClose.Text = "&Fermer";
            this.vToolTip.SetToolTip(this.vButtonClose, "Ferme la fenêtre");
            this.vButtonClose.UseVisualStyleBackColor = true;
            this.vButtonClose.Click += new System.EventHandler(this.vButtonTemplate1_Click);
            // 
            // vButtonImpr
            // 
            this.vButtonImpr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonImpr.IconSize = 32;
            this.vButtonImpr.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonImpr.ImageFromIconPack = "imprimer";
            this.vButtonImpr.Location = new System.Drawing.Point(616, 6);
            this.vButtonImpr.MultiLineLabel = true;
            this.vButtonImpr.Name = "vButtonImpr";
            this.vButtonImpr.Size = new System.Drawing.Size(73, 23);
            this.vButtonImpr.TabIndex = 7;
            this.vButtonImpr.Text = "&Imprimer";
            this.vToolTip.SetToolTip(this.vButtonImpr, "");
            this.vButtonImpr.UseVisualStyleBackColor = true;
            this.vButtonImpr.Click += new System.EventHandler(this.vButtonImpr_Click);
            // 
            // PanelClient
            // 
            this.PanelClient.BackColor = System.Drawing.SystemColors.Control;
            this.PanelClient.Controls.Add(this.vSplitContainer1);
            this.PanelClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelClient.Location = new System.Drawing.Point(0, 38);
            this.PanelClient.Name = "PanelClient";
            this.PanelClient.Size = new System.Drawing.Size(782, 343);
            this.PanelClient.TabIndex = 1;
            this.vToolTip.SetToolTip(this.PanelClient, "");
            // 
            // vSplitContainer1
            // 
            this.vSplitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vSplitContainer1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Location = new System.Drawing.Point(12, 3);
            this.vSplitContainer1.Name = "vSplitContainer1";
            this.vSplitContainer1.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Panel1.Controls.Add(this.vTabControl1);
            this.vToolTip.SetToolTip(this.vSplitContainer1.Panel1, "");
            this.vSplitContainer1.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Panel2.Controls.Add(this.vSplitContainer2);
            this.vToolTip.SetToolTip(this.vSplitContainer1.Panel2, "");
            this.vSplitContainer1.Size = new System.Drawing.Size(758, 337);
            this.vSplitContainer1.SplitterDistance = 565;
            this.vSplitContainer1.TabIndex = 0;
            this.vSplitContainer1.TabStop = false;
            this.vToolTip.SetToolTip(this.vSplitContainer1, "");
            // 
            // vTabControl1
            // 
            this.vTabControl1.Controls.Add(this.tabPageResults);
            this.vTabControl1.Controls.Add(this.tabPageGraphs);
            this.vTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vTabControl1.Location = new System.Drawing.Point(0, 0);
            this.vTabControl1.Name = "vTabControl1";
            this.vTabControl1.SelectedIndex = 0;
            this.vTabControl1.Size = new System.Drawing.Size(565, 337);
            this.vTabControl1.TabIndex = 1;
            this.vToolTip.SetToolTip(this.vTabControl1, "");
            // 
            // tabPageResults
            // 
            this.tabPageResults.Controls.Add(this.PanelPreview);
            this.tabPageResults.Location = new System.Drawing.Point(4, 22);
            this.tabPageResults.Name = "tabPageResults";
            this.tabPageResults.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageResults.Size = new System.Drawing.Size(557, 311);
            this.tabPageResults.TabIndex = 0;
            this.tabPageResults.Text = "Pages de résultats";
            this.vToolTip.SetToolTip(this.tabPageResults, "");
            this.tabPageResults.UseVisualStyleBackColor = true;
            // 
            // PanelPreview
            // 
            this.PanelPreview.BackColor = System.Drawing.SystemColors.Control;
            this.PanelPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PanelPreview.Controls.Add(this.printPreview);
            this.PanelPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelPreview.Location = new System.Drawing.Point(3, 3);
            this.PanelPreview.Name = "PanelPreview";
            this.PanelPreview.Size = new System.Drawing.Size(551, 305);
            this.PanelPreview.TabIndex = 0;
            this.vToolTip.SetToolTip(this.PanelPreview, "");
            // 
            // printPreview
            // 
            this.printPreview.BackColor = System.Drawing.SystemColors.Control;
            this.printPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.printPreview.Formater = null;
            this.printPreview.Location = new System.Drawing.Point(0, 0);
            this.printPreview.Name = "printPreview";
            this.printPreview.Options = saveableOptions1;
            this.printPreview.PreGeneratePages = false;
            this.printPreview.Size = new System.Drawing.Size(547, 301);
            this.printPreview.TabIndex = 0;
            this.vToolTip.SetToolTip(this.printPreview, "");
            this.printPreview.ChangePrinterProperties += new System.EventHandler(this.printPreview_ChangePrinterProperties);
            this.printPreview.AfterRefresh += new System.EventHandler(this.printPreview_AfterRefresh);
            this.printPreview.ChangeCurrentPage += new System.EventHandler(this.printPreview_ChangeCurrentPage);
            // 
            // tabPageGraphs
            // 
            this.tabPageGraphs.Controls.Add(this.statistiques);
            this.tabPageGraphs.Location = new System.Drawing.Point(4, 22);
            this.tabPageGraphs.Name = "tabPageGraphs";
            this.tabPageGraphs.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGraphs.Size = new System.Drawing.Size(557, 311);
            this.tabPageGraphs.TabIndex = 1;
            this.tabPageGraphs.Text = "Graphique";
            this.vToolTip.SetToolTip(this.tabPageGraphs, "");
            this.tabPageGraphs.UseVisualStyleBackColor = true;
            // 
            // statistiques
            // 
            this.statistiques.Animate = false;
            this.statistiques.BackColor = System.Drawing.SystemColors.Control;
            this.statistiques.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statistiques.Location = new System.Drawing.Point(3, 3);
            this.statistiques.Name = "statistiques";
            this.statistiques.Size = new System.Drawing.Size(551, 305);
            this.statistiques.TabIndex = 1;
            this.vToolTip.SetToolTip(this.statistiques, "");
            // 
            // vSplitContainer2
            // 
            this.vSplitContainer2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vSplitContainer2.Location = new System.Drawing.Point(0, 0);
            this.vSplitContainer2.Name = "vSplitContainer2";
            this.vSplitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.vSplitContainer2.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer2.Panel1.Controls.Add(this.bListViewColumns);
            this.vToolTip.SetToolTip(this.vSplitContainer2.Panel1, "");
            this.vSplitContainer2.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer2.Panel2.Controls.Add(this.vSplitContainer3);
            this.vToolTip.SetToolTip(this.vSplitContainer2.Panel2, "");
            this.vSplitContainer2.Size = new System.Drawing.Size(189, 337);
            this.vSplitContainer2.SplitterDistance = 180;
            this.vSplitContainer2.TabIndex = 0;
            this.vSplitContainer2.TabStop = false;
            this.vToolTip.SetToolTip(this.vSplitContainer2, "");
            // 
            // bListViewColumns
            // 
            this.bListViewColumns.AllowDrop = true;
            this.bListViewColumns.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.bListViewColumns.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.bListViewColumns.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.bListViewColumns.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.bListViewColumns.ColorGrille = System.Drawing.Color.LightGray;
            this.bListViewColumns.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(237)))), ((int)(((byte)(245)))));
            this.bListViewColumns.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.bListViewColumns.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(203)))), ((int)(((byte)(231)))));
            this.bListViewColumns.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.bListViewColumns.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColumnHeader1,
            this.bColumnHeader2,
            this.bColumnHeader4,
            this.bColumnHeader10});
            this.bListViewColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bListViewColumns.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.bListViewColumns.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.bListViewColumns.Location = new System.Drawing.Point(0, 0);
            this.bListViewColumns.Name = "bListViewColumns";
            this.bListViewColumns.Size = new System.Drawing.Size(189, 180);
            this.bListViewColumns.StyleCase.AddRange(new Listes.BStyle[] {
            this.bStyle2,
            this.bStyle3});
            this.bListViewColumns.TabIndex = 0;
            this.bListViewColumns.TailleHeader = 20;
            this.bListViewColumns.Tailleligne = 18;
            this.bListViewColumns.TailleSupHeader = 20;
            this.bListViewColumns.Text = "bListView1";
            this.vToolTip.SetToolTip(this.bListViewColumns, "");
            this.bListViewColumns.TreeColumn = null;
            this.bListViewColumns.EvCheckBoxChange += new System.EventHandler<Listes.EventArgsCheckBox>(this.bListViewColumns_EvCheckBoxChange);
            this.bListViewColumns.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.bList_SelectedIndexChanged);
            this.bListViewColumns.DoubleClick += new System.EventHandler(this.bList_DoubleClick);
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
            this.bColumnHeader1.ListView = this.bListViewColumns;
            this.bColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.Text = "Colonne";
            this.bColumnHeader1.Width = 80;
            // 
            // bColumnHeader2
            // 
            this.bColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader2.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader2.IconPackImg = null;
            this.bColumnHeader2.ListView = this.bListViewColumns;
            this.bColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader2.Text = "Donnée";
            this.bColumnHeader2.Width = 70;
            // 
            // bColumnHeader4
            // 
            this.bColumnHeader4.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader4.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader4.IconPackImg = null;
            this.bColumnHeader4.ListView = this.bListViewColumns;
            this.bColumnHeader4.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader4.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader4.Text = "Description";
            this.bColumnHeader4.Width = 90;
            // 
            // bColumnHeader10
            // 
            this.bColumnHeader10.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader10.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader10.IconPackImg = null;
            this.bColumnHeader10.ListView = this.bListViewColumns;
            this.bColumnHeader10.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader10.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader10.Text = "Classe";
            this.bColumnHeader10.Width = 90;
            // 
            // bStyle2
            // 
            this.bStyle2.BackColor = System.Drawing.Color.White;
            this.bStyle2.CadreColor = System.Drawing.Color.Black;
            this.bStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyle2.IconPackImg = null;
            this.bStyle2.IconSize = 32;
            this.bStyle2.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyle2.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle2.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bStyle3
            // 
            this.bStyle3.BackColor = System.Drawing.Color.White;
            this.bStyle3.CadreColor = System.Drawing.Color.Black;
            this.bStyle3.EcritureStyleDefaut = false;
            this.bStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle3.ForeColor = System.Drawing.SystemColors.GrayText;
            this.bStyle3.IconPackImg = null;
            this.bStyle3.IconSize = 32;
            this.bStyle3.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyle3.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle3.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // vSplitContainer3
            // 
            this.vSplitContainer3.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vSplitContainer3.Location = new System.Drawing.Point(0, 0);
            this.vSplitContainer3.Name = "vSplitContainer3";
            this.vSplitContainer3.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.vSplitContainer3.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer3.Panel1.Controls.Add(this.bListViewLevels);
            this.vToolTip.SetToolTip(this.vSplitContainer3.Panel1, "");
            this.vSplitContainer3.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer3.Panel2.Controls.Add(this.bListViewDetails);
            this.vToolTip.SetToolTip(this.vSplitContainer3.Panel2, "");
            this.vSplitContainer3.Size = new System.Drawing.Size(189, 153);
            this.vSplitContainer3.SplitterDistance = 90;
            this.vSplitContainer3.TabIndex = 0;
            this.vSplitContainer3.TabStop = false;
            this.vToolTip.SetToolTip(this.vSplitContainer3, "");
            // 
            // bListViewLevels
            // 
            this.bListViewLevels.AllowDrop = true;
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
            this.bColumnHeader3,
            this.bColumnHeader8,
            this.bColumnHeader6,
            this.bColumnHeader11});
            this.bListViewLevels.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bListViewLevels.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.bListViewLevels.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.bListViewLevels.Location = new System.Drawing.Point(0, 0);
            this.bListViewLevels.Name = "bListViewLevels";
            this.bListViewLevels.Size = new System.Drawing.Size(189, 90);
            this.bListViewLevels.StyleCase.AddRange(new Listes.BStyle[] {
            this.bStyle1,
            this.bStyle4});
            this.bListViewLevels.TabIndex = 0;
            this.bListViewLevels.TailleHeader = 20;
            this.bListViewLevels.Tailleligne = 18;
            this.bListViewLevels.TailleSupHeader = 20;
            this.bListViewLevels.Text = "bListView2";
            this.vToolTip.SetToolTip(this.bListViewLevels, "");
            this.bListViewLevels.TreeColumn = null;
            this.bListViewLevels.EvCheckBoxChange += new System.EventHandler<Listes.EventArgsCheckBox>(this.bListViewLevels_EvCheckBoxChange);
            this.bListViewLevels.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.bList_SelectedIndexChanged);
            this.bListViewLevels.DoubleClick += new System.EventHandler(this.bList_DoubleClick);
            // 
            // bColumnHeader3
            // 
            this.bColumnHeader3.CheckBox = true;
            this.bColumnHeader3.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader3.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader3.IconPackImg = null;
            this.bColumnHeader3.ListView = this.bListViewLevels;
            this.bColumnHeader3.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader3.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader3.Text = "Niveau de totalisation";
            this.bColumnHeader3.Width = 140;
            // 
            // bColumnHeader8
            // 
            this.bColumnHeader8.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader8.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader8.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader8.IconPackImg = null;
            this.bColumnHeader8.ListView = this.bListViewLevels;
            this.bColumnHeader8.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader8.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader8.Text = "Donnée";
            this.bColumnHeader8.Width = 90;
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
            this.bColumnHeader6.Text = "Description";
            this.bColumnHeader6.Width = 90;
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
            // bStyle1
            // 
            this.bStyle1.BackColor = System.Drawing.Color.White;
            this.bStyle1.CadreColor = System.Drawing.Color.Black;
            this.bStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyle1.IconPackImg = null;
            this.bStyle1.IconSize = 32;
            this.bStyle1.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyle1.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle1.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bStyle4
            // 
            this.bStyle4.BackColor = System.Drawing.Color.White;
            this.bStyle4.CadreColor = System.Drawing.Color.Black;
            this.bStyle4.EcritureStyleDefaut = false;
            this.bStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle4.ForeColor = System.Drawing.SystemColors.GrayText;
            this.bStyle4.IconPackImg = null;
            this.bStyle4.IconSize = 32;
            this.bStyle4.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyle4.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle4.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bListViewDetails
            // 
            this.bListViewDetails.AllowDrop = true;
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
            this.bColumnHeader5,
            this.bColumnHeader9,
            this.bColumnHeader7,
            this.bColumnHeader12});
            this.bListViewDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bListViewDetails.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.bListViewDetails.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.bListViewDetails.Location = new System.Drawing.Point(0, 0);
            this.bListViewDetails.Name = "bListViewDetails";
            this.bListViewDetails.Size = new System.Drawing.Size(189, 59);
            this.bListViewDetails.StyleCase.AddRange(new Listes.BStyle[] {
            this.bStyle5,
            this.bStyle6});
            this.bListViewDetails.TabIndex = 0;
            this.bListViewDetails.TailleHeader = 20;
            this.bListViewDetails.Tailleligne = 18;
            this.bListViewDetails.TailleSupHeader = 20;
            this.bListViewDetails.Text = "bListView3";
            this.vToolTip.SetToolTip(this.bListViewDetails, "");
            this.bListViewDetails.TreeColumn = null;
            this.bListViewDetails.EvCheckBoxChange += new System.EventHandler<Listes.EventArgsCheckBox>(this.bListViewDetails_EvCheckBoxChange);
            this.bListViewDetails.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.bList_SelectedIndexChanged);
            this.bListViewDetails.DoubleClick += new System.EventHandler(this.bList_DoubleClick);
            // 
            // bColumnHeader5
            // 
            this.bColumnHeader5.CheckBox = true;
            this.bColumnHeader5.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader5.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader5.IconPackImg = null;
            this.bColumnHeader5.ListView = this.bListViewDetails;
            this.bColumnHeader5.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader5.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader5.Text = "Détails par totalisation";
            this.bColumnHeader5.Width = 140;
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
            this.bColumnHeader9.Text = "Donnée";
            this.bColumnHeader9.Width = 90;
            // 
            // bColumnHeader7
            // 
            this.bColumnHeader7.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader7.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader7.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader7.IconPackImg = null;
            this.bColumnHeader7.ListView = this.bListViewDetails;
            this.bColumnHeader7.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader7.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader7.Text = "Description";
            this.bColumnHeader7.Width = 90;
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
            // bStyle5
            // 
            this.bStyle5.BackColor = System.Drawing.Color.White;
            this.bStyle5.CadreColor = System.Drawing.Color.Black;
            this.bStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bStyle5.IconPackImg = null;
            this.bStyle5.IconSize = 32;
            this.bStyle5.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyle5.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle5.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // bStyle6
            // 
            this.bStyle6.BackColor = System.Drawing.Color.White;
            this.bStyle6.CadreColor = System.Drawing.Color.Black;
            this.bStyle6.EcritureStyleDefaut = false;
            this.bStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle6.ForeColor = System.Drawing.SystemColors.GrayText;
            this.bStyle6.IconPackImg = null;
            this.bStyle6.IconSize = 32;
            this.bStyle6.SelectBackColor = System.Drawing.SystemColors.Highlight;
            this.bStyle6.SelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bStyle6.SelectForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // vContextMenuAnalyse
            // 
            this.vContextMenuAnalyse.ColorBar = System.Drawing.SystemColors.Highlight;
            this.vContextMenuAnalyse.IconMenu = null;
            this.vContextMenuAnalyse.MenuItems.AddRange(new MelnoBex.VMenuItem[] {
            this.vMenuItemChange,
            this.vMenuItemSep3,
            this.vMenuItemConfig,
            this.vMenuItemSep1,
            this.vMenuItemFilters,
            this.vMenuItemLegends,
            this.vMenuItemNoEmptyLines,
            this.vMenuItemSep2,
            this.vMenuItemRecompute});
            // 
            // vMenuItemChange
            // 
            this.vMenuItemChange.Image = null;
            this.vMenuItemChange.ImageFromIconPack = null;
            this.vMenuItemChange.Index = 0;
            this.vMenuItemChange.OwnerDraw = true;
            this.vMenuItemChange.Text = "Charger une autre analyse...";
            // 
            // vMenuItemSep3
            // 
            this.vMenuItemSep3.Image = null;
            this.vMenuItemSep3.ImageFromIconPack = null;
            this.vMenuItemSep3.Index = 1;
            this.vMenuItemSep3.OwnerDraw = true;
            this.vMenuItemSep3.Text = "-";
            // 
            // vMenuItemConfig
            // 
            this.vMenuItemConfig.Image = null;
            this.vMenuItemConfig.ImageFromIconPack = null;
            this.vMenuItemConfig.Index = 2;
            this.vMenuItemConfig.OwnerDraw = true;
            this.vMenuItemConfig.Text = "Configurer...";
            this.vMenuItemConfig.Click += new System.EventHandler(this.vMenuItemConfig_Click);
            // 
            // vMenuItemSep1
            // 
            this.vMenuItemSep1.Image = null;
            this.vMenuItemSep1.ImageFromIconPack = null;
            this.vMenuItemSep1.Index = 3;
            this.vMenuItemSep1.OwnerDraw = true;
            this.vMenuItemSep1.Text = "-";
            // 
            // vMenuItemFilters
            // 
            this.vMenuItemFilters.ActiveChecked = true;
            this.vMenuItemFilters.Checked = true;
            this.vMenuItemFilters.Image = null;
            this.vMenuItemFilters.ImageFromIconPack = null;
            this.vMenuItemFilters.Index = 4;
            this.vMenuItemFilters.OwnerDraw = true;
            this.vMenuItemFilters.Text = "Editer les filtres";
            this.vMenuItemFilters.Click += new System.EventHandler(this.vMenuItemFilters_Click);
            // 
            // vMenuItemLegends
            // 
            this.vMenuItemLegends.ActiveChecked = true;
            this.vMenuItemLegends.Checked = true;
            this.vMenuItemLegends.Image = null;
            this.vMenuItemLegends.ImageFromIconPack = null;
            this.vMenuItemLegends.Index = 5;
            this.vMenuItemLegends.OwnerDraw = true;
            this.vMenuItemLegends.Text = "Editer les légendes";
            this.vMenuItemLegends.Click += new System.EventHandler(this.vMenuItemLegends_Click);
            // 
            // vMenuItemNoEmptyLines
            // 
            this.vMenuItemNoEmptyLines.ActiveChecked = true;
            this.vMenuItemNoEmptyLines.Image = null;
            this.vMenuItemNoEmptyLines.ImageFromIconPack = null;
            this.vMenuItemNoEmptyLines.Index = 6;
            this.vMenuItemNoEmptyLines.OwnerDraw = true;
            this.vMenuItemNoEmptyLines.Text = "Oter les lignes vides";
            this.vMenuItemNoEmptyLines.Click += new System.EventHandler(this.vMenuItemNoEmptyLines_Click);
            // 
            // vMenuItemSep2
            // 
            this.vMenuItemSep2.Image = null;
            this.vMenuItemSep2.ImageFromIconPack = null;
            this.vMenuItemSep2.Index = 7;
            this.vMenuItemSep2.OwnerDraw = true;
            this.vMenuItemSep2.Text = "-";
            // 
            // vMenuItemRecompute
            // 
            this.vMenuItemRecompute.Image = null;
            this.vMenuItemRecompute.ImageFromIconPack = null;
            this.vMenuItemRecompute.Index = 8;
            this.vMenuItemRecompute.OwnerDraw = true;
            this.vMenuItemRecompute.Text = "Recalculer l'édition";
            this.vMenuItemRecompute.Click += new System.EventHandler(this.vMenuItemRecompute_Click);
            // 
            // listDragDropperCol
            // 
            this.listDragDropperCol.ParentListView = this.bListViewColumns;
            this.listDragDropperCol.Restriction = Listes.DragDroppers.ListDragDropper.RestrictMode.AcceptOnlyFromThis;
            this.listDragDropperCol.DragDropCompletedSuccessfully += new System.Windows.Forms.DragEventHandler(this.listDragDropperCol_DragDropCompletedSuccessfully);
            // 
            // listDragDropperLevels
            // 
            this.listDragDropperLevels.ParentListView = this.bListViewLevels;
            this.listDragDropperLevels.Restriction = Listes.DragDroppers.ListDragDropper.RestrictMode.AcceptOnlyFromThis;
            this.listDragDropperLevels.DragDropCompletedSuccessfully += new System.Windows.Forms.DragEventHandler(this.listDragDropperLevels_DragDropCompletedSuccessfully);
            // 
            // listDragDropperDetails
            // 
            this.listDragDropperDetails.ParentListView = this.bListViewDetails;
            this.listDragDropperDetails.Restriction = Listes.DragDroppers.ListDragDropper.RestrictMode.AcceptOnlyFromThis;
            this.listDragDropperDetails.DragDropCompletedSuccessfully += new System.Windows.Forms.DragEventHandler(this.listDragDropperDetails_DragDropCompletedSuccessfully);
            // 
            // ReportBuilder
            // 
            this.AcceptButton = this.vButtonImpr;
            this.AuthorizePlugin = false;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.vButtonClose;
            this.ClientSize = new System.Drawing.Size(782, 422);
            this.Controls.Add(this.PanelClient);
            this.Controls.Add(this.PanelBottom);
            this.Controls.Add(this.PanelTop);
            this.MinimumSize = new System.Drawing.Size(790, 455);
            this.Name = "ReportBuilder";
            this.NomDeSauveGarde = "ReportBuilder";
            this.Text = "Gestionnaire d'analyses";
            this.vToolTip.SetToolTip(this, "");
            this.ApresLectureXml += new System.EventHandler(this.ReportBuilder_ApresLectureXml);
            this.AvantSauvegardXml += new System.EventHandler(this.ReportBuilder_AvantSauvegardXml);
            this.PanelTop.ResumeLayout(false);
            this.PanelBottom.ResumeLayout(false);
            this.vPanelPage.ResumeLayout(false);
            this.PanelClient.ResumeLayout(false);
            this.vSplitContainer1.Panel1.ResumeLayout(false);
            this.vSplitContainer1.Panel2.ResumeLayout(false);
            this.vSplitContainer1.ResumeLayout(false);
            this.vTabControl1.ResumeLayout(false);
            this.tabPageResults.ResumeLayout(false);
            this.PanelPreview.ResumeLayout(false);
            this.tabPageGraphs.ResumeLayout(false);
            this.vSplitContainer2.Panel1.ResumeLayout(false);
            this.vSplitContainer2.Panel2.ResumeLayout(false);
            this.vSplitContainer2.ResumeLayout(false);
            this.vSplitContainer3.Panel1.ResumeLayout(false);
            this.vSplitContainer3.Panel2.ResumeLayout(false);
            this.vSplitContainer3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private MelnoBex.VPanel PanelTop;
        private MelnoBex.VButton vBAnalyses;
        private MelnoBex.VPanel PanelBottom;
        private MelnoBex.VPanel PanelClient;
        private MelnoBex.VButton vButtonExport;
        private MelnoBex.VButton vButtonImpr;
        private MelnoBex.Templates.VButtonTemplate vButtonClose;
        private MelnoBex.VSplitContainer vSplitContainer1;
        private MelnoBex.VPanel PanelPreview;
        private MelnoBex.VSplitContainer vSplitContainer2;
        private MelnoBex.VSplitContainer vSplitContainer3;
        private LienSGBDM.Impressions.VPreviewControl printPreview;
        private Listes.BListView bListViewColumns;
        private Listes.BListView bListViewLevels;
        private Listes.BListView bListViewDetails;
        private Listes.BColumnHeader bColumnHeader1;
        private Listes.BColumnHeader bColumnHeader2;
        private Listes.BColumnHeader bColumnHeader3;
        private Listes.BColumnHeader bColumnHeader5;
        private RenraLix.AvLangage avLangageSortie;
        private ExtractionWindow.FiltreBouton vBFiltres;
        private Listes.BColumnHeader bColumnHeader4;
        private Listes.BColumnHeader bColumnHeader6;
        private Listes.BColumnHeader bColumnHeader7;
        private Listes.BColumnHeader bColumnHeader8;
        private Listes.BColumnHeader bColumnHeader9;
        private MelnoBex.VNumericUpDown vNumericUpDownNoPage;
        private MelnoBex.VButton vButtonPageEnd;
        private MelnoBex.VButton vButtonPageNext;
        private MelnoBex.VButton vButtonPageBack;
        private MelnoBex.VButton vButtonPageStart;
        private MelnoBex.VPanel vPanelPage;
        private MelnoBex.VLabel vLabelNoPage;
        private MelnoBex.VContextMenu vContextMenuAnalyse;
        private MelnoBex.VMenuItem vMenuItemFilters;
        private MelnoBex.VMenuItem vMenuItemLegends;
        private MelnoBex.VMenuItem vMenuItemConfig;
        private MelnoBex.VMenuItem vMenuItemSep1;
        private MelnoBex.VMenuItem vMenuItemSep2;
        private MelnoBex.VMenuItem vMenuItemChange;
        private Listes.BStyle bStyle2;
        private Listes.BStyle bStyle3;
        private Listes.BStyle bStyle1;
        private Listes.BStyle bStyle4;
        private Listes.BStyle bStyle5;
        private Listes.BStyle bStyle6;
        private MelnoBex.VMenuItem vMenuItemRecompute;
        private MelnoBex.VMenuItem vMenuItemSep3;
        private Listes.DragDroppers.ListDragDropper listDragDropperCol;
        private Listes.DragDroppers.ListDragDropper listDragDropperLevels;
        private Listes.DragDroppers.ListDragDropper listDragDropperDetails;
        private MelnoBex.VMenuItem vMenuItemNoEmptyLines;
        private ExtractionWindow.FrontEndFilterComponent FilterMainComponent;
        private MelnoBex.VCheckBox vCheckBoxTGN;
        private MelnoBex.VButton vButtonSort;
        private MelnoBex.VButton vButtonOpt;
        private MelnoBex.VButton vButtonPanelRetractor;
        private MelnoBex.VButton vButtonZoomIn;
        private MelnoBex.VButton vButtonOut;
        private ExtractionWindow.FiltreBouton vBFilterComparative;
        private ExtractionWindow.FrontEndFilterComponent FilterComparatifComponent;
        private MelnoBex.VComboBox vComboBoxMonnaie;
        private Listes.BColumnHeader bColumnHeader10;
        private Listes.BColumnHeader bColumnHeader11;
        private Listes.BColumnHeader bColumnHeader12;
        private MelnoBex.VTabControl vTabControl1;
        private System.Windows.Forms.TabPage tabPageResults;
        private System.Windows.Forms.TabPage tabPageGraphs;
        public GraphStat.Statistique statistiques;
    }
}
