/*
 * Builds one PDF report per guelte plan picked by the configured filters and sends them all as
 * attachments of one HTML message. Run first turns the task's filter settings into a user filter
 * and lists plan numbers from planguelte, narrowed by that filter. It then loads each plan,
 * renders its report dataset to a temporary PDF, and records the file path with its attachment
 * name. Once every plan is rendered, it writes the message body and subject and passes both lists
 * to SendFiles. A finally block deletes the temporary files, whether rendering or sending worked
 * or not.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using RepDaemon;
using VReport;
using VReport.Formaters;
using VReport.Renderer;
using LoadResources;
using TemplateObjet;

namespace cyvaVia
{
	public class CronTaskGueltesResults : RepGestionBase.Utilitaire.TacheCron.CronTacheWithArgs<CronArgsGueltes>
	{
		protected override void Run(ProgressTraitment CronTraitment, System.Data.IDbConnection SqlConnection, RepGestionBase.Utilitaire.TacheCron.CronTache.CronTacheRunOutArgs OutArgs)
		{
			RepDaemon.RepDaemon _Daemon=(RepDaemon.RepDaemon)Environment.Daemon;

			// IsError is cleared up front and nothing below sets it, so any failure leaves through
			// an exception.
			OutArgs.IsError=false;
			// These two lists are filled together, so the path at index i matches the attachment
			// name at index i given to SendFiles.
			List<string> m_TmpFiles=new List<string>();
			List<string> m_TmpFilesNames=new List<string>();

			RepGestionSQL.SqlDirectConnection Connection=new RepGestionSQL.SqlDirectConnection(Environment.Daemon.SqlPool, SqlConnection);
			System.Globalization.CultureInfo culture=System.Globalization.CultureInfo.GetCultureInfoByIetfLanguageTag(_Configuration.ReportOptions.RenderCultureCode);

			try
			{
				#region Mise en place des filtres

				string UserFilter=LoadFilters(CronTraitment,SqlConnection);

				#endregion

				#region Enumération des guelte concernés par l'envoi

				try
				{
					List<String> gueltes=new List<String>();
					String query="SELECT no_planguelte FROM planguelte";

					ManageGuelte MG;
					Filters.UserFilterComponent UFC=new Filters.UserFilterComponent( Connection, Environment.UserParams, UserFilter);
					UFC.XMLFilter=_Configuration.ReportOptions.Filters;
					UFC.FilterQuery(query);

					// When the filter is empty, the query has no WHERE clause and every plan in
					// planguelte is processed.
					if( UFC.SQLFilter!="" )
						query+=" WHERE "+UFC.SQLFilter;

					RepGestionSQL.SQLDirectReader _Reader=new RepGestionSQL.SQLDirectReader(SqlConnection, query);
					_Reader.DatasTraitment+=new RepGestionSQL.SQLDirectReader.DataTraitmentEventHandler(RepGestionSQL.SQLDirectReader.ReadScalarListStringDataTraitment);
					_Reader.Execute(CronTraitment, gueltes);

					foreach( string no_planguelte in gueltes )
					{
						MG=new ManageGuelte(Environment.UserParams);
						MG.LoadFromNoPlanGuelte(CronTraitment, Connection, no_planguelte);

						VReport.ReportDatas.DataSet rep = MG.GetReportDataSet(CronTraitment, Connection, UserFilter, _Configuration.GueltesOptions);
						// A plan whose dataset comes back null produces no PDF and no attachment,
						// and the loop goes on to the next plan.
						if (rep != null)
						{
							_Configuration.ReportOptions.ApplyOptions(rep.Report);
							VReport.Formaters.PrintableFormater formater = new VReport.Formaters.PrintableFormater();
							formater.Render(rep);
							String tmpfile = _Daemon.GetNewTmpFilename();
							try
							{
								PDF pdf = new PDF(formater);
								_Configuration.ReportOptions.AdvFormat(pdf, formater);
								pdf.Render(CronTraitment, tmpfile);
								// The path is added only after Render returns, so both lists stay
								// the same length.
								m_TmpFiles.Add(tmpfile);
								m_TmpFilesNames.Add(LoadPack.StringFormat("Rapport intéressements «{0}»",
									MG.LibellePlan) + ".pdf");
							}
							catch (Exception ex)
							{
								// If one plan fails, the whole run stops and no mail is sent; the
								// outer catch wraps this exception again, so there are two levels
								// of inner exceptions.
								throw new Exception(LoadPack.StringFormat("Erreur lors du rendu du résultat du plan de guelte «{0}»",
									MG.LibellePlan), ex);
							}
						}
					}
				}
				catch (Exception ex)
				{
					throw new Exception(LoadPack.Translate("Erreur lors du calcul du résultat du plan d'intéressements !"), ex);
				}
				#endregion

				#region Envoi des mails

				StringBuilder mess = new StringBuilder();
				mess.AppendLine(@"<p class=""hello"">");
				mess.AppendLine(LoadPack.Translate("Bonjour,"));
				mess.AppendLine(@"</p>");
				mess.AppendLine(@"<p>");
				mess.AppendLine(LoadPack.StringFormat("Vous recevez ce message car vous êtes marqué comme étant le destinataire d'une tâche automatisée {0} consistant à produire les résultats d'un ou plusieurs plans d'intéressements.", LoadPack.ProductName));
				mess.AppendLine(@"</p>");
				mess.AppendLine(@"<p>");
				mess.AppendLine(LoadPack.Translate("Le calcul étant terminé, vous en trouverez, jointes à ce message électronique, des copie au format PDF des résultats."));
				mess.AppendLine(@"</p>");
				mess.AppendLine(@"<p class=""sign"">");
				mess.AppendLine(LoadPack.Translate("Le robot de tâches automatisées."));
				mess.AppendLine(@"</p>");

				String EmailSubject = _Configuration.ReportOptions.EmailSubject;
				// If the configured subject is empty, a default translated subject is used.
				if (EmailSubject == String.Empty)
					EmailSubject = LoadPack.StringFormat("Vos rapports d'intéressements sont prêts !", LoadPack.ProductName);

				SendFiles(CronTraitment, SqlConnection, _Configuration.ReportOptions.FTP_URL, _Configuration.ReportOptions.EmailAddress,
					_Configuration.ReportOptions.NoDestinataire, _Configuration.ReportOptions.Destinataires, EmailSubject, mess.ToString(), m_TmpFiles.ToArray(), m_TmpFilesNames.ToArray(), false, false);
				#endregion
			}
			finally
			{
				#region Nettoyage des fichiers PDF temporaires

				// Delete errors are swallowed so that one locked or missing file does not stop the
				// other files from being removed.
				foreach (string filename in m_TmpFiles)
				{
					try
					{
						File.Delete(filename);
					}
					catch { }
				}

				#endregion
			}
			// This line runs only when nothing threw, because exceptions pass out through the
			// finally block.
			OutArgs.Message = "";
		}
	}
}
