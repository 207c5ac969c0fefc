/*
 * Prints the start of a ticket on the ticket port. After the port check and Open, it feeds one
 * line. It then calls TicketEpson.FinTicket with a new OptionVente that carries only the store
 * number of the current ticket info. Finally it cuts the paper and closes the port in finally.
 */
using Port;
using GestionBase.ClassWrite;
using logger;
using LoadResources;

namespace ImpressionDirect.Ticket
{
    public class DebutTicket :CodePos, IEditPort
    {
        public DebutTicket()
            :base()
        {
        }
        #region IEditPort Members

        public void Print(TemplateObjet.ProgressTraitment Traitment, params object[] donnees)
        {
            _Print();
        }

        public void _Print()
        {
            if (!IsPort())
                throw new UEG_Exception(150994989,
                    LoadPack.Translate(": Erreur de paramétrage sur le port ou le port n'est pas disponible"));

            try
            {
                Open();
                Command(CodePos.SautLigne);
                // Only No_Magasin is copied into Option. FinTicket receives this printer as its
                // output and otherwise sees a fresh OptionVente.
                OptionVente Option = new OptionVente();
                Option.No_Magasin = TicketEpson._InfoTicket.No_Magasin;
                TicketEpson.FinTicket(this, Option);
                // The cut comes after FinTicket's output, so what that call printed is separated
                // from the following ticket.
                CutTicket();
            }
            finally
            {
                Close();
            }
        }

        #endregion
    }
}
