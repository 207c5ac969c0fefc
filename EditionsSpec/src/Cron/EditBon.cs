/*
 * Runs a scheduled task that builds a voucher report from the stored configuration and sends it as
 * a PDF. Run loads the filter text and binds it to the current connection. It then picks a voucher
 * builder by the configured voucher type and copies the edition type, XML filter and options onto
 * it. The builder produces a printable formatter in the configured culture, several display flags
 * are cleared, and the configured report options are applied. Build failures are rethrown wrapped
 * in a translated message; SendPDF runs outside that try, so its errors propagate unwrapped.
 */
using System;
using RepGestionBase.Utilitaire.TacheCron;
using System.Select.Attribut;
using System.Data;
using RepCommon;
using VReport.Formaters;
using TemplateObjet;

namespace EditionsSpec.Cron
{
	/// <summary>
	/// Summary description for EditBon.
	/// </summary>
	[SelectAttributVersion("")]
	public class EditBon : CronTacheWithArgs<CronArgsBon>
	{
		
		protected override void Run(ProgressTraitment CronTraitment, IDbConnection SqlConnection, CronTacheRunOutArgs OutArgs)
		{
			// Failures in this method surface as thrown exceptions, so this flag stays false on
			// every path shown here.
			OutArgs.IsError = false;
						
			// Declared outside the try so that SendPDF, after the catch, can use the built
			// formatter.
			PrintableFormater prFormater = null;
			try
			{
				string strFilter = LoadFilters(CronTraitment, SqlConnection);

				EditionsSpec.Bons.Bons bons=null;
				// The filter and the Build call each get their own SqlDirectConnection wrapper
				// over the same connection.
				Filters.UserFilterComponent filter=new Filters.UserFilterComponent(new RepGestionSQL.SqlDirectConnection(this.Environment.Daemon.SqlPool,SqlConnection),Environment.UserParams,strFilter);
				switch(this._Configuration.TBon)
				{
					case TypeBon.Commande:
						bons=new EditionsSpec.Bons.BonsCommande(Environment.UserParams,filter,_Configuration.NoCollection,_Configuration.NoBons);
						break;
					case TypeBon.Reception:
						bons=new EditionsSpec.Bons.BonsLivraison(Environment.UserParams,filter,_Configuration.NoCollection,_Configuration.NoBons);
						break;
					// Only transfer vouchers take the two price flags, which is why the builder is
					// cast back to its concrete type.
					case TypeBon.Transfert:
						bons=new EditionsSpec.Bons.BonsTransfert(Environment.UserParams,filter,_Configuration.NoCollection,_Configuration.NoBons);
						((EditionsSpec.Bons.BonsTransfert)bons).PrixHT=_Configuration.TraPrixHT;
						((EditionsSpec.Bons.BonsTransfert)bons).PrixReception=_Configuration.TraPrixReception;
						break;
				}

				// A type with no matching case leaves bons null; the exception thrown here is
				// caught and wrapped by the catch below.
				if(bons == null)
				{
					throw new Exception(_Configuration.TBon.ToString()+" : "+LoadResources.LoadPack.Translate("Le type de bon est inconnu sur le service de réplication"));
				}
				bons.TypeBon=_Configuration.TEditionBon;
				bons.Filter.XMLFilter=_Configuration.ReportOptions.Filters;
				bons.Params=_Configuration.Options;				
				
				prFormater = (PrintableFormater)bons.Build(new RepGestionSQL.SqlDirectConnection(this.Environment.Daemon.SqlPool,SqlConnection), CronTraitment, System.Globalization.CultureInfo.GetCultureInfoByIetfLanguageTag(_Configuration.ReportOptions.RenderCultureCode));

				// Override
				prFormater.BaseReport.Options&=~(VReport.Constantes.ReportOptions.HideHtmlTableColumnHeaders 
					| VReport.Constantes.ReportOptions.HtmlBackground 
					| VReport.Constantes.ReportOptions.RemoveFormatSHTML
					| VReport.Constantes.ReportOptions.RemoveSepLinePdf 
					| VReport.Constantes.ReportOptions.RemoveLinePdf);

				// Runs after the flags are cleared, so the clearing cannot undo what the
				// configured options set.
				_Configuration.ReportOptions.ApplyOptions(prFormater.BaseReport);
			}
			catch(Exception ex)
			{
				// The original exception is kept as the inner exception.
				throw new Exception(LoadResources.LoadPack.Translate("Erreur lors du calcul de l'analyse"), ex);
			}
			

			EditionsSpec.Common.CronUtils.SendPDF(CronTraitment, SqlConnection, this, Environment, prFormater, _Configuration.ReportOptions);
			// Reached only when building and sending both succeed.
			OutArgs.Message = "";
		}

		
	}
}
