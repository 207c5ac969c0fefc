/*
 * Parameter control that asks for a SQL connection and aims its AvRechFile search at the
 * QuadrilleStock table. An empty value prefills the search with the current culture's region name
 * in lower case. Any other value shows its label.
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
    class CParamEtiquette : CParamRenraLix
    {
        public override Boolean NeedSQLConnection { get { return true; } }

        public CParamEtiquette(Param definition, ParamsValues valeurs, Dictionary<string, CParam> ListDesControlParametre)
            : base(definition, valeurs, ListDesControlParametre)
        {
        }

        protected override void UpdateControl(AvRechFile AvRechFile)
        {
            if (AvRechFile != null)
            {
                AvRechFile.TableToUse = AvRechFile.table.QuadrilleStock;

                // The as cast yields null for a non-string value. Null is not equal to "", so such
                // values go to AffichageLibelle.
                if ((ParamValue as String) == "")
                {
                    // RegionInfo is built from the LCID of LoadPack.CurrentCulture and throws
                    // ArgumentException for a neutral culture's LCID. For a region whose display
                    // name is "France", the search text becomes "france".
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
