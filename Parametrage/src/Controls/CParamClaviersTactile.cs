/*
 * Lookup editor for a touch keyboard reference in the ClaviersTactile table, which needs a
 * database connection.
 */
using System;
using System.Collections.Generic;
using RenraLix;
using TemplateObjet.ParamsControl;

namespace Parametrage.Controls
{
    /// <summary>
    /// Touch keyboard setting chosen by lookup in the clavierstactile table; "0" is none.
    /// </summary>
    class CParamClaviersTactile : CParamRenraLix
    {
        public override bool NeedSQLConnection { get { return true; } }

        public CParamClaviersTactile(Param definition, ParamsValues valeurs, Dictionary<string, CParam> ListDesControlParametre)
            : base(definition, valeurs, ListDesControlParametre)
        {
        }

        protected override void UpdateControl(AvRechFile AvRechFile)
        {
            if (AvRechFile != null)
            {
                AvRechFile.TableToUse = AvRechFile.table.ClaviersTactile;
                // Only the exact string "0" skips AffichageLibelle; for null or a non-string
                // value, as string gives null, which differs from "0", so the value is still
                // copied into Choix.
                if (ParamValue as string != "0")
                    AffichageLibelle();
            }
        }
    }
}
