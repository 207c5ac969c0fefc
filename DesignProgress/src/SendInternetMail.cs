/*
 * Sends a MailMessage over SMTP while a Traitment shows a single progress step. Send stamps the
 * sender address, wires the handlers and starts the traitment with the message as its ContextData.
 * The traitment's proc starts an asynchronous send, then polls the _Finished flag set by the SMTP
 * completion callback, and rethrows any send error. On completion, a CancelException cancels the
 * pending send, and Finish is raised with the outcome.
 */
using System;
using System.Net.Mail;
using TemplateObjet;

namespace DesignProgress
{
    public class SendInternetMail
    {
        public event Traitment.TraitmentCompleteEventHandler Finish;

        private string _SMTPHost = "mail.smtphost.example";
		private string _SMTPEmail = "";

		SmtpClient _Client = new SmtpClient();

        public SendInternetMail(string Host, string Email)
        {
            _SMTPHost = Host;
			_SMTPEmail = Email;

			// Only the empty string is replaced with the default address; a null Email is kept as
			// is.
			if (_SMTPEmail == "")
				_SMTPEmail = "nobody@shopmail.example";
        }

        public void Send(System.Windows.Forms.Form Window, MailMessage Message)
        {
            Message.From = new MailAddress(_SMTPEmail);

			Traitment t = new Traitment();
			t.Title = "Envoi du courrier électronique";
			t.Stats.AddStep(new ProgressStep("Envoi...",
                "Le programme est en train de réaliser les étapes pour envoyer votre courrier.",
				false));

			t.TraitmentProc += new Traitment.TraitmentEventHandler(SendingMail_TraitmentProc);
			t.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(SendingMail_TraitmentComplete);
			_Client.Host = _SMTPHost;
			_Client.SendCompleted += new SendCompletedEventHandler(_Client_SendCompleted);

			t.ContextData = Message;
			t.BeginExecute(Window);
		}

		void _Client_SendCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
		{
			_SendError = e.Error;
			_Finished = true;
		}

		void SendingMail_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
		{
			if (Error is CancelException)
			{
				// This stops any send still in progress and sets the flag that ends the polling
				// loop.
				_Client.SendAsyncCancel();
				_Finished = true;
			}

			if (Finish != null)
			{
				Finish(Source, Error, ref ExceptionHandled);
			}
		}

		private bool _Finished = false;
		private Exception _SendError = null;
		void SendingMail_TraitmentProc(Traitment Source, ProgressStats Stats)
		{
			Stats.ChangeToStep(0, 3);
			Stats.CurrentNbMade += 1;

			// Both fields are reset before the send starts, so state left over from an earlier
			// send cannot end the wait early or raise an old error.
			_Finished = false;
			_SendError = null;

			_Client.SendAsync((MailMessage)Source.ContextData, null);

			while (!_Finished)
			{
				// The loop checks for cancellation every 50 ms while waiting for the SMTP
				// callback.
				Source.CancelCheck();

				System.Threading.Thread.Sleep(50);
			}

			// The error captured in the callback is rethrown on the traitment's thread, so the
			// failure comes out of the proc instead of staying in the callback.
			if (_SendError != null)
				throw _SendError;
		}
    }
}
