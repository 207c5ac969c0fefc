using GestionBase.ClassWrite.StuctureTable;
using RepCommon;
using RepGestionBase;
using RepGestionBase.Replication;
using RepGestionSQL;

namespace GestionBase.ClassWrite
{
    public class PCode : ACode
    {
        public AutoCodeBarres AutoCodeBarres
        {
            get { return this._AutoCalCul[0] as AutoCodeBarres; }
        }

        public PCode()
        {
            
            // Producer purchase codes use prefix "27" and type 11 in the shared acode table.
            this._AutoCalCul = new AutoCalCul[] { new AutoCodeBarres("27<id>______<key>", TTypeDeCode.AchatProducteur) };

            _C_Type = 11;
            this.AliasTable = "acode";
        }
    }
}
