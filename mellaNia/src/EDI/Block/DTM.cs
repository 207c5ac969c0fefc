/*
 * Builds the text of a DTM segment from its C507 composite, using the separator characters of the
 * UNA given at construction.
 */
using System;
using System.Linq;
using System.Text;

namespace mellaNia.EDI.Block
{
    /// <summary>
    /// DTM Dates, temps et période
    /// </summary>
    class DTM : SegmentEDIFACT
    {
        /// <summary>
        /// Date, heure ou période
        /// </summary>
        public C507 C507 = new C507();
        
        public DTM(UNA UNA) : base(UNA) { }
        public override string WriteEDI()
        {
            if (_UNA == null)
                return null;

            StringBuilder builder = new StringBuilder();
            builder.Append("DTM");
            builder.Append(C507.WriteEDI(this._UNA));
            // Trailing element and component separators are stripped so that empty trailing values
            // leave nothing before the segment terminator.
            string value = builder.ToString().TrimEnd(new char[] { _UNA.Separateur, _UNA.SerparateurInterne });
            return value + _UNA.FinSegment;
        }
    }
}
