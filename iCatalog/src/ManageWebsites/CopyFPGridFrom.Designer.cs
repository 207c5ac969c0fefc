namespace iCatalog.ManageWebsites
{
    partial class CopyFPGridFrom
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CopyFPGridFrom));
            this.vExplainations1 = new MelnoBex.Templates.VExplainations();
            this.vButtonTemplateOK = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonTemplateAnnuler = new MelnoBex.Templates.VButtonTemplate();
            this.vGroupBox1 = new MelnoBex.VGroupBox();
            this.avRechFilePays = new RenraLix.AvRechFile();
            this.vLabel1 = new MelnoBex.VLabel();
            this.vGroupBox1.SuspendLayout();
            this.SuspendLayout();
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
            this.vExplainations1.Location = new System.Drawing.Point(12, 9);
            this.vExplainations1.Name = "vExplainations1";
            this.vExplainations1.Size = new System.Drawing.Size(333, 40);
            this.vExplainations1.TabIndex = 0;
            this.vExplainations1.Text = resources.GetString("vExplainations1.Text");
            this.vExplainations1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vButtonTemplateOK
            // 
            this.vButtonTemplateOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonTemplateOK.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
            ((System.Windows.Forms.Button)this.vButtonTemplateOK).DialogResult = System.Windows.Forms.DialogResult.None;
            this.vButtonTemplateOK.IconSize = 32;
            this.vButtonTemplateOK.Image = null;
            this.vButtonTemplateOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplateOK.ImageFromIconPack = "Ok";
            this.vButtonTemplateOK.Location = new System.Drawing.Point(189, 129);
            this.vButtonTemplateOK.MultiLineLabel = true;
            this.vButtonTemplateOK.Name = "vButtonTemplateOK";
            this.vButtonTemplateOK.Size = new System.Drawing.Size(75, 23);
            this.vButtonTemplateOK.TabIndex = 2;
            this.vButtonTemplateOK.Text = "&Valider";
            this.vButtonTemplateOK.UseVisualStyleBackColor = true;
            this.vButtonTemplateOK.Click += new System.EventHandler(this.vButtonTemplateOK_Click);
            // 
            // vButtonTemplateAnnuler
            // 
            this.vButtonTemplateAnnuler.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonTemplateAnnuler.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
            this.vButtonTemplateAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButtonTemplateAnnuler.IconSize = 32;
            this.vButtonTemplateAnnuler.Image = null;
            this.vButtonTemplateAnnuler.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplateAnnuler.ImageFromIconPack = "Annuler";
            this.vButtonTemplateAnnuler.Location = new System.Drawing.Point(270, 129);
            this.vButtonTemplateAnnuler.MultiLineLabel = true;
            this.vButtonTemplateAnnuler.Name = "vButtonTemplateAnnuler";
            this.vButtonTemplateAnnuler.Size = new System.Drawing.Size(75, 23);
            this.vButtonTemplateAnnuler.TabIndex = 3;
            this.vButtonTemplateAnnuler.Text = "&Annuler";
            this.vButtonTemplateAnnuler.UseVisualStyleBackColor = true;
            this.vButtonTemplateAnnuler.Click += new System.EventHandler(this.vButtonTemplateAnnuler_Click);
            // 
            // vGroupBox1
            // 
            this.vGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox1.Controls.Add(this.vLabel1);
            this.vGroupBox1.Controls.Add(this.avRechFilePays);
            this.vGroupBox1.Location = new System.Drawing.Point(15, 64);
            this.vGroupBox1.Name = "vGroupBox1";
            this.vGroupBox1.Size = new System.Drawing.Size(330, 59);
            this.vGroupBox1.TabIndex = 1;
            this.vGroupBox1.TabStop = false;
            this.vGroupBox1.Text = "Identification de la grille à recopier";
            // 
            // avRechFilePays
            // 
            this.avRechFilePays.BackColor = System.Drawing.SystemColors.Control;
            this.avRechFilePays.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFilePays.IgnoreRef = "";
            this.avRechFilePays.Location = new System.Drawing.Point(100, 23);
            this.avRechFilePays.Name = "avRechFilePays";
            this.avRechFilePays.Size = new System.Drawing.Size(212, 21);
            this.avRechFilePays.TableToUse = RenraLix.AvRechFile.table.Pays;
            this.avRechFilePays.TabIndex = 0;
            this.avRechFilePays.Titre = "";
            // 
            // vLabel1
            // 
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(24, 27);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(70, 17);
            this.vLabel1.TabIndex = 0;
            this.vLabel1.Text = "Pays : ";
            // 
            // CopyFPGridFrom
            // 
            this.AcceptButton = this.vButtonTemplateOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.vButtonTemplateAnnuler;
            this.ClientSize = new System.Drawing.Size(357, 164);
            this.Controls.Add(this.vGroupBox1);
            this.Controls.Add(this.vButtonTemplateAnnuler);
            this.Controls.Add(this.vButtonTemplateOK);
            this.Controls.Add(this.vExplainations1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "CopyFPGridFrom";
            this.Text = "Copier la grille de frais de port depuis ...";
            this.vGroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private MelnoBex.Templates.VExplainations vExplainations1;
        private MelnoBex.Templates.VButtonTemplate vButtonTemplateOK;
        private MelnoBex.Templates.VButtonTemplate vButtonTemplateAnnuler;
        private MelnoBex.VGroupBox vGroupBox1;
        private RenraLix.AvRechFile avRechFilePays;
        private MelnoBex.VLabel vLabel1;
    }
}
