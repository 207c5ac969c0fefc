#pragma warning disable 1591

namespace Parametrage
{
    public partial class WinParams
    {
        #region Code généré par le Concepteur Windows Form

        private ParamsUsers ParamsUsers;
        private MelnoBex.Templates.VButtonTemplate vButtonTemplateOk;
        private MelnoBex.Templates.VButtonTemplate vButtonTemplateCancel;
        private MelnoBex.Templates.VButtonTemplate vButtonTemplateApply;
        private Listes.BColumnHeader bColumnHeader1;
        
        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.bColumnHeader1 = new Listes.BColumnHeader();
            this.vButtonTemplateOk = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonTemplateCancel = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonTemplateApply = new MelnoBex.Templates.VButtonTemplate();
            this.ParamsUsers = new Parametrage.ParamsUsers();
            this.SuspendLayout();
            // 
            // bColumnHeader1
            // 
            this.bColumnHeader1.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bColumnHeader1.ColAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.bColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader1.IconPackImg = null;
            this.bColumnHeader1.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.bColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.bColumnHeader1.Width = 130;
            // 
            // vButtonTemplateOk
            // 
            this.vButtonTemplateOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonTemplateOk.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
            this.vButtonTemplateOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.vButtonTemplateOk.IconSize = 32;
            this.vButtonTemplateOk.Image = null;
            this.vButtonTemplateOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplateOk.ImageFromIconPack = "Ok";
            this.vButtonTemplateOk.Location = new System.Drawing.Point(447, 378);
            this.vButtonTemplateOk.MultiLineLabel = true;
            this.vButtonTemplateOk.Name = "vButtonTemplateOk";
            this.vButtonTemplateOk.Size = new System.Drawing.Size(75, 23);
            this.vButtonTemplateOk.TabIndex = 1;
            this.vButtonTemplateOk.Text = "&Valider";
            this.vToolTip.SetToolTip(this.vButtonTemplateOk, "Valide les modifications et ferme la fenêtre");
            this.vButtonTemplateOk.UseVisualStyleBackColor = true;
            this.vButtonTemplateOk.Click += new System.EventHandler(this.vButtonTemplateOk_Click);
            // 
            // vButtonTemplateCancel
            // 
            this.vButtonTemplateCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonTemplateCancel.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
            this.vButtonTemplateCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButtonTemplateCancel.IconSize = 32;
            this.vButtonTemplateCancel.Image = null;
            this.vButtonTemplateCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplateCancel.ImageFromIconPack = "Annuler";
            this.vButtonTemplateCancel.Location = new System.Drawing.Point(528, 378);
            this.vButtonTemplateCancel.MultiLineLabel = true;
            this.vButtonTemplateCancel.Name = "vButtonTemplateCancel";
            this.vButtonTemplateCancel.Size = new System.Drawing.Size(75, 23);
            this.vButtonTemplateCancel.TabIndex = 2;
            this.vButtonTemplateCancel.Text = "&Annuler";
            this.vToolTip.SetToolTip(this.vButtonTemplateCancel, "Annule la modification des données et revient aux valeurs précédentes");
            this.vButtonTemplateCancel.UseVisualStyleBackColor = true;
            this.vButtonTemplateCancel.Click += new System.EventHandler(this.vButtonTemplateCancel_Click);
            // 
            // vButtonTemplateApply
            // 
            this.vButtonTemplateApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vButtonTemplateApply.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Apply;
            this.vButtonTemplateApply.Enabled = false;
            this.vButtonTemplateApply.IconSize = 32;
            this.vButtonTemplateApply.Image = null;
            this.vButtonTemplateApply.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplateApply.ImageFromIconPack = "Appliquer";
            this.vButtonTemplateApply.Location = new System.Drawing.Point(609, 378);
            this.vButtonTemplateApply.MultiLineLabel = true;
            this.vButtonTemplateApply.Name = "vButtonTemplateApply";
            this.vButtonTemplateApply.Size = new System.Drawing.Size(75, 23);
            this.vButtonTemplateApply.TabIndex = 3;
            this.vButtonTemplateApply.Text = "A&ppliquer";
            this.vToolTip.SetToolTip(this.vButtonTemplateApply, "Applique toutes les modifications sans fermer la fenêtre");
            this.vButtonTemplateApply.UseVisualStyleBackColor = true;
            this.vButtonTemplateApply.Click += new System.EventHandler(this.vButtonTemplateApply_Click);
            // 
            // ParamsUsers
            // 
            this.ParamsUsers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ParamsUsers.BackColor = System.Drawing.SystemColors.Control;
            this.ParamsUsers.ButtonTemplateApply = this.vButtonTemplateApply;
            this.ParamsUsers.Location = new System.Drawing.Point(12, 12);
            this.ParamsUsers.Name = "ParamsUsers";
            this.ParamsUsers.Size = new System.Drawing.Size(672, 360);
            this.ParamsUsers.TabIndex = 0;
            this.vToolTip.SetToolTip(this.ParamsUsers, "");
            // 
            // WinParams
            // 
            this.AcceptButton = this.vButtonTemplateOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.vButtonTemplateCancel;
            this.ClientSize = new System.Drawing.Size(696, 413);
            this.Controls.Add(this.ParamsUsers);
            this.Controls.Add(this.vButtonTemplateApply);
            this.Controls.Add(this.vButtonTemplateCancel);
            this.Controls.Add(this.vButtonTemplateOk);
            this.MinimumSize = new System.Drawing.Size(650, 350);
            this.Name = "WinParams";
            this.Text = "Paramétrage du logiciel";
            this.vToolTip.SetToolTip(this, "");
            this.Shown += new System.EventHandler(this.WinParams_Shown);
            this.ResumeLayout(false);

        }
        #endregion
    }
}

#pragma warning restore 1591
