namespace iCatalog.PluginsBaseSetup
{
    partial class Critmod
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

		#region Code généré par le Concepteur de composants

		/// <summary> 
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.vGroupBoxSI = new MelnoBex.VGroupBox();
            this.avDateNewUntil = new ObnoTor.AvDate();
            this.vLabel4 = new MelnoBex.VLabel();
            this.vTextBox1 = new MelnoBex.VTextBox();
            this.vLabel2 = new MelnoBex.VLabel();
            this.vCheckBoxAlwaysStock = new MelnoBex.VCheckBox();
            this.vCheckBox1 = new MelnoBex.VCheckBox();
            this.vLabel1 = new MelnoBex.VLabel();
            this.vTextBoxDescription = new MelnoBex.VTextBox();
            this.vExplainations2 = new MelnoBex.Templates.VExplainations();
            this.vLabel3 = new MelnoBex.VLabel();
            this.schemaTextBoxLibelle = new LienSGBDM.UIs.SchemaTextBox();
            this.fileSchema1 = new LienSGBDM.UIs.FileSchema(this.components);
            this.avRechFileSite = new RenraLix.AvRechFile();
            this.vExplainations1 = new MelnoBex.Templates.VExplainations();
            this.vGroupBoxSI.SuspendLayout();
            this.SuspendLayout();
            // 
            // vGroupBoxSI
            // 
            this.vGroupBoxSI.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBoxSI.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxSI.Controls.Add(this.avDateNewUntil);
            this.vGroupBoxSI.Controls.Add(this.vLabel4);
            this.vGroupBoxSI.Controls.Add(this.vTextBox1);
            this.vGroupBoxSI.Controls.Add(this.vLabel2);
            this.vGroupBoxSI.Controls.Add(this.vCheckBoxAlwaysStock);
            this.vGroupBoxSI.Controls.Add(this.vCheckBox1);
            this.vGroupBoxSI.Controls.Add(this.vLabel1);
            this.vGroupBoxSI.Controls.Add(this.vTextBoxDescription);
            this.vGroupBoxSI.Controls.Add(this.vExplainations2);
            this.vGroupBoxSI.Controls.Add(this.vLabel3);
            this.vGroupBoxSI.Controls.Add(this.schemaTextBoxLibelle);
            this.vGroupBoxSI.Location = new System.Drawing.Point(9, 53);
            this.vGroupBoxSI.Name = "vGroupBoxSI";
            this.vGroupBoxSI.Size = new System.Drawing.Size(417, 320);
            this.vGroupBoxSI.TabIndex = 2;
            this.vGroupBoxSI.TabStop = false;
            this.vGroupBoxSI.Text = "Informations catalogue";
            // 
            // avDateNewUntil
            // 
            this.avDateNewUntil.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.avDateNewUntil.BackColor = System.Drawing.SystemColors.Control;
            this.avDateNewUntil.DateMin = null;
            this.avDateNewUntil.Location = new System.Drawing.Point(310, 38);
            this.avDateNewUntil.Name = "avDateNewUntil";
            this.avDateNewUntil.Size = new System.Drawing.Size(101, 21);
            this.avDateNewUntil.TabIndex = 3;
            this.vToolTip.SetToolTip(this.avDateNewUntil, "Date jusqu\'à laquelle ce produit est considéré comme nouveau par le site internet");
            this.avDateNewUntil.DataChanged += new System.EventHandler(this.avDateNewUntil_DataChanged);
            // 
            // vLabel4
            // 
            this.vLabel4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabel4.BackColor = System.Drawing.Color.Transparent;
            this.vLabel4.Location = new System.Drawing.Point(265, 10);
            this.vLabel4.Name = "vLabel4";
            this.vLabel4.Size = new System.Drawing.Size(146, 28);
            this.vLabel4.TabIndex = 2;
            this.vLabel4.Text = "Présenter comme nouveau jusqu\'au :";
            // 
            // vTextBox1
            // 
            this.vTextBox1.AcceptsReturn = true;
            this.vTextBox1.AcceptsTab = true;
            this.vTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBox1.ForceColor = false;
            this.vTextBox1.Location = new System.Drawing.Point(6, 129);
            this.vTextBox1.Name = "vTextBox1";
            this.vTextBox1.Size = new System.Drawing.Size(405, 20);
            this.vTextBox1.TabIndex = 8;
            this.vTextBox1.TextChanged += new System.EventHandler(this.vTextBox1_TextChanged);
            // 
            // vLabel2
            // 
            this.vLabel2.AutoSize = true;
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(5, 113);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(136, 13);
            this.vLabel2.TabIndex = 7;
            this.vLabel2.Text = "&Résumé (indexation/SEO) :";
            // 
            // vCheckBoxAlwaysStock
            // 
            this.vCheckBoxAlwaysStock.AutoSize = true;
            this.vCheckBoxAlwaysStock.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxAlwaysStock.ImageFromIconPack = null;
            this.vCheckBoxAlwaysStock.Location = new System.Drawing.Point(6, 42);
            this.vCheckBoxAlwaysStock.Name = "vCheckBoxAlwaysStock";
            this.vCheckBoxAlwaysStock.Size = new System.Drawing.Size(185, 17);
            this.vCheckBoxAlwaysStock.TabIndex = 1;
            this.vCheckBoxAlwaysStock.Text = "Toujours présenter avec du stock";
            this.vCheckBoxAlwaysStock.UseVisualStyleBackColor = true;
            this.vCheckBoxAlwaysStock.CheckedChanged += new System.EventHandler(this.vCheckBoxAlwaysStock_CheckedChanged);
            // 
            // vCheckBox1
            // 
            this.vCheckBox1.AutoSize = true;
            this.vCheckBox1.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBox1.ImageFromIconPack = null;
            this.vCheckBox1.Location = new System.Drawing.Point(6, 19);
            this.vCheckBox1.Name = "vCheckBox1";
            this.vCheckBox1.Size = new System.Drawing.Size(190, 17);
            this.vCheckBox1.TabIndex = 0;
            this.vCheckBox1.Text = "&Publier ce critère sur le site internet";
            this.vCheckBox1.UseVisualStyleBackColor = true;
            this.vCheckBox1.CheckedChanged += new System.EventHandler(this.vCheckBox1_CheckedChanged);
            // 
            // vLabel1
            // 
            this.vLabel1.AutoSize = true;
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(6, 73);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(43, 13);
            this.vLabel1.TabIndex = 4;
            this.vLabel1.Text = "&Libellé :";
            // 
            // vTextBoxDescription
            // 
            this.vTextBoxDescription.AcceptsReturn = true;
            this.vTextBoxDescription.AcceptsTab = true;
            this.vTextBoxDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBoxDescription.ForceColor = false;
            this.vTextBoxDescription.Location = new System.Drawing.Point(6, 168);
            this.vTextBoxDescription.Multiline = true;
            this.vTextBoxDescription.Name = "vTextBoxDescription";
            this.vTextBoxDescription.Size = new System.Drawing.Size(405, 146);
            this.vTextBoxDescription.TabIndex = 10;
            this.vTextBoxDescription.TextChanged += new System.EventHandler(this.vTextBoxDescription_TextChanged);
            // 
            // vExplainations2
            // 
            this.vExplainations2.BackColor = System.Drawing.Color.Transparent;
            this.vExplainations2.ColorFix = true;
            this.vExplainations2.ForeColor = System.Drawing.SystemColors.Highlight;
            this.vExplainations2.Image = null;
            this.vExplainations2.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.vExplainations2.Location = new System.Drawing.Point(109, 74);
            this.vExplainations2.Name = "vExplainations2";
            this.vExplainations2.Size = new System.Drawing.Size(257, 13);
            this.vExplainations2.TabIndex = 5;
            this.vExplainations2.Text = "Ne pas renseigner pour réutiliser celui du critère";
            this.vExplainations2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vLabel3
            // 
            this.vLabel3.AutoSize = true;
            this.vLabel3.BackColor = System.Drawing.Color.Transparent;
            this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel3.Location = new System.Drawing.Point(6, 152);
            this.vLabel3.Name = "vLabel3";
            this.vLabel3.Size = new System.Drawing.Size(69, 13);
            this.vLabel3.TabIndex = 9;
            this.vLabel3.Text = "&Description : ";
            // 
            // schemaTextBoxLibelle
            // 
            this.schemaTextBoxLibelle.Affichage = LienSGBDM.UIs.SchemaTextBox.TAffichage.Normal;
            this.schemaTextBoxLibelle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.schemaTextBoxLibelle.Champs = "libelle";
            this.schemaTextBoxLibelle.FileSchema = this.fileSchema1;
            this.schemaTextBoxLibelle.ForceColor = false;
            this.schemaTextBoxLibelle.Location = new System.Drawing.Point(6, 90);
            this.schemaTextBoxLibelle.Name = "schemaTextBoxLibelle";
            this.schemaTextBoxLibelle.Size = new System.Drawing.Size(405, 20);
            this.schemaTextBoxLibelle.TabIndex = 6;
            this.schemaTextBoxLibelle.TextChanged += new System.EventHandler(this.schemaTextBoxLibelle_TextChanged);
            // 
            // fileSchema1
            // 
            this.fileSchema1.Table = "si_critmod";
            // 
            // avRechFileSite
            // 
            this.avRechFileSite.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.avRechFileSite.BackColor = System.Drawing.SystemColors.Control;
            this.avRechFileSite.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFileSite.IgnoreRef = "";
            this.avRechFileSite.Location = new System.Drawing.Point(6, 26);
            this.avRechFileSite.Name = "avRechFileSite";
            this.avRechFileSite.PreActiveRechereche = false;
            this.avRechFileSite.Size = new System.Drawing.Size(335, 21);
            this.avRechFileSite.SqlAddTable = "si_site";
            this.avRechFileSite.SqlChampDeReference = "no_si_site";
            this.avRechFileSite.TabIndex = 1;
            this.avRechFileSite.TableToUse = RenraLix.AvRechFile.table.SiteInternet;
            this.avRechFileSite.Titre = "";
            this.avRechFileSite.DataValidated += new System.EventHandler(this.avRechFileSite_DataValidated);
            // 
            // vExplainations1
            // 
            this.vExplainations1.BackColor = System.Drawing.Color.Transparent;
            this.vExplainations1.ColorFix = true;
            this.vExplainations1.ForeColor = System.Drawing.SystemColors.Highlight;
            this.vExplainations1.Image = null;
            this.vExplainations1.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.vExplainations1.Location = new System.Drawing.Point(3, 5);
            this.vExplainations1.Name = "vExplainations1";
            this.vExplainations1.Size = new System.Drawing.Size(356, 18);
            this.vExplainations1.TabIndex = 0;
            this.vExplainations1.Text = "Vous souhaitez modifier les informations du site internet suivant :";
            this.vExplainations1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Critmod
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.vExplainations1);
            this.Controls.Add(this.avRechFileSite);
            this.Controls.Add(this.vGroupBoxSI);
            this.Name = "Critmod";
            this.Size = new System.Drawing.Size(434, 384);
            this.Titre = "Informations Internet";
            this.vGroupBoxSI.ResumeLayout(false);
            this.vGroupBoxSI.PerformLayout();
            this.ResumeLayout(false);

        }

		#endregion

        private MelnoBex.VGroupBox vGroupBoxSI;
        private RenraLix.AvRechFile avRechFileSite;
        private MelnoBex.Templates.VExplainations vExplainations1;
        private LienSGBDM.UIs.FileSchema fileSchema1;
        private LienSGBDM.UIs.SchemaTextBox schemaTextBoxLibelle;
        private MelnoBex.Templates.VExplainations vExplainations2;
        private MelnoBex.VLabel vLabel3;
        private MelnoBex.VLabel vLabel1;
        private MelnoBex.VTextBox vTextBoxDescription;
        private MelnoBex.VCheckBox vCheckBox1;
        private MelnoBex.VCheckBox vCheckBoxAlwaysStock;
        private MelnoBex.VTextBox vTextBox1;
        private MelnoBex.VLabel vLabel2;
        private MelnoBex.VLabel vLabel4;
        private ObnoTor.AvDate avDateNewUntil;
    }
}
