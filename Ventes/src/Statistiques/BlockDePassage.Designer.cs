namespace Ventes.Statistiques
{
    partial class BlockDePassage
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

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur
        /// </summary>
        private void InitializeComponent()
        {
            this.vPrecedent = new MelnoBex.VButton();
            this.vSuivant = new MelnoBex.VButton();
            this.vLabel1 = new MelnoBex.VLabel();
            this.vTooltip1 = new MelnoBex.VTooltip();
            this.SuspendLayout();
            // 
            // vPrecedent
            // 
            this.vPrecedent.IconSize = 32;
            this.vPrecedent.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vPrecedent.ImageFromIconPack = "sqlpc_slow";
            this.vPrecedent.Location = new System.Drawing.Point(0, 0);
            this.vPrecedent.MultiLineLabel = true;
            this.vPrecedent.Name = "vPrecedent";
            this.vPrecedent.Size = new System.Drawing.Size(86, 23);
            this.vPrecedent.TabIndex = 2;
            this.vPrecedent.Text = "&Précédent";
            this.vTooltip1.SetToolTip(this.vPrecedent, "");
            this.vPrecedent.UseVisualStyleBackColor = true;
            this.vPrecedent.Click += new System.EventHandler(this.vPrecedant_Click);
            // 
            // vSuivant
            // 
            this.vSuivant.IconSize = 32;
            this.vSuivant.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.vSuivant.ImageFromIconPack = "sqlpc_play";
            this.vSuivant.Location = new System.Drawing.Point(92, 0);
            this.vSuivant.MultiLineLabel = true;
            this.vSuivant.Name = "vSuivant";
            this.vSuivant.Size = new System.Drawing.Size(86, 23);
            this.vSuivant.TabIndex = 3;
            this.vSuivant.Text = "&Suivant";
            this.vTooltip1.SetToolTip(this.vSuivant, "");
            this.vSuivant.UseVisualStyleBackColor = true;
            this.vSuivant.Click += new System.EventHandler(this.vSuivant_Click);
            // 
            // vLabel1
            // 
            this.vLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabel1.AutoEllipsis = true;
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(184, 0);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(303, 23);
            this.vLabel1.TabIndex = 4;
            this.vLabel1.Text = "....";
            this.vLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vTooltip1.SetToolTip(this.vLabel1, "");
            // 
            // BlockDePassage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.vLabel1);
            this.Controls.Add(this.vSuivant);
            this.Controls.Add(this.vPrecedent);
            this.Name = "BlockDePassage";
            this.Size = new System.Drawing.Size(487, 24);
            this.vTooltip1.SetToolTip(this, "");
            this.ResumeLayout(false);
        }

        private MelnoBex.VButton vPrecedent;
        private MelnoBex.VButton vSuivant;
        private MelnoBex.VLabel vLabel1;
        private MelnoBex.VTooltip vTooltip1;
    }
}
