/*
 * Builds a plain-text report on the replication service this station is connected to, and on the
 * session opened on it. The static Infos reads a RepStream and returns one line per known fact.
 * The form's constructor calls it once on the shared SGBDM.Replicateur and shows the result in a
 * read-only text box. The close button only closes the form.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using LoadResources;
using LienSGBDM;
using NetworkLayer.Utilitaires;
using ObnoTor;
using RepClient;
using RepClient.RepMessaging;

namespace Rensaren.Utilitaires
{
	/// <summary>
	/// Infos service (menu Utilitaires) : ce que le service de réplication auquel le poste est
	/// connecté a présenté (HELLO) et la session ouverte dessus (utilisateur, jeton, licence).
	/// </summary>
	public class WhoisBox : VForm
	{
		private System.ComponentModel.IContainer components = null;
		private MelnoBex.VTextBox vTextInfos;
		private MelnoBex.Templates.VButtonTemplate vButtonClose;

		public WhoisBox()
		{
			InitializeComponent();
			// The text is computed once here, so it does not follow connection changes while the
			// window stays open.
			vTextInfos.Text = Infos(SGBDM.Replicateur);
		}

		/// <summary>
		/// Description du service et de la session, une ligne par information
		/// </summary>
		public static string Infos(RepStream Replicateur)
		{
			StringBuilder Texte = new StringBuilder();
			RepServerInfos Service = Replicateur.CurrentService;
			// With no current service, only the offline label is returned, and no user, token or
			// licence line is added even if those objects exist.
			if (Service == null)
				return LoadPack.Translate("Hors connexion");
			// A non-empty alias wins over the host name, while host and port come from the stream
			// itself. For example, an empty alias, HostName "srv", Host "hote" and Port 3000 give
			// "Service : srv (hote:3000)".
			Texte.AppendLine(LoadPack.StringFormat("Service : {0} ({1}:{2})", Service.AliasName != "" ? Service.AliasName : Service.HostName, Replicateur.Host, Replicateur.Port));
			Texte.AppendLine(LoadPack.StringFormat("Révision du produit : {0}", Service.ProductRevision));
			Texte.AppendLine(LoadPack.StringFormat("NUR : {0}", Service.NUR));
			Texte.AppendLine(LoadPack.StringFormat("Magasin : {0}", Service.NoMagasin));
			Texte.AppendLine(Service.IsMasterRep ? LoadPack.Translate("Service superviseur") : LoadPack.Translate("Service subordonné"));
			if (Service.IsolatedMode)
				Texte.AppendLine(LoadPack.Translate("En mode isolé (mode test)"));
			// Each optional line below is added only when its object is present. The token line
			// also needs OriginalToken to be non-null.
			if (Replicateur.ServiceCertificate != null)
				Texte.AppendLine(LoadPack.StringFormat("Authentifié par {0}", X509Utils.GetCertIssuerName(Replicateur.ServiceCertificate)));
			if (Replicateur.CurrentUser != null)
				Texte.AppendLine(LoadPack.StringFormat("Utilisateur : {0} (profil {1})", Replicateur.CurrentUser.Name, Replicateur.CurrentUser.No_Profil));
			if (Replicateur.CurrentToken != null && Replicateur.CurrentToken.OriginalToken != null)
				Texte.AppendLine(LoadPack.StringFormat("Jeton : {0}", Replicateur.CurrentToken.OriginalToken.Kind));
			if (Replicateur.CurrentLicence != null)
				Texte.AppendLine(LoadPack.StringFormat("Licence : {0} ({1})", Replicateur.CurrentLicence.Name, Replicateur.CurrentLicence.LicenceID));
			// Every line was added with AppendLine, so the returned text ends with a line break.
			return Texte.ToString();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.vTextInfos = new MelnoBex.VTextBox();
			this.vButtonClose = new MelnoBex.Templates.VButtonTemplate();
			this.SuspendLayout();
			// 
			// vTextInfos
			// 
			this.vTextInfos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.vTextInfos.Location = new System.Drawing.Point(12, 12);
			this.vTextInfos.Multiline = true;
			this.vTextInfos.Name = "vTextInfos";
			this.vTextInfos.ReadOnly = true;
			this.vTextInfos.Size = new System.Drawing.Size(380, 160);
			this.vTextInfos.TabIndex = 0;
			// 
			// vButtonClose
			// 
			this.vButtonClose.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Close;
			this.vButtonClose.Location = new System.Drawing.Point(317, 180);
			this.vButtonClose.Name = "vButtonClose";
			this.vButtonClose.TabIndex = 1;
			this.vButtonClose.Click += new System.EventHandler(this.vButtonClose_Click);
			// 
			// WhoisBox
			// 
			this.ClientSize = new System.Drawing.Size(404, 214);
			this.Controls.Add(this.vTextInfos);
			this.Controls.Add(this.vButtonClose);
			this.Name = "WhoisBox";
			this.Text = LoadPack.Translate("Infos service");
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void vButtonClose_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
