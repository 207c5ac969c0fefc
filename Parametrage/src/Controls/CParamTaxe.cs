/*
 * Parameter control that asks for a SQL connection and aims its AvRechFile search at the Taxe
 * table. An empty value presets Choix, and any other value shows its label.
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
    class CParamTaxe : CParamRenraLix
    {
        public override Boolean NeedSQLConnection { get { return true; } }

        public CParamTaxe(Param definition, ParamsValues valeurs, Dictionary<string, CParam> ListDesControlParametre)
            : base(definition, valeurs, ListDesControlParametre)
        {
        }

        protected override void UpdateControl(AvRechFile AvRechFile)
        {
            if (AvRechFile != null)
            {
                AvRechFile.TableToUse = AvRechFile.table.Taxe;

                // A non-string value gives null through as, which differs from "", so it goes to
                // AffichageLibelle.
                if ((ParamValue as String) == "")
                {
                    // Seulement la version de base
                    AvRechFile.Choix = 16384.ToString();
                }
                else
                    AffichageLibelle();
            }
        }
    }
}
