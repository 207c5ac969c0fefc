/*
 * Prints a prepaid-card ticket through the TEpson base and the TicketEpson helpers. Print unpacks
 * the card, sale line and sale options from its argument array and hands them to _Print, which
 * checks the port, opens it, writes the ticket and closes it in a finally block. _Print fills the
 * shared _Symbole and _NumberFormatInfo state before any amount is written, so the card value uses
 * that currency format. The content is sent as CodePos commands and lines between DebutTicket and
 * FinTicket, then the paper is cut. PrintInfoArt and its helpers fit a brand label and four
 * category labels on one font B line by trimming them a character at a time.
 */
using System;
using GestionBase.ClassWrite;
using LoadResources;
using logger;
using Parametre;
using Port;
using RepCommon;
using System.Drawing;
using TemplateObjet;
using TemplateObjet.API;
using LienSGBDM;
using InfosReaders;
using GestionBase.ClassWrite.StuctureTable;

namespace ImpressionDirect.Ticket
{
    public class TicketCartePrePayer : TEpson, IEditPort
    {
        private const string NameFile = "Buffer Ticket.INT";

        public TicketCartePrePayer()
        {
        }

        private ProgressTraitment _Traitement;
        /// <summary>
        /// Expects donnees[0] to be a TCP_Carte, [1] a TLigVte and [2] an OptionVente; a shorter
        /// array or another type throws before anything is printed, while null is accepted for the
        /// last two.
        /// </summary>
        public void Print(ProgressTraitment Traitment, params object[] donnees)
        {
            _Traitement = Traitment;
            _Print((TCP_Carte)donnees[0], (TLigVte)donnees[1], (OptionVente)donnees[2]);
        }

