namespace Port
{
	partial class SaisieParamRS232
	{
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Code généré par le Concepteur Windows Form

		private void InitializeComponent()
		{
			this.vAnnule = new MelnoBex.Templates.VButtonTemplate();
			this.vOk = new MelnoBex.Templates.VButtonTemplate();
			this.vGroupBox1 = new MelnoBex.VGroupBox();
			this.vComboPort = new MelnoBex.VComboBox();
			this.vLabelPort = new MelnoBex.VLabel();
			this.vComboVitesse = new MelnoBex.VComboBox();
			this.vLabelVitesse = new MelnoBex.VLabel();
			this.vComboParite = new MelnoBex.VComboBox();
			this.vLabelParite = new MelnoBex.VLabel();
			this.vComboBits = new MelnoBex.VComboBox();
			this.vLabelBits = new MelnoBex.VLabel();
			this.vComboStop = new MelnoBex.VComboBox();
			this.vLabelStop = new MelnoBex.VLabel();
			this.vComboFlux = new MelnoBex.VComboBox();
			this.vLabelFlux = new MelnoBex.VLabel();
			this.vGroupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// vAnnule
			// 
			this.vAnnule.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vAnnule.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
			this.vAnnule.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.vAnnule.IconSize = 32;
			this.vAnnule.Image = null;
			this.vAnnule.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vAnnule.ImageFromIconPack = "Annuler";
			this.vAnnule.Location = new System.Drawing.Point(203, 196);
			this.vAnnule.MultiLineLabel = true;
			this.vAnnule.Name = "vAnnule";
			this.vAnnule.Size = new System.Drawing.Size(75, 23);
			this.vAnnule.TabIndex = 2;
			this.vAnnule.Text = "&Annuler";
			this.vAnnule.UseVisualStyleBackColor = true;
			this.vAnnule.Click += new System.EventHandler(this.vAnnule_Click);
			// 
			// vOk
			// 
			this.vOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.vOk.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
			this.vOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.vOk.IconSize = 32;
			this.vOk.Image = null;
			this.vOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.vOk.ImageFromIconPack = "Ok";
			this.vOk.Location = new System.Drawing.Point(122, 196);
			this.vOk.MultiLineLabel = true;
			this.vOk.Name = "vOk";
			this.vOk.Size = new System.Drawing.Size(75, 23);
			this.vOk.TabIndex = 1;
			this.vOk.Text = "&Valider";
			this.vOk.UseVisualStyleBackColor = true;
			this.vOk.Click += new System.EventHandler(this.vOk_Click);
			// 
			// vGroupBox1
			// 
			this.vGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.vGroupBox1.BackColor = System.Drawing.SystemColors.Control;
			this.vGroupBox1.Controls.Add(this.vComboPort);
			this.vGroupBox1.Controls.Add(this.vLabelPort);
			this.vGroupBox1.Controls.Add(this.vComboVitesse);
			this.vGroupBox1.Controls.Add(this.vLabelVitesse);
			this.vGroupBox1.Controls.Add(this.vComboParite);
			this.vGroupBox1.Controls.Add(this.vLabelParite);
			this.vGroupBox1.Controls.Add(this.vComboBits);
			this.vGroupBox1.Controls.Add(this.vLabelBits);
			this.vGroupBox1.Controls.Add(this.vComboStop);
			this.vGroupBox1.Controls.Add(this.vLabelStop);
			this.vGroupBox1.Controls.Add(this.vComboFlux);
			this.vGroupBox1.Controls.Add(this.vLabelFlux);
			this.vGroupBox1.Location = new System.Drawing.Point(12, 12);
			this.vGroupBox1.Name = "vGroupBox1";
			this.vGroupBox1.Size = new System.Drawing.Size(266, 178);
			this.vGroupBox1.TabIndex = 0;
			this.vGroupBox1.TabStop = false;
			// 
			// vComboPort
			// 
			this.vComboPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.vComboPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.vComboPort.FormattingEnabled = true;
			this.vComboPort.Location = new System.Drawing.Point(110, 13);
			this.vComboPort.Name = "vComboPort";
			this.vComboPort.Size = new System.Drawing.Size(150, 21);
			this.vComboPort.TabIndex = 1;
			// 
			// vLabelPort
			// 
			this.vLabelPort.AutoSize = true;
			this.vLabelPort.BackColor = System.Drawing.SystemColors.Control;
			this.vLabelPort.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelPort.Location = new System.Drawing.Point(6, 16);
			this.vLabelPort.Name = "vLabelPort";
			this.vLabelPort.TabIndex = 0;
			this.vLabelPort.Text = "&Nom du port";
			// 
			// vComboVitesse
			// 
			this.vComboVitesse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.vComboVitesse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.vComboVitesse.FormattingEnabled = true;
			this.vComboVitesse.Location = new System.Drawing.Point(110, 40);
			this.vComboVitesse.Name = "vComboVitesse";
			this.vComboVitesse.Size = new System.Drawing.Size(150, 21);
			this.vComboVitesse.TabIndex = 3;
			// 
			// vLabelVitesse
			// 
			this.vLabelVitesse.AutoSize = true;
			this.vLabelVitesse.BackColor = System.Drawing.SystemColors.Control;
			this.vLabelVitesse.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelVitesse.Location = new System.Drawing.Point(6, 43);
			this.vLabelVitesse.Name = "vLabelVitesse";
			this.vLabelVitesse.TabIndex = 2;
			this.vLabelVitesse.Text = "&Vitesse (bauds)";
			// 
			// vComboParite
			// 
			this.vComboParite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.vComboParite.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.vComboParite.FormattingEnabled = true;
			this.vComboParite.Location = new System.Drawing.Point(110, 67);
			this.vComboParite.Name = "vComboParite";
			this.vComboParite.Size = new System.Drawing.Size(150, 21);
			this.vComboParite.TabIndex = 5;
			// 
			// vLabelParite
			// 
			this.vLabelParite.AutoSize = true;
			this.vLabelParite.BackColor = System.Drawing.SystemColors.Control;
			this.vLabelParite.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelParite.Location = new System.Drawing.Point(6, 70);
			this.vLabelParite.Name = "vLabelParite";
			this.vLabelParite.TabIndex = 4;
			this.vLabelParite.Text = "&Parité";
			// 
			// vComboBits
			// 
			this.vComboBits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.vComboBits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.vComboBits.FormattingEnabled = true;
			this.vComboBits.Location = new System.Drawing.Point(110, 94);
			this.vComboBits.Name = "vComboBits";
			this.vComboBits.Size = new System.Drawing.Size(150, 21);
			this.vComboBits.TabIndex = 7;
			// 
			// vLabelBits
			// 
			this.vLabelBits.AutoSize = true;
			this.vLabelBits.BackColor = System.Drawing.SystemColors.Control;
			this.vLabelBits.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelBits.Location = new System.Drawing.Point(6, 97);
			this.vLabelBits.Name = "vLabelBits";
			this.vLabelBits.TabIndex = 6;
			this.vLabelBits.Text = "&Bits de données";
			// 
			// vComboStop
			// 
			this.vComboStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.vComboStop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.vComboStop.FormattingEnabled = true;
			this.vComboStop.Location = new System.Drawing.Point(110, 121);
			this.vComboStop.Name = "vComboStop";
			this.vComboStop.Size = new System.Drawing.Size(150, 21);
			this.vComboStop.TabIndex = 9;
			// 
			// vLabelStop
			// 
			this.vLabelStop.AutoSize = true;
			this.vLabelStop.BackColor = System.Drawing.SystemColors.Control;
			this.vLabelStop.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelStop.Location = new System.Drawing.Point(6, 124);
			this.vLabelStop.Name = "vLabelStop";
			this.vLabelStop.TabIndex = 8;
			this.vLabelStop.Text = "Bits de &stop";
			// 
			// vComboFlux
			// 
			this.vComboFlux.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.vComboFlux.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.vComboFlux.FormattingEnabled = true;
			this.vComboFlux.Location = new System.Drawing.Point(110, 148);
			this.vComboFlux.Name = "vComboFlux";
			this.vComboFlux.Size = new System.Drawing.Size(150, 21);
			this.vComboFlux.TabIndex = 11;
			// 
			// vLabelFlux
			// 
			this.vLabelFlux.AutoSize = true;
			this.vLabelFlux.BackColor = System.Drawing.SystemColors.Control;
			this.vLabelFlux.ForeColor = System.Drawing.SystemColors.WindowText;
			this.vLabelFlux.Location = new System.Drawing.Point(6, 151);
			this.vLabelFlux.Name = "vLabelFlux";
			this.vLabelFlux.TabIndex = 10;
			this.vLabelFlux.Text = "&Contrôle de flux";
			// 
			// SaisieParamRS232
			// 
			this.AcceptButton = this.vOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.vAnnule;
			this.ClientSize = new System.Drawing.Size(290, 231);
			this.Controls.Add(this.vGroupBox1);
			this.Controls.Add(this.vOk);
			this.Controls.Add(this.vAnnule);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "SaisieParamRS232";
			this.Text = "Paramétrage série (RS232)";
			this.vGroupBox1.ResumeLayout(false);
			this.vGroupBox1.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private MelnoBex.Templates.VButtonTemplate vAnnule;
		private MelnoBex.Templates.VButtonTemplate vOk;
		private MelnoBex.VGroupBox vGroupBox1;
		private MelnoBex.VComboBox vComboPort;
		private MelnoBex.VLabel vLabelPort;
		private MelnoBex.VComboBox vComboVitesse;
		private MelnoBex.VLabel vLabelVitesse;
		private MelnoBex.VComboBox vComboParite;
		private MelnoBex.VLabel vLabelParite;
		private MelnoBex.VComboBox vComboBits;
		private MelnoBex.VLabel vLabelBits;
		private MelnoBex.VComboBox vComboStop;
		private MelnoBex.VLabel vLabelStop;
		private MelnoBex.VComboBox vComboFlux;
		private MelnoBex.VLabel vLabelFlux;
	}
}
