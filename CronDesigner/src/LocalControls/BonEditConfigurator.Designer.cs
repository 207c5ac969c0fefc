namespace CronDesigner.LocalControls
{
	partial class BonEditConfigurator
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.vGroupBoxCde = new MelnoBex.VGroupBox();
			this.avDate2 = new ObnoTor.AvDate();
			this.avDate1 = new ObnoTor.AvDate();
			this.vLabel3 = new MelnoBex.VLabel();
			this.vLabel2 = new MelnoBex.VLabel();
			this.vLabel1 = new MelnoBex.VLabel();
			this.vRadioButton4 = new MelnoBex.VRadioButton();
			this.vRadioButton3 = new MelnoBex.VRadioButton();
			this.vRadioButton2 = new MelnoBex.VRadioButton();
			this.vRadioButton1 = new MelnoBex.VRadioButton();
			this.vPanel1 = new MelnoBex.VPanel();
			this.vGroupBoxTra = new MelnoBex.VGroupBox();
			this.vCheckBoxRC = new MelnoBex.VCheckBox();
			this.vCheckBoxHT = new MelnoBex.VCheckBox();
			this.vGroupBox1 = new MelnoBex.VGroupBox();
			this.avComboBoxEnumTB = new MelnoBex.AvComboBoxEnum();
			this.uiBonSelecteur1 = new UIBonSelecteur();
			this.uiParamBon1 = new UIParamBon();
			this.vGroupBoxCde.SuspendLayout();
			this.vPanel1.SuspendLayout();
			this.vGroupBoxTra.SuspendLayout();
			this.vGroupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// vGroupBoxCde
			// 
			this.vGroupBoxCde.BackColor = System.Drawing.Color.Transparent;
			this.vGroupBoxCde.Controls.Add(this.avDate2);
			this.vGroupBoxCde.Controls.Add(this.avDate1);
			this.vGroupBoxCde.Controls.Add(this.vLabel3);
			this.vGroupBoxCde.Controls.Add(this.vLabel2);
			this.vGroupBoxCde.Controls.Add(this.vLabel1);
			this.vGroupBoxCde.Controls.Add(this.vRadioButton4);
			this.vGroupBoxCde.Controls.Add(this.vRadioButton3);
			this.vGroupBoxCde.Controls.Add(this.vRadioButton2);
			this.vGroupBoxCde.Controls.Add(this.vRadioButton1);
			this.vGroupBoxCde.Dock = System.Windows.Forms.DockStyle.Top;
			this.vGroupBoxCde.Location = new System.Drawing.Point(0, 53);
			this.vGroupBoxCde.Name = "vGroupBoxCde";
			this.vGroupBoxCde.Size = new System.Drawing.Size(312, 152);
			this.vGroupBoxCde.TabIndex = 4;
			this.vGroupBoxCde.TabStop = false;
			this.vGroupBoxCde.Text = "&Type de commandes";
			// 
			// avDate2
			// 
			this.avDate2.BackColor = System.Drawing.SystemColors.Control;
			this.avDate2.DateMin = this.avDate1;
			this.avDate2.Enabled = false;
			this.avDate2.Location = new System.Drawing.Point(198, 124);
			this.avDate2.Name = "avDate2";
			this.avDate2.Size = new System.Drawing.Size(101, 21);
			this.avDate2.TabIndex = 9;
			// 
			// avDate1
			// 
			this.avDate1.BackColor = System.Drawing.SystemColors.Control;
			this.avDate1.DateMin = null;
			this.avDate1.Enabled = false;
			this.avDate1.Location = new System.Drawing.Point(70, 124);
			this.avDate1.Name = "avDate1";
			this.avDate1.Size = new System.Drawing.Size(101, 21);
			this.avDate1.TabIndex = 7;
			// 
			// vLabel3
			// 
			this.vLabel3.AutoSize = true;
			this.vLabel3.BackColor = System.Drawing.Color.Transparent;
			this.vLabel3.Enabled = false;
			this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel3.Location = new System.Drawing.Point(174, 128);
			this.vLabel3.Name = "vLabel3";
			this.vLabel3.Size = new System.Drawing.Size(19, 13);
			this.vLabel3.TabIndex = 8;
			this.vLabel3.Text = "au";
			// 
			// vLabel2
			// 
			this.vLabel2.AutoSize = true;
			this.vLabel2.BackColor = System.Drawing.Color.Transparent;
			this.vLabel2.Enabled = false;
			this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel2.Location = new System.Drawing.Point(46, 128);
			this.vLabel2.Name = "vLabel2";
			this.vLabel2.Size = new System.Drawing.Size(21, 13);
			this.vLabel2.TabIndex = 6;
			this.vLabel2.Text = "Du";
			// 
			// vLabel1
			// 
			this.vLabel1.AutoSize = true;
			this.vLabel1.BackColor = System.Drawing.Color.Transparent;
			this.vLabel1.Enabled = false;
			this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabel1.Location = new System.Drawing.Point(46, 108);
			this.vLabel1.Name = "vLabel1";
			this.vLabel1.Size = new System.Drawing.Size(195, 13);
			this.vLabel1.TabIndex = 5;
			this.vLabel1.Text = "Date de livraison prévisionnelle prévue :";
			// 
			// vRadioButton4
			// 
			this.vRadioButton4.AutoSize = true;
			this.vRadioButton4.BackColor = System.Drawing.Color.Transparent;
			this.vRadioButton4.Location = new System.Drawing.Point(14, 65);
			this.vRadioButton4.Name = "vRadioButton4";
			this.vRadioButton4.Size = new System.Drawing.Size(186, 17);
			this.vRadioButton4.TabIndex = 3;
			this.vRadioButton4.Text = "Editions des quantités déjà reçues";
			this.vRadioButton4.UseVisualStyleBackColor = true;
			// 
			// vRadioButton3
			// 
			this.vRadioButton3.AutoSize = true;
			this.vRadioButton3.BackColor = System.Drawing.Color.Transparent;
			this.vRadioButton3.Location = new System.Drawing.Point(14, 42);
			this.vRadioButton3.Name = "vRadioButton3";
			this.vRadioButton3.Size = new System.Drawing.Size(134, 17);
			this.vRadioButton3.TabIndex = 2;
			this.vRadioButton3.Text = "Edition des annulations";
			this.vRadioButton3.UseVisualStyleBackColor = true;
			// 
			// vRadioButton2
			// 
			this.vRadioButton2.AutoSize = true;
			this.vRadioButton2.BackColor = System.Drawing.Color.Transparent;
			this.vRadioButton2.Location = new System.Drawing.Point(14, 88);
			this.vRadioButton2.Name = "vRadioButton2";
			this.vRadioButton2.Size = new System.Drawing.Size(164, 17);
			this.vRadioButton2.TabIndex = 4;
			this.vRadioButton2.Text = "Edition des relances/reliquats";
			this.vRadioButton2.UseVisualStyleBackColor = true;
			this.vRadioButton2.CheckedChanged += new System.EventHandler(this.vRadioButton2_CheckedChanged);
			// 
			// vRadioButton1
			// 
			this.vRadioButton1.AutoSize = true;
			this.vRadioButton1.BackColor = System.Drawing.Color.Transparent;
			this.vRadioButton1.Checked = true;
			this.vRadioButton1.Location = new System.Drawing.Point(14, 19);
			this.vRadioButton1.Name = "vRadioButton1";
			this.vRadioButton1.Size = new System.Drawing.Size(103, 17);
			this.vRadioButton1.TabIndex = 0;
			this.vRadioButton1.TabStop = true;
			this.vRadioButton1.Text = "Edition des bons";
			this.vRadioButton1.UseVisualStyleBackColor = true;
			// 
			// vPanel1
			// 
			this.vPanel1.BackColor = System.Drawing.SystemColors.Control;
			this.vPanel1.Controls.Add(this.vGroupBoxTra);
			this.vPanel1.Controls.Add(this.uiParamBon1);
			this.vPanel1.Controls.Add(this.vGroupBoxCde);
			this.vPanel1.Controls.Add(this.vGroupBox1);
			this.vPanel1.Dock = System.Windows.Forms.DockStyle.Right;
			this.vPanel1.Location = new System.Drawing.Point(388, 0);
			this.vPanel1.Name = "vPanel1";
			this.vPanel1.Size = new System.Drawing.Size(312, 577);
			this.vPanel1.TabIndex = 6;
			// 
			// vGroupBoxTra
			// 
			this.vGroupBoxTra.BackColor = System.Drawing.Color.Transparent;
			this.vGroupBoxTra.Controls.Add(this.vCheckBoxRC);
			this.vGroupBoxTra.Controls.Add(this.vCheckBoxHT);
			this.vGroupBoxTra.Dock = System.Windows.Forms.DockStyle.Top;
			this.vGroupBoxTra.Location = new System.Drawing.Point(0, 510);
			this.vGroupBoxTra.Name = "vGroupBoxTra";
			this.vGroupBoxTra.Size = new System.Drawing.Size(312, 67);
			this.vGroupBoxTra.TabIndex = 6;
			this.vGroupBoxTra.TabStop = false;
			this.vGroupBoxTra.Text = "Options relatives aux transferts";
			// 
			// vCheckBoxRC
			// 
			this.vCheckBoxRC.AutoSize = true;
			this.vCheckBoxRC.BackColor = System.Drawing.Color.Transparent;
			this.vCheckBoxRC.ImageFromIconPack = null;
			this.vCheckBoxRC.Location = new System.Drawing.Point(19, 42);
			this.vCheckBoxRC.Name = "vCheckBoxRC";
			this.vCheckBoxRC.Size = new System.Drawing.Size(211, 17);
			this.vCheckBoxRC.TabIndex = 1;
			this.vCheckBoxRC.Text = "Utiliser les prix du magasin de réception";
			this.vCheckBoxRC.UseVisualStyleBackColor = true;
			// 
			// vCheckBoxHT
			// 
			this.vCheckBoxHT.AutoSize = true;
			this.vCheckBoxHT.BackColor = System.Drawing.Color.Transparent;
			this.vCheckBoxHT.ImageFromIconPack = null;
			this.vCheckBoxHT.Location = new System.Drawing.Point(19, 19);
			this.vCheckBoxHT.Name = "vCheckBoxHT";
			this.vCheckBoxHT.Size = new System.Drawing.Size(217, 17);
			this.vCheckBoxHT.TabIndex = 0;
			this.vCheckBoxHT.Text = "Considérer les prix de vente en hors-taxe";
			this.vCheckBoxHT.UseVisualStyleBackColor = true;
			// 
			// vGroupBox1
			// 
			this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
			this.vGroupBox1.Controls.Add(this.avComboBoxEnumTB);
			this.vGroupBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.vGroupBox1.Location = new System.Drawing.Point(0, 0);
			this.vGroupBox1.Name = "vGroupBox1";
			this.vGroupBox1.Size = new System.Drawing.Size(312, 53);
			this.vGroupBox1.TabIndex = 7;
			this.vGroupBox1.TabStop = false;
			this.vGroupBox1.Text = "T&ype de bons";
			// 
			// avComboBoxEnumTB
			// 
			this.avComboBoxEnumTB.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.avComboBoxEnumTB.BackColor_ligne1 = System.Drawing.Color.FromArgb(220, 232, 255);
			this.avComboBoxEnumTB.BackColor_ligne2 = System.Drawing.SystemColors.Window;
			this.avComboBoxEnumTB.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.avComboBoxEnumTB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.avComboBoxEnumTB.DropDownWidth = 102;
			this.avComboBoxEnumTB.Enumeration = "RepCommon.TypeBon, RepCommon";
			this.avComboBoxEnumTB.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
			this.avComboBoxEnumTB.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
			this.avComboBoxEnumTB.FormattingEnabled = true;
			this.avComboBoxEnumTB.Location = new System.Drawing.Point(14, 19);
			this.avComboBoxEnumTB.Name = "avComboBoxEnumTB";
			this.avComboBoxEnumTB.Size = new System.Drawing.Size(285, 21);
			this.avComboBoxEnumTB.TabIndex = 0;
			this.avComboBoxEnumTB.SelectedIndexChanged += new System.EventHandler(this.avComboBoxEnumTB_SelectedIndexChanged);
			// 
			// uiBonSelecteur1
			// 
			this.uiBonSelecteur1.BackColor = System.Drawing.SystemColors.Control;
			this.uiBonSelecteur1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.uiBonSelecteur1.Location = new System.Drawing.Point(0, 0);
			this.uiBonSelecteur1.Name = "uiBonSelecteur1";
			this.uiBonSelecteur1.NoCollection = "";
			this.uiBonSelecteur1.Padding = new System.Windows.Forms.Padding(0, 0, 8, 0);
			this.uiBonSelecteur1.Size = new System.Drawing.Size(388, 577);
			this.uiBonSelecteur1.TabIndex = 3;
			this.uiBonSelecteur1.TypeBon = RepCommon.TypeBon.Commande;
			// 
			// uiParamBon1
			// 
			this.uiParamBon1.BackColor = System.Drawing.SystemColors.Control;
			this.uiParamBon1.Dock = System.Windows.Forms.DockStyle.Top;
			this.uiParamBon1.Location = new System.Drawing.Point(0, 205);
			this.uiParamBon1.Name = "uiParamBon1";
			this.uiParamBon1.Size = new System.Drawing.Size(312, 305);
			this.uiParamBon1.TabIndex = 5;
			this.uiParamBon1.TypeBon = RepCommon.TypeBon.Commande;
			// 
			// BonEditConfigurator
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.uiBonSelecteur1);
			this.Controls.Add(this.vPanel1);
			this.Name = "BonEditConfigurator";
			this.Size = new System.Drawing.Size(700, 577);
			this.Load += new System.EventHandler(this.BonEditConfigurator_Load);
			this.vGroupBoxCde.ResumeLayout(false);
			this.vGroupBoxCde.PerformLayout();
			this.vPanel1.ResumeLayout(false);
			this.vGroupBoxTra.ResumeLayout(false);
			this.vGroupBoxTra.PerformLayout();
			this.vGroupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private UIParamBon uiParamBon1;
		private MelnoBex.VGroupBox vGroupBoxCde;
		private ObnoTor.AvDate avDate2;
		private ObnoTor.AvDate avDate1;
		private MelnoBex.VLabel vLabel3;
		private MelnoBex.VLabel vLabel2;
		private MelnoBex.VLabel vLabel1;
		private MelnoBex.VRadioButton vRadioButton4;
		private MelnoBex.VRadioButton vRadioButton3;
		private MelnoBex.VRadioButton vRadioButton2;
		private MelnoBex.VRadioButton vRadioButton1;
		private UIBonSelecteur uiBonSelecteur1;
		private MelnoBex.VPanel vPanel1;
		private MelnoBex.VGroupBox vGroupBoxTra;
		private MelnoBex.VCheckBox vCheckBoxRC;
		private MelnoBex.VCheckBox vCheckBoxHT;
		private MelnoBex.VGroupBox vGroupBox1;
		private MelnoBex.AvComboBoxEnum avComboBoxEnumTB;
	}
}
