namespace TechUtils.InterfaceUtiltaires
{
    partial class InterfaceRestauration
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
            this.lblFichier = new System.Windows.Forms.Label();
            this.txtFichier = new System.Windows.Forms.TextBox();
            this.btnParcourir = new System.Windows.Forms.Button();
            this.chkReTag = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblFichier
            // 
            this.lblFichier.AutoSize = true;
            this.lblFichier.Location = new System.Drawing.Point(12, 15);
            this.lblFichier.Name = "lblFichier";
            this.lblFichier.TabIndex = 0;
            this.lblFichier.Text = "Sauvegarde (gzip) :";
            // 
            // txtFichier
            // 
            this.txtFichier.Location = new System.Drawing.Point(12, 35);
            this.txtFichier.Name = "txtFichier";
            this.txtFichier.Size = new System.Drawing.Size(330, 20);
            this.txtFichier.TabIndex = 1;
            // 
            // btnParcourir
            // 
            this.btnParcourir.Location = new System.Drawing.Point(348, 33);
            this.btnParcourir.Name = "btnParcourir";
            this.btnParcourir.Size = new System.Drawing.Size(30, 23);
            this.btnParcourir.TabIndex = 2;
            this.btnParcourir.Text = "...";
            this.btnParcourir.Click += new System.EventHandler(this.btnParcourir_Click);
            // 
            // chkReTag
            // 
            this.chkReTag.AutoSize = true;
            this.chkReTag.Location = new System.Drawing.Point(12, 65);
            this.chkReTag.Name = "chkReTag";
            this.chkReTag.TabIndex = 3;
            this.chkReTag.Text = "Donner un nouveau tag à la base restaurée";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(222, 100);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "&Restaurer";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(303, 100);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "&Annuler";
            // 
            // InterfaceRestauration
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(390, 135);
            this.Controls.Add(this.lblFichier);
            this.Controls.Add(this.txtFichier);
            this.Controls.Add(this.btnParcourir);
            this.Controls.Add(this.chkReTag);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InterfaceRestauration";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Restauration de base de données";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblFichier;
        internal System.Windows.Forms.TextBox txtFichier;
        private System.Windows.Forms.Button btnParcourir;
        internal System.Windows.Forms.CheckBox chkReTag;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
