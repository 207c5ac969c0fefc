/*
 * Prints a cheque on the slip station of an Epson printer, using one of two layouts chosen by
 * configuration. _Print opens the port and builds a currency format from the current culture, with
 * no group separator and the user's decimal count. It then calls vertical or horizontal. Both send
 * their own init and slip-select commands and finish by ejecting the paper. The port is always
 * closed in finally.
 */
using System;
using System.Drawing.Printing;
using Port;
using logger;
using System.Globalization;
using LoadResources;
using Parametrage.Controls.Afficheur;
using Parametre;

namespace ImpressionDirect.Cheque
{
    public class ChequeEpson : CodePos, IEditPort
    {
        /// <summary>
        /// This field is rebuilt on every _Print call before either layout method runs. horizontal
        /// and vertical depend on it being set first.
        /// </summary>
        NumberFormatInfo _NumberFormatInfo;
        
        public ChequeEpson()
            : base()
        {
        }

        #region IEditPort Members

        public void Print(TemplateObjet.ProgressTraitment Traitment, params object[] donnees)
        {
            _Print((OptionCheque)donnees[0]);
        }
        #endregion

        private void _Print(OptionCheque OptionCheque)
        {
            if (!IsPort())
                throw new UEG_Exception(150994989,
                    LoadPack.Translate(": Erreur de paramétrage sur le port ou le port n'est pas disponible"));

            try
            {
                Open();

                // The culture's format is cloned, so removing separators here does not change the
                // shared culture. With TailleDecimal 2, an amount of 1234.5 prints as 1234
                // followed by two decimals, with no thousands separator.
                _NumberFormatInfo = (NumberFormatInfo)LoadPack.CurrentCulture.NumberFormat.Clone();
                _NumberFormatInfo.CurrencyGroupSeparator = "";
                _NumberFormatInfo.CurrencyDecimalDigits = CurrentUser.Params.Comportement.TailleDecimal;
 
                // The vertical layout places each field at a configured point in page mode. The
                // horizontal layout prints fields line by line.
                if (ParamIDirect.OptionIDirect.ChVertical)
                    vertical(OptionCheque);
                else
                    horizontal(OptionCheque);
            }
            finally
            {
                Close();
            }
        }

        private void horizontal(OptionCheque OptionCheque)
        {
            Command(CodePos.InitPrint);
            CommandCodePage();
            Command(CodePos.SelectFacturette);
            // Convert.ToByte throws OverflowException if ChRetourLigne is outside 0 to 255.
            Command(CodePos.RetourLigne, Convert.ToByte(ParamIDirect.OptionIDirect.ChRetourLigne));
            //Gestion des sauts une grande facturette
            if (ParamIDirect.OptionIDirect.InformationEpson.LargeurFacturette.PoliceB <= 40)
            {
                // At a font-B slip width of 40 columns or less, the right-aligned fields are
                // padded to a fixed width of 21.
                Command(CodePos.SautLigne);
                Command(CodePos.SautLigne);
                Command(CodePos.SautLigne);
                Command(CodePos.FontANormalX2Y2);
                WriteLn(String.Format(_NumberFormatInfo, "*{0:c}*", OptionCheque.Montant));
                Command(CodePos.FontBNormal);
                WriteLn(TemplateObjet.API.FormatString.PadLeft(
                    String.Format(_NumberFormatInfo, "*{0:c}*", OptionCheque.Montant), 21));
                
                WriteLn(OptionCheque.OrdreCheque);
                WriteLn(TemplateObjet.API.FormatString.PadLeft(
                    OptionCheque.Ville, 21));
                WriteLn(TemplateObjet.API.FormatString.PadLeft(
                    String.Format("{0:d}", OptionCheque.Date), 21));
            }
            else
            {
                // Wider slips shift the right-aligned fields by the extra width. For example,
                // PoliceB 48 gives taille 8, so the fields are padded to 29.
                int taille = ParamIDirect.OptionIDirect.InformationEpson.LargeurFacturette.PoliceB - 40;
                Command(CodePos.SautLigne);
                Command(CodePos.SautLigne);
                Command(CodePos.SautLigne);
                Command(CodePos.FontANormalX2Y2);
                WriteLn(String.Format(_NumberFormatInfo, "*{0:c}*", OptionCheque.Montant));
                Command(CodePos.FontBNormal);
                WriteLn(TemplateObjet.API.FormatString.PadLeft(
                    String.Format(_NumberFormatInfo, "*{0:c}*", OptionCheque.Montant), 21 + taille));
                WriteLn(OptionCheque.OrdreCheque);
                WriteLn(TemplateObjet.API.FormatString.PadLeft(
                    OptionCheque.Ville, 21+taille));
                WriteLn(TemplateObjet.API.FormatString.PadLeft(
                    String.Format("{0:d}", OptionCheque.Date), 21 + taille));
            }
            Command(CodePos.EjectPaper);
        }

        private void vertical(OptionCheque OptionCheque)
        {
            Command(CodePos.InitPrint);
            CommandCodePage();//Selection code page
            Command(CodePos.SelectFacturette);
            Command(CodePos.CommandFacturette);
            Command(CodePos.ModePage);
            Command(CodePos.PrintEreaWidth, 100, 0, 0, 0, 177, 1, 0, 3);
            Command(CodePos.Direction, 1);
            Command(CodePos.FontANormal);
            // Each Write takes a configured Point as the print position of its field. The amount
            // is printed twice: once in normal font at ChMontant2, and once in double size at
            // ChMontant1.
            Write(ParamIDirect.OptionIDirect.ChMontant2, String.Format(_NumberFormatInfo, "*{0:c}*", OptionCheque.Montant));
            Write(ParamIDirect.OptionIDirect.ChVille, OptionCheque.Ville);
            Write(ParamIDirect.OptionIDirect.ChOrdre, OptionCheque.OrdreCheque);
            Write(ParamIDirect.OptionIDirect.ChDate, String.Format("{0:d}", OptionCheque.Date));
            Command(CodePos.FontANormalX2Y2);
            Write(ParamIDirect.OptionIDirect.ChMontant1, String.Format(_NumberFormatInfo, "*{0:c}*", OptionCheque.Montant));
            Command(CodePos.EjectPaper);
            // Standard mode is restored between the two ejects, so the printer is not left in page
            // mode after the cheque.
            Command(CodePos.ModeStandard);
            Command(CodePos.EjectPaper);
        }
    }
}
