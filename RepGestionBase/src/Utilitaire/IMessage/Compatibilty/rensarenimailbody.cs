/*
 * XML-serializable message body: the raw body text, empty by default, plus its raw attachments.
 */
using System;
using System.Xml.Serialization;
using TemplateObjet;

namespace RepGestionBase.Utilitaire.IMessage.Compatibilty
{
	[Serializable]
	public class RensarenIMailBody : SerializableXml<RensarenIMailBody>
	{
		public RensarenMsgAttachment[] RawAttachments;
		public string RawBody = "";
	}
}
