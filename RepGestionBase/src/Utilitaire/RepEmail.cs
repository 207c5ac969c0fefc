using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.IO;
using System.Threading;
using System.ComponentModel;
using System.Net.Mail;
using System.Net;

using TemplateObjet;
using TemplateObjet.API;
using RepCommon;
using NetworkLayer;
using NetworkLayer.Comm;
using LoadResources;
using RepGestionSQL;

namespace RepGestionBase.Utilitaire
{
	/// <summary>
	/// classe courriel électronique
	/// </summary>
	public class RepEMail : RepQueuedWork
	{
		/// <summary>User visible name of recipient</summary>
		public string ToName = "";
		/// <summary>eMail address of recipient</summary>
		public string ToEmail = "";
		/// <summary>User visible name of sender</summary>
		public string FromName = "";
		/// <summary>eMail address of sender</summary>
		public string FromEmail = "";
		/// <summary>Email subject line</summary>
		public string Subject = "";
		/// <summary>Contents of email HTML body</summary>
		public string MsgBody = "";
		/// <summary>Blind carbon copy recipient address</summary>
		public string Bcc = "";
		/// <summary>Stock of attachments of the body email</summary>
		public Attachment[] Attachments = new Attachment[0];

		/// <summary>
		/// Classe répresantant une pièce attachée à un email.
		/// </summary>
		public class Attachment
		{
			/// <summary>
			/// Nom du fichier attaché dans le client mail
			/// </summary>
			public string Name = "";

			/// <summary>
			/// Type MIME de l'attachent, pour information de l'agent destinataire
			/// </summary>
			public string MimeType = "application/octet-stream";

			/// <summary>
			/// Données binaires de l'attachement.
			/// </summary>
			public string Data = "";

			/// <summary>
			/// Le constructeur ne fait rien
			/// </summary>
			public Attachment()
			{
			}

			/// <summary>
			/// Sets up the Attachment to be added to an email. Takes a stream as the source data.
			/// </summary>
			/// <param name="Name">Name to give to the attachment when received at the recipient's client.</param>
			/// <param name="Mime">MIME type</param>
			/// <param name="Stream">Stream as source data</param>
			public Attachment(string Name, string Mime, Stream Stream)
			{
				this.Name = Name;
				MimeType = Mime;
				LoadFromStream(Stream);
			}
			/// <summary>
			/// Sets up the Attachment to be added to an email. Takes a filename as the source data.
			/// </summary>
			/// <param name="Name">Name to give to the attachment when received at the recipient's client.</param>
			/// <param name="Mime">MIME Type</param>
			/// <param name="Filename">Source data file</param>
			public Attachment(string Name, string Mime, string Filename)
			{
				// The file is opened only for the time of the copy; once the constructor returns,
				// the attachment holds no handle on it.
				using (FileStream fStream = File.OpenRead(Filename))
				{
					this.Name = Name;
					MimeType = Mime;
					LoadFromStream(fStream);
				}
			}

			/// <summary>
			/// Réalise l'opération interne de chargement à partir du flux.
			/// </summary>
			/// <param name="Stream"></param>
			private void LoadFromStream(Stream Stream)
			{
				// The buffer is sized from Stream.Length, so the stream must be seekable and read
				// from its start; a single Read call is taken to fill the whole buffer.
				byte[] buffer = new byte[Stream.Length];
				Stream.Read(buffer, 0, buffer.Length);
				// Attachment bytes are kept as Base64 text, so Data grows to about 4/3 of the
				// source size: a 3000-byte file becomes 4000 characters.
				Data = Convert.ToBase64String(buffer);
			}
		}

		/// <summary>
		/// Exception détaillant l'erreur d'un envoi email.
		/// </summary>
		public class SMTPException : Exception
		{
			/// <summary>
			/// Crée l'exception.
			/// </summary>
			/// <param name="Host">It is this SMTP host that is the origin of the exception.</param>
			/// <param name="InnerException">This internal exception is probably the cause of the problem.</param>
			public SMTPException(string Host, Exception InnerException)
			:
			base(LoadPack.StringFormat("Erreur à l'envoi du message mail par la passerelle SMTP «{0}»", Host),
				InnerException)
			{
			}
		}

