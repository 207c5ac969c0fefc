/*
 * Scheduled task that computes the cumulative transfer invoice and mails it as a PDF. It loads the
 * task's XML filters and wraps them with the daemon's user parameters. It then builds the invoice
 * from the configured invoice options and renders it in the culture named by the report options.
 * Next it adjusts the report options before the PDF is sent.
 */
using System;
using RepGestionBase.Utilitaire.TacheCron;
using TemplateObjet;
using System.Data;
using RepGestionSQL;
using Filters;
using System.Globalization;
using VReport.Formaters;
using VReport.Constantes;
namespace EditionsSpec.Cron
{
	public class EditFactureTraCumulee : CronTacheWithArgs<EditionsSpec.FactureTraCumulee.CronFactureTraArgs>
	{
		protected override void Run(ProgressTraitment CronTraitment, IDbConnection SqlConnection, CronTache.CronTacheRunOutArgs OutArgs)
		{
			OutArgs.IsError = false;
			// Declared outside the try so the rendered document is still in scope when SendPDF
			// runs after it.
			PrintableFormater document = null;
			try
			{
				string XMLFilters = this.LoadFilters(CronTraitment, SqlConnection);
				UserFilterComponent Filter = new UserFilterComponent(new SqlDirectConnection(Environment.Daemon.SqlPool, SqlConnection), Environment.UserParams, XMLFilters);

				EditionsSpec.FactureTraCumulee.FactureTransfertCumulee bons = new EditionsSpec.FactureTraCumulee.FactureTransfertCumulee(Environment.UserParams, _Configuration.FacturesOptions, Filter);
				// The cast throws if Build returns a formatter that is not a PrintableFormater;
				// that error is then wrapped by the catch below.
				document = (PrintableFormater)bons.Build(new SqlDirectConnection(Environment.Daemon.SqlPool, SqlConnection), CronTraitment, CultureInfo.GetCultureInfoByIetfLanguageTag(_Configuration.ReportOptions.RenderCultureCode));
				// Clears a fixed set of option flags before the configured options are applied, so
				// the configuration decides those bits.
				document.BaseReport.Options &= ~(ReportOptions)197;
				_Configuration.ReportOptions.ApplyOptions(document.BaseReport);
			}
			catch (Exception err)
			{
				// Any failure while filtering, building or rendering is rethrown under one
				// translated message, with the original kept as the inner exception.
				throw new Exception(LoadResources.LoadPack.Translate("Erreur lors du calcul de la facture de transferts cumulés"), err);
			}
			// Sits outside the try, so errors while sending are not wrapped in the calculation
			// message.
			EditionsSpec.Common.CronUtils.SendPDF(CronTraitment, SqlConnection, this,
				this.Environment,
				document,
				_Configuration.ReportOptions);
			OutArgs.Message = string.Empty;
		}
	}
}
