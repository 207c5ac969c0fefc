/*
 * Prints a deferred cheque voucher on the ticket output. It shows a title, then either the store
 * and sale reference or, without sale options, the current date and time centred. After that come
 * the cheque amount with its deferred date, the common ticket footer and a cut. Print expects the
 * payment mode at index 0 and the options, possibly null, at index 1. A missing port throws before
 * Open, and Close runs in finally once the port is opened.
 */
using System;
using System.Windows.Forms;
using System.Globalization;

using Port;
using logger;
using RepGestionSQL;
using TemplateObjet.API;
using RepCommon;
using LoadResources;
using GestionBase.ClassWrite;
using GestionBase.ClassWrite.StuctureTable;

using static ImpressionDirect.Ticket.TicketEpson;
using Parametrage;

namespace ImpressionDirect.Ticket
{
    public class PBonCD : CodePos , IEditPort
    {
        /// <summary>
        /// Rebuilt at the start of each print from LoadPack.CurrentCulture.
        /// </summary>
        private NumberFormatInfo _NumberFormatInfo;

        public PBonCD()
        {
        }

        #region IEditPort Members
        
        public void Print(TemplateObjet.ProgressTraitment Traitment, params object[] donnees)
        {
            _Print((TModReg)donnees[0], (OptionVente)donnees[1]);
        }

        #endregion

        #region Fontions Edition

        //Ticket Suite : Chargement et extension du bon de chéque dans un nouveau fichier
        private void _Print(TModReg ModReg, OptionVente OptionVente)
        {

            // Cloned so the culture's own format stays unchanged. The sale symbol is applied only
            // when options exist; with no group separator and the user's decimal count, 1234.5
            // prints without a thousands separator.
            _NumberFormatInfo = (System.Globalization.NumberFormatInfo)LoadPack.CurrentCulture.NumberFormat.Clone();
            if (OptionVente != null)
                _NumberFormatInfo.CurrencySymbol = OptionVente.SymboleMonnaies.Trim();
            _NumberFormatInfo.CurrencyGroupSeparator = "";
            _NumberFormatInfo.CurrencyDecimalDigits = Parametre.CurrentUser.Params.Comportement.TailleDecimal;

            if (!IsPort())
            {
                throw new UEG_Exception(150994989, LoadPack.Translate(": Erreur de paramétrage sur le port ou le port n'est pas disponible"));
            }

            try
            {
                Open();

                Command(CodePos.InitPrint);

                CommandCodePage();

                Command(CodePos.SelectTicket);
                Command(CodePos.FontANormal);
                WriteLn(LoadPack.Translate("Bon de chèque différé"));
                Command(CodePos.SautLigne);


                if (OptionVente != null)
                {
                    // With options, the store line and the sale reference line are printed: seller
                    // after V, store after M, till after C, debit number after D, then the sale
                    // date and the print time.
                    WriteLn(ProcedureFormatage.PMagasin(Parametre.CurrentUser.Params, OptionVente.Code_Magasin, OptionVente.NomMagasin, OptionVente.VilleMagasin, OptionVente.NomSociete));

                    WriteLn(LoadPack.StringLangFormat(LoadPack.CurrentCulture, "V{4}M{0}C{1}D{3} {2:d} {5:t}", OptionVente.Code_Magasin, OptionVente.Caisse, OptionVente.Date_Vte, ProcedureFormatage.PCode(Parametre.CurrentUser.Params, Convert.ToInt64(OptionVente.N_Debit)), OptionVente.Code_Vendeur, DateTime.Now));
                }
                else
                {
                    Command(CodePos.Centrer);
                    WriteLn(LoadPack.StringLangFormat(LoadPack.CurrentCulture, "{0:d} {0:t}", DateTime.Now));
                }
                // Prints the amount in this currency format followed by the deferred date in short
                // date form.
                WriteLn(String.Format(_NumberFormatInfo, "{0:c} {1:d}", ModReg.Rg, ModReg.Date_Dif));
                Command(CodePos.SautLigne); 


                // The common ticket footer is printed before the cut. Without a sale it gets
                // options holding only the till's store, as PBon does.
                TicketEpson.FinTicket(this, OptionVente ?? new OptionVente { No_Magasin = LienSGBDM.SGBDM.Replicateur.CurrentService.NoMagasin }); 

                // Commande de coupure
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
