/*
 * Lookup parameter that points the RenraLix search control at the CodePostal table. If nothing is
 * stored, it opens on the FAVORIS choice; otherwise it shows the stored label.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RepCommon;
using TemplateObjet.ParamsControl;
using RenraLix;
using LoadResources;

namespace Parametrage.Controls
{
    class CParamSiteInternet : CParamRenraLix
    {
        #region Constructeur(s)

        public CParamSiteInternet(Param definition, ParamsValues valeurs, Dictionary<String, CParam> ListDesControlParametre)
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

        protected override void UpdateControl(AvRechFile AvRechFile)
        {
            if (AvRechFile != null)
            {
                // The parameter shares its type's name, so C# resolves AvRechFile.table and
                // AvRechFile.choix as nested members of the type.
                AvRechFile.TableToUse = AvRechFile.table.CodePostal;

                // The "as" cast gives null for non-string values, so only an empty string selects
                // FAVORIS. The enum is turned into its integer and then into a string, because
                // Choix is assigned a string.
                if (ParamValue as string == "")
                    AvRechFile.Choix = ((int)AvRechFile.choix.FAVORIS).ToString();
                else
                    AffichageLibelle();
            }
        }
    }
}
