/*
 * Scheduled task that shrinks stored photos. It gathers photo numbers for members and/or models as
 * configured, loads each photo, and resizes any whose height or width exceeds TailleMax. Each
 * resized photo is sent to the replicator as an update instruction. Messages and exceptions are
 * collected in a LogWriter, which is always written in finally, and the run is marked as an error
 * when the log's level is not Information. The connection and environment are stored in fields at
 * the start of Run because the send helpers depend on them.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using JaldaNex;
using LoadResources;
using RepCommon;
using RepCommon.Constantes;
using RepGestionBase;
using RepGestionBase.Replication;
using RepGestionBase.Utilitaire;
using RepGestionBase.Utilitaire.TacheCron;
using RepGestionSQL;
using TemplateObjet;

namespace mellaNia.TacheCron
{
    public class TacheCronPhotoReTaille : CronTacheWithArgs<CronArgsPhotoReTaille>
    {
        /// <summary>
        /// Empty until the log has been written once. It then holds the log's row number, so later
        /// writes update that row instead of creating a new one.
        /// </summary>
        private string _No_LogApplicatif = string.Empty;
        private LogWriter _LogWriter;
        private IDbConnection _SqlConnection;
        private RepEnvironment _RepEnvironment;

        protected override void Run(ProgressTraitment CronTraitment, IDbConnection SqlConnection, CronTacheRunOutArgs OutArgs)
        {
            // Adds SendOnlyWhenError to the task flags.
            Flags = Flags | CronTabOptions.SendOnlyWhenError;
            _SqlConnection = SqlConnection;
            _RepEnvironment = Environment;
            OutArgs.IsError = false;
            _LogWriter = new LogWriter(LoadPack.StringFormat("ReTaille des Photo automatique des photos"), TypeLogApplicatif.SystemMaintenance);

            try
            {
                // Numbers are appended without removing duplicates. A photo linked to both members
                // and models, or reached through several joined rows, is listed more than once.
                List<long> listphoto = new List<long>();

                if (_Configuration.ReTailleClient)
                {
                    // On recherche les photos des clients
                    string strqsql = "SELECT no_photo " +
                                  "FROM photo " +
                                  "LEFT JOIN listesequencephoto USING(no_photo) " +
                                  "LEFT JOIN membre USING(no_sequencephoto) " +
                                  "WHERE membre.no_sequencephoto is not null ";
                    SQLDirectReader SQLDirectReader = new SQLDirectReader(_SqlConnection, strqsql);
                    SQLDirectReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler((SQLDirectReader Reader, SQLReaderResult SqlDataResult) =>
                    {
                        // CancelCheck is called on every row so a long read can be cancelled.
                        while (SqlDataResult.DataReader.Read())
                        {
                            Reader.CancelCheck();
                            listphoto.Add(SqlDataResult.DataReader.GetInt64(0));
                        }
                    });
                    SQLDirectReader.Execute(CronTraitment);
                }
                if (_Configuration.ReTailleModele)
                {
                    // On recherche les photos
                    string strqsql = "SELECT no_photo " +
                                  "FROM photo " +
                                  "LEFT JOIN listesequencephoto USING(no_photo) " +
                                  "LEFT JOIN critmod USING(no_sequencephoto) " +
                                  "WHERE critmod.no_sequencephoto is not null";
                    SQLDirectReader SQLDirectReader = new SQLDirectReader(_SqlConnection, strqsql);
                    SQLDirectReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler((SQLDirectReader Reader, SQLReaderResult SqlDataResult) =>
                    {
                        while (SqlDataResult.DataReader.Read())
                        {
                            Reader.CancelCheck();
                            listphoto.Add(SqlDataResult.DataReader.GetInt64(0));
                        }
                    });
                    SQLDirectReader.Execute(CronTraitment);
                }

                // The progress step is sized to the number of collected photos.
                CronTraitment.Stats.ChangeToStep(0, listphoto.Count);
                CronTraitment.Stats.Invalidate();

                int cptret = 0;

                foreach (long no_photo in listphoto)
                {
                    // Progress is counted before the work, so photos that are skipped or fail
                    // still advance the bar.
                    CronTraitment.Stats.CurrentNbMade++;
                    Image photo = null;
                    // On recherche les photos
                    string strqsql = "SELECT data " +
                                  "FROM photo AS p " +
                                  "WHERE p.no_photo = " + no_photo + " ";
                    SQLDirectReader SQLDirectReader = new SQLDirectReader(_SqlConnection, strqsql);
                    SQLDirectReader.DatasTraitment += new SQLDirectReader.DataTraitmentEventHandler((SQLDirectReader Reader, SQLReaderResult SqlDataResult) =>
                    {
                        while (SqlDataResult.DataReader.Read())
                        {
                            Reader.CancelCheck();
                            // The stored string is decoded by ImgFromSQL. If several rows come
                            // back, the last one wins.
                            photo = StringSQL.ImgFromSQL(SqlDataResult.DataReader.GetString(0));
                        }
                    });
                    SQLDirectReader.Execute(CronTraitment);

                    if (photo != null)
                    {
                        // A reference to the loaded image is kept because Photo replaces photo
                        // through its out parameter.
                        Image original = photo;
                        // on retaille les photo 
                        if (photo.Height > _Configuration.TailleMax || photo.Width > _Configuration.TailleMax)
                        {
                            // on envoie la photo modifié
                            try
                            {
                                // cptret counts only photos that were sent without an exception. A
                                // failure is swallowed, so the loop moves on to the next photo.
                                _SendToReplicateur(CronTraitment, Photo(no_photo, photo, _Configuration.TailleMax, out photo));
                                cptret++;
                            }
                            catch
                            {
                                // on est dans un cron tache on ne fait rien
                            }
                        }
                        // The resized image is disposed only when it is a separate object; the
                        // loaded image is always disposed.
                        if (photo != original)
                            photo.Dispose();
                        original.Dispose();
                    }
                }
                _Message(LoadPack.StringFormat("Nombre de photos traitées : {0}", cptret));
            }
            catch (System.Exception ex)
            {
                // The whole inner-exception chain goes to the log as error lines.
                _WriteException(ex);
            }
            finally
            {
                // Runs whether or not an exception occurred, so the count or the errors are always
                // stored.
                _WriteLog(CronTraitment);
            }

            if (_LogWriter.NiveauErreur != Typeligne.Information)
                OutArgs.IsError = true;
        }

        #region Méthode static qui permette faire du rétaillage de photos
        /// <summary>
        /// Permet de changer la taille de l'image au format max choisi par l'utilisateur
        /// Mettre PhotosSizeMax = -1 pour relire la valeur dans les paramètres
        /// </summary>
        public static InstructionUpdate Photo(long no_photo, Image Img, int PhotosSizeMax, out Image Image_out)
        {
            Image Image2 = Img;
            System.IO.MemoryStream Flux = null;
            InstructionUpdate InstructionPho = null;
            try
            {
                // Any limit of zero or less, not only -1, falls back to
                // DiaporamaInsertPhotoMaxSize from the current user's parameters.
                if (PhotosSizeMax > 0)
                    Image2 = RepGestionBase.Utilitaire.IMessage.MetierMsgAttachement.RetailImg(Img, PhotosSizeMax);
                else
                    Image2 = RepGestionBase.Utilitaire.IMessage.MetierMsgAttachement.RetailImg(Img, Parametre.CurrentUser.Params.Comportement.DiaporamaInsertPhotoMaxSize);

                Flux = new System.IO.MemoryStream();
                System.Drawing.Imaging.ImageFormat ImgFormat = System.Drawing.Imaging.ImageFormat.Jpeg;
                // The output stays GIF, PNG or icon when the source used one of these formats; any
                // other source is saved as JPEG.
                if (Img.RawFormat.Guid == System.Drawing.Imaging.ImageFormat.Gif.Guid ||
                    Img.RawFormat.Guid == System.Drawing.Imaging.ImageFormat.Png.Guid ||
                    Img.RawFormat.Guid == System.Drawing.Imaging.ImageFormat.Icon.Guid)
                    ImgFormat = Img.RawFormat;
                Image2.Save(Flux, ImgFormat);

                // The MD5 and the size are computed on the encoded bytes. The update on row
                // no_photo stores these bytes as base64 in data.
                byte[] buffer = Flux.ToArray();
                string md5 = JaldaNex.Md5Hash.HexaHash(buffer);
                InstructionPho = new InstructionUpdate("photo", new Field[] { new Field("md5", md5), new Field("size", buffer.Length), new Field("data", System.Convert.ToBase64String(buffer)) }, no_photo.ToString());

                return InstructionPho;
            }
            finally
            {
                if (Flux != null)
                    Flux.Close();
                // The out image is assigned in finally, so the caller gets Image2 even when
                // encoding throws. That is the resized image if RetailImg succeeded, otherwise the
                // input image.
                Image_out = Image2;
            }
        }
        #endregion
        #region Méthode pour envoi de l'envoi à receiver
        /// <summary>
        /// Adds an information-level line to the log.
        /// </summary>
        private void _Message(string Msg)
        {
            _LogWriter.Add(Msg, Typeligne.Information);
        }
        /// <summary>
        /// The first call sends the full log and its lines, then clears the lines and keeps the
        /// returned row number. Later calls update the Flag on that row and insert the lines
        /// through InsertLigne.
        /// </summary>
        private void _WriteLog(ProgressTraitment Source)
        {
            if (_No_LogApplicatif == string.Empty)
            {
                NoReturns NoReturns = _SendToReplicateur(Source, _LogWriter.InstructionsWrite());
                _LogWriter.LigneWriters.Clear();
                _No_LogApplicatif = NoReturns.ReturnNo_Interne("LogApplicatif");
            }
            else
            {
                Instructions Instructions = new Instructions();
                InstructionUpdate InstructionWrite = new InstructionUpdate("LogApplicatif", new Field[] { new Field("Flag", _LogWriter.Flag) }, _No_LogApplicatif);
                Instructions.Add(InstructionWrite);
                _LogWriter.InsertLigne(Instructions, _No_LogApplicatif);
                _SendToReplicateur(Source, Instructions);
            }
        }

        /// <summary>
        /// Envoi un ensemble d'instructions a receive 
        /// </summary>
        private NoReturns _SendToReplicateur(ProgressTraitment Source, Instructions Instructions)
        {
            // The instructions are wrapped in a Medium-priority Operation that runs with the
            // environment and connection stored by Run. Calling this before Run has set them would
            // pass null.
            NoReturns _Return = new Operation()
            {
                Instructions = { Instructions },
                Priority = RepCommon.Constantes.RepPriorities.Medium,
            }.TraitementOperation(Source, _RepEnvironment, _SqlConnection);
            return _Return;
        }

        /// <summary>
        /// Envoi une instruction a receive
        /// </summary>
        private NoReturns _SendToReplicateur(ProgressTraitment Source, Instruction Instruction)
        {
            NoReturns _Return = new Operation()
            {
                Instructions = { Instruction },
                Priority = RepCommon.Constantes.RepPriorities.Medium,
            }.TraitementOperation(Source, _RepEnvironment, _SqlConnection);
            return _Return;
        }
        /// <summary>
        /// Each exception in the chain produces one error line: the message, then the source and
        /// the stack trace in italics, with newlines turned into &lt;br/&gt;.
        /// </summary>
        private void _WriteException(System.Exception ex)
        {
            while (ex != null)
            {
                _LogWriter.Add(ex.Message.Replace("\n", "<br/>") +
                                "<br/><br/>" +
                                "<i>" +
                                (ex.Source ?? "").Replace("\n", "<br/>") + (ex.StackTrace ?? "").Replace("\n", "<br/>") +
                                "</i>",
                                Typeligne.Erreur);
                ex = ex.InnerException;
            }
        }
        #endregion
    }
}
