namespace Ventes.VenteMassive
{
    partial class EnteteVte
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

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.avRechFile1 = new RenraLix.AvRechFile();
            this.avRechFile2 = new RenraLix.AvRechFile();
            this.avRechFile3 = new RenraLix.AvRechFile();
            this.avDate1 = new ObnoTor.AvDate();
            this.schemaTextBox1 = new LienSGBDM.UIs.SchemaTextBox();
            this.vLabel6 = new MelnoBex.VLabel();
            this.vLabel5 = new MelnoBex.VLabel();
            this.vLabel4 = new MelnoBex.VLabel();
            this.vLabel3 = new MelnoBex.VLabel();
            this.vLabel2 = new MelnoBex.VLabel();
            this.vLabel1 = new MelnoBex.VLabel();
            this.schemaTextBox2 = new LienSGBDM.UIs.SchemaTextBox();
            this.fileSchemaLigvte = new LienSGBDM.UIs.FileSchema(this.components);
            this.vTabControl1 = new MelnoBex.VTabControl();
            this.vTabPage1 = new MelnoBex.VTabPage();
            this.fileSchemaEntvte = new LienSGBDM.UIs.FileSchema(this.components);
            this.vAnnuler = new MelnoBex.Templates.VButtonTemplate();
            this.vOK = new MelnoBex.Templates.VButtonTemplate();
            this.vTabControl1.SuspendLayout();
            this.vTabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // avRechFile1
            // 
            this.avRechFile1.BackColor = System.Drawing.SystemColors.Control;
            this.avRechFile1.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFile1.IgnoreRef = "";
            this.avRechFile1.Location = new System.Drawing.Point(180, 95);
            this.avRechFile1.Name = "avRechFile1";
            this.avRechFile1.Size = new System.Drawing.Size(176, 21);
            this.avRechFile1.TabIndex = 7;
            this.avRechFile1.Titre = "";
            this.vToolTip.SetToolTip(this.avRechFile1, "");
            // 
            // avRechFile2
            // 
            this.avRechFile2.BackColor = System.Drawing.SystemColors.Control;
            this.avRechFile2.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFile2.IgnoreRef = "";
            this.avRechFile2.Location = new System.Drawing.Point(180, 122);
            this.avRechFile2.Name = "avRechFile2";
            this.avRechFile2.Size = new System.Drawing.Size(176, 21);
            this.avRechFile2.TabIndex = 9;
            this.avRechFile2.Titre = "";
            this.vToolTip.SetToolTip(this.avRechFile2, "");
            // 
            // avRechFile3
            // 
            this.avRechFile3.BackColor = System.Drawing.SystemColors.Control;
            this.avRechFile3.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFile3.IgnoreRef = "";
            this.avRechFile3.Location = new System.Drawing.Point(180, 15);
            this.avRechFile3.Name = "avRechFile3";
            this.avRechFile3.Size = new System.Drawing.Size(176, 21);
            this.avRechFile3.TabIndex = 1;
            this.avRechFile3.Titre = "";
            this.vToolTip.SetToolTip(this.avRechFile3, "");
            // 
            // avDate1
            // 
            this.avDate1.BackColor = System.Drawing.SystemColors.Control;
            this.avDate1.DateMin = null;
            this.avDate1.Location = new System.Drawing.Point(180, 42);
            this.avDate1.Name = "avDate1";
            this.avDate1.Size = new System.Drawing.Size(176, 21);
            this.avDate1.TabIndex = 3;
            this.vToolTip.SetToolTip(this.avDate1, "");
            // 
            // schemaTextBox1
            // 
            this.schemaTextBox1.Champs = "libelle";
            this.schemaTextBox1.ForceColor = false;
            this.schemaTextBox1.Location = new System.Drawing.Point(180, 69);
            this.schemaTextBox1.Name = "schemaTextBox1";
            this.schemaTextBox1.Size = new System.Drawing.Size(176, 20);
            this.schemaTextBox1.TabIndex = 5;
            this.vToolTip.SetToolTip(this.schemaTextBox1, "");
            // 
            // vLabel6
            // 
            this.vLabel6.BackColor = System.Drawing.Color.Transparent;
            this.vLabel6.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel6.Location = new System.Drawing.Point(16, 148);
            this.vLabel6.Name = "vLabel6";
            this.vLabel6.Size = new System.Drawing.Size(145, 20);
            this.vLabel6.TabIndex = 10;
            this.vLabel6.Text = "&Motif";
            this.vLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabel6, "");
            // 
            // vLabel5
            // 
            this.vLabel5.BackColor = System.Drawing.Color.Transparent;
            this.vLabel5.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel5.Location = new System.Drawing.Point(16, 122);
            this.vLabel5.Name = "vLabel5";
            this.vLabel5.Size = new System.Drawing.Size(145, 21);
            this.vLabel5.TabIndex = 8;
            this.vLabel5.Text = "&Client";
            this.vLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabel5, "");
            // 
            // vLabel4
            // 
            this.vLabel4.BackColor = System.Drawing.Color.Transparent;
            this.vLabel4.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel4.Location = new System.Drawing.Point(16, 95);
            this.vLabel4.Name = "vLabel4";
            this.vLabel4.Size = new System.Drawing.Size(145, 21);
            this.vLabel4.TabIndex = 6;
            this.vLabel4.Text = "&Vendeur";
            this.vLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabel4, "");
            // 
            // vLabel3
            // 
            this.vLabel3.BackColor = System.Drawing.Color.Transparent;
            this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel3.Location = new System.Drawing.Point(16, 42);
            this.vLabel3.Name = "vLabel3";
            this.vLabel3.Size = new System.Drawing.Size(158, 21);
            this.vLabel3.TabIndex = 2;
            this.vLabel3.Text = "&Date de ventes";
            this.vLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabel3, "");
            // 
            // vLabel2
            // 
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(16, 69);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(158, 20);
            this.vLabel2.TabIndex = 4;
            this.vLabel2.Text = "&Libélle de entête";
            this.vLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabel2, "");
            // 
            // vLabel1
            // 
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(16, 15);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(158, 21);
            this.vLabel1.TabIndex = 0;
            this.vLabel1.Text = "&Magasin";
            this.vLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vLabel1, "");
            // 
            // schemaTextBox2
            // 
            this.schemaTextBox2.Champs = "libelle";
            this.schemaTextBox2.FileSchema = this.fileSchemaLigvte;
            this.schemaTextBox2.ForceColor = false;
            this.schemaTextBox2.Location = new System.Drawing.Point(180, 149);
            this.schemaTextBox2.Name = "schemaTextBox2";
            this.schemaTextBox2.Size = new System.Drawing.Size(176, 20);
            this.schemaTextBox2.TabIndex = 11;
            this.vToolTip.SetToolTip(this.schemaTextBox2, "");
            // 
            // fileSchemaLigvte
            // 
            this.fileSchemaLigvte.Table = "ligvte";
            // 
            // vTabControl1
            // 
            this.vTabControl1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.vTabControl1.Controls.Add(this.vTabPage1);
            this.vTabControl1.Location = new System.Drawing.Point(12, 12);
            this.vTabControl1.Name = "vTabControl1";
            this.vTabControl1.SelectedIndex = 0;
            this.vTabControl1.Size = new System.Drawing.Size(378, 209);
            this.vTabControl1.TabIndex = 1;
            this.vToolTip.SetToolTip(this.vTabControl1, "");
            // 
            // vTabPage1
            // 
            this.vTabPage1.Controls.Add(this.vLabel1);
            this.vTabPage1.Controls.Add(this.vLabel6);
            this.vTabPage1.Controls.Add(this.avDate1);
            this.vTabPage1.Controls.Add(this.vLabel5);
            this.vTabPage1.Controls.Add(this.avRechFile3);
            this.vTabPage1.Controls.Add(this.vLabel4);
            this.vTabPage1.Controls.Add(this.schemaTextBox2);
            this.vTabPage1.Controls.Add(this.schemaTextBox1);
            this.vTabPage1.Controls.Add(this.avRechFile2);
            this.vTabPage1.Controls.Add(this.vLabel3);
            this.vTabPage1.Controls.Add(this.avRechFile1);
            this.vTabPage1.Controls.Add(this.vLabel2);
            this.vTabPage1.Location = new System.Drawing.Point(4, 22);
            this.vTabPage1.Name = "vTabPage1";
            this.vTabPage1.Size = new System.Drawing.Size(370, 183);
            this.vTabPage1.TabIndex = 0;
            this.vTabPage1.Text = "Paramètres  de ventes";
            this.vToolTip.SetToolTip(this.vTabPage1, "");
            // 
            // fileSchemaEntvte
            // 
            this.fileSchemaEntvte.Table = "entvte";
            // 
            // vAnnuler
            // 
            this.vAnnuler.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.vAnnuler.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
            this.vAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vAnnuler.IconSize = 32;
            this.vAnnuler.Image = null;
            this.vAnnuler.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vAnnuler.ImageFromIconPack = "Annuler";
            this.vAnnuler.Location = new System.Drawing.Point(311, 227);
            this.vAnnuler.MultiLineLabel = true;
            this.vAnnuler.Name = "vAnnuler";
            this.vAnnuler.Size = new System.Drawing.Size(75, 23);
            this.vAnnuler.TabIndex = 2;
            this.vAnnuler.Text = "&Annuler";
            this.vToolTip.SetToolTip(this.vAnnuler, "");
            this.vAnnuler.UseVisualStyleBackColor = true;
            // 
            // vOK
            // 
            this.vOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.vOK.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
            this.vOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.vOK.IconSize = 32;
            this.vOK.Image = null;
            this.vOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vOK.ImageFromIconPack = "Ok";
            this.vOK.Location = new System.Drawing.Point(230, 227);
            this.vOK.MultiLineLabel = true;
            this.vOK.Name = "vOK";
            this.vOK.Size = new System.Drawing.Size(75, 23);
            this.vOK.TabIndex = 3;
            this.vOK.Text = "&Valider";
            this.vToolTip.SetToolTip(this.vOK, "");
            this.vOK.UseVisualStyleBackColor = true;
            // 
            // EnteteVte
            // 
            this.AcceptButton = this.vOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.vAnnuler;
            this.ClientSize = new System.Drawing.Size(402, 262);
            this.Controls.Add(this.vOK);
            this.Controls.Add(this.vAnnuler);
            this.Controls.Add(this.vTabControl1);
            this.Name = "EnteteVte";
            this.Text = "Entête de ventes";
            this.vToolTip.SetToolTip(this, "");
            this.vTabControl1.ResumeLayout(false);
            this.vTabPage1.ResumeLayout(false);
            this.vTabPage1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private RenraLix.AvRechFile avRechFile1;
        private RenraLix.AvRechFile avRechFile2;
        private RenraLix.AvRechFile avRechFile3;
        private ObnoTor.AvDate avDate1;
        private LienSGBDM.UIs.SchemaTextBox schemaTextBox1;
        private MelnoBex.VLabel vLabel1;
        private LienSGBDM.UIs.SchemaTextBox schemaTextBox2;
        private MelnoBex.VLabel vLabel6;
        private MelnoBex.VLabel vLabel5;
        private MelnoBex.VLabel vLabel4;
        private MelnoBex.VLabel vLabel3;
        private MelnoBex.VLabel vLabel2;
        private LienSGBDM.UIs.FileSchema fileSchemaLigvte;
        private MelnoBex.VTabControl vTabControl1;
        private MelnoBex.VTabPage vTabPage1;
        private LienSGBDM.UIs.FileSchema fileSchemaEntvte;
        private MelnoBex.Templates.VButtonTemplate vAnnuler;
        private MelnoBex.Templates.VButtonTemplate vOK;
    }
}
