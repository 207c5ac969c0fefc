namespace MReportDesigner.Manager
{
    partial class MiniReporter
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
            LienSGBDM.Impressions.VPreviewControl.SaveableOptions saveableOptions1 = new LienSGBDM.Impressions.VPreviewControl.SaveableOptions();
            this.vButtonRemoveAnalyse = new MelnoBex.VButton();
            this.vButtonAddAnalyse = new MelnoBex.VButton();
            this.vPreviewControl1 = new LienSGBDM.Impressions.VPreviewControl();
            this.bListViewChoixAnalyse = new MReportDesigner.Manager.BrowseMemMiniReports();
            this.bColumnHeaderAnalyse = new Listes.BColumnHeader();
            this.vGroupBoxChoix = new MelnoBex.VGroupBox();
            this.vGroupBoxChoix.SuspendLayout();
            this.SuspendLayout();
            // 
            // vButtonRemoveAnalyse
            // 
            this.vButtonRemoveAnalyse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonRemoveAnalyse.IconSize = 32;
            this.vButtonRemoveAnalyse.ImageFromIconPack = "delete";
            this.vButtonRemoveAnalyse.Location = new System.Drawing.Point(76, 346);
            this.vButtonRemoveAnalyse.MultiLineLabel = true;
            this.vButtonRemoveAnalyse.Name = "vButtonRemoveAnalyse";
            this.vButtonRemoveAnalyse.Size = new System.Drawing.Size(44, 44);
            this.vButtonRemoveAnalyse.TabIndex = 5;
            this.vButtonRemoveAnalyse.UseVisualStyleBackColor = true;
            this.vButtonRemoveAnalyse.Click += new System.EventHandler(this.vButtonRemoveAnalyse_Click);
            // 
            // vButtonAddAnalyse
            // 
            this.vButtonAddAnalyse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vButtonAddAnalyse.IconSize = 32;
            this.vButtonAddAnalyse.ImageFromIconPack = "add";
            this.vButtonAddAnalyse.Location = new System.Drawing.Point(126, 346);
            this.vButtonAddAnalyse.MultiLineLabel = true;
            this.vButtonAddAnalyse.Name = "vButtonAddAnalyse";
            this.vButtonAddAnalyse.Size = new System.Drawing.Size(44, 44);
            this.vButtonAddAnalyse.TabIndex = 4;
            this.vButtonAddAnalyse.UseVisualStyleBackColor = true;
            this.vButtonAddAnalyse.Click += new System.EventHandler(this.vButtonAddAnalyse_Click);
            // 
            // vPreviewControl1
            // 
            this.vPreviewControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vPreviewControl1.BackColor = System.Drawing.SystemColors.Control;
            this.vPreviewControl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.vPreviewControl1.Formater = null;
            this.vPreviewControl1.Location = new System.Drawing.Point(185, 3);
            this.vPreviewControl1.Name = "vPreviewControl1";
            this.vPreviewControl1.Options = saveableOptions1;
            this.vPreviewControl1.PageBorder = true;
            this.vPreviewControl1.PreGeneratePages = false;
            this.vPreviewControl1.Size = new System.Drawing.Size(706, 397);
            this.vPreviewControl1.TabIndex = 1;
            // 
            // bListViewChoixAnalyse
            // 
            this.bListViewChoixAnalyse.AllowDrop = true;
            this.bListViewChoixAnalyse.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bListViewChoixAnalyse.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.bListViewChoixAnalyse.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.bListViewChoixAnalyse.BCreer = null;
            this.bListViewChoixAnalyse.BModifier = null;
            this.bListViewChoixAnalyse.BSelect = null;
            this.bListViewChoixAnalyse.BSupprimer = null;
            this.bListViewChoixAnalyse.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.bListViewChoixAnalyse.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.bListViewChoixAnalyse.ColorGrille = System.Drawing.Color.LightGray;
            this.bListViewChoixAnalyse.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.bListViewChoixAnalyse.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.bListViewChoixAnalyse.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.bListViewChoixAnalyse.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.bListViewChoixAnalyse.ColumnMove = false;
            this.bListViewChoixAnalyse.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColumnHeaderAnalyse});
            this.bListViewChoixAnalyse.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.bListViewChoixAnalyse.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.bListViewChoixAnalyse.HeaderVisible = false;
            this.bListViewChoixAnalyse.Location = new System.Drawing.Point(6, 19);
            this.bListViewChoixAnalyse.Name = "bListViewChoixAnalyse";
            this.bListViewChoixAnalyse.SelectNiveauTree = 0;
            this.bListViewChoixAnalyse.Size = new System.Drawing.Size(164, 322);
            this.bListViewChoixAnalyse.TabIndex = 6;
            this.bListViewChoixAnalyse.TailleHeader = 20;
            this.bListViewChoixAnalyse.Tailleligne = 18;
            this.bListViewChoixAnalyse.TailleSupHeader = 20;
            this.bListViewChoixAnalyse.Text = "bListViewChoixAnalyse";
            this.bListViewChoixAnalyse.TreeColumn = null;
            this.bListViewChoixAnalyse.TypeFormSaisie = "";
            this.bListViewChoixAnalyse.SelectedIndexChanged += new Listes.BListView.PSelectedIndexChanged(this.bListViewChoixAnalyse_SelectedIndexChanged);
            // 
            // bColumnHeaderAnalyse
            // 
            this.bColumnHeaderAnalyse.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeaderAnalyse.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeaderAnalyse.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeaderAnalyse.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeaderAnalyse.IconPackImg = null;
            this.bColumnHeaderAnalyse.ListView = this.bListViewChoixAnalyse;
            this.bColumnHeaderAnalyse.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeaderAnalyse.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeaderAnalyse.Text = "Analyse";
            this.bColumnHeaderAnalyse.Width = 160;
            // 
            // vGroupBoxChoix
            // 
            this.vGroupBoxChoix.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.vGroupBoxChoix.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxChoix.Controls.Add(this.bListViewChoixAnalyse);
            this.vGroupBoxChoix.Controls.Add(this.vButtonAddAnalyse);
            this.vGroupBoxChoix.Controls.Add(this.vButtonRemoveAnalyse);
            this.vGroupBoxChoix.Location = new System.Drawing.Point(3, 3);
            this.vGroupBoxChoix.Name = "vGroupBoxChoix";
            this.vGroupBoxChoix.Size = new System.Drawing.Size(176, 397);
            this.vGroupBoxChoix.TabIndex = 7;
            this.vGroupBoxChoix.TabStop = false;
            this.vGroupBoxChoix.Text = "Choix de l\'analyse";
            // 
            // MiniReporter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.vGroupBoxChoix);
            this.Controls.Add(this.vPreviewControl1);
            this.Name = "MiniReporter";
            this.Size = new System.Drawing.Size(894, 400);
            this.vGroupBoxChoix.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private LienSGBDM.Impressions.VPreviewControl vPreviewControl1;
        private MelnoBex.VButton vButtonAddAnalyse;
        private MelnoBex.VButton vButtonRemoveAnalyse;
        private BrowseMemMiniReports bListViewChoixAnalyse;
        private Listes.BColumnHeader bColumnHeaderAnalyse;
        private MelnoBex.VGroupBox vGroupBoxChoix;

    }
}
