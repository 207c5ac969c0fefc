/*
 * Season lookup parameter that points the RenraLix search control at the Saison table. When the
 * stored value is an empty string, the search text is pre-filled from the current culture's
 * region; otherwise the stored label is shown through AffichageLibelle.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RepCommon;
using TemplateObjet.ParamsControl;
using System.Globalization;
using LoadResources;

namespace Parametrage.Controls
{
    class CParamSaison : CParamRenraLix
    {
        #region Constructeur(s)

        public CParamSaison(Param definition, ParamsValues valeurs, Dictionary<String, CParam> ListDesControlParametre)
            : base(definition, valeurs, ListDesControlParametre)
        {

        }

        #endregion

        #region Properties

        public override bool NeedSQLConnection
        {
            get { return true; }
        }

        #endregion
        protected override void UpdateControl(RenraLix.AvRechFile AvRechFile)
        {
            if (AvRechFile != null)
            {
                AvRechFile.TableToUse = RenraLix.AvRechFile.table.Saison;

                // The "as" cast yields null for a null or non-string value, so only an actual
                // empty string takes this branch; anything else goes to AffichageLibelle.
                if (ParamValue as string == "")
                {
                    // The region is built from the LCID of LoadPack's current culture, and its
                    // display name, lowercased, becomes the initial search text.
                    RegionInfo ri = new RegionInfo(LoadPack.CurrentCulture.LCID);

                    AvRechFile.InitText(ri.DisplayName.ToLower());
                }
                else
                    AffichageLibelle();
            }
        }
    }
}
