/*
 * Store parameter that relies on the CParamRenraLix base for its lookup control, overriding only
 * NeedSQLConnection and UpdateControl.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RepCommon;
using TemplateObjet.ParamsControl;

namespace Parametrage.Controls
{
    /// <summary>
    /// Store lookup parameter built on the RenraLix parameter control.
    /// </summary>
    class CParamMagasin : CParamRenraLix
    {
        #region Constructeur(s)

        public CParamMagasin(Param definition, ParamsValues valeurs, Dictionary<String, CParam> ListDesControlParametre)
            : base(definition, valeurs, ListDesControlParametre)
        {

        }
        #endregion
        #region Properties

        /// <summary>
        /// Returns true unconditionally, telling code that checks this flag that the lookup needs a
        /// SQL connection.
        /// </summary>
        public override bool NeedSQLConnection
        {
            get { return true; }
        }

        #endregion

        protected override void UpdateControl(RenraLix.AvRechFile AvRechFile)
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
