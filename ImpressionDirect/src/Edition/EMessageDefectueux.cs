/*
 * Prints a "defective item" ticket on the port printer: a large title, the message wrapped to the
 * font B width, the article code as text and as a barcode, then the shared ticket footer and a
 * cut. Print unpacks the message and the code from the argument array and passes them to _Print.
 * _Print holds the port from Open until the Close in its finally block, so the port is released
 * even when printing throws. WriteMaxB does the word wrapping, and SeparateurZB draws dashed rules
 * as wide as a font B line.
 */
using System;
using Port;
using TemplateObjet;
using RepCommon;
using LoadResources;
using LienSGBDM;

namespace ImpressionDirect.Edition
{
    public class EMessageDefectueux : CodePos, IEditPort
    {
        public EMessageDefectueux()
        {
        }

        /// <summary>
        /// donnees[0] is the message and donnees[1] the article code; both are cast to string, so
        /// any other type throws InvalidCastException.
        /// </summary>
        public void Print(ProgressTraitment Traitment, params object[] donnees)
        {
            this._Print((string)donnees[0], (string)donnees[1]);
        }
        public void _Print(string Message, string Code)
        {
            if (!IsPort())
            {
                throw new logger.UEG_Exception(150994989, LoadPack.Translate(": Erreur de paramétrage sur le port ou le port n'est pas disponible"));
            }
            Open();
            try
            {
                Command(InitPrint);
                CommandCodePage();
                Command(SelectTicket);
                Command(FontBNormal);
                if (ParamIDirect.OptionIDirect.Economique)
                {
                    Command(SautLigne);
                }
                Command(FontAGrasX2Y2);
                WriteLn(LoadPack.StringFormat("DEFECTUEUX"));
                Command(FontBNormal); // Lettres en B
                SeparateurZB();
                // Each line of the message is wrapped on its own; empty lines print nothing
                // because WriteMaxB writes only text that is not empty after trimming.
                string[] MessageLigneSplit = Message.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                // Ligne records whether any line had text, so the closing rule is skipped for an
                // empty message and two rules are not printed one under the other.
                bool Ligne = false;
                foreach (string MessageLigneSplitLigne in MessageLigneSplit)
                {
                    WriteMaxB(MessageLigneSplitLigne);
                    if (MessageLigneSplitLigne.Length > 0)
                    {
                        Ligne = true;
                    }
                }
                if (Ligne)
                {
                    SeparateurZB();
                }
                Command(Centrer);
                WriteLn(LoadPack.StringFormat("Code de l'article : {0}", TemplateObjet.API.FormatString.FormatageCodeBarre(Code)));
                //Edition du code barre à la place de l'article
                this.PrintCodeBarre(Code);
                SeparateurZB();
                Command(SautLigne);
                Port.OptionVente OptionVente = new OptionVente();
                // The footer uses the store of the current ticket when it is set, and otherwise
                // the store number of the current service.
                if (ImpressionDirect.Ticket.TicketEpson._InfoTicket.No_Magasin == "")
                {
                    OptionVente.No_Magasin = SGBDM.Replicateur.CurrentService.NoMagasin;
                }
                else
                {
                    OptionVente.No_Magasin = ImpressionDirect.Ticket.TicketEpson._InfoTicket.No_Magasin;
                }
                ImpressionDirect.Ticket.TicketEpson.FinTicket(this, OptionVente);
                CutTicket();
            }
            finally
            {
                Close();
            }
        }
        /// <summary>
        /// Wraps at the last space inside the font B width, and hard-cuts a run that has no space
        /// in range. With a width of 10, "hello world again" finds the space at index 5 and prints
        /// "hello", then "world again" prints "world", and "again" is printed after the loop.
        /// </summary>
        private void WriteMaxB(string Libelle)
        {
            Libelle = Libelle.Trim();
            while (Libelle.Length > ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB)
            {
                int Longueur = Math.Min(ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB, Libelle.Length);
                // The search goes backward from index Longueur over Longueur characters, which
                // covers indexes Longueur down to 1, so a space just after a full-width word still
                // counts and a cut never lands at index 0, which keeps the loop advancing.
                int Espace = Libelle.LastIndexOf(" ", Longueur, Longueur);
                if (Espace < 0)
                {
                    WriteLn(Libelle.Substring(0, Longueur).Trim());
                    Libelle = Libelle.Substring(Longueur).Trim();
                }
                else
                {
                    WriteLn(Libelle.Substring(0, Espace).Trim());
                    Libelle = Libelle.Substring(Espace).Trim();
                }
            }
            if (Libelle.Trim().Length > 0)
            {
                WriteLn(Libelle.Trim());
            }
        }
        public void SeparateurZB()
        {
            WriteLn("".PadRight(ParamIDirect.OptionIDirect.InformationEpson.LargeurTicket.PoliceB, '-'));
        }
    }
}
