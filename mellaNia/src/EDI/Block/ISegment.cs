/*
 * Declares a segment contract: WriteEDI renders it to text using a UNA.
 */
namespace mellaNia.EDI.Block
{
    interface ISegment
    {
        string WriteEDI(UNA UNA);
    }
}