        private void _Print(TCP_Carte CP_Carte, TLigVte LigVte, OptionVente OptionVente)
        {
            // The check sits before the try, so an unavailable port throws without Open or Close
            // being called.
            if (!IsPort())
            {
                throw new UEG_Exception(150994989, LoadResources.LoadPack.Translate(": Erreur de paramétrage sur le port ou le port n'est pas disponible"));
            }

            try
            {
                Open();

                // Recorded before OptionVente is replaced by a default object, so the header
                // choice below still knows whether the caller supplied options.
                bool optionFournie = OptionVente != null;
                if (OptionVente == null)
                {
                    OptionVente = new OptionVente();
                    // Without caller options, the store number comes from the replicator's current
                    // service, and both the currency symbol and the culture come from that store
                    // and the current UI culture.
                    OptionVente.No_Magasin = SGBDM.Replicateur.CurrentService.NoMagasin;
                    TicketEpson.DebutTicket(this, OptionVente);
                    _Symbole = SGBDM.Magasins.GetByNo(OptionVente.No_Magasin).Monnaie.Symbole;
                    _NumberFormatInfo = (System.Globalization.NumberFormatInfo)LoadResources.LoadPack.CurrentCulture.NumberFormat.Clone();
                }
                else
                {
                    TicketEpson.DebutTicket(this, OptionVente);
                    // A null Devise falls back to the SymboleMonnaies text as the currency symbol.
                    if (OptionVente.Devise == null)
                    {
                        _Symbole = OptionVente.SymboleMonnaies.Trim();
                    }
                    else
                    {
                        _Symbole = OptionVente.Devise.Symbole.Trim();
                    }
                    _NumberFormatInfo = (System.Globalization.NumberFormatInfo)OptionVente.Culture.NumberFormat.Clone();
                }
                _NumberFormatInfo.CurrencySymbol = _Symbole.Trim();
                // With no group separator and the user's decimal count, a value of 1234.5 with two
                // decimals prints as 1234.50 followed or preceded by the symbol, per the cloned
                // culture.
                _NumberFormatInfo.CurrencyGroupSeparator = "";
                _NumberFormatInfo.CurrencyDecimalDigits = Parametre.CurrentUser.Params.Comportement.TailleDecimal;



                Command(CodePos.FontBNormal);
                SeparateurTiketB();

                // The detailed header needs both caller options and a sale line, because it prints
                // the store, till, sale date, formatted N_Debit and Code_Vendeur; otherwise only
                // the current date and time are printed.
                if (optionFournie && LigVte != null)
                {
                    Command(CodePos.Centrer);
                    WriteLn(LoadResources.LoadPack.StringLangFormat(LoadResources.LoadPack.CurrentCulture, "V{4}M{0}C{1}D{3} {2:d} {5:t}", OptionVente.Code_Magasin, OptionVente.Caisse, OptionVente.Date_Vte, ProcedureFormatage.PCode(Parametre.CurrentUser.Params, Convert.ToInt64(LigVte.N_Debit)), OptionVente.Code_Vendeur, DateTime.Now));
                }
                else
                {
                    Command(CodePos.Centrer);
                    WriteLn(LoadResources.LoadPack.StringLangFormat(LoadResources.LoadPack.CurrentCulture, "{0:d} {0:t}", DateTime.Now));
                }

                Command(CodePos.SautLigne);
                Command(CodePos.FontAGrasX2Y2);
                Command(CodePos.Centrer);
                WriteLn(ParamIDirect.OptionIDirect.TitreCP_Carte);
                Command(CodePos.FontBNormal);
                Command(CodePos.SautLigne);
                Command(CodePos.FontAGrasX2Y2);
                Command(CodePos.Centrer);
                WriteLn(string.Format(_NumberFormatInfo, "{0:c}", CP_Carte.Valeur));
                Command(CodePos.FontBNormal);
                Command(CodePos.SautLigne);
                // DateTime.MinValue marks a card without an end date, in which case the validity
                // line is left out.
                if (CP_Carte.Date_Validite != DateTime.MinValue)
                {
                    Command(CodePos.Centrer);
                    WriteLn(LoadPack.StringFormat("Valable du {0:d} au {1:d}", CP_Carte.Date_Depart, CP_Carte.Date_Validite));
                }
                Command(CodePos.Centrer);
                // The formatted return code is printed as text first, then the same raw code is
                // sent as a barcode.
                WriteLn(LoadPack.StringFormat("Code de retour : {0}", FormatString.FormatageCodeBarre(CP_Carte.CodeBarre.Code)));
                PrintCodeBarre(CP_Carte.CodeBarre.Code);
                SeparateurTiketB();

                // Only an empty message skips the closing block; any other text is printed line by
                // line.
                if (ParamIDirect.OptionIDirect.MessageDeFinDeTicketCP_Carte != "")
                {
                    _printMessageB(ParamIDirect.OptionIDirect.MessageDeFinDeTicketCP_Carte);
                }

                Command(CodePos.SautLigne);
                TicketEpson.FinTicket(this, OptionVente);
                CutTicket();
            }
            finally
            {
                // Runs whether printing succeeds or throws, so the port opened above is always
                // closed.
                Close();
            }
        }

        /// <summary>
        /// The four added characters are the single spaces between the five labels. Example: labels
        /// of 10, 8, 6, 5 and 7 characters with decalage 2 give 42; with PoliceB 40 and MargeDroite
        /// 0 that exceeds 40, so nb = 42 - 40 + 0 + 1 = 3 characters are trimmed before printing.
        /// </summary>
        private void PrintInfoArt(int decalage, int MargeDroite, string libMarqueRFS, string cat1, string cat2, string cat3, string cat4)
        {
            int i = libMarqueRFS.Length + cat1.Length + cat2.Length + cat3.Length + cat4.Length + decalage + 4;

            if (i > (ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB - MargeDroite))
            {
                int nb = i - ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB + MargeDroite + 1;
                TronqueLibelles(nb, ref libMarqueRFS, ref cat1, ref cat2, ref cat3, ref cat4);
            }

            // Styling is applied after trimming, so the lengths used above are those of the raw
            // labels.
            libMarqueRFS = FormatString.StylePrenom(libMarqueRFS);
            cat1 = FormatString.StylePrenom(cat1);
            cat2 = FormatString.StylePrenom(cat2);
            cat3 = FormatString.StylePrenom(cat3);
            cat4 = FormatString.StylePrenom(cat4);
            WriteLn("".PadRight(decalage) + libMarqueRFS + " " + cat1 + " " + cat2 + " " + cat3 + " " + cat4);

        }

