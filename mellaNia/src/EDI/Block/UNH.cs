/*
 * Builds the UNH message header segment and its matching UNT trailer, using the separators and
 * terminator taken from the shared UNA. The trailer's segment count is derived from the items
 * collected in WriteEDIs, so those items must all be added before FinUN is called.
 */
using System;
using System.Text;

namespace mellaNia.EDI.Block
{
    internal class UNH : UN
    {
        ListUNA<IWriteEDIs> _WriteEDIs;
        public ListUNA<IWriteEDIs> WriteEDIs { get { return _WriteEDIs; } }

        public string NumeroDeReferenceDuMessage = String.Empty;
        public S009 S009 = new S009();
        public S010 S010 = new S010();
        public UNH(UNA UNA) : base(UNA) { _WriteEDIs = new ListUNA<IWriteEDIs>(_UNA); }

        public override string WriteEDI()
        {
            if (UNA == null)
                return null;
            StringBuilder SB = new StringBuilder();
            SB.Append("UNH");
            SB.Append(UNA.Separateur);
            SB.Append(UNA.FiltreService(NumeroDeReferenceDuMessage, 14));
            SB.Append(S009.WriteEDI(UNA));
            SB.Append(S010.WriteEDI(UNA));
            // Trailing element and component separators are trimmed so that empty trailing
            // composites leave no dangling separators before the segment terminator.
            return SB.ToString().TrimEnd(new char[] { _UNA.Separateur, _UNA.SerparateurInterne }) + _UNA.FinSegment;
        }

        public override string FinUN() 
        {
            if (UNA == null)
                return null;
            
            // The two extra count the UNH and UNT segments themselves. For example, 5 written
            // items give a count of 7.
            int nb = _WriteEDIs.Count + 2;
            StringBuilder SB = new StringBuilder();
            
            SB.Append("UNT");
            SB.Append(UNA.Separateur);
            SB.Append(UNA.FiltreService(nb.ToString(), 6));
            SB.Append(UNA.Separateur);
            SB.Append(UNA.FiltreService(NumeroDeReferenceDuMessage, 14));
            return SB.ToString().TrimEnd(new char[] { _UNA.Separateur, _UNA.SerparateurInterne }) + _UNA.FinSegment;
        }
    }
}
