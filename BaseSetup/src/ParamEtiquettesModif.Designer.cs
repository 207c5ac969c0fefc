namespace BaseSetup
{
    partial class ParamEtiquettesModif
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
            this.vGroupMain = new MelnoBex.VGroupBox();
            this.vNumericUpDownDebEdition = new LienSGBDM.UIs.SchemaNumericUpDown();
            this.vNumericUpDownReduc = new LienSGBDM.UIs.SchemaNumericUpDown();
            this.vTextBoxLibelle = new LienSGBDM.UIs.SchemaTextBox();
            this.vLabelLibelle = new MelnoBex.VLabel();
            this.vLabelReduc = new MelnoBex.VLabel();
            this.vLabelDebEdition = new MelnoBex.VLabel();
            this.vNumericUpDownDecalage = new LienSGBDM.UIs.SchemaNumericUpDown();
            this.vLabelDecalage = new MelnoBex.VLabel();
            this.buttonEtq2 = new MelnoBex.VButton();
            this.buttonEtq1 = new MelnoBex.VButton();
            this.buttonEtq3 = new MelnoBex.VButton();
            this.vGroupBox1 = new MelnoBex.VGroupBox();
            this.vGroupMain.SuspendLayout();
            this.vGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // vGroupMain
            // 
            this.vGroupMain.BackColor = System.Drawing.Color.Transparent;
            this.vGroupMain.Controls.Add(this.vNumericUpDownDebEdition);
            this.vGroupMain.Controls.Add(this.vNumericUpDownReduc);
            this.vGroupMain.Controls.Add(this.vTextBoxLibelle);
            this.vGroupMain.Controls.Add(this.vLabelLibelle);
            this.vGroupMain.Controls.Add(this.vLabelReduc);
            this.vGroupMain.Controls.Add(this.vLabelDebEdition);
            this.vGroupMain.Controls.Add(this.vNumericUpDownDecalage);
            this.vGroupMain.Controls.Add(this.vLabelDecalage);
            this.vGroupMain.Location = new System.Drawing.Point(0, 0);
            this.vGroupMain.Name = "vGroupMain";
            this.vGroupMain.Size = new System.Drawing.Size(280, 125);
            this.vGroupMain.TabIndex = 0;
            this.vGroupMain.TabStop = false;
            this.vGroupMain.Text = "Etiquette";
            // 
            // vNumericUpDownDebEdition
            // 
            this.vNumericUpDownDebEdition.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vNumericUpDownDebEdition.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDownDebEdition.Champs = "debut_edition";
            this.vNumericUpDownDebEdition.DecimalPlaces = 4;
            this.vNumericUpDownDebEdition.FileSchema = base.TableSchema;
            this.vNumericUpDownDebEdition.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDownDebEdition.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.vNumericUpDownDebEdition.Location = new System.Drawing.Point(110, 71);
            this.vNumericUpDownDebEdition.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.vNumericUpDownDebEdition.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.vNumericUpDownDebEdition.Name = "vNumericUpDownDebEdition";
            this.vNumericUpDownDebEdition.SelectionLength = 0;
            this.vNumericUpDownDebEdition.SelectionStart = 0;
            this.vNumericUpDownDebEdition.Size = new System.Drawing.Size(164, 21);
            this.vNumericUpDownDebEdition.TabIndex = 5;
            this.vNumericUpDownDebEdition.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.vNumericUpDownDebEdition.ValueDouble = 0D;
            this.vNumericUpDownDebEdition.ValueInt = 0;
            // 
            // vNumericUpDownReduc
            // 
            this.vNumericUpDownReduc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vNumericUpDownReduc.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDownReduc.Champs = "reduction";
            this.vNumericUpDownReduc.DecimalPlaces = 4;
            this.vNumericUpDownReduc.FileSchema = base.TableSchema;
            this.vNumericUpDownReduc.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDownReduc.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.vNumericUpDownReduc.Location = new System.Drawing.Point(110, 44);
            this.vNumericUpDownReduc.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.vNumericUpDownReduc.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.vNumericUpDownReduc.Name = "vNumericUpDownReduc";
            this.vNumericUpDownReduc.SelectionLength = 0;
            this.vNumericUpDownReduc.SelectionStart = 0;
            this.vNumericUpDownReduc.Size = new System.Drawing.Size(164, 21);
            this.vNumericUpDownReduc.TabIndex = 3;
            this.vNumericUpDownReduc.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.vNumericUpDownReduc.ValueDouble = 0D;
            this.vNumericUpDownReduc.ValueInt = 0;
            // 
            // vTextBoxLibelle
            // 
            this.vTextBoxLibelle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vTextBoxLibelle.Champs = "libelle";
            this.vTextBoxLibelle.FileSchema = base.TableSchema;
            this.vTextBoxLibelle.ForceColor = false;
            this.vTextBoxLibelle.Location = new System.Drawing.Point(110, 19);
            this.vTextBoxLibelle.Name = "vTextBoxLibelle";
            this.vTextBoxLibelle.Size = new System.Drawing.Size(164, 20);
            this.vTextBoxLibelle.TabIndex = 1;
            // 
            // vLabelLibelle
            // 
            this.vLabelLibelle.AutoSize = true;
            this.vLabelLibelle.BackColor = System.Drawing.Color.Transparent;
            this.vLabelLibelle.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelLibelle.Location = new System.Drawing.Point(6, 22);
            this.vLabelLibelle.Name = "vLabelLibelle";
            this.vLabelLibelle.Size = new System.Drawing.Size(37, 13);
            this.vLabelLibelle.TabIndex = 0;
            this.vLabelLibelle.Text = "&Libellé";
            this.vLabelLibelle.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // vLabelReduc
            // 
            this.vLabelReduc.AutoSize = true;
            this.vLabelReduc.BackColor = System.Drawing.Color.Transparent;
            this.vLabelReduc.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelReduc.Location = new System.Drawing.Point(6, 49);
            this.vLabelReduc.Name = "vLabelReduc";
            this.vLabelReduc.Size = new System.Drawing.Size(77, 13);
            this.vLabelReduc.TabIndex = 2;
            this.vLabelReduc.Text = "% de &réduction";
            this.vLabelReduc.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // vLabelDebEdition
            // 
            this.vLabelDebEdition.AutoSize = true;
            this.vLabelDebEdition.BackColor = System.Drawing.Color.Transparent;
            this.vLabelDebEdition.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelDebEdition.Location = new System.Drawing.Point(6, 74);
            this.vLabelDebEdition.Name = "vLabelDebEdition";
            this.vLabelDebEdition.Size = new System.Drawing.Size(89, 13);
            this.vLabelDebEdition.TabIndex = 4;
            this.vLabelDebEdition.Text = "&Début de l\'édition";
            this.vLabelDebEdition.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // vNumericUpDownDecalage
            // 
            this.vNumericUpDownDecalage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vNumericUpDownDecalage.BackColor = System.Drawing.SystemColors.Window;
            this.vNumericUpDownDecalage.Champs = "decalage";
            this.vNumericUpDownDecalage.FileSchema = base.TableSchema;
            this.vNumericUpDownDecalage.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNumericUpDownDecalage.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.vNumericUpDownDecalage.Location = new System.Drawing.Point(110, 97);
            this.vNumericUpDownDecalage.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.vNumericUpDownDecalage.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.vNumericUpDownDecalage.Name = "vNumericUpDownDecalage";
            this.vNumericUpDownDecalage.SelectionLength = 0;
            this.vNumericUpDownDecalage.SelectionStart = 0;
            this.vNumericUpDownDecalage.Size = new System.Drawing.Size(164, 20);
            this.vNumericUpDownDecalage.TabIndex = 7;
            this.vNumericUpDownDecalage.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.vNumericUpDownDecalage.ValueDouble = 0D;
            this.vNumericUpDownDecalage.ValueInt = 0;
            // 
            // vLabelDecalage
            // 
            this.vLabelDecalage.AutoSize = true;
            this.vLabelDecalage.BackColor = System.Drawing.Color.Transparent;
            this.vLabelDecalage.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelDecalage.Location = new System.Drawing.Point(6, 100);
            this.vLabelDecalage.Name = "vLabelDecalage";
            this.vLabelDecalage.Size = new System.Drawing.Size(53, 13);
            this.vLabelDecalage.TabIndex = 6;
            this.vLabelDecalage.Text = "Dé&calage";
            // 
            // buttonEtq2
            // 
            this.buttonEtq2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonEtq2.IconSize = 32;
            this.buttonEtq2.ImageFromIconPack = null;
            this.buttonEtq2.Location = new System.Drawing.Point(106, 19);
            this.buttonEtq2.MultiLineLabel = true;
            this.buttonEtq2.Name = "buttonEtq2";
            this.buttonEtq2.Size = new System.Drawing.Size(83, 23);
            this.buttonEtq2.TabIndex = 1;
            this.buttonEtq2.Text = "&Solde";
            this.vToolTip.SetToolTip(this.buttonEtq2, "Accède au module de configuration de l\'étiquette");
            this.buttonEtq2.UseVisualStyleBackColor = true;
            this.buttonEtq2.Click += new System.EventHandler(this.buttonEtq2_Click);
            // 
            // buttonEtq1
            // 
            this.buttonEtq1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonEtq1.IconSize = 32;
            this.buttonEtq1.ImageFromIconPack = null;
            this.buttonEtq1.Location = new System.Drawing.Point(9, 19);
            this.buttonEtq1.MultiLineLabel = true;
            this.buttonEtq1.Name = "buttonEtq1";
            this.buttonEtq1.Size = new System.Drawing.Size(95, 23);
            this.buttonEtq1.TabIndex = 0;
            this.buttonEtq1.Text = "&Normal";
            this.vToolTip.SetToolTip(this.buttonEtq1, "Accède au module de configuration de l\'étiquette");
            this.buttonEtq1.UseVisualStyleBackColor = true;
            this.buttonEtq1.Click += new System.EventHandler(this.buttonEtq1_Click);
            // 
            // buttonEtq3
            // 
            this.buttonEtq3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonEtq3.IconSize = 32;
            this.buttonEtq3.ImageFromIconPack = null;
            this.buttonEtq3.Location = new System.Drawing.Point(191, 19);
            this.buttonEtq3.MultiLineLabel = true;
            this.buttonEtq3.Name = "buttonEtq3";
            this.buttonEtq3.Size = new System.Drawing.Size(83, 23);
            this.buttonEtq3.TabIndex = 2;
            this.buttonEtq3.Text = "2ème s&olde";
            this.vToolTip.SetToolTip(this.buttonEtq3, "Accède au module de configuration de l\'étiquette");
            this.buttonEtq3.UseVisualStyleBackColor = true;
            this.buttonEtq3.Click += new System.EventHandler(this.buttonEtq3_Click);
            // 
            // vGroupBox1
            // 
            this.vGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox1.Controls.Add(this.buttonEtq3);
            this.vGroupBox1.Controls.Add(this.buttonEtq2);
            this.vGroupBox1.Controls.Add(this.buttonEtq1);
            this.vGroupBox1.Location = new System.Drawing.Point(0, 131);
            this.vGroupBox1.Name = "vGroupBox1";
            this.vGroupBox1.Size = new System.Drawing.Size(280, 48);
            this.vGroupBox1.TabIndex = 1;
            this.vGroupBox1.TabStop = false;
            this.vGroupBox1.Text = "Conception des étiquettes";
            // 
            // ParamEtiquettesModif
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.vGroupBox1);
            this.Controls.Add(this.vGroupMain);
            this.IdTable = "no_etiquette";
            this.Name = "ParamEtiquettesModif";
            this.Size = new System.Drawing.Size(280, 179);
            this.SqlSelect = "no_etiquette, libelle, reduction, debut_edition, decalage, xml_def, typeetiquett" +
                "e FROM etiquette";
            this.vGroupMain.ResumeLayout(false);
            this.vGroupMain.PerformLayout();
            this.vGroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private MelnoBex.VButton buttonEtq2;
        private MelnoBex.VButton buttonEtq1;
        private MelnoBex.VButton buttonEtq3;
        private MelnoBex.VGroupBox vGroupBox1;
        private MelnoBex.VGroupBox vGroupMain;
        private LienSGBDM.UIs.SchemaTextBox vTextBoxLibelle;
        private MelnoBex.VLabel vLabelLibelle;
        private MelnoBex.VLabel vLabelReduc;
        private MelnoBex.VLabel vLabelDebEdition;
        private LienSGBDM.UIs.SchemaNumericUpDown vNumericUpDownDecalage;
        private MelnoBex.VLabel vLabelDecalage;
        private LienSGBDM.UIs.SchemaNumericUpDown vNumericUpDownReduc;
        private LienSGBDM.UIs.SchemaNumericUpDown vNumericUpDownDebEdition;
    }
}
