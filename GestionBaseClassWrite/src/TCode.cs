/*
 * Code type whose constructor installs a single AutoCodeBarres calculator, built from a code
 * template and three TTypeDeCode values, as the only entry of _AutoCalCul. It starts with type
 * NonDefini.
 */
using RepCommon;
using RepGestionSQL;
using TemplateObjet;
using RepGestionBase;
using RepGestionBase.Replication;
using GestionBase.ClassWrite.StuctureTable;

namespace GestionBase.ClassWrite
{
    public class TCode : ACode
    {
        #region Attributs

        public AutoCodeBarres AutoCodeBarres
        {
            get
            {
                // Returns entry 0 cast with as, so the result is null if that entry is replaced by
                // a calculator of another type.
                return _AutoCalCul[0] as AutoCodeBarres;
            }
        } 
        #endregion
        #region Constructeur

        public TCode()
        {
            _AutoCalCul = new AutoCalCul[]
            { 
                new AutoCodeBarres("29<id>______<key>",
                TTypeDeCode.NonDefini,TTypeDeCode.CodeAXEPTA,TTypeDeCode.EANUPC)
            };
           _C_Type = (int)TTypeDeCode.NonDefini;
        } 
        #endregion
    }
}
