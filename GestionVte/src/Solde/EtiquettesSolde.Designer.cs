namespace GestionVte.Solde
{
    partial class EtiquettesSolde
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EtiquettesSolde));
            this.vGroupBox1 = new MelnoBex.VGroupBox();
            this.avComboBoxEnumEtiSort = new LanveTo.ControlList();
            this.vNumericUpDownCol = new MelnoBex.VNumericUpDown();
            this.vLabel3 = new MelnoBex.VLabel();
            this.vNumericUpDownLig = new MelnoBex.VNumericUpDown();
            this.vLabel2 = new MelnoBex.VLabel();
            this.vNumericUpDownQty = new MelnoBex.VNumericUpDown();
            this.vLabel1 = new MelnoBex.VLabel();
            this.vRadioButtonQty = new MelnoBex.VRadioButton();
            this.vRadioButtonStock = new MelnoBex.VRadioButton();
            this.vExplainations1 = new MelnoBex.Templates.VExplainations();
            this.vGroupBox2 = new MelnoBex.VGroupBox();
            this.label1 = new MelnoBex.VLabel();
            this.filtersControl1 = new ExtractionWindow.FiltersControl();
            this.frontEndFilterComponent1 = new ExtractionWindow.FrontEndFilterComponent(this.components);
            this.vButtonTemplateOK = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonTemplateCancel = new MelnoBex.Templates.VButtonTemplate();
            this.vLabel4 = new MelnoBex.VLabel();
            this.vGroupBox1.SuspendLayout();
            this.vGroupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // vGroupBox1
            // 
            this.vGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox1.Controls.Add(this.vLabel4);
            this.vGroupBox1.Controls.Add(this.avComboBoxEnumEtiSort);
            this.vGroupBox1.Controls.Add(this.vNumericUpDownCol);
            this.vGroupBox1.Controls.Add(this.vLabel3);
            this.vGroupBox1.Controls.Add(this.vNumericUpDownLig);
            this.vGroupBox1.Controls.Add(this.vLabel2);
            this.vGroupBox1.Controls.Add(this.vNumericUpDownQty);
            this.vGroupBox1.Controls.Add(this.vLabel1);
            this.vGroupBox1.Controls.Add(this.vRadioButtonQty);
            this.vGroupBox1.Controls.Add(this.vRadioButtonStock);
            this.vGroupBox1.Controls.Add(this.vExplainations1);
            this.vGroupBox1.Location = new System.Drawing.Point(12, 12);
            this.vGroupBox1.Name = "vGroupBox1";
            this.vGroupBox1.Size = new System.Drawing.Size(579, 201);
            this.vGroupBox1.TabIndex = 0;
            this.vGroupBox1.TabStop = false;
            this.vGroupBox1.Text = "Informations && Options";
            this.vToolTip.SetToolTip(this.vGroupBox1, "");
            // 
            // avComboBoxEnumEtiSort
            // 
            this.avComboBoxEnumEtiSort.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.avComboBoxEnumEtiSort.BackColor = System.Drawing.SystemColors.Control;
            this.avComboBoxEnumEtiSort.Location = new System.Drawing.Point(251, 34);
            this.avComboBoxEnumEtiSort.MinimumSize = new System.Drawing.Size(0, 104);
            this.avComboBoxEnumEtiSort.Name = "avComboBoxEnumEtiSort";
            this.avComboBoxEnumEtiSort.RawValue = new object[0];
            this.avComboBoxEnumEtiSort.Size = new System.Drawing.Size(322, 161);
            this.avComboBoxEnumEtiSort.TabIndex = 10;
            this.avComboBoxEnumEtiSort.Title = "Tri des étiquettes";
            this.vToolTip.SetToolTip(this.avComboBoxEnumEtiSort, "");
            this.avComboBoxEnumEtiSort.Value = "";
            // 
            // vNumericUpDownCol
            // 
            this.vNumericUpDownCol.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDownCol.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDownCol.Location = new System.Drawing.Point(123, 91);
            this.vNumericUpDownCol.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.vNumericUpDownCol.Name = "vNumericUpDownCol";
            this.vNumericUpDownCol.Size = new System.Drawing.Size(39, 21);
            this.vNumericUpDownCol.TabIndex = 4;
            this.vToolTip.SetToolTip(this.vNumericUpDownCol, "");
            // 
            // vLabel3
            // 
            this.vLabel3.AutoSize = true;
            this.vLabel3.BackColor = System.Drawing.Color.Transparent;
            this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel3.Location = new System.Drawing.Point(7, 93);
            this.vLabel3.Name = "vLabel3";
            this.vLabel3.Size = new System.Drawing.Size(90, 13);
            this.vLabel3.TabIndex = 3;
            this.vLabel3.Text = "Sauter colonnes :";
            this.vToolTip.SetToolTip(this.vLabel3, "");
            // 
            // vNumericUpDownLig
            // 
            this.vNumericUpDownLig.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDownLig.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDownLig.Location = new System.Drawing.Point(123, 64);
            this.vNumericUpDownLig.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.vNumericUpDownLig.Name = "vNumericUpDownLig";
            this.vNumericUpDownLig.Size = new System.Drawing.Size(39, 21);
            this.vNumericUpDownLig.TabIndex = 2;
            this.vToolTip.SetToolTip(this.vNumericUpDownLig, "");
            // 
            // vLabel2
            // 
            this.vLabel2.AutoSize = true;
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(7, 68);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(74, 13);
            this.vLabel2.TabIndex = 1;
            this.vLabel2.Text = "Sauter lignes :";
            this.vToolTip.SetToolTip(this.vLabel2, "");
            // 
            // vNumericUpDownQty
            // 
            this.vNumericUpDownQty.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDownQty.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDownQty.Location = new System.Drawing.Point(123, 166);
            this.vNumericUpDownQty.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.vNumericUpDownQty.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.vNumericUpDownQty.Name = "vNumericUpDownQty";
            this.vNumericUpDownQty.Size = new System.Drawing.Size(81, 21);
            this.vNumericUpDownQty.TabIndex = 8;
            this.vToolTip.SetToolTip(this.vNumericUpDownQty, "");
            this.vNumericUpDownQty.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // vLabel1
            // 
            this.vLabel1.AutoSize = true;
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(6, 123);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(212, 13);
            this.vLabel1.TabIndex = 5;
            this.vLabel1.Text = "Sélectionnez la quantité d'étiquette à sortir :";
            this.vToolTip.SetToolTip(this.vLabel1, "");
            // 
            // vRadioButtonQty
            // 
            this.vRadioButtonQty.AutoSize = true;
            this.vRadioButtonQty.BackColor = System.Drawing.Color.Transparent;
            this.vRadioButtonQty.Location = new System.Drawing.Point(9, 167);
            this.vRadioButtonQty.Name = "vRadioButtonQty";
            this.vRadioButtonQty.Size = new System.Drawing.Size(108, 17);
            this.vRadioButtonQty.TabIndex = 7;
            this.vRadioButtonQty.Text = "Quantité précise :";
            this.vToolTip.SetToolTip(this.vRadioButtonQty, "");
            this.vRadioButtonQty.UseVisualStyleBackColor = true;
            this.vRadioButtonQty.CheckedChanged += new System.EventHandler(this.vRadioButtonQty_CheckedChanged);
            // 
            // vRadioButtonStock
            // 
            this.vRadioButtonStock.AutoSize = true;
            this.vRadioButtonStock.BackColor = System.Drawing.Color.Transparent;
            this.vRadioButtonStock.Checked = true;
            this.vRadioButtonStock.Location = new System.Drawing.Point(9, 144);
            this.vRadioButtonStock.Name = "vRadioButtonStock";
            this.vRadioButtonStock.Size = new System.Drawing.Size(170, 17);
            this.vRadioButtonStock.TabIndex = 6;
            this.vRadioButtonStock.TabStop = true;
            this.vRadioButtonStock.Text = "Autant que de pièces en stock";
            this.vToolTip.SetToolTip(this.vRadioButtonStock, "");
            this.vRadioButtonStock.UseVisualStyleBackColor = true;
            // 
            // vExplainations1
            // 
            this.vExplainations1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vExplainations1.BackColor = System.Drawing.Color.Transparent;
            this.vExplainations1.ColorFix = true;
            this.vExplainations1.ForeColor = System.Drawing.SystemColors.Highlight;
            this.vExplainations1.Image = null;
            this.vExplainations1.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.vExplainations1.Location = new System.Drawing.Point(6, 16);
            this.vExplainations1.Name = "vExplainations1";
            this.vExplainations1.Size = new System.Drawing.Size(567, 15);
            this.vExplainations1.TabIndex = 0;
            this.vExplainations1.Text = "Chargement des informations du plan de solde...";
            this.vExplainations1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vExplainations1, "");
            // 
            // vGroupBox2
            // 
            this.vGroupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBox2.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox2.Controls.Add(this.label1);
            this.vGroupBox2.Controls.Add(this.filtersControl1);
            this.vGroupBox2.Location = new System.Drawing.Point(12, 219);
            this.vGroupBox2.Name = "vGroupBox2";
            this.vGroupBox2.Size = new System.Drawing.Size(579, 303);
            this.vGroupBox2.TabIndex = 1;
            this.vGroupBox2.TabStop = false;
            this.vGroupBox2.Text = "Filtres d'édition des étiquettes";
            this.vToolTip.SetToolTip(this.vGroupBox2, "");
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(6, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(567, 32);
            this.label1.TabIndex = 1;
            this.label1.Text = resources.GetString("label1.Text");
            this.vToolTip.SetToolTip(this.label1, "");
            // 
            // filtersControl1
            // 
            this.filtersControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.filtersControl1.BackColor = System.Drawing.SystemColors.Control;
            this.filtersControl1.ExtractComponent = this.frontEndFilterComponent1;
            this.filtersControl1.Location = new System.Drawing.Point(6, 53);
            this.filtersControl1.MinimumSize = new System.Drawing.Size(507, 205);
            this.filtersControl1.Name = "filtersControl1";
            this.filtersControl1.Size = new System.Drawing.Size(567, 244);
            this.filtersControl1.TabIndex = 0;
            this.vToolTip.SetToolTip(this.filtersControl1, "");
            // 
            // frontEndFilterComponent1
            // 
            this.frontEndFilterComponent1.IncludeQuarantineDatas = default(global::Filters.Extractor.Filters.QuarantineState);
            this.frontEndFilterComponent1.Name_OwnedFilter = "";
            this.frontEndFilterComponent1.No_OwnedFilter = "";
            this.frontEndFilterComponent1.XMLFilter = "";
            // 
            // vButtonTemplateOK
            // 
            this.vButtonTemplateOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonTemplateOK.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
            this.vButtonTemplateOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.vButtonTemplateOK.Enabled = false;
            this.vButtonTemplateOK.IconSize = 32;
            this.vButtonTemplateOK.Image = null;
            this.vButtonTemplateOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplateOK.ImageFromIconPack = "Ok";
            this.vButtonTemplateOK.Location = new System.Drawing.Point(435, 531);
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
            this.vButtonTemplateCancel.Location = new System.Drawing.Point(516, 531);
            this.vButtonTemplateCancel.MultiLineLabel = true;
            this.vButtonTemplateCancel.Name = "vButtonTemplateCancel";
            this.vButtonTemplateCancel.Size = new System.Drawing.Size(75, 23);
            this.vButtonTemplateCancel.TabIndex = 3;
            this.vButtonTemplateCancel.Text = "&Annuler";
            this.vToolTip.SetToolTip(this.vButtonTemplateCancel, "Annule la modification des données et revient aux valeurs précédentes");
            this.vButtonTemplateCancel.UseVisualStyleBackColor = true;
            this.vButtonTemplateCancel.Click += new System.EventHandler(this.vButtonTemplateCancel_Click);
            // 
            // vLabel4
            // 
            this.vLabel4.AutoSize = true;
            this.vLabel4.BackColor = System.Drawing.Color.Transparent;
            this.vLabel4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.vLabel4.Location = new System.Drawing.Point(6, 40);
            this.vLabel4.Name = "vLabel4";
            this.vLabel4.Size = new System.Drawing.Size(128, 13);
            this.vLabel4.TabIndex = 11;
            this.vLabel4.Text = "Décalage des étiquettes :";
            this.vToolTip.SetToolTip(this.vLabel4, "");
            // 
            // EtiquettesSolde
            // 
            this.AcceptButton = this.vButtonTemplateOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.vButtonTemplateCancel;
            this.ClientSize = new System.Drawing.Size(603, 566);
            this.Controls.Add(this.vButtonTemplateCancel);
            this.Controls.Add(this.vButtonTemplateOK);
            this.Controls.Add(this.vGroupBox2);
            this.Controls.Add(this.vGroupBox1);
            this.MinimumSize = new System.Drawing.Size(611, 600);
            this.Name = "EtiquettesSolde";
            this.Text = "Edition des étiquettes de soldes";
            this.vToolTip.SetToolTip(this, "");
            this.Shown += new System.EventHandler(this.EtiquettesSolde_Shown);
            this.vGroupBox1.ResumeLayout(false);
            this.vGroupBox1.PerformLayout();
            this.vGroupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private MelnoBex.VGroupBox vGroupBox1;
        private MelnoBex.Templates.VExplainations vExplainations1;
        private MelnoBex.VGroupBox vGroupBox2;
        private ExtractionWindow.FrontEndFilterComponent frontEndFilterComponent1;
        private MelnoBex.VLabel label1;
        private ExtractionWindow.FiltersControl filtersControl1;
        private MelnoBex.Templates.VButtonTemplate vButtonTemplateOK;
        private MelnoBex.Templates.VButtonTemplate vButtonTemplateCancel;
        private MelnoBex.VLabel vLabel1;
        private MelnoBex.VRadioButton vRadioButtonQty;
        private MelnoBex.VRadioButton vRadioButtonStock;
        private MelnoBex.VNumericUpDown vNumericUpDownQty;
        private MelnoBex.VNumericUpDown vNumericUpDownCol;
        private MelnoBex.VLabel vLabel3;
        private MelnoBex.VNumericUpDown vNumericUpDownLig;
        private MelnoBex.VLabel vLabel2;
        private LanveTo.ControlList avComboBoxEnumEtiSort;
        private MelnoBex.VLabel vLabel4;
    }
}
