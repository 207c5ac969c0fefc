/*
 * Prints a cash-float notice on the receipt roll. Print unpacks its argument array in a fixed
 * order (new amount, previous amount, currency, sale options) and passes it to _Print. _Print then
 * opens the port, resets the printer and its code page, and selects the roll. It writes a
 * store/till/date header and one message line, then reselects the ticket station. The port is
 * closed in a finally block, so it is released even when a write throws.
 */
using Port;
using LoadResources;
using logger;
using RepCommon;
using TemplateObjet;
using TemplateObjet.API;

namespace ImpressionDirect.BandeCaisse
{
    class MessageFondCaisseEpson : BCaisseEpson, IEditPort
    {
		public MessageFondCaisseEpson()
		{
		}

		public void Print(ProgressTraitment Traitment, params object[] donnees)
		{
			// The casts need exactly four arguments of these types in this order. A missing
			// argument throws IndexOutOfRangeException, and a value of the wrong type throws
			// InvalidCastException.
			this._Print((decimal)donnees[0], (decimal)donnees[1], (string)donnees[2], (OptionVente)donnees[3]);
		}

		private void _Print(decimal Montant, decimal Ancien, string Monnaies, OptionVente OptionVente)
		{
            // The port check comes before the try, so a missing port throws without Open or Close
            // being reached.
            if (!IsPort()) throw new UEG_Exception(150994989, LoadPack.Translate(": Erreur de paramétrage sur le port ou le port n'est pas disponible"));
			try
			{
				this.Open();
                this.Command(CodePos.InitPrint);
                this.CommandCodePage();

                this.Command(CodePos.SelectBandeCaisse);

                this.Command(CodePos.FontBNormal);
                this.DebutActionBandeB();

                this.WriteLn(LoadPack.StringFormat("M{0}C{1} {2:d}", OptionVente.Code_Magasin, OptionVente.Caisse, OptionVente.Date_Vte));
                string Message = "";
                // A previous amount of 0 is treated as a first setting. Any other value produces a
                // "changed from old to new" message instead.
                if (Ancien == 0M) Message = LoadPack.StringFormat("Le fond de caisse en {1} est de : {0:f}", Montant, FormatString.Style(Monnaies));
                else Message = LoadPack.StringFormat("Changement du fond de caisse en {1} de {2:f} vers {0:f}", Montant, FormatString.Style(Monnaies), Ancien);
                this.WriteLn(Message, ParamIDirect.OptionIDirect.InformationEpson.LargeurBande.PoliceB);

                // This switches the printer back to the ticket station after the roll message.
                this.Command(CodePos.SelectTicket);
            }
			finally
			{
				this.Close();
			}
        }
    }
}
