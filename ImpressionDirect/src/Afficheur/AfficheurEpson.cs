/*
 * Drives a two-line, 20-column customer display through the CodePos port writer. Each line write
 * takes the shared GestionAfficheur.Monitor lock and, when the AvecPRN option is set, redirects
 * output to the display first. It then sends the line-select command, the text and a carriage
 * return, and switches back to the printer in a finally block.
 */
using Port;
using DesignProgress;

namespace ImpressionDirect.Afficheur
{
    public class AfficheurEpson : CodePos
    {
        /// <summary>
        /// Display width in characters; GestionAfficheur pads and cuts every sale line to exactly
        /// this many characters before writing it.
        /// </summary>
        public static int TailleX = 20;

        public AfficheurEpson(IPort Port, Traitment Source) : base(Port, Source) { }

        public void SurAfficheur()
        {
            if (ParamIDirect.OptionIDirect.AvecPRN)
            {
                Command(CodePos.Afficheur);
            }
        }

        public void RetourImprimante()
        {
            if (ParamIDirect.OptionIDirect.AvecPRN)
            {
                Command(CodePos.Imprimante);
            }
        }

        /// <summary>
        /// Resets the device, then hides the cursor; it does not switch the port itself, so callers
        /// bracket it with SurAfficheur and RetourImprimante under the lock.
        /// </summary>
        public void InitAfficheur()
        {
            Command(CodePos.InitPrint);
            CursorOff();
        }

        public void Text(string Text)
        {
            Write(Text);
        }

		public bool IsOpen()
		{
			return Port.IsOpen;
		}

        public void CursorOff()
        {
            Command(CodePos.CurOff);
        }

        public void TextLigne1(string Text)
        {
            // The lock keeps the switch, write and switch-back sequence from interleaving with
            // other holders of Monitor, such as _InitAfficheur.
            lock (GestionAfficheur.Monitor)
            {
				SurAfficheur();
                try
                {
					Command(CodePos.WLigne1);
					Write(Text);
                    Write((byte)13);
                }
                finally
                {
					RetourImprimante();
                }
            }
        }

        public void TextLigne2(string Text)
        {
            lock (GestionAfficheur.Monitor)
            {
				SurAfficheur();
                try
                {
					Command(CodePos.WLigne2);
					Write(Text);
                    Write((byte)13);
                }
                finally
                {
					RetourImprimante();
                }
            }
        }

    }
}
