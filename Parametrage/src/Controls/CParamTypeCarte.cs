/*
 * Card-type lookup parameter that points the RenraLix search control at the TypeCarte table,
 * requires a SQL connection, and opens on the FAVORIS choice when no value is stored.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RepCommon;
using TemplateObjet.ParamsControl;

namespace Parametrage.Controls
{
    class CParamTypeCarte : CParamRenraLix
    {
        #region Constructeur(s)

        public CParamTypeCarte(Param definition, ParamsValues valeurs, Dictionary<String, CParam> ListDesControlParametre)
            : base(definition, valeurs, ListDesControlParametre)
        {

        }
        #endregion

        #region Properties

        public override bool NeedSQLConnection
        {
            get { return true; }
        }


        protected override void UpdateControl(RenraLix.AvRechFile AvRechFile)
        {
            if (AvRechFile != null)
            {
                AvRechFile.TableToUse = RenraLix.AvRechFile.table.TypeCarte ;

                // Only an actual empty string selects FAVORIS (its integer value as a string);
                // null or non-string values fall through to AffichageLibelle.
                if (ParamValue as string == "")
                    AvRechFile.Choix = ((int)RenraLix.AvRechFile.choix.FAVORIS).ToString();
                else
                    AffichageLibelle();
            }
        }
        #endregion
    }
}
