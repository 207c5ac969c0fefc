using System;
using System.Drawing;
using System.Windows.Forms;
using LoadResources;
using ObnoTor;
using RepGestionBase.Utilitaire.MessageLog;

namespace ProtConcert
{
	/// <summary>
	/// Message d'un TPE qui n'a pas accepté le payement (Tpe) : montré au-dessus de la fenêtre de
	/// vente ; sa fermeture passe le retour du TPE (sender, e) à la suite donnée.
	/// </summary>
	public class BoxErreur : VForm
	{
		private Label vLabelMessage;
		private MelnoBex.Templates.VButtonTemplate vButtonOK;
		private CommunicationTpe.PEventTpe _Suite;
		private EventArgsTPE _EventArgs;
		private object _Sender;
		/// <summary>
		/// La caisse, le magasin et la date de la vente, gardés avec le message.
		/// </summary>
		private MsgLogin _MsgLogin;

		public BoxErreur()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Ouvre le message sans bloquer ; Suite(sender, e) est appelée quand il est fermé.
		/// </summary>
		public static void Message(string Message, VForm Parent, MsgLogin MsgLogin, CommunicationTpe.PEventTpe Suite, EventArgsTPE e, object sender)
		{
			BoxErreur Box = new BoxErreur();
			Box.vLabelMessage.Text = Message;
			Box._MsgLogin = MsgLogin;
			Box._Suite = Suite;
			Box._EventArgs = e;
			Box._Sender = sender;
			Box.SauvePos = false;
			Box.ShowOwned(Parent);
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			base.OnFormClosed(e);
			if (_Suite != null)
				_Suite(_Sender, _EventArgs);
		}

		private void vButtonOK_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void InitializeComponent()
		{
			this.vLabelMessage = new Label();
			this.vButtonOK = new MelnoBex.Templates.VButtonTemplate();
			this.SuspendLayout();
			// 
			// vLabelMessage
			// 
			this.vLabelMessage.Location = new Point(12, 12);
			this.vLabelMessage.Name = "vLabelMessage";
			this.vLabelMessage.Size = new Size(300, 60);
			this.vLabelMessage.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// vButtonOK
			// 
			this.vButtonOK.Location = new Point(112, 80);
			this.vButtonOK.Name = "vButtonOK";
			this.vButtonOK.Size = new Size(100, 28);
			this.vButtonOK.Text = LoadPack.Translate("OK");
			this.vButtonOK.Click += new EventHandler(this.vButtonOK_Click);
			// 
			// BoxErreur
			// 
			this.AcceptButton = this.vButtonOK;
			this.ClientSize = new Size(324, 120);
			this.Controls.Add(this.vLabelMessage);
			this.Controls.Add(this.vButtonOK);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Name = "BoxErreur";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = LoadPack.Translate("Erreur TPE");
			this.ResumeLayout(false);
		}
	}
}
