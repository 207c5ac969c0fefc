/*
 * Prints a card label on an Eltron printer through the port managed by the CodePos base. Print
 * takes the card number as its first argument. _Print checks and opens the port, loads the card
 * through a SQL reader, and sends the label commands only when the card's options ask for the code
 * to be printed. It then waits a configured delay while honouring cancellation, and closes the
 * port in a finally block.
 */
using LienSGBDM;
using GestionBase.ClassWrite;
using TemplateObjet;
using TemplateObjet.API;
using Port;
using logger;
using RepGestionSQL;
using LoadResources;
using System.Threading;
using static ImpressionDirect.ParamIDirect;

namespace ImpressionDirect.Eltron
{
    public class EltronCarteInterne : CodePos, IEditPort
    {
        public EltronCarteInterne() : base()
        {
            AttentAfficheur = false;
        }

        public void Print(ProgressTraitment Traitment, params object[] donnees)
        {
            // donnees[0] must be a string holding the card number, or the cast throws.
            _Print(Traitment, (string)donnees[0]);
        }

        private void _Print(ProgressTraitment Traitment, string No_CP_Carte)
        {
            if (!IsPort())
            {
                // The port is checked before it is opened, so nothing needs closing on this path.
                throw new UEG_Exception(150994989, LoadPack.Translate(": Erreur de paramétrage sur le port ou le port n'est pas disponible"));
            }
            Open();
            try
            {
                TCP_Carte Carte = null;
                SQLDirectReader SqlLecture = new SQLDirectReader(SGBDM.ListeConnexions);
                // Carte is assigned only inside this handler, while Execute runs the read.
                SqlLecture.RawTraitement += delegate(SQLDirectReader Reader)
                {
                    Carte = TCP_Carte.CreateCP_Carte(No_CP_Carte, Reader);
                };
                SqlLecture.Execute(Traitment);

                if (Carte.CP_Param.OptionCarte.ImprimeLeCode)
                {
                    _Carte(Carte);
                }

                // The body runs once: it checks for cancellation, then waits EltronDelayCarte.
                for (int i = 0; i < 1; i++)
                {
                    Traitment.CancelCheck();
                    Thread.Sleep(OptionIDirect.EltronDelayCarte);
                }
            }
            finally
            {
                // The port is closed even when the read or the printing throws.
                Close();
            }
        }

        private void _Carte(TCP_Carte Carte)
        {
            // "N" clears the printer's image buffer and "D15" sets print density before the fields
            // are laid out.
            Write("N\nD15\n");

            // Text field placed at fixed offsets from the configured card origin, holding the card
            // text limited to 20 characters.
            Write(string.Format(
                                    "A{0},{1},2,3,1,1,N,\"{2}\"\n",
                                    OptionIDirect.EltronXCarte + 337, // X
                                    OptionIDirect.EltronYCarte + 155, // Y
                                    FormatString.Max(Carte.CP_Param.OptionCarte.TextCarte, 20)
                                    )
                   );
            // Second text field, placed from the EltronXCli/EltronYCli origin, with an empty text.
            Write(string.Format(
                                    "A{0},{1},2,3,1,1,N,\"{2}\"\n",
                                    OptionIDirect.EltronXCli + 337, // X
                                    OptionIDirect.EltronYCli + 130, // Y
                                    FormatString.Max("", 20)
                                    )
                   );


            // E30 selects an EAN-13 barcode, 80 dots high, with readable digits. The code is
            // left-padded with zeros, so "12345" becomes "0000000012345".
            Write(string.Format(
                                    "B{0},{1},2,E30,2,1,80,B,\"{2}\"\n", 
                                    OptionIDirect.EltronXCli + 290, // X
                                    OptionIDirect.EltronYCli + 100, // Y
                                    Carte.CodeBarre.Code.PadLeft(13, '0') // Code + fillers avant si nécessaire
                                ));
            // "P1" prints one copy of the label built above.
            Write(string.Format("P{0}\n", 1));
       }
    }
}
