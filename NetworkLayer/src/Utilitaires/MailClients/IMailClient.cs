/*
 * Mail client contract: connect by URL or by host, port and credentials, list mails, retrieve or
 * delete one, then disconnect, with each step reporting through a ProgressTraitment.
 */
using TemplateObjet;

namespace NetworkLayer.Utilitaires.MailClients
{
    public interface IMailClient
    {
        void Connect(ProgressTraitment ConnectTraitment, VNWURL Url);
        void Connect(ProgressTraitment ConnectTraitment, string Host, ushort Port, string Username, string Password);
        void Disconnect(ProgressTraitment DisconnectTraitment);
        Mail[] ListMails(ProgressTraitment ListTraitment);

        void RetrieveMail(ProgressTraitment RetrieveTraitment, Mail MailToRetrieve);
        void Delete(ProgressTraitment DeleteTraitment, Mail MailToDelete);

    }
}
