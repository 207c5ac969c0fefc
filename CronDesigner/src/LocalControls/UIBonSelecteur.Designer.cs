namespace CronDesigner.LocalControls
{
    partial class UIBonSelecteur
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
            this.vGroupBox1 = new MelnoBex.VGroupBox();
            this.avRechFile1 = new RenraLix.AvRechFile();
            this.vLabelAllSites = new MelnoBex.VLabel();
            this.vLabel3 = new MelnoBex.VLabel();
            this.vLabelThisSite = new MelnoBex.VLabel();
            this.vLabel1 = new MelnoBex.VLabel();
            this.vGroupBox2 = new MelnoBex.VGroupBox();
            this.avBonsSelect1 = new LanveTo.AvBonsSelect();
            this.vGroupBox1.SuspendLayout();
            this.vGroupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // vGroupBox1
            // 
            this.vGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox1.Controls.Add(this.avRechFile1);
            this.vGroupBox1.Controls.Add(this.vLabelAllSites);
            this.vGroupBox1.Controls.Add(this.vLabel3);
            this.vGroupBox1.Controls.Add(this.vLabelThisSite);
            this.vGroupBox1.Controls.Add(this.vLabel1);
            this.vGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.vGroupBox1.Name = "vGroupBox1";
            this.vGroupBox1.Size = new System.Drawing.Size(238, 90);
            this.vGroupBox1.TabIndex = 0;
            this.vGroupBox1.TabStop = false;
            this.vGroupBox1.Text = "Co&llection";
            // 
            // avRechFile1
            // 
            this.avRechFile1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.avRechFile1.BackColor = System.Drawing.SystemColors.Control;
            this.avRechFile1.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFile1.IgnoreRef = "";
            this.avRechFile1.Location = new System.Drawing.Point(9, 19);
            this.avRechFile1.Name = "avRechFile1";
            this.avRechFile1.Size = new System.Drawing.Size(223, 21);
            this.avRechFile1.TabIndex = 4;
            this.avRechFile1.TableToUse = RenraLix.AvRechFile.table.Collection;
            this.avRechFile1.Titre = "";
            this.avRechFile1.DataValidated += new System.EventHandler(this.avRechFile1_DataValidated);
            // 
            // vLabelAllSites
            // 
            this.vLabelAllSites.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabelAllSites.BackColor = System.Drawing.Color.Transparent;
            this.vLabelAllSites.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelAllSites.Location = new System.Drawing.Point(144, 68);
            this.vLabelAllSites.Name = "vLabelAllSites";
            this.vLabelAllSites.Size = new System.Drawing.Size(88, 16);
            this.vLabelAllSites.TabIndex = 3;
            this.vLabelAllSites.Text = "?";
            // 
            // vLabel3
            // 
            this.vLabel3.BackColor = System.Drawing.Color.Transparent;
            this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel3.Location = new System.Drawing.Point(6, 68);
            this.vLabel3.Name = "vLabel3";
            this.vLabel3.Size = new System.Drawing.Size(132, 16);
            this.vLabel3.TabIndex = 2;
            this.vLabel3.Text = "Tous sites confondus :";
            this.vLabel3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // vLabelThisSite
            // 
            this.vLabelThisSite.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabelThisSite.BackColor = System.Drawing.Color.Transparent;
            this.vLabelThisSite.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelThisSite.Location = new System.Drawing.Point(144, 47);
            this.vLabelThisSite.Name = "vLabelThisSite";
            this.vLabelThisSite.Size = new System.Drawing.Size(88, 16);
            this.vLabelThisSite.TabIndex = 1;
            this.vLabelThisSite.Text = "?";
            // 
            // vLabel1
            // 
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(9, 47);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(129, 16);
            this.vLabel1.TabIndex = 0;
            this.vLabel1.Text = "Dernier bon du site :";
            this.vLabel1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // vGroupBox2
            // 
            this.vGroupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBox2.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox2.Controls.Add(this.avBonsSelect1);
            this.vGroupBox2.Location = new System.Drawing.Point(0, 96);
            this.vGroupBox2.Name = "vGroupBox2";
            this.vGroupBox2.Size = new System.Drawing.Size(238, 244);
            this.vGroupBox2.TabIndex = 1;
            this.vGroupBox2.TabStop = false;
            this.vGroupBox2.Text = "&Plages de bons à éditer";
            // 
            // avBonsSelect1
            // 
            this.avBonsSelect1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.avBonsSelect1.BackColor = System.Drawing.SystemColors.Control;
            this.avBonsSelect1.Location = new System.Drawing.Point(3, 19);
            this.avBonsSelect1.MinimumSize = new System.Drawing.Size(227, 162);
            this.avBonsSelect1.Name = "avBonsSelect1";
            this.avBonsSelect1.NoCollection = "";
            this.avBonsSelect1.Size = new System.Drawing.Size(230, 219);
            this.avBonsSelect1.TabIndex = 0;
            this.avBonsSelect1.TypeBon = RepCommon.TypeBon.Commande;
            this.avBonsSelect1.DataChange += new System.EventHandler(this.avBonsSelect1_DataChange);
            // 
            // UIBonSelecteur
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.vGroupBox2);
            this.Controls.Add(this.vGroupBox1);
            this.Name = "UIBonSelecteur";
            this.Size = new System.Drawing.Size(238, 340);
            this.Load += new System.EventHandler(this.UIBonSelecteur_Load);
            this.vGroupBox1.ResumeLayout(false);
            this.vGroupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private LanveTo.AvBonsSelect avBonsSelect1;
        private MelnoBex.VGroupBox vGroupBox1;
        private MelnoBex.VLabel vLabelAllSites;
        private MelnoBex.VLabel vLabel3;
        private MelnoBex.VLabel vLabelThisSite;
        private MelnoBex.VLabel vLabel1;
        private MelnoBex.VGroupBox vGroupBox2;
        private RenraLix.AvRechFile avRechFile1;
    }
}
