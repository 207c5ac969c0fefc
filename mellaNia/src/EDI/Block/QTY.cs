/*
 * Builds one QTY segment: the tag, then the C186 composite written with the UNA separators, then
 * the segment terminator.
 */
using System;
using System.Text;

namespace mellaNia.EDI.Block
{
    class QTY: SegmentEDIFACT
    {
        public C186 C186 = new C186();

        public QTY(UNA UNA) : base(UNA)
        {
        }

        public override string WriteEDI()
        {
            if (_UNA == null)
            {
                return null;
            }
            StringBuilder strB = new StringBuilder();
            // Foction du segement
            strB.Append("QTY");
            strB.Append(C186.WriteEDI(_UNA));
            // Trailing separators are trimmed before the terminator is added, so empty trailing
            // elements leave no dangling separators.
            return strB.ToString().TrimEnd(_UNA.Separateur, _UNA.SerparateurInterne) + _UNA.FinSegment;
        }
    }
}
