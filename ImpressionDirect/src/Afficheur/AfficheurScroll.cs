/*
 * Scrolls an array of text lines through the two rows of an AfficheurEpson display, one line per
 * step, upward (DHaut) or from the end (DBas). Init stores the lines, the step period and the
 * direction, then resets the counters. Run is called repeatedly: it redraws both rows only when
 * its countdown is at zero, then subtracts AfficheurUneLigne.Delay. Once a full period has passed
 * it moves to the next line, wrapping to the first. Init must be called before Run, because Run
 * reads _Lignes by index.
 */
using ImpressionDirect.Afficheur;
using TemplateObjet.API;
using Parametrage.Controls.Afficheur;

namespace ImpressionDirect.Afficheur
{
    public class AfficheurScroll
    {
        /// <summary>
        /// Index of the current line, kept in the range 0 to _Lignes.Length - 1 by the wrap in Run.
        /// </summary>
        private int _CptScroll;
        private string[] _Lignes;
        private TypeGestionLigne _TypeGestionLigne;
        private int _Defilement;

        /// <summary>
        /// Countdown that starts at zero and goes negative; a redraw happens only when it is at
        /// zero.
        /// </summary>
        private int _CptDefilement;

        public void ReInit()
        {
            _CptScroll = 0;
            _CptDefilement = 0;
        }

        public void Run(AfficheurEpson AfficheurEpson)
        {
            if (_CptDefilement == 0)
            {
                if (_TypeGestionLigne == TypeGestionLigne.DHaut)
                {
                    // DHaut shows line i on row 1 and line i+1 on row 2, and blanks row 2 when i
                    // is the last line.
                    AfficheurEpson.TextLigne1(FormatString.PadRight(AfficheurUneLigne.Balise(_Lignes[_CptScroll]), AfficheurEpson.TailleX));
                    if (_CptScroll + 1 < _Lignes.Length)
                    {
                        AfficheurEpson.TextLigne2(FormatString.PadRight(AfficheurUneLigne.Balise(_Lignes[_CptScroll + 1]), AfficheurEpson.TailleX));
                    }
                    else
                    {
                        AfficheurEpson.TextLigne2(" ".PadRight(AfficheurEpson.TailleX));
                    }
                }
                else if (_TypeGestionLigne == TypeGestionLigne.DBas)
                {
                    // DBas counts from the end: with 4 lines and i = 1, row 1 shows index 2 and
                    // row 2 shows index 3.
                    AfficheurEpson.TextLigne1(FormatString.PadRight(AfficheurUneLigne.Balise(_Lignes[_Lignes.Length - _CptScroll - 1]), AfficheurEpson.TailleX));
                    // True whenever i > 0; at i = 0 row 1 shows the last line and row 2 is
                    // blanked.
                    if (_Lignes.Length - _CptScroll < _Lignes.Length)
                    {
                        AfficheurEpson.TextLigne2(FormatString.PadRight(AfficheurUneLigne.Balise(_Lignes[_Lignes.Length - _CptScroll]), AfficheurEpson.TailleX));
                    }
                    else
                    {
                        AfficheurEpson.TextLigne2(" ".PadRight(AfficheurEpson.TailleX));
                    }
                }
            }
            _CptDefilement -= AfficheurUneLigne.Delay;
            // With Delay 10 and _Defilement 30, the counter reads -10, -20, -30 after three calls,
            // and -40 < -30 triggers the step, so a step comes every _Defilement / Delay calls.
            if (_CptDefilement - AfficheurUneLigne.Delay < -_Defilement)
            {
                _CptDefilement = 0;
                _CptScroll++;
                if (_CptScroll >= _Lignes.Length)
                {
                    _CptScroll = 0;
                }
            }
        }

        public void Init(string[] Lignes, int Defilement, TypeGestionLigne TypeGestionLigne)
        {
            this._Lignes = Lignes;
            this._TypeGestionLigne = TypeGestionLigne;
            this._Defilement = Defilement;
         
            ReInit();
        }         
    }
}
