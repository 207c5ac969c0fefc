namespace Referencier.Parametrages
{
    partial class FiltreChamp
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private MelnoBex.Templates.VButtonTemplate vAnnulation;
        private MelnoBex.Templates.VButtonTemplate vOk;
        private Referencier.Objects.BFiltres bFilter;
        private Listes.BColumnHeader bReferencier;
        private Listes.BColumnHeader bRefRensaren;
        private MelnoBex.VCheckBox vInterChamp;
        private MelnoBex.VGroupBox vGroupInterChamp;
        private MelnoBex.VLabel vLabel2;
        private MelnoBex.VTextBox vSepChar;
        private MelnoBex.VNumericUpDown vColonne;
        private MelnoBex.VLabel vLabel1;

        private MelnoBex.VCheckBox vFiltre;
        private Referencier.Objects.BSuppFiltre bFiltreSupp;
        private Listes.BColumnHeader bColumnHeader1;
         
        private MelnoBex.Templates.VButtonTemplate vSupp1;
        private MelnoBex.Templates.VButtonTemplate vSupp2;
        private MelnoBex.VTabControl vTabControl1;
        private MelnoBex.VTabPage vTabPage1;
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
            this.vAnnulation = new MelnoBex.Templates.VButtonTemplate();
            this.vOk = new MelnoBex.Templates.VButtonTemplate();
            this.vInterChamp = new MelnoBex.VCheckBox();
            this.vGroupInterChamp = new MelnoBex.VGroupBox();
            this.vLabel2 = new MelnoBex.VLabel();
            this.vSepChar = new MelnoBex.VTextBox();
            this.vColonne = new MelnoBex.VNumericUpDown();
            this.vLabel1 = new MelnoBex.VLabel();
            this.vFiltre = new MelnoBex.VCheckBox();
            this.vSupp1 = new MelnoBex.Templates.VButtonTemplate();
            this.vSupp2 = new MelnoBex.Templates.VButtonTemplate();
            this.vTabControl1 = new MelnoBex.VTabControl();
            this.vTabPage1 = new MelnoBex.VTabPage();
            this.bFilter = new Referencier.Objects.BFiltres();
            this.bReferencier = new Listes.BColumnHeader();
            this.bRefRensaren = new Listes.BColumnHeader();
            this.bFiltreSupp = new Referencier.Objects.BSuppFiltre();
            this.bColumnHeader1 = new Listes.BColumnHeader();
            this.vGroupInterChamp.SuspendLayout();
            this.vTabControl1.SuspendLayout();
            this.vTabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // vAnnulation
            // 
            this.vAnnulation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vAnnulation.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
            this.vAnnulation.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vAnnulation.IconSize = 32;
            this.vAnnulation.Image = null;
            this.vAnnulation.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vAnnulation.ImageFromIconPack = "Annuler";
            this.vAnnulation.Location = new System.Drawing.Point(495, 277);
            this.vAnnulation.MultiLineLabel = true;
            this.vAnnulation.Name = "vAnnulation";
            this.vAnnulation.Size = new System.Drawing.Size(75, 23);
            this.vAnnulation.TabIndex = 7;
            this.vAnnulation.Text = "&Annuler";
            this.vToolTip.SetToolTip(this.vAnnulation, "Annule la modification des données et revient aux valeurs précédentes");
            this.vAnnulation.UseVisualStyleBackColor = true;
            this.vAnnulation.Click += new System.EventHandler(this.vAnnulation_Click);
            // 
            // vOk
            // 
            this.vOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vOk.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
            this.vOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.vOk.IconSize = 32;
            this.vOk.Image = null;
            this.vOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vOk.ImageFromIconPack = "Ok";
            this.vOk.Location = new System.Drawing.Point(414, 277);
            this.vOk.MultiLineLabel = true;
            this.vOk.Name = "vOk";
            this.vOk.Size = new System.Drawing.Size(75, 23);
            this.vOk.TabIndex = 6;
            this.vOk.Text = "&Valider";
            this.vToolTip.SetToolTip(this.vOk, "Valide les modifications et ferme la fenêtre");
            this.vOk.UseVisualStyleBackColor = true;
            this.vOk.Click += new System.EventHandler(this.vOk_Click);
            // 
            // vInterChamp
            // 
            this.vInterChamp.AutoSize = true;
            this.vInterChamp.BackColor = System.Drawing.Color.Transparent;
            this.vInterChamp.ImageFromIconPack = null;
            this.vInterChamp.Location = new System.Drawing.Point(330, 12);
            this.vInterChamp.Name = "vInterChamp";
            this.vInterChamp.Size = new System.Drawing.Size(136, 17);
            this.vInterChamp.TabIndex = 1;
            this.vInterChamp.Text = "Séparateur inter-champ";
            this.vToolTip.SetToolTip(this.vInterChamp, "");
            this.vInterChamp.UseVisualStyleBackColor = true;
            this.vInterChamp.CheckedChanged += new System.EventHandler(this.vInterChamp_CheckedChanged);
            // 
            // vGroupInterChamp
            // 
            this.vGroupInterChamp.BackColor = System.Drawing.Color.Transparent;
            this.vGroupInterChamp.Controls.Add(this.vLabel2);
            this.vGroupInterChamp.Controls.Add(this.vSepChar);
            this.vGroupInterChamp.Controls.Add(this.vColonne);
            this.vGroupInterChamp.Controls.Add(this.vLabel1);
            this.vGroupInterChamp.Enabled = false;
            this.vGroupInterChamp.Location = new System.Drawing.Point(342, 21);
            this.vGroupInterChamp.Name = "vGroupInterChamp";
            this.vGroupInterChamp.Size = new System.Drawing.Size(228, 67);
            this.vGroupInterChamp.TabIndex = 2;
            this.vGroupInterChamp.TabStop = false;
            this.vToolTip.SetToolTip(this.vGroupInterChamp, "");
            // 
            // vLabel2
            // 
            this.vLabel2.AutoSize = true;
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(6, 35);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(46, 13);
            this.vLabel2.TabIndex = 2;
            this.vLabel2.Text = "Colonne";
            this.vToolTip.SetToolTip(this.vLabel2, "");
            // 
            // vSepChar
            // 
            this.vSepChar.ForceColor = false;
            this.vSepChar.Location = new System.Drawing.Point(140, 9);
            this.vSepChar.Name = "vSepChar";
            this.vSepChar.Size = new System.Drawing.Size(82, 20);
            this.vSepChar.TabIndex = 1;
            this.vToolTip.SetToolTip(this.vSepChar, "");
            // 
            // vColonne
            // 
            this.vColonne.BackColor = System.Drawing.SystemColors.Window;
            this.vColonne.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vColonne.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.vColonne.Location = new System.Drawing.Point(140, 35);
            this.vColonne.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.vColonne.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.vColonne.Name = "vColonne";
            this.vColonne.SelectionLength = 0;
            this.vColonne.SelectionStart = 0;
            this.vColonne.Size = new System.Drawing.Size(82, 21);
            this.vColonne.TabIndex = 3;
            this.vToolTip.SetToolTip(this.vColonne, "");
            this.vColonne.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.vColonne.ValueDouble = 0;
            this.vColonne.ValueInt = 0;
            // 
            // vLabel1
            // 
            this.vLabel1.AutoSize = true;
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(6, 12);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(128, 13);
            this.vLabel1.TabIndex = 0;
            this.vLabel1.Text = "Caractères de séparation ";
            this.vToolTip.SetToolTip(this.vLabel1, "");
            // 
            // vFiltre
            // 
            this.vFiltre.AutoSize = true;
            this.vFiltre.BackColor = System.Drawing.Color.Transparent;
            this.vFiltre.ImageFromIconPack = null;
            this.vFiltre.Location = new System.Drawing.Point(330, 94);
            this.vFiltre.Name = "vFiltre";
            this.vFiltre.Size = new System.Drawing.Size(53, 17);
            this.vFiltre.TabIndex = 3;
            this.vFiltre.Text = "Filtres";
            this.vToolTip.SetToolTip(this.vFiltre, "");
            this.vFiltre.UseVisualStyleBackColor = true;
            this.vFiltre.CheckedChanged += new System.EventHandler(this.vFiltre_CheckedChanged);
            // 
            // vSupp1
            // 
            this.vSupp1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vSupp1.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Delete;
            this.vSupp1.Enabled = false;
            this.vSupp1.IconSize = 32;
            this.vSupp1.Image = null;
            this.vSupp1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vSupp1.ImageFromIconPack = "Supprimer";
            this.vSupp1.Location = new System.Drawing.Point(342, 248);
            this.vSupp1.MultiLineLabel = true;
            this.vSupp1.Name = "vSupp1";
            this.vSupp1.Size = new System.Drawing.Size(83, 23);
            this.vSupp1.TabIndex = 5;
            this.vSupp1.Text = "&Supprimer";
            this.vToolTip.SetToolTip(this.vSupp1, "Supprime l\'enregistrement actuellement sélectionné");
            this.vSupp1.UseVisualStyleBackColor = true;
            this.vSupp1.EnabledChanged += new System.EventHandler(this.vSupp1_EnabledChanged);
            // 
            // vSupp2
            // 
            this.vSupp2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vSupp2.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Delete;
            this.vSupp2.IconSize = 32;
            this.vSupp2.Image = null;
            this.vSupp2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vSupp2.ImageFromIconPack = "Supprimer";
            this.vSupp2.Location = new System.Drawing.Point(0, 210);
            this.vSupp2.MultiLineLabel = true;
            this.vSupp2.Name = "vSupp2";
            this.vSupp2.Size = new System.Drawing.Size(83, 23);
            this.vSupp2.TabIndex = 1;
            this.vSupp2.Text = "&Supprimer";
            this.vToolTip.SetToolTip(this.vSupp2, "Supprime l\'enregistrement actuellement sélectionné");
            this.vSupp2.UseVisualStyleBackColor = true;
            // 
            // vTabControl1
            // 
            this.vTabControl1.Controls.Add(this.vTabPage1);
            this.vTabControl1.Location = new System.Drawing.Point(12, 12);
            this.vTabControl1.Name = "vTabControl1";
            this.vTabControl1.SelectedIndex = 0;
            this.vTabControl1.Size = new System.Drawing.Size(312, 259);
            this.vTabControl1.TabIndex = 0;
            this.vToolTip.SetToolTip(this.vTabControl1, "");
            // 
            // vTabPage1
            // 
            this.vTabPage1.Controls.Add(this.bFilter);
            this.vTabPage1.Controls.Add(this.vSupp2);
            this.vTabPage1.Location = new System.Drawing.Point(4, 22);
            this.vTabPage1.Name = "vTabPage1";
            this.vTabPage1.Size = new System.Drawing.Size(304, 233);
            this.vTabPage1.TabIndex = 0;
            this.vTabPage1.Text = "Conversion de référence";
            this.vToolTip.SetToolTip(this.vTabPage1, "");
            // 
            // bFilter
            // 
            this.bFilter.ActiveLecture = false;
            this.bFilter.AllowDrop = true;
            this.bFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bFilter.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.bFilter.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.bFilter.BCreer = null;
            this.bFilter.BModifier = null;
            this.bFilter.BSelect = null;
            this.bFilter.BSupprimer = this.vSupp2;
            this.bFilter.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.bFilter.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.bFilter.ColorGrille = System.Drawing.Color.LightGray;
            this.bFilter.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.bFilter.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.bFilter.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.bFilter.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.bFilter.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bReferencier,
            this.bRefRensaren});
            this.bFilter.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.bFilter.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.bFilter.Liste = null;
            this.bFilter.Location = new System.Drawing.Point(0, 0);
            this.bFilter.Name = "bFilter";
            this.bFilter.Quarantaine = false;
            this.bFilter.SaisieBox = true;
            this.bFilter.SelectNiveauTree = 0;
            this.bFilter.Size = new System.Drawing.Size(304, 204);
            this.bFilter.TabIndex = 0;
            this.bFilter.TailleHeader = 20;
            this.bFilter.Tailleligne = 18;
            this.bFilter.TailleSupHeader = 20;
            this.bFilter.Text = "bListView1";
            this.vToolTip.SetToolTip(this.bFilter, "");
            this.bFilter.TreeColumn = null;
            this.bFilter.TypeFormSaisie = "";
            this.bFilter.ValideEdit += new Listes.BListView.PEdit(this.bFilter_ValideEdit);
            // 
            // bReferencier
            // 
            this.bReferencier.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bReferencier.ColForeColor = System.Drawing.Color.Black;
            this.bReferencier.ColonneEdit = true;
            this.bReferencier.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bReferencier.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bReferencier.IconPackImg = null;
            this.bReferencier.ListView = this.bFilter;
            this.bReferencier.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bReferencier.PosIndex = 0;
            this.bReferencier.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bReferencier.Text = "Référencier";
            this.bReferencier.Width = 120;
            // 
            // bRefRensaren
            // 
            this.bRefRensaren.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bRefRensaren.ColForeColor = System.Drawing.Color.Black;
            this.bRefRensaren.ColonneEdit = true;
            this.bRefRensaren.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bRefRensaren.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bRefRensaren.IconPackImg = null;
            this.bRefRensaren.ListView = this.bFilter;
            this.bRefRensaren.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bRefRensaren.PosIndex = 1;
            this.bRefRensaren.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bRefRensaren.Text = "Référence rensaren";
            this.bRefRensaren.Width = 120;
            // 
            // bFiltreSupp
            // 
            this.bFiltreSupp.ActiveLecture = false;
            this.bFiltreSupp.AllowDrop = true;
            this.bFiltreSupp.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.bFiltreSupp.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.bFiltreSupp.BCreer = null;
            this.bFiltreSupp.BModifier = null;
            this.bFiltreSupp.BSelect = null;
            this.bFiltreSupp.BSupprimer = this.vSupp1;
            this.bFiltreSupp.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.bFiltreSupp.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.bFiltreSupp.ColorGrille = System.Drawing.Color.LightGray;
            this.bFiltreSupp.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.bFiltreSupp.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.bFiltreSupp.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.bFiltreSupp.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.bFiltreSupp.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColumnHeader1});
            this.bFiltreSupp.Enabled = false;
            this.bFiltreSupp.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.bFiltreSupp.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.bFiltreSupp.Liste = null;
            this.bFiltreSupp.Location = new System.Drawing.Point(342, 115);
            this.bFiltreSupp.Name = "bFiltreSupp";
            this.bFiltreSupp.Quarantaine = false;
            this.bFiltreSupp.SaisieBox = true;
            this.bFiltreSupp.SelectNiveauTree = 0;
            this.bFiltreSupp.Size = new System.Drawing.Size(228, 127);
            this.bFiltreSupp.TabIndex = 4;
            this.bFiltreSupp.TailleHeader = 20;
            this.bFiltreSupp.Tailleligne = 18;
            this.bFiltreSupp.TailleSupHeader = 20;
            this.vToolTip.SetToolTip(this.bFiltreSupp, "");
            this.bFiltreSupp.TreeColumn = null;
            this.bFiltreSupp.TypeFormSaisie = "";
            this.bFiltreSupp.ValideEdit += new Listes.BListView.PEdit(this.bFiltreSupp_ValideEdit);
            this.bFiltreSupp.ApresConstructionListe += new Listes.EventBrowse(this.bFiltreSupp_ApresConstructionListe);
            // 
            // bColumnHeader1
            // 
            this.bColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader1.ColonneEdit = true;
            this.bColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader1.IconPackImg = null;
            this.bColumnHeader1.ListView = this.bFiltreSupp;
            this.bColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader1.PosIndex = 0;
            this.bColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.Text = "Texte à supprimer";
            this.bColumnHeader1.Width = 150;
            // 
            // FiltreChamp
            // 
            this.AcceptButton = this.vOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.vAnnulation;
            this.ClientSize = new System.Drawing.Size(582, 312);
            this.Controls.Add(this.vTabControl1);
            this.Controls.Add(this.vSupp1);
            this.Controls.Add(this.bFiltreSupp);
            this.Controls.Add(this.vFiltre);
            this.Controls.Add(this.vInterChamp);
            this.Controls.Add(this.vGroupInterChamp);
            this.Controls.Add(this.vOk);
            this.Controls.Add(this.vAnnulation);
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(598, 348);
            this.Name = "FiltreChamp";
            this.Text = "Filtre de champs";
            this.vToolTip.SetToolTip(this, "");
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FiltreChamp_FormClosed);
            this.vGroupInterChamp.ResumeLayout(false);
            this.vGroupInterChamp.PerformLayout();
            this.vTabControl1.ResumeLayout(false);
            this.vTabPage1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
