namespace BaseSetup.Etiquettes
{
    partial class FieldEtiquetteConfig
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
            this.vTextBox1 = new MelnoBex.VTextBox();
            this.vLabel1 = new MelnoBex.VLabel();
            this.avCouleursBackColor1 = new RenraLix.AvCouleurs();
            this.avCouleursBackColor2 = new RenraLix.AvCouleurs();
            this.vGroupBox1 = new MelnoBex.VGroupBox();
            this.vLabel2 = new MelnoBex.VLabel();
            this.avComboBoxEnumBack = new MelnoBex.AvComboBoxEnum();
            this.vGroupBox2 = new MelnoBex.VGroupBox();
            this.vLabel3 = new MelnoBex.VLabel();
            this.avComboBoxEnumFore = new MelnoBex.AvComboBoxEnum();
            this.avCouleursForeColor1 = new RenraLix.AvCouleurs();
            this.avCouleursForeColor2 = new RenraLix.AvCouleurs();
            this.vGroupBox3 = new MelnoBex.VGroupBox();
            this.vLabel5 = new MelnoBex.VLabel();
            this.vTextBoxFrameWidth = new MelnoBex.VTextBox();
            this.vLabel4 = new MelnoBex.VLabel();
            this.avComboBoxEnumFrame = new MelnoBex.AvComboBoxEnum();
            this.avCouleursFrameColor1 = new RenraLix.AvCouleurs();
            this.avCouleursFrameColor2 = new RenraLix.AvCouleurs();
            this.vLabel6 = new MelnoBex.VLabel();
            this.vLabel7 = new MelnoBex.VLabel();
            this.avFont1 = new RenraLix.AvFont();
            this.avRControlNumerique1 = new MelnoBex.VNumericUpDown();
            this.vCheckBoxShadow = new MelnoBex.VCheckBox();
            this.avRControlNumerique2 = new MelnoBex.VNumericUpDown();
            this.avRControlNumerique3 = new MelnoBex.VNumericUpDown();
            this.avRControlNumerique4 = new MelnoBex.VNumericUpDown();
            this.avRControlNumerique5 = new MelnoBex.VNumericUpDown();
            this.vGroupBox4 = new MelnoBex.VGroupBox();
            this.vLabel8 = new MelnoBex.VLabel();
            this.vLabel9 = new MelnoBex.VLabel();
            this.vButton1 = new MelnoBex.VButton();
            this.vComboBoxLib = new MelnoBex.VComboBox();
            this.vLabelLib = new MelnoBex.VLabel();
            this.vCheckBox1 = new MelnoBex.VCheckBox();
            this.vLabel11 = new MelnoBex.VLabel();
            this.vLabel10 = new MelnoBex.VLabel();
            this.avComboBoxEnumMoney = new MelnoBex.AvComboBoxEnum();
            this.avComboBoxEnum3 = new MelnoBex.AvComboBoxEnum();
            this.avComboBoxEnumAV = new MelnoBex.AvComboBoxEnum();
            this.avComboBoxEnumA = new MelnoBex.AvComboBoxEnum();
            this.vCheckBox2 = new MelnoBex.VCheckBox();
            this.vCheckBoxAutoCesure = new MelnoBex.VCheckBox();
            this.vGroupBox1.SuspendLayout();
            this.vGroupBox2.SuspendLayout();
            this.vGroupBox3.SuspendLayout();
            this.vGroupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // vTextBox1
            // 
            this.vTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBox1.ForceColor = false;
            this.vTextBox1.Location = new System.Drawing.Point(97, 3);
            this.vTextBox1.Name = "vTextBox1";
            this.vTextBox1.Size = new System.Drawing.Size(126, 20);
            this.vTextBox1.TabIndex = 1;
            this.vTextBox1.Validated += new System.EventHandler(this.vTextBox1_Validated);
            // 
            // vLabel1
            // 
            this.vLabel1.AutoSize = true;
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(3, 6);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(88, 13);
            this.vLabel1.TabIndex = 0;
            this.vLabel1.Text = "&Nom du champ : ";
            // 
            // avCouleursBackColor1
            // 
            this.avCouleursBackColor1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.avCouleursBackColor1.BackColor = System.Drawing.SystemColors.Control;
            this.avCouleursBackColor1.Color = System.Drawing.Color.White;
            this.avCouleursBackColor1.DefaultColor = System.Drawing.Color.Empty;
            this.avCouleursBackColor1.Location = new System.Drawing.Point(28, 19);
            this.avCouleursBackColor1.Name = "avCouleursBackColor1";
            this.avCouleursBackColor1.Size = new System.Drawing.Size(90, 22);
            this.avCouleursBackColor1.TabIndex = 0;
            this.avCouleursBackColor1.DataChanged += new System.EventHandler(this.avCouleursBackColor1_DataChanged);
            // 
            // avCouleursBackColor2
            // 
            this.avCouleursBackColor2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.avCouleursBackColor2.BackColor = System.Drawing.SystemColors.Control;
            this.avCouleursBackColor2.Color = System.Drawing.Color.White;
            this.avCouleursBackColor2.DefaultColor = System.Drawing.Color.Empty;
            this.avCouleursBackColor2.Location = new System.Drawing.Point(124, 19);
            this.avCouleursBackColor2.Name = "avCouleursBackColor2";
            this.avCouleursBackColor2.Size = new System.Drawing.Size(90, 22);
            this.avCouleursBackColor2.TabIndex = 1;
            this.avCouleursBackColor2.DataChanged += new System.EventHandler(this.avCouleursBackColor2_DataChanged);
            // 
            // vGroupBox1
            // 
            this.vGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox1.Controls.Add(this.vLabel2);
            this.vGroupBox1.Controls.Add(this.avComboBoxEnumBack);
            this.vGroupBox1.Controls.Add(this.avCouleursBackColor1);
            this.vGroupBox1.Controls.Add(this.avCouleursBackColor2);
            this.vGroupBox1.Location = new System.Drawing.Point(3, 642);
            this.vGroupBox1.Name = "vGroupBox1";
            this.vGroupBox1.Size = new System.Drawing.Size(220, 91);
            this.vGroupBox1.TabIndex = 23;
            this.vGroupBox1.TabStop = false;
            this.vGroupBox1.Text = "Couleurs de fond";
            // 
            // vLabel2
            // 
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(6, 44);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(97, 13);
            this.vLabel2.TabIndex = 2;
            this.vLabel2.Text = "Mode de dé&gradé :";
            // 
            // avComboBoxEnumBack
            // 
            this.avComboBoxEnumBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.avComboBoxEnumBack.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.avComboBoxEnumBack.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.avComboBoxEnumBack.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.avComboBoxEnumBack.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.avComboBoxEnumBack.DropDownWidth = 112;
            this.avComboBoxEnumBack.Enumeration = "VReport.Etiquette.EtiquetteDegradMode, VReport";
            this.avComboBoxEnumBack.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.avComboBoxEnumBack.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.avComboBoxEnumBack.FormattingEnabled = true;
            this.avComboBoxEnumBack.Location = new System.Drawing.Point(28, 62);
            this.avComboBoxEnumBack.Name = "avComboBoxEnumBack";
            this.avComboBoxEnumBack.Size = new System.Drawing.Size(186, 21);
            this.avComboBoxEnumBack.TabIndex = 3;
            this.avComboBoxEnumBack.DataChanged += new System.EventHandler(this.avComboBoxEnumBack_DataChanged);
            // 
            // vGroupBox2
            // 
            this.vGroupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBox2.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox2.Controls.Add(this.vLabel3);
            this.vGroupBox2.Controls.Add(this.avComboBoxEnumFore);
            this.vGroupBox2.Controls.Add(this.avCouleursForeColor1);
            this.vGroupBox2.Controls.Add(this.avCouleursForeColor2);
            this.vGroupBox2.Location = new System.Drawing.Point(3, 545);
            this.vGroupBox2.Name = "vGroupBox2";
            this.vGroupBox2.Size = new System.Drawing.Size(220, 91);
            this.vGroupBox2.TabIndex = 22;
            this.vGroupBox2.TabStop = false;
            this.vGroupBox2.Text = "Couleurs d'écriture";
            // 
            // vLabel3
            // 
            this.vLabel3.BackColor = System.Drawing.Color.Transparent;
            this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel3.Location = new System.Drawing.Point(6, 44);
            this.vLabel3.Name = "vLabel3";
            this.vLabel3.Size = new System.Drawing.Size(97, 13);
            this.vLabel3.TabIndex = 2;
            this.vLabel3.Text = "Mode de dé&gradé :";
            // 
            // avComboBoxEnumFore
            // 
            this.avComboBoxEnumFore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.avComboBoxEnumFore.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.avComboBoxEnumFore.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.avComboBoxEnumFore.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.avComboBoxEnumFore.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.avComboBoxEnumFore.DropDownWidth = 112;
            this.avComboBoxEnumFore.Enumeration = "VReport.Etiquette.EtiquetteDegradMode, VReport";
            this.avComboBoxEnumFore.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.avComboBoxEnumFore.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.avComboBoxEnumFore.FormattingEnabled = true;
            this.avComboBoxEnumFore.Location = new System.Drawing.Point(28, 62);
            this.avComboBoxEnumFore.Name = "avComboBoxEnumFore";
            this.avComboBoxEnumFore.Size = new System.Drawing.Size(186, 21);
            this.avComboBoxEnumFore.TabIndex = 3;
            this.avComboBoxEnumFore.DataChanged += new System.EventHandler(this.avComboBoxEnumFore_DataChanged);
            // 
            // avCouleursForeColor1
            // 
            this.avCouleursForeColor1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.avCouleursForeColor1.BackColor = System.Drawing.SystemColors.Control;
            this.avCouleursForeColor1.Color = System.Drawing.Color.White;
            this.avCouleursForeColor1.DefaultColor = System.Drawing.Color.Empty;
            this.avCouleursForeColor1.Location = new System.Drawing.Point(28, 19);
            this.avCouleursForeColor1.Name = "avCouleursForeColor1";
            this.avCouleursForeColor1.Size = new System.Drawing.Size(90, 22);
            this.avCouleursForeColor1.TabIndex = 0;
            this.avCouleursForeColor1.DataChanged += new System.EventHandler(this.avCouleursForeColor1_DataChanged);
            // 
            // avCouleursForeColor2
            // 
            this.avCouleursForeColor2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.avCouleursForeColor2.BackColor = System.Drawing.SystemColors.Control;
            this.avCouleursForeColor2.Color = System.Drawing.Color.White;
            this.avCouleursForeColor2.DefaultColor = System.Drawing.Color.Empty;
            this.avCouleursForeColor2.Location = new System.Drawing.Point(124, 19);
            this.avCouleursForeColor2.Name = "avCouleursForeColor2";
            this.avCouleursForeColor2.Size = new System.Drawing.Size(90, 22);
            this.avCouleursForeColor2.TabIndex = 1;
            this.avCouleursForeColor2.DataChanged += new System.EventHandler(this.avCouleursForeColor2_DataChanged);
            // 
            // vGroupBox3
            // 
            this.vGroupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBox3.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox3.Controls.Add(this.vLabel5);
            this.vGroupBox3.Controls.Add(this.vTextBoxFrameWidth);
            this.vGroupBox3.Controls.Add(this.vLabel4);
            this.vGroupBox3.Controls.Add(this.avComboBoxEnumFrame);
            this.vGroupBox3.Controls.Add(this.avCouleursFrameColor1);
            this.vGroupBox3.Controls.Add(this.avCouleursFrameColor2);
            this.vGroupBox3.Location = new System.Drawing.Point(3, 429);
            this.vGroupBox3.Name = "vGroupBox3";
            this.vGroupBox3.Size = new System.Drawing.Size(220, 110);
            this.vGroupBox3.TabIndex = 21;
            this.vGroupBox3.TabStop = false;
            this.vGroupBox3.Text = "Cadre";
            // 
            // vLabel5
            // 
            this.vLabel5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabel5.AutoSize = true;
            this.vLabel5.BackColor = System.Drawing.Color.Transparent;
            this.vLabel5.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel5.Location = new System.Drawing.Point(54, 16);
            this.vLabel5.Name = "vLabel5";
            this.vLabel5.Size = new System.Drawing.Size(94, 13);
            this.vLabel5.TabIndex = 0;
            this.vLabel5.Text = "E&paisseur du trait :";
            // 
            // vTextBoxFrameWidth
            // 
            this.vTextBoxFrameWidth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBoxFrameWidth.ForceColor = false;
            this.vTextBoxFrameWidth.Location = new System.Drawing.Point(154, 13);
            this.vTextBoxFrameWidth.Name = "vTextBoxFrameWidth";
            this.vTextBoxFrameWidth.Size = new System.Drawing.Size(60, 20);
            this.vTextBoxFrameWidth.TabIndex = 1;
            this.vTextBoxFrameWidth.DataChanged += new System.EventHandler(this.vTextBoxFrameWidth_DataChanged);
            // 
            // vLabel4
            // 
            this.vLabel4.BackColor = System.Drawing.Color.Transparent;
            this.vLabel4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel4.Location = new System.Drawing.Point(6, 65);
            this.vLabel4.Name = "vLabel4";
            this.vLabel4.Size = new System.Drawing.Size(97, 13);
            this.vLabel4.TabIndex = 4;
            this.vLabel4.Text = "Mode de dé&gradé :";
            // 
            // avComboBoxEnumFrame
            // 
            this.avComboBoxEnumFrame.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.avComboBoxEnumFrame.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.avComboBoxEnumFrame.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.avComboBoxEnumFrame.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.avComboBoxEnumFrame.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.avComboBoxEnumFrame.DropDownWidth = 112;
            this.avComboBoxEnumFrame.Enumeration = "VReport.Etiquette.EtiquetteDegradMode, VReport";
            this.avComboBoxEnumFrame.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.avComboBoxEnumFrame.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.avComboBoxEnumFrame.FormattingEnabled = true;
            this.avComboBoxEnumFrame.Location = new System.Drawing.Point(28, 83);
            this.avComboBoxEnumFrame.Name = "avComboBoxEnumFrame";
            this.avComboBoxEnumFrame.Size = new System.Drawing.Size(186, 21);
            this.avComboBoxEnumFrame.TabIndex = 5;
            this.avComboBoxEnumFrame.DataChanged += new System.EventHandler(this.avComboBoxEnumFrame_DataChanged);
            // 
            // avCouleursFrameColor1
            // 
            this.avCouleursFrameColor1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.avCouleursFrameColor1.BackColor = System.Drawing.SystemColors.Control;
            this.avCouleursFrameColor1.Color = System.Drawing.Color.White;
            this.avCouleursFrameColor1.DefaultColor = System.Drawing.Color.Empty;
            this.avCouleursFrameColor1.Location = new System.Drawing.Point(28, 40);
            this.avCouleursFrameColor1.Name = "avCouleursFrameColor1";
            this.avCouleursFrameColor1.Size = new System.Drawing.Size(90, 22);
            this.avCouleursFrameColor1.TabIndex = 2;
            this.avCouleursFrameColor1.DataChanged += new System.EventHandler(this.avCouleursFrameColor1_DataChanged);
            // 
            // avCouleursFrameColor2
            // 
            this.avCouleursFrameColor2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.avCouleursFrameColor2.BackColor = System.Drawing.SystemColors.Control;
            this.avCouleursFrameColor2.Color = System.Drawing.Color.White;
            this.avCouleursFrameColor2.DefaultColor = System.Drawing.Color.Empty;
            this.avCouleursFrameColor2.Location = new System.Drawing.Point(124, 40);
            this.avCouleursFrameColor2.Name = "avCouleursFrameColor2";
            this.avCouleursFrameColor2.Size = new System.Drawing.Size(90, 22);
            this.avCouleursFrameColor2.TabIndex = 3;
            this.avCouleursFrameColor2.Load += new System.EventHandler(this.avCouleursFrameColor2_Load);
            // 
            // vLabel6
            // 
            this.vLabel6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabel6.AutoSize = true;
            this.vLabel6.BackColor = System.Drawing.Color.Transparent;
            this.vLabel6.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel6.Location = new System.Drawing.Point(71, 225);
            this.vLabel6.Name = "vLabel6";
            this.vLabel6.Size = new System.Drawing.Size(80, 13);
            this.vLabel6.TabIndex = 12;
            this.vLabel6.Text = "&Orientation en °";
            // 
            // vLabel7
            // 
            this.vLabel7.AutoSize = true;
            this.vLabel7.BackColor = System.Drawing.Color.Transparent;
            this.vLabel7.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel7.Location = new System.Drawing.Point(3, 176);
            this.vLabel7.Name = "vLabel7";
            this.vLabel7.Size = new System.Drawing.Size(110, 13);
            this.vLabel7.TabIndex = 9;
            this.vLabel7.Text = "&Police de caractères :";
            // 
            // avFont1
            // 
            this.avFont1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.avFont1.BackColor = System.Drawing.SystemColors.Control;
            this.avFont1.DefaultSelectFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.avFont1.Location = new System.Drawing.Point(6, 194);
            this.avFont1.Name = "avFont1";
            this.avFont1.SelectFont = null;
            this.avFont1.Size = new System.Drawing.Size(214, 22);
            this.avFont1.TabIndex = 10;
            this.avFont1.DataChanged += new System.EventHandler(this.avFont1_DataChanged);
            // 
            // avRControlNumerique1
            // 
            this.avRControlNumerique1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.avRControlNumerique1.BackColor = System.Drawing.SystemColors.Window;
            this.avRControlNumerique1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.avRControlNumerique1.Location = new System.Drawing.Point(160, 221);
            this.avRControlNumerique1.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.avRControlNumerique1.Name = "avRControlNumerique1";
            this.avRControlNumerique1.Size = new System.Drawing.Size(60, 21);
            this.avRControlNumerique1.TabIndex = 13;
            this.avRControlNumerique1.DataChanged += new System.EventHandler(this.avRControlNumerique1_DataChanged);
            // 
            // vCheckBoxShadow
            // 
            this.vCheckBoxShadow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vCheckBoxShadow.AutoSize = true;
            this.vCheckBoxShadow.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxShadow.ImageFromIconPack = null;
            this.vCheckBoxShadow.Location = new System.Drawing.Point(151, 176);
            this.vCheckBoxShadow.Name = "vCheckBoxShadow";
            this.vCheckBoxShadow.Size = new System.Drawing.Size(69, 17);
            this.vCheckBoxShadow.TabIndex = 11;
            this.vCheckBoxShadow.Text = "Om&brage";
            this.vCheckBoxShadow.UseVisualStyleBackColor = true;
            this.vCheckBoxShadow.DataChanged += new System.EventHandler(this.vCheckBoxShadow_DataChanged);
            this.vCheckBoxShadow.CheckedChanged += new System.EventHandler(this.vCheckBoxShadow_CheckedChanged);
            // 
            // avRControlNumerique2
            // 
            this.avRControlNumerique2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.avRControlNumerique2.BackColor = System.Drawing.SystemColors.Window;
            this.avRControlNumerique2.DecimalPlaces = 2;
            this.avRControlNumerique2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.avRControlNumerique2.Location = new System.Drawing.Point(47, 19);
            this.avRControlNumerique2.Name = "avRControlNumerique2";
            this.avRControlNumerique2.Size = new System.Drawing.Size(80, 21);
            this.avRControlNumerique2.TabIndex = 0;
            this.avRControlNumerique2.DataChanged += new System.EventHandler(this.avRControlNumerique3_DataChanged);
            // 
            // avRControlNumerique3
            // 
            this.avRControlNumerique3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.avRControlNumerique3.BackColor = System.Drawing.SystemColors.Window;
            this.avRControlNumerique3.DecimalPlaces = 2;
            this.avRControlNumerique3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.avRControlNumerique3.Location = new System.Drawing.Point(133, 19);
            this.avRControlNumerique3.Name = "avRControlNumerique3";
            this.avRControlNumerique3.Size = new System.Drawing.Size(80, 21);
            this.avRControlNumerique3.TabIndex = 1;
            this.avRControlNumerique3.DataChanged += new System.EventHandler(this.avRControlNumerique3_DataChanged);
            // 
            // avRControlNumerique4
            // 
            this.avRControlNumerique4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.avRControlNumerique4.BackColor = System.Drawing.SystemColors.Window;
            this.avRControlNumerique4.DecimalPlaces = 2;
            this.avRControlNumerique4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.avRControlNumerique4.Location = new System.Drawing.Point(47, 46);
            this.avRControlNumerique4.Name = "avRControlNumerique4";
            this.avRControlNumerique4.Size = new System.Drawing.Size(80, 21);
            this.avRControlNumerique4.TabIndex = 2;
            this.avRControlNumerique4.DataChanged += new System.EventHandler(this.avRControlNumerique3_DataChanged);
            // 
            // avRControlNumerique5
            // 
            this.avRControlNumerique5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.avRControlNumerique5.BackColor = System.Drawing.SystemColors.Window;
            this.avRControlNumerique5.DecimalPlaces = 2;
            this.avRControlNumerique5.ForeColor = System.Drawing.SystemColors.WindowText;
            this.avRControlNumerique5.Location = new System.Drawing.Point(133, 46);
            this.avRControlNumerique5.Name = "avRControlNumerique5";
            this.avRControlNumerique5.Size = new System.Drawing.Size(80, 21);
            this.avRControlNumerique5.TabIndex = 3;
            this.avRControlNumerique5.DataChanged += new System.EventHandler(this.avRControlNumerique3_DataChanged);
            // 
            // vGroupBox4
            // 
            this.vGroupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBox4.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox4.Controls.Add(this.avRControlNumerique2);
            this.vGroupBox4.Controls.Add(this.avRControlNumerique5);
            this.vGroupBox4.Controls.Add(this.avRControlNumerique4);
            this.vGroupBox4.Controls.Add(this.avRControlNumerique3);
            this.vGroupBox4.Location = new System.Drawing.Point(3, 349);
            this.vGroupBox4.Name = "vGroupBox4";
            this.vGroupBox4.Size = new System.Drawing.Size(220, 74);
            this.vGroupBox4.TabIndex = 20;
            this.vGroupBox4.TabStop = false;
            this.vGroupBox4.Text = "Coordonnées";
            // 
            // vLabel8
            // 
            this.vLabel8.AutoSize = true;
            this.vLabel8.BackColor = System.Drawing.Color.Transparent;
            this.vLabel8.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel8.Location = new System.Drawing.Point(3, 252);
            this.vLabel8.Name = "vLabel8";
            this.vLabel8.Size = new System.Drawing.Size(65, 13);
            this.vLabel8.TabIndex = 14;
            this.vLabel8.Text = "A&lignement :";
            // 
            // vLabel9
            // 
            this.vLabel9.AutoSize = true;
            this.vLabel9.BackColor = System.Drawing.Color.Transparent;
            this.vLabel9.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel9.Location = new System.Drawing.Point(3, 279);
            this.vLabel9.Name = "vLabel9";
            this.vLabel9.Size = new System.Drawing.Size(76, 13);
            this.vLabel9.TabIndex = 16;
            this.vLabel9.Text = "Align. v&ertical :";
            // 
            // vButton1
            // 
            this.vButton1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vButton1.IconSize = 32;
            this.vButton1.ImageFromIconPack = null;
            this.vButton1.Location = new System.Drawing.Point(6, 29);
            this.vButton1.MultiLineLabel = true;
            this.vButton1.Name = "vButton1";
            this.vButton1.Size = new System.Drawing.Size(217, 23);
            this.vButton1.TabIndex = 2;
            this.vButton1.Text = "&Changer la donnée";
            this.vButton1.UseVisualStyleBackColor = true;
            this.vButton1.Click += new System.EventHandler(this.vButton1_Click);
            // 
            // vComboBoxLib
            // 
            this.vComboBoxLib.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vComboBoxLib.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.vComboBoxLib.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.vComboBoxLib.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.vComboBoxLib.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.vComboBoxLib.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.vComboBoxLib.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.vComboBoxLib.FormattingEnabled = true;
            this.vComboBoxLib.Location = new System.Drawing.Point(63, 83);
            this.vComboBoxLib.Name = "vComboBoxLib";
            this.vComboBoxLib.Size = new System.Drawing.Size(160, 21);
            this.vComboBoxLib.TabIndex = 5;
            this.vComboBoxLib.SelectedIndexChanged += new System.EventHandler(this.vComboBoxLib_SelectedIndexChanged);
            // 
            // vLabelLib
            // 
            this.vLabelLib.AutoSize = true;
            this.vLabelLib.BackColor = System.Drawing.Color.Transparent;
            this.vLabelLib.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelLib.Location = new System.Drawing.Point(9, 86);
            this.vLabelLib.Name = "vLabelLib";
            this.vLabelLib.Size = new System.Drawing.Size(46, 13);
            this.vLabelLib.TabIndex = 4;
            this.vLabelLib.Text = "&Libellé : ";
            // 
            // vCheckBox1
            // 
            this.vCheckBox1.AutoSize = true;
            this.vCheckBox1.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBox1.ImageFromIconPack = null;
            this.vCheckBox1.Location = new System.Drawing.Point(9, 109);
            this.vCheckBox1.Name = "vCheckBox1";
            this.vCheckBox1.Size = new System.Drawing.Size(187, 17);
            this.vCheckBox1.TabIndex = 6;
            this.vCheckBox1.Text = "&Utiliser le format court si disponible";
            this.vCheckBox1.UseVisualStyleBackColor = true;
            this.vCheckBox1.Click += new System.EventHandler(this.vCheckBox1_Click);
            // 
            // vLabel11
            // 
            this.vLabel11.BackColor = System.Drawing.Color.Transparent;
            this.vLabel11.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel11.Location = new System.Drawing.Point(9, 130);
            this.vLabel11.Name = "vLabel11";
            this.vLabel11.Size = new System.Drawing.Size(211, 15);
            this.vLabel11.TabIndex = 7;
            this.vLabel11.Text = "Présentation des &données :";
            // 
            // vLabel10
            // 
            this.vLabel10.AutoSize = true;
            this.vLabel10.BackColor = System.Drawing.Color.Transparent;
            this.vLabel10.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel10.Location = new System.Drawing.Point(3, 305);
            this.vLabel10.Name = "vLabel10";
            this.vLabel10.Size = new System.Drawing.Size(63, 13);
            this.vLabel10.TabIndex = 18;
            this.vLabel10.Text = "Sy&mb. Mon.";
            // 
            // avComboBoxEnumMoney
            // 
            this.avComboBoxEnumMoney.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.avComboBoxEnumMoney.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.avComboBoxEnumMoney.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.avComboBoxEnumMoney.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.avComboBoxEnumMoney.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.avComboBoxEnumMoney.DropDownWidth = 175;
            this.avComboBoxEnumMoney.Enumeration = "VReport.Etiquette.EtiquetteMoneyMode, VReport";
            this.avComboBoxEnumMoney.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.avComboBoxEnumMoney.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.avComboBoxEnumMoney.FormattingEnabled = true;
            this.avComboBoxEnumMoney.Location = new System.Drawing.Point(97, 302);
            this.avComboBoxEnumMoney.Name = "avComboBoxEnumMoney";
            this.avComboBoxEnumMoney.Size = new System.Drawing.Size(123, 21);
            this.avComboBoxEnumMoney.TabIndex = 19;
            this.avComboBoxEnumMoney.DataChanged += new System.EventHandler(this.avComboBoxEnumMoney_DataChanged);
            // 
            // avComboBoxEnum3
            // 
            this.avComboBoxEnum3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.avComboBoxEnum3.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.avComboBoxEnum3.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.avComboBoxEnum3.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.avComboBoxEnum3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.avComboBoxEnum3.DropDownWidth = 166;
            this.avComboBoxEnum3.Enumeration = "VReport.Constantes.TextTransformations, VReport";
            this.avComboBoxEnum3.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.avComboBoxEnum3.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.avComboBoxEnum3.FormattingEnabled = true;
            this.avComboBoxEnum3.Location = new System.Drawing.Point(6, 148);
            this.avComboBoxEnum3.Name = "avComboBoxEnum3";
            this.avComboBoxEnum3.Size = new System.Drawing.Size(217, 21);
            this.avComboBoxEnum3.TabIndex = 8;
            this.avComboBoxEnum3.SelectedIndexChanged += new System.EventHandler(this.avComboBoxEnum3_SelectedIndexChanged);
            // 
            // avComboBoxEnumAV
            // 
            this.avComboBoxEnumAV.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.avComboBoxEnumAV.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.avComboBoxEnumAV.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.avComboBoxEnumAV.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.avComboBoxEnumAV.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.avComboBoxEnumAV.DropDownWidth = 76;
            this.avComboBoxEnumAV.Enumeration = "VReport.Etiquette.EtiquetteLineAlignment, VReport";
            this.avComboBoxEnumAV.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.avComboBoxEnumAV.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.avComboBoxEnumAV.FormattingEnabled = true;
            this.avComboBoxEnumAV.Location = new System.Drawing.Point(97, 275);
            this.avComboBoxEnumAV.Name = "avComboBoxEnumAV";
            this.avComboBoxEnumAV.Size = new System.Drawing.Size(123, 21);
            this.avComboBoxEnumAV.TabIndex = 17;
            this.avComboBoxEnumAV.DataChanged += new System.EventHandler(this.avComboBoxEnumAV_DataChanged);
            // 
            // avComboBoxEnumA
            // 
            this.avComboBoxEnumA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.avComboBoxEnumA.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.avComboBoxEnumA.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.avComboBoxEnumA.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.avComboBoxEnumA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.avComboBoxEnumA.DropDownWidth = 76;
            this.avComboBoxEnumA.Enumeration = "VReport.Etiquette.EtiquetteAlignment, VReport";
            this.avComboBoxEnumA.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.avComboBoxEnumA.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.avComboBoxEnumA.FormattingEnabled = true;
            this.avComboBoxEnumA.Location = new System.Drawing.Point(97, 248);
            this.avComboBoxEnumA.Name = "avComboBoxEnumA";
            this.avComboBoxEnumA.Size = new System.Drawing.Size(123, 21);
            this.avComboBoxEnumA.TabIndex = 15;
            this.avComboBoxEnumA.DataChanged += new System.EventHandler(this.avComboBoxEnumA_DataChanged);
            // 
            // vCheckBox2
            // 
            this.vCheckBox2.AutoSize = true;
            this.vCheckBox2.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBox2.ImageFromIconPack = null;
            this.vCheckBox2.Location = new System.Drawing.Point(9, 58);
            this.vCheckBox2.Name = "vCheckBox2";
            this.vCheckBox2.Size = new System.Drawing.Size(197, 17);
            this.vCheckBox2.TabIndex = 3;
            this.vCheckBox2.Text = "Ne &jamais utiliser les infos. des bons.";
            this.vCheckBox2.UseVisualStyleBackColor = true;
            this.vCheckBox2.CheckedChanged += new System.EventHandler(this.vCheckBox2_CheckedChanged);
            // 
            // vCheckBoxAutoCesure
            // 
            this.vCheckBoxAutoCesure.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxAutoCesure.ImageFromIconPack = null;
            this.vCheckBoxAutoCesure.Location = new System.Drawing.Point(4, 329);
            this.vCheckBoxAutoCesure.Name = "vCheckBoxAutoCesure";
            this.vCheckBoxAutoCesure.Size = new System.Drawing.Size(216, 18);
            this.vCheckBoxAutoCesure.TabIndex = 24;
            this.vCheckBoxAutoCesure.Text = "Retour à la ligne automatique";
            this.vCheckBoxAutoCesure.UseVisualStyleBackColor = true;
            this.vCheckBoxAutoCesure.CheckedChanged += new System.EventHandler(this.vCheckBoxAutoCesure_CheckedChanged);
            // 
            // FieldEtiquetteConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.vCheckBoxAutoCesure);
            this.Controls.Add(this.vCheckBox2);
            this.Controls.Add(this.avComboBoxEnumMoney);
            this.Controls.Add(this.vLabel10);
            this.Controls.Add(this.vLabel11);
            this.Controls.Add(this.avComboBoxEnum3);
            this.Controls.Add(this.vCheckBox1);
            this.Controls.Add(this.vLabelLib);
            this.Controls.Add(this.vComboBoxLib);
            this.Controls.Add(this.vButton1);
            this.Controls.Add(this.avComboBoxEnumAV);
            this.Controls.Add(this.avComboBoxEnumA);
            this.Controls.Add(this.vLabel9);
            this.Controls.Add(this.vLabel8);
            this.Controls.Add(this.vGroupBox4);
            this.Controls.Add(this.vCheckBoxShadow);
            this.Controls.Add(this.avRControlNumerique1);
            this.Controls.Add(this.avFont1);
            this.Controls.Add(this.vLabel7);
            this.Controls.Add(this.vLabel6);
            this.Controls.Add(this.vGroupBox3);
            this.Controls.Add(this.vGroupBox2);
            this.Controls.Add(this.vGroupBox1);
            this.Controls.Add(this.vLabel1);
            this.Controls.Add(this.vTextBox1);
            this.MinimumSize = new System.Drawing.Size(226, 736);
            this.Name = "FieldEtiquetteConfig";
            this.Size = new System.Drawing.Size(226, 736);
            this.vGroupBox1.ResumeLayout(false);
            this.vGroupBox2.ResumeLayout(false);
            this.vGroupBox3.ResumeLayout(false);
            this.vGroupBox3.PerformLayout();
            this.vGroupBox4.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private MelnoBex.VTextBox vTextBox1;
        private MelnoBex.VLabel vLabel1;
        private RenraLix.AvCouleurs avCouleursBackColor1;
        private RenraLix.AvCouleurs avCouleursBackColor2;
        private MelnoBex.VGroupBox vGroupBox1;
        private MelnoBex.AvComboBoxEnum avComboBoxEnumBack;
        private MelnoBex.VLabel vLabel2;
        private MelnoBex.VGroupBox vGroupBox2;
        private MelnoBex.VLabel vLabel3;
        private MelnoBex.AvComboBoxEnum avComboBoxEnumFore;
        private RenraLix.AvCouleurs avCouleursForeColor1;
        private RenraLix.AvCouleurs avCouleursForeColor2;
        private MelnoBex.VGroupBox vGroupBox3;
        private MelnoBex.VLabel vLabel4;
        private MelnoBex.AvComboBoxEnum avComboBoxEnumFrame;
        private RenraLix.AvCouleurs avCouleursFrameColor1;
        private RenraLix.AvCouleurs avCouleursFrameColor2;
        private MelnoBex.VLabel vLabel5;
        private MelnoBex.VTextBox vTextBoxFrameWidth;
        private MelnoBex.VLabel vLabel6;
        private MelnoBex.VLabel vLabel7;
        private RenraLix.AvFont avFont1;
        private MelnoBex.VNumericUpDown avRControlNumerique1;
        private MelnoBex.VCheckBox vCheckBoxShadow;
        private MelnoBex.VNumericUpDown avRControlNumerique2;
        private MelnoBex.VNumericUpDown avRControlNumerique3;
        private MelnoBex.VNumericUpDown avRControlNumerique4;
        private MelnoBex.VNumericUpDown avRControlNumerique5;
        private MelnoBex.VGroupBox vGroupBox4;
        private MelnoBex.VLabel vLabel8;
        private MelnoBex.VLabel vLabel9;
        private MelnoBex.AvComboBoxEnum avComboBoxEnumA;
        private MelnoBex.AvComboBoxEnum avComboBoxEnumAV;
        private MelnoBex.VButton vButton1;
        private MelnoBex.VComboBox vComboBoxLib;
        private MelnoBex.VLabel vLabelLib;
        private MelnoBex.VCheckBox vCheckBox1;
        private MelnoBex.VLabel vLabel11;
        private MelnoBex.AvComboBoxEnum avComboBoxEnum3;
        private MelnoBex.VLabel vLabel10;
        private MelnoBex.AvComboBoxEnum avComboBoxEnumMoney;
        private MelnoBex.VCheckBox vCheckBox2;
        private MelnoBex.VCheckBox vCheckBoxAutoCesure;
    }
}
