/*
 * Produces the EDIFACT RFF segment, whose only content is the C506 composite written with this
 * segment's UNA.
 */
using System;
using System.Linq;
using System.Text;

namespace mellaNia.EDI.Block
{
    class RFF:SegmentEDIFACT
    {
        public C506 C506 = new C506();

        public RFF(UNA UNA)
            : base(UNA)
        {
        }

        #region IWriteEDIs Membres

        public override string WriteEDI()
        {
            if (_UNA == null) return null;

            StringBuilder s = new StringBuilder();

            s.Append("RFF");
            s.Append(C506.WriteEDI(_UNA));

            // Trailing separators are cut before the UNA terminator is appended.
            return s.ToString().TrimEnd(_UNA.Separateur, _UNA.SerparateurInterne) + _UNA.FinSegment;
        }

        #endregion
    }
}
