using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ObnoTor
{
    public partial class AvDateNull
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.vCheckBoxNullOrNot = new MelnoBex.VCheckBox();
            this.vTooltip1 = new MelnoBex.VTooltip();
            this.avDate1 = new ObnoTor.AvDate();
            this.SuspendLayout();
            // 
            // vCheckBoxNullOrNot
            // 
            this.vCheckBoxNullOrNot.AutoSize = true;
            this.vCheckBoxNullOrNot.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBoxNullOrNot.ImageFromIconPack = null;
            this.vCheckBoxNullOrNot.Location = new System.Drawing.Point(0, 4);
            this.vCheckBoxNullOrNot.Name = "vCheckBoxNullOrNot";
            this.vCheckBoxNullOrNot.Size = new System.Drawing.Size(15, 14);
            this.vCheckBoxNullOrNot.TabIndex = 1;
            this.vTooltip1.SetToolTip(this.vCheckBoxNullOrNot, "Cochez cette case pour tenir compte de la date saisie.");
            this.vCheckBoxNullOrNot.UseVisualStyleBackColor = true;
            this.vCheckBoxNullOrNot.CheckedChanged += new System.EventHandler(this.vCheckBoxNullOrNot_CheckedChanged);
            // 
            // avDate1
            // 
            this.avDate1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.avDate1.BackColor = System.Drawing.SystemColors.Control;
            this.avDate1.DateMin = null;
            this.avDate1.Enabled = false;
            this.avDate1.Location = new System.Drawing.Point(24, 0);
            this.avDate1.Name = "avDate1";
            this.avDate1.Size = new System.Drawing.Size(101, 21);
            this.avDate1.TabIndex = 0;
            this.vTooltip1.SetToolTip(this.avDate1, "");
            // 
            // AvDateNull
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.vCheckBoxNullOrNot);
            this.Controls.Add(this.avDate1);
            this.Name = "AvDateNull";
            this.Size = new System.Drawing.Size(125, 20);
            this.vTooltip1.SetToolTip(this, "");
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private MelnoBex.VCheckBox vCheckBoxNullOrNot;
        private MelnoBex.VTooltip vTooltip1;
        private AvDate avDate1;
    }
}
