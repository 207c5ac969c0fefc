namespace CronDesigner.PreparationImpression
{
    partial class SetInfosPrepa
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.vLabelLibelle = new MelnoBex.VLabel();
            this.vLabelMagDest = new MelnoBex.VLabel();
            this.avMagasin1 = new RenraLix.AvMagasin();
            this.vButtonCancel = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonValider = new MelnoBex.Templates.VButtonTemplate();
            this.vGroupBoxInfos = new MelnoBex.VGroupBox();
            this.vGroupBoxFormats = new MelnoBex.VGroupBox();
            this.vTextBoxMsgContent = new MelnoBex.VTextBox();
            this.vCheckBoxSendConcernedMags = new MelnoBex.VCheckBox();
            this.fileSchema1 = new LienSGBDM.UIs.FileSchema(this.components);
            this.vCheckBoxMarque = new MelnoBex.VCheckBox();
            this.vGroupBoxInfos.SuspendLayout();
            this.SuspendLayout();
            // 
            // vLabelLibelle
            // 
            this.vLabelLibelle.AutoSize = true;
            this.vLabelLibelle.BackColor = System.Drawing.Color.Transparent;
            this.vLabelLibelle.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelLibelle.Location = new System.Drawing.Point(3, 21);
            this.vLabelLibelle.Name = "vLabelLibelle";
            this.vLabelLibelle.Size = new System.Drawing.Size(209, 13);
            this.vLabelLibelle.TabIndex = 0;
            this.vLabelLibelle.Text = "Contenu du message pour les destinataires";
            this.vToolTip.SetToolTip(this.vLabelLibelle, "");
            // 
            // vLabelMagDest
            // 
            this.vLabelMagDest.AutoSize = true;
            this.vLabelMagDest.BackColor = System.Drawing.Color.Transparent;
            this.vLabelMagDest.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabelMagDest.Location = new System.Drawing.Point(3, 114);
            this.vLabelMagDest.Name = "vLabelMagDest";
            this.vLabelMagDest.Size = new System.Drawing.Size(104, 13);
            this.vLabelMagDest.TabIndex = 2;
            this.vLabelMagDest.Text = "Magasin destinataire";
            this.vToolTip.SetToolTip(this.vLabelMagDest, "");
            // 
            // avMagasin1
            // 
            this.avMagasin1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.avMagasin1.BackColor = System.Drawing.SystemColors.Control;
            this.avMagasin1.Enabled = false;
            this.avMagasin1.HideCheckBox = true;
            this.avMagasin1.Location = new System.Drawing.Point(6, 130);
            this.avMagasin1.Name = "avMagasin1";
            this.avMagasin1.Size = new System.Drawing.Size(262, 27);
            this.avMagasin1.TabIndex = 3;
            this.avMagasin1.TMagasin = RenraLix.AvMagasin.TypeAvMagasin.Magasin;
            this.vToolTip.SetToolTip(this.avMagasin1, "");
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
            this.vButtonCancel.Location = new System.Drawing.Point(211, 218);
            this.vButtonCancel.MultiLineLabel = true;
            this.vButtonCancel.Name = "vButtonCancel";
            this.vButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.vButtonCancel.TabIndex = 2;
            this.vButtonCancel.Text = "&Annuler";
            this.vToolTip.SetToolTip(this.vButtonCancel, "Annule la modification des données et revient aux valeurs précédentes");
            this.vButtonCancel.UseVisualStyleBackColor = true;
            this.vButtonCancel.Click += new System.EventHandler(this.vButtonCancel_Click);
            // 
            // vButtonValider
            // 
            this.vButtonValider.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonValider.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
            this.vButtonValider.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.vButtonValider.IconSize = 32;
            this.vButtonValider.Image = null;
            this.vButtonValider.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonValider.ImageFromIconPack = "Ok";
            this.vButtonValider.Location = new System.Drawing.Point(130, 218);
            this.vButtonValider.MultiLineLabel = true;
            this.vButtonValider.Name = "vButtonValider";
            this.vButtonValider.Size = new System.Drawing.Size(75, 23);
            this.vButtonValider.TabIndex = 1;
            this.vButtonValider.Text = "&Valider";
            this.vToolTip.SetToolTip(this.vButtonValider, "Valide les modifications et ferme la fenêtre");
            this.vButtonValider.UseVisualStyleBackColor = true;
            this.vButtonValider.Click += new System.EventHandler(this.vButtonValider_Click);
            // 
            // vGroupBoxInfos
            // 
            this.vGroupBoxInfos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBoxInfos.AutoSize = true;
            this.vGroupBoxInfos.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxInfos.Controls.Add(this.vCheckBoxMarque);
            this.vGroupBoxInfos.Controls.Add(this.vGroupBoxFormats);
            this.vGroupBoxInfos.Controls.Add(this.vTextBoxMsgContent);
            this.vGroupBoxInfos.Controls.Add(this.vCheckBoxSendConcernedMags);
            this.vGroupBoxInfos.Controls.Add(this.avMagasin1);
            this.vGroupBoxInfos.Controls.Add(this.vLabelMagDest);
            this.vGroupBoxInfos.Controls.Add(this.vLabelLibelle);
            this.vGroupBoxInfos.Location = new System.Drawing.Point(12, 12);
            this.vGroupBoxInfos.Name = "vGroupBoxInfos";
            this.vGroupBoxInfos.Size = new System.Drawing.Size(274, 203);
            this.vGroupBoxInfos.TabIndex = 0;
            this.vGroupBoxInfos.TabStop = false;
            this.vGroupBoxInfos.Text = "Préparation d'impression";
            this.vToolTip.SetToolTip(this.vGroupBoxInfos, "");
            // 
            // vGroupBoxFormats
            // 
            this.vGroupBoxFormats.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vGroupBoxFormats.AutoSize = true;
            this.vGroupBoxFormats.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBoxFormats.Location = new System.Drawing.Point(3, 181);
            this.vGroupBoxFormats.Name = "vGroupBoxFormats";
            this.vGroupBoxFormats.Size = new System.Drawing.Size(268, 19);
            this.vGroupBoxFormats.TabIndex = 6;
            this.vGroupBoxFormats.TabStop = false;
            this.vGroupBoxFormats.Text = "Format par type d'étiquette";
            this.vToolTip.SetToolTip(this.vGroupBoxFormats, "");
            // 
            // vTextBoxMsgContent
            // 
            this.vTextBoxMsgContent.AcceptsReturn = true;
            this.vTextBoxMsgContent.CausesValidation = false;
            this.vTextBoxMsgContent.ForceColor = false;
            this.vTextBoxMsgContent.Location = new System.Drawing.Point(6, 37);
            this.vTextBoxMsgContent.Multiline = true;
            this.vTextBoxMsgContent.Name = "vTextBoxMsgContent";
            this.vTextBoxMsgContent.Size = new System.Drawing.Size(262, 48);
            this.vTextBoxMsgContent.TabIndex = 5;
            this.vToolTip.SetToolTip(this.vTextBoxMsgContent, "");
            // 
            // vCheckBoxSendConcernedMags
            // 
            this.vCheckBoxSendConcernedMags.AutoSize = true;
            this.vCheckBoxSendConcernedMags.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxSendConcernedMags.Checked = true;
            this.vCheckBoxSendConcernedMags.CheckState = System.Windows.Forms.CheckState.Checked;
            this.vCheckBoxSendConcernedMags.ImageFromIconPack = null;
            this.vCheckBoxSendConcernedMags.Location = new System.Drawing.Point(6, 91);
            this.vCheckBoxSendConcernedMags.Name = "vCheckBoxSendConcernedMags";
            this.vCheckBoxSendConcernedMags.Size = new System.Drawing.Size(213, 17);
            this.vCheckBoxSendConcernedMags.TabIndex = 4;
            this.vCheckBoxSendConcernedMags.Text = "Envoyer à tous les magasins concernés";
            this.vToolTip.SetToolTip(this.vCheckBoxSendConcernedMags, "");
            this.vCheckBoxSendConcernedMags.UseVisualStyleBackColor = true;
            this.vCheckBoxSendConcernedMags.CheckedChanged += new System.EventHandler(this.vCheckBoxSendConcernedMags_CheckedChanged);
            // 
            // fileSchema1
            // 
            this.fileSchema1.Table = "prepaimpression";
            // 
            // vCheckBoxMarque
            // 
            this.vCheckBoxMarque.AutoSize = true;
            this.vCheckBoxMarque.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxMarque.ImageFromIconPack = null;
            this.vCheckBoxMarque.Location = new System.Drawing.Point(6, 158);
            this.vCheckBoxMarque.Name = "vCheckBoxMarque";
            this.vCheckBoxMarque.Size = new System.Drawing.Size(175, 17);
            this.vCheckBoxMarque.TabIndex = 7;
            this.vCheckBoxMarque.Text = "Générer une édition par marque";
            this.vToolTip.SetToolTip(this.vCheckBoxMarque, "");
            this.vCheckBoxMarque.UseVisualStyleBackColor = true;
            // 
            // SetInfosPrepa
            // 
            this.AcceptButton = this.vButtonValider;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.CancelButton = this.vButtonCancel;
            this.ClientSize = new System.Drawing.Size(298, 253);
            this.Controls.Add(this.vGroupBoxInfos);
            this.Controls.Add(this.vButtonValider);
            this.Controls.Add(this.vButtonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "SetInfosPrepa";
            this.Text = "Informations de la préparation d'impression";
            this.vToolTip.SetToolTip(this, "");
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SetInfosPrepa_FormClosing);
            this.ApresLectureXml += new System.EventHandler(this.SetInfosPrepa_ApresLectureXml);
            this.AvantSauvegardXml += new System.EventHandler(this.SetInfosPrepa_AvantSauvegardXml);
            this.vGroupBoxInfos.ResumeLayout(false);
            this.vGroupBoxInfos.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private MelnoBex.VLabel vLabelLibelle;
        private MelnoBex.VLabel vLabelMagDest;
        private RenraLix.AvMagasin avMagasin1;
        private MelnoBex.Templates.VButtonTemplate vButtonCancel;
        private MelnoBex.Templates.VButtonTemplate vButtonValider;
        private MelnoBex.VGroupBox vGroupBoxInfos;
        private LienSGBDM.UIs.FileSchema fileSchema1;
        private MelnoBex.VCheckBox vCheckBoxSendConcernedMags;
        private MelnoBex.VTextBox vTextBoxMsgContent;
        private MelnoBex.VGroupBox vGroupBoxFormats;
        private MelnoBex.VCheckBox vCheckBoxMarque;
    }
}
