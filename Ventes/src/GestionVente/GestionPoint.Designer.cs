namespace Ventes.GestionVente
{
    // ReSharper disable All
    partial class GestionPoint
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
            this.vCancel = new MelnoBex.Templates.VButtonTemplate();
            this.vValiditer = new MelnoBex.Templates.VButtonTemplate();
            this.vTabControl1 = new MelnoBex.VTabControl();
            this.vTabPage1 = new MelnoBex.VTabPage();
            this.vCheckBox11 = new MelnoBex.VCheckBox();
            this.ListPointMontant = new Listes.BListView();
            this.bMontant = new Listes.BColumnHeader();
            this.bPoint = new Listes.BColumnHeader();
            this.bUnite = new Listes.BColumnHeader();
            this.vTabPage2 = new MelnoBex.VTabPage();
            this.vLabel3 = new MelnoBex.VLabel();
            this.controlCode1 = new LectureCodeBarres.ControlCode();
            this.fileCode = new LienSGBDM.UIs.FileSchema(this.components);
            this.TWListePointCadeaux = new Listes.ListeAvecBouton();
            this.bColumnHeader17 = new Listes.BColumnHeader();
            this.bColumnHeader10 = new Listes.BColumnHeader();
            this.bColumnHeader2 = new Listes.BColumnHeader();
            this.vGroupBox1 = new MelnoBex.VGroupBox();
            this.vLabel2 = new MelnoBex.VLabel();
            this.vLabel1 = new MelnoBex.VLabel();
            this.vTabControl1.SuspendLayout();
            this.vTabPage1.SuspendLayout();
            this.vTabPage2.SuspendLayout();
            this.vGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // vCancel
            // 
            this.vCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vCancel.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
            this.vCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vCancel.IconSize = 32;
            this.vCancel.Image = null;
            this.vCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vCancel.ImageFromIconPack = "Annuler";
            this.vCancel.Location = new System.Drawing.Point(369, 293);
            this.vCancel.MultiLineLabel = true;
            this.vCancel.Name = "vCancel";
            this.vCancel.Size = new System.Drawing.Size(75, 23);
            this.vCancel.TabIndex = 3;
            this.vCancel.Text = "&Annuler";
            this.vToolTip.SetToolTip(this.vCancel, "Annule la modification des données et revient aux valeurs précédentes");
            this.vCancel.UseVisualStyleBackColor = true;
            this.vCancel.Click += new System.EventHandler(this.vCancel_Click);
            // 
            // vValiditer
            // 
            this.vValiditer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vValiditer.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
            this.vValiditer.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.vValiditer.IconSize = 32;
            this.vValiditer.Image = null;
            this.vValiditer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vValiditer.ImageFromIconPack = "Ok";
            this.vValiditer.Location = new System.Drawing.Point(288, 293);
            this.vValiditer.MultiLineLabel = true;
            this.vValiditer.Name = "vValiditer";
            this.vValiditer.Size = new System.Drawing.Size(75, 23);
            this.vValiditer.TabIndex = 2;
            this.vValiditer.Text = "&Valider";
            this.vToolTip.SetToolTip(this.vValiditer, "Valide les modifications et ferme la fenêtre");
            this.vValiditer.UseVisualStyleBackColor = true;
            this.vValiditer.Click += new System.EventHandler(this.vValiditer_Click);
            // 
            // vTabControl1
            // 
            this.vTabControl1.Controls.Add(this.vTabPage1);
            this.vTabControl1.Controls.Add(this.vTabPage2);
            this.vTabControl1.Location = new System.Drawing.Point(12, 60);
            this.vTabControl1.Name = "vTabControl1";
            this.vTabControl1.SelectedIndex = 0;
            this.vTabControl1.Size = new System.Drawing.Size(432, 227);
            this.vTabControl1.TabIndex = 1;
            this.vToolTip.SetToolTip(this.vTabControl1, "");
            // 
            // vTabPage1
            // 
            this.vTabPage1.Controls.Add(this.vCheckBox11);
            this.vTabPage1.Controls.Add(this.ListPointMontant);
            this.vTabPage1.Location = new System.Drawing.Point(4, 22);
            this.vTabPage1.Name = "vTabPage1";
            this.vTabPage1.Size = new System.Drawing.Size(424, 201);
            this.vTabPage1.TabIndex = 0;
            this.vTabPage1.Text = "Montant de la remise ou du chèque cadeaux";
            this.vToolTip.SetToolTip(this.vTabPage1, "");
            // 
            // vCheckBox11
            // 
            this.vCheckBox11.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBox11.ImageFromIconPack = null;
            this.vCheckBox11.Location = new System.Drawing.Point(0, 183);
            this.vCheckBox11.Name = "vCheckBox11";
            this.vCheckBox11.Size = new System.Drawing.Size(195, 18);
            this.vCheckBox11.TabIndex = 1;
            this.vCheckBox11.Text = "Créer et éditer un c&hèque cadeaux";
            this.vToolTip.SetToolTip(this.vCheckBox11, "");
            this.vCheckBox11.UseVisualStyleBackColor = true;
            // 
            // ListPointMontant
            // 
            this.ListPointMontant.AllowDrop = true;
            this.ListPointMontant.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.ListPointMontant.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.ListPointMontant.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.ListPointMontant.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.ListPointMontant.ColorGrille = System.Drawing.Color.LightGray;
            this.ListPointMontant.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.ListPointMontant.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.ListPointMontant.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.ListPointMontant.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.ListPointMontant.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bMontant,
            this.bPoint,
            this.bUnite});
            this.ListPointMontant.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.ListPointMontant.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.ListPointMontant.Location = new System.Drawing.Point(0, 0);
            this.ListPointMontant.Name = "ListPointMontant";
            this.ListPointMontant.SaisieBox = true;
            this.ListPointMontant.Size = new System.Drawing.Size(424, 177);
            this.ListPointMontant.TabIndex = 0;
            this.ListPointMontant.TailleHeader = 20;
            this.ListPointMontant.Tailleligne = 18;
            this.ListPointMontant.TailleSupHeader = 20;
            this.ListPointMontant.Text = "bListView10";
            this.vToolTip.SetToolTip(this.ListPointMontant, "");
            this.ListPointMontant.TreeColumn = null;
            this.ListPointMontant.ValideChampSaisie += new Listes.BListView.PEdit(this.ListPointMontant_ValideChampSaisie);
            // 
            // bMontant
            // 
            this.bMontant.AutoTrie = false;
            this.bMontant.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bMontant.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bMontant.ColForeColor = System.Drawing.Color.Black;
            this.bMontant.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bMontant.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bMontant.FormatChamp = Listes.ColumnCasing.Numeric;
            this.bMontant.IconPackImg = null;
            this.bMontant.ListView = this.ListPointMontant;
            this.bMontant.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bMontant.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bMontant.Text = "Montant";
            this.bMontant.Width = 73;
            // 
            // bPoint
            // 
            this.bPoint.AutoTrie = false;
            this.bPoint.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bPoint.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPoint.ColForeColor = System.Drawing.Color.Black;
            this.bPoint.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPoint.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bPoint.FormatChamp = Listes.ColumnCasing.Decimal3;
            this.bPoint.IconPackImg = null;
            this.bPoint.ListView = this.ListPointMontant;
            this.bPoint.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bPoint.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bPoint.Text = "Nombre de points";
            this.bPoint.Width = 100;
            // 
            // bUnite
            // 
            this.bUnite.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bUnite.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bUnite.ColForeColor = System.Drawing.Color.Black;
            this.bUnite.ColonneEdit = true;
            this.bUnite.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bUnite.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bUnite.FormatChamp = Listes.ColumnCasing.Normal;
            this.bUnite.IconPackImg = null;
            this.bUnite.ListView = this.ListPointMontant;
            this.bUnite.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bUnite.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bUnite.Text = "Nombre de chèques cadeaux";
            this.bUnite.TypeSaisie = 1;
            this.bUnite.Width = 180;
            // 
            // vTabPage2
            // 
            this.vTabPage2.Controls.Add(this.vLabel3);
            this.vTabPage2.Controls.Add(this.controlCode1);
            this.vTabPage2.Controls.Add(this.TWListePointCadeaux);
            this.vTabPage2.Location = new System.Drawing.Point(4, 22);
            this.vTabPage2.Name = "vTabPage2";
            this.vTabPage2.Size = new System.Drawing.Size(424, 201);
            this.vTabPage2.TabIndex = 1;
            this.vTabPage2.Text = "Cadeaux";
            this.vToolTip.SetToolTip(this.vTabPage2, "");
            // 
            // vLabel3
            // 
            this.vLabel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vLabel3.AutoSize = true;
            this.vLabel3.BackColor = System.Drawing.Color.Transparent;
            this.vLabel3.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel3.Location = new System.Drawing.Point(-3, 184);
            this.vLabel3.Name = "vLabel3";
            this.vLabel3.Size = new System.Drawing.Size(69, 13);
            this.vLabel3.TabIndex = 1;
            this.vLabel3.Text = "C&odes barres";
            this.vToolTip.SetToolTip(this.vLabel3, "");
            // 
            // controlCode1
            // 
            this.controlCode1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.controlCode1.Champs = "code";
            this.controlCode1.FileSchema = this.fileCode;
            this.controlCode1.ForceColor = false;
            this.controlCode1.KeepDisplay = false;
            this.controlCode1.Location = new System.Drawing.Point(110, 181);
            this.controlCode1.Name = "controlCode1";
            this.controlCode1.Size = new System.Drawing.Size(256, 20);
            this.controlCode1.TabIndex = 2;
            this.vToolTip.SetToolTip(this.controlCode1, "");
            this.controlCode1.TypeRecherche = LectureCodeBarres.TypeRecherche.Article;
            this.controlCode1.EvRechercheTerminee += new System.EventHandler<LectureCodeBarres.EventArgsSelect>(this.controlCode1_EvRechercheTerminee);
            // 
            // fileCode
            // 
            this.fileCode.Table = "code";
            // 
            // TWListePointCadeaux
            // 
            this.TWListePointCadeaux.ActiveLecture = false;
            this.TWListePointCadeaux.AllowDrop = true;
            this.TWListePointCadeaux.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TWListePointCadeaux.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.TWListePointCadeaux.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.TWListePointCadeaux.BCreer = null;
            this.TWListePointCadeaux.BModifier = null;
            this.TWListePointCadeaux.BSelect = null;
            this.TWListePointCadeaux.BSupprimer = null;
            this.TWListePointCadeaux.ColorDisable = System.Drawing.SystemColors.GrayText;
            this.TWListePointCadeaux.ColorFondTotal = System.Drawing.SystemColors.Window;
            this.TWListePointCadeaux.ColorGrille = System.Drawing.Color.LightGray;
            this.TWListePointCadeaux.ColorPreSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.TWListePointCadeaux.ColorSelectContour = System.Drawing.SystemColors.Highlight;
            this.TWListePointCadeaux.ColorSelectFond = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(219)))), ((int)(((byte)(248)))));
            this.TWListePointCadeaux.ColorTotal = System.Drawing.SystemColors.WindowText;
            this.TWListePointCadeaux.Columns.AddRange(new Listes.BColumnHeader[] {
            this.bColumnHeader17,
            this.bColumnHeader10,
            this.bColumnHeader2});
            this.TWListePointCadeaux.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.TWListePointCadeaux.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.TWListePointCadeaux.Location = new System.Drawing.Point(0, 0);
            this.TWListePointCadeaux.Name = "TWListePointCadeaux";
            this.TWListePointCadeaux.Quarantaine = false;
            this.TWListePointCadeaux.SaisieBox = true;
            this.TWListePointCadeaux.SelectNiveauTree = 0;
            this.TWListePointCadeaux.Size = new System.Drawing.Size(424, 175);
            this.TWListePointCadeaux.TabIndex = 0;
            this.TWListePointCadeaux.TailleHeader = 20;
            this.TWListePointCadeaux.Tailleligne = 18;
            this.TWListePointCadeaux.TailleSupHeader = 20;
            this.vToolTip.SetToolTip(this.TWListePointCadeaux, "");
            this.TWListePointCadeaux.TreeColumn = null;
            this.TWListePointCadeaux.TypeFormSaisie = "";
            this.TWListePointCadeaux.ValideEdit += new Listes.BListView.PEdit(this.TWListePointCadeaux_ValideEdit);
            // 
            // bColumnHeader17
            // 
            this.bColumnHeader17.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader17.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader17.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader17.IconPackImg = null;
            this.bColumnHeader17.ListView = this.TWListePointCadeaux;
            this.bColumnHeader17.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader17.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader17.Text = "Libellé";
            this.bColumnHeader17.Width = 146;
            // 
            // bColumnHeader10
            // 
            this.bColumnHeader10.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bColumnHeader10.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader10.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader10.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader10.FormatChamp = Listes.ColumnCasing.Decimal3;
            this.bColumnHeader10.IconPackImg = null;
            this.bColumnHeader10.ListView = this.TWListePointCadeaux;
            this.bColumnHeader10.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader10.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader10.Text = "Valeur en points";
            this.bColumnHeader10.Width = 100;
            // 
            // bColumnHeader2
            // 
            this.bColumnHeader2.ColAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.bColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader2.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader2.ColonneEdit = true;
            this.bColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader2.FormatChamp = Listes.ColumnCasing.Normal;
            this.bColumnHeader2.IconPackImg = null;
            this.bColumnHeader2.ListView = this.TWListePointCadeaux;
            this.bColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader2.Text = "Nombre d\'articles";
            this.bColumnHeader2.TypeSaisie = 1;
            this.bColumnHeader2.Width = 120;
            // 
            // vGroupBox1
            // 
            this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox1.Controls.Add(this.vLabel2);
            this.vGroupBox1.Controls.Add(this.vLabel1);
            this.vGroupBox1.Location = new System.Drawing.Point(12, 12);
            this.vGroupBox1.Name = "vGroupBox1";
            this.vGroupBox1.Size = new System.Drawing.Size(428, 42);
            this.vGroupBox1.TabIndex = 0;
            this.vGroupBox1.TabStop = false;
            this.vToolTip.SetToolTip(this.vGroupBox1, "");
            // 
            // vLabel2
            // 
            this.vLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabel2.AutoSize = true;
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(230, 16);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(139, 13);
            this.vLabel2.TabIndex = 1;
            this.vLabel2.Text = "Nombre de points dépensés";
            this.vToolTip.SetToolTip(this.vLabel2, "");
            // 
            // vLabel1
            // 
            this.vLabel1.AutoSize = true;
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(6, 16);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(145, 13);
            this.vLabel1.TabIndex = 0;
            this.vLabel1.Text = "Nombre de points sur la carte";
            this.vToolTip.SetToolTip(this.vLabel1, "");
            // 
            // GestionPoint
            // 
            this.AcceptButton = this.vValiditer;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.vCancel;
            this.ClientSize = new System.Drawing.Size(456, 328);
            this.Controls.Add(this.vGroupBox1);
            this.Controls.Add(this.vTabControl1);
            this.Controls.Add(this.vValiditer);
            this.Controls.Add(this.vCancel);
            this.MinimumSize = new System.Drawing.Size(464, 362);
            this.Name = "GestionPoint";
            this.Text = "Gestion des points";
            this.vToolTip.SetToolTip(this, "");
            this.Load += new System.EventHandler(this.GestionPoint_Load);
            this.vTabControl1.ResumeLayout(false);
            this.vTabPage1.ResumeLayout(false);
            this.vTabPage2.ResumeLayout(false);
            this.vTabPage2.PerformLayout();
            this.vGroupBox1.ResumeLayout(false);
            this.vGroupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private MelnoBex.Templates.VButtonTemplate vCancel;
        private MelnoBex.Templates.VButtonTemplate vValiditer;
        private MelnoBex.VTabControl vTabControl1;
        private MelnoBex.VTabPage vTabPage1;
        private MelnoBex.VTabPage vTabPage2;
        private MelnoBex.VGroupBox vGroupBox1;
        private MelnoBex.VLabel vLabel2;
        private MelnoBex.VLabel vLabel1;
        private Listes.BListView ListPointMontant;
        private Listes.BColumnHeader bPoint;
        private Listes.BColumnHeader bMontant;
        private MelnoBex.VCheckBox vCheckBox11;
        private Listes.BColumnHeader bUnite;
        private Listes.ListeAvecBouton TWListePointCadeaux;
        private Listes.BColumnHeader bColumnHeader17;
        private Listes.BColumnHeader bColumnHeader10;
        private Listes.BColumnHeader bColumnHeader2;
        private LectureCodeBarres.ControlCode controlCode1;
        private MelnoBex.VLabel vLabel3;
        private LienSGBDM.UIs.FileSchema fileCode;
    }
}
