namespace Parametrage.Replication
{
    partial class ConfigImportSchemaRep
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

        #region Code généré par le Concepteur de composants

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.vButtonTemplateOK = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonTemplateCancel = new MelnoBex.Templates.VButtonTemplate();
            this.vTextBoxPath = new MelnoBex.VTextBox();
            this.vGroupBoxConfig = new MelnoBex.VGroupBox();
            this.vGroupBoxOptions = new MelnoBex.VGroupBox();
            this.vCheckBoxDelProfils = new MelnoBex.VCheckBox();
            this.vCheckBoxDelReps = new MelnoBex.VCheckBox();
            this.vGroupBoxImport = new MelnoBex.VGroupBox();
            this.vCheckBoxServices = new MelnoBex.VCheckBox();
            this.vCheckBoxProfils = new MelnoBex.VCheckBox();
            this.vCheckBoxMag = new MelnoBex.VCheckBox();
            this.vButtonSelectPath = new MelnoBex.VButton();
            this.vLabelPath = new MelnoBex.VLabel();
            this.vGroupBoxConfig.SuspendLayout();
            this.vGroupBoxOptions.SuspendLayout();
            this.vGroupBoxImport.SuspendLayout();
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
            this.vButtonTemplateOK.Location = new System.Drawing.Point(127, 191);
            this.vButtonTemplateOK.MultiLineLabel = true;
            this.vButtonTemplateOK.Name = "vButtonTemplateOK";
            this.vButtonTemplateOK.Size = new System.Drawing.Size(75, 23);
            this.vButtonTemplateOK.TabIndex = 0;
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
            this.vButtonTemplateCancel.Location = new System.Drawing.Point(208, 191);
            this.vButtonTemplateCancel.MultiLineLabel = true;
            this.vButtonTemplateCancel.Name = "vButtonTemplateCancel";
            this.vButtonTemplateCancel.Size = new System.Drawing.Size(75, 23);
            this.vButtonTemplateCancel.TabIndex = 1;
            this.vButtonTemplateCancel.Text = "&Annuler";
            this.vToolTip.SetToolTip(this.vButtonTemplateCancel, "Annule la modification des données et revient aux valeurs précédentes");
            this.vButtonTemplateCancel.UseVisualStyleBackColor = true;
            this.vButtonTemplateCancel.Click += new System.EventHandler(this.vButtonTemplateCancel_Click);
            // 
            // vTextBoxPath
            // 
            this.vTextBoxPath.ForceColor = false;
            this.vTextBoxPath.Location = new System.Drawing.Point(27, 41);
            this.vTextBoxPath.Name = "vTextBoxPath";
            this.vTextBoxPath.ReadOnly = true;
            this.vTextBoxPath.Size = new System.Drawing.Size(227, 20);
            this.vTextBoxPath.TabIndex = 2;
            this.vToolTip.SetToolTip(this.vTextBoxPath, "");
            // 
            // vGroupBoxConfig
            // 
            this.vGroupBoxConfig.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxConfig.Controls.Add(this.vGroupBoxOptions);
            this.vGroupBoxConfig.Controls.Add(this.vButtonTemplateCancel);
            this.vGroupBoxConfig.Controls.Add(this.vButtonTemplateOK);
            this.vGroupBoxConfig.Controls.Add(this.vGroupBoxImport);
            this.vGroupBoxConfig.Controls.Add(this.vButtonSelectPath);
            this.vGroupBoxConfig.Controls.Add(this.vLabelPath);
            this.vGroupBoxConfig.Controls.Add(this.vTextBoxPath);
            this.vGroupBoxConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vGroupBoxConfig.Location = new System.Drawing.Point(0, 0);
            this.vGroupBoxConfig.Name = "vGroupBoxConfig";
            this.vGroupBoxConfig.Size = new System.Drawing.Size(295, 220);
            this.vGroupBoxConfig.TabIndex = 3;
            this.vGroupBoxConfig.TabStop = false;
            this.vGroupBoxConfig.Text = "Configuration de l\'importation du schéma de réplication";
            this.vToolTip.SetToolTip(this.vGroupBoxConfig, "");
            // 
            // vGroupBoxOptions
            // 
            this.vGroupBoxOptions.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxOptions.Controls.Add(this.vCheckBoxDelProfils);
            this.vGroupBoxOptions.Controls.Add(this.vCheckBoxDelReps);
            this.vGroupBoxOptions.Location = new System.Drawing.Point(6, 121);
            this.vGroupBoxOptions.Name = "vGroupBoxOptions";
            this.vGroupBoxOptions.Size = new System.Drawing.Size(283, 63);
            this.vGroupBoxOptions.TabIndex = 6;
            this.vGroupBoxOptions.TabStop = false;
            this.vGroupBoxOptions.Text = "Options";
            this.vToolTip.SetToolTip(this.vGroupBoxOptions, "");
            // 
            // vCheckBoxDelProfils
            // 
            this.vCheckBoxDelProfils.AutoSize = true;
            this.vCheckBoxDelProfils.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxDelProfils.ImageFromIconPack = null;
            this.vCheckBoxDelProfils.Location = new System.Drawing.Point(6, 42);
            this.vCheckBoxDelProfils.Name = "vCheckBoxDelProfils";
            this.vCheckBoxDelProfils.Size = new System.Drawing.Size(163, 17);
            this.vCheckBoxDelProfils.TabIndex = 1;
            this.vCheckBoxDelProfils.Text = "Supprimer les profils existants";
            this.vToolTip.SetToolTip(this.vCheckBoxDelProfils, "");
            this.vCheckBoxDelProfils.UseVisualStyleBackColor = true;
            // 
            // vCheckBoxDelReps
            // 
            this.vCheckBoxDelReps.AutoSize = true;
            this.vCheckBoxDelReps.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxDelReps.ImageFromIconPack = null;
            this.vCheckBoxDelReps.Location = new System.Drawing.Point(6, 19);
            this.vCheckBoxDelReps.Name = "vCheckBoxDelReps";
            this.vCheckBoxDelReps.Size = new System.Drawing.Size(190, 17);
            this.vCheckBoxDelReps.TabIndex = 0;
            this.vCheckBoxDelReps.Text = "Supprimer les réplicateurs existants";
            this.vToolTip.SetToolTip(this.vCheckBoxDelReps, "");
            this.vCheckBoxDelReps.UseVisualStyleBackColor = true;
            // 
            // vGroupBoxImport
            // 
            this.vGroupBoxImport.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxImport.Controls.Add(this.vCheckBoxServices);
            this.vGroupBoxImport.Controls.Add(this.vCheckBoxProfils);
            this.vGroupBoxImport.Controls.Add(this.vCheckBoxMag);
            this.vGroupBoxImport.Location = new System.Drawing.Point(6, 68);
            this.vGroupBoxImport.Name = "vGroupBoxImport";
            this.vGroupBoxImport.Size = new System.Drawing.Size(283, 47);
            this.vGroupBoxImport.TabIndex = 5;
            this.vGroupBoxImport.TabStop = false;
            this.vGroupBoxImport.Text = "Importation";
            this.vToolTip.SetToolTip(this.vGroupBoxImport, "");
            // 
            // vCheckBoxServices
            // 
            this.vCheckBoxServices.AutoSize = true;
            this.vCheckBoxServices.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxServices.Checked = true;
            this.vCheckBoxServices.CheckState = System.Windows.Forms.CheckState.Checked;
            this.vCheckBoxServices.ImageFromIconPack = null;
            this.vCheckBoxServices.Location = new System.Drawing.Point(190, 19);
            this.vCheckBoxServices.Name = "vCheckBoxServices";
            this.vCheckBoxServices.Size = new System.Drawing.Size(85, 17);
            this.vCheckBoxServices.TabIndex = 2;
            this.vCheckBoxServices.Text = "Réplicateurs";
            this.vToolTip.SetToolTip(this.vCheckBoxServices, "");
            this.vCheckBoxServices.UseVisualStyleBackColor = true;
            // 
            // vCheckBoxProfils
            // 
            this.vCheckBoxProfils.AutoSize = true;
            this.vCheckBoxProfils.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxProfils.Checked = true;
            this.vCheckBoxProfils.CheckState = System.Windows.Forms.CheckState.Checked;
            this.vCheckBoxProfils.ImageFromIconPack = null;
            this.vCheckBoxProfils.Location = new System.Drawing.Point(103, 19);
            this.vCheckBoxProfils.Name = "vCheckBoxProfils";
            this.vCheckBoxProfils.Size = new System.Drawing.Size(54, 17);
            this.vCheckBoxProfils.TabIndex = 1;
            this.vCheckBoxProfils.Text = "Profils";
            this.vToolTip.SetToolTip(this.vCheckBoxProfils, "");
            this.vCheckBoxProfils.UseVisualStyleBackColor = true;
            // 
            // vCheckBoxMag
            // 
            this.vCheckBoxMag.AutoSize = true;
            this.vCheckBoxMag.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxMag.Checked = true;
            this.vCheckBoxMag.CheckState = System.Windows.Forms.CheckState.Checked;
            this.vCheckBoxMag.ImageFromIconPack = null;
            this.vCheckBoxMag.Location = new System.Drawing.Point(6, 19);
            this.vCheckBoxMag.Name = "vCheckBoxMag";
            this.vCheckBoxMag.Size = new System.Drawing.Size(71, 17);
            this.vCheckBoxMag.TabIndex = 0;
            this.vCheckBoxMag.Text = "Magasins";
            this.vToolTip.SetToolTip(this.vCheckBoxMag, "");
            this.vCheckBoxMag.UseVisualStyleBackColor = true;
            // 
            // vButtonSelectPath
            // 
            this.vButtonSelectPath.IconSize = 32;
            this.vButtonSelectPath.ImageFromIconPack = null;
            this.vButtonSelectPath.Location = new System.Drawing.Point(263, 40);
            this.vButtonSelectPath.MultiLineLabel = true;
            this.vButtonSelectPath.Name = "vButtonSelectPath";
            this.vButtonSelectPath.Size = new System.Drawing.Size(22, 22);
            this.vButtonSelectPath.TabIndex = 4;
            this.vButtonSelectPath.Text = "...";
            this.vToolTip.SetToolTip(this.vButtonSelectPath, "");
            this.vButtonSelectPath.UseVisualStyleBackColor = true;
            this.vButtonSelectPath.Click += new System.EventHandler(this.vButtonSelectPath_Click);
            // 
            // vLabelPath
            // 
            this.vLabelPath.AutoSize = true;
            this.vLabelPath.BackColor = System.Drawing.Color.Transparent;
            this.vLabelPath.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelPath.Location = new System.Drawing.Point(12, 25);
            this.vLabelPath.Name = "vLabelPath";
            this.vLabelPath.Size = new System.Drawing.Size(137, 13);
            this.vLabelPath.TabIndex = 3;
            this.vLabelPath.Text = "Chemin du fichier à importer";
            this.vToolTip.SetToolTip(this.vLabelPath, "");
            // 
            // ConfigImportSchemaRep
            // 
            this.AcceptButton = this.vButtonTemplateOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.vButtonTemplateCancel;
            this.ClientSize = new System.Drawing.Size(295, 220);
            this.Controls.Add(this.vGroupBoxConfig);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(303, 254);
            this.MinimumSize = new System.Drawing.Size(303, 254);
            this.Name = "ConfigImportSchemaRep";
            this.Text = "Importation du schéma";
            this.vToolTip.SetToolTip(this, "");
            this.ControlFermeture += new System.Windows.Forms.FormClosingEventHandler(this.ConfigImportSchemaRep_ControlFermeture);
            this.vGroupBoxConfig.ResumeLayout(false);
            this.vGroupBoxConfig.PerformLayout();
            this.vGroupBoxOptions.ResumeLayout(false);
            this.vGroupBoxOptions.PerformLayout();
            this.vGroupBoxImport.ResumeLayout(false);
            this.vGroupBoxImport.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private MelnoBex.Templates.VButtonTemplate vButtonTemplateOK;
        private MelnoBex.Templates.VButtonTemplate vButtonTemplateCancel;
        private MelnoBex.VTextBox vTextBoxPath;
        private MelnoBex.VGroupBox vGroupBoxConfig;
        private MelnoBex.VGroupBox vGroupBoxImport;
        private MelnoBex.VCheckBox vCheckBoxServices;
        private MelnoBex.VCheckBox vCheckBoxProfils;
        private MelnoBex.VCheckBox vCheckBoxMag;
        private MelnoBex.VButton vButtonSelectPath;
        private MelnoBex.VLabel vLabelPath;
        private MelnoBex.VGroupBox vGroupBoxOptions;
        private MelnoBex.VCheckBox vCheckBoxDelProfils;
        private MelnoBex.VCheckBox vCheckBoxDelReps;
    }
}