        /// <summary>
        /// Each pass first trims the category labels, always starting with the longest, then the
        /// loop step trims libMarqueRFS; reste drops by what each trim reports, and once it reaches
        /// zero the remaining calls trim nothing.
        /// </summary>
        private void TronqueLibelles(int nb, ref string libMarqueRFS, ref string cat1, ref string cat2, ref string cat3, ref string cat4)
        {
            for (int reste = nb; reste > 0; reste -= tronque(ref libMarqueRFS, reste))
            {
                // Compares pairs to find the longest category label. Ties go to the later label
                // because the comparisons are strict. That label and its pair partner are trimmed
                // first, then the other two.
                if (cat1.Length > cat2.Length)
                {
                    if (cat1.Length > cat3.Length)
                    {
                        if (cat1.Length > cat4.Length)
                        {
                            reste -= tronque(ref cat1, reste);
                            reste -= tronque(ref cat4, reste);
                        }
                        else
                        {
                            reste -= tronque(ref cat4, reste);
                            reste -= tronque(ref cat1, reste);
                        }
                        reste -= tronque(ref cat2, reste);
                        reste -= tronque(ref cat3, reste);
                    }
                    else
                    {
                        if (cat3.Length > cat4.Length)
                        {
                            reste -= tronque(ref cat3, reste);
                            reste -= tronque(ref cat4, reste);
                        }
                        else
                        {
                            reste -= tronque(ref cat4, reste);
                            reste -= tronque(ref cat3, reste);
                        }
                        reste -= tronque(ref cat1, reste);
                        reste -= tronque(ref cat2, reste);
                    }
                }
                else
                {
                    if (cat2.Length > cat3.Length)
                    {
                        if (cat2.Length > cat4.Length)
                        {
                            reste -= tronque(ref cat2, reste);
                            reste -= tronque(ref cat4, reste);
                        }
                        else
                        {
                            reste -= tronque(ref cat4, reste);
                            reste -= tronque(ref cat2, reste);
                        }
                        reste -= tronque(ref cat1, reste);
                        reste -= tronque(ref cat3, reste);
                    }
                    else
                    {
                        if (cat3.Length > cat4.Length)
                        {
                            reste -= tronque(ref cat3, reste);
                            reste -= tronque(ref cat4, reste);
                        }
                        else
                        {
                            reste -= tronque(ref cat4, reste);
                            reste -= tronque(ref cat3, reste);
                        }
                        reste -= tronque(ref cat1, reste);
                        reste -= tronque(ref cat2, reste);
                    }
                }
            }
        }

        /// <summary>
        /// Ignores how much is left beyond checking that it is positive and always asks tronqueLib
        /// for a single character, so every call shortens a label by at most one.
        /// </summary>
        private int tronque(ref string chaine, int restant)
        {
            if (restant > 0)
            {
                return (tronqueLib(ref chaine, 1));
            }
            return 0;
        }

        /// <summary>
        /// With longueur 1, a label of four or more characters loses two characters and gains a
        /// dot, so "Marque" becomes "Marq." and 1 is returned. A three-character label becomes two
        /// characters plus a dot and returns 0. A label of one character or empty is left
        /// unchanged.
        /// </summary>
        private int tronqueLib(ref string lib, int longueur)
        {
            if (longueur > 0)
            {
                if ((longueur + 2) < lib.Length)
                {
                    lib = lib.Substring(0, lib.Length - longueur - 1);
                    lib = lib + ".";
                    return longueur;
                }
                else if (lib.Length > 1)
                {
                    int nb = lib.Length;
                    lib = lib.Substring(0, 2);
                    lib = lib + ".";
                    return nb - 3;
                }
                return 0;
            }
            return 0;
        }

        private void _printMessageB(string message)
        {
            // Splits only on '\n', so each line of the configured message is centered and printed
            // on its own.
            string[] lignes = message.Split('\n');
            foreach (string mess in lignes)
            {
                Command(CodePos.Centrer);
                WriteLn(mess);
            }
        }
    }
}
