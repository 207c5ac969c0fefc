namespace StockIdeal
{
    partial class Reappro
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

        #region Code généré par le Concepteur de composants

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Reappro));
            this.vButtonFiltre = new ExtractionWindow.FiltreBouton();
            this.frontEndFilterComponent1 = new ExtractionWindow.FrontEndFilterComponent(this.components);
            this.vLabelFiltres = new MelnoBex.VLabel();
            this.vRadioButtonFixe = new MelnoBex.VRadioButton();
            this.vRadioButtonPourcent = new MelnoBex.VRadioButton();
            this.vNumericUpDownFixe = new MelnoBex.VNumericUpDown();
            this.vNumericUpDownPercent = new MelnoBex.VNumericUpDown();
            this.vGroupBoxStockSecu = new MelnoBex.VGroupBox();
            this.vExplainationStockSecu = new MelnoBex.Templates.VExplainations();
            this.vRadioButtonAucun = new MelnoBex.VRadioButton();
            this.vGroupBoxMethReappro = new MelnoBex.VGroupBox();
            this.vCheckBoxDepotSpecial = new MelnoBex.VCheckBox();
            this.vLabelTypeTra = new MelnoBex.VLabel();
            this.avComboBoxEnumTypeTra = new MelnoBex.AvComboBoxEnum();
            this.vLabelDatePrev = new MelnoBex.VLabel();
            this.avDatePrev = new ObnoTor.AvDate();
            this.vCheckBoxCommandes = new MelnoBex.VCheckBox();
            this.vCheckBoxTransferts = new MelnoBex.VCheckBox();
            this.vTabControlPriorites = new MelnoBex.VTabControl();
            this.tabPagePrioMags = new System.Windows.Forms.TabPage();
            this.vSplitContainer1 = new MelnoBex.VSplitContainer();
            this.vButtonPrioMagE_Down = new MelnoBex.BoutonSansFocus();
            this.vButtonPrioMagE_Up = new MelnoBex.BoutonSansFocus();
            this.vButtonPrioMagR_Down = new MelnoBex.BoutonSansFocus();
            this.vButtonPrioMagR_Up = new MelnoBex.BoutonSansFocus();
            this.tabPagePrioFourn = new System.Windows.Forms.TabPage();
            this.vButtonPrioFourn_Down = new MelnoBex.BoutonSansFocus();
            this.vButtonPrioFourn_Up = new MelnoBex.BoutonSansFocus();
            this.tabPageUseMags = new MelnoBex.VTabPage();
            this.vCheckBoxRedifStockMini = new MelnoBex.VCheckBox();
            this.vNumericUpDownForceStockAlerte = new MelnoBex.VNumericUpDown();
            this.vGroupBoxStockAlerte = new MelnoBex.VGroupBox();
            this.vLissage = new MelnoBex.VCheckBox();
            this.vNumericUpDownForceCondition = new MelnoBex.VNumericUpDown();
            this.vCheckBoxConditionForce = new MelnoBex.VCheckBox();
            this.vCheckBoxRedifIfNull = new MelnoBex.VCheckBox();
            this.vGroupBoxPrio = new MelnoBex.VGroupBox();
            this.avDateMvt = new ObnoTor.AvDate();
            this.vLabel1 = new MelnoBex.VLabel();
            this.vLabelDateRef = new MelnoBex.VLabel();
            this.avDateVte = new ObnoTor.AvDate();
            this.vRadioButtonAutoCalcPrio = new MelnoBex.VRadioButton();
            this.vRadioButtonUseSavedPrio = new MelnoBex.VRadioButton();
            this.vRadioButtonForcePrioMag = new MelnoBex.VRadioButton();
            this.vLabelMethCalc = new MelnoBex.VLabel();
            this.avComboBoxEnumTypeCalcPrioReappro = new MelnoBex.AvComboBoxEnum();
            this.listeAvecBoutonPrioMagsE = new BrowseMag();
            this.bColMagPrioE = new Listes.BColumnHeader();
            this.listeAvecBoutonPrioMagsR = new BrowseMag();
            this.bColMagPrioR = new Listes.BColumnHeader();
            this.browseMagR = new BrowseMag();
            this.bColMagPrioR2 = new Listes.BColumnHeader();
            this.browseMagE = new BrowseMag();
            this.bColMagPrioE2 = new Listes.BColumnHeader();
            this.listeAvecBoutonPrioFourn = new BrowseFourn();
            this.bColFournisseurs = new Listes.BColumnHeader();
            this.vGroupBoxStockSecu.SuspendLayout();
            this.vGroupBoxMethReappro.SuspendLayout();
            this.vTabControlPriorites.SuspendLayout();
            this.tabPagePrioMags.SuspendLayout();
            this.vSplitContainer1.Panel1.SuspendLayout();
            this.vSplitContainer1.Panel2.SuspendLayout();
            this.vSplitContainer1.SuspendLayout();
            this.tabPagePrioFourn.SuspendLayout();
            this.tabPageUseMags.SuspendLayout();
            this.vGroupBoxStockAlerte.SuspendLayout();
            this.vGroupBoxPrio.SuspendLayout();
            this.SuspendLayout();
            // 
            // vButtonFiltre
            // 
            this.vButtonFiltre.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonFiltre.BackColor = System.Drawing.SystemColors.Control;
            this.vButtonFiltre.ButtonType = default(ExtractionWindow.FiltreBouton.FilterButtonType);
            this.vButtonFiltre.FilterComponent = this.frontEndFilterComponent1;
            this.vButtonFiltre.Location = new System.Drawing.Point(366, 8);
            this.vButtonFiltre.Name = "vButtonFiltre";
            this.vButtonFiltre.Size = new System.Drawing.Size(107, 31);
            this.vButtonFiltre.TabIndex = 1;
            // 
            // frontEndFilterComponent1
            // 
            this.frontEndFilterComponent1.IncludeQuarantineDatas = default(Filters.Extractor.Filters.QuarantineState);
            this.frontEndFilterComponent1.Name_OwnedFilter = "";
            this.frontEndFilterComponent1.No_OwnedFilter = "";
            this.frontEndFilterComponent1.XMLFilter = "";
            // 
            // vLabelFiltres
            // 
            this.vLabelFiltres.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabelFiltres.BackColor = System.Drawing.Color.Transparent;
            this.vLabelFiltres.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelFiltres.Location = new System.Drawing.Point(3, 8);
            this.vLabelFiltres.Name = "vLabelFiltres";
            this.vLabelFiltres.Size = new System.Drawing.Size(354, 45);
            this.vLabelFiltres.TabIndex = 0;
            this.vLabelFiltres.Text = resources.GetString("vLabelFiltres.Text");
            // 
            // vRadioButtonFixe
            // 
            this.vRadioButtonFixe.AutoSize = true;
            this.vRadioButtonFixe.BackColor = System.Drawing.Color.Transparent;
            this.vRadioButtonFixe.Location = new System.Drawing.Point(125, 59);
            this.vRadioButtonFixe.Name = "vRadioButtonFixe";
            this.vRadioButtonFixe.Size = new System.Drawing.Size(44, 17);
            this.vRadioButtonFixe.TabIndex = 2;
            this.vRadioButtonFixe.TabStop = true;
            this.vRadioButtonFixe.Text = "Fi&xe";
            this.vRadioButtonFixe.UseVisualStyleBackColor = true;
            this.vRadioButtonFixe.CheckedChanged += new System.EventHandler(this.vRadioButton_CheckedChanged);
            // 
            // vRadioButtonPourcent
            // 
            this.vRadioButtonPourcent.AutoSize = true;
            this.vRadioButtonPourcent.BackColor = System.Drawing.Color.Transparent;
            this.vRadioButtonPourcent.Location = new System.Drawing.Point(266, 59);
            this.vRadioButtonPourcent.Name = "vRadioButtonPourcent";
            this.vRadioButtonPourcent.Size = new System.Drawing.Size(130, 17);
            this.vRadioButtonPourcent.TabIndex = 4;
            this.vRadioButtonPourcent.TabStop = true;
            this.vRadioButtonPourcent.Text = "En % du stock d'&alerte";
            this.vRadioButtonPourcent.UseVisualStyleBackColor = true;
            this.vRadioButtonPourcent.CheckedChanged += new System.EventHandler(this.vRadioButton_CheckedChanged);
            // 
            // vNumericUpDownFixe
            // 
            this.vNumericUpDownFixe.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDownFixe.Enabled = false;
            this.vNumericUpDownFixe.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDownFixe.Location = new System.Drawing.Point(175, 59);
            this.vNumericUpDownFixe.Name = "vNumericUpDownFixe";
            this.vNumericUpDownFixe.Size = new System.Drawing.Size(64, 21);
            this.vNumericUpDownFixe.TabIndex = 3;
            // 
            // vNumericUpDownPercent
            // 
            this.vNumericUpDownPercent.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDownPercent.Enabled = false;
            this.vNumericUpDownPercent.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDownPercent.Location = new System.Drawing.Point(401, 59);
            this.vNumericUpDownPercent.Name = "vNumericUpDownPercent";
            this.vNumericUpDownPercent.Size = new System.Drawing.Size(64, 21);
            this.vNumericUpDownPercent.TabIndex = 5;
            // 
            // vGroupBoxStockSecu
            // 
            this.vGroupBoxStockSecu.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBoxStockSecu.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxStockSecu.Controls.Add(this.vExplainationStockSecu);
            this.vGroupBoxStockSecu.Controls.Add(this.vRadioButtonAucun);
            this.vGroupBoxStockSecu.Controls.Add(this.vNumericUpDownFixe);
            this.vGroupBoxStockSecu.Controls.Add(this.vNumericUpDownPercent);
            this.vGroupBoxStockSecu.Controls.Add(this.vRadioButtonFixe);
            this.vGroupBoxStockSecu.Controls.Add(this.vRadioButtonPourcent);
            this.vGroupBoxStockSecu.Location = new System.Drawing.Point(3, 125);
            this.vGroupBoxStockSecu.Name = "vGroupBoxStockSecu";
            this.vGroupBoxStockSecu.Size = new System.Drawing.Size(474, 90);
            this.vGroupBoxStockSecu.TabIndex = 3;
            this.vGroupBoxStockSecu.TabStop = false;
            this.vGroupBoxStockSecu.Text = "Marge de sécurité";
            // 
            // vExplainationStockSecu
            // 
            this.vExplainationStockSecu.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.vExplainationStockSecu.BackColor = System.Drawing.Color.Transparent;
            this.vExplainationStockSecu.ColorFix = true;
            this.vExplainationStockSecu.ForeColor = System.Drawing.SystemColors.Highlight;
            this.vExplainationStockSecu.Image = null;
            this.vExplainationStockSecu.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.vExplainationStockSecu.Location = new System.Drawing.Point(16, 16);
            this.vExplainationStockSecu.Name = "vExplainationStockSecu";
            this.vExplainationStockSecu.Size = new System.Drawing.Size(449, 40);
            this.vExplainationStockSecu.TabIndex = 0;
            this.vExplainationStockSecu.Text = "La marge de sécurité est une quantité ajoutée à la quantité de stock d'alerte déjà définie. Par exemple : stock d'alerte de 10 et marge de sécurité de 5, on réapprovisionne si le stock atteint 15.";
            this.vExplainationStockSecu.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vRadioButtonAucun
            // 
            this.vRadioButtonAucun.AutoSize = true;
            this.vRadioButtonAucun.BackColor = System.Drawing.Color.Transparent;
            this.vRadioButtonAucun.Checked = true;
            this.vRadioButtonAucun.Location = new System.Drawing.Point(10, 59);
            this.vRadioButtonAucun.Name = "vRadioButtonAucun";
            this.vRadioButtonAucun.Size = new System.Drawing.Size(75, 17);
            this.vRadioButtonAucun.TabIndex = 1;
            this.vRadioButtonAucun.TabStop = true;
            this.vRadioButtonAucun.Text = "Non &gérée";
            this.vRadioButtonAucun.UseVisualStyleBackColor = true;
            this.vRadioButtonAucun.CheckedChanged += new System.EventHandler(this.vRadioButton_CheckedChanged);
            // 
            // vGroupBoxMethReappro
            // 
            this.vGroupBoxMethReappro.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBoxMethReappro.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxMethReappro.Controls.Add(this.vCheckBoxDepotSpecial);
            this.vGroupBoxMethReappro.Controls.Add(this.vLabelTypeTra);
            this.vGroupBoxMethReappro.Controls.Add(this.avComboBoxEnumTypeTra);
            this.vGroupBoxMethReappro.Controls.Add(this.vLabelDatePrev);
            this.vGroupBoxMethReappro.Controls.Add(this.avDatePrev);
            this.vGroupBoxMethReappro.Controls.Add(this.vCheckBoxCommandes);
            this.vGroupBoxMethReappro.Controls.Add(this.vCheckBoxTransferts);
            this.vGroupBoxMethReappro.Location = new System.Drawing.Point(3, 221);
            this.vGroupBoxMethReappro.Name = "vGroupBoxMethReappro";
            this.vGroupBoxMethReappro.Size = new System.Drawing.Size(474, 94);
            this.vGroupBoxMethReappro.TabIndex = 4;
            this.vGroupBoxMethReappro.TabStop = false;
            this.vGroupBoxMethReappro.Text = "Méthode de réapprovisionnement";
            // 
            // vCheckBoxDepotSpecial
            // 
            this.vCheckBoxDepotSpecial.AutoSize = true;
            this.vCheckBoxDepotSpecial.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxDepotSpecial.ImageFromIconPack = null;
            this.vCheckBoxDepotSpecial.Location = new System.Drawing.Point(26, 42);
            this.vCheckBoxDepotSpecial.Name = "vCheckBoxDepotSpecial";
            this.vCheckBoxDepotSpecial.Size = new System.Drawing.Size(295, 17);
            this.vCheckBoxDepotSpecial.TabIndex = 6;
            this.vCheckBoxDepotSpecial.Text = "Disperser le stock du dépot sans tenir compte des stocks";
            this.vCheckBoxDepotSpecial.UseVisualStyleBackColor = true;
            // 
            // vLabelTypeTra
            // 
            this.vLabelTypeTra.AutoSize = true;
            this.vLabelTypeTra.BackColor = System.Drawing.Color.Transparent;
            this.vLabelTypeTra.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelTypeTra.Location = new System.Drawing.Point(188, 20);
            this.vLabelTypeTra.Name = "vLabelTypeTra";
            this.vLabelTypeTra.Size = new System.Drawing.Size(93, 13);
            this.vLabelTypeTra.TabIndex = 1;
            this.vLabelTypeTra.Text = "Type de demande";
            // 
            // avComboBoxEnumTypeTra
            // 
            this.avComboBoxEnumTypeTra.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.avComboBoxEnumTypeTra.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.avComboBoxEnumTypeTra.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.avComboBoxEnumTypeTra.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.avComboBoxEnumTypeTra.DropDownWidth = 263;
            this.avComboBoxEnumTypeTra.Enumeration = "RepCommon.OpTra, RepCommon";
            this.avComboBoxEnumTypeTra.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.avComboBoxEnumTypeTra.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.avComboBoxEnumTypeTra.FormattingEnabled = true;
            this.avComboBoxEnumTypeTra.Location = new System.Drawing.Point(308, 16);
            this.avComboBoxEnumTypeTra.Name = "avComboBoxEnumTypeTra";
            this.avComboBoxEnumTypeTra.Size = new System.Drawing.Size(160, 21);
            this.avComboBoxEnumTypeTra.SortMode = MelnoBex.TypeTriEnum.LibelleAsc;
            this.avComboBoxEnumTypeTra.TabIndex = 2;
            // 
            // vLabelDatePrev
            // 
            this.vLabelDatePrev.AutoSize = true;
            this.vLabelDatePrev.BackColor = System.Drawing.Color.Transparent;
            this.vLabelDatePrev.Enabled = false;
            this.vLabelDatePrev.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelDatePrev.Location = new System.Drawing.Point(190, 68);
            this.vLabelDatePrev.Name = "vLabelDatePrev";
            this.vLabelDatePrev.Size = new System.Drawing.Size(159, 13);
            this.vLabelDatePrev.TabIndex = 4;
            this.vLabelDatePrev.Text = "&Date prévisionnelle de livraison :";
            // 
            // avDatePrev
            // 
            this.avDatePrev.BackColor = System.Drawing.SystemColors.Control;
            this.avDatePrev.DateMin = null;
            this.avDatePrev.Enabled = false;
            this.avDatePrev.Location = new System.Drawing.Point(365, 65);
            this.avDatePrev.Name = "avDatePrev";
            this.avDatePrev.Size = new System.Drawing.Size(105, 21);
            this.avDatePrev.TabIndex = 5;
            // 
            // vCheckBoxCommandes
            // 
            this.vCheckBoxCommandes.AutoSize = true;
            this.vCheckBoxCommandes.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxCommandes.ImageFromIconPack = null;
            this.vCheckBoxCommandes.Location = new System.Drawing.Point(12, 67);
            this.vCheckBoxCommandes.Name = "vCheckBoxCommandes";
            this.vCheckBoxCommandes.Size = new System.Drawing.Size(102, 17);
            this.vCheckBoxCommandes.TabIndex = 3;
            this.vCheckBoxCommandes.Text = "Par &commandes";
            this.vCheckBoxCommandes.UseVisualStyleBackColor = true;
            this.vCheckBoxCommandes.CheckedChanged += new System.EventHandler(this.vCheckBoxCommandes_CheckedChanged);
            // 
            // vCheckBoxTransferts
            // 
            this.vCheckBoxTransferts.AutoSize = true;
            this.vCheckBoxTransferts.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxTransferts.ImageFromIconPack = null;
            this.vCheckBoxTransferts.Location = new System.Drawing.Point(10, 19);
            this.vCheckBoxTransferts.Name = "vCheckBoxTransferts";
            this.vCheckBoxTransferts.Size = new System.Drawing.Size(88, 17);
            this.vCheckBoxTransferts.TabIndex = 0;
            this.vCheckBoxTransferts.Text = "Par &transferts";
            this.vCheckBoxTransferts.UseVisualStyleBackColor = true;
            this.vCheckBoxTransferts.CheckedChanged += new System.EventHandler(this.vCheckBoxTransferts_CheckedChanged);
            // 
            // vTabControlPriorites
            // 
            this.vTabControlPriorites.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.vTabControlPriorites.Controls.Add(this.tabPagePrioMags);
            this.vTabControlPriorites.Controls.Add(this.tabPageUseMags);
            this.vTabControlPriorites.Controls.Add(this.tabPagePrioFourn);
            this.vTabControlPriorites.Location = new System.Drawing.Point(3, 148);
            this.vTabControlPriorites.MinimumSize = new System.Drawing.Size(468, 160);
            this.vTabControlPriorites.Name = "vTabControlPriorites";
            this.vTabControlPriorites.SelectedIndex = 0;
            this.vTabControlPriorites.Size = new System.Drawing.Size(468, 160);
            this.vTabControlPriorites.TabIndex = 5;
            // 
            // tabPagePrioMags
            // 
            this.tabPagePrioMags.Controls.Add(this.vSplitContainer1);
            this.tabPagePrioMags.Location = new System.Drawing.Point(4, 22);
            this.tabPagePrioMags.Name = "tabPagePrioMags";
            this.tabPagePrioMags.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePrioMags.Size = new System.Drawing.Size(460, 134);
            this.tabPagePrioMags.TabIndex = 0;
            this.tabPagePrioMags.Text = "Priorités des magasins";
            this.tabPagePrioMags.UseVisualStyleBackColor = true;
            // 
            // vSplitContainer1
            // 
            this.vSplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vSplitContainer1.IsSplitterFixed = true;
            this.vSplitContainer1.Location = new System.Drawing.Point(3, 3);
            this.vSplitContainer1.Name = "vSplitContainer1";
            // 
            // vSplitContainer1.Panel1
            // 
            this.vSplitContainer1.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Panel1.Controls.Add(this.vButtonPrioMagE_Down);
            this.vSplitContainer1.Panel1.Controls.Add(this.vButtonPrioMagE_Up);
            this.vSplitContainer1.Panel1.Controls.Add(this.listeAvecBoutonPrioMagsE);
            // 
            // vSplitContainer1.Panel2
            // 
            this.vSplitContainer1.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Panel2.Controls.Add(this.vButtonPrioMagR_Down);
            this.vSplitContainer1.Panel2.Controls.Add(this.vButtonPrioMagR_Up);
            this.vSplitContainer1.Panel2.Controls.Add(this.listeAvecBoutonPrioMagsR);
            this.vSplitContainer1.Size = new System.Drawing.Size(454, 128);
            this.vSplitContainer1.SplitterDistance = 224;
            this.vSplitContainer1.TabIndex = 10;
            this.vSplitContainer1.TabStop = false;
            // 
            // vButtonPrioMagE_Down
            // 
            this.vButtonPrioMagE_Down.IconSize = 32;
            this.vButtonPrioMagE_Down.ImageFromIconPack = "FlecheDown";
            this.vButtonPrioMagE_Down.Location = new System.Drawing.Point(201, 77);
            this.vButtonPrioMagE_Down.MultiLineLabel = true;
            this.vButtonPrioMagE_Down.Name = "vButtonPrioMagE_Down";
            this.vButtonPrioMagE_Down.Size = new System.Drawing.Size(20, 48);
            this.vButtonPrioMagE_Down.TabIndex = 2;
            this.vButtonPrioMagE_Down.UseVisualStyleBackColor = true;
            this.vButtonPrioMagE_Down.Click += new System.EventHandler(this.vButtonPrioMagE_Down_Click);
            // 
            // vButtonPrioMagE_Up
            // 
            this.vButtonPrioMagE_Up.IconSize = 32;
            this.vButtonPrioMagE_Up.ImageFromIconPack = "FlecheUp";
            this.vButtonPrioMagE_Up.Location = new System.Drawing.Point(201, 23);
            this.vButtonPrioMagE_Up.MultiLineLabel = true;
            this.vButtonPrioMagE_Up.Name = "vButtonPrioMagE_Up";
            this.vButtonPrioMagE_Up.Size = new System.Drawing.Size(20, 48);
            this.vButtonPrioMagE_Up.TabIndex = 1;
            this.vButtonPrioMagE_Up.UseVisualStyleBackColor = true;
            this.vButtonPrioMagE_Up.Click += new System.EventHandler(this.vButtonPrioMagE_Up_Click);
            // 
            // vButtonPrioMagR_Down
            // 
            this.vButtonPrioMagR_Down.IconSize = 32;
            this.vButtonPrioMagR_Down.ImageFromIconPack = "FlecheDown";
            this.vButtonPrioMagR_Down.Location = new System.Drawing.Point(199, 77);
            this.vButtonPrioMagR_Down.MultiLineLabel = true;
            this.vButtonPrioMagR_Down.Name = "vButtonPrioMagR_Down";
            this.vButtonPrioMagR_Down.Size = new System.Drawing.Size(20, 48);
            this.vButtonPrioMagR_Down.TabIndex = 2;
            this.vButtonPrioMagR_Down.UseVisualStyleBackColor = true;
            this.vButtonPrioMagR_Down.Click += new System.EventHandler(this.vButtonPrioMagR_Down_Click);
            // 
            // vButtonPrioMagR_Up
            // 
            this.vButtonPrioMagR_Up.IconSize = 32;
            this.vButtonPrioMagR_Up.ImageFromIconPack = "FlecheUp";
            this.vButtonPrioMagR_Up.Location = new System.Drawing.Point(199, 23);
            this.vButtonPrioMagR_Up.MultiLineLabel = true;
            this.vButtonPrioMagR_Up.Name = "vButtonPrioMagR_Up";
            this.vButtonPrioMagR_Up.Size = new System.Drawing.Size(20, 48);
            this.vButtonPrioMagR_Up.TabIndex = 1;
            this.vButtonPrioMagR_Up.UseVisualStyleBackColor = true;
            this.vButtonPrioMagR_Up.Click += new System.EventHandler(this.vButtonPrioMagR_Up_Click);
            // 
            // tabPagePrioFourn
            // 
            this.tabPagePrioFourn.Controls.Add(this.vButtonPrioFourn_Down);
            this.tabPagePrioFourn.Controls.Add(this.vButtonPrioFourn_Up);
            this.tabPagePrioFourn.Controls.Add(this.listeAvecBoutonPrioFourn);
            this.tabPagePrioFourn.Location = new System.Drawing.Point(4, 22);
            this.tabPagePrioFourn.Name = "tabPagePrioFourn";
            this.tabPagePrioFourn.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePrioFourn.Size = new System.Drawing.Size(460, 134);
            this.tabPagePrioFourn.TabIndex = 1;
            this.tabPagePrioFourn.Text = "Priorités des fournisseurs multi-marques";
            this.tabPagePrioFourn.UseVisualStyleBackColor = true;
            // 
            // vButtonPrioFourn_Down
            // 
            this.vButtonPrioFourn_Down.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonPrioFourn_Down.IconSize = 32;
            this.vButtonPrioFourn_Down.ImageFromIconPack = "FlecheDown";
            this.vButtonPrioFourn_Down.Location = new System.Drawing.Point(434, 77);
            this.vButtonPrioFourn_Down.MultiLineLabel = true;
            this.vButtonPrioFourn_Down.Name = "vButtonPrioFourn_Down";
            this.vButtonPrioFourn_Down.Size = new System.Drawing.Size(20, 48);
            this.vButtonPrioFourn_Down.TabIndex = 8;
            this.vButtonPrioFourn_Down.UseVisualStyleBackColor = true;
            this.vButtonPrioFourn_Down.Click += new System.EventHandler(this.vButtonPrioFourn_Down_Click);
            // 
            // vButtonPrioFourn_Up
            // 
            this.vButtonPrioFourn_Up.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonPrioFourn_Up.IconSize = 32;
            this.vButtonPrioFourn_Up.ImageFromIconPack = "FlecheUp";
            this.vButtonPrioFourn_Up.Location = new System.Drawing.Point(434, 23);
            this.vButtonPrioFourn_Up.MultiLineLabel = true;
            this.vButtonPrioFourn_Up.Name = "vButtonPrioFourn_Up";
            this.vButtonPrioFourn_Up.Size = new System.Drawing.Size(20, 48);
            this.vButtonPrioFourn_Up.TabIndex = 7;
            this.vButtonPrioFourn_Up.UseVisualStyleBackColor = true;
            this.vButtonPrioFourn_Up.Click += new System.EventHandler(this.vButtonPrioFourn_Up_Click);
            // 
            // tabPageUseMags
            // 
            this.tabPageUseMags.Controls.Add(this.browseMagR);
            this.tabPageUseMags.Controls.Add(this.browseMagE);
            this.tabPageUseMags.Location = new System.Drawing.Point(4, 22);
            this.tabPageUseMags.Name = "tabPageUseMags";
            this.tabPageUseMags.Size = new System.Drawing.Size(460, 134);
            this.tabPageUseMags.TabIndex = 2;
            this.tabPageUseMags.Text = "Filtrer des magasins";
            // 
            // vCheckBoxRedifStockMini
            // 
            this.vCheckBoxRedifStockMini.AutoSize = true;
            this.vCheckBoxRedifStockMini.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxRedifStockMini.ImageFromIconPack = null;
            this.vCheckBoxRedifStockMini.Location = new System.Drawing.Point(10, 17);
            this.vCheckBoxRedifStockMini.Name = "vCheckBoxRedifStockMini";
            this.vCheckBoxRedifStockMini.Size = new System.Drawing.Size(142, 17);
            this.vCheckBoxRedifStockMini.TabIndex = 0;
            this.vCheckBoxRedifStockMini.Text = "Forcer le stock d'alerte à";
            this.vCheckBoxRedifStockMini.UseVisualStyleBackColor = true;
            // 
            // vNumericUpDownForceStockAlerte
            // 
            this.vNumericUpDownForceStockAlerte.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDownForceStockAlerte.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDownForceStockAlerte.Location = new System.Drawing.Point(157, 15);
            this.vNumericUpDownForceStockAlerte.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.vNumericUpDownForceStockAlerte.Name = "vNumericUpDownForceStockAlerte";
            this.vNumericUpDownForceStockAlerte.Size = new System.Drawing.Size(39, 21);
            this.vNumericUpDownForceStockAlerte.TabIndex = 1;
            // 
            // vGroupBoxStockAlerte
            // 
            this.vGroupBoxStockAlerte.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBoxStockAlerte.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxStockAlerte.Controls.Add(this.vLissage);
            this.vGroupBoxStockAlerte.Controls.Add(this.vNumericUpDownForceCondition);
            this.vGroupBoxStockAlerte.Controls.Add(this.vCheckBoxConditionForce);
            this.vGroupBoxStockAlerte.Controls.Add(this.vCheckBoxRedifIfNull);
            this.vGroupBoxStockAlerte.Controls.Add(this.vCheckBoxRedifStockMini);
            this.vGroupBoxStockAlerte.Controls.Add(this.vNumericUpDownForceStockAlerte);
            this.vGroupBoxStockAlerte.Location = new System.Drawing.Point(3, 56);
            this.vGroupBoxStockAlerte.Name = "vGroupBoxStockAlerte";
            this.vGroupBoxStockAlerte.Size = new System.Drawing.Size(474, 63);
            this.vGroupBoxStockAlerte.TabIndex = 2;
            this.vGroupBoxStockAlerte.TabStop = false;
            this.vGroupBoxStockAlerte.Text = "Stock d'alerte";
            // 
            // vLissage
            // 
            this.vLissage.AutoSize = true;
            this.vLissage.BackColor = System.Drawing.Color.Transparent;
            this.vLissage.ImageFromIconPack = null;
            this.vLissage.Location = new System.Drawing.Point(10, 40);
            this.vLissage.Name = "vLissage";
            this.vLissage.Size = new System.Drawing.Size(106, 17);
            this.vLissage.TabIndex = 5;
            this.vLissage.Text = "Lissage du stock";
            this.vLissage.UseVisualStyleBackColor = true;
            // 
            // vNumericUpDownForceCondition
            // 
            this.vNumericUpDownForceCondition.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDownForceCondition.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDownForceCondition.Location = new System.Drawing.Point(427, 38);
            this.vNumericUpDownForceCondition.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.vNumericUpDownForceCondition.Name = "vNumericUpDownForceCondition";
            this.vNumericUpDownForceCondition.Size = new System.Drawing.Size(37, 21);
            this.vNumericUpDownForceCondition.TabIndex = 4;
            // 
            // vCheckBoxConditionForce
            // 
            this.vCheckBoxConditionForce.AutoSize = true;
            this.vCheckBoxConditionForce.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxConditionForce.ImageFromIconPack = null;
            this.vCheckBoxConditionForce.Location = new System.Drawing.Point(211, 40);
            this.vCheckBoxConditionForce.Name = "vCheckBoxConditionForce";
            this.vCheckBoxConditionForce.Size = new System.Drawing.Size(207, 17);
            this.vCheckBoxConditionForce.TabIndex = 3;
            this.vCheckBoxConditionForce.Text = "Si le stock d'alerte est inférieur ou égal";
            this.vCheckBoxConditionForce.UseVisualStyleBackColor = true;
            // 
            // vCheckBoxRedifIfNull
            // 
            this.vCheckBoxRedifIfNull.AutoSize = true;
            this.vCheckBoxRedifIfNull.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxRedifIfNull.ImageFromIconPack = null;
            this.vCheckBoxRedifIfNull.Location = new System.Drawing.Point(211, 17);
            this.vCheckBoxRedifIfNull.Name = "vCheckBoxRedifIfNull";
            this.vCheckBoxRedifIfNull.Size = new System.Drawing.Size(215, 17);
            this.vCheckBoxRedifIfNull.TabIndex = 2;
            this.vCheckBoxRedifIfNull.Text = "Même si le stock d'alerte n'est pas défini";
            this.vCheckBoxRedifIfNull.UseVisualStyleBackColor = true;
            // 
            // vGroupBoxPrio
            // 
            this.vGroupBoxPrio.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBoxPrio.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxPrio.Controls.Add(this.avDateMvt);
            this.vGroupBoxPrio.Controls.Add(this.vLabel1);
            this.vGroupBoxPrio.Controls.Add(this.vLabelDateRef);
            this.vGroupBoxPrio.Controls.Add(this.avDateVte);
            this.vGroupBoxPrio.Controls.Add(this.vRadioButtonAutoCalcPrio);
            this.vGroupBoxPrio.Controls.Add(this.vRadioButtonUseSavedPrio);
            this.vGroupBoxPrio.Controls.Add(this.vRadioButtonForcePrioMag);
            this.vGroupBoxPrio.Controls.Add(this.vLabelMethCalc);
            this.vGroupBoxPrio.Controls.Add(this.vTabControlPriorites);
            this.vGroupBoxPrio.Controls.Add(this.avComboBoxEnumTypeCalcPrioReappro);
            this.vGroupBoxPrio.Location = new System.Drawing.Point(3, 321);
            this.vGroupBoxPrio.MinimumSize = new System.Drawing.Size(474, 310);
            this.vGroupBoxPrio.Name = "vGroupBoxPrio";
            this.vGroupBoxPrio.Size = new System.Drawing.Size(474, 313);
            this.vGroupBoxPrio.TabIndex = 5;
            this.vGroupBoxPrio.TabStop = false;
            this.vGroupBoxPrio.Text = "Priorités";
            // 
            // avDateMvt
            // 
            this.avDateMvt.BackColor = System.Drawing.SystemColors.Control;
            this.avDateMvt.DateMin = null;
            this.avDateMvt.Location = new System.Drawing.Point(380, 92);
            this.avDateMvt.Name = "avDateMvt";
            this.avDateMvt.Size = new System.Drawing.Size(88, 21);
            this.avDateMvt.TabIndex = 10;
            // 
            // vLabel1
            // 
            this.vLabel1.AutoSize = true;
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(291, 97);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(83, 13);
            this.vLabel1.TabIndex = 9;
            this.vLabel1.Text = "les mouvements";
            // 
            // vLabelDateRef
            // 
            this.vLabelDateRef.AutoSize = true;
            this.vLabelDateRef.BackColor = System.Drawing.Color.Transparent;
            this.vLabelDateRef.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelDateRef.Location = new System.Drawing.Point(17, 97);
            this.vLabelDateRef.Name = "vLabelDateRef";
            this.vLabelDateRef.Size = new System.Drawing.Size(173, 13);
            this.vLabelDateRef.TabIndex = 7;
            this.vLabelDateRef.Text = "Dates de référence pour les ventes";
            // 
            // avDateVte
            // 
            this.avDateVte.BackColor = System.Drawing.SystemColors.Control;
            this.avDateVte.DateMin = null;
            this.avDateVte.Location = new System.Drawing.Point(193, 92);
            this.avDateVte.Name = "avDateVte";
            this.avDateVte.Size = new System.Drawing.Size(88, 21);
            this.avDateVte.TabIndex = 6;
            // 
            // vRadioButtonAutoCalcPrio
            // 
            this.vRadioButtonAutoCalcPrio.AutoSize = true;
            this.vRadioButtonAutoCalcPrio.BackColor = System.Drawing.Color.Transparent;
            this.vRadioButtonAutoCalcPrio.Location = new System.Drawing.Point(7, 43);
            this.vRadioButtonAutoCalcPrio.Name = "vRadioButtonAutoCalcPrio";
            this.vRadioButtonAutoCalcPrio.Size = new System.Drawing.Size(234, 17);
            this.vRadioButtonAutoCalcPrio.TabIndex = 1;
            this.vRadioButtonAutoCalcPrio.TabStop = true;
            this.vRadioButtonAutoCalcPrio.Text = "Calculer les priorités de réapprovisionnement";
            this.vRadioButtonAutoCalcPrio.UseVisualStyleBackColor = true;
            this.vRadioButtonAutoCalcPrio.CheckedChanged += new System.EventHandler(this.vRadioButtonAutoCalcPrio_CheckedChanged);
            // 
            // vRadioButtonUseSavedPrio
            // 
            this.vRadioButtonUseSavedPrio.AutoSize = true;
            this.vRadioButtonUseSavedPrio.BackColor = System.Drawing.Color.Transparent;
            this.vRadioButtonUseSavedPrio.Checked = true;
            this.vRadioButtonUseSavedPrio.Location = new System.Drawing.Point(7, 19);
            this.vRadioButtonUseSavedPrio.Name = "vRadioButtonUseSavedPrio";
            this.vRadioButtonUseSavedPrio.Size = new System.Drawing.Size(340, 17);
            this.vRadioButtonUseSavedPrio.TabIndex = 0;
            this.vRadioButtonUseSavedPrio.TabStop = true;
            this.vRadioButtonUseSavedPrio.Text = "Utiliser les priorités de réapprovisionnement définies par déclinaison";
            this.vRadioButtonUseSavedPrio.UseVisualStyleBackColor = true;
            this.vRadioButtonUseSavedPrio.CheckedChanged += new System.EventHandler(this.vRadioButtonUseSavedPrio_CheckedChanged);
            // 
            // vRadioButtonForcePrioMag
            // 
            this.vRadioButtonForcePrioMag.AutoSize = true;
            this.vRadioButtonForcePrioMag.BackColor = System.Drawing.Color.Transparent;
            this.vRadioButtonForcePrioMag.Location = new System.Drawing.Point(7, 125);
            this.vRadioButtonForcePrioMag.Name = "vRadioButtonForcePrioMag";
            this.vRadioButtonForcePrioMag.Size = new System.Drawing.Size(235, 17);
            this.vRadioButtonForcePrioMag.TabIndex = 4;
            this.vRadioButtonForcePrioMag.Text = "Définir manuellement la priorité des magasins";
            this.vRadioButtonForcePrioMag.UseVisualStyleBackColor = true;
            this.vRadioButtonForcePrioMag.CheckedChanged += new System.EventHandler(this.vRadioButtonForcePrioMag_CheckedChanged);
            // 
            // vLabelMethCalc
            // 
            this.vLabelMethCalc.AutoSize = true;
            this.vLabelMethCalc.BackColor = System.Drawing.Color.Transparent;
            this.vLabelMethCalc.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelMethCalc.Location = new System.Drawing.Point(17, 68);
            this.vLabelMethCalc.Name = "vLabelMethCalc";
            this.vLabelMethCalc.Size = new System.Drawing.Size(95, 13);
            this.vLabelMethCalc.TabIndex = 2;
            this.vLabelMethCalc.Text = "Méthode de calcul";
            // 
            // avComboBoxEnumTypeCalcPrioReappro
            // 
            this.avComboBoxEnumTypeCalcPrioReappro.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.avComboBoxEnumTypeCalcPrioReappro.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.avComboBoxEnumTypeCalcPrioReappro.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.avComboBoxEnumTypeCalcPrioReappro.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.avComboBoxEnumTypeCalcPrioReappro.DropDownWidth = 352;
            this.avComboBoxEnumTypeCalcPrioReappro.Enumeration = "norteRo.StockMini.ModeCalculPrioReappro";
            this.avComboBoxEnumTypeCalcPrioReappro.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.avComboBoxEnumTypeCalcPrioReappro.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.avComboBoxEnumTypeCalcPrioReappro.FormattingEnabled = true;
            this.avComboBoxEnumTypeCalcPrioReappro.Location = new System.Drawing.Point(128, 65);
            this.avComboBoxEnumTypeCalcPrioReappro.Name = "avComboBoxEnumTypeCalcPrioReappro";
            this.avComboBoxEnumTypeCalcPrioReappro.Size = new System.Drawing.Size(340, 21);
            this.avComboBoxEnumTypeCalcPrioReappro.TabIndex = 3;
            // 
            // listeAvecBoutonPrioMagsE
            // 
            this.listeAvecBoutonPrioMagsE.ActiveColleEntete = true;
            this.listeAvecBoutonPrioMagsE.ActiveLecture = false;
            this.listeAvecBoutonPrioMagsE.AllowDrop = true;
            this.listeAvecBoutonPrioMagsE.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.listeAvecBoutonPrioMagsE.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.listeAvecBoutonPrioMagsE.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.listeAvecBoutonPrioMagsE.BCreer = null;
            this.listeAvecBoutonPrioMagsE.BModifier = null;
            this.listeAvecBoutonPrioMagsE.BSelect = null;
            this.listeAvecBoutonPrioMagsE.BSupprimer = null;
            this.listeAvecBoutonPrioMagsE.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.listeAvecBoutonPrioMagsE.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.listeAvecBoutonPrioMagsE.ColorGrille = System.Drawing.Color.LightGray;
            this.listeAvecBoutonPrioMagsE.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.listeAvecBoutonPrioMagsE.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.listeAvecBoutonPrioMagsE.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.listeAvecBoutonPrioMagsE.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.listeAvecBoutonPrioMagsE.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColMagPrioE});
            this.listeAvecBoutonPrioMagsE.Enabled = false;
            this.listeAvecBoutonPrioMagsE.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.listeAvecBoutonPrioMagsE.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.listeAvecBoutonPrioMagsE.Location = new System.Drawing.Point(3, 3);
            this.listeAvecBoutonPrioMagsE.MagR = false;
            this.listeAvecBoutonPrioMagsE.Name = "listeAvecBoutonPrioMagsE";
            this.listeAvecBoutonPrioMagsE.SelectNiveauTree = 0;
            this.listeAvecBoutonPrioMagsE.Size = new System.Drawing.Size(194, 122);
            this.listeAvecBoutonPrioMagsE.TabIndex = 0;
            this.listeAvecBoutonPrioMagsE.TailleHeader = 20;
            this.listeAvecBoutonPrioMagsE.Tailleligne = 18;
            this.listeAvecBoutonPrioMagsE.TailleSupHeader = 20;
            this.listeAvecBoutonPrioMagsE.Text = "listeAvecBouton1";
            this.listeAvecBoutonPrioMagsE.TreeColumn = null;
            this.listeAvecBoutonPrioMagsE.TypeFormSaisie = "";
            this.listeAvecBoutonPrioMagsE.EvCheckBoxChange += new System.EventHandler<Listes.EventArgsCheckBox>(this.listeAvecBoutonPrioMagsE_EventCheckBoxChange);
            // 
            // bColMagPrioE
            // 
            this.bColMagPrioE.AutoTrie = false;
            this.bColMagPrioE.CheckBox = true;
            this.bColMagPrioE.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColMagPrioE.ColForeColor = System.Drawing.Color.Black;
            this.bColMagPrioE.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColMagPrioE.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColMagPrioE.IconPackImg = null;
            this.bColMagPrioE.ListView = this.listeAvecBoutonPrioMagsE;
            this.bColMagPrioE.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColMagPrioE.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColMagPrioE.Text = "Magasins émetteurs";
            this.bColMagPrioE.Width = 189;
            // 
            // listeAvecBoutonPrioMagsR
            // 
            this.listeAvecBoutonPrioMagsR.ActiveColleEntete = true;
            this.listeAvecBoutonPrioMagsR.ActiveLecture = false;
            this.listeAvecBoutonPrioMagsR.AllowDrop = true;
            this.listeAvecBoutonPrioMagsR.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.listeAvecBoutonPrioMagsR.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.listeAvecBoutonPrioMagsR.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.listeAvecBoutonPrioMagsR.BCreer = null;
            this.listeAvecBoutonPrioMagsR.BModifier = null;
            this.listeAvecBoutonPrioMagsR.BSelect = null;
            this.listeAvecBoutonPrioMagsR.BSupprimer = null;
            this.listeAvecBoutonPrioMagsR.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.listeAvecBoutonPrioMagsR.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.listeAvecBoutonPrioMagsR.ColorGrille = System.Drawing.Color.LightGray;
            this.listeAvecBoutonPrioMagsR.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.listeAvecBoutonPrioMagsR.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.listeAvecBoutonPrioMagsR.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.listeAvecBoutonPrioMagsR.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.listeAvecBoutonPrioMagsR.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColMagPrioR});
            this.listeAvecBoutonPrioMagsR.Enabled = false;
            this.listeAvecBoutonPrioMagsR.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.listeAvecBoutonPrioMagsR.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.listeAvecBoutonPrioMagsR.Location = new System.Drawing.Point(3, 3);
            this.listeAvecBoutonPrioMagsR.MagR = true;
            this.listeAvecBoutonPrioMagsR.Name = "listeAvecBoutonPrioMagsR";
            this.listeAvecBoutonPrioMagsR.SelectNiveauTree = 0;
            this.listeAvecBoutonPrioMagsR.Size = new System.Drawing.Size(193, 122);
            this.listeAvecBoutonPrioMagsR.TabIndex = 0;
            this.listeAvecBoutonPrioMagsR.TailleHeader = 20;
            this.listeAvecBoutonPrioMagsR.Tailleligne = 18;
            this.listeAvecBoutonPrioMagsR.TailleSupHeader = 20;
            this.listeAvecBoutonPrioMagsR.Text = "listeAvecBouton2";
            this.listeAvecBoutonPrioMagsR.TreeColumn = null;
            this.listeAvecBoutonPrioMagsR.TypeFormSaisie = "";
            this.listeAvecBoutonPrioMagsR.EvCheckBoxChange += new System.EventHandler<Listes.EventArgsCheckBox>(this.listeAvecBoutonPrioMagsE_EventCheckBoxChange);
            // 
            // bColMagPrioR
            // 
            this.bColMagPrioR.AutoTrie = false;
            this.bColMagPrioR.CheckBox = true;
            this.bColMagPrioR.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColMagPrioR.ColForeColor = System.Drawing.Color.Black;
            this.bColMagPrioR.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColMagPrioR.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColMagPrioR.IconPackImg = null;
            this.bColMagPrioR.ListView = this.listeAvecBoutonPrioMagsR;
            this.bColMagPrioR.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColMagPrioR.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColMagPrioR.Text = "Magasins récepteurs";
            this.bColMagPrioR.Width = 188;
            // 
            // browseMagR
            // 
            this.browseMagR.ActiveColleEntete = true;
            this.browseMagR.ActiveLecture = false;
            this.browseMagR.AllowDrop = true;
            this.browseMagR.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.browseMagR.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browseMagR.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browseMagR.BCreer = null;
            this.browseMagR.BModifier = null;
            this.browseMagR.BSelect = null;
            this.browseMagR.BSupprimer = null;
            this.browseMagR.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browseMagR.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browseMagR.ColorGrille = System.Drawing.Color.LightGray;
            this.browseMagR.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.browseMagR.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browseMagR.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.browseMagR.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browseMagR.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColMagPrioR2});
            this.browseMagR.Enabled = false;
            this.browseMagR.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browseMagR.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browseMagR.Location = new System.Drawing.Point(222, 3);
            this.browseMagR.MagR = true;
            this.browseMagR.Name = "browseMagR";
            this.browseMagR.SelectNiveauTree = 0;
            this.browseMagR.Size = new System.Drawing.Size(235, 128);
            this.browseMagR.TabIndex = 2;
            this.browseMagR.TailleHeader = 20;
            this.browseMagR.Tailleligne = 18;
            this.browseMagR.TailleSupHeader = 20;
            this.browseMagR.Text = "listeAvecBouton2";
            this.browseMagR.TreeColumn = null;
            this.browseMagR.TypeFormSaisie = "";
            this.browseMagR.EvCheckBoxChange += new System.EventHandler<Listes.EventArgsCheckBox>(this.listeAvecBoutonPrioMagsE_EventCheckBoxChange);
            // 
            // bColMagPrioR2
            // 
            this.bColMagPrioR2.CheckBox = true;
            this.bColMagPrioR2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColMagPrioR2.ColForeColor = System.Drawing.Color.Black;
            this.bColMagPrioR2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColMagPrioR2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColMagPrioR2.IconPackImg = null;
            this.bColMagPrioR2.ImageIndex = 0;
            this.bColMagPrioR2.ListView = this.browseMagR;
            this.bColMagPrioR2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColMagPrioR2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColMagPrioR2.Text = "Magasins récepteurs";
            this.bColMagPrioR2.Width = 230;
            // 
            // browseMagE
            // 
            this.browseMagE.ActiveColleEntete = true;
            this.browseMagE.ActiveLecture = false;
            this.browseMagE.AllowDrop = true;
            this.browseMagE.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.browseMagE.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.browseMagE.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.browseMagE.BCreer = null;
            this.browseMagE.BModifier = null;
            this.browseMagE.BSelect = null;
            this.browseMagE.BSupprimer = null;
            this.browseMagE.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.browseMagE.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.browseMagE.ColorGrille = System.Drawing.Color.LightGray;
            this.browseMagE.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.browseMagE.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.browseMagE.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.browseMagE.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.browseMagE.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColMagPrioE2});
            this.browseMagE.Enabled = false;
            this.browseMagE.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.browseMagE.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.browseMagE.Location = new System.Drawing.Point(3, 3);
            this.browseMagE.MagR = false;
            this.browseMagE.Name = "browseMagE";
            this.browseMagE.SelectNiveauTree = 0;
            this.browseMagE.Size = new System.Drawing.Size(213, 128);
            this.browseMagE.TabIndex = 1;
            this.browseMagE.TailleHeader = 20;
            this.browseMagE.Tailleligne = 18;
            this.browseMagE.TailleSupHeader = 20;
            this.browseMagE.Text = "listeAvecBouton1";
            this.browseMagE.TreeColumn = null;
            this.browseMagE.TypeFormSaisie = "";
            this.browseMagE.EvCheckBoxChange += new System.EventHandler<Listes.EventArgsCheckBox>(this.listeAvecBoutonPrioMagsE_EventCheckBoxChange);
            // 
            // bColMagPrioE2
            // 
            this.bColMagPrioE2.CheckBox = true;
            this.bColMagPrioE2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColMagPrioE2.ColForeColor = System.Drawing.Color.Black;
            this.bColMagPrioE2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColMagPrioE2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColMagPrioE2.IconPackImg = null;
            this.bColMagPrioE2.ImageIndex = 0;
            this.bColMagPrioE2.ListView = this.browseMagE;
            this.bColMagPrioE2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColMagPrioE2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColMagPrioE2.Text = "Magasins émetteurs";
            this.bColMagPrioE2.Width = 208;
            // 
            // listeAvecBoutonPrioFourn
            // 
            this.listeAvecBoutonPrioFourn.ActiveColleEntete = true;
            this.listeAvecBoutonPrioFourn.ActiveLecture = false;
            this.listeAvecBoutonPrioFourn.AllowDrop = true;
            this.listeAvecBoutonPrioFourn.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listeAvecBoutonPrioFourn.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.listeAvecBoutonPrioFourn.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.listeAvecBoutonPrioFourn.BCreer = null;
            this.listeAvecBoutonPrioFourn.BModifier = null;
            this.listeAvecBoutonPrioFourn.BSelect = null;
            this.listeAvecBoutonPrioFourn.BSupprimer = null;
            this.listeAvecBoutonPrioFourn.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.listeAvecBoutonPrioFourn.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.listeAvecBoutonPrioFourn.ColorGrille = System.Drawing.Color.LightGray;
            this.listeAvecBoutonPrioFourn.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.listeAvecBoutonPrioFourn.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.listeAvecBoutonPrioFourn.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.listeAvecBoutonPrioFourn.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.listeAvecBoutonPrioFourn.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColFournisseurs});
            this.listeAvecBoutonPrioFourn.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.listeAvecBoutonPrioFourn.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.listeAvecBoutonPrioFourn.Location = new System.Drawing.Point(3, 3);
            this.listeAvecBoutonPrioFourn.Name = "listeAvecBoutonPrioFourn";
            this.listeAvecBoutonPrioFourn.SelectNiveauTree = 0;
            this.listeAvecBoutonPrioFourn.Size = new System.Drawing.Size(425, 125);
            this.listeAvecBoutonPrioFourn.TabIndex = 6;
            this.listeAvecBoutonPrioFourn.TailleHeader = 20;
            this.listeAvecBoutonPrioFourn.Tailleligne = 18;
            this.listeAvecBoutonPrioFourn.TailleSupHeader = 20;
            this.listeAvecBoutonPrioFourn.Text = "listeAvecBoutonPrioFourn";
            this.listeAvecBoutonPrioFourn.TreeColumn = null;
            this.listeAvecBoutonPrioFourn.TypeFormSaisie = "";
            this.listeAvecBoutonPrioFourn.EvCheckBoxChange += new System.EventHandler<Listes.EventArgsCheckBox>(this.listeAvecBoutonPrioFourn_EventCheckBoxChange);
            // 
            // bColFournisseurs
            // 
            this.bColFournisseurs.AutoTrie = false;
            this.bColFournisseurs.CheckBox = true;
            this.bColFournisseurs.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColFournisseurs.ColForeColor = System.Drawing.Color.Black;
            this.bColFournisseurs.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColFournisseurs.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColFournisseurs.IconPackImg = null;
            this.bColFournisseurs.ListView = this.listeAvecBoutonPrioFourn;
            this.bColFournisseurs.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColFournisseurs.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColFournisseurs.Text = "Fournisseur";
            this.bColFournisseurs.Width = 420;
            // 
            // Reappro
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.vGroupBoxPrio);
            this.Controls.Add(this.vGroupBoxStockAlerte);
            this.Controls.Add(this.vGroupBoxMethReappro);
            this.Controls.Add(this.vGroupBoxStockSecu);
            this.Controls.Add(this.vButtonFiltre);
            this.Controls.Add(this.vLabelFiltres);
            this.MinimumSize = new System.Drawing.Size(480, 621);
            this.Name = "Reappro";
            this.Size = new System.Drawing.Size(480, 644);
            this.Load += new System.EventHandler(this.Reappro_Load);
            this.vGroupBoxStockSecu.ResumeLayout(false);
            this.vGroupBoxStockSecu.PerformLayout();
            this.vGroupBoxMethReappro.ResumeLayout(false);
            this.vGroupBoxMethReappro.PerformLayout();
            this.vTabControlPriorites.ResumeLayout(false);
            this.tabPagePrioMags.ResumeLayout(false);
            this.vSplitContainer1.Panel1.ResumeLayout(false);
            this.vSplitContainer1.Panel2.ResumeLayout(false);
            this.vSplitContainer1.ResumeLayout(false);
            this.tabPagePrioFourn.ResumeLayout(false);
            this.tabPageUseMags.ResumeLayout(false);
            this.vGroupBoxStockAlerte.ResumeLayout(false);
            this.vGroupBoxStockAlerte.PerformLayout();
            this.vGroupBoxPrio.ResumeLayout(false);
            this.vGroupBoxPrio.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private BrowseMag listeAvecBoutonPrioMagsE;
        private BrowseMag listeAvecBoutonPrioMagsR;
        private Listes.BColumnHeader bColMagPrioE;
        private Listes.BColumnHeader bColMagPrioR;
        private Listes.BColumnHeader bColMagPrioE2;
        private Listes.BColumnHeader bColMagPrioR2;
        private ExtractionWindow.FiltreBouton vButtonFiltre;
        private MelnoBex.VLabel vLabelFiltres;
        private ExtractionWindow.FrontEndFilterComponent frontEndFilterComponent1;
        private MelnoBex.VRadioButton vRadioButtonFixe;
        private MelnoBex.VRadioButton vRadioButtonPourcent;
        private MelnoBex.VNumericUpDown vNumericUpDownFixe;
        private MelnoBex.VNumericUpDown vNumericUpDownPercent;
        private MelnoBex.VGroupBox vGroupBoxStockSecu;
        private MelnoBex.VRadioButton vRadioButtonAucun;
        private MelnoBex.VGroupBox vGroupBoxMethReappro;
        private MelnoBex.VCheckBox vCheckBoxCommandes;
        private MelnoBex.VCheckBox vCheckBoxTransferts;
        private MelnoBex.VLabel vLabelDatePrev;
        private ObnoTor.AvDate avDatePrev;
        private MelnoBex.VTabControl vTabControlPriorites;
        private System.Windows.Forms.TabPage tabPagePrioMags;
        private System.Windows.Forms.TabPage tabPagePrioFourn;
        private BrowseFourn listeAvecBoutonPrioFourn;
        private Listes.BColumnHeader bColFournisseurs;
        private MelnoBex.VSplitContainer vSplitContainer1;
        private MelnoBex.BoutonSansFocus vButtonPrioMagE_Down;
        private MelnoBex.BoutonSansFocus vButtonPrioMagE_Up;
        private MelnoBex.BoutonSansFocus vButtonPrioMagR_Down;
        private MelnoBex.BoutonSansFocus vButtonPrioMagR_Up;
        private MelnoBex.BoutonSansFocus vButtonPrioFourn_Down;
        private MelnoBex.BoutonSansFocus vButtonPrioFourn_Up;
        private MelnoBex.Templates.VExplainations vExplainationStockSecu;
        private MelnoBex.AvComboBoxEnum avComboBoxEnumTypeTra;
        private MelnoBex.AvComboBoxEnum avComboBoxEnumTypeCalcPrioReappro;
        private MelnoBex.VLabel vLabelTypeTra;
        private MelnoBex.VCheckBox vCheckBoxRedifStockMini;
        private MelnoBex.VNumericUpDown vNumericUpDownForceStockAlerte;
        private MelnoBex.VGroupBox vGroupBoxStockAlerte;
        private MelnoBex.VCheckBox vCheckBoxRedifIfNull;
        private MelnoBex.VGroupBox vGroupBoxPrio;
        private MelnoBex.VLabel vLabelMethCalc;
        private MelnoBex.VRadioButton vRadioButtonForcePrioMag;
        private MelnoBex.VRadioButton vRadioButtonAutoCalcPrio;
        private MelnoBex.VRadioButton vRadioButtonUseSavedPrio;
        private MelnoBex.VCheckBox vCheckBoxConditionForce;
        private MelnoBex.VNumericUpDown vNumericUpDownForceCondition;
        private ObnoTor.AvDate avDateVte;
        private MelnoBex.VLabel vLabelDateRef;
        private ObnoTor.AvDate avDateMvt;
        private MelnoBex.VLabel vLabel1;
        private MelnoBex.VTabPage tabPageUseMags;
        private BrowseMag browseMagE;
        private BrowseMag browseMagR;
        private MelnoBex.VCheckBox vCheckBoxDepotSpecial;
        private MelnoBex.VCheckBox vLissage;
    }
}
