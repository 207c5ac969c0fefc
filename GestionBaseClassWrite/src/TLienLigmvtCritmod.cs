/*
 * Read-only link between a line number and a critmod number. Both start empty and have no public
 * setters, so only code with internal access can fill them.
 */
using RepCommon;
using RepGestionSQL;
using TemplateObjet;
using RepGestionBase;
using RepGestionBase.Replication;
using GestionBase.ClassWrite.StuctureTable;

namespace GestionBase.ClassWrite
{
    public class TLienLigmvtCritmod : TClassWrite
    {
        #region Attributs

        public string No_Ligmulti { get { return _I_No_Ligmulti; } }

        public string No_Critmod { get { return _C_No_Critmod; } }

        #endregion

        #region Variables

        internal string _I_No_Ligmulti = "";

        internal string _C_No_Critmod = "";
        #endregion
    }
}
