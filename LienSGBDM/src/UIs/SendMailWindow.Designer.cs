namespace LienSGBDM.UIs
{
    partial class SendMailWindow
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
            this.vButtonSend = new MelnoBex.VButton();
            this.vLabel1 = new MelnoBex.VLabel();
            this.vTextBox1 = new MelnoBex.VTextBox();
            this.vTextBox2 = new MelnoBex.VTextBox();
            this.vLabel2 = new MelnoBex.VLabel();
            this.vTextBox3 = new MelnoBex.VTextBox();
            this.vLabel3 = new MelnoBex.VLabel();
            this.SuspendLayout();
            // 
            // vButtonSend
            // 
            this.vButtonSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonSend.IconSize = 32;
            this.vButtonSend.ImageFromIconPack = null;
            this.vButtonSend.Location = new System.Drawing.Point(189, 254);
            this.vButtonSend.MultiLineLabel = true;
            this.vButtonSend.Name = "vButtonSend";
            this.vButtonSend.Size = new System.Drawing.Size(83, 23);
            this.vButtonSend.TabIndex = 4;
            this.vButtonSend.Text = "&Envoyer";
            this.vToolTip.SetToolTip(this.vButtonSend, "");
            this.vButtonSend.UseVisualStyleBackColor = true;
            this.vButtonSend.Click += new System.EventHandler(this.vButtonSend_Click);
            // 
            // vLabel1
            // 
            this.vLabel1.AutoSize = true;
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(12, 8);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(153, 13);
            this.vLabel1.TabIndex = 0;
            this.vLabel1.Text = "Adresse email du destinataire : ";
            this.vToolTip.SetToolTip(this.vLabel1, "");
            // 
            // vTextBox1
            // 
            this.vTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBox1.ForceColor = false;
            this.vTextBox1.Location = new System.Drawing.Point(15, 25);
            this.vTextBox1.Name = "vTextBox1";
            this.vTextBox1.Size = new System.Drawing.Size(257, 20);
            this.vTextBox1.TabIndex = 1;
            this.vToolTip.SetToolTip(this.vTextBox1, "");
            // 
            // vTextBox2
            // 
            this.vTextBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBox2.ForceColor = false;
            this.vTextBox2.Location = new System.Drawing.Point(15, 68);
            this.vTextBox2.Name = "vTextBox2";
            this.vTextBox2.Size = new System.Drawing.Size(257, 20);
            this.vTextBox2.TabIndex = 3;
            this.vTextBox2.Text = "Edition Rensaren";
            this.vToolTip.SetToolTip(this.vTextBox2, "");
            // 
            // vLabel2
            // 
            this.vLabel2.AutoSize = true;
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(12, 51);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(100, 13);
            this.vLabel2.TabIndex = 2;
            this.vLabel2.Text = "Sujet du message : ";
            this.vToolTip.SetToolTip(this.vLabel2, "");
            // 
            // vTextBox3
            // 
            this.vTextBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBox3.ForceColor = false;
            this.vTextBox3.Location = new System.Drawing.Point(14, 113);
            this.vTextBox3.Multiline = true;
            this.vTextBox3.Name = "vTextBox3";
            this.vTextBox3.Size = new System.Drawing.Size(257, 135);
            this.vTextBox3.TabIndex = 5;
            this.vTextBox3.Text = "Bonjour,\r\n\r\nVeuillez trouver ci-joint à ce message une copie numérique au format PDF \r\nde l'édition Rensaren souhaitée.\r\n\r\nEn vous souhaitant bonne réception.";
            this.vToolTip.SetToolTip(this.vTextBox3, "");
            // 
            // vLabel3
            // 
            this.vLabel3.AutoSize = true;
            this.vLabel3.BackColor = System.Drawing.Color.Transparent;
            this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel3.Location = new System.Drawing.Point(13, 96);
            this.vLabel3.Name = "vLabel3";
            this.vLabel3.Size = new System.Drawing.Size(59, 13);
            this.vLabel3.TabIndex = 6;
            this.vLabel3.Text = "Message : ";
            this.vToolTip.SetToolTip(this.vLabel3, "");
            // 
            // SendMailWindow
            // 
            this.AcceptButton = this.vButtonSend;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 289);
            this.Controls.Add(this.vLabel3);
            this.Controls.Add(this.vTextBox3);
            this.Controls.Add(this.vLabel2);
            this.Controls.Add(this.vTextBox2);
            this.Controls.Add(this.vTextBox1);
            this.Controls.Add(this.vLabel1);
            this.Controls.Add(this.vButtonSend);
            this.MinimumSize = new System.Drawing.Size(292, 323);
            this.Name = "SendMailWindow";
            this.Text = "Envoi de l'édition par mail";
            this.vToolTip.SetToolTip(this, "");
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private MelnoBex.VButton vButtonSend;
        private MelnoBex.VLabel vLabel1;
        private MelnoBex.VTextBox vTextBox1;
        private MelnoBex.VTextBox vTextBox2;
        private MelnoBex.VLabel vLabel2;
        private MelnoBex.VTextBox vTextBox3;
        private MelnoBex.VLabel vLabel3;
    }
}
