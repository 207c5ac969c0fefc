/*
 * Cron task that builds a report from its stored configuration and sends it through
 * CronUtils.SendPDF. The report is either FeuilleJournee or BrouillardCaisse, as chosen by
 * FeuilleJournee. Both share one user filter and the report culture from
 * ReportOptions.RenderCultureCode. Any exception during the build is wrapped in a translated
 * message. SendPDF is called outside the try, so its own errors propagate as thrown.
 */
using System;
using RepGestionBase.Utilitaire.TacheCron;
using TemplateObjet;
using System.Data;
using VReport.Formaters;
using RepGestionSQL;
using EditionsSpec.Common;
using RepGestionBase;
using Filters;
using System.Globalization;
using LoadResources;

namespace EditionsSpec.Cron
{
	public class EditBrouillard : CronTacheWithArgs<CronArgsBrouillard>
	{
		protected override void Run(ProgressTraitment CronTraitment, IDbConnection SqlConnection, CronTache.CronTacheRunOutArgs OutArgs)
		{
			// Ca marche
			OutArgs.IsError = false;
			PrintableFormater Render = null;
			try
			{
				string SqlFilter = LoadFilters(CronTraitment, SqlConnection);
				// The filter wraps the task's existing connection in a SqlDirectConnection on the
				// daemon pool, so queries share the cron connection. It starts from the SQL text
				// returned by LoadFilters.
				FilterComponent Filter = new UserFilterComponent(new SqlDirectConnection(Environment.Daemon.SqlPool, SqlConnection), Environment.UserParams, SqlFilter);
				if (_Configuration.FeuilleJournee)
				{
					FeuilleJournee.FeuilleJournee f = new FeuilleJournee.FeuilleJournee(Environment.UserParams);
					f.Filter = Filter;
					f.Filter.XMLFilter = _Configuration.XMLFilters;
					Render = (PrintableFormater)f.Build(new SqlDirectConnection(Environment.Daemon.SqlPool, SqlConnection), CronTraitment, CultureInfo.GetCultureInfoByIetfLanguageTag(_Configuration.ReportOptions.RenderCultureCode), new VReportFormater[0]);
				}
				else
				{
					Brouillard.BrouillardCaisse caisse = new Brouillard.BrouillardCaisse(Environment.UserParams);
					caisse.Filters = Filter;
					caisse.BrouillardOptions = _Configuration.Options;
					caisse.Filters.XMLFilter = _Configuration.XMLFilters;

					Render = (PrintableFormater)caisse.Build(new SqlDirectConnection(Environment.Daemon.SqlPool, SqlConnection), CronTraitment, CultureInfo.GetCultureInfoByIetfLanguageTag(_Configuration.ReportOptions.RenderCultureCode), new VReportFormater[0]);
					// Only the BrouillardCaisse branch clears these four flags. The two checks
					// below then re-add Fax and ClearEmptyLines when configured, so for this
					// branch those two flags end up exactly as configured.
					Render.BaseReport.Options &= ~(VReport.Constantes.ReportOptions.StarWithPage | VReport.Constantes.ReportOptions.MergeAdjacentColumns | VReport.Constantes.ReportOptions.Fax | VReport.Constantes.ReportOptions.ClearEmptyLines);
				}

				if (_Configuration.ReportOptions.DrawOptionClearEmptyLines)
					Render.BaseReport.Options |= VReport.Constantes.ReportOptions.ClearEmptyLines;

				if (_Configuration.ReportOptions.DrawOptionFax)
					Render.BaseReport.Options |= VReport.Constantes.ReportOptions.Fax;
			}
			catch (Exception exc)
			{
				throw new Exception(LoadResources.LoadPack.Translate("Erreur lors du calcul de l'analyse"), exc);
			}
			CronUtils.SendPDF(CronTraitment, SqlConnection, this, Environment, Render, _Configuration.ReportOptions);
			OutArgs.Message = "";
		}
	}
}
