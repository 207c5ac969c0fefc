using System.Windows.Forms;

namespace FicheStock.FichesPhoto
{
    partial class EditionsPhotoMenu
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
            this.vButtonTemplateEdit = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonTemplateCancel = new MelnoBex.Templates.VButtonTemplate();
            this.vGroupBox1 = new MelnoBex.VGroupBox();
            this.vRadioButtonEdtRef = new MelnoBex.VRadioButton();
            this.vRadioButtonEdtFichePhoto = new MelnoBex.VRadioButton();
            this.vRadioButtonEdtCatalogue = new MelnoBex.VRadioButton();
            this.vGroupBox2 = new MelnoBex.VGroupBox();
            this.filtersControl1 = new ExtractionWindow.FiltersControl();
            this.frontEndFilterComponent1 = new ExtractionWindow.FrontEndFilterComponent(this.components);
            this.vRadioButtonFront1 = new MelnoBex.VRadioButton();
            this.vRadioButtonFront2 = new MelnoBex.VRadioButton();
            this.vRadioButtonFront4 = new MelnoBex.VRadioButton();
            this.vCheckBoxPA = new MelnoBex.VCheckBox();
            this.vCheckBoxPV = new MelnoBex.VCheckBox();
            this.vCheckBoxPS = new MelnoBex.VCheckBox();
            this.vGroupBox3 = new MelnoBex.VGroupBox();
            this.vGroupBox4 = new MelnoBex.VGroupBox();
            this.vGroupBox5 = new MelnoBex.VGroupBox();
            this.vRadioButtonRegAuto = new MelnoBex.VRadioButton();
            this.vRadioButtonRegModele = new MelnoBex.VRadioButton();
            this.vRadioButtonRegCrit = new MelnoBex.VRadioButton();
            this.vGroupBoxImgQualite = new MelnoBex.VGroupBox();
            this.vRadioButtonLowQual = new MelnoBex.VRadioButton();
            this.vRadioButtonMidQual = new MelnoBex.VRadioButton();
            this.vRadioButtonHighQual = new MelnoBex.VRadioButton();
            this.vGroupBox1.SuspendLayout();
            this.vGroupBox2.SuspendLayout();
            this.vGroupBox3.SuspendLayout();
            this.vGroupBox4.SuspendLayout();
            this.vGroupBox5.SuspendLayout();
            this.vGroupBoxImgQualite.SuspendLayout();
            this.SuspendLayout();
            // 
            // vButtonTemplateEdit
            // 
            this.vButtonTemplateEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonTemplateEdit.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Edition;
            this.vButtonTemplateEdit.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.vButtonTemplateEdit.IconSize = 32;
            this.vButtonTemplateEdit.Image = null;
            this.vButtonTemplateEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplateEdit.ImageFromIconPack = "imprimer";
            this.vButtonTemplateEdit.Location = new System.Drawing.Point(555, 378);
            this.vButtonTemplateEdit.MultiLineLabel = true;
            this.vButtonTemplateEdit.Name = "vButtonTemplateEdit";
            this.vButtonTemplateEdit.Size = new System.Drawing.Size(75, 23);
            this.vButtonTemplateEdit.TabIndex = 0;
            this.vButtonTemplateEdit.Text = "&Editer";
            this.vToolTip.SetToolTip(this.vButtonTemplateEdit, "Valide les modifications et prépare l\'impression des informations");
            this.vButtonTemplateEdit.UseVisualStyleBackColor = true;
            this.vButtonTemplateEdit.Click += new System.EventHandler(this.vButtonTemplateEdit_Click);
            // 
            // vButtonTemplateCancel
            // 
            this.vButtonTemplateCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonTemplateCancel.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Close;
            this.vButtonTemplateCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButtonTemplateCancel.IconSize = 32;
            this.vButtonTemplateCancel.Image = null;
            this.vButtonTemplateCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplateCancel.ImageFromIconPack = "Fermer";
            this.vButtonTemplateCancel.Location = new System.Drawing.Point(636, 378);
            this.vButtonTemplateCancel.MultiLineLabel = true;
            this.vButtonTemplateCancel.Name = "vButtonTemplateCancel";
            this.vButtonTemplateCancel.Size = new System.Drawing.Size(75, 23);
            this.vButtonTemplateCancel.TabIndex = 1;
            this.vButtonTemplateCancel.Text = "&Fermer";
            this.vToolTip.SetToolTip(this.vButtonTemplateCancel, "Ferme la fenêtre");
            this.vButtonTemplateCancel.UseVisualStyleBackColor = true;
            this.vButtonTemplateCancel.Click += new System.EventHandler(this.vButtonTemplateCancel_Click);
            // 
            // vGroupBox1
            // 
            this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox1.Controls.Add(this.vRadioButtonEdtRef);
            this.vGroupBox1.Controls.Add(this.vRadioButtonEdtFichePhoto);
            this.vGroupBox1.Controls.Add(this.vRadioButtonEdtCatalogue);
            this.vGroupBox1.Location = new System.Drawing.Point(12, 12);
            this.vGroupBox1.Name = "vGroupBox1";
            this.vGroupBox1.Size = new System.Drawing.Size(181, 95);
            this.vGroupBox1.TabIndex = 2;
            this.vGroupBox1.TabStop = false;
            this.vGroupBox1.Text = "Type d\'édition";
            this.vToolTip.SetToolTip(this.vGroupBox1, "");
            // 
            // vRadioButtonEdtRef
            // 
            this.vRadioButtonEdtRef.AutoSize = true;
            this.vRadioButtonEdtRef.BackColor = System.Drawing.Color.Transparent;
            this.vRadioButtonEdtRef.Location = new System.Drawing.Point(21, 66);
            this.vRadioButtonEdtRef.Name = "vRadioButtonEdtRef";
            this.vRadioButtonEdtRef.Size = new System.Drawing.Size(158, 17);
            this.vRadioButtonEdtRef.TabIndex = 2;
            this.vRadioButtonEdtRef.TabStop = true;
            this.vRadioButtonEdtRef.Text = "Référencier prix code barres";
            this.vToolTip.SetToolTip(this.vRadioButtonEdtRef, "");
            this.vRadioButtonEdtRef.UseVisualStyleBackColor = true;
            this.vRadioButtonEdtRef.CheckedChanged += new System.EventHandler(this.vRadioButtonEdtRef_CheckedChanged);
            // 
            // vRadioButtonEdtFichePhoto
            // 
            this.vRadioButtonEdtFichePhoto.AutoSize = true;
            this.vRadioButtonEdtFichePhoto.BackColor = System.Drawing.Color.Transparent;
            this.vRadioButtonEdtFichePhoto.Location = new System.Drawing.Point(21, 43);
            this.vRadioButtonEdtFichePhoto.Name = "vRadioButtonEdtFichePhoto";
            this.vRadioButtonEdtFichePhoto.Size = new System.Drawing.Size(132, 17);
            this.vRadioButtonEdtFichePhoto.TabIndex = 1;
            this.vRadioButtonEdtFichePhoto.TabStop = true;
            this.vRadioButtonEdtFichePhoto.Text = "Fiche photo analytique";
            this.vToolTip.SetToolTip(this.vRadioButtonEdtFichePhoto, "");
            this.vRadioButtonEdtFichePhoto.UseVisualStyleBackColor = true;
            this.vRadioButtonEdtFichePhoto.CheckedChanged += new System.EventHandler(this.vRadioButtonEdtFichePhoto_CheckedChanged);
            // 
            // vRadioButtonEdtCatalogue
            // 
            this.vRadioButtonEdtCatalogue.AutoSize = true;
            this.vRadioButtonEdtCatalogue.BackColor = System.Drawing.Color.Transparent;
            this.vRadioButtonEdtCatalogue.Checked = true;
            this.vRadioButtonEdtCatalogue.Location = new System.Drawing.Point(21, 20);
            this.vRadioButtonEdtCatalogue.Name = "vRadioButtonEdtCatalogue";
            this.vRadioButtonEdtCatalogue.Size = new System.Drawing.Size(73, 17);
            this.vRadioButtonEdtCatalogue.TabIndex = 0;
            this.vRadioButtonEdtCatalogue.TabStop = true;
            this.vRadioButtonEdtCatalogue.Text = "Catalogue";
            this.vToolTip.SetToolTip(this.vRadioButtonEdtCatalogue, "");
            this.vRadioButtonEdtCatalogue.UseVisualStyleBackColor = true;
            this.vRadioButtonEdtCatalogue.CheckedChanged += new System.EventHandler(this.vRadioButtonEdtCatalogue_CheckedChanged);
            // 
            // vGroupBox2
            // 
            this.vGroupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBox2.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox2.Controls.Add(this.filtersControl1);
            this.vGroupBox2.Location = new System.Drawing.Point(12, 114);
            this.vGroupBox2.Name = "vGroupBox2";
            this.vGroupBox2.Size = new System.Drawing.Size(704, 258);
            this.vGroupBox2.TabIndex = 3;
            this.vGroupBox2.TabStop = false;
            this.vGroupBox2.Text = "Filtrage des données à éditer";
            this.vToolTip.SetToolTip(this.vGroupBox2, "");
            // 
            // filtersControl1
            // 
            this.filtersControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.filtersControl1.BackColor = System.Drawing.SystemColors.Control;
            this.filtersControl1.ExtractComponent = this.frontEndFilterComponent1;
            this.filtersControl1.Location = new System.Drawing.Point(6, 19);
            this.filtersControl1.MinimumSize = new System.Drawing.Size(507, 205);
            this.filtersControl1.Name = "filtersControl1";
            this.filtersControl1.Size = new System.Drawing.Size(692, 233);
            this.filtersControl1.TabIndex = 0;
            this.vToolTip.SetToolTip(this.filtersControl1, "");
            // 
            // frontEndFilterComponent1
            // 
            this.frontEndFilterComponent1.IncludeQuarantineDatas = Filters.Extractor.Filters.QuarantineState.No;
            this.frontEndFilterComponent1.Name_OwnedFilter = "";
            this.frontEndFilterComponent1.No_OwnedFilter = "";
            this.frontEndFilterComponent1.XMLFilter = "";
            // 
            // vRadioButtonFront1
            // 
            this.vRadioButtonFront1.AutoSize = true;
            this.vRadioButtonFront1.BackColor = System.Drawing.Color.Transparent;
            this.vRadioButtonFront1.Checked = true;
            this.vRadioButtonFront1.Location = new System.Drawing.Point(18, 19);
            this.vRadioButtonFront1.Name = "vRadioButtonFront1";
            this.vRadioButtonFront1.Size = new System.Drawing.Size(70, 17);
            this.vRadioButtonFront1.TabIndex = 0;
            this.vRadioButtonFront1.TabStop = true;
            this.vRadioButtonFront1.Text = "1 de front";
            this.vToolTip.SetToolTip(this.vRadioButtonFront1, "");
            this.vRadioButtonFront1.UseVisualStyleBackColor = true;
            // 
            // vRadioButtonFront2
            // 
            this.vRadioButtonFront2.AutoSize = true;
            this.vRadioButtonFront2.BackColor = System.Drawing.Color.Transparent;
            this.vRadioButtonFront2.Location = new System.Drawing.Point(18, 42);
            this.vRadioButtonFront2.Name = "vRadioButtonFront2";
            this.vRadioButtonFront2.Size = new System.Drawing.Size(70, 17);
            this.vRadioButtonFront2.TabIndex = 1;
            this.vRadioButtonFront2.TabStop = true;
            this.vRadioButtonFront2.Text = "2 de front";
            this.vToolTip.SetToolTip(this.vRadioButtonFront2, "");
            this.vRadioButtonFront2.UseVisualStyleBackColor = true;
            // 
            // vRadioButtonFront4
            // 
            this.vRadioButtonFront4.AutoSize = true;
            this.vRadioButtonFront4.BackColor = System.Drawing.Color.Transparent;
            this.vRadioButtonFront4.Location = new System.Drawing.Point(18, 65);
            this.vRadioButtonFront4.Name = "vRadioButtonFront4";
            this.vRadioButtonFront4.Size = new System.Drawing.Size(70, 17);
            this.vRadioButtonFront4.TabIndex = 2;
            this.vRadioButtonFront4.TabStop = true;
            this.vRadioButtonFront4.Text = "4 de front";
            this.vToolTip.SetToolTip(this.vRadioButtonFront4, "");
            this.vRadioButtonFront4.UseVisualStyleBackColor = true;
            // 
            // vCheckBoxPA
            // 
            this.vCheckBoxPA.AutoSize = true;
            this.vCheckBoxPA.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxPA.ImageFromIconPack = null;
            this.vCheckBoxPA.Location = new System.Drawing.Point(15, 66);
            this.vCheckBoxPA.Name = "vCheckBoxPA";
            this.vCheckBoxPA.Size = new System.Drawing.Size(99, 17);
            this.vCheckBoxPA.TabIndex = 3;
            this.vCheckBoxPA.Text = "Prix d\'achat HT";
            this.vToolTip.SetToolTip(this.vCheckBoxPA, "");
            this.vCheckBoxPA.UseVisualStyleBackColor = true;
            // 
            // vCheckBoxPV
            // 
            this.vCheckBoxPV.AutoSize = true;
            this.vCheckBoxPV.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxPV.Checked = true;
            this.vCheckBoxPV.CheckState = System.Windows.Forms.CheckState.Checked;
            this.vCheckBoxPV.ImageFromIconPack = null;
            this.vCheckBoxPV.Location = new System.Drawing.Point(15, 20);
            this.vCheckBoxPV.Name = "vCheckBoxPV";
            this.vCheckBoxPV.Size = new System.Drawing.Size(112, 17);
            this.vCheckBoxPV.TabIndex = 4;
            this.vCheckBoxPV.Text = "Prix de vente TTC";
            this.vToolTip.SetToolTip(this.vCheckBoxPV, "");
            this.vCheckBoxPV.UseVisualStyleBackColor = true;
            // 
            // vCheckBoxPS
            // 
            this.vCheckBoxPS.AutoSize = true;
            this.vCheckBoxPS.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxPS.Checked = true;
            this.vCheckBoxPS.CheckState = System.Windows.Forms.CheckState.Checked;
            this.vCheckBoxPS.ImageFromIconPack = null;
            this.vCheckBoxPS.Location = new System.Drawing.Point(15, 43);
            this.vCheckBoxPS.Name = "vCheckBoxPS";
            this.vCheckBoxPS.Size = new System.Drawing.Size(140, 17);
            this.vCheckBoxPS.TabIndex = 5;
            this.vCheckBoxPS.Text = "Prix de vente soldé TTC";
            this.vToolTip.SetToolTip(this.vCheckBoxPS, "");
            this.vCheckBoxPS.UseVisualStyleBackColor = true;
            // 
            // vGroupBox3
            // 
            this.vGroupBox3.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox3.Controls.Add(this.vRadioButtonFront1);
            this.vGroupBox3.Controls.Add(this.vRadioButtonFront2);
            this.vGroupBox3.Controls.Add(this.vRadioButtonFront4);
            this.vGroupBox3.Location = new System.Drawing.Point(197, 12);
            this.vGroupBox3.Name = "vGroupBox3";
            this.vGroupBox3.Size = new System.Drawing.Size(112, 95);
            this.vGroupBox3.TabIndex = 4;
            this.vGroupBox3.TabStop = false;
            this.vGroupBox3.Text = "Présentation";
            this.vToolTip.SetToolTip(this.vGroupBox3, "");
            // 
            // vGroupBox4
            // 
            this.vGroupBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBox4.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox4.Controls.Add(this.vCheckBoxPS);
            this.vGroupBox4.Controls.Add(this.vCheckBoxPA);
            this.vGroupBox4.Controls.Add(this.vCheckBoxPV);
            this.vGroupBox4.Location = new System.Drawing.Point(433, 13);
            this.vGroupBox4.Name = "vGroupBox4";
            this.vGroupBox4.Size = new System.Drawing.Size(186, 95);
            this.vGroupBox4.TabIndex = 5;
            this.vGroupBox4.TabStop = false;
            this.vGroupBox4.Text = "Options";
            this.vToolTip.SetToolTip(this.vGroupBox4, "");
            // 
            // vGroupBox5
            // 
            this.vGroupBox5.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox5.Controls.Add(this.vRadioButtonRegAuto);
            this.vGroupBox5.Controls.Add(this.vRadioButtonRegModele);
            this.vGroupBox5.Controls.Add(this.vRadioButtonRegCrit);
            this.vGroupBox5.Location = new System.Drawing.Point(315, 12);
            this.vGroupBox5.Name = "vGroupBox5";
            this.vGroupBox5.Size = new System.Drawing.Size(112, 95);
            this.vGroupBox5.TabIndex = 5;
            this.vGroupBox5.TabStop = false;
            this.vGroupBox5.Text = "Regroupement";
            this.vToolTip.SetToolTip(this.vGroupBox5, "");
            // 
            // vRadioButtonRegAuto
            // 
            this.vRadioButtonRegAuto.AutoSize = true;
            this.vRadioButtonRegAuto.BackColor = System.Drawing.Color.Transparent;
            this.vRadioButtonRegAuto.Checked = true;
            this.vRadioButtonRegAuto.Location = new System.Drawing.Point(18, 19);
            this.vRadioButtonRegAuto.Name = "vRadioButtonRegAuto";
            this.vRadioButtonRegAuto.Size = new System.Drawing.Size(84, 17);
            this.vRadioButtonRegAuto.TabIndex = 0;
            this.vRadioButtonRegAuto.TabStop = true;
            this.vRadioButtonRegAuto.Text = "Automatique";
            this.vToolTip.SetToolTip(this.vRadioButtonRegAuto, "");
            this.vRadioButtonRegAuto.UseVisualStyleBackColor = true;
            // 
            // vRadioButtonRegModele
            // 
            this.vRadioButtonRegModele.AutoSize = true;
            this.vRadioButtonRegModele.BackColor = System.Drawing.Color.Transparent;
            this.vRadioButtonRegModele.Location = new System.Drawing.Point(18, 42);
            this.vRadioButtonRegModele.Name = "vRadioButtonRegModele";
            this.vRadioButtonRegModele.Size = new System.Drawing.Size(78, 17);
            this.vRadioButtonRegModele.TabIndex = 1;
            this.vRadioButtonRegModele.TabStop = true;
            this.vRadioButtonRegModele.Text = "Par modèle";
            this.vToolTip.SetToolTip(this.vRadioButtonRegModele, "");
            this.vRadioButtonRegModele.UseVisualStyleBackColor = true;
            // 
            // vRadioButtonRegCrit
            // 
            this.vRadioButtonRegCrit.AutoSize = true;
            this.vRadioButtonRegCrit.BackColor = System.Drawing.Color.Transparent;
            this.vRadioButtonRegCrit.Location = new System.Drawing.Point(18, 65);
            this.vRadioButtonRegCrit.Name = "vRadioButtonRegCrit";
            this.vRadioButtonRegCrit.Size = new System.Drawing.Size(73, 17);
            this.vRadioButtonRegCrit.TabIndex = 2;
            this.vRadioButtonRegCrit.TabStop = true;
            this.vRadioButtonRegCrit.Text = "Par critère";
            this.vToolTip.SetToolTip(this.vRadioButtonRegCrit, "");
            this.vRadioButtonRegCrit.UseVisualStyleBackColor = true;
            // 
            // vGroupBoxImgQualite
            // 
            this.vGroupBoxImgQualite.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxImgQualite.Controls.Add(this.vRadioButtonLowQual);
            this.vGroupBoxImgQualite.Controls.Add(this.vRadioButtonMidQual);
            this.vGroupBoxImgQualite.Controls.Add(this.vRadioButtonHighQual);
            this.vGroupBoxImgQualite.Location = new System.Drawing.Point(598, 13);
            this.vGroupBoxImgQualite.Name = "vGroupBoxImgQualite";
            this.vGroupBoxImgQualite.Size = new System.Drawing.Size(118, 95);
            this.vGroupBoxImgQualite.TabIndex = 6;
            this.vGroupBoxImgQualite.TabStop = false;
            this.vGroupBoxImgQualite.Text = "Qualité des images";
            this.vToolTip.SetToolTip(this.vGroupBoxImgQualite, "");
            // 
            // vRadioButtonLowQual
            // 
            this.vRadioButtonLowQual.AutoSize = true;
            this.vRadioButtonLowQual.BackColor = System.Drawing.Color.Transparent;
            this.vRadioButtonLowQual.Location = new System.Drawing.Point(18, 19);
            this.vRadioButtonLowQual.Name = "vRadioButtonLowQual";
            this.vRadioButtonLowQual.Size = new System.Drawing.Size(54, 17);
            this.vRadioButtonLowQual.TabIndex = 0;
            this.vRadioButtonLowQual.Text = "Basse";
            this.vToolTip.SetToolTip(this.vRadioButtonLowQual, "");
            this.vRadioButtonLowQual.UseVisualStyleBackColor = true;
            // 
            // vRadioButtonMidQual
            // 
            this.vRadioButtonMidQual.AutoSize = true;
            this.vRadioButtonMidQual.BackColor = System.Drawing.Color.Transparent;
            this.vRadioButtonMidQual.Checked = true;
            this.vRadioButtonMidQual.Location = new System.Drawing.Point(18, 42);
            this.vRadioButtonMidQual.Name = "vRadioButtonMidQual";
            this.vRadioButtonMidQual.Size = new System.Drawing.Size(69, 17);
            this.vRadioButtonMidQual.TabIndex = 1;
            this.vRadioButtonMidQual.TabStop = true;
            this.vRadioButtonMidQual.Text = "Moyenne";
            this.vToolTip.SetToolTip(this.vRadioButtonMidQual, "");
            this.vRadioButtonMidQual.UseVisualStyleBackColor = true;
            // 
            // vRadioButtonHighQual
            // 
            this.vRadioButtonHighQual.AutoSize = true;
            this.vRadioButtonHighQual.BackColor = System.Drawing.Color.Transparent;
            this.vRadioButtonHighQual.Location = new System.Drawing.Point(18, 65);
            this.vRadioButtonHighQual.Name = "vRadioButtonHighQual";
            this.vRadioButtonHighQual.Size = new System.Drawing.Size(66, 17);
            this.vRadioButtonHighQual.TabIndex = 2;
            this.vRadioButtonHighQual.Text = "Originale";
            this.vToolTip.SetToolTip(this.vRadioButtonHighQual, "Consomme beaucoup de mémoire vive");
            this.vRadioButtonHighQual.UseVisualStyleBackColor = true;
            // 
            // EditionsPhotoMenu
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(723, 413);
            this.Controls.Add(this.vGroupBoxImgQualite);
            this.Controls.Add(this.vGroupBox5);
            this.Controls.Add(this.vGroupBox4);
            this.Controls.Add(this.vGroupBox3);
            this.Controls.Add(this.vGroupBox2);
            this.Controls.Add(this.vGroupBox1);
            this.Controls.Add(this.vButtonTemplateCancel);
            this.Controls.Add(this.vButtonTemplateEdit);
            this.MinimumSize = new System.Drawing.Size(739, 451);
            this.Name = "EditionsPhotoMenu";
            this.Text = "Editions orientées photos";
            this.vToolTip.SetToolTip(this, "");
            this.vGroupBox1.ResumeLayout(false);
            this.vGroupBox1.PerformLayout();
            this.vGroupBox2.ResumeLayout(false);
            this.vGroupBox3.ResumeLayout(false);
            this.vGroupBox3.PerformLayout();
            this.vGroupBox4.ResumeLayout(false);
            this.vGroupBox4.PerformLayout();
            this.vGroupBox5.ResumeLayout(false);
            this.vGroupBox5.PerformLayout();
            this.vGroupBoxImgQualite.ResumeLayout(false);
            this.vGroupBoxImgQualite.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private MelnoBex.Templates.VButtonTemplate vButtonTemplateEdit;
        private MelnoBex.Templates.VButtonTemplate vButtonTemplateCancel;
        private MelnoBex.VGroupBox vGroupBox1;
        private MelnoBex.VGroupBox vGroupBox2;
        private ExtractionWindow.FiltersControl filtersControl1;
        private ExtractionWindow.FrontEndFilterComponent frontEndFilterComponent1;
        private MelnoBex.VRadioButton vRadioButtonFront1;
        private MelnoBex.VCheckBox vCheckBoxPV;
        private MelnoBex.VCheckBox vCheckBoxPA;
        private MelnoBex.VRadioButton vRadioButtonFront4;
        private MelnoBex.VRadioButton vRadioButtonFront2;
        private MelnoBex.VCheckBox vCheckBoxPS;
        private MelnoBex.VGroupBox vGroupBox3;
        private MelnoBex.VRadioButton vRadioButtonEdtRef;
        private MelnoBex.VRadioButton vRadioButtonEdtFichePhoto;
        private MelnoBex.VRadioButton vRadioButtonEdtCatalogue;
        private MelnoBex.VGroupBox vGroupBox4;
        private MelnoBex.VGroupBox vGroupBox5;
        private MelnoBex.VRadioButton vRadioButtonRegAuto;
        private MelnoBex.VRadioButton vRadioButtonRegModele;
        private MelnoBex.VRadioButton vRadioButtonRegCrit;
        private MelnoBex.VGroupBox vGroupBoxImgQualite;
        private MelnoBex.VRadioButton vRadioButtonLowQual;
        private MelnoBex.VRadioButton vRadioButtonMidQual;
        private MelnoBex.VRadioButton vRadioButtonHighQual;
    }
}
