/*
 * Hosts an AnnuaireCtrl in a resizable tool window. The control sits 4 and 8 pixels from the
 * top-left corner, is anchored on all four sides so it grows with the window, and has NbMaxAnswer
 * set to 2000.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using MelnoBex;
using LienSGBDM.UIs;

namespace IMailer
{
    public class Annuaire : ObnoTor.VForm
    {
        private System.ComponentModel.IContainer components;

        private IMailer.AnnuaireCtrl annuaireCtrl1;

        public Annuaire()
        {
            //
            // Requis pour la prise en charge du Concepteur Windows Form
            //
            InitializeComponent();
        }

        /// <summary>
        /// The designer container is released only when disposing is true; in either case the base
        /// disposal runs last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        private void InitializeComponent()
        {
            this.annuaireCtrl1 = new IMailer.AnnuaireCtrl();
            this.SuspendLayout();
            // 
            // annuaireCtrl1
            // 
            this.annuaireCtrl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.annuaireCtrl1.BackColor = System.Drawing.SystemColors.Control;
            this.annuaireCtrl1.Location = new System.Drawing.Point(4, 8);
            this.annuaireCtrl1.Name = "annuaireCtrl1";
            this.annuaireCtrl1.NbMaxAnswer = 2000;
            this.annuaireCtrl1.Size = new System.Drawing.Size(289, 354);
            this.annuaireCtrl1.TabIndex = 0;
            this.vToolTip.SetToolTip(this.annuaireCtrl1, "");
            // 
            // Annuaire
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(299, 368);
            this.Controls.Add(this.annuaireCtrl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MinimumSize = new System.Drawing.Size(307, 394);
            this.Name = "Annuaire";
            this.Text = "Annuaire";
            this.vToolTip.SetToolTip(this, "");
            this.ResumeLayout(false);

        }
        #endregion
    }
}
