/*
 * Prints a single drawer-opening line on the journal station of an Epson printer. It uses the same
 * sequence as the other journal messages: port check, open, init, code page, journal-station
 * select, small font and header action. It then writes the line, reselects the ticket station and
 * closes the port in finally.
 */
using Port;
using logger;
using LoadResources;

namespace ImpressionDirect.BandeCaisse
{
    class MessageTiroirEpson : BCaisseEpson, IEditPort
    {
        public MessageTiroirEpson()
            : base()
        {
        }

        #region IEditPort Members

        public void Print(TemplateObjet.ProgressTraitment Traitment, params object[] donnees)
        {
            if (!IsPort())
                throw new UEG_Exception(150994989,
                    LoadPack.Translate(": Erreur de paramétrage sur le port ou le port n'est pas disponible"));

            try
            {
                // Open sits inside the try, so Close still runs if Open itself throws.
                Open();

                Command(CodePos.InitPrint);
                CommandCodePage();
                Command(CodePos.SelectBandeCaisse);
                Command(CodePos.FontBNormal);
                DebutActionBandeB();
                WriteLn(LoadPack.Translate("Ouverture tiroir"));
                Command(CodePos.SelectTicket);
            }
            finally
            {
                Close();
            }
        }

        #endregion
    }
}
