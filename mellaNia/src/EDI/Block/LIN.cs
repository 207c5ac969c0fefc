/*
 * Serializes an EDIFACT LIN segment. It writes the tag, then simple elements passed through the
 * UNA's FiltreService with a size argument, then the C212 and C829 composites written by their own
 * WriteEDI, then the configuration fields, and ends with the UNA segment terminator.
 */
using System;
using System.Linq;
using System.Text;

namespace mellaNia.EDI.Block
{
    class LIN:SegmentEDIFACT
    {
        public string NumeroDeLigne = "";
        public string DemandeDInterventionOuDeNotification = "";
        public C212 C212 = new C212();
        public C829 C829 = new C829();
        public string NiveauDeConfiguration = "";
        public string Configuration = "";

        public LIN(UNA UNA)
            : base(UNA)
        {
        }

        public override string WriteEDI()
        {
            // Without a UNA there are no separator characters, so null is returned instead of a
            // segment.
            if (_UNA == null) return null;

            StringBuilder s = new StringBuilder();

            s.Append("LIN");
            s.Append(_UNA.Separateur);
            s.Append(_UNA.FiltreService(NumeroDeLigne, 6));
            s.Append(_UNA.Separateur);
            s.Append(_UNA.FiltreService(DemandeDInterventionOuDeNotification, 3));
            s.Append(C212.WriteEDI(_UNA));
            s.Append(C829.WriteEDI(_UNA));
            s.Append(_UNA.Separateur);
            s.Append(_UNA.FiltreService(NiveauDeConfiguration, 2));
            s.Append(_UNA.Separateur);
            s.Append(_UNA.FiltreService(Configuration, 3));

            // Trailing element and component separators are trimmed, so empty trailing fields
            // leave no empty slots before the terminator.
            return s.ToString().TrimEnd(_UNA.Separateur, _UNA.SerparateurInterne) + _UNA.FinSegment;
        }
    }
}
