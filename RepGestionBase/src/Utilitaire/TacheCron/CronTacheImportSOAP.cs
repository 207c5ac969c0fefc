/*
 * Base cron task that reads a POP3 mailbox and hands each message to a subclass as a SOAP request.
 * Run fills one SOAPEnvironment with the sender, the subject and the body. It then calls
 * ProcessSOAP and deletes the message only if that call succeeds. An error in one message is added
 * to OutArgs and sets IsError, and the loop goes on to the next message. Subclasses supply the
 * configuration and the processing, and may override body extraction and the error hook.
 */
using System;
using System.Text.RegularExpressions;
using RepGestionBase.Utilitaire.TacheCron;
using System.Data;
using NetworkLayer.Utilitaires.MailClients;
using NetworkLayer.Utilitaires;
using logger;

namespace RepGestionBase.Utilitaire.TacheCron
{
	public abstract class CronTacheImportSOAP<TypeConf> : CronTacheWithArgs<TypeConf> where TypeConf:TemplateObjet.SerializableXml<TypeConf>,new()
	{
		/// <summary>
		/// One instance is shared by every message in a run; the contact, subject and message
		/// fields are overwritten for each message.
		/// </summary>
		protected class SOAPEnvironment
		{
			public readonly IDbConnection SqlConnection;
			public readonly CronTacheRunOutArgs OutArgs;
			public readonly VNWURL ImportConfig;

			internal SOAPEnvironment(IDbConnection SqlConnection,CronTacheRunOutArgs OutArgs,VNWURL ImportArgs)
			{
				this.SqlConnection = SqlConnection;
				this.OutArgs = OutArgs;
				this.ImportConfig = ImportArgs;
			}

			public string ContactName = "";
			public string ContactEmail = "";
			public string MessageSubject = "";
			public string SOAPMessage = "";
		}

		protected abstract VNWURL GetImportConfiguration();

		protected abstract void ProcessSOAP(TemplateObjet.ProgressTraitment ProcessTraitment, SOAPEnvironment SOAP_Env);

		protected virtual void OnDecapsulateSOAPError(Exception ex)
		{
		}

		protected override void Run(TemplateObjet.ProgressTraitment CronTraitment, IDbConnection SqlConnection, CronTacheRunOutArgs OutArgs)
		{
			SOAPEnvironment SOAP_Env = new SOAPEnvironment(SqlConnection,OutArgs,GetImportConfiguration());
			OutArgs.IsError = false;
			OutArgs.Message = "";
			
			// The protocol check ignores case; any protocol other than pop3 ends in
			// NotSupportedException.
			if (SOAP_Env.ImportConfig.Protocol.ToLower()=="pop3")
			{
				IMailClient ClientMail = new Pop3MailClient();
				ClientMail.Connect(CronTraitment, SOAP_Env.ImportConfig);
				// The finally block disconnects the client even when listing the mails throws.
				try
				{
					foreach (Mail Email in ClientMail.ListMails(CronTraitment))
					{
						try
						{
							ClientMail.RetrieveMail(CronTraitment, Email);
							try
							{
								string From = Email.GetHeaderValue("From", "");
								// A header like "\"Name\" <a@b>" gives Name and a@b; any other
								// form puts the whole header in both fields.
								Regex ExtractNameFromEmail = new Regex("^\"(.*)\" <(.*)>$");
								Match MatchResultat = ExtractNameFromEmail.Match(From);
								if (MatchResultat.Success && MatchResultat.Groups.Count > 2 && MatchResultat.Groups[1].Success && MatchResultat.Groups[2].Success)
								{
									SOAP_Env.ContactName = MatchResultat.Groups[1].Value;
									SOAP_Env.ContactEmail = MatchResultat.Groups[2].Value;
								}
								else
								{
									SOAP_Env.ContactEmail = From;
									SOAP_Env.ContactName = SOAP_Env.ContactEmail;
								}
								SOAP_Env.MessageSubject = Email.GetHeaderValue("Subject", "");
								OutArgs.Message += LoadResources.LoadPack.StringFormat("Traitement du message «{0}»", SOAP_Env.MessageSubject) + "\n---\n";
								DecapsulateSOAPRequest(SOAP_Env, Email.MessageBody);
							}
							catch (Exception ex)
							{
								OnDecapsulateSOAPError(ex);
								// The hook runs first, then the exception goes on to the catches
								// below, which record it for this message.
								throw ex;
							}
							ProcessSOAP(CronTraitment, SOAP_Env);
							// A message that fails stays in the mailbox, because the delete is
							// reached only after ProcessSOAP succeeds.
							ClientMail.Delete(CronTraitment, Email);
						}
						catch (SOAPException soapex)
						{
							OutArgs.Message += soapex.Message + "\n\n";
							OutArgs.IsError = true;
						}
						catch (Exception ex)
						{
							LogEntry lEx = new LogEntry(ex, DateTime.Now, LoadResources.LoadPack.Translate("Importation SOAP Site Internet"), LogType.Error);
							OutArgs.Message += lEx.ExMessage + "\n\n";
							OutArgs.IsError = true;
						}
					}
				}
				finally
				{
					ClientMail.Disconnect(CronTraitment);
				}
			}
			else
			{
				throw new NotSupportedException(LoadResources.LoadPack.Translate("L'importation SOAP n'est supportée que sur le protocol POP3"));
			}
		}

		protected virtual void DecapsulateSOAPRequest(SOAPEnvironment soap_env, string Body)
		{
			// By default the body is used unchanged as the SOAP message.
			soap_env.SOAPMessage = Body;
		}
	}
}
