/*
 * Scheduled task that lists sales days still open and marked for control, and reports them as an
 * HTML message. Run queries those days and appends one line per row to a message framed by a
 * greeting and a signature, then stores the message in OutArgs.Message. IsError ends true when at
 * least one day was found or an exception occurred.
 */
using System;
using System.Linq;
using System.Text;
using TemplateObjet;
using RepGestionBase.Utilitaire.TacheCron;

namespace quaveZa
{
	public class TacheCronControleVentes : CronTacheWithArgs<CronArgsCV>
	{
        protected override void Run(ProgressTraitment CronTraitment,
			System.Data.IDbConnection SqlConnection,
			RepGestionBase.Utilitaire.TacheCron.CronTache.CronTacheRunOutArgs OutArgs)
		{
			// Starts false and is set true only by the row handler, so a run with no matching day
			// reports no error.
			OutArgs.IsError = false;
			try
			{
				StringBuilder sql = new StringBuilder();
				sql.Append("SELECT e.date_vte, e.caisse, m.code_magasin, m.nom, m.ville, s.nom ");
				sql.Append("FROM entvte AS e ");
				sql.Append("LEFT JOIN magasin AS m ON(m.no_magasin = e.no_magasin) ");
				sql.Append("LEFT JOIN societe AS s ON(s.no_societe = m.no_societe) ");
				sql.Append("WHERE e.findejournee = false AND e.controle <> ''");

				StringBuilder msg = new StringBuilder();
				msg.AppendLine("<p class=\"hello\">");
				msg.AppendLine(LoadResources.LoadPack.Translate("Bonjour,"));
				msg.AppendLine("</p>");
				msg.AppendLine("<p>");
				msg.AppendLine(LoadResources.LoadPack.StringFormat("Vous recevez ce message car vous êtes marqué comme étant le destinataire d'une tâche automatisée {0} consistant à produire un export de données.", LoadResources.LoadPack.ProductName));
				msg.AppendLine("</p>");
				msg.AppendLine(LoadResources.LoadPack.Translate("Voici la liste des journées des ventes à contrôler:"));
				RepGestionSQL.SQLDirectReader reader = new RepGestionSQL.SQLDirectReader(SqlConnection, sql.ToString());
				reader.DatasTraitment += delegate(RepGestionSQL.SQLDirectReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult)
				{
					while (SqlDataResult.DataReader.Read())
					{
						OutArgs.IsError = true;
						Reader.CancelCheck();
						// Column 0 is formatted with the short date pattern. A store with a null
						// code in column 2 gets an empty label; otherwise PMagasin combines the
						// code, store name, town and company name. Each line ends with a plain
						// newline rather than an HTML tag.
						msg.AppendFormat("{0:d} magasin {1} caisse {2}\n", SqlDataResult.DataReader.GetDateTime(0),
							SqlDataResult.DataReader.IsDBNull(2) ? string.Empty : RepCommon.ProcedureFormatage.PMagasin(this.Environment.UserParams, SqlDataResult.DataReader.GetInt32(2), Convert.ToString(SqlDataResult.DataReader.GetValue(3)), Convert.ToString(SqlDataResult.DataReader.GetValue(4)), Convert.ToString(SqlDataResult.DataReader.GetValue(5))),
							SqlDataResult.DataReader.GetValue(1));
					}
				};
				reader.Execute(CronTraitment);
				msg.AppendLine("<p>");
				msg.AppendLine("</p>");
				msg.AppendLine("<p class=\"sign\">");
				msg.AppendLine(LoadResources.LoadPack.Translate("Le robot de tâches automatisées."));
				msg.AppendLine("</p>");

				// Assigned only after Execute returns, so a failing query leaves Message
				// unassigned by this method.
				OutArgs.Message = msg.ToString();
			}
			catch (Exception ex)
			{
				// Marks the error before rethrowing, so OutArgs reflects the failure even though
				// the exception propagates.
				OutArgs.IsError = true;
				throw ex;
			}
		}
	}
}
