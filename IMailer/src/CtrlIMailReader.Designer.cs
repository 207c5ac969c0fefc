namespace IMailer
{
    partial class CtrlIMailReader
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private MelnoBex.VWebBrowser webBrowser1;
        private MelnoBex.VPanel vPanel2;
        private MelnoBex.VRetractGroup2 vRetractGroup21;
        private MelnoBex.VLabel vLabelDestinataire;
        private MelnoBex.VLabel vLabelExp;
        private MelnoBex.VLabel vLabel2;
        private MelnoBex.VLabel vLabel1;
        private MelnoBex.Templates.VExplainations vExplainations1;
        private ListePJ listPJ;
        private System.Windows.Forms.ImageList imageListPJ;
        private MelnoBex.VRetractGroup2 vRetractGroupPJ;
        private MelnoBex.VPictureBox vPictureBoxFrom;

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
            webBrowser1 = new MelnoBex.VWebBrowser();
            vPanel2 = new MelnoBex.VPanel();
            vRetractGroupPJ = new MelnoBex.VRetractGroup2();
            vRetractGroup21 = new MelnoBex.VRetractGroup2();
            vPictureBoxFrom = new MelnoBex.VPictureBox();
            vExplainations1 = new MelnoBex.Templates.VExplainations();
            vLabelDestinataire = new MelnoBex.VLabel();
            vLabelExp = new MelnoBex.VLabel();
            vLabel2 = new MelnoBex.VLabel();
            vLabel1 = new MelnoBex.VLabel();
            imageListPJ = new System.Windows.Forms.ImageList(components);
            listPJ = new ListePJ();
            vPanel2.SuspendLayout();
            vRetractGroupPJ.vPanelContainer.SuspendLayout();
            vRetractGroupPJ.SuspendLayout();
            vRetractGroup21.vPanelContainer.SuspendLayout();
            vRetractGroup21.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)vPictureBoxFrom).BeginInit();
            SuspendLayout();
            //
            // webBrowser1
            //
            webBrowser1.AllowWebBrowserDrop = false;
            webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            webBrowser1.IsWebBrowserContextMenuEnabled = false;
            webBrowser1.Location = new System.Drawing.Point(0, 77);
            webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            webBrowser1.Name = "webBrowser1";
            webBrowser1.Size = new System.Drawing.Size(603, 138);
            webBrowser1.TabIndex = 1;
            webBrowser1.WebBrowserShortcutsEnabled = false;
            webBrowser1.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.webBrowser1_Navigating);
            //
            // vPanel2
            //
            vPanel2.BackColor = System.Drawing.SystemColors.Control;
            vPanel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            vPanel2.Controls.Add(webBrowser1);
            vPanel2.Controls.Add(vRetractGroupPJ);
            vPanel2.Controls.Add(vRetractGroup21);
            vPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            vPanel2.Location = new System.Drawing.Point(0, 0);
            vPanel2.Name = "vPanel2";
            vPanel2.Size = new System.Drawing.Size(607, 321);
            vPanel2.TabIndex = 2;
            //
            // vRetractGroupPJ
            //
            vRetractGroupPJ.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            vRetractGroupPJ.BackColor = System.Drawing.SystemColors.Control;
            vRetractGroupPJ.Dock = System.Windows.Forms.DockStyle.Bottom;
            vRetractGroupPJ.Location = new System.Drawing.Point(0, 215);
            vRetractGroupPJ.MinimumSize = new System.Drawing.Size(1, 1);
            vRetractGroupPJ.Name = "vRetractGroupPJ";
            vRetractGroupPJ.NePasSauvegarder = true;
            vRetractGroupPJ.Size = new System.Drawing.Size(603, 102);
            vRetractGroupPJ.TabIndex = 2;
            vRetractGroupPJ.Title = "Pièces jointes";
            //
            // vRetractGroupPJ.vPanelContainer
            //
            vRetractGroupPJ.vPanelContainer.BackColor = System.Drawing.SystemColors.Control;
            vRetractGroupPJ.vPanelContainer.Controls.Add(listPJ);
            vRetractGroupPJ.vPanelContainer.Location = new System.Drawing.Point(18, 21);
            vRetractGroupPJ.vPanelContainer.Name = "_vPanelContainer";
            vRetractGroupPJ.vPanelContainer.Size = new System.Drawing.Size(585, 81);
            vRetractGroupPJ.vPanelContainer.TabIndex = 2;
            //
            // vRetractGroup21
            //
            vRetractGroup21.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            vRetractGroup21.BackColor = System.Drawing.SystemColors.Control;
            vRetractGroup21.Dock = System.Windows.Forms.DockStyle.Top;
            vRetractGroup21.Location = new System.Drawing.Point(0, 0);
            vRetractGroup21.MinimumSize = new System.Drawing.Size(1, 1);
            vRetractGroup21.Name = "vRetractGroup21";
            vRetractGroup21.Size = new System.Drawing.Size(603, 77);
            vRetractGroup21.TabIndex = 0;
            vRetractGroup21.Title = "";
            //
            // vRetractGroup21.vPanelContainer
            //
            vRetractGroup21.vPanelContainer.BackColor = System.Drawing.SystemColors.Control;
            vRetractGroup21.vPanelContainer.Controls.Add(vPictureBoxFrom);
            vRetractGroup21.vPanelContainer.Controls.Add(vExplainations1);
            vRetractGroup21.vPanelContainer.Controls.Add(vLabelDestinataire);
            vRetractGroup21.vPanelContainer.Controls.Add(vLabelExp);
            vRetractGroup21.vPanelContainer.Controls.Add(vLabel2);
            vRetractGroup21.vPanelContainer.Controls.Add(vLabel1);
            vRetractGroup21.vPanelContainer.Location = new System.Drawing.Point(18, 21);
            vRetractGroup21.vPanelContainer.Name = "_vPanelContainer";
            vRetractGroup21.vPanelContainer.Size = new System.Drawing.Size(585, 56);
            vRetractGroup21.vPanelContainer.TabIndex = 2;
            //
            // vPictureBoxFrom
            //
            vPictureBoxFrom.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            vPictureBoxFrom.BackColor = System.Drawing.Color.Transparent;
            vPictureBoxFrom.ImageFromIconPack = null;
            vPictureBoxFrom.Location = new System.Drawing.Point(533, 5);
            vPictureBoxFrom.Name = "vPictureBoxFrom";
            vPictureBoxFrom.Size = new System.Drawing.Size(48, 48);
            vPictureBoxFrom.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            vPictureBoxFrom.TabIndex = 5;
            vPictureBoxFrom.TabStop = false;
            //
            // vExplainations1
            //
            vExplainations1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            vExplainations1.BackColor = System.Drawing.Color.Transparent;
            vExplainations1.ColorFix = true;
            vExplainations1.ForeColor = System.Drawing.SystemColors.Highlight;
            vExplainations1.Image = null;
            vExplainations1.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            vExplainations1.Location = new System.Drawing.Point(0, 0);
            vExplainations1.Name = "vExplainations1";
            vExplainations1.Size = new System.Drawing.Size(581, 13);
            vExplainations1.TabIndex = 0;
            vExplainations1.Text = "-";
            vExplainations1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // vLabelDestinataire
            //
            vLabelDestinataire.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            vLabelDestinataire.AutoEllipsis = true;
            vLabelDestinataire.BackColor = System.Drawing.Color.Transparent;
            vLabelDestinataire.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabelDestinataire.Location = new System.Drawing.Point(55, 36);
            vLabelDestinataire.Name = "vLabelDestinataire";
            vLabelDestinataire.Size = new System.Drawing.Size(472, 17);
            vLabelDestinataire.TabIndex = 4;
            vLabelDestinataire.Text = "-";
            //
            // vLabelExp
            //
            vLabelExp.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            vLabelExp.BackColor = System.Drawing.Color.Transparent;
            vLabelExp.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabelExp.Location = new System.Drawing.Point(55, 19);
            vLabelExp.Name = "vLabelExp";
            vLabelExp.Size = new System.Drawing.Size(472, 13);
            vLabelExp.TabIndex = 2;
            vLabelExp.Text = "-";
            //
            // vLabel2
            //
            vLabel2.BackColor = System.Drawing.Color.Transparent;
            vLabel2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabel2.Location = new System.Drawing.Point(12, 36);
            vLabel2.Name = "vLabel2";
            vLabel2.Size = new System.Drawing.Size(50, 17);
            vLabel2.TabIndex = 3;
            vLabel2.Text = "A : ";
            //
            // vLabel1
            //
            vLabel1.BackColor = System.Drawing.Color.Transparent;
            vLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            vLabel1.Location = new System.Drawing.Point(12, 19);
            vLabel1.Name = "vLabel1";
            vLabel1.Size = new System.Drawing.Size(37, 17);
            vLabel1.TabIndex = 1;
            vLabel1.Text = "De : ";
            //
            // imageListPJ
            //
            imageListPJ.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            imageListPJ.ImageSize = new System.Drawing.Size(24, 24);
            imageListPJ.TransparentColor = System.Drawing.Color.Transparent;
            //
            // listPJ
            //
            listPJ.Dock = System.Windows.Forms.DockStyle.Fill;
            listPJ.Location = new System.Drawing.Point(0, 0);
            listPJ.Name = "listPJ";
            listPJ.Size = new System.Drawing.Size(585, 81);
            listPJ.TabIndex = 0;
            //
            // CtrlIMailReader
            //
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            Controls.Add(vPanel2);
            MinimumSize = new System.Drawing.Size(335, 231);
            Name = "CtrlIMailReader";
            Size = new System.Drawing.Size(607, 321);
            vPanel2.ResumeLayout(false);
            vRetractGroupPJ.vPanelContainer.ResumeLayout(false);
            vRetractGroupPJ.ResumeLayout(false);
            vRetractGroupPJ.PerformLayout();
            vRetractGroup21.vPanelContainer.ResumeLayout(false);
            vRetractGroup21.ResumeLayout(false);
            vRetractGroup21.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)vPictureBoxFrom).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
