/*
 * Base for EDIFACT segments: keeps the UNA used for writing and a child list built on that same
 * UNA.
 */
namespace mellaNia.EDI.Block
{
    abstract class SegmentEDIFACT :IWriteEDIs
    {
        private ListUNA<IWriteEDIs> _WriteEDIs;
        public ListUNA<IWriteEDIs> WriteEDIs { get { return _WriteEDIs; } }
        protected UNA _UNA;


        

        public SegmentEDIFACT(UNA UNA)
        {
            _UNA = UNA;
            _WriteEDIs = new ListUNA<IWriteEDIs>(_UNA);
            
        }

        #region IWriteEDIs Membres

        /// <summary>
        /// Only this field changes; WriteEDIs keeps the constructor's UNA and passes it to items
        /// added later.
        /// </summary>
        public void SetUNA(UNA UNA)
        {
            _UNA = UNA;
        }

        public abstract string WriteEDI();

        #endregion
    }
}
