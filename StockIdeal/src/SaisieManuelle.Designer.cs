namespace StockIdeal
{
    partial class SaisieManuelle
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            this.fileSchemaCode = new LienSGBDM.UIs.FileSchema(this.components);
            this.vButtonAnnuler = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonValider = new MelnoBex.Templates.VButtonTemplate();
            this.vSplitContainer1 = new MelnoBex.VSplitContainer();
            this.avListeRecherCriteres1 = new SelectionUniversel.AvListeRecherCriteres();
            this.browseStockI = new StockIdeal.BrowseStockIdeal();
            this.vSplitContainer1.Panel1.SuspendLayout();
            this.vSplitContainer1.Panel2.SuspendLayout();
            this.vSplitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // fileSchemaCode
            // 
            this.fileSchemaCode.Table = "code";
            // 
            // vButtonAnnuler
            // 
            this.vButtonAnnuler.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonAnnuler.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Delete;
            this.vButtonAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButtonAnnuler.IconSize = 32;
            this.vButtonAnnuler.Image = null;
            this.vButtonAnnuler.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonAnnuler.ImageFromIconPack = "Fermer";
            this.vButtonAnnuler.Location = new System.Drawing.Point(800, 446);
            this.vButtonAnnuler.MultiLineLabel = true;
            this.vButtonAnnuler.Name = "vButtonAnnuler";
            this.vButtonAnnuler.Size = new System.Drawing.Size(75, 23);
            this.vButtonAnnuler.TabIndex = 3;
            this.vButtonAnnuler.Text = "&Fermer";
            this.vToolTip.SetToolTip(this.vButtonAnnuler, "Ferme la fenêtre");
            this.vButtonAnnuler.UseVisualStyleBackColor = true;
            this.vButtonAnnuler.Click += new System.EventHandler(this.vButtonAnnuler_Click);
            // 
            // vButtonValider
            // 
            this.vButtonValider.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonValider.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
            this.vButtonValider.IconSize = 32;
            this.vButtonValider.Image = null;
            this.vButtonValider.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonValider.ImageFromIconPack = "Appliquer";
            this.vButtonValider.Location = new System.Drawing.Point(719, 446);
            this.vButtonValider.MultiLineLabel = true;
            this.vButtonValider.Name = "vButtonValider";
            this.vButtonValider.Size = new System.Drawing.Size(75, 23);
            this.vButtonValider.TabIndex = 2;
            this.vButtonValider.Text = "Appli&quer";
            this.vToolTip.SetToolTip(this.vButtonValider, "Applique toutes les modifications sans fermer la fenêtre");
            this.vButtonValider.UseVisualStyleBackColor = true;
            this.vButtonValider.Click += new System.EventHandler(this.vButtonValider_Click);
            // 
            // vSplitContainer1
            // 
            this.vSplitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vSplitContainer1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Location = new System.Drawing.Point(12, 12);
            this.vSplitContainer1.Name = "vSplitContainer1";
            this.vSplitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // vSplitContainer1.Panel1
            // 
            this.vSplitContainer1.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Panel1.Controls.Add(this.avListeRecherCriteres1);
            this.vToolTip.SetToolTip(this.vSplitContainer1.Panel1, "");
            // 
            // vSplitContainer1.Panel2
            // 
            this.vSplitContainer1.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Panel2.Controls.Add(this.browseStockI);
            this.vToolTip.SetToolTip(this.vSplitContainer1.Panel2, "");
            this.vSplitContainer1.Size = new System.Drawing.Size(863, 428);
            this.vSplitContainer1.SplitterDistance = 141;
            this.vSplitContainer1.TabIndex = 1;
            this.vSplitContainer1.TabStop = false;
            this.vToolTip.SetToolTip(this.vSplitContainer1, "");
            // 
            // avListeRecherCriteres1
            // 
            this.avListeRecherCriteres1.BackColor = System.Drawing.SystemColors.Control;
            this.avListeRecherCriteres1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.avListeRecherCriteres1.Location = new System.Drawing.Point(0, 0);
            this.avListeRecherCriteres1.MinimumSize = new System.Drawing.Size(816, 110);
            this.avListeRecherCriteres1.MultiSelect = true;
            this.avListeRecherCriteres1.Name = "avListeRecherCriteres1";
            this.avListeRecherCriteres1.Size = new System.Drawing.Size(863, 141);
            this.avListeRecherCriteres1.TabIndex = 1;
            this.vToolTip.SetToolTip(this.avListeRecherCriteres1, "");
            this.avListeRecherCriteres1.EvNewSelectModele += new System.EventHandler(this.avRechercheModele_DataValidated);
            // 
            // browseStockI
            // 
            this.browseStockI.AvListeRecherCriteres = this.avListeRecherCriteres1;
            this.browseStockI.BackColor = System.Drawing.SystemColors.Control;
            this.browseStockI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browseStockI.Enabled = false;
            this.browseStockI.HasBeenAModification = false;
            this.browseStockI.Location = new System.Drawing.Point(0, 0);
            this.browseStockI.Name = "browseStockI";
            this.browseStockI.Size = new System.Drawing.Size(863, 283);
            this.browseStockI.TabIndex = 0;
            this.vToolTip.SetToolTip(this.browseStockI, "");
            // 
            // SaisieManuelle
            // 
            this.AcceptButton = this.vButtonValider;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.vButtonAnnuler;
            this.ClientSize = new System.Drawing.Size(887, 481);
            this.Controls.Add(this.vSplitContainer1);
            this.Controls.Add(this.vButtonValider);
            this.Controls.Add(this.vButtonAnnuler);
            this.MinimumSize = new System.Drawing.Size(655, 275);
            this.Name = "SaisieManuelle";
            this.Text = "Saisie manuelle des stocks d\'alerte";
            this.vToolTip.SetToolTip(this, "");
            this.Load += new System.EventHandler(this.SaisieManuelle_Load);
            this.vSplitContainer1.Panel1.ResumeLayout(false);
            this.vSplitContainer1.Panel2.ResumeLayout(false);
            this.vSplitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private LienSGBDM.UIs.FileSchema fileSchemaCode;
        private MelnoBex.Templates.VButtonTemplate vButtonAnnuler;
        private MelnoBex.Templates.VButtonTemplate vButtonValider;
        private SelectionUniversel.AvListeRecherCriteres avListeRecherCriteres1;
        private MelnoBex.VSplitContainer vSplitContainer1;
        private BrowseStockIdeal browseStockI;
    }
}
