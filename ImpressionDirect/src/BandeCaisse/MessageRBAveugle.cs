/*
 * Prints a journal-roll notice on an Epson printer about the bank deposit for one payment type.
 * Print unpacks its untyped arguments in a fixed order and passes them to _Print. _Print checks
 * the port and opens it, then sends init, code-page, journal-station and small-font commands. It
 * writes a store/register/date header line, then either a first-amount message or an old-to-new
 * change message, and switches back to the ticket station. The port is closed in a finally block.
 */
using System;
using Port;
using logger;
using GestionBase.ClassWrite;
using ImpressionDirect.Ticket;
using LoadResources;
using Parametre;
using TemplateObjet.API;

namespace ImpressionDirect.BandeCaisse
{
    public class MessageRBAveugle : BCaisseEpson, IEditPort
    {
        public MessageRBAveugle()
            : base()
        {
        }
        #region IEditPort Members

        public void Print(TemplateObjet.ProgressTraitment Traitment, params object[] donnees)
        {
            // donnees must hold at least five items in this order and with these exact types:
            // decimal, decimal, string, string, OptionVente. A missing item throws
            // IndexOutOfRangeException, and a different boxed type throws InvalidCastException.
            _Print((decimal)donnees[0], (decimal)donnees[1], (string)donnees[2],
                (string)donnees[3], (OptionVente)donnees[4]);
        }
        
        #endregion


        private void _Print(decimal Montant, decimal Ancien, string reglement, string Monnaies, OptionVente OptionVente)
        {
            if (!IsPort())
                throw new UEG_Exception(150994989,
                    LoadPack.Translate(": Erreur de paramétrage sur le port ou le port n'est pas disponible"));

            try
            {
                Open();

                Command(CodePos.InitPrint);
                CommandCodePage();
                Command(CodePos.SelectBandeCaisse);
                Command(CodePos.FontBNormal);
                DebutActionBandeB();
                WriteLn(LoadPack.StringFormat("M{0}C{1} {2:d}",
                    OptionVente.Code_Magasin, OptionVente.Caisse, OptionVente.Date_Vte));

                String msg="";
                // A zero Ancien means there is no previous amount, so only the new one is printed.
                // For example, Montant 150 and Ancien 120 takes the else branch, which prints both
                // values.
                if (Ancien == 0)
                    msg=LoadPack.StringFormat("La remise en banque du règlement {1} est de : {0:f}",
                        Montant, FormatString.Style(reglement));
                else
                    msg= LoadPack.StringFormat("Changement de la remise en banque du règlement {1} de {2:f} vers {0:f}",
                        Montant, FormatString.Style(reglement), Ancien);

                // The journal's font-B column width is passed so the message is laid out for that
                // roll width.
                WriteLn(msg,ParamIDirect.OptionIDirect.InformationEpson.LargeurBande.PoliceB);

                Command(CodePos.SelectTicket);
                
            }
            finally
            {
                Close();
            }
        }
    }
}