		/// <summary>
		/// Crée un email, par défaut sans attachement.
		/// </summary>
		public RepEMail()
		{
		}

		/// <summary>
		/// Délai par défaut de l'envoi du message par email, en secondes.
		/// </summary>
		public const int DefaultTimeout = 1200;

		/// <summary>
		/// Affiche le titre de la tâche.
		/// </summary>
		/// <returns>TaskTitle in a human language</returns>
		public override string GetWorkTitle()
		{
			// Subject is cut to 20 characters by TruncateWithGlyph so a long subject cannot swamp
			// the task title.
			return LoadResources.LoadPack.StringFormat("Envoi email {0} -> {1}, concernant «{2}»",
				FromEmail,
				ToEmail,
				FormatString.TruncateWithGlyph(Subject, 20)
			);
		}

		/// <summary>
		/// Ajoute un attachement en pièce jointe à l'envoi.
		/// </summary>
		/// <param name="Attachment">Adds an attachment to the MailMessage to be added.</param>
		public void AddAttachment(Attachment Attachment)
		{
			// The array is rebuilt on each add, so Attachments stays a plain array that is never
			// null and keeps insertion order.
			List<Attachment> att = new List<Attachment>(Attachments);
			att.Add(Attachment);

			Attachments = att.ToArray();
		}
		/// <summary>
		/// Ajoute un attachement en pièce jointe à l'envoi.
		/// </summary>
		/// <param name="Name">Name to give to the attachment when received at the recipient's client.</param>
		/// <param name="Mime">MIME type</param>
		/// <param name="Stream">S ource data stream</param>
		public void AddAttachment(string Name, string Mime, Stream Stream)
		{
			AddAttachment(new Attachment(Name, Mime, Stream));
		}
		/// <summary>
		/// Ajoute un attachement en pièce jointe à l'envoi.
		/// </summary>
		/// <param name="Name">Name to give to the attachment when received at the recipient's client.</param>
		/// <param name="Mime">MIME type</param>
		/// <param name="Filename">Source data file</param>
		public void AddAttachment(string Name, string Mime, string Filename)
		{
			// The file stream is closed right after its content has been copied into the
			// Attachment.
			using (FileStream fStream = File.OpenRead(Filename))
				AddAttachment(Name, Mime, fStream);
		}

