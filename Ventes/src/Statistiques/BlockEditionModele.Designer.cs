namespace Ventes.Statistiques
{
    partial class BlockEditionModele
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
            this.vRadioButton1 = new MelnoBex.VRadioButton();
            this.vRadioButton2 = new MelnoBex.VRadioButton();
            this.vRadioButton3 = new MelnoBex.VRadioButton();
            this.vDebitDeb = new LanveTo.ControlCode();
            this.vDebitFin = new LanveTo.ControlCode();
            this.vLabel1 = new MelnoBex.VLabel();
            this.vLabel2 = new MelnoBex.VLabel();
            this.vLabel3 = new MelnoBex.VLabel();
            this.vLabel4 = new MelnoBex.VLabel();
            this.vTimeDeb = new MelnoBex.VDateTimePicker();
            this.vTimeFin = new MelnoBex.VDateTimePicker();
            this.vCheckBox1 = new MelnoBex.VCheckBox();
            this.SuspendLayout();
            // 
            // vRadioButton1
            // 
            this.vRadioButton1.AutoSize = true;
            this.vRadioButton1.BackColor = System.Drawing.Color.Transparent;
            this.vRadioButton1.Checked = true;
            this.vRadioButton1.Location = new System.Drawing.Point(3, 3);
            this.vRadioButton1.Name = "vRadioButton1";
            this.vRadioButton1.Size = new System.Drawing.Size(96, 17);
            this.vRadioButton1.TabIndex = 0;
            this.vRadioButton1.TabStop = true;
            this.vRadioButton1.Text = "Tous les débits";
            this.vRadioButton1.UseVisualStyleBackColor = true;
            // 
            // vRadioButton2
            // 
            this.vRadioButton2.AutoSize = true;
            this.vRadioButton2.BackColor = System.Drawing.Color.Transparent;
            this.vRadioButton2.Location = new System.Drawing.Point(3, 26);
            this.vRadioButton2.Name = "vRadioButton2";
            this.vRadioButton2.Size = new System.Drawing.Size(136, 17);
            this.vRadioButton2.TabIndex = 1;
            this.vRadioButton2.Text = "Une sélection de débits";
            this.vRadioButton2.UseVisualStyleBackColor = true;
            this.vRadioButton2.CheckedChanged += new System.EventHandler(this.vRadioButton2_CheckedChanged);
            // 
            // vRadioButton3
            // 
            this.vRadioButton3.AutoSize = true;
            this.vRadioButton3.BackColor = System.Drawing.Color.Transparent;
            this.vRadioButton3.Location = new System.Drawing.Point(3, 74);
            this.vRadioButton3.Name = "vRadioButton3";
            this.vRadioButton3.Size = new System.Drawing.Size(128, 17);
            this.vRadioButton3.TabIndex = 2;
            this.vRadioButton3.Text = "En fonction de l\'heure";
            this.vRadioButton3.UseVisualStyleBackColor = true;
            this.vRadioButton3.CheckedChanged += new System.EventHandler(this.vRadioButton3_CheckedChanged);
            // 
            // vDebitDeb
            // 
            this.vDebitDeb.Enabled = false;
            this.vDebitDeb.ForceColor = false;
            this.vDebitDeb.Location = new System.Drawing.Point(118, 48);
            this.vDebitDeb.Name = "vDebitDeb";
            this.vDebitDeb.Size = new System.Drawing.Size(92, 20);
            this.vDebitDeb.TabIndex = 3;
            this.vDebitDeb.Value = ((long)(0));
            // 
            // vDebitFin
            // 
            this.vDebitFin.Enabled = false;
            this.vDebitFin.ForceColor = false;
            this.vDebitFin.Location = new System.Drawing.Point(297, 49);
            this.vDebitFin.Name = "vDebitFin";
            this.vDebitFin.Size = new System.Drawing.Size(92, 20);
            this.vDebitFin.TabIndex = 4;
            this.vDebitFin.Value = ((long)(0));
            // 
            // vLabel1
            // 
            this.vLabel1.AutoSize = true;
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.Enabled = false;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(218, 52);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(73, 13);
            this.vLabel1.TabIndex = 7;
            this.vLabel1.Text = "Numéro de fin";
            // 
            // vLabel2
            // 
            this.vLabel2.AutoSize = true;
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(23, 52);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(89, 13);
            this.vLabel2.TabIndex = 8;
            this.vLabel2.Text = "Numéro de début";
            // 
            // vLabel3
            // 
            this.vLabel3.AutoSize = true;
            this.vLabel3.BackColor = System.Drawing.Color.Transparent;
            this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel3.Location = new System.Drawing.Point(23, 101);
            this.vLabel3.Name = "vLabel3";
            this.vLabel3.Size = new System.Drawing.Size(84, 13);
            this.vLabel3.TabIndex = 9;
            this.vLabel3.Text = "Heure de début ";
            // 
            // vLabel4
            // 
            this.vLabel4.AutoSize = true;
            this.vLabel4.BackColor = System.Drawing.Color.Transparent;
            this.vLabel4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel4.Location = new System.Drawing.Point(218, 100);
            this.vLabel4.Name = "vLabel4";
            this.vLabel4.Size = new System.Drawing.Size(65, 13);
            this.vLabel4.TabIndex = 10;
            this.vLabel4.Text = "Heure de fin";
            // 
            // vTimeDeb
            // 
            this.vTimeDeb.CustomFormat = "HH:mm";
            this.vTimeDeb.Enabled = false;
            this.vTimeDeb.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.vTimeDeb.Location = new System.Drawing.Point(118, 98);
            this.vTimeDeb.Name = "vTimeDeb";
            this.vTimeDeb.ShowUpDown = true;
            this.vTimeDeb.Size = new System.Drawing.Size(92, 20);
            this.vTimeDeb.TabIndex = 14;
            // 
            // vTimeFin
            // 
            this.vTimeFin.CustomFormat = "HH:mm";
            this.vTimeFin.Enabled = false;
            this.vTimeFin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.vTimeFin.Location = new System.Drawing.Point(297, 98);
            this.vTimeFin.Name = "vTimeFin";
            this.vTimeFin.ShowUpDown = true;
            this.vTimeFin.Size = new System.Drawing.Size(92, 20);
            this.vTimeFin.TabIndex = 15;
            // 
            // vCheckBox1
            // 
            this.vCheckBox1.AutoSize = true;
            this.vCheckBox1.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBox1.ImageFromIconPack = null;
            this.vCheckBox1.Location = new System.Drawing.Point(3, 133);
            this.vCheckBox1.Name = "vCheckBox1";
            this.vCheckBox1.Size = new System.Drawing.Size(103, 17);
            this.vCheckBox1.TabIndex = 16;
            this.vCheckBox1.Text = "Editer les libellés";
            this.vCheckBox1.UseVisualStyleBackColor = true;
            // 
            // BlockEditionModele
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.vCheckBox1);
            this.Controls.Add(this.vTimeFin);
            this.Controls.Add(this.vTimeDeb);
            this.Controls.Add(this.vLabel4);
            this.Controls.Add(this.vLabel3);
            this.Controls.Add(this.vLabel2);
            this.Controls.Add(this.vLabel1);
            this.Controls.Add(this.vDebitFin);
            this.Controls.Add(this.vDebitDeb);
            this.Controls.Add(this.vRadioButton3);
            this.Controls.Add(this.vRadioButton2);
            this.Controls.Add(this.vRadioButton1);
            this.MinimumSize = new System.Drawing.Size(394, 153);
            this.Name = "BlockEditionModele";
            this.Size = new System.Drawing.Size(394, 153);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private MelnoBex.VRadioButton vRadioButton1;
        private MelnoBex.VRadioButton vRadioButton2;
        private MelnoBex.VRadioButton vRadioButton3;
        private LanveTo.ControlCode vDebitDeb;
        private LanveTo.ControlCode vDebitFin;
        private MelnoBex.VLabel vLabel1;
        private MelnoBex.VLabel vLabel2;
        private MelnoBex.VLabel vLabel3;
        private MelnoBex.VLabel vLabel4;
        private MelnoBex.VDateTimePicker vTimeDeb;
        private MelnoBex.VDateTimePicker vTimeFin;
        private MelnoBex.VCheckBox vCheckBox1;
    }
}
