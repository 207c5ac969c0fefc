using System;
using System.Text;

namespace mellaNia.EDI.Block
{
    class CUX : SegmentEDIFACT
    {
        public C504 C504_0 = new C504();
        public C504 C504_1 = new C504();
        public string TauxDeChange = "";        // Zone de données numérique : 12 caractères.
        public string MarcheDesChanges = "";    // Zone de données coordonnée : 3 caractères.

        public CUX(UNA UNA)
            : base(UNA)
        {
        }

        /// <summary>
        /// Returns null without a UNA; otherwise writes both currency details, then rate and
        /// market.
        /// </summary>
        public override string WriteEDI()
        {
            if (_UNA == null)
            {
                return null;
            }
            StringBuilder strB = new StringBuilder();
            // Foction du segement
            strB.Append("CUX");

            // Correspondance de la devise
            strB.Append(C504_0.WriteEDI(_UNA));

            // Correspondance de la devise
            strB.Append(C504_1.WriteEDI(_UNA));
			
			// Separators are always appended so rate and market keep their element positions even
			// when the currency details are empty.
			strB.Append(_UNA.Separateur);

            // Taux de change des devises
            strB.Append(_UNA.FiltreService(TauxDeChange, 12));

			strB.Append(_UNA.Separateur);

            // Marché des changes
			strB.Append(_UNA.FiltreService(MarcheDesChanges, 3));

            // Trimming drops trailing separators, so an empty market or rate leaves no dangling
            // delimiters.
            return strB.ToString().TrimEnd(_UNA.Separateur, _UNA.SerparateurInterne) + _UNA.FinSegment;
        }
    }
}
