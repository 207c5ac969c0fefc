using MelnoBex;
namespace CronDesigner.LocalControls
{
    partial class FTPConfigurator
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        ///  <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.vGroupBox1 = new MelnoBex.VGroupBox();
            this.vTextBoxPath = new RenraLix.AvRepertoire();
            this.vCheckBoxSSL = new MelnoBex.VCheckBox();
            this.vCheckBoxPassif = new MelnoBex.VCheckBox();
            this.vTextBoxPass = new MelnoBex.VTextBox();
            this.vTextBoxUser = new MelnoBex.VTextBox();
            this.vTextBoxHost = new MelnoBex.VTextBox();
            this.vButtonCheck = new MelnoBex.VButton();
            this.vLabel4 = new MelnoBex.VLabel();
            this.vLabel3 = new MelnoBex.VLabel();
            this.vLabel2 = new MelnoBex.VLabel();
            this.vLabel1 = new MelnoBex.VLabel();
            this.vTooltip1 = new MelnoBex.VTooltip();
            this.vGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // vGroupBox1
            // 
            this.vGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox1.Controls.Add(this.vTextBoxPath);
            this.vGroupBox1.Controls.Add(this.vCheckBoxSSL);
            this.vGroupBox1.Controls.Add(this.vCheckBoxPassif);
            this.vGroupBox1.Controls.Add(this.vTextBoxPass);
            this.vGroupBox1.Controls.Add(this.vTextBoxUser);
            this.vGroupBox1.Controls.Add(this.vTextBoxHost);
            this.vGroupBox1.Controls.Add(this.vButtonCheck);
            this.vGroupBox1.Controls.Add(this.vLabel4);
            this.vGroupBox1.Controls.Add(this.vLabel3);
            this.vGroupBox1.Controls.Add(this.vLabel2);
            this.vGroupBox1.Controls.Add(this.vLabel1);
            this.vGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.vGroupBox1.Name = "vGroupBox1";
            this.vGroupBox1.Size = new System.Drawing.Size(396, 150);
            this.vGroupBox1.TabIndex = 0;
            this.vGroupBox1.TabStop = false;
            this.vGroupBox1.Text = "Configuration FTP";
            this.vTooltip1.SetToolTip(this.vGroupBox1, "");
            // 
            // vTextBoxPath
            // 
            this.vTextBoxPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBoxPath.BackColor = System.Drawing.SystemColors.Control;
            this.vTextBoxPath.Location = new System.Drawing.Point(18, 117);
            this.vTextBoxPath.Name = "vTextBoxPath";
            this.vTextBoxPath.Repertoire = "";
            this.vTextBoxPath.Size = new System.Drawing.Size(260, 20);
            this.vTextBoxPath.TabIndex = 9;
            this.vTooltip1.SetToolTip(this.vTextBoxPath, "");
            // 
            // vCheckBoxSSL
            // 
            this.vCheckBoxSSL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vCheckBoxSSL.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxSSL.ImageFromIconPack = null;
            this.vCheckBoxSSL.Location = new System.Drawing.Point(284, 72);
            this.vCheckBoxSSL.Name = "vCheckBoxSSL";
            this.vCheckBoxSSL.Size = new System.Drawing.Size(106, 21);
            this.vCheckBoxSSL.TabIndex = 7;
            this.vCheckBoxSSL.Text = "Mode &sécurisé";
            this.vTooltip1.SetToolTip(this.vCheckBoxSSL, "");
            this.vCheckBoxSSL.UseVisualStyleBackColor = true;
            // 
            // vCheckBoxPassif
            // 
            this.vCheckBoxPassif.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vCheckBoxPassif.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxPassif.ImageFromIconPack = null;
            this.vCheckBoxPassif.Location = new System.Drawing.Point(284, 49);
            this.vCheckBoxPassif.Name = "vCheckBoxPassif";
            this.vCheckBoxPassif.Size = new System.Drawing.Size(92, 21);
            this.vCheckBoxPassif.TabIndex = 4;
            this.vCheckBoxPassif.Text = "Mode &passif";
            this.vTooltip1.SetToolTip(this.vCheckBoxPassif, "");
            this.vCheckBoxPassif.UseVisualStyleBackColor = true;
            // 
            // vTextBoxPass
            // 
            this.vTextBoxPass.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBoxPass.ForceColor = false;
            this.vTextBoxPass.Location = new System.Drawing.Point(148, 75);
            this.vTextBoxPass.Name = "vTextBoxPass";
            this.vTextBoxPass.Size = new System.Drawing.Size(130, 20);
            this.vTextBoxPass.TabIndex = 6;
            this.vTooltip1.SetToolTip(this.vTextBoxPass, "");
            this.vTextBoxPass.UseSystemPasswordChar = true;
            // 
            // vTextBoxUser
            // 
            this.vTextBoxUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBoxUser.ForceColor = false;
            this.vTextBoxUser.Location = new System.Drawing.Point(148, 49);
            this.vTextBoxUser.Name = "vTextBoxUser";
            this.vTextBoxUser.Size = new System.Drawing.Size(130, 20);
            this.vTextBoxUser.TabIndex = 3;
            this.vTooltip1.SetToolTip(this.vTextBoxUser, "");
            // 
            // vTextBoxHost
            // 
            this.vTextBoxHost.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBoxHost.ForceColor = false;
            this.vTextBoxHost.Location = new System.Drawing.Point(148, 22);
            this.vTextBoxHost.Name = "vTextBoxHost";
            this.vTextBoxHost.Size = new System.Drawing.Size(242, 20);
            this.vTextBoxHost.TabIndex = 1;
            this.vTooltip1.SetToolTip(this.vTextBoxHost, "");
            // 
            // vButtonCheck
            // 
            this.vButtonCheck.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonCheck.IconSize = 32;
            this.vButtonCheck.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonCheck.ImageFromIconPack = "regarder16";
            this.vButtonCheck.Location = new System.Drawing.Point(284, 99);
            this.vButtonCheck.MultiLineLabel = true;
            this.vButtonCheck.Name = "vButtonCheck";
            this.vButtonCheck.Size = new System.Drawing.Size(106, 38);
            this.vButtonCheck.TabIndex = 10;
            this.vButtonCheck.Text = "&Vérifier";
            this.vTooltip1.SetToolTip(this.vButtonCheck, "Vérifie que les informations FTP sont cohérentes");
            this.vButtonCheck.UseVisualStyleBackColor = true;
            this.vButtonCheck.Click += new System.EventHandler(this.vButtonCheck_Click);
            // 
            // vLabel4
            // 
            this.vLabel4.BackColor = System.Drawing.Color.Transparent;
            this.vLabel4.ForeColor = System.Drawing.SystemColors.WindowText;            
            this.vLabel4.Location = new System.Drawing.Point(27, 76);
            this.vLabel4.Name = "vLabel4";
            this.vLabel4.Size = new System.Drawing.Size(112, 17);
            this.vLabel4.TabIndex = 5;
            this.vLabel4.Text = "&Mot de passe :";
            this.vLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.vTooltip1.SetToolTip(this.vLabel4, "");
            // 
            // vLabel3
            // 
            this.vLabel3.BackColor = System.Drawing.Color.Transparent;
            this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;            
            this.vLabel3.Location = new System.Drawing.Point(15, 101);
            this.vLabel3.Name = "vLabel3";
            this.vLabel3.Size = new System.Drawing.Size(148, 14);
            this.vLabel3.TabIndex = 8;
            this.vLabel3.Text = "&Répertoire de connexion";
            this.vTooltip1.SetToolTip(this.vLabel3, "");
            // 
            // vLabel2
            // 
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(15, 50);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(124, 17);
            this.vLabel2.TabIndex = 2;
            this.vLabel2.Text = "&Nom d\'utilisateur :";
            this.vLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.vTooltip1.SetToolTip(this.vLabel2, "");
            // 
            // vLabel1
            // 
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(6, 24);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(136, 15);
            this.vLabel1.TabIndex = 0;
            this.vLabel1.Text = "&Adresse du serveur FTP :";
            this.vLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.vTooltip1.SetToolTip(this.vLabel1, "");
            // 
            // vTooltip1
            // 
            this.vTooltip1.AutoPopDelay = 5000;
            this.vTooltip1.ToolTipTitle = "";
            // 
            // FTPConfigurator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.vGroupBox1);
            this.Name = "FTPConfigurator";
            this.Size = new System.Drawing.Size(396, 150);
            this.vTooltip1.SetToolTip(this, "");
            this.Enter += new System.EventHandler(this.FTPConfigurator_Enter);
            this.vGroupBox1.ResumeLayout(false);
            this.vGroupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private MelnoBex.VTooltip vTooltip1;
        private MelnoBex.VTextBox vTextBoxPass;
        private MelnoBex.VTextBox vTextBoxUser;
        private MelnoBex.VTextBox vTextBoxHost;
        private MelnoBex.VButton vButtonCheck;
        private MelnoBex.VLabel vLabel4;
        private MelnoBex.VLabel vLabel3;
        private MelnoBex.VLabel vLabel2;
        private MelnoBex.VLabel vLabel1;
        private MelnoBex.VGroupBox vGroupBox1;
        private MelnoBex.VCheckBox vCheckBoxPassif;
        private MelnoBex.VCheckBox vCheckBoxSSL;
        private RenraLix.AvRepertoire vTextBoxPath;
    }
}
