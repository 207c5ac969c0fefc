namespace TechUtils
{
    partial class MainForm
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
            this.cmbServices = new System.Windows.Forms.ComboBox();
            this.lblConfiguration = new System.Windows.Forms.Label();
            this.lstUtilitaires = new System.Windows.Forms.ListBox();
            this.btnLancer = new System.Windows.Forms.Button();
            this.btnAnnuler = new System.Windows.Forms.Button();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.lvLog = new System.Windows.Forms.ListView();
            this.colMessage = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // cmbServices
            // 
            this.cmbServices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbServices.Location = new System.Drawing.Point(12, 6);
            this.cmbServices.Name = "cmbServices";
            this.cmbServices.Size = new System.Drawing.Size(220, 21);
            this.cmbServices.TabIndex = 6;
            this.cmbServices.SelectedIndexChanged += new System.EventHandler(this.cmbServices_SelectedIndexChanged);
            // 
            // lblConfiguration
            // 
            this.lblConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblConfiguration.Location = new System.Drawing.Point(242, 9);
            this.lblConfiguration.Name = "lblConfiguration";
            this.lblConfiguration.Size = new System.Drawing.Size(330, 20);
            this.lblConfiguration.TabIndex = 0;
            // 
            // lstUtilitaires
            // 
            this.lstUtilitaires.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Bottom)));
            this.lstUtilitaires.Location = new System.Drawing.Point(12, 32);
            this.lstUtilitaires.Name = "lstUtilitaires";
            this.lstUtilitaires.Size = new System.Drawing.Size(220, 290);
            this.lstUtilitaires.TabIndex = 1;
            this.lstUtilitaires.DoubleClick += new System.EventHandler(this.btnLancer_Click);
            // 
            // btnLancer
            // 
            this.btnLancer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnLancer.Location = new System.Drawing.Point(12, 330);
            this.btnLancer.Name = "btnLancer";
            this.btnLancer.Size = new System.Drawing.Size(105, 23);
            this.btnLancer.TabIndex = 2;
            this.btnLancer.Text = "&Lancer";
            this.btnLancer.Click += new System.EventHandler(this.btnLancer_Click);
            // 
            // btnAnnuler
            // 
            this.btnAnnuler.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAnnuler.Enabled = false;
            this.btnAnnuler.Location = new System.Drawing.Point(127, 330);
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.Size = new System.Drawing.Size(105, 23);
            this.btnAnnuler.TabIndex = 3;
            this.btnAnnuler.Text = "&Annuler";
            this.btnAnnuler.Click += new System.EventHandler(this.btnAnnuler_Click);
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(242, 330);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(330, 23);
            this.progressBar.TabIndex = 4;
            // 
            // lvLog
            // 
            this.lvLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lvLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.colMessage });
            this.lvLog.FullRowSelect = true;
            this.lvLog.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvLog.Location = new System.Drawing.Point(242, 32);
            this.lvLog.Name = "lvLog";
            this.lvLog.Size = new System.Drawing.Size(330, 290);
            this.lvLog.TabIndex = 5;
            this.lvLog.View = System.Windows.Forms.View.Details;
            // 
            // colMessage
            // 
            this.colMessage.Width = 1000;
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(584, 362);
            this.Controls.Add(this.lvLog);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.btnAnnuler);
            this.Controls.Add(this.btnLancer);
            this.Controls.Add(this.lstUtilitaires);
            this.Controls.Add(this.lblConfiguration);
            this.Controls.Add(this.cmbServices);
            this.MinimumSize = new System.Drawing.Size(500, 300);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Utilitaires techniques";
            this.ResumeLayout(false);
        }

        internal System.Windows.Forms.ComboBox cmbServices;
        internal System.Windows.Forms.Label lblConfiguration;
        internal System.Windows.Forms.ListBox lstUtilitaires;
        internal System.Windows.Forms.Button btnLancer;
        internal System.Windows.Forms.Button btnAnnuler;
        internal System.Windows.Forms.ProgressBar progressBar;
        internal System.Windows.Forms.ListView lvLog;
        private System.Windows.Forms.ColumnHeader colMessage;
    }
}
