namespace StockIdeal
{
    partial class AvAlertes
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.Container components = null;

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
            this.vCheckBox1 = new MelnoBex.VCheckBox();
            this.vPrecedent = new MelnoBex.VButton();
            this.vSuivant = new MelnoBex.VButton();
            this.avSimpleMag1 = new RenraLix.AvRechFile();
            this.browseColumnHeaderLibAlerte = new Browse.BrowseColumnHeader();
            this.SuspendLayout();
            // 
            // vCheckBox1
            // 
            this.vCheckBox1.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBox1.ImageFromIconPack = null;
            this.vCheckBox1.Location = new System.Drawing.Point(0, 0);
            this.vCheckBox1.Name = "vCheckBox1";
            this.vCheckBox1.Size = new System.Drawing.Size(110, 21);
            this.vCheckBox1.TabIndex = 0;
            this.vCheckBox1.Text = "Toutes les alertes";
            this.vCheckBox1.UseVisualStyleBackColor = false;
            this.vCheckBox1.CheckedChanged += new System.EventHandler(this.vCheckBox1_CheckedChanged);
            // 
            // vPrecedent
            // 
            this.vPrecedent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vPrecedent.IconSize = 32;
            this.vPrecedent.ImageFromIconPack = "sqlpc_slow";
            this.vPrecedent.Location = new System.Drawing.Point(231, 0);
            this.vPrecedent.MultiLineLabel = true;
            this.vPrecedent.Name = "vPrecedent";
            this.vPrecedent.Size = new System.Drawing.Size(21, 21);
            this.vPrecedent.TabIndex = 2;
            this.vPrecedent.TabStop = false;
            this.vPrecedent.Click += new System.EventHandler(this.vPrecedent_Click);
            // 
            // vSuivant
            // 
            this.vSuivant.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vSuivant.IconSize = 32;
            this.vSuivant.ImageFromIconPack = "sqlpc_fast";
            this.vSuivant.Location = new System.Drawing.Point(252, 0);
            this.vSuivant.MultiLineLabel = true;
            this.vSuivant.Name = "vSuivant";
            this.vSuivant.Size = new System.Drawing.Size(21, 21);
            this.vSuivant.TabIndex = 3;
            this.vSuivant.TabStop = false;
            this.vSuivant.Click += new System.EventHandler(this.vSuivant_Click);
            // 
            // avSimpleMag1
            // 
            this.avSimpleMag1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.avSimpleMag1.BackColor = System.Drawing.SystemColors.Control;
            this.avSimpleMag1.Columns.AddRange(new Listes.BColumnHeader[] {
            this.browseColumnHeaderLibAlerte});
            this.avSimpleMag1.FormSize = new System.Drawing.Size(0, 0);
            this.avSimpleMag1.IgnoreRef = "";
            this.avSimpleMag1.Location = new System.Drawing.Point(108, 0);
            this.avSimpleMag1.Name = "avSimpleMag1";
            this.avSimpleMag1.PreActiveRechereche = false;
            this.avSimpleMag1.Size = new System.Drawing.Size(121, 21);
            this.avSimpleMag1.SqlAddTable = "alerte";
            this.avSimpleMag1.TabIndex = 1;
            this.avSimpleMag1.TableToUse = RenraLix.AvRechFile.table.Alerte;
            this.avSimpleMag1.Titre = "Alertes de stock";
            this.avSimpleMag1.EvFinRecherche += new System.EventHandler(this.avSimpleMag1_ValideSelection);
            this.avSimpleMag1.DataValidated += new System.EventHandler(this.avSimpleMag1_ValideSelection);
            // 
            // browseColumnHeaderLibAlerte
            // 
            this.browseColumnHeaderLibAlerte.ChampSQL = "libelle";
            this.browseColumnHeaderLibAlerte.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderLibAlerte.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeaderLibAlerte.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderLibAlerte.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeaderLibAlerte.IconPackImg = null;
            this.browseColumnHeaderLibAlerte.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeaderLibAlerte.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeaderLibAlerte.Text = "Libellé";
            // 
            // AvAlertes
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.avSimpleMag1);
            this.Controls.Add(this.vSuivant);
            this.Controls.Add(this.vPrecedent);
            this.Controls.Add(this.vCheckBox1);
            this.Name = "AvAlertes";
            this.Size = new System.Drawing.Size(273, 21);
            this.Load += new System.EventHandler(this.AvAlertes_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private MelnoBex.VCheckBox vCheckBox1;
        private MelnoBex.VButton vPrecedent;
        private MelnoBex.VButton vSuivant;
        private RenraLix.AvRechFile avSimpleMag1;
        private Browse.BrowseColumnHeader browseColumnHeaderLibAlerte;

    }
}
