/*
 * A password check dialog: the constructor stores the expected value in _Pass, Enter or the
 * Valider button runs vOk_Click, and the form closes with OK only when the typed text equals
 * _Pass. Annuler or Escape close it with Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using MelnoBex.Templates;
using MelnoBex;
using LoadResources;

namespace GestionVteBis.Cartepaiement
{
	/// <summary>
	/// Asks for a card password; the caller passes the expected value and reads DialogResult.
	/// </summary>
	public class EntrePass : ObnoTor.VForm
    {
        #region Propriétés
        private System.ComponentModel.IContainer components;
        private MelnoBex.Templates.VButtonTemplate vAnnuler;
        private MelnoBex.Templates.VButtonTemplate vOk;
        private MelnoBex.VTextBox vTextBox1;
        private MelnoBex.VLabel vLabel1;
        #endregion
        #region Variables privées
        /// <summary>
        /// Defaults to empty, so with the parameterless constructor only an empty entry is
        /// accepted.
        /// </summary>
        public string _Pass = "";
        #endregion
        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			// Managed components are released only on an explicit Dispose; base cleanup runs in
			// both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
        #endregion
        #region Code généré par le Concepteur de formulaires Windows
        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.vAnnuler = new MelnoBex.Templates.VButtonTemplate();
            this.vOk = new MelnoBex.Templates.VButtonTemplate();
            this.vTextBox1 = new MelnoBex.VTextBox();
            this.vLabel1 = new MelnoBex.VLabel();
            this.SuspendLayout();
            // 
            // vAnnuler
            // 
            this.vAnnuler.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vAnnuler.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
            this.vAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vAnnuler.IconSize = 32;
            this.vAnnuler.Image = null;
            this.vAnnuler.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vAnnuler.ImageFromIconPack = "Annuler";
            this.vAnnuler.Location = new System.Drawing.Point(242, 53);
            this.vAnnuler.MultiLineLabel = true;
            this.vAnnuler.Name = "vAnnuler";
            this.vAnnuler.Size = new System.Drawing.Size(75, 23);
            this.vAnnuler.TabIndex = 3;
            this.vAnnuler.Text = "&Annuler";
            this.vToolTip.SetToolTip(this.vAnnuler, "Annule la modification des données et revient aux valeurs précédentes");
            this.vAnnuler.UseVisualStyleBackColor = true;
            this.vAnnuler.Click += new System.EventHandler(this.vAnnuler_Click);
            // 
            // vOk
            // 
            this.vOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vOk.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
            this.vOk.DialogResult = System.Windows.Forms.DialogResult.None;
            this.vOk.IconSize = 32;
            this.vOk.Image = null;
            this.vOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vOk.ImageFromIconPack = "Ok";
            this.vOk.Location = new System.Drawing.Point(161, 53);
            this.vOk.MultiLineLabel = true;
            this.vOk.Name = "vOk";
            this.vOk.Size = new System.Drawing.Size(75, 23);
            this.vOk.TabIndex = 2;
            this.vOk.Text = "&Valider";
            this.vToolTip.SetToolTip(this.vOk, "Valide les modifications et ferme la fenêtre");
            this.vOk.UseVisualStyleBackColor = true;
            this.vOk.Click += new System.EventHandler(this.vOk_Click);
            // 
            // vTextBox1
            // 
            this.vTextBox1.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.vTextBox1.ForceColor = false;
            this.vTextBox1.Location = new System.Drawing.Point(161, 19);
            this.vTextBox1.Name = "vTextBox1";
            this.vTextBox1.PasswordChar = '*';
            this.vTextBox1.Size = new System.Drawing.Size(156, 20);
            this.vTextBox1.TabIndex = 1;
            this.vToolTip.SetToolTip(this.vTextBox1, "");
            // 
            // vLabel1
            // 
            this.vLabel1.AutoSize = true;
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel1.Location = new System.Drawing.Point(12, 22);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(124, 13);
            this.vLabel1.TabIndex = 0;
            this.vLabel1.Text = "Mot de passe de la carte";
            this.vToolTip.SetToolTip(this.vLabel1, "");
            // 
            // EntrePass
            // 
            this.AcceptButton = this.vOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.vAnnuler;
            this.ClientSize = new System.Drawing.Size(329, 88);
            this.Controls.Add(this.vLabel1);
            this.Controls.Add(this.vTextBox1);
            this.Controls.Add(this.vOk);
            this.Controls.Add(this.vAnnuler);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "EntrePass";
            this.Text = "Entrer le mot de passe client";
            this.vToolTip.SetToolTip(this, "");
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #region Constructeurs
		/// <summary>
		/// With this constructor _Pass stays empty unless it is set afterwards.
		/// </summary>
		public EntrePass()
		{
            //
            // Requis pour la prise en charge du Concepteur Windows Form
            //
            InitializeComponent();
		}
        /// <summary>
        /// Mot de passe
        /// </summary>
        /// <param name="Pass"></param>
        public EntrePass(string Pass) : this()
        {
            // Expected password, compared as is with what the user types.
            this._Pass = Pass;
        }
        #endregion

        #region Méthodes
        /// <summary>
        /// Reached from the button or from Escape, since vAnnuler is the form's CancelButton.
        /// </summary>
        private void vAnnuler_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Also runs on Enter, because vOk is the form's AcceptButton.
        /// </summary>
        private void vOk_Click(object sender, System.EventArgs e)
        {
            // Ordinal, case-sensitive comparison without trimming. The text box lowercases input,
            // so only a lowercase _Pass can match.
            if (this._Pass == this.vTextBox1.Text)
            {
                // vOk has DialogResult None, so OK is set only here after a match, and a mismatch
                // leaves the form open.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                // A wrong entry only shows an error; the typed text is left in place.
                MessageBox.Show(this, LoadPack.Translate("Le mot de passe n'est pas correcte"), LoadPack.Translate("Erreur de saisie"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
