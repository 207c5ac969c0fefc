namespace MReportDesigner
{
    partial class ExplainWindow
    {
        private System.ComponentModel.IContainer components;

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
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.button1 = new MelnoBex.Templates.VButtonTemplate();
            this.button2 = new MelnoBex.VButton();
            this.vTextBoxInfos = new MelnoBex.VTextBox();
            this.vSplitContainer1 = new MelnoBex.VSplitContainer();
            this.vSplitContainer1.Panel1.SuspendLayout();
            this.vSplitContainer1.Panel2.SuspendLayout();
            this.vSplitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(428, 317);
            this.treeView1.TabIndex = 0;
            this.vToolTip.SetToolTip(this.treeView1, "");
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Close;
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.IconSize = 32;
            this.button1.Image = null;
            this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button1.ImageFromIconPack = "Fermer";
            this.button1.Location = new System.Drawing.Point(554, 335);
            this.button1.MultiLineLabel = true;
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "&Fermer";
            this.vToolTip.SetToolTip(this.button1, "Ferme la fenêtre");
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button2.IconSize = 32;
            this.button2.ImageFromIconPack = null;
            this.button2.Location = new System.Drawing.Point(383, 335);
            this.button2.MultiLineLabel = true;
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(165, 23);
            this.button2.TabIndex = 2;
            this.button2.Text = "Copier vers Presse-Papier";
            this.vToolTip.SetToolTip(this.button2, "");
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // vTextBoxInfos
            // 
            this.vTextBoxInfos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vTextBoxInfos.ForceColor = false;
            this.vTextBoxInfos.Location = new System.Drawing.Point(0, 0);
            this.vTextBoxInfos.Multiline = true;
            this.vTextBoxInfos.Name = "vTextBoxInfos";
            this.vTextBoxInfos.ReadOnly = true;
            this.vTextBoxInfos.Size = new System.Drawing.Size(185, 317);
            this.vTextBoxInfos.TabIndex = 3;
            this.vToolTip.SetToolTip(this.vTextBoxInfos, "");
            // 
            // vSplitContainer1
            // 
            this.vSplitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vSplitContainer1.Location = new System.Drawing.Point(12, 12);
            this.vSplitContainer1.Name = "vSplitContainer1";
            // 
            // vSplitContainer1.Panel1
            // 
            this.vSplitContainer1.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Panel1.Controls.Add(this.treeView1);
            this.vToolTip.SetToolTip(this.vSplitContainer1.Panel1, "");
            // 
            // vSplitContainer1.Panel2
            // 
            this.vSplitContainer1.Panel2.BackColor = System.Drawing.Color.Transparent;
            this.vSplitContainer1.Panel2.Controls.Add(this.vTextBoxInfos);
            this.vToolTip.SetToolTip(this.vSplitContainer1.Panel2, "");
            this.vSplitContainer1.Size = new System.Drawing.Size(617, 317);
            this.vSplitContainer1.SplitterDistance = 428;
            this.vSplitContainer1.TabIndex = 4;
            this.vSplitContainer1.TabStop = false;
            this.vToolTip.SetToolTip(this.vSplitContainer1, "");
            // 
            // ExplainWindow
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(641, 370);
            this.Controls.Add(this.vSplitContainer1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Name = "ExplainWindow";
            this.Text = "Explications de la génération des requêtes d'analyse";
            this.vToolTip.SetToolTip(this, "");
            this.vSplitContainer1.Panel1.ResumeLayout(false);
            this.vSplitContainer1.Panel2.ResumeLayout(false);
            this.vSplitContainer1.Panel2.PerformLayout();
            this.vSplitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TreeView treeView1;
        private MelnoBex.Templates.VButtonTemplate button1;
        private MelnoBex.VButton button2;
        private MelnoBex.VTextBox vTextBoxInfos;
        private MelnoBex.VSplitContainer vSplitContainer1;
    }
}
