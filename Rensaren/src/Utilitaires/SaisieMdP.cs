/*
 * Small dialog showing a profile's name and picture above a masked password box. Clicking OK or
 * pressing Enter copies the box into the public mdp field. Cancel, Escape or closing the form
 * leave mdp unchanged, which is empty on a new form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LoadResources;

namespace Rensaren.Utilitaires
{
	/// <summary>
	/// Saisie du mot de passe d'un profil : le nom et l'image du profil choisi, le mot de passe
	/// masqué. Valider le rend dans mdp ; Annuler ou la fermeture laissent mdp vide.
	/// </summary>
	public class SaisieMdP : ObnoTor.VForm
	{
		private System.ComponentModel.IContainer components = null;
		private MelnoBex.VPictureBox vPictureProfil;
		private MelnoBex.VLabel vLabelProfil;
		private MelnoBex.VLabel vLabelMdP;
		private MelnoBex.VTextBox vTextMdP;
		private MelnoBex.Templates.VButtonTemplate vButtonOK;
		private MelnoBex.Templates.VButtonTemplate vButtonCancel;

		/// <summary>
		/// Mot de passe saisi, vide tant que la saisie n'a pas été validée
		/// </summary>
		public string mdp = "";

		public SaisieMdP()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Nom du profil qui se connecte
		/// </summary>
		public string Profil
		{
			get { return vLabelProfil.Text; }
			// The label holds the name after StylePrenom formatting, so the getter returns the
			// formatted text rather than the value that was set.
			set { vLabelProfil.Text = TemplateObjet.API.FormatString.StylePrenom(value); }
		}

		/// <summary>
		/// Image du profil
		/// </summary>
		public Image ProfilImg
		{
			get { return vPictureProfil.Image; }
			set { vPictureProfil.Image = value; }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.vPictureProfil = new MelnoBex.VPictureBox();
			this.vLabelProfil = new MelnoBex.VLabel();
			this.vLabelMdP = new MelnoBex.VLabel();
			this.vTextMdP = new MelnoBex.VTextBox();
			this.vButtonOK = new MelnoBex.Templates.VButtonTemplate();
			this.vButtonCancel = new MelnoBex.Templates.VButtonTemplate();
			((System.ComponentModel.ISupportInitialize)(this.vPictureProfil)).BeginInit();
			this.SuspendLayout();
			// 
			// vPictureProfil
			// 
			this.vPictureProfil.BackColor = System.Drawing.Color.Transparent;
			this.vPictureProfil.Location = new System.Drawing.Point(12, 12);
			this.vPictureProfil.Name = "vPictureProfil";
			this.vPictureProfil.Size = new System.Drawing.Size(48, 48);
			this.vPictureProfil.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
			this.vPictureProfil.TabIndex = 0;
			this.vPictureProfil.TabStop = false;
			// 
			// vLabelProfil
			// 
			this.vLabelProfil.BackColor = System.Drawing.Color.Transparent;
			this.vLabelProfil.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.vLabelProfil.Location = new System.Drawing.Point(68, 12);
			this.vLabelProfil.Name = "vLabelProfil";
			this.vLabelProfil.Size = new System.Drawing.Size(204, 20);
			this.vLabelProfil.TabIndex = 1;
			// 
			// vLabelMdP
			// 
			this.vLabelMdP.BackColor = System.Drawing.Color.Transparent;
			this.vLabelMdP.Location = new System.Drawing.Point(68, 40);
			this.vLabelMdP.Name = "vLabelMdP";
			this.vLabelMdP.Size = new System.Drawing.Size(90, 20);
			this.vLabelMdP.TabIndex = 2;
			this.vLabelMdP.Text = LoadPack.Translate("Mot de passe :");
			// 
			// vTextMdP
			// 
			this.vTextMdP.Location = new System.Drawing.Point(160, 38);
			this.vTextMdP.Name = "vTextMdP";
			this.vTextMdP.PasswordChar = '*';
			this.vTextMdP.Size = new System.Drawing.Size(112, 20);
			this.vTextMdP.TabIndex = 3;
			// 
			// vButtonOK
			// 
			this.vButtonOK.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
			this.vButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.vButtonOK.Location = new System.Drawing.Point(116, 70);
			this.vButtonOK.Name = "vButtonOK";
			this.vButtonOK.Size = new System.Drawing.Size(75, 23);
			this.vButtonOK.TabIndex = 4;
			this.vButtonOK.Click += new System.EventHandler(this.vButtonOK_Click);
			// 
			// vButtonCancel
			// 
			this.vButtonCancel.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
			this.vButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.vButtonCancel.Location = new System.Drawing.Point(197, 70);
			this.vButtonCancel.Name = "vButtonCancel";
			this.vButtonCancel.Size = new System.Drawing.Size(75, 23);
			this.vButtonCancel.TabIndex = 5;
			// 
			// SaisieMdP
			// 
			this.AcceptButton = this.vButtonOK;
			this.CancelButton = this.vButtonCancel;
			this.ClientSize = new System.Drawing.Size(284, 105);
			this.Controls.Add(this.vPictureProfil);
			this.Controls.Add(this.vLabelProfil);
			this.Controls.Add(this.vLabelMdP);
			this.Controls.Add(this.vTextMdP);
			this.Controls.Add(this.vButtonOK);
			this.Controls.Add(this.vButtonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SaisieMdP";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = LoadPack.Translate("Connexion");
			((System.ComponentModel.ISupportInitialize)(this.vPictureProfil)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void vButtonOK_Click(object sender, EventArgs e)
		{
			mdp = vTextMdP.Text;
		}
	}
}