		/// <summary>
		/// Envoi un message en tâche de fond.
		/// </summary>
		/// <param name="Daemon"></param>
		/// <param name="Traitment"></param>
		/// <param name="Msg"></param>
		/// <param name="Size"></param>
		/// <param name="TimeOut"></param>
		public static void SendEmail(ReplicationDaemon Daemon, ProgressTraitment Traitment, MailMessage Msg, int Size, int TimeOut)
		{
			try
			{
				using (EventWaitHandle HttpWaiter = new EventWaitHandle(false, EventResetMode.AutoReset))
				{
					StringBuilder recipients = new StringBuilder();
					foreach (MailAddress to in Msg.To)
					{
						recipients.Append(", ");
						recipients.Append(to.Address);
					}
					foreach (MailAddress cc in Msg.CC)
					{
						recipients.Append(", (cc) ");
						recipients.Append(cc.Address);
					}
					foreach (MailAddress bcc in Msg.Bcc)
					{
						recipients.Append(", (bcc) ");
						recipients.Append(bcc.Address);
					}
					// Each address is prefixed with ", ", so the leading separator is removed
					// once; with no recipients there is nothing to remove.
					if (recipients.Length > 0)
						recipients.Remove(0, 2);

					// A size of zero means no size is known, so the size part is left out of the
					// log line.
					if (Size != 0)
						Daemon.ALogs.Enter(true,
							"Envoi d'un email à «{0}», sujet: «{1}» ({2})",
							recipients.ToString(),
							Msg.Subject,
							LoadPack.FormatSize(false, Size)
						);
					else
						Daemon.ALogs.Enter(true,
							"Envoi d'un email à «{0}», sujet: «{1}»",
							recipients.ToString(),
							Msg.Subject
						);
					// The finally block pairs Daemon.ALogs.Exit with the Enter above, even when
					// sending fails or is cancelled.
					try
					{
						string nlic = "";
						if (Daemon.Licence != null)
							nlic = " - ID " + Daemon.Licence.LicenceID + " / NUR " + Daemon.Environment.NUR.ToString();

						Msg.Headers.Add("X-Sender", "Rensaren [" + LoadPack.ProductTrunk + "] " + nlic);

						SmtpClient client = new SmtpClient(Daemon.Config.RemoteConfiguration.SmtpHost, Daemon.Config.RemoteConfiguration.SmtpPort);
						client.DeliveryMethod = SmtpDeliveryMethod.Network;
						client.EnableSsl = Daemon.Config.RemoteConfiguration.SmtpSSL;
						if (Daemon.Config.RemoteConfiguration.SmtpUser != "" ||
							Daemon.Config.RemoteConfiguration.SmtpPassword != "")
							client.Credentials = new NetworkCredential(Daemon.Config.RemoteConfiguration.SmtpUser, Daemon.Config.RemoteConfiguration.SmtpPassword);
						// The timeout is given in seconds and SmtpClient wants milliseconds; -1
						// falls back to DefaultTimeout, so 1200 becomes 1200000 ms.
						if (TimeOut != -1)
							client.Timeout = TimeOut * 1000;
						else
							client.Timeout = DefaultTimeout * 1000;


						// Without a progress object, the send is synchronous and cannot be
						// cancelled; only the client timeout applies.
						if (Traitment == null)
							client.Send(Msg);
						else
						{
							// Sets up the event callback and exception handler
							client.SendCompleted += delegate(object Sender, AsyncCompletedEventArgs e)
							{
								((SendMailParams)e.UserState).e = e.Error;
								try { ((SendMailParams)e.UserState).waiter.Set(); }
								catch (ObjectDisposedException) { }
							};
							// The wait handle and the send error travel together in the user
							// state, so the completion callback can report both back to this
							// thread.
							SendMailParams smp = new SendMailParams();
							smp.waiter = HttpWaiter;
							client.SendAsync(Msg, smp);

							DateTime dConnect = DateTime.Now;

							// Polling every 100 ms lets cancellation and the elapsed-time check
							// run while the asynchronous send is in progress.
							while (!HttpWaiter.WaitOne(100, false))
							{
								try
								{
									Traitment.CancelCheck();
									// With -1 there is no loop-side time limit; only the client
									// timeout applies.
									if (TimeOut != -1)
									{
										TimeSpan ts = DateTime.Now - dConnect;
										if (ts.TotalSeconds > TimeOut)
										{
											client.SendAsyncCancel();
											throw new TimeoutException();
										}
									}
								}
								catch (CancelException cex)
								{
									// The pending send is cancelled before the cancellation is
									// passed on, so it does not keep running after this method has
									// left.
									client.SendAsyncCancel();
									throw cex;
								}
							}

							// An error raised inside the callback is thrown again here, so the
							// caller sees it just as with a synchronous send.
							if (smp.e != null)
								throw smp.e;
						}
					}
					finally
					{
						Daemon.ALogs.Exit();
					}
				}
			}
			catch (CancelException cex) { throw cex; }
			catch (Exception e)
			{
				// Every failure except cancellation is wrapped in a message that names the SMTP
				// host and port.
				throw new Exception(
					LoadPack.StringFormat("Problème avec le SMTP «{0}:{1}» !",
						Daemon.Config.RemoteConfiguration.SmtpHost,
						Daemon.Config.RemoteConfiguration.SmtpPort
					),
					e
				);
			}
		}

		class SendMailParams
		{
			// Wait handle to notice the end of mail sending thread
			public EventWaitHandle waiter;
			// Exception to treat in upper context
			public Exception e;
		}

