/*
 * Lookup editor for a collection reference in the Collection table, which needs a database
 * connection.
 */
using System;
using System.Collections.Generic;
using RenraLix;
using TemplateObjet.ParamsControl;

namespace Parametrage.Controls
{
    /// <summary>
    /// Collection setting chosen by lookup in the collection table.
    /// </summary>
    class CParamCollection : CParamRenraLix
    {
        public override bool NeedSQLConnection { get { return true; } }

        public CParamCollection(Param definition, ParamsValues valeurs, Dictionary<string, CParam> ListDesControlParametre)
            : base(definition, valeurs, ListDesControlParametre)
        {
        }

        protected override void UpdateControl(AvRechFile AvRechFile)
        {
            if (AvRechFile != null)
            {
                AvRechFile.TableToUse = AvRechFile.table.Collection;
                // No value is treated specially here: whatever ParamValue holds is converted to a
                // string and shown.
                AffichageLibelle();
            }
        }
    }
}
