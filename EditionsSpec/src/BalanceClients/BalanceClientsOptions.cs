/*
 * Flag and sort choices for the client balance report. The option values are distinct powers of
 * two, so any subset fits in one int. The three sort values carry the French labels shown to the
 * user through their Description attributes.
 */
using System;
using VReport.Configuration;
using Filters;
using VReport.ReportDatas;
using VReport;
using TemplateObjet.ParamsControl;
using LoadResources;
using static RepGestionBase.Utilitaire.TacheCron.CronArgsBon;
using System.ComponentModel;

namespace EditionsSpec.BalanceClients
{
    /// <summary>
    /// Combine values with | and test them with &amp;, for example ExclureSoldeNul | AvecCouleur =
    /// 9.
    /// </summary>
    [Flags]
    public enum BalanceClientsOptions
    {
        ExclureSoldeNul = 1,
        ExclureSoldeCrediteur = 2,
        SoldeAvecZero = 4,
        AvecCouleur = 8
    }

    public enum BalanceClientsSorts
    {
        [Description("Par ordre alphabétique")]
        ParNom,
        [Description("Par solde croissant")]
        ParSoldeCrediteur,
        [Description("Par solde décroissant")]
        ParSoldeDebiteur
    }
}
