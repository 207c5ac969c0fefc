/*
 * Exports the stored photos to an FTP location as resized JPEG files, as a scheduled task. Run
 * appends one user filter to both a count query and a data query, sizes the progress bar from the
 * count, then streams the rows through a delegate that holds one FTP session. Each photo is
 * decoded, resized, encoded and uploaded, and per-photo failures become warnings in a shared Stats
 * object. The final message lists those warnings and flags the run as an error.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using TemplateObjet;
using LoadResources;
using Filters;
using NetworkLayer.Utilitaires;
using RepGestionBase.Utilitaire.TacheCron;
using RepGestionBase.Utilitaire.IMessage;
using RepGestionSQL;
using RepCommon;

namespace EditionsSpec.Cron
{
    /// <summary>
    /// The filters, FTP target, file name prefix, resize size, strict flag and colour all come from
    /// the typed arguments in _Configuration.
    /// </summary>
    public class ExportPhotos : CronTacheWithArgs<ExportPhotosCronArgs>
    {
        protected override void Run(ProgressTraitment CronTraitment, IDbConnection SqlConnection, CronTache.CronTacheRunOutArgs OutArgs)
        {
            // The run starts as a success; only collected warnings turn it into an error, while a
            // fatal failure leaves through the exception at the end instead.
            OutArgs.IsError = false;
            OutArgs.Message = "";

            try
            {
                string SqlRequestCount = "SELECT count(no_photo) FROM photo AS p";
                string SqlRequest = "SELECT no_photo, data FROM photo AS p";

                string Filter = LoadFilters(CronTraitment, SqlConnection);
                UserFilterComponent FilterComponent =
                    new UserFilterComponent(new SqlDirectConnection(Environment.Daemon.SqlPool, SqlConnection), Environment.UserParams, Filter);
                FilterComponent.FilterQuery(SqlRequest);
                FilterComponent.XMLFilter = this._Configuration.Filters;

                // An empty filter leaves both queries unfiltered; otherwise the same clause is
                // appended to both, so the count matches the rows that are streamed.
                if (FilterComponent.SQLFilter != "")
                {
                    SqlRequest = SqlRequest + " WHERE " + FilterComponent.SQLFilter;
                    SqlRequestCount = SqlRequestCount + " WHERE " + FilterComponent.SQLFilter;
                }

                Stats my_stats = new Stats();
                my_stats.iStats = CronTraitment.Stats;

                SQLDirectReader Reader = new SQLDirectReader(SqlConnection, SqlRequestCount);

                Reader.DatasTraitment += SQLDirectReader.ReadScalarDataTraitment;
                Reader.Execute(CronTraitment);

                // The count only sizes the progress step; with no matching rows it is forced to 1,
                // so the step total is never zero.
                int NbGlobal = Convert.ToInt32(Reader.ContextReturnData);
                if (NbGlobal == 0)   // pour la barre de progression.
                    NbGlobal = 1;
                my_stats.iStats.ChangeToStep(0, NbGlobal);

                Reader = new SQLDirectReader(SqlConnection, SqlRequest);
                Reader.TryToDoNotPreloadReader = true;
                // The delegate loops over all rows itself, so one FTP login serves every upload,
                // and the finally block closes the session even when a row ends the loop.
                Reader.DatasTraitment += delegate(SQLDirectReader CurReader, SQLReaderResult SqlDataResult)
                {
                    FtpClient Client = new FtpClient(Environment.Daemon.Config.Proxy);
                    Client.BinaryMode = true;
                    Client.URL = this._Configuration.FTP_URL;
                    Client.Login(CurReader);
                    try
                    {
                        while (SqlDataResult.DataReader.Read())
                        {
                            // The check runs once per row, so a cancelled task stops between
                            // photos.
                            CurReader.CancelCheck();
                            string no_photo = SqlDataResult.DataReader.GetString(0);

                            string data_image = SqlDataResult.DataReader.GetString(1);
                            // An empty data field is not a per-photo warning: the exception leaves
                            // the loop, ends the whole export and is wrapped by the outer catch.
                            if (data_image == "")
                                throw new Exception(LoadPack.StringFormat("Photo n°{0} non définie ou vide !", no_photo));

                            // Upload failures are parked here rather than thrown at once, so the
                            // inner finally blocks dispose the stream and both images first. They
                            // are rethrown after the warning handlers and stop the export, unlike
                            // decode, resize or encode failures, which only add a warning.
                            Exception ToThrow = null;
                            try
                            {
                                Image img = StringSQL.ImgFromSQL(data_image);

                                try
                                {
                                    Image Changedimg = MetierMsgAttachement.RetailImg(
                                        img, _Configuration.Width, _Configuration.Height, _Configuration.Strict,
                                        StringSQL.FromHTMLColorCode(_Configuration.HTMLColor));

                                    MemoryStream m = new MemoryStream();
                                    try
                                    {
                                        Changedimg.Save(m, ImageFormat.Jpeg);

                                        // The photo is counted once the JPEG is encoded, before
                                        // the upload is attempted.
                                        my_stats.NbPhotos++;
                                        my_stats.TotalSize += m.Length;
                                        m.Seek(0, SeekOrigin.Begin);

                                        // The remote name is the configured prefix plus the photo
                                        // number: prefix "img_" and photo 123 give "img_123.jpg".
                                        string Filename = this._Configuration.Filename + SqlDataResult.DataReader.GetString(0) + ".jpg";

                                        try
                                        {
                                            // Any existing remote file is removed first, and
                                            // errors from the delete are ignored.
                                            Client.DeleteRemoteFile(CurReader, Filename);
                                        }
                                        catch { }

                                        try
                                        {
                                            Client.Upload(CurReader, m, Filename);
                                        }
                                        catch (Exception ex)
                                        {
                                            ToThrow = ex;
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        my_stats.Warnings.Add(LoadPack.StringFormat(
                                            "Erreur à l'extraction de la photo n°{0} : {1}", no_photo, ex.Message));
                                    }
                                    finally
                                    {
                                        m.Close();
                                        Changedimg.Dispose();
                                    }
                                }
                                catch (Exception ex)
                                {
                                    my_stats.Warnings.Add(LoadPack.StringFormat(
                                        "Erreur au retaillage de la photo n°{0} : {1}", no_photo, ex.Message));
                                }
                                finally
                                {
                                    img.Dispose();
                                }
                            }
                            catch (Exception ex)
                            {
                                my_stats.Warnings.Add(LoadPack.StringFormat(
                                    "Erreur au décodage de la photo n°{0} : {1}", no_photo, ex.Message));
                            }

                            if (ToThrow != null)
                                throw ToThrow;

                            // Progress advances for every row that did not throw, including rows
                            // that ended with a warning.
                            my_stats.iStats.CurrentNbMade++;
                        }
                    }
                    finally
                    {
                        Client.Close();
                    }
                };

                NetworkLayer.Utilitaires.VNWChrono Chrono = new NetworkLayer.Utilitaires.VNWChrono();
                Chrono.Start();
                Reader.Execute(CronTraitment);
                Chrono.Stop();
                // Sizes are reported in kilobytes by integer division: 1,536,000 bytes give 1500
                // ko.
                if (my_stats.Warnings.Count == 0)
                    OutArgs.Message = LoadPack.StringFormat(
                        "L'exportation des photos s'est bien déroulée. {0} photos ont été exportées pour un total de {1}ko, transférés en {2}.",
                        my_stats.NbPhotos, Convert.ToInt64(my_stats.TotalSize / 1024), LoadPack.FormatDuration(Chrono.ElapsedTime));
                else
                {
                    StringBuilder SB = new StringBuilder();
                    SB.Append(LoadPack.StringFormat(
                        "L'exportation des photos est finie. {0} photos ont été exportées pour un total de {1}ko, transférés en {2}. " +
                        "Il subsiste néanmoins les erreurs suivantes qui se sont produites lors de l'exportation : ",
                        my_stats.NbPhotos, Convert.ToInt64(my_stats.TotalSize / 1024), LoadPack.FormatDuration(Chrono.ElapsedTime)));
                    // The warnings are built as an HTML list inside the message text.
                    SB.Append("<ul>");
                    foreach (string warning in my_stats.Warnings)
                    {
                        SB.Append("<li>");
                        SB.Append(warning);
                        SB.Append("</li>");
                    }
                    SB.Append("</ul>");
                    SB.Append("Les autres photos ont bien été exportées.");

                    OutArgs.Message = SB.ToString();
                    // Warnings mark the run as an error even though the remaining photos were
                    // exported.
                    OutArgs.IsError = true;
                }
            }
            catch (Exception ex)
            {
                // Every failure inside Run, including an empty photo and a rethrown upload error,
                // leaves as one exception with a translated message and the cause as its inner
                // exception.
                throw new Exception(LoadPack.Translate("Erreur lors du calcul de l'exportation..."), ex);
            }
        }

        /// <summary>
        /// Shared between Run and the row delegate: iStats points at the task's progress stats, and
        /// the other fields accumulate totals and warnings across rows.
        /// </summary>
        class Stats
        {
            public ProgressStats iStats;
            public List<string> Warnings = new List<string>();
            public int NbPhotos;
            public long TotalSize;
        }
    }
}
