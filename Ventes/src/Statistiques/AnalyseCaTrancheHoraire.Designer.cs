namespace Ventes.Statistiques
{
    partial class AnalyseCaTrancheHoraire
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
            this.vClose = new MelnoBex.Templates.VButtonTemplate();
            this.blockDePassage1 = new Ventes.Statistiques.BlockDePassage();
            this.vTabControl1 = new MelnoBex.VTabControl();
            this.vTabPage1 = new MelnoBex.VTabPage();
            this.statistique1 = new GraphStat.Statistique();
            this.vTabPage2 = new MelnoBex.VTabPage();
            this.statistique2 = new GraphStat.Statistique();
            this.vTabPage3 = new MelnoBex.VTabPage();
            this.statistique3 = new GraphStat.Statistique();
            this.vTabControl1.SuspendLayout();
            this.vTabPage1.SuspendLayout();
            this.vTabPage2.SuspendLayout();
            this.vTabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // vClose
            // 
            this.vClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vClose.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
            this.vClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vClose.IconSize = 32;
            this.vClose.Image = null;
            this.vClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vClose.ImageFromIconPack = "Fermer";
            this.vClose.Location = new System.Drawing.Point(687, 450);
            this.vClose.MultiLineLabel = true;
            this.vClose.Name = "vClose";
            this.vClose.Size = new System.Drawing.Size(75, 23);
            this.vClose.TabIndex = 2;
            this.vClose.Text = "&Fermer";
            this.vToolTip.SetToolTip(this.vClose, "Ferme la fenêtre");
            this.vClose.UseVisualStyleBackColor = true;
            this.vClose.Click += new System.EventHandler(this.vClose_Click);
            // 
            // blockDePassage1
            // 
            this.blockDePassage1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.blockDePassage1.BackColor = System.Drawing.SystemColors.Control;
            this.blockDePassage1.Location = new System.Drawing.Point(12, 12);
            this.blockDePassage1.Name = "blockDePassage1";
            this.blockDePassage1.ParameCaisse = null;
            this.blockDePassage1.Size = new System.Drawing.Size(750, 24);
            this.blockDePassage1.TabIndex = 0;
            this.vToolTip.SetToolTip(this.blockDePassage1, "");
            this.blockDePassage1.EvActionCommande += new System.EventHandler<Ventes.Statistiques.CommandeEventArgs>(this.blockDePassage1_EvActionCommande);
            // 
            // vTabControl1
            // 
            this.vTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vTabControl1.Controls.Add(this.vTabPage1);
            this.vTabControl1.Controls.Add(this.vTabPage2);
            this.vTabControl1.Controls.Add(this.vTabPage3);
            this.vTabControl1.Location = new System.Drawing.Point(12, 42);
            this.vTabControl1.Name = "vTabControl1";
            this.vTabControl1.SelectedIndex = 0;
            this.vTabControl1.Size = new System.Drawing.Size(750, 402);
            this.vTabControl1.TabIndex = 3;
            this.vToolTip.SetToolTip(this.vTabControl1, "");
            this.vTabControl1.SelectedIndexChanged += new System.EventHandler(this.vTabControl1_SelectedIndexChanged);
            // 
            // vTabPage1
            // 
            this.vTabPage1.Controls.Add(this.statistique1);
            this.vTabPage1.Location = new System.Drawing.Point(4, 22);
            this.vTabPage1.Name = "vTabPage1";
            this.vTabPage1.Size = new System.Drawing.Size(742, 376);
            this.vTabPage1.TabIndex = 0;
            this.vTabPage1.Text = "C.A. Par tranches horaires";
            this.vToolTip.SetToolTip(this.vTabPage1, "");
            // 
            // statistique1
            // 
            this.statistique1.BackColor = System.Drawing.SystemColors.Control;
            this.statistique1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statistique1.Location = new System.Drawing.Point(0, 0);
            this.statistique1.Name = "statistique1";
            this.statistique1.Size = new System.Drawing.Size(742, 376);
            this.statistique1.TabIndex = 0;
            this.vToolTip.SetToolTip(this.statistique1, "");
            // 
            // vTabPage2
            // 
            this.vTabPage2.Controls.Add(this.statistique2);
            this.vTabPage2.Location = new System.Drawing.Point(4, 22);
            this.vTabPage2.Name = "vTabPage2";
            this.vTabPage2.Size = new System.Drawing.Size(742, 376);
            this.vTabPage2.TabIndex = 1;
            this.vTabPage2.Text = "Indices de passages journaliers";
            this.vToolTip.SetToolTip(this.vTabPage2, "");
            // 
            // statistique2
            // 
            this.statistique2.BackColor = System.Drawing.SystemColors.Control;
            this.statistique2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statistique2.Location = new System.Drawing.Point(0, 0);
            this.statistique2.Name = "statistique2";
            this.statistique2.Size = new System.Drawing.Size(742, 376);
            this.statistique2.TabIndex = 1;
            this.vToolTip.SetToolTip(this.statistique2, "");
            // 
            // vTabPage3
            // 
            this.vTabPage3.Controls.Add(this.statistique3);
            this.vTabPage3.Location = new System.Drawing.Point(4, 22);
            this.vTabPage3.Name = "vTabPage3";
            this.vTabPage3.Size = new System.Drawing.Size(742, 376);
            this.vTabPage3.TabIndex = 2;
            this.vTabPage3.Text = "Indices de passages hebdomadaires";
            this.vToolTip.SetToolTip(this.vTabPage3, "");
            // 
            // statistique3
            // 
            this.statistique3.BackColor = System.Drawing.SystemColors.Control;
            this.statistique3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statistique3.Location = new System.Drawing.Point(0, 0);
            this.statistique3.Name = "statistique3";
            this.statistique3.Size = new System.Drawing.Size(742, 376);
            this.statistique3.TabIndex = 1;
            this.vToolTip.SetToolTip(this.statistique3, "");
            // 
            // AnalyseCaTrancheHoraire
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.vClose;
            this.ClientSize = new System.Drawing.Size(774, 485);
            this.Controls.Add(this.vTabControl1);
            this.Controls.Add(this.vClose);
            this.Controls.Add(this.blockDePassage1);
            this.Name = "AnalyseCaTrancheHoraire";
            this.Text = "C.A. par tranches horaires et indices de passages";
            this.vToolTip.SetToolTip(this, "");
            this.vTabControl1.ResumeLayout(false);
            this.vTabPage1.ResumeLayout(false);
            this.vTabPage2.ResumeLayout(false);
            this.vTabPage3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Ventes.Statistiques.BlockDePassage blockDePassage1;
        private MelnoBex.Templates.VButtonTemplate vClose;
        private MelnoBex.VTabControl vTabControl1;
        private MelnoBex.VTabPage vTabPage1;
        private MelnoBex.VTabPage vTabPage2;
        private MelnoBex.VTabPage vTabPage3;
        private GraphStat.Statistique statistique1;
        private GraphStat.Statistique statistique2;
        private GraphStat.Statistique statistique3;
    }
}
