/*
 * Collects a licence file path and, on OK, runs the upload through a Traitment: the file is read,
 * then the hosts in _Hosts are tried in turn until one accepts a connection. The first host
 * reached decides the outcome and the remaining hosts are not tried. Success closes the dialog
 * with DialogResult OK; failure shows the error in labelError and leaves the dialog open. Cancel
 * and Escape close it with DialogResult Cancel.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using LoadResources;
using DesignProgress;
using NetworkLayer.Comm;
using NetworkLayer.Utilitaires;
using RepClient;
using RepClient.RepMessaging;
using TemplateObjet;

namespace Rensaren.Connexion
{
	/// <summary>
	/// Licence d'un service de réplication qui n'en a pas de valide (erreur 33554491, ouverte par
	/// ConnectionUtilisateur.InstallLicence) : montre le MagicNumber du service, ses adresses et le
	/// dernier NUR qu'il connaît, puis remet le fichier de licence choisi au service (commande
	/// anonyme "LICENCE", le texte du fichier en données). C'est le service qui vérifie la
	/// signature du fichier et l'installe ; DialogResult vaut OK quand il l'a acceptée, ce qui
	/// relance la lecture des profils.
	/// </summary>
	public class LicenceBox : ObnoTor.VForm
	{
		private System.ComponentModel.IContainer components = null;
		private MelnoBex.Templates.VExplainations vExplainations1;
		private MelnoBex.VLabel vLabelMagic;
		private MelnoBex.VTextBox vTextMagic;
		private MelnoBex.VLabel vLabelHosts;
		private MelnoBex.VLabel vLabelNUR;
		private MelnoBex.VLabel vLabelFichier;
		private MelnoBex.VTextBox vTextFichier;
		private MelnoBex.VButton vButtonParcourir;
		private MelnoBex.VLabel labelError;
		private MelnoBex.Templates.VButtonTemplate vButtonOK;
		private MelnoBex.Templates.VButtonTemplate vButtonCancel;

		private readonly string _Hosts;

		/// <param name="Hosts">Adresses du service (host:port séparés par des virgules)</param>
		/// <param name="Salt">MagicNumber du service</param>
		/// <param name="oldNUR">Dernier NUR connu du service, -1 s'il n'en connaît pas</param>
		public LicenceBox(string Hosts, string Salt, int oldNUR)
		{
			_Hosts = Hosts;
			InitializeComponent();
			vTextMagic.Text = Salt;
			vLabelHosts.Text = LoadPack.StringFormat("Service de réplication : {0}", Hosts);
			vLabelNUR.Text = oldNUR >= 0 ? LoadPack.StringFormat("Dernier NUR connu : {0}", oldNUR) : "";
		}

		/// <summary>
		/// MagicNumber affiché
		/// </summary>
		public string MagicNumber
		{
			get { return vTextMagic.Text; }
		}

		/// <summary>
		/// Fichier de licence choisi
		/// </summary>
		public string Fichier
		{
			get { return vTextFichier.Text; }
			set { vTextFichier.Text = value; }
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
			this.vLabelMagic = new MelnoBex.VLabel();
			this.vTextMagic = new MelnoBex.VTextBox();
			this.vLabelHosts = new MelnoBex.VLabel();
			this.vLabelNUR = new MelnoBex.VLabel();
			this.vLabelFichier = new MelnoBex.VLabel();
			this.vTextFichier = new MelnoBex.VTextBox();
			this.vButtonParcourir = new MelnoBex.VButton();
			this.labelError = new MelnoBex.VLabel();
			this.vButtonOK = new MelnoBex.Templates.VButtonTemplate();
			this.vButtonCancel = new MelnoBex.Templates.VButtonTemplate();
			this.SuspendLayout();
			// 
			// vExplainations1
			// 
			this.vExplainations1.BackColor = System.Drawing.Color.Transparent;
			this.vExplainations1.Location = new System.Drawing.Point(12, 9);
			this.vExplainations1.Name = "vExplainations1";
			this.vExplainations1.Size = new System.Drawing.Size(440, 44);
			this.vExplainations1.TabIndex = 0;
			this.vExplainations1.Text = LoadPack.Translate("Ce service de réplication n'a pas de licence valide. Communiquez son numéro ci-dessous pour obtenir votre fichier de licence, puis installez-le.");
			// 
			// vLabelMagic
			// 
			this.vLabelMagic.BackColor = System.Drawing.Color.Transparent;
			this.vLabelMagic.Location = new System.Drawing.Point(12, 60);
			this.vLabelMagic.Name = "vLabelMagic";
			this.vLabelMagic.Size = new System.Drawing.Size(130, 20);
			this.vLabelMagic.TabIndex = 1;
			this.vLabelMagic.Text = LoadPack.Translate("Numéro du service :");
			// 
			// vTextMagic
			// 
			this.vTextMagic.Location = new System.Drawing.Point(144, 58);
			this.vTextMagic.Name = "vTextMagic";
			this.vTextMagic.ReadOnly = true;
			this.vTextMagic.Size = new System.Drawing.Size(308, 20);
			this.vTextMagic.TabIndex = 2;
			// 
			// vLabelHosts
			// 
			this.vLabelHosts.BackColor = System.Drawing.Color.Transparent;
			this.vLabelHosts.Location = new System.Drawing.Point(12, 86);
			this.vLabelHosts.Name = "vLabelHosts";
			this.vLabelHosts.Size = new System.Drawing.Size(440, 18);
			this.vLabelHosts.TabIndex = 3;
			// 
			// vLabelNUR
			// 
			this.vLabelNUR.BackColor = System.Drawing.Color.Transparent;
			this.vLabelNUR.Location = new System.Drawing.Point(12, 106);
			this.vLabelNUR.Name = "vLabelNUR";
			this.vLabelNUR.Size = new System.Drawing.Size(440, 18);
			this.vLabelNUR.TabIndex = 4;
			// 
			// vLabelFichier
			// 
			this.vLabelFichier.BackColor = System.Drawing.Color.Transparent;
			this.vLabelFichier.Location = new System.Drawing.Point(12, 134);
			this.vLabelFichier.Name = "vLabelFichier";
			this.vLabelFichier.Size = new System.Drawing.Size(130, 20);
			this.vLabelFichier.TabIndex = 5;
			this.vLabelFichier.Text = LoadPack.Translate("Fichier de licence :");
			// 
			// vTextFichier
			// 
			this.vTextFichier.Location = new System.Drawing.Point(144, 132);
			this.vTextFichier.Name = "vTextFichier";
			this.vTextFichier.Size = new System.Drawing.Size(228, 20);
			this.vTextFichier.TabIndex = 6;
			// 
			// vButtonParcourir
			// 
			this.vButtonParcourir.Location = new System.Drawing.Point(377, 130);
			this.vButtonParcourir.Name = "vButtonParcourir";
			this.vButtonParcourir.Size = new System.Drawing.Size(75, 23);
			this.vButtonParcourir.TabIndex = 7;
			this.vButtonParcourir.Text = LoadPack.Translate("&Parcourir...");
			this.vButtonParcourir.Click += new System.EventHandler(this.vButtonParcourir_Click);
			// 
			// labelError
			// 
			this.labelError.BackColor = System.Drawing.Color.Transparent;
			this.labelError.ForeColor = System.Drawing.Color.Red;
			this.labelError.Location = new System.Drawing.Point(12, 160);
			this.labelError.Name = "labelError";
			this.labelError.Size = new System.Drawing.Size(440, 36);
			this.labelError.TabIndex = 8;
			// 
			// vButtonOK
			// 
			this.vButtonOK.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
			this.vButtonOK.Location = new System.Drawing.Point(296, 204);
			this.vButtonOK.Name = "vButtonOK";
			this.vButtonOK.TabIndex = 9;
			this.vButtonOK.Click += new System.EventHandler(this.vButtonOK_Click);
			// 
			// vButtonCancel
			// 
			this.vButtonCancel.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
			this.vButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.vButtonCancel.Location = new System.Drawing.Point(377, 204);
			this.vButtonCancel.Name = "vButtonCancel";
			this.vButtonCancel.TabIndex = 10;
			this.vButtonCancel.Click += new System.EventHandler(this.vButtonCancel_Click);
			// 
			// LicenceBox
			// 
			this.CancelButton = this.vButtonCancel;
			this.ClientSize = new System.Drawing.Size(464, 236);
			this.Controls.Add(this.vExplainations1);
			this.Controls.Add(this.vLabelMagic);
			this.Controls.Add(this.vTextMagic);
			this.Controls.Add(this.vLabelHosts);
			this.Controls.Add(this.vLabelNUR);
			this.Controls.Add(this.vLabelFichier);
			this.Controls.Add(this.vTextFichier);
			this.Controls.Add(this.vButtonParcourir);
			this.Controls.Add(this.labelError);
			this.Controls.Add(this.vButtonOK);
			this.Controls.Add(this.vButtonCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LicenceBox";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = LoadPack.Translate("Licence du service de réplication");
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void vButtonParcourir_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog Dialog = new OpenFileDialog())
			{
				Dialog.Filter = LoadPack.Translate("Fichier de licence") + " (*.xml)|*.xml|" + LoadPack.Translate("Tous les fichiers") + " (*.*)|*.*";
				if (Dialog.ShowDialog(this) == DialogResult.OK)
					vTextFichier.Text = Dialog.FileName;
			}
		}

		private void vButtonOK_Click(object sender, EventArgs e)
		{
			labelError.Text = "";
			Traitment Envoi = new Traitment();
			Envoi.Title = LoadPack.Translate("Installation de la licence...");
			Envoi.TraitmentProc += new Traitment.TraitmentEventHandler(Envoi_TraitmentProc);
			Envoi.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(Envoi_TraitmentComplete);
			Envoi.BeginExecute(this, vTextFichier.Text);
		}

		/// <summary>
		/// Remet le texte du fichier au premier service joignable de la liste.
		/// </summary>
		private void Envoi_TraitmentProc(Traitment Source, ProgressStats Stats)
		{
			string Licence = File.ReadAllText((string)Source.ContextDatas[0]);
			Exception LastError = null;
			// Commas, semicolons and spaces all separate hosts, and blank pieces are skipped. For
			// example, "a:3001, b" splits into "a:3001", "" and "b", so only a and b are tried.
			foreach (string Host in _Hosts.Split(new char[] { ',', ';', ' ' }))
			{
				if (Host.Trim() == "")
					continue;
				VNWURL Url = VNWURL.FromString("null://" + Host.Trim());
				RepStream Link = new RepStream();
				try
				{
					Link.Connect(Url.Host, Url.Port == 0 ? 3000 : Url.Port, 15000);
				}
				catch (Exception Err)
				{
					LastError = Err;
					continue;
				}
				try
				{
					// Any answer code other than OK becomes a RepException. The finally closes the
					// link whether the send succeeds, is refused or throws, and an error raised
					// here propagates without trying later hosts.
					RepMessage Answer = Link.Send(Source, VNWPacket.BuildQuery("LICENCE", Licence));
					if (Answer.AnswerCode != RepProtocol.OK)
						throw new RepGestionBase.RepException(Answer);
					return;
				}
				finally
				{
					Link.Close();
				}
			}
			// Reached only when no host accepted a connection. With no non-blank host at all,
			// LastError is null and a translated unknown-host error is thrown instead.
			throw LastError ?? new Exception(LoadPack.Translate("Hôte inconnu"));
		}

		private void Envoi_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
		{
			// On failure the message, plus one level of inner message, goes to labelError. The
			// dialog stays open so the user can pick another file and retry.
			ExceptionHandled = true;
			if (Error == null)
			{
				// vButtonOK has no DialogResult of its own, so this assignment is the only path
				// that returns OK to the caller.
				DialogResult = DialogResult.OK;
				Close();
			}
			else
			{
				labelError.Text = Error.Message;
				if (Error.InnerException != null)
					labelError.Text += "\n" + Error.InnerException.Message;
			}
		}

		private void vButtonCancel_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
