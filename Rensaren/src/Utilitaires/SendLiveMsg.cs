/*
 * Shows a small form where the user types a message and broadcasts it to the other connected
 * stations. Clicking send passes the trimmed text to a background Traitment, whose worker sends it
 * as a "SAY" query on the shared replication stream. Any answer other than OK becomes an
 * exception. The completion handler clears the text box only when no error came back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DesignProgress;
using LoadResources;
using LienSGBDM;
using NetworkLayer.Comm;
using ObnoTor;
using RepClient;
using TemplateObjet;

namespace Rensaren.Utilitaires
{
	/// <summary>
	/// Diffuser un message instantané (menu Utilitaires, droit Admin_SayMsg) : le texte saisi est
	/// envoyé au service ("SAY texte"), qui le notifie (MESSAGE) à chaque poste connecté ; les
	/// postes l'affichent en alerte.
	/// </summary>
	public class SendLiveMsg : VForm
	{
		private System.ComponentModel.IContainer components = null;
		private MelnoBex.Templates.VExplainations vExplainations1;
		private MelnoBex.VTextBox vTextMessage;
		private MelnoBex.VButton vButtonSend;
		private MelnoBex.Templates.VButtonTemplate vButtonClose;

		public SendLiveMsg()
		{
			InitializeComponent();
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
			this.vTextMessage = new MelnoBex.VTextBox();
			this.vButtonSend = new MelnoBex.VButton();
			this.vButtonClose = new MelnoBex.Templates.VButtonTemplate();
			this.SuspendLayout();
			// 
			// vExplainations1
			// 
			this.vExplainations1.BackColor = System.Drawing.Color.Transparent;
			this.vExplainations1.Location = new System.Drawing.Point(12, 9);
			this.vExplainations1.Name = "vExplainations1";
			this.vExplainations1.Size = new System.Drawing.Size(380, 32);
			this.vExplainations1.TabIndex = 0;
			this.vExplainations1.Text = LoadPack.Translate("Le message est affiché immédiatement sur tous les postes connectés à votre service de réplication.");
			// 
			// vTextMessage
			// 
			this.vTextMessage.Location = new System.Drawing.Point(12, 44);
			this.vTextMessage.Multiline = true;
			this.vTextMessage.Name = "vTextMessage";
			this.vTextMessage.Size = new System.Drawing.Size(380, 90);
			this.vTextMessage.TabIndex = 1;
			// 
			// vButtonSend
			// 
			this.vButtonSend.Location = new System.Drawing.Point(212, 142);
			this.vButtonSend.Name = "vButtonSend";
			this.vButtonSend.Size = new System.Drawing.Size(99, 23);
			this.vButtonSend.TabIndex = 2;
			this.vButtonSend.Text = LoadPack.Translate("&Diffuser");
			this.vButtonSend.Click += new System.EventHandler(this.vButtonSend_Click);
			// 
			// vButtonClose
			// 
			this.vButtonClose.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Close;
			this.vButtonClose.Location = new System.Drawing.Point(317, 142);
			this.vButtonClose.Name = "vButtonClose";
			this.vButtonClose.TabIndex = 3;
			this.vButtonClose.Click += new System.EventHandler(this.vButtonClose_Click);
			// 
			// SendLiveMsg
			// 
			this.ClientSize = new System.Drawing.Size(404, 176);
			this.Controls.Add(this.vExplainations1);
			this.Controls.Add(this.vTextMessage);
			this.Controls.Add(this.vButtonSend);
			this.Controls.Add(this.vButtonClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "SendLiveMsg";
			this.Text = LoadPack.Translate("Diffuser un message instantané");
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void vButtonSend_Click(object sender, EventArgs e)
		{
			// Blank or whitespace-only text sends nothing. The trimmed text becomes the
			// Traitment's context data, read back as ContextDatas[0] by the worker.
			if (vTextMessage.Text.Trim() == "")
				return;
			Traitment Envoi = new Traitment();
			Envoi.Title = LoadPack.Translate("Diffusion du message...");
			Envoi.TraitmentProc += new Traitment.TraitmentEventHandler(Envoi_TraitmentProc);
			Envoi.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(Envoi_TraitmentComplete);
			Envoi.BeginExecute(this, vTextMessage.Text.Trim());
		}

		void Envoi_TraitmentProc(Traitment Source, ProgressStats Stats)
		{
			// Any answer code other than OK is thrown as a RepException, so it reaches
			// Envoi_TraitmentComplete as Error.
			RepMessage Answer = SGBDM.Replicateur.Send(Source, VNWPacket.BuildQuery("SAY", (string)Source.ContextDatas[0]));
			if (Answer.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
				throw new RepGestionBase.RepException(Answer);
		}

		void Envoi_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
		{
			// Only a successful send clears the box, so after a failure the text stays and can be
			// sent again without retyping.
			if (Error == null)
				vTextMessage.Text = "";
		}

		private void vButtonClose_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
