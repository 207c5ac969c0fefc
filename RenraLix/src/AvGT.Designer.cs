namespace RenraLix
{
    partial class AvGT
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; otherwise, false.</param>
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
            this.vSuivant = new MelnoBex.VButton();
            this.vPrecedent = new MelnoBex.VButton();
            this.avRechFile1 = new RenraLix.AvRechFile();
            this.SuspendLayout();
            // 
            // vSuivant
            // 
            this.vSuivant.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.vSuivant.IconSize = 32;
            this.vSuivant.ImageFromIconPack = "sqlpc_fast";
            this.vSuivant.Location = new System.Drawing.Point(143, 0);
            this.vSuivant.MultiLineLabel = true;
            this.vSuivant.Name = "vSuivant";
            this.vSuivant.Size = new System.Drawing.Size(21, 21);
            this.vSuivant.TabIndex = 4;
            this.vSuivant.TabStop = false;
            this.vSuivant.Click += new System.EventHandler(this.vSuivant_Click);
            // 
            // vPrecedent
            // 
            this.vPrecedent.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.vPrecedent.IconSize = 32;
            this.vPrecedent.ImageFromIconPack = "sqlpc_slow";
            this.vPrecedent.Location = new System.Drawing.Point(122, 0);
            this.vPrecedent.MultiLineLabel = true;
            this.vPrecedent.Name = "vPrecedent";
            this.vPrecedent.Size = new System.Drawing.Size(21, 21);
            this.vPrecedent.TabIndex = 3;
            this.vPrecedent.TabStop = false;
            this.vPrecedent.Click += new System.EventHandler(this.vBPrecedent_Click);
            // 
            // avRechFile1
            // 
            this.avRechFile1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.avRechFile1.BackColor = System.Drawing.SystemColors.Control;
            this.avRechFile1.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFile1.IgnoreRef = "";
            this.avRechFile1.Location = new System.Drawing.Point(0, 0);
            this.avRechFile1.Name = "avRechFile1";
            this.avRechFile1.Size = new System.Drawing.Size(116, 21);
            this.avRechFile1.TabIndex = 5;
            this.avRechFile1.TableToUse = RenraLix.AvRechFile.table.Grille_tailles;
            this.avRechFile1.Titre = "";
            this.avRechFile1.DataValidated += new System.EventHandler(this.avRechFile1_DataValidated_1);
            // 
            // AvGT
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.avRechFile1);
            this.Controls.Add(this.vSuivant);
            this.Controls.Add(this.vPrecedent);
            this.Name = "AvGT";
            this.Size = new System.Drawing.Size(164, 21);
            this.ResumeLayout(false);

        }

        #endregion

        private MelnoBex.VButton vSuivant;
        private MelnoBex.VButton vPrecedent;
        private AvRechFile avRechFile1;

    }


}
