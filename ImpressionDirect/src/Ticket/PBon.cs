/*
 * Prints a voucher (TBon) either as a receipt ticket or onto a pre-printed slip, using the CodePos
 * writing helpers. Print receives its data untyped and passes it on, and _Print builds the
 * currency format both layouts share, then picks the layout from OptionsBon.Support and whether a
 * cheque port is configured. The ticket layout prints header, title, sale or date line, member,
 * amount, validity, return code and barcode, an optional order code and footer, cuts the paper,
 * and only then marks the voucher printed and sends it to the replicator. The slip layout switches
 * to page mode and writes each field at a configured point, skipping points left at the origin.
 * Both layouts open the port first and close it in a finally block.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using LoadResources;
using GestionBase;
using GestionBase.ClassWrite;
using GestionBase.ClassWrite.StuctureTable;
using TemplateObjet;
using TemplateObjet.API;
using TemplateObjet.ParamsControl.TypeParametre;

using RepCommon;
using RepGestionSQL;
using logger;
using System.Globalization;

namespace ImpressionDirect.Ticket
{
    public class PBon: CodePos, Port.IEditPort
    {
        #region Declaration des variables

        public PBon()
        {
        }
        /// <summary>
        /// _Print sets this before either layout runs, and both layouts read it to format the
        /// amount.
        /// </summary>
        private NumberFormatInfo _NumberFormatInfo;

        #endregion

        #region Commandes Simples Retour / Comptage / Decomptage

        /// <summary>
        /// donnees must hold a TBon, TMembre, OptionsBon and OptionVente in that order; a wrong
        /// type throws InvalidCastException and fewer than four throws IndexOutOfRangeException.
        /// Membre and OptionVente may be null, because the layouts check for it.
        /// </summary>
        public void Print(ProgressTraitment Traitment, params object[] donnees)
        {
            _Print(Traitment, (TBon)donnees[0], (TMembre)donnees[1], (OptionsBon)donnees[2], (Port.OptionVente)donnees[3]);
        }

        private void _Print(ProgressTraitment Traitment, TBon Bon, TMembre Membre, OptionsBon OptionsBon, Port.OptionVente OptionVente)
        {
            // The culture's format is cloned so these changes stay local. Amounts get the voucher
            // currency's symbol, no group separator and the user's decimal count, so 1234.5 with 2
            // decimals prints as 1234 followed by ",50" or ".50" in the culture's currency
            // pattern.
            _NumberFormatInfo = (NumberFormatInfo)LoadPack.CurrentCulture.NumberFormat.Clone();
            _NumberFormatInfo.CurrencySymbol = Bon.Monnaies.Symbole.Trim();
            _NumberFormatInfo.CurrencyGroupSeparator = "";
            _NumberFormatInfo.CurrencyDecimalDigits = Parametre.CurrentUser.Params.Comportement.TailleDecimal;

            // The ticket layout is used when asked for or when no cheque port is configured;
            // otherwise the slip layout is used, in the orientation set by ChVertical.
            if (OptionsBon.Support == OptionsBon.TSupport.Ticket || ParamIDirect.OptionIDirect.PortCheque == null)
                _Bon_Ticket(Traitment, Bon, Membre, OptionsBon, OptionVente);
            else
            {
                if (ParamIDirect.OptionIDirect.ChVertical)
                    _Bon_Cheque(Bon, Membre, OptionsBon, OptionVente, true);
                else
                    _Bon_Cheque(Bon, Membre, OptionsBon, OptionVente, false);
            }
        }

        private void _Bon_Ticket(ProgressTraitment Traitment, TBon Bon, TMembre Membre, OptionsBon OptionsBon, Port.OptionVente OptionVente)
        {
            // Throws before opening anything if no port is set.
            if (!IsPort())
                throw new UEG_Exception(150994989, LoadPack.Translate(": Erreur de paramétrage sur le port ou le port n'est pas disponible"));
            try
            {
                Open();
                Port.OptionVente OptionVenteDebit = null;
                // Without sale data, an OptionVente carrying only the current service's store
                // number is built, and the same object is later passed to FinTicket.
                if (OptionVente == null)
                {
                    OptionVenteDebit = new Port.OptionVente();
                    OptionVenteDebit.No_Magasin = LienSGBDM.SGBDM.Replicateur.CurrentService.NoMagasin;

                    TicketEpson.DebutTicket(this, OptionVenteDebit);
                }
                else TicketEpson.DebutTicket(this, OptionVente);

                // Initialises the printer and then reapplies the configured code page, which has
                // to follow the initialisation.
                Command(CodePos.InitPrint);
                CommandCodePage();

                Command(CodePos.SelectTicket);
                Command(CodePos.FontBNormal);
                Command(CodePos.SautLigne);

                Command(CodePos.FontAGrasX2Y2, CodePos.Centrer);
                // An empty or blank title falls back to the description of the voucher type.
                if (OptionsBon.Titre.Trim() == "")
                    WriteLn(EnumDescription.ReturnDescription(Bon.Type_Bon));
                else
                    WriteLn(OptionsBon.Titre.Trim());
                Command(CodePos.FontBNormal);
                Command(CodePos.SautLigne);

                if (OptionVente != null)
                {
                    Command(CodePos.Centrer);
                    // Format indices: V is the vendor code {4}, M the store code {0}, C the
                    // register {1}, D the formatted debit number {3}, then the sale date {2:d} and
                    // the current time {5:t}.
                    WriteLn(LoadPack.StringLangFormat(
                        LoadPack.CurrentCulture,
                        "V{4}M{0}C{1}D{3} {2:d} {5:t}",
                        OptionVente.Code_Magasin,
                        OptionVente.Caisse,
                        OptionVente.Date_Vte,
                        ProcedureFormatage.PCode(Parametre.CurrentUser.Params, Convert.ToInt64(OptionVente.N_Debit)),
                        OptionVente.Code_Vendeur,
                        DateTime.Now
                        ));
                }
                else
                {
                    Command(CodePos.Centrer);
                    WriteLn(LoadPack.StringLangFormat(
                        LoadPack.CurrentCulture,
                        "{0:d} {0:t}", 
                        DateTime.Now
                        ));
                }
                if (OptionsBon.TextDebutTicket.Length > 0)
                    _printMessageB(OptionsBon.TextDebutTicket);

                Command(CodePos.SautLigne);

                // The member is printed only if it was read successfully; the card code line also
                // needs a first card with at least one code.
                if (Membre != null && Membre.ReadOk())
                {
                    string cli = Membre.Ident.ToUpper() + " " + ProcedureFormatage.PMembre(Parametre.CurrentUser.Params, Membre.Nom, Membre.Prenom);

                    Command(CodePos.Centrer);
                    Command(CodePos.FontAGras);
                    WriteLn(cli.Trim());
                    Command(CodePos.FontBNormal);

                    if (Membre.Cartes.Count > 0 && Membre.Cartes[0].CodeCartes.Count > 0)
                    {
                        Command(CodePos.Centrer);
                        WriteLn(LoadPack.StringFormat("Code Client : {0}", FormatString.FormatageCodeBarre(Membre.Cartes[0].CodeCartes[0].Code.Code)));
                    }
                    Command(CodePos.SautLigne);
                }

                Command(CodePos.FontAGrasX2Y2);
                Command(CodePos.Centrer);
                WriteLn(string.Format(_NumberFormatInfo, "{0:c}", Bon.Montant));

                Command(CodePos.FontBNormal);
                Command(CodePos.SautLigne);

                // The validity line appears only when Date_Validite has been set away from
                // DateTime.MinValue.
                if (Bon.Date_Validite != DateTime.MinValue)
                {
                    Command(CodePos.Centrer);
                    WriteLn(LoadPack.StringFormat("Valable du {0:d} au {1:d}", Bon.Date_Emis, Bon.Date_Validite));
                }

                Command(CodePos.Centrer);

                // The return code is printed as text and then as a barcode.
                WriteLn(LoadPack.StringFormat("Code de retour : {0}", FormatString.FormatageCodeBarre(Bon.Code.Code)));

                PrintCodeBarre(Bon.Code.Code);

                // A second initialisation and code page are sent before the trailing text.
                Command(CodePos.InitPrint);
                CommandCodePage();

                Command(CodePos.SelectTicket);

                // An order code is printed only when the voucher has an order number other than
                // "%nil%". Order types not listed leave txt empty, so only a blank line is
                // written.
                if (!string.IsNullOrEmpty(Bon.No_Si_EntCdeCli) && Bon.No_Si_EntCdeCli != "%nil%")
                {
                    sydaZo.GestionCdes.CommandeClient CdeClient = sydaZo.GestionCdes.CommandeClient.CreateFromNoCdeClient(Traitment, LienSGBDM.SGBDM.ListeConnexions, Parametre.CurrentUser.Params, Bon.No_Si_EntCdeCli);
                    string txt = "";
                    switch (CdeClient.CdeClient)
                    {
                        case TypeCdeClient.Devis: txt = LoadPack.Translate("Code de devis : {0}"); break;
                        case TypeCdeClient.Reservation: txt = LoadPack.Translate("Code de réservation : {0}"); break;
                        case TypeCdeClient.Negoce: txt = LoadPack.Translate("Code de commande : {0}"); break;
                        case TypeCdeClient.Internet: txt = LoadPack.Translate("Code de commande : {0}"); break;
                    }
                    WriteLn(string.Format(txt, CdeClient.CodeCdeFormated));
                }

                if (OptionsBon.TextFinTicket.Length > 0)
                    _printMessageB(OptionsBon.TextFinTicket);

                // The footer comes before the cut so that it is printed on this ticket.
                Command(CodePos.SautLigne);
                if (OptionVente == null)
                    TicketEpson.FinTicket(this, OptionVenteDebit);
                else
                    TicketEpson.FinTicket(this, OptionVente);

                CutTicket();
                // Bit 1 marks the voucher as printed. It is set and replicated only after the
                // paper cut, so a printing failure leaves it unset. The other flag bits are
                // kept.
                if ((Bon.Flag & 1) == 0)
                {
                    Bon.Flag |= 1;
                    var Instructions = Bon.InstructionWrite();
                    // A reply other than OK throws RepException, and at that point Bon.Flag has
                    // already been changed in memory.
                    var Answer = LienSGBDM.SGBDM.SendToReplicateur(Source, Instructions);
                    if (Answer.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                        throw new RepGestionBase.RepException(Answer);
                }
            }
            finally
            {
                // Runs on success and on every exception, including a replication failure after
                // the cut.
                Close();
            }
        }

        /// <summary>
        /// Splits only on '\n', so with "\r\n" text each piece keeps its trailing '\r'. Every line
        /// is centred on its own and is not wrapped.
        /// </summary>
        void _printMessageB(string message)
        {
            string[] strarrayprint = message.Split('\n');
            foreach (string printtempo in strarrayprint)
            {
                Command(CodePos.Centrer);
                WriteLn(printtempo);                
            }
        }

        private void _Bon_Cheque(TBon Bon, TMembre Membre, OptionsBon OptionsBon, Port.OptionVente OptionVente, bool Vertical)
        {
            if (!IsPort())
                throw new UEG_Exception(150994989, LoadPack.Translate(": Erreur de paramétrage sur le port ou le port n'est pas disponible"));
            try
            {
                Open();
                Command(CodePos.InitPrint);
                CommandCodePage();

                // Selects the slip station and page mode before the print area is defined.
                Command(CodePos.SelectFacturette);
                Command(CodePos.CommandFacturette);
                Command(CodePos.ModePage);

                // Both branches send the same four low/high byte pairs with the origin and extent
                // pairs swapped, and a different Direction value.
                if (Vertical)
                {
                    Command(CodePos.PrintEreaWidth,
                                    0x64, 0x00, //Xl, Xh
                                    0x00, 0x00, //Yl, Yh
                                    0xB1, 0x01, //dxl , dxh
                                    0x00, 0x03);//dyl, dyh
                    Command(CodePos.Direction, 0x01);
                }
                else
                {
                    Command(CodePos.PrintEreaWidth,
                                    0x00, 0x00, //Xl, Xh
                                    0x64, 0x00, //Yl, Yh
                                    0x00, 0x03, //dxl , dxh
                                    0xB1, 0x01);//dyl, dyh
                    Command(CodePos.Direction, 0x00);
                }

                // Through the private overload, the CodeBarres sequence is sent first, then the
                // position and the padded code.
                Write(ParamIDirect.OptionIDirect.BCCodeBarreCheque, Bon.Code.Code.Trim().PadLeft(13, '0') + CodePos.FinChaine[0].ToString(), new object[] { CodePos.CodeBarres });

                // Each field goes to a point from the configuration; the override skips fields
                // whose point is (0,0) or whose text is empty.
                Write(ParamIDirect.OptionIDirect.BCCodeCheque, Bon.Code.Code);
                // The client block prints only when the member has a first card with at least one
                // code.
                if (Membre != null && Membre.Cartes.Count > 0 && Membre.Cartes[0].CodeCartes.Count > 0)
                {
                    string cli = Membre.Ident.ToUpper() + " " + ProcedureFormatage.PMembre(Parametre.CurrentUser.Params, Membre.Nom, Membre.Prenom);

                    Write(ParamIDirect.OptionIDirect.BCClient, cli.Trim());
                    Write(ParamIDirect.OptionIDirect.BCCodeClient, Membre.Cartes[0].CodeCartes[0].Code.Code);
                    Write(ParamIDirect.OptionIDirect.BCCodeBarreClient, Membre.Cartes[0].CodeCartes[0].Code.Code.Trim().PadLeft(13, '0') + CodePos.FinChaine[0].ToString(), new object[] { CodePos.CodeBarres });
                }
                Write(ParamIDirect.OptionIDirect.BCDateCreation, string.Format("{0:d}", Bon.Date_Emis));
                Write(ParamIDirect.OptionIDirect.BCDateValidite, string.Format("{0:d}", Bon.Date_Validite));
                // The amount is framed by asterisks, as in "*12,00 € *".
                Write(ParamIDirect.OptionIDirect.BCMontantB, string.Format(_NumberFormatInfo, "*{0:c} *", Bon.Montant));

                // Store name and city, the city placed twice, are written only when sale data is
                // present.
                if (OptionVente != null)
                {
                    Write(ParamIDirect.OptionIDirect.BCMagasin, OptionVente.NomMagasin);
                    Write(ParamIDirect.OptionIDirect.BCVille1, FormatString.StylePrenom(OptionVente.VilleMagasin));
                    Write(ParamIDirect.OptionIDirect.BCVille2, FormatString.StylePrenom(OptionVente.VilleMagasin));
                }
                // The second amount is in the large bold font, and the normal font is restored
                // right after it.
                Command(CodePos.FontAGrasX2Y2);
                Write(ParamIDirect.OptionIDirect.BCMontantA, string.Format(_NumberFormatInfo, "*{0:c} *", Bon.Montant));

                Command(CodePos.FontBNormal);
                // Ejects while in page mode, returns to standard mode, then ejects again.
                Command(CodePos.EjectPaper);

                Command(CodePos.ModeStandard);
                Command(CodePos.EjectPaper);
            }
            finally
            {
                Close();
            }
        }

        /// <summary>
        /// A field left at (0,0) in the configuration or with empty text prints nothing.
        /// </summary>
        public override void Write(Point p, string donnee)
        {
            if (p.X != 0 || p.Y != 0)
                if (donnee!="")
                    base.Write(p, donnee);
        }

        /// <summary>
        /// Sends each extra command array before the position and text, and under the same skip
        /// rules as the override.
        /// </summary>
        private void Write(Point p, string donnee, params object[] Commands)
        {
            if (p.X != 0 || p.Y != 0)
                if (donnee != "")
                {
                    foreach (object[] Args in Commands)
                        Command(Args);
                    base.Write(p, donnee);
                }
        }

        #endregion
    }
}
