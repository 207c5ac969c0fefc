/*
 * Declares BCode, a code row whose single auto-calculated barcode uses the pattern
 * "28<id>______<key>" with the Boite and Article code types, and BCodes, its typed collection.
 */
using RepCommon;
using RepGestionBase;
using RepGestionBase.Replication;

namespace GestionBase.ClassWrite
{

    public class BCodes : TClassWrites<BCode>
    {
    }

    public class BCode : GestionBase.ClassWrite.StuctureTable.ACode
    {
        /// <summary>
        /// Returns the first and only auto-calculation set by the constructor, or null if that slot
        /// holds some other AutoCalCul.
        /// </summary>
        public RepGestionBase.Replication.AutoCodeBarres AutoCodeBarres
        {
            get { return this._AutoCalCul[0] as RepGestionBase.Replication.AutoCodeBarres; }
        }

        public BCode()
        {
            this._AutoCalCul = new AutoCalCul[] { new AutoCodeBarres("28<id>______<key>", TTypeDeCode.Boite, TTypeDeCode.Article) };
            _C_Type = 9;
        }
    }
}
