using MelnoBex.Templates;
using MelnoBex;
namespace CronDesigner
{
    partial class CronTabRecordContainer
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected VButtonTemplate vButtonOk;
        protected VButtonTemplate vButtonCancel;
        protected VCheckBox vCheckBox_AutoGetBack;
        protected VPanel vPanelBottom;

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
            this.vButtonOk = new VButtonTemplate();
            this.vButtonCancel = new VButtonTemplate();
            this.vCheckBox_AutoGetBack = new VCheckBox();
            this.vPanelBottom = new VPanel();
            this.vButtonSaveAndTest = new VButton();
            this.vPanelDock = new VPanel();
            this.vPanelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // vButtonOk
            // 
            this.vButtonOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.vButtonOk.ButtonTemplate = VButtonTemplateType.OK;
            this.vButtonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.vButtonOk.IconSize = 32;
            this.vButtonOk.Image = null;
            this.vButtonOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonOk.ImageFromIconPack = "Ok";
            this.vButtonOk.Location = new System.Drawing.Point(276, 4);
            this.vButtonOk.MultiLineLabel = true;
            this.vButtonOk.Name = "vButtonOk";
            this.vButtonOk.Size = new System.Drawing.Size(75, 23);
            this.vButtonOk.TabIndex = 1;
            this.vButtonOk.Text = "&Valider";
            this.vToolTip.SetToolTip(this.vButtonOk, "Valide les modifications et ferme la fenêtre");
            this.vButtonOk.Click += new System.EventHandler(this.vButtonOk_Click);
            // 
            // vButtonCancel
            // 
            this.vButtonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.vButtonCancel.ButtonTemplate = VButtonTemplateType.Cancel;
            this.vButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButtonCancel.IconSize = 32;
            this.vButtonCancel.Image = null;
            this.vButtonCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonCancel.ImageFromIconPack = "Annuler";
            this.vButtonCancel.Location = new System.Drawing.Point(357, 4);
            this.vButtonCancel.MultiLineLabel = true;
            this.vButtonCancel.Name = "vButtonCancel";
            this.vButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.vButtonCancel.TabIndex = 2;
            this.vButtonCancel.Text = "&Annuler";
            this.vToolTip.SetToolTip(this.vButtonCancel, "Annule la modification des données et revient aux valeurs précédentes");
            this.vButtonCancel.Click += new System.EventHandler(this.vButtonCancel_Click);
            // 
            // vCheckBox_AutoGetBack
            // 
            this.vCheckBox_AutoGetBack.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.vCheckBox_AutoGetBack.BackColor = System.Drawing.Color.Transparent;
            this.vCheckBox_AutoGetBack.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vCheckBox_AutoGetBack.ImageFromIconPack = null;
            this.vCheckBox_AutoGetBack.Location = new System.Drawing.Point(12, 4);
            this.vCheckBox_AutoGetBack.Name = "vCheckBox_AutoGetBack";
            this.vCheckBox_AutoGetBack.Size = new System.Drawing.Size(120, 24);
            this.vCheckBox_AutoGetBack.TabIndex = 0;
            this.vCheckBox_AutoGetBack.Text = "Rester en création";
            this.vToolTip.SetToolTip(this.vCheckBox_AutoGetBack, "Ordonne au programme de revenir sur une page de création vierge après la validati" +
                    "on de celle-ci");
            this.vCheckBox_AutoGetBack.UseVisualStyleBackColor = false;
            // 
            // vPanelBottom
            // 
            this.vPanelBottom.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelBottom.Controls.Add(this.vButtonSaveAndTest);
            this.vPanelBottom.Controls.Add(this.vButtonCancel);
            this.vPanelBottom.Controls.Add(this.vButtonOk);
            this.vPanelBottom.Controls.Add(this.vCheckBox_AutoGetBack);
            this.vPanelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.vPanelBottom.Location = new System.Drawing.Point(0, 133);
            this.vPanelBottom.MinimumSize = new System.Drawing.Size(0, 39);
            this.vPanelBottom.Name = "vPanelBottom";
            this.vPanelBottom.Size = new System.Drawing.Size(444, 39);
            this.vPanelBottom.TabIndex = 1;
            this.vToolTip.SetToolTip(this.vPanelBottom, "");
            // 
            // vButtonSaveAndTest
            // 
            this.vButtonSaveAndTest.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.vButtonSaveAndTest.IconSize = 32;
            this.vButtonSaveAndTest.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonSaveAndTest.ImageFromIconPack = "regarder";
            this.vButtonSaveAndTest.Location = new System.Drawing.Point(163, 4);
            this.vButtonSaveAndTest.MultiLineLabel = true;
            this.vButtonSaveAndTest.Name = "vButtonSaveAndTest";
            this.vButtonSaveAndTest.Size = new System.Drawing.Size(107, 23);
            this.vButtonSaveAndTest.TabIndex = 3;
            this.vButtonSaveAndTest.Text = "&Sauver et tester";
            this.vToolTip.SetToolTip(this.vButtonSaveAndTest, "");
            this.vButtonSaveAndTest.UseVisualStyleBackColor = true;
            this.vButtonSaveAndTest.Click += new System.EventHandler(this.vButtonSaveAndTest_Click);
            // 
            // vPanelDock
            // 
            this.vPanelDock.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vPanelDock.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelDock.Location = new System.Drawing.Point(8, 8);
            this.vPanelDock.Name = "vPanelDock";
            this.vPanelDock.Size = new System.Drawing.Size(424, 123);
            this.vPanelDock.TabIndex = 0;
            this.vToolTip.SetToolTip(this.vPanelDock, "");
            // 
            // CronTabRecordContainer
            // 
            this.AcceptButton = this.vButtonOk;
            this.CancelButton = this.vButtonCancel;
            this.ClientSize = new System.Drawing.Size(444, 172);
            this.Controls.Add(this.vPanelDock);
            this.Controls.Add(this.vPanelBottom);
            this.Name = "CronTabRecordContainer";
            this.vToolTip.SetToolTip(this, "");
            this.vPanelBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private VPanel vPanelDock;

        public bool WantCreateAgain
        {
            get
            {
                return vCheckBox_AutoGetBack.Checked;
            }
            set
            {
                vCheckBox_AutoGetBack.Checked = value;
            }
        }

        private VButton vButtonSaveAndTest;
    }
}
