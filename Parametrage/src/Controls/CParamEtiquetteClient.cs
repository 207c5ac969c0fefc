/*
 * Parameter control that asks for a SQL connection and aims its AvRechFile search at the
 * EtiquetteClient table. It shows the label only when a value is set. An empty value leaves the
 * search untouched.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MelnoBex;
using TemplateObjet.ParamsControl;
using RenraLix;
using Listes;
using LoadResources;

namespace Parametrage.Controls
{
    class CParamEtiquetteClient : CParamRenraLix
    {
        public override Boolean NeedSQLConnection { get { return true; } }

        public CParamEtiquetteClient(Param definition, ParamsValues valeurs, Dictionary<string, CParam> ListDesControlParametre)
            : base(definition, valeurs, ListDesControlParametre)
        {
        }

        protected override void UpdateControl(AvRechFile AvRechFile)
        {
            if (AvRechFile != null)
            {
                AvRechFile.TableToUse = AvRechFile.table.EtiquetteClient;

                // The direct cast throws InvalidCastException for a non-string value. A null value
                // passes the cast and counts as non-empty, so it reaches AffichageLibelle.
                if ((String)ParamValue != "")
                {
                    AffichageLibelle();
                }
                // Pas de cas d'initialisation car pas de contenu par défaut possible
            }
        }
    }
}
