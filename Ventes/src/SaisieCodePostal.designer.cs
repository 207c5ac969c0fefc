namespace Ventes
{
    partial class SaisieCodePostal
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
            this.components = new System.ComponentModel.Container();
            this.vButtonTemplateOK = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonTemplateCancel = new MelnoBex.Templates.VButtonTemplate();
            this.vLabel1 = new MelnoBex.VLabel();
            this.fileSchemaCP = new LienSGBDM.UIs.FileSchema(this.components);
            this.schemaTextBoxCodePostal = new LienSGBDM.UIs.SchemaTextBox();
            this.vGroupBoxCP = new MelnoBex.VGroupBox();
            this.vGroupBoxCP.SuspendLayout();
            this.SuspendLayout();
            // 
            // vButtonTemplateOK
            // 
            this.vButtonTemplateOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonTemplateOK.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
            this.vButtonTemplateOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.vButtonTemplateOK.IconSize = 32;
            this.vButtonTemplateOK.Image = null;
            this.vButtonTemplateOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplateOK.ImageFromIconPack = "Ok";
            this.vButtonTemplateOK.Location = new System.Drawing.Point(140, 75);
            this.vButtonTemplateOK.MultiLineLabel = true;
            this.vButtonTemplateOK.Name = "vButtonTemplateOK";
            this.vButtonTemplateOK.Size = new System.Drawing.Size(75, 23);
            this.vButtonTemplateOK.TabIndex = 1;
            this.vButtonTemplateOK.Text = "&Valider";
            this.vToolTip.SetToolTip(this.vButtonTemplateOK, "Valide les modifications et ferme la fenêtre");
            this.vButtonTemplateOK.UseVisualStyleBackColor = true;
            this.vButtonTemplateOK.Click += new System.EventHandler(this.vButtonTemplateOK_Click);
            // 
            // vButtonTemplateCancel
            // 
            this.vButtonTemplateCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonTemplateCancel.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
            this.vButtonTemplateCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButtonTemplateCancel.IconSize = 32;
            this.vButtonTemplateCancel.Image = null;
            this.vButtonTemplateCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplateCancel.ImageFromIconPack = "Annuler";
            this.vButtonTemplateCancel.Location = new System.Drawing.Point(221, 75);
            this.vButtonTemplateCancel.MultiLineLabel = true;
            this.vButtonTemplateCancel.Name = "vButtonTemplateCancel";
            this.vButtonTemplateCancel.Size = new System.Drawing.Size(75, 23);
            this.vButtonTemplateCancel.TabIndex = 2;
            this.vButtonTemplateCancel.Text = "&Annuler";
            this.vToolTip.SetToolTip(this.vButtonTemplateCancel, "Annule la modification des données et revient aux valeurs précédentes");
            this.vButtonTemplateCancel.UseVisualStyleBackColor = true;
            this.vButtonTemplateCancel.Click += new System.EventHandler(this.vButtonTemplateCancel_Click);
            // 
            // vLabel1
            // 
            this.vLabel1.AutoSize = true;
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(7, 25);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(187, 13);
            this.vLabel1.TabIndex = 0;
            this.vLabel1.Text = "Veuillez saisir le code postal du client :";
            this.vToolTip.SetToolTip(this.vLabel1, "");
            // 
            // fileSchemaCP
            // 
            this.fileSchemaCP.Table = "ligvte";
            // 
            // schemaTextBoxCodePostal
            // 
            this.schemaTextBoxCodePostal.Champs = "code_postal";
            this.schemaTextBoxCodePostal.FileSchema = this.fileSchemaCP;
            this.schemaTextBoxCodePostal.ForceColor = false;
            this.schemaTextBoxCodePostal.Location = new System.Drawing.Point(212, 22);
            this.schemaTextBoxCodePostal.Name = "schemaTextBoxCodePostal";
            this.schemaTextBoxCodePostal.Size = new System.Drawing.Size(69, 20);
            this.schemaTextBoxCodePostal.TabIndex = 1;
            this.vToolTip.SetToolTip(this.schemaTextBoxCodePostal, "");
            // 
            // vGroupBoxCP
            // 
            this.vGroupBoxCP.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxCP.Controls.Add(this.vLabel1);
            this.vGroupBoxCP.Controls.Add(this.schemaTextBoxCodePostal);
            this.vGroupBoxCP.Location = new System.Drawing.Point(9, 12);
            this.vGroupBoxCP.Name = "vGroupBoxCP";
            this.vGroupBoxCP.Size = new System.Drawing.Size(287, 55);
            this.vGroupBoxCP.TabIndex = 0;
            this.vGroupBoxCP.TabStop = false;
            this.vGroupBoxCP.Text = "Code postal";
            this.vToolTip.SetToolTip(this.vGroupBoxCP, "");
            // 
            // SaisieCodePostal
            // 
            this.AcceptButton = this.vButtonTemplateOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.vButtonTemplateCancel;
            this.ClientSize = new System.Drawing.Size(309, 110);
            this.Controls.Add(this.vGroupBoxCP);
            this.Controls.Add(this.vButtonTemplateCancel);
            this.Controls.Add(this.vButtonTemplateOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "SaisieCodePostal";
            this.Text = "Saisie du code postal";
            this.vToolTip.SetToolTip(this, "");
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SaisieCodePostal_FormClosing);
            this.vGroupBoxCP.ResumeLayout(false);
            this.vGroupBoxCP.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private MelnoBex.Templates.VButtonTemplate vButtonTemplateOK;
        private MelnoBex.Templates.VButtonTemplate vButtonTemplateCancel;
        private MelnoBex.VLabel vLabel1;
        private LienSGBDM.UIs.FileSchema fileSchemaCP;
        private LienSGBDM.UIs.SchemaTextBox schemaTextBoxCodePostal;
        private MelnoBex.VGroupBox vGroupBoxCP;
    }
}
