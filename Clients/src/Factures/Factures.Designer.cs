namespace Clients.Factures
{
    partial class Factures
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
            this.vButtonAnnulation = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonEdition = new MelnoBex.Templates.VButtonTemplate();
            this.vTabControl1 = new MelnoBex.VTabControl();
            this.tabPage1 = new MelnoBex.VTabPage();
            this.facturesConfigurator1 = new CronDesigner.LocalControls.FacturesConfigurator();
            this.tabPage2 = new MelnoBex.VTabPage();
            this.filtersControl1 = new ExtractionWindow.FiltersControl();
            this.frontEndFilterComponent1 = new ExtractionWindow.FrontEndFilterComponent(this.components);
            this.vTabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // vButtonAnnulation
            // 
            this.vButtonAnnulation.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.vButtonAnnulation.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
            this.vButtonAnnulation.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButtonAnnulation.IconSize = 32;
            this.vButtonAnnulation.Image = null;
            this.vButtonAnnulation.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonAnnulation.ImageFromIconPack = "Annuler";
            this.vButtonAnnulation.Location = new System.Drawing.Point(526, 552);
            this.vButtonAnnulation.MultiLineLabel = true;
            this.vButtonAnnulation.Name = "vButtonAnnulation";
            this.vButtonAnnulation.Size = new System.Drawing.Size(75, 23);
            this.vButtonAnnulation.TabIndex = 2;
            this.vButtonAnnulation.Text = "&Annuler";
            this.vToolTip.SetToolTip(this.vButtonAnnulation, "Annule la modification des données et revient aux valeurs précédentes");
            this.vButtonAnnulation.UseVisualStyleBackColor = true;
            this.vButtonAnnulation.Click += new System.EventHandler(this.vButtonTemplate1_Click);
            // 
            // vButtonEdition
            // 
            this.vButtonEdition.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.vButtonEdition.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
            this.vButtonEdition.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.vButtonEdition.IconSize = 32;
            this.vButtonEdition.Image = null;
            this.vButtonEdition.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonEdition.ImageFromIconPack = "imprimer";
            this.vButtonEdition.Location = new System.Drawing.Point(445, 552);
            this.vButtonEdition.MultiLineLabel = true;
            this.vButtonEdition.Name = "vButtonEdition";
            this.vButtonEdition.Size = new System.Drawing.Size(75, 23);
            this.vButtonEdition.TabIndex = 1;
            this.vButtonEdition.Text = "&Editer";
            this.vToolTip.SetToolTip(this.vButtonEdition, "Valide les modifications et prépare l\'impression des informations");
            this.vButtonEdition.UseVisualStyleBackColor = true;
            this.vButtonEdition.Click += new System.EventHandler(this.vButtonTemplate2_Click);
            // 
            // vTabControl1
            // 
            this.vTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vTabControl1.Controls.Add(this.tabPage1);
            this.vTabControl1.Controls.Add(this.tabPage2);
            this.vTabControl1.Location = new System.Drawing.Point(12, 12);
            this.vTabControl1.Name = "vTabControl1";
            this.vTabControl1.SelectedIndex = 0;
            this.vTabControl1.Size = new System.Drawing.Size(589, 534);
            this.vTabControl1.TabIndex = 0;
            this.vToolTip.SetToolTip(this.vTabControl1, "");
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.facturesConfigurator1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Margin = new System.Windows.Forms.Padding(0);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(581, 508);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Données de présentation de la facture";
            this.vToolTip.SetToolTip(this.tabPage1, "");
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // facturesConfigurator1
            // 
            this.facturesConfigurator1.BackColor = System.Drawing.SystemColors.Control;
            this.facturesConfigurator1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.facturesConfigurator1.Location = new System.Drawing.Point(0, 0);
            this.facturesConfigurator1.Margin = new System.Windows.Forms.Padding(0);
            this.facturesConfigurator1.Name = "facturesConfigurator1";
            this.facturesConfigurator1.Padding = new System.Windows.Forms.Padding(3);
            this.facturesConfigurator1.Size = new System.Drawing.Size(581, 508);
            this.facturesConfigurator1.TabIndex = 0;
            this.vToolTip.SetToolTip(this.facturesConfigurator1, "");
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.filtersControl1);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(581, 508);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Extraction des factures";
            this.vToolTip.SetToolTip(this.tabPage2, "");
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // filtersControl1
            // 
            this.filtersControl1.BackColor = System.Drawing.SystemColors.Control;
            this.filtersControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.filtersControl1.ExtractComponent = this.frontEndFilterComponent1;
            this.filtersControl1.Location = new System.Drawing.Point(3, 3);
            this.filtersControl1.MinimumSize = new System.Drawing.Size(507, 205);
            this.filtersControl1.Name = "filtersControl1";
            this.filtersControl1.Size = new System.Drawing.Size(575, 502);
            this.filtersControl1.TabIndex = 0;
            this.vToolTip.SetToolTip(this.filtersControl1, "");
            // 
            // frontEndFilterComponent1
            // 
            this.frontEndFilterComponent1.IncludeQuarantineDatas = Filters.Extractor.Filters.QuarantineState.Yes;
            this.frontEndFilterComponent1.Name_OwnedFilter = "";
            this.frontEndFilterComponent1.No_OwnedFilter = "";
            this.frontEndFilterComponent1.XMLFilter = "";
            // 
            // Factures
            // 
            this.AcceptButton = this.vButtonEdition;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.vButtonAnnulation;
            this.ClientSize = new System.Drawing.Size(613, 587);
            this.Controls.Add(this.vTabControl1);
            this.Controls.Add(this.vButtonEdition);
            this.Controls.Add(this.vButtonAnnulation);
            this.MinimumSize = new System.Drawing.Size(621, 563);
            this.Name = "Factures";
            this.Text = "Edition des factures clients";
            this.vToolTip.SetToolTip(this, "");
            this.vTabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private MelnoBex.Templates.VButtonTemplate vButtonAnnulation;
        private MelnoBex.Templates.VButtonTemplate vButtonEdition;
        private MelnoBex.VTabControl vTabControl1;
        private MelnoBex.VTabPage tabPage1;
        private MelnoBex.VTabPage tabPage2;
        private ExtractionWindow.FrontEndFilterComponent frontEndFilterComponent1;
        private CronDesigner.LocalControls.FacturesConfigurator facturesConfigurator1;
        private ExtractionWindow.FiltersControl filtersControl1;
    }
}
