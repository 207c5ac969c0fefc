namespace IMailer
{
    /// <summary>
    /// State of an attachment in a ListePJ (AttachmentItem.Status). New is the state of an item
    /// just added (0, the default); OK means its data can be read (in the base or in a local file).
    /// </summary>
    public enum AttachmentStatus
    {
        New = 0,
        Download,
        Paused,
        OK,
        Error
    }
}
