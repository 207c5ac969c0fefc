/*
 * Parameter control that asks for a SQL connection and, once given an AvRechFile, aims its search
 * at the Caissier table and shows the label of the current value.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MelnoBex;
using TemplateObjet.ParamsControl;
using RenraLix;
using Listes;

namespace Parametrage.Controls
{
    class CParamCaissier : CParamRenraLix
    {
        public override Boolean NeedSQLConnection { get { return true; } }

        public CParamCaissier(Param definition, ParamsValues valeurs, Dictionary<string, CParam> ListDesControlParametre)
            : base(definition, valeurs, ListDesControlParametre)
        {
        }

        protected override void UpdateControl(AvRechFile AvRechFile)
        {
            // With a null AvRechFile the override does nothing.
            if (AvRechFile != null)
            {
                AvRechFile.TableToUse = AvRechFile.table.Caissier;
                AffichageLibelle();
            }
        }
    }
}
