/*
 * Exports model photos as resized JPEG files and sends them as attachments with an HTML e-mail.
 * Run first counts the matching photos to size the progress step. It then streams the photo rows
 * through a delegate that decodes, resizes and saves each one to a temporary file, collecting the
 * temporary paths and the final file names in two parallel lists. Both lists go to SendFiles, and
 * the run ends by writing a summary in OutArgs. The summary reports the count, the total size and
 * the elapsed time, and any per-photo warnings collected in a Stats instance shared with the
 * delegate.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Drawing;

using LoadResources;
using TemplateObjet;
using RepGestionSQL;
using NetworkLayer.Utilitaires;
using NetworkLayer.Comm;

using Filters;
using RepCommon;
using RepGestionBase.Utilitaire.IMessage;
using RepGestionBase.Utilitaire;
using RepGestionBase.Utilitaire.TacheCron;

namespace EditionsSpec.Cron
{
	/// <summary>
	/// Exportation des photos des modèles.
	/// </summary>
	public class ExportPhotosModele : CronTacheWithArgs<ExportPhotosModeleCronArgs>
	{
		/// <summary>
		/// Running totals kept in one object so the row delegate can update them during the read
		/// and Run can report them afterwards.
		/// </summary>
		private class Stats
		{
			public ProgressStats iStats;
			public int NbPhotos = 0;
			public long TotalSize = 0;
			public List<string> Warnings = new List<string>();
		}

		/// <summary>
		/// The run can end in three ways. If nothing fails, OutArgs holds a success message. If
		/// some photos fail, IsError is true and a warning list is set. Any other failure is
		/// rethrown wrapped.
		/// </summary>
		protected override void Run(ProgressTraitment CronTraitment, System.Data.IDbConnection SqlConnection, CronTache.CronTacheRunOutArgs OutArgs)
		{
			OutArgs.IsError = false;
			OutArgs.Message = "";

			try
			{
				// Préparation des variables communes.
				string sqlCount = "SELECT count(c.no_critmod) "
					+ "FROM critmod AS c "
					+ "LEFT JOIN listesequencephoto AS ls ON(c.no_sequencephoto = ls.no_sequencephoto) "
					+ "LEFT JOIN photo AS p ON(ls.no_photo = p.no_photo) "
					+ "LEFT JOIN modele AS m ON(c.no_modele = m.no_modele) "
					+ "LEFT JOIN niveau1 AS n1 ON(n1.no_niveau1 = c.no_niveau1) "
					+ "LEFT JOIN niveau2 AS n2 ON(n2.no_niveau2 = c.no_niveau2) "
					+ "LEFT JOIN niveau3 AS n3 ON(n3.no_niveau3 = c.no_niveau3) "
					+ "LEFT JOIN niveau4 AS n4 ON(n4.no_niveau4 = c.no_niveau4) "
					+ "WHERE c.no_sequencephoto IS NOT NULL AND ls.index IS NOT NULL";
				// Same FROM and WHERE as sqlCount, which must stay in step so the counted total
				// matches the rows actually exported for progress.
				string sqlSelect = "SELECT p.no_photo, p.data, m.code_modele, n1.libelle, n2.libelle, n3.libelle, n4.libelle, ls.index "
					+ "FROM critmod AS c "
					+ "LEFT JOIN listesequencephoto AS ls ON(c.no_sequencephoto = ls.no_sequencephoto) "
					+ "LEFT JOIN photo AS p ON(ls.no_photo = p.no_photo) "
					+ "LEFT JOIN modele AS m ON(c.no_modele = m.no_modele) "
					+ "LEFT JOIN niveau1 AS n1 ON(n1.no_niveau1 = c.no_niveau1) "
					+ "LEFT JOIN niveau2 AS n2 ON(n2.no_niveau2 = c.no_niveau2) "
					+ "LEFT JOIN niveau3 AS n3 ON(n3.no_niveau3 = c.no_niveau3) "
					+ "LEFT JOIN niveau4 AS n4 ON(n4.no_niveau4 = c.no_niveau4) "
					+ "WHERE c.no_sequencephoto IS NOT NULL AND ls.index IS NOT NULL";

				// On s'occupe du filtre.
				string xmlFilter = this.LoadFilters(CronTraitment, SqlConnection);

				Filters.FilterComponent filter = new Filters.UserFilterComponent(
					new RepGestionSQL.SqlDirectConnection(this.Environment.Daemon.SqlPool, SqlConnection),
					Environment.UserParams,
					xmlFilter);

				// Both base queries already end with a WHERE clause, so a non-empty filter is
				// appended with AND to each of them.
				filter.FilterQuery(sqlSelect);
				filter.XMLFilter = this._Configuration.Filters;
				if (filter.SQLFilter != "")
				{
					sqlSelect = sqlSelect + " AND " + filter.SQLFilter;
					sqlCount = sqlCount + " AND " + filter.SQLFilter;
				}

				Stats my_stats = new Stats();
				my_stats.iStats = CronTraitment.Stats;

				// On calcule le nombre de photos.
				SQLDirectReader directReader;
				// The scalar handler leaves the count in ContextReturnData.
				directReader = new SQLDirectReader(SqlConnection, sqlCount);
				directReader.DatasTraitment += RepGestionSQL.SQLDirectReader.ReadScalarDataTraitment;
				directReader.Execute(CronTraitment);

				int nbPhotos = Convert.ToInt32(directReader.ContextReturnData);
				// A zero count is raised to 1 so the progress step never gets a total of zero.
				// With no rows the delegate makes no progress, and the step stays at 0 of 1.
				if (nbPhotos == 0)
					nbPhotos = 1;
				my_stats.iStats.ChangeToStep(0, nbPhotos);

				List<string> listeTmpFilename = new List<string>();
				List<string> listeFile = new List<string>();

				// On exporte les photos.
				directReader = new SQLDirectReader(SqlConnection, sqlSelect);
				// Cela permet de ne pas assigner le reader du directReader.
				// On lui demande juste de lire le résultat au fur et à mesure.
				directReader.TryToDoNotPreloadReader = true;
				// Reads rows one at a time and checks for cancellation before each photo. Decode,
				// resize and save failures become warnings and the loop goes on. An empty photo
				// payload throws outside those handlers and aborts the whole run.
				directReader.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
				{
					while (SqlDataResult.DataReader.Read())
					{
						Reader.CancelCheck();

						string idPhoto = SqlDataResult.DataReader.GetString(0);
						string stringData = SqlDataResult.DataReader.GetString(1);
						// Backslashes and slashes are replaced by underscores so the values cannot
						// add path separators to the attachment name. Null level labels become
						// empty strings.
						string codeModele = SqlDataResult.DataReader.GetString(2).Trim().Replace('\\', '_').Replace('/', '_');
						string niveau1 = (SqlDataResult.DataReader.IsDBNull(3) ? "" : SqlDataResult.DataReader.GetString(3)).Trim().Replace('\\', '_').Replace('/', '_');
						string niveau23 = (SqlDataResult.DataReader.IsDBNull(4) ? "" : SqlDataResult.DataReader.GetString(4)).Trim().Replace('\\', '_').Replace('/', '_');
						string niveau33 = (SqlDataResult.DataReader.IsDBNull(5) ? "" : SqlDataResult.DataReader.GetString(5)).Trim().Replace('\\', '_').Replace('/', '_');
						string niveau44 = (SqlDataResult.DataReader.IsDBNull(6) ? "" : SqlDataResult.DataReader.GetString(6)).Trim().Replace('\\', '_').Replace('/', '_');
						// No null check is needed here because the query keeps only rows where
						// ls.index is not null.
						string index = SqlDataResult.DataReader.GetString(7).Trim();

						if (stringData == "")
							throw new Exception("Photo n°{0} non définie ou vide !".StringFormat(idPhoto));

						try
						{
							// The three nested handlers label the failure by stage. Anything
							// thrown inside the middle block and not caught by the innermost one,
							// such as creating the temporary file, is reported as a resizing
							// error.
							using (System.Drawing.Image img = StringSQL.ImgFromSQL(stringData))
							try
							{
								using (System.Drawing.Image imgo = MetierMsgAttachement.RetailImg(img,
																						  _Configuration.Width,
																						  _Configuration.Height,
																						  _Configuration.Strict,
																						  StringSQL.FromHTMLColorCode(_Configuration.HTMLColor)))
								{

								string tmpFilename = Environment.Daemon.GetNewTmpFilename();
								// The template is lower-cased before substitution, so the inserted
								// values keep their case. For example, "Photo_<modele>_<ordre>"
								// with model "AB/12" and index "2" gives "photo_AB_12_2.jpg".
								string fileName = _Configuration.Filename
									.ToLower()
									.Replace("<modele>", codeModele)
									.Replace("<niveau1>", niveau1)
									.Replace("<niveau2>", niveau23)
									.Replace("<niveau3>", niveau33)
									.Replace("<niveau4>", niveau44)
									.Replace("<niveau1>", niveau1)
									.Replace("<ordre>", index) + ".jpg";
								using (Stream tmpfile = System.IO.File.Create(tmpFilename))
								{
									try
									{
										imgo.Save(tmpfile, System.Drawing.Imaging.ImageFormat.Jpeg);
										my_stats.NbPhotos++;
										// The length is read after saving, so it counts the
										// encoded JPEG bytes.
										my_stats.TotalSize += tmpfile.Length;

										// Both lists are filled only on success and always
										// together, so the same position pairs a temporary path
										// with its attachment name.
										listeTmpFilename.Add(tmpFilename);
										listeFile.Add(fileName);
									}
									catch (Exception e)
									{
										my_stats.Warnings.Add("Erreur à l'extraction de la photo n°{0} : {1}".StringFormat(idPhoto, e.Message));
									}
								}
								}
							}
							catch (Exception e)
							{
								my_stats.Warnings.Add("Erreur au retaillage de la photo n°{0} : {1}".StringFormat(idPhoto, e.Message));
							}
						}
						catch (Exception e)
						{
							my_stats.Warnings.Add("Erreur au décodage de la photo n°{0} : {1}".StringFormat(idPhoto, e.Message));
						}

						// Progress advances once per row, whether the photo was exported or turned
						// into a warning.
						my_stats.iStats.CurrentNbMade++;
					}
				};

				// The stopwatch starts before the export read and stops after SendFiles, so the
				// reported time covers both encoding and sending.
				VNWChrono importImgs = new VNWChrono();
				importImgs.Start();
				directReader.Execute(CronTraitment);

				// On prépare le message électronique à envoyer.
				StringBuilder ArticlesMailBody = new StringBuilder();
				ArticlesMailBody.AppendLine("<p class=\"hello\">");
				ArticlesMailBody.AppendLine("Bonjour,".Translate());
				ArticlesMailBody.AppendLine("</p>");
				ArticlesMailBody.AppendLine("<p>");
				ArticlesMailBody.AppendLine("Vous recevez ce message car vous êtes marqué comme étant le destinataire d'une tâche automatisée {0} consistant à produire un export de données.".StringFormat(LoadResources.LoadPack.ProductName));
				ArticlesMailBody.AppendLine("</p>");
				ArticlesMailBody.AppendLine("<p>");
				ArticlesMailBody.AppendLine("Cette exportation étant terminée, vous en trouverez, jointe à ce message électronique, une copie au format CSV.".Translate());
				ArticlesMailBody.AppendLine("</p>");
				ArticlesMailBody.AppendLine("<p class=\"sign\">");
				ArticlesMailBody.AppendLine("Le robot de tâches automatisées.".Translate());
				ArticlesMailBody.AppendLine("</p>");

				// An empty configured subject falls back to a translated default.
				string RapportSubject = this._Configuration.EmailSubject;
				if (RapportSubject == string.Empty)
					RapportSubject = "Exportation des photos terminée".Translate();

				// The two arrays are passed in the same order so each temporary file is sent under
				// its generated name.
				this.SendFiles(CronTraitment, SqlConnection,
					this._Configuration.URL, this._Configuration.EmailAddress, this.NoProfil, "",
					RapportSubject, ArticlesMailBody.ToString(),
					listeTmpFilename.ToArray(), listeFile.ToArray(),
					true, false);

				importImgs.Stop();

				if (my_stats.Warnings.Count == 0)
				{
					// Size is shown in whole kilobytes by integer division, so 5000 bytes is
					// reported as 4 ko.
					OutArgs.Message = "L'exportation des photos s'est bien déroulée. {0} photos ont été exportées pour un total de {1}ko, transférés en {2}."
						.StringFormat(
						my_stats.NbPhotos,
						Convert.ToInt64(my_stats.TotalSize / 1024),
						LoadResources.LoadPack.FormatDuration(importImgs.ElapsedTime));
				}
				else
				{
					// Warnings are rendered as an HTML list, and IsError is set even though the
					// other photos were sent.
					StringBuilder sb = new StringBuilder();
					sb.Append("L'exportation des photos est finie. {0} photos ont été exportées pour un total de {1}ko, transférés en {2}. Il subsiste néanmoins les erreurs suivantes qui se sont produites lors de l'exportation : "
						.StringFormat(
						my_stats.NbPhotos,
						Convert.ToInt64(my_stats.TotalSize / 1024),
						LoadResources.LoadPack.FormatDuration(importImgs.ElapsedTime)));
					sb.Append("<ul>");
					foreach (string s in my_stats.Warnings)
					{
						sb.Append("<li>");
						sb.Append(s);
						sb.Append("</li>");
					}
					sb.Append("</ul>");
					sb.Append("Les autres photos ont bien été exportées.");

					OutArgs.Message = sb.ToString();
					OutArgs.IsError = true;
				}
			}
			catch (Exception err)
			{
				// Any failure, including an empty photo, is rethrown with a translated message and
				// the original exception kept as inner.
				throw new Exception("Erreur lors du calcul de l'exportation...".Translate(), err);
			}
		}
	}
}
