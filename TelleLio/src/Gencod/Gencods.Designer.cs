using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MelnoBex;
namespace TelleLio.Gencod
{
    partial class Gencods : global::ObnoTor.VForm
    {
        #region Designer
        /// <summary>
        /// Nécessaire pour la prise en charge du Concepteur Windows Forms
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Libère les ressources système utilisées.
        /// </summary>
        /// <param name="disposing">Si la valeur est true, libère les ressources managées et non managées ; sinon, seulement les ressources non managées.</param>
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
            this.vAnnule = new MelnoBex.Templates.VButtonTemplate();
            this.vOk = new MelnoBex.Templates.VButtonTemplate();
            this.avGencods1 = new AvGencods();
            this.vLabel1 = new MelnoBex.VLabel();
            this.SuspendLayout();
            // 
            // vAnnule
            // 
            this.vAnnule.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vAnnule.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
            this.vAnnule.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vAnnule.IconSize = 32;
            this.vAnnule.Image = null;
            this.vAnnule.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vAnnule.ImageFromIconPack = "Annuler";
            this.vAnnule.Location = new System.Drawing.Point(187, 329);
            this.vAnnule.MultiLineLabel = true;
            this.vAnnule.Name = "vAnnule";
            this.vAnnule.Size = new System.Drawing.Size(75, 23);
            this.vAnnule.TabIndex = 0;
            this.vAnnule.Text = "&Annuler";
            this.vToolTip.SetToolTip(this.vAnnule, "Annule la modification des données et revient aux valeurs précédentes");
            this.vAnnule.UseVisualStyleBackColor = true;
            this.vAnnule.Click += new System.EventHandler(this.vAnnule_Click);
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
            this.vOk.Location = new System.Drawing.Point(106, 329);
            this.vOk.MultiLineLabel = true;
            this.vOk.Name = "vOk";
            this.vOk.Size = new System.Drawing.Size(75, 23);
            this.vOk.TabIndex = 1;
            this.vOk.Text = "&Valider";
            this.vToolTip.SetToolTip(this.vOk, "Valide les modifications et ferme la fenêtre");
            this.vOk.UseVisualStyleBackColor = true;
            this.vOk.Click += new System.EventHandler(this.vOk_Click);
            // 
            // avGencods1
            // 
            this.avGencods1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.avGencods1.BackColor = System.Drawing.SystemColors.Control;
            this.avGencods1.CritereVisible = false;
            this.avGencods1.Location = new System.Drawing.Point(12, 25);
            this.avGencods1.Name = "avGencods1";
            this.avGencods1.Size = new System.Drawing.Size(250, 298);
            this.avGencods1.TabIndex = 2;
            this.vToolTip.SetToolTip(this.avGencods1, "");
            this.avGencods1.EvModificationLibelle += new System.EventHandler(this.avGencods1_EvModificationLibelle);
            // 
            // vLabel1
            // 
            this.vLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabel1.AutoEllipsis = true;
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(9, 9);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(253, 13);
            this.vLabel1.TabIndex = 3;
            this.vLabel1.Text = "Modèles : ";
            this.vToolTip.SetToolTip(this.vLabel1, "");
            // 
            // Gencods
            // 
            this.AcceptButton = this.vOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.vAnnule;
            this.ClientSize = new System.Drawing.Size(274, 364);
            this.Controls.Add(this.vLabel1);
            this.Controls.Add(this.avGencods1);
            this.Controls.Add(this.vOk);
            this.Controls.Add(this.vAnnule);
            this.MinimumSize = new System.Drawing.Size(250, 350);
            this.Name = "Gencods";
            this.Text = "Gencods";
            this.vToolTip.SetToolTip(this, "");
            this.ResumeLayout(false);

        }

        #endregion
        #endregion

        private MelnoBex.Templates.VButtonTemplate vAnnule;
        private MelnoBex.Templates.VButtonTemplate vOk;
        private AvGencods avGencods1;
        private MelnoBex.VLabel vLabel1;

    }
}
