/*
 * Parameter control that asks for a SQL connection and aims its AvRechFile search at the Pays
 * table. An empty value prefills the search with the current culture's region name in lower case,
 * and any other value shows its label.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MelnoBex;
using TemplateObjet.ParamsControl;
using RenraLix;
using Listes;
using LoadResources;
using System.Globalization;

namespace Parametrage.Controls
{
    class CParamPays : CParamRenraLix
    {
        public override Boolean NeedSQLConnection { get { return true; } }

        public CParamPays(Param definition, ParamsValues valeurs, Dictionary<string, CParam> ListDesControlParametre)
            : base(definition, valeurs, ListDesControlParametre)
        {
        }

        protected override void UpdateControl(AvRechFile AvRechFile)
        {
            if (AvRechFile != null)
            {
                AvRechFile.TableToUse = AvRechFile.table.Pays;

                // A non-string value gives null through as, which is not "", so it falls through
                // to AffichageLibelle.
                if ((ParamValue as String) == "")
                {
                    // Throws ArgumentException if the culture's LCID is neutral. A region
                    // displayed as "France" yields the search text "france".
                    RegionInfo region = new RegionInfo(LoadPack.CurrentCulture.LCID);

                    // Seulement la version de base
                    AvRechFile.InitText(region.DisplayName.ToLower());
                }
                else
                    AffichageLibelle();
            }
        }
    }
}
