/*
 * A directory field: the user types a path or picks one from a folder dialog that opens on the
 * current text. Typing, the Repertoire setter and the dialog all write into the same text box, so
 * listeners see all three through DataChanged. DataValidated is raised only when focus leaves the
 * whole control.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using MelnoBex;

namespace RenraLix
{
    /// <summary>
    /// Permet de saisir un nom de répertoire : une zone de texte et un bouton qui ouvre le choix
    /// d'un dossier (comme AvFichier pour un fichier).
    /// </summary>
    public class AvRepertoire : VUserControl
    {
        #region Designer
        private System.ComponentModel.IContainer components = null;
        private VTextBox vTextBoxRep;
        private VButton vButtonSelect;
        private FolderBrowserDialog folderBrowserDialog;
        #endregion

        /// <summary>
        /// Événement déclenché à chaque modification du répertoire.
        /// </summary>
        [Category("AvRepertoire")]
        public event EventHandler DataChanged;

        /// <summary>
        /// Événement déclenché quand le contrôle est quitté après saisie.
        /// </summary>
        [Category("AvRepertoire")]
        public event EventHandler DataValidated;

        /// <summary>
        /// Retourne et/ou définit le répertoire saisi ; null se lit "".
        /// </summary>
        [Category("AvRepertoire"), DefaultValue("")]
        public string Repertoire
        {
            get { return vTextBoxRep.Text; }
            // A null value is stored as an empty string.
            set { vTextBoxRep.Text = value ?? ""; }
        }

        public AvRepertoire()
        {
            InitializeComponent();
        }

        private void vButtonSelect_Click(object sender, EventArgs e)
        {
            // The dialog opens on whatever is typed. On Cancel the text box is left untouched, so
            // no DataChanged is raised.
            folderBrowserDialog.SelectedPath = vTextBoxRep.Text;
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                vTextBoxRep.Text = folderBrowserDialog.SelectedPath;
        }

        private void vTextBoxRep_TextChanged(object sender, EventArgs e)
        {
            // Nothing is raised while no handler is subscribed.
            if (DataChanged != null)
                DataChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Hooked to this control's own Validated event, so it fires once for the whole control,
        /// not for the inner text box.
        /// </summary>
        private void AvRepertoire_Validated(object sender, EventArgs e)
        {
            if (DataValidated != null)
                DataValidated(this, EventArgs.Empty);
        }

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
            this.vTextBoxRep = new VTextBox();
            this.vButtonSelect = new VButton();
            this.folderBrowserDialog = new FolderBrowserDialog();
            this.SuspendLayout();
            // 
            // vTextBoxRep
            // 
            this.vTextBoxRep.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.vTextBoxRep.Location = new System.Drawing.Point(0, 0);
            this.vTextBoxRep.Name = "vTextBoxRep";
            this.vTextBoxRep.Size = new System.Drawing.Size(181, 20);
            this.vTextBoxRep.TabIndex = 0;
            this.vTextBoxRep.TextChanged += new EventHandler(this.vTextBoxRep_TextChanged);
            // 
            // vButtonSelect
            // 
            this.vButtonSelect.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
            this.vButtonSelect.Location = new System.Drawing.Point(187, 0);
            this.vButtonSelect.Name = "vButtonSelect";
            this.vButtonSelect.Size = new System.Drawing.Size(20, 21);
            this.vButtonSelect.TabIndex = 1;
            this.vButtonSelect.Text = "...";
            this.vButtonSelect.UseVisualStyleBackColor = true;
            this.vButtonSelect.Click += new EventHandler(this.vButtonSelect_Click);
            // 
            // folderBrowserDialog
            // 
            this.folderBrowserDialog.Description = "Sélectionnez un répertoire";
            // 
            // AvRepertoire
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.vButtonSelect);
            this.Controls.Add(this.vTextBoxRep);
            this.Name = "AvRepertoire";
            this.Size = new System.Drawing.Size(207, 20);
            this.Validated += new EventHandler(this.AvRepertoire_Validated);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
