using System.IO;
using piuSysteme.IMail;
using RepGestionBase.Utilitaire.IMessage;

namespace IMailer
{
    /// <summary>
    /// Content of an attachment dragged out of a ListePJ (the FileContents the drop target reads):
    /// the attachment read through MetierMsg.DownloadAttachment (written for the gap).
    /// </summary>
    class AttachmentDownloadStream : MemoryStream
    {
        public AttachmentDownloadStream(MetierMsgAttachement Attachment)
            : base(_Lire(Attachment))
        {
        }

        static byte[] _Lire(MetierMsgAttachement Attachment)
        {
            string Temp = Path.GetTempFileName();
            try
            {
                MetierMsg.DownloadAttachment(null, Attachment, Temp);
                return File.ReadAllBytes(Temp);
            }
            finally
            {
                File.Delete(Temp);
            }
        }
    }
}
