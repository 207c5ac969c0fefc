/*
 * Sends a fixed test label to an Eltron printer as raw EPL2 text. _Print checks the port and opens
 * it. It then writes the label commands and closes the port in finally.
 */
using System;
using Port;
using GestionBase.ClassWrite;
using logger;
using LoadResources;

namespace ImpressionDirect.Eltron
{
    public class TestImpressionEltron : CodePos, IEditPort
    {
        public TestImpressionEltron()
            : base()
        {
            // Turns off AttentAfficheur on the CodePos base for this test printer.
            AttentAfficheur = false;
        }
        #region IEditPort Members

        public void Print(TemplateObjet.ProgressTraitment Traitment, params object[] donnees)
        {
            _Print();
        }

        public void _Print()
        {
            if (!IsPort())
                throw new UEG_Exception(150994989,
                    LoadPack.Translate(": Erreur de paramétrage sur le port ou le port n'est pas disponible"));

            // Open is outside the try, so Close is not called if Open throws.
            Open();
            try
            {
                // In EPL2, N clears the image buffer, the A line places text at x 350, y 250, and
                // P1 prints one label.
                Write("N\nD15\n");
                Write(String.Format("A{0},{1},2,2,1,1,N,\"{2}\"\n", 350, 250, "Impression de test Eltron"));

                Write(String.Format("P{0}\n", 1));
                Write(String.Format("{0}EPL2\n", (Char)27));
                Write("^@\n");
                Write("I8,0,001\n");

            }
            finally
            {
                Close();
            }
        }

        #endregion
    }
}
