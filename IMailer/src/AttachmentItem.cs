/*
 * A ListView row for one message attachment. It carries the attachment object, plus a status, a
 * percentage and a chosen path for callers to fill. The constructor stores the display name in
 * Txt, not in the item's own Text.
 */
using RepGestionBase.Utilitaire.IMessage;
using RepGestionSQL;

namespace IMailer
{
    class AttachmentItem : System.Windows.Forms.ListViewItem
    {
        const int ImgSize = 60;
        #region Champs du SELECT
        public AttachmentStatus Status;
        public MetierMsgAttachement Attachment;
        public int Pourcentage;
        #endregion Champs du SELECT
        public string Txt;

        public string ChosenPath = "";

        public AttachmentItem(string Name, int ImgIndex, MetierMsgAttachement Attachment)
        {
            this.Attachment = Attachment;
            this.ImageIndex = ImgIndex;
            this.Txt = Name;
        }
    }
}
