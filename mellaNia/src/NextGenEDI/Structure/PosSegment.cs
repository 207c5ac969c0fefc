/*
 * Holds a segment and sub-segment index pair, and a segment code with its codes.
 */
namespace mellaNia.NextGenEDI.Structure
{
    public class PosSegment
    {
        public int Segment;
        public int SousSegment;
        public PosSegment() { }
        public PosSegment(int Segment, int SousSegment)
            : this()
        {
            this.Segment = Segment;
            this.SousSegment = SousSegment;
        }
        /// <summary>
        /// Returns a new instance with the same two numbers, so changes to the copy do not affect
        /// the original.
        /// </summary>
        internal PosSegment ToPosSegment()
        {
            return new PosSegment(Segment, SousSegment);
        }
    }

    public class InfoSegment
    {
        public string Code = "";
        public string Codes;
        /// <summary>
        /// Copies only the two fields into a new instance; Codes stays null when it is null here.
        /// </summary>
        internal InfoSegment ToInfoSegment()
        {
            return new InfoSegment() { Code = Code, Codes = Codes };
        }
    }
}
