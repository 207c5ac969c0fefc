/*
 * Sends the OpenTiroir command through the CodePos port. Print ignores its arguments. _Print
 * checks the port, opens it, sends the command and closes it, then reports to
 * OptionIDirect.PortBand with the base Source.
 */
using ImpressionDirect.Afficheur;
using Parametrage;
using Port;
using logger;
using LoadResources;
using static ImpressionDirect.ParamIDirect;
using TemplateObjet;

namespace ImpressionDirect.Tiroir
{
    public class TiroirEpson : CodePos, IEditPort
    {
        public TiroirEpson()
        {
        }

        public void Print(ProgressTraitment Traitment, params object[] donnees)
        {
            _Print();
        }

        public void _Print()
        {
            if (!IsPort())
            {
                throw new UEG_Exception(150994989, LoadPack.Translate(": Erreur de paramétrage sur le port ou le port n'est pas disponible"));
            }
            // Close runs even if Open or Command throws. The PortBand message after the block is
            // reached only on success.
            try
            {
                Open();
                Command(OpenTiroir);
            }
            finally
            {
                Close();
            }
            OptionIDirect.PortBand.PrintMessageTiroir(base.Source);
        }
    }
}
