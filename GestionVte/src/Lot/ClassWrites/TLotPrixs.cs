/*
 * Typed collection of TLotPrix records built on TClassWrites, adding only a parameterless
 * constructor.
 */
using RepGestionBase;
using RepGestionBase.Replication;
using RepGestionSQL;
using RepCommon;

using GestionBase;
using GestionBase.ClassWrite;

using Listes;

namespace GestionVte.Lot.ClassWrites
{
    public class TLotPrixs : TClassWrites<TLotPrix>
    {
        #region Constructor

        /// <summary>
        /// Constructeur
        /// </summary>
        public TLotPrixs()
        {
        }

        #endregion Constructor
    }
}
