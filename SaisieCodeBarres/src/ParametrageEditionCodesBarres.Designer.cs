namespace SaisieCodeBarres
{
    partial class ParametrageEditionCodesBarres
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        private void InitializeComponent()
        {
            this.vButtonPrint = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonCancel = new MelnoBex.Templates.VButtonTemplate();
            this.avComboBoxCriteres = new MelnoBex.AvComboBoxEnum();
            this.groupBoxParamEditCB = new MelnoBex.VGroupBox();
            this.avComboBoxTri = new MelnoBex.AvComboBoxEnum();
            this.vCheckBoxLibModele = new MelnoBex.VCheckBox();
            this.vCheckBoxCodeModele = new MelnoBex.VCheckBox();
            this.vLabelDeclinaison = new MelnoBex.VLabel();
            this.vLabel1 = new MelnoBex.VLabel();
            this.groupBoxParamEditCB.SuspendLayout();
            this.SuspendLayout();
            // 
            // vButtonPrint
            // 
            this.vButtonPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonPrint.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Edition;
            this.vButtonPrint.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.vButtonPrint.IconSize = 32;
            this.vButtonPrint.Image = null;
            this.vButtonPrint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonPrint.ImageFromIconPack = "imprimer";
            this.vButtonPrint.Location = new System.Drawing.Point(103, 176);
            this.vButtonPrint.MultiLineLabel = true;
            this.vButtonPrint.Name = "vButtonPrint";
            this.vButtonPrint.Size = new System.Drawing.Size(75, 23);
            this.vButtonPrint.TabIndex = 0;
            this.vButtonPrint.Text = "&Editer";
            this.vToolTip.SetToolTip(this.vButtonPrint, "Valide les modifications et prépare l'impression des informations");
            this.vButtonPrint.UseVisualStyleBackColor = true;
            this.vButtonPrint.Click += new System.EventHandler(this.vButtonPrint_Click);
            // 
            // vButtonCancel
            // 
            this.vButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonCancel.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
            this.vButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButtonCancel.IconSize = 32;
            this.vButtonCancel.Image = null;
            this.vButtonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonCancel.ImageFromIconPack = "Annuler";
            this.vButtonCancel.Location = new System.Drawing.Point(184, 176);
            this.vButtonCancel.MultiLineLabel = true;
            this.vButtonCancel.Name = "vButtonCancel";
            this.vButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.vButtonCancel.TabIndex = 1;
            this.vButtonCancel.Text = "&Annuler";
            this.vToolTip.SetToolTip(this.vButtonCancel, "Annule la modification des données et revient aux valeurs précédentes");
            this.vButtonCancel.UseVisualStyleBackColor = true;
            this.vButtonCancel.Click += new System.EventHandler(this.vButtonCancel_Click);
            // 
            // avComboBoxCriteres
            // 
            this.avComboBoxCriteres.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.avComboBoxCriteres.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.avComboBoxCriteres.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.avComboBoxCriteres.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.avComboBoxCriteres.DropDownWidth = 223;
            this.avComboBoxCriteres.Enumeration = "Port.Params.ModesAffichageCritere";
            this.avComboBoxCriteres.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.avComboBoxCriteres.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.avComboBoxCriteres.FormattingEnabled = true;
            this.avComboBoxCriteres.Location = new System.Drawing.Point(26, 81);
            this.avComboBoxCriteres.Name = "avComboBoxCriteres";
            this.avComboBoxCriteres.Size = new System.Drawing.Size(201, 21);
            this.avComboBoxCriteres.TabIndex = 0;
            this.vToolTip.SetToolTip(this.avComboBoxCriteres, "");
            // 
            // groupBoxParamEditCB
            // 
            this.groupBoxParamEditCB.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxParamEditCB.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxParamEditCB.Controls.Add(this.vLabel1);
            this.groupBoxParamEditCB.Controls.Add(this.vLabelDeclinaison);
            this.groupBoxParamEditCB.Controls.Add(this.avComboBoxTri);
            this.groupBoxParamEditCB.Controls.Add(this.vCheckBoxLibModele);
            this.groupBoxParamEditCB.Controls.Add(this.vCheckBoxCodeModele);
            this.groupBoxParamEditCB.Controls.Add(this.avComboBoxCriteres);
            this.groupBoxParamEditCB.Location = new System.Drawing.Point(12, 12);
            this.groupBoxParamEditCB.Name = "groupBoxParamEditCB";
            this.groupBoxParamEditCB.Size = new System.Drawing.Size(247, 158);
            this.groupBoxParamEditCB.TabIndex = 0;
            this.groupBoxParamEditCB.TabStop = false;
            this.groupBoxParamEditCB.Text = "Options d'impression";
            this.vToolTip.SetToolTip(this.groupBoxParamEditCB, "");
            // 
            // avComboBoxTri
            // 
            this.avComboBoxTri.BackColor_ligne1 = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(232)))), ((int)(((byte)(255)))));
            this.avComboBoxTri.BackColor_ligne2 = System.Drawing.SystemColors.Window;
            this.avComboBoxTri.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.avComboBoxTri.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.avComboBoxTri.DropDownWidth = 139;
            this.avComboBoxTri.Enumeration = "Port.Params.ModesTriAffichageCritere";
            this.avComboBoxTri.ForeColor_ligne1 = System.Drawing.SystemColors.WindowText;
            this.avComboBoxTri.ForeColor_ligne2 = System.Drawing.SystemColors.WindowText;
            this.avComboBoxTri.FormattingEnabled = true;
            this.avComboBoxTri.Location = new System.Drawing.Point(26, 129);
            this.avComboBoxTri.Name = "avComboBoxTri";
            this.avComboBoxTri.Size = new System.Drawing.Size(201, 21);
            this.avComboBoxTri.TabIndex = 1;
            this.vToolTip.SetToolTip(this.avComboBoxTri, "");
            this.avComboBoxTri.SelectedIndexChanged += new System.EventHandler(this.avComboBoxTri_SelectedIndexChanged);
            // 
            // vCheckBoxLibModele
            // 
            this.vCheckBoxLibModele.AutoSize = true;
            this.vCheckBoxLibModele.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxLibModele.ImageFromIconPack = null;
            this.vCheckBoxLibModele.Location = new System.Drawing.Point(6, 36);
            this.vCheckBoxLibModele.Name = "vCheckBoxLibModele";
            this.vCheckBoxLibModele.Size = new System.Drawing.Size(130, 17);
            this.vCheckBoxLibModele.TabIndex = 3;
            this.vCheckBoxLibModele.Text = "Editer le libellé modèle";
            this.vToolTip.SetToolTip(this.vCheckBoxLibModele, "");
            this.vCheckBoxLibModele.UseVisualStyleBackColor = true;
            // 
            // vCheckBoxCodeModele
            // 
            this.vCheckBoxCodeModele.AutoSize = true;
            this.vCheckBoxCodeModele.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxCodeModele.ImageFromIconPack = null;
            this.vCheckBoxCodeModele.Location = new System.Drawing.Point(6, 19);
            this.vCheckBoxCodeModele.Name = "vCheckBoxCodeModele";
            this.vCheckBoxCodeModele.Size = new System.Drawing.Size(128, 17);
            this.vCheckBoxCodeModele.TabIndex = 2;
            this.vCheckBoxCodeModele.Text = "Editer le code modèle";
            this.vToolTip.SetToolTip(this.vCheckBoxCodeModele, "");
            this.vCheckBoxCodeModele.UseVisualStyleBackColor = true;
            // 
            // vLabelDeclinaison
            // 
            this.vLabelDeclinaison.AutoSize = true;
            this.vLabelDeclinaison.BackColor = System.Drawing.Color.Transparent;
            this.vLabelDeclinaison.Location = new System.Drawing.Point(6, 60);
            this.vLabelDeclinaison.Name = "vLabelDeclinaison";
            this.vLabelDeclinaison.Size = new System.Drawing.Size(189, 13);
            this.vLabelDeclinaison.TabIndex = 4;
            this.vLabelDeclinaison.Text = "Edition des informations de déclinaison";
            this.vToolTip.SetToolTip(this.vLabelDeclinaison, "");
            // 
            // vLabel1
            // 
            this.vLabel1.AutoSize = true;
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(6, 109);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(72, 13);
            this.vLabel1.TabIndex = 5;
            this.vLabel1.Text = "Tri de l'édition";
            this.vToolTip.SetToolTip(this.vLabel1, "");
            // 
            // ParametrageEditionCodesBarres
            // 
            this.AcceptButton = this.vButtonPrint;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.vButtonCancel;
            this.ClientSize = new System.Drawing.Size(271, 211);
            this.Controls.Add(this.groupBoxParamEditCB);
            this.Controls.Add(this.vButtonCancel);
            this.Controls.Add(this.vButtonPrint);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "ParametrageEditionCodesBarres";
            this.Text = "Choix des options d'impression";
            this.vToolTip.SetToolTip(this, "");
            this.groupBoxParamEditCB.ResumeLayout(false);
            this.groupBoxParamEditCB.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private MelnoBex.Templates.VButtonTemplate vButtonPrint;
        private MelnoBex.Templates.VButtonTemplate vButtonCancel;
        private MelnoBex.AvComboBoxEnum avComboBoxCriteres;
        private MelnoBex.VGroupBox groupBoxParamEditCB;
        private MelnoBex.VCheckBox vCheckBoxCodeModele;
        private MelnoBex.VCheckBox vCheckBoxLibModele;
        private MelnoBex.AvComboBoxEnum avComboBoxTri;
        private MelnoBex.VLabel vLabel1;
        private MelnoBex.VLabel vLabelDeclinaison;
    }
}
