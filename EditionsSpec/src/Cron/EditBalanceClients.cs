/*
 * Scheduled task that builds the client balance report with the task's stored filter, balance
 * options and render culture. It strips the report's header, footer, group and level sections,
 * then applies the configured report options and sends the result as a PDF. Any failure while
 * building is rethrown with a translated message and the original exception as inner exception.
 * The PDF is sent only after a successful build.
 */
using System;
using RepGestionBase.Utilitaire.TacheCron;
using TemplateObjet.ParamsControl;
using Filters;
using System.Data;
using TemplateObjet;
using RepGestionSQL;
using EditionsSpec.BalanceClients;
using System.Globalization;
using System.Data.SqlTypes;

namespace EditionsSpec.Cron
{
    public class EditBalanceClients : CronTacheWithArgs<BalanceClientsCronArgs>
    {
        protected override void Run(ProgressTraitment CronTraitment, IDbConnection SqlConnection, CronTache.CronTacheRunOutArgs OutArgs)
        {
            // IsError is set false first, so a thrown exception is the only error signal this
            // method gives.
            OutArgs.IsError = false;

            VReport.Formaters.PrintableFormater formater = null;

            try{
            string filter = base.LoadFilters(CronTraitment, SqlConnection);
            FilterComponent fil = new UserFilterComponent(new RepGestionSQL.SqlDirectConnection(Environment.Daemon.SqlPool, SqlConnection), Environment.UserParams, filter);
            BalanceClients.BalanceClients edt = new BalanceClients.BalanceClients(Environment.UserParams, filter, new RepGestionSQL.SqlDirectConnection(Environment.Daemon.SqlPool, SqlConnection), this._Configuration.BalanceOptions);
            // The render culture comes from an IETF tag in the task configuration. The Build
            // result is cast to PrintableFormater, so another formater type would throw here and
            // be wrapped below.
            formater = (VReport.Formaters.PrintableFormater)edt.Build(new RepGestionSQL.SqlDirectConnection(Environment.Daemon.SqlPool, SqlConnection), CronTraitment, System.Globalization.CultureInfo.GetCultureInfoByIetfLanguageTag(_Configuration.ReportOptions.RenderCultureCode));
            // The six sections are cleared before ApplyOptions runs on the same report.
            formater.BaseReport.Options &= ~(VReport.Constantes.ReportOptions.Header
                        | VReport.Constantes.ReportOptions.Footer
                        | VReport.Constantes.ReportOptions.GroupHeader
                        | VReport.Constantes.ReportOptions.GroupFooter
                        | VReport.Constantes.ReportOptions.Levels
                        | VReport.Constantes.ReportOptions.DetailLevel);
            _Configuration.ReportOptions.ApplyOptions(formater.BaseReport);
        }
        catch(Exception e)
            {
            throw new Exception(LoadResources.LoadPack.Translate("Erreur lors du calcul de la balance clients"),e);
        }
            // This line is reached only when the try block completed, so formater has been
            // assigned by then.
            Common.CronUtils.SendPDF(CronTraitment, SqlConnection, this, Environment, formater, this._Configuration.ReportOptions);
            OutArgs.Message = "";
        }
    }
}