		/// <summary>
		/// Exécution de la tâche.
		/// </summary>
		/// <param name="WorkingTraitment"></param>
		/// <param name="Parent"></param>
		public override void Run(ProgressTraitment WorkingTraitment, VNWDaemon Parent)
		{
			ReplicationDaemon RDaemon = (ReplicationDaemon)Parent;

			try
			{
				int size = 0;

				// Both names are encoded in UTF-8, so accented display names survive in the
				// headers.
				MailMessage generer = new MailMessage(
					new MailAddress(FromEmail, FromName, Encoding.UTF8),
					new MailAddress(ToEmail, ToName, Encoding.UTF8)
				);
				generer.IsBodyHtml = true;
				generer.SubjectEncoding = Encoding.UTF8;
				generer.Subject = Subject;

				generer.BodyEncoding = Encoding.UTF8;
				generer.Body = MsgBody;

				// Only one blind-copy address is taken from Bcc; an empty string means none.
				if (Bcc != "")
					generer.Bcc.Add(Bcc);


				// The size is counted in characters of body, subject and Base64 data, so it only
				// approximates the bytes sent and is used for logging.
				size += MsgBody.Length;
				size += Subject.Length;

				// A fichier joint?
				List<MemoryStream> attStreams = new List<MemoryStream>();
				try
				{
					foreach (Attachment attachData in this.Attachments)
					{
						size += attachData.Data.Length;
						MemoryStream attStream = new MemoryStream(Convert.FromBase64String(attachData.Data));
						attStreams.Add(attStream);
						generer.Attachments.Add(
							new System.Net.Mail.Attachment(attStream, attachData.Name, attachData.MimeType)
						);
					}

					SendEmail(RDaemon, WorkingTraitment, generer, size, DefaultTimeout);
				}
				finally
				{
					foreach (Stream s in attStreams)
					{
						// Close errors are swallowed so that one stream cannot stop the others
						// from being released or hide the send error.
						try { s.Close(); }
						catch { }
					}
				}
			}
			catch (CancelException) { throw; }
			catch (Exception e)
			{
				StringBuilder html = new StringBuilder();
				html.AppendLine("<p>");

				html.AppendLine(LoadPack.StringFormat("L'envoi d'un message sur le réseau internet via {0}, NUR {1} a posé des problèmes.<br />", 
					RDaemon.Config.RemoteConfiguration.SmtpHost,
					RDaemon.Environment.NUR)
				);
				html.AppendLine(LoadPack.Translate("Vous trouverez ci-dessous le descriptif de l'erreur rencontrée. Le plus souvent, celle-ci est due à un mauvais paramétrage de votre passerelle mail."));
				html.AppendLine(LoadPack.Translate("Contrôlez et affiner votre configuration en vous rendant sur le <rensaren href=\"Schéma de la réplication\">schéma de la réplication</rensaren> en sélectionnant le service concerné par cette erreur."));

				html.AppendLine("</p><p>Copie de l'erreur:</p><code>");
				// The whole chain of inner exceptions is written out, outermost first, each with
				// its message and stack trace.
				for (Exception ie = e; ie != null; ie = ie.InnerException)
				{
					html.AppendLine(ie.Message);
					html.AppendLine(ie.StackTrace);
					html.AppendLine();
				}
				html.AppendLine("</code>");

				html.AppendLine("<p class=\"sign\">");
				html.AppendLine(LoadPack.Translate("Le système de messagerie."));
				html.AppendLine("</p>");

				// The pooled connection is handed back through Delock in every case, even when
				// posting the internal message fails.
				IDbConnection conn = RDaemon.SqlPool.GetConnection(WorkingTraitment);
				try
				{
					RDaemon.SendIMessage(WorkingTraitment, RDaemon.CreateEnvironment(), conn,
						LoadPack.Translate("Système de messagerie"),
						"16384",
						LoadPack.Translate("Erreur à l'envoi d'un courriel via votre passerelle internet"),
						html.ToString()
					);
				}
				finally
				{
					RDaemon.SqlPool.Delock(conn);
				}

				// Once the internal message has been posted, the error is thrown again as an
				// SMTPException so the queue still sees the task as failed.
				throw new SMTPException(RDaemon.Config.RemoteConfiguration.SmtpHost, e);
			}
		}
	}
}
