/*
 * Shows a certificate's subject, issuer, validity dates and thumbprint, and offers three mutually
 * exclusive radio buttons. The caller reads Choice after the dialog closes. OK and Cancel only set
 * DialogResult, so Choice reports whichever button is checked, whichever button closed the window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using LoadResources;
using NetworkLayer.Utilitaires;

namespace Rensaren.Connexion
{
	/// <summary>
	/// Certificat inconnu présenté par un service de réplication (erreur 33554578) : l'utilisateur
	/// l'accepte pour cette connexion (Choice 1), l'accepte et le retient (Choice 2, que l'appelant
	/// enregistre dans local/server-keys.xml) ou le refuse (Choice 3).
	/// </summary>
	public class CertificatValidation : ObnoTor.VForm
	{
		private System.ComponentModel.IContainer components = null;
		private MelnoBex.Templates.VExplainations vExplainations1;
		private MelnoBex.VTextBox vTextCertif;
		private MelnoBex.VRadioButton vRadioOnce;
		private MelnoBex.VRadioButton vRadioAlways;
		private MelnoBex.VRadioButton vRadioRefuse;
		private MelnoBex.Templates.VButtonTemplate vButtonOK;
		private MelnoBex.Templates.VButtonTemplate vButtonCancel;

		public CertificatValidation(X509Certificate2 Certificate)
		{
			InitializeComponent();
			// With a null certificate the text box keeps its empty designer text. The dates use
			// the current culture's short date pattern.
			if (Certificate != null)
				vTextCertif.Text = LoadPack.StringFormat("Délivré à : {0}", Certificate.Subject) + Environment.NewLine +
					LoadPack.StringFormat("Délivré par : {0}", X509Utils.GetCertIssuerName(Certificate)) + Environment.NewLine +
					LoadPack.StringFormat("Valide du {0} au {1}", Certificate.NotBefore.ToString("d"), Certificate.NotAfter.ToString("d")) + Environment.NewLine +
					LoadPack.StringFormat("Empreinte : {0}", Certificate.Thumbprint);
		}

		/// <summary>
		/// 1 : accepté pour cette connexion, 2 : accepté et retenu, 3 : refusé
		/// </summary>
		public int Choice
		{
			get
			{
				// The buttons are tested in order and anything else falls to 3. Since vRadioOnce
				// is checked by default, an untouched dialog yields 1.
				if (vRadioOnce.Checked)
					return 1;
				if (vRadioAlways.Checked)
					return 2;
				return 3;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.vExplainations1 = new MelnoBex.Templates.VExplainations();
			this.vTextCertif = new MelnoBex.VTextBox();
			this.vRadioOnce = new MelnoBex.VRadioButton();
			this.vRadioAlways = new MelnoBex.VRadioButton();
			this.vRadioRefuse = new MelnoBex.VRadioButton();
			this.vButtonOK = new MelnoBex.Templates.VButtonTemplate();
			this.vButtonCancel = new MelnoBex.Templates.VButtonTemplate();
			this.SuspendLayout();
			// 
			// vExplainations1
			// 
			this.vExplainations1.BackColor = System.Drawing.Color.Transparent;
			this.vExplainations1.Location = new System.Drawing.Point(12, 9);
			this.vExplainations1.Name = "vExplainations1";
			this.vExplainations1.Size = new System.Drawing.Size(400, 40);
			this.vExplainations1.TabIndex = 0;
			this.vExplainations1.Text = LoadPack.Translate("Le service de réplication présente un certificat que ce poste ne connaît pas encore. Vérifiez-le avant de l'accepter.");
			// 
			// vTextCertif
			// 
			this.vTextCertif.Location = new System.Drawing.Point(12, 52);
			this.vTextCertif.Multiline = true;
			this.vTextCertif.Name = "vTextCertif";
			this.vTextCertif.ReadOnly = true;
			this.vTextCertif.Size = new System.Drawing.Size(400, 70);
			this.vTextCertif.TabIndex = 1;
			// 
			// vRadioOnce
			// 
			this.vRadioOnce.Checked = true;
			this.vRadioOnce.Location = new System.Drawing.Point(12, 128);
			this.vRadioOnce.Name = "vRadioOnce";
			this.vRadioOnce.Size = new System.Drawing.Size(400, 20);
			this.vRadioOnce.TabIndex = 2;
			this.vRadioOnce.Text = LoadPack.Translate("Accepter ce certificat pour cette connexion seulement");
			// 
			// vRadioAlways
			// 
			this.vRadioAlways.Location = new System.Drawing.Point(12, 150);
			this.vRadioAlways.Name = "vRadioAlways";
			this.vRadioAlways.Size = new System.Drawing.Size(400, 20);
			this.vRadioAlways.TabIndex = 3;
			this.vRadioAlways.Text = LoadPack.Translate("Accepter ce certificat et le retenir sur ce poste");
			// 
			// vRadioRefuse
			// 
			this.vRadioRefuse.Location = new System.Drawing.Point(12, 172);
			this.vRadioRefuse.Name = "vRadioRefuse";
			this.vRadioRefuse.Size = new System.Drawing.Size(400, 20);
			this.vRadioRefuse.TabIndex = 4;
			this.vRadioRefuse.Text = LoadPack.Translate("Refuser ce certificat");
			// 
			// vButtonOK
			// 
			this.vButtonOK.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
			this.vButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.vButtonOK.Location = new System.Drawing.Point(256, 200);
			this.vButtonOK.Name = "vButtonOK";
			this.vButtonOK.TabIndex = 5;
			// 
			// vButtonCancel
			// 
			this.vButtonCancel.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
			this.vButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.vButtonCancel.Location = new System.Drawing.Point(337, 200);
			this.vButtonCancel.Name = "vButtonCancel";
			this.vButtonCancel.TabIndex = 6;
			// 
			// CertificatValidation
			// 
			this.AcceptButton = this.vButtonOK;
			this.CancelButton = this.vButtonCancel;
			this.ClientSize = new System.Drawing.Size(424, 232);
			this.Controls.Add(this.vExplainations1);
			this.Controls.Add(this.vTextCertif);
			this.Controls.Add(this.vRadioOnce);
			this.Controls.Add(this.vRadioAlways);
			this.Controls.Add(this.vRadioRefuse);
			this.Controls.Add(this.vButtonOK);
			this.Controls.Add(this.vButtonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CertificatValidation";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = LoadPack.Translate("Certificat du service de réplication");
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
