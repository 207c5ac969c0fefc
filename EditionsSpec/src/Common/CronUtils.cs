/*
 * Renders an already built report to temporary PDF and/or CSV files and passes them, with a
 * translated HTML message, to the cron task's SendFiles. Callers such as EditBrouillard build the
 * PrintableFormater first, then call SendPDF with the task's report options. Rendering errors are
 * rethrown wrapped in a translated exception, with the original kept as the inner exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RepGestionBase.Utilitaire.TacheCron;
using VReport.Formaters;
using RepGestionBase;
using System.Data;
using TemplateObjet;
using LoadResources;
using VReport.Renderer;

namespace EditionsSpec.Common
{
	public static class CronUtils
	{
		public static void SendPDF(ProgressTraitment Traitment, IDbConnection SqlConnection, CronTache Task, RepEnvironment Env, PrintableFormater Edition, CronArgsReport SendOptions)
		{
			List<string> AllFiles = new List<string>();
			List<string> AllFilesName = new List<string>();
			string TmpFileName = "";
			TmpFileName = "";
			// When DontSendIfEmpty is set and the report generated zero rows, nothing is rendered.
			// TmpFileName stays "", which later selects the "no result" text, and the file arrays
			// are sent empty.
			if (SendOptions.DontSendIfEmpty && Edition.BaseDataSet.NbGeneratedRows == 0)
				TmpFileName = "";
			else
			{
				if (SendOptions.ExportPDF)
				{
					// Generation du fichier
					TmpFileName = Env.Daemon.GetNewTmpFilename();
					try
					{
						PDF rendererPDF = new PDF(Edition);
						SendOptions.AdvFormat(rendererPDF, Edition);
						rendererPDF.Render(Traitment, TmpFileName);
					}
					catch (Exception exc)
					{
						throw new Exception(LoadPack.Translate("Erreur lors du rendu de l'analyse"), exc);
					}
					// AllFiles and AllFilesName are parallel: each temporary path is paired with
					// its display name at the same index.
					AllFiles.Add(TmpFileName);
					AllFilesName.Add(SendOptions.FileNamePDF);
				}
				if (SendOptions.ExportCSV)
				{
					// Generation du fichier
					TmpFileName = Env.Daemon.GetNewTmpFilename();
					try
					{
						CSVFormater csv = new CSVFormater(TmpFileName);
						csv.Render(Edition);
					}
					catch (Exception exc)
					{
						throw new Exception(LoadPack.Translate("Erreur lors du rendu de l'analyse"), exc);
					}
					AllFiles.Add(TmpFileName);
					AllFilesName.Add(SendOptions.FileNameCSV);
				}
			}
			StringBuilder MessageBody = new StringBuilder();
			MessageBody.AppendLine("<p class=\"hello\">");
			MessageBody.AppendLine(LoadResources.LoadPack.Translate("Bonjour,"));
			MessageBody.AppendLine("</p>");
			MessageBody.AppendLine("<p>");
			MessageBody.AppendLine(LoadPack.StringFormat("Vous recevez ce message car vous êtes marqué comme étant le destinataire d'une tâche automatisée {0} consistant à produire un {1}.", LoadPack.ProductName, Edition.ToString()));
			MessageBody.AppendLine("</p>");
			MessageBody.AppendLine("<p>");
			// TmpFileName holds the last file generated, so it is also "" when neither ExportPDF
			// nor ExportCSV is set. In that case the "nothing attached" text is used as well.
			if (TmpFileName == "")
				MessageBody.AppendLine(LoadResources.LoadPack.Translate("Votre analyse n'a générée aucun résultat, voilà pourquoi vous ne trouverez rien attaché à ce message."));
			else
				MessageBody.AppendLine(LoadResources.LoadPack.Translate("Cette génération étant terminée, vous trouverez en pièces jointes une copie imprimable au format PDF."));
			MessageBody.AppendLine("</p>");
			MessageBody.AppendLine("<p class=\"sign\">");
			MessageBody.AppendLine(LoadResources.LoadPack.Translate("Le robot de tâches automatisées."));
			MessageBody.AppendLine("</p>");
			string Subject = SendOptions.EmailSubject;
			// Only an empty EmailSubject falls back to the generated subject, which combines the
			// report's ToString with the product name.
			if (Subject == string.Empty)
				Subject = LoadPack.StringFormat("Votre {0} {1} est prêt !", Edition.ToString(), LoadResources.LoadPack.ProductName);
			Task.SendFiles(Traitment, SqlConnection, SendOptions.FTP_URL, SendOptions.EmailAddress, SendOptions.NoDestinataire, SendOptions.Destinataires, Subject, MessageBody.ToString(), AllFiles.ToArray(), AllFilesName.ToArray(), true, false);
		}
	}
}
