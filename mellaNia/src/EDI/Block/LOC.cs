/*
 * Builds the EDIFACT LOC segment text from a place qualifier, the composites C517, C519 and C553,
 * and a relation code, using the separators and terminator of the segment's UNA.
 */
using System;
using System.Linq;
using System.Text;

namespace mellaNia.EDI.Block
{
    class LOC:SegmentEDIFACT
    {

        public string QualifiantDuLieuOuEmplacement = "" ;
        public C517 C517 = new C517();
        public C519 C519 = new C519();
        public C553 C553 = new C553();
        public string Realtion = "";

        public LOC(UNA UNA)
            :base(UNA)
        {
        }

        public override string WriteEDI()
        {
            if (_UNA == null) return null;

            StringBuilder s = new StringBuilder();

            s.Append("LOC");
            s.Append(_UNA.Separateur);
            s.Append(_UNA.FiltreService(QualifiantDuLieuOuEmplacement, 3));
            s.Append(C517.WriteEDI(_UNA));
            s.Append(C519.WriteEDI(_UNA));
            s.Append(C553.WriteEDI(_UNA));
            s.Append(_UNA.Separateur);
            s.Append(_UNA.FiltreService(Realtion, 3));


            // Any run of separators at the end is removed before the terminator, so unset trailing
            // fields are not written as empty elements.
            return s.ToString().TrimEnd(_UNA.Separateur, _UNA.SerparateurInterne) + _UNA.FinSegment;
        }
    }
}
