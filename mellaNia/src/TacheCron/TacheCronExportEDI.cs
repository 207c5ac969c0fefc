/*
 * Cron task that produces one EDI export and delivers it. Run packs the configuration, progress
 * tracker, environment, connection and a replicator-backed log into ParamExportEdi. It picks the
 * INVRPT or SLSRPT exporter from TypeExportEdit and runs it against a temporary file path; a
 * nonzero Export result records that path with a UTC-stamped display name. Delivery is either one
 * plain-text email per file, with the file content as the body, or a SendFiles call with an HTML
 * note. Finally, the log's error level sets the error flag and the log is attached as
 * Journal.html.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net.Mail;
using System.Data;
using System.IO;

using TemplateObjet;
using NetworkLayer.Comm;
using LoadResources;
using RepGestionBase.Replication;
using RepGestionBase.Utilitaire;
using RepGestionBase.Utilitaire.TacheCron;

using mellaNia.Utilitaire;
using mellaNia.ExportationEDI;




namespace mellaNia.TacheCron
{
    public class TacheCronExportEDI:CronTacheWithArgs<CronArgsExportEDI>
    {
        //Le cron appelle ce code quand une date et heure donnée arrive
        protected override void Run(TemplateObjet.ProgressTraitment CronTraitment, System.Data.IDbConnection SqlConnection, CronTacheRunOutArgs OutArgs)
        {
            // Cleared first and set again only at the end from the log's error level, because
            // exceptions below are caught and logged rather than thrown.
            OutArgs.IsError = false;


            #region code replicable
            ParamExportEdi ParamExportEdi = new ParamExportEdi();
            
            //parametres
            ParamExportEdi.CronArgsExportEDI = _Configuration;
            ParamExportEdi.CronTraitment = CronTraitment;
            ParamExportEdi.RepEnvironment = Environment;
            ParamExportEdi.SqlConnection = SqlConnection;

            //Remplacement de l'extracteur
            ParamExportEdi.IEReplicateur = new mellaNia.Utilitaire.IEReplicateur
                (
                    CronTraitment,
                    SqlConnection,
                    Environment,
                    ""
                );

            //Creation log
            ParamExportEdi.IEReplicateur.LogWriter = new RepGestionBase.Utilitaire.LogWriter(LoadPack.StringFormat("Exportation EDI automatique"), TypeLogApplicatif.Importation);

            //Definiton listes fichiers exportees
            List<string> NameFileCompletList = new List<string>();
            // Index-aligned with NameFileCompletList: that list holds temporary paths, this one
            // holds the names shown to recipients.
            List<string> NameFileList = new List<string>();




            #endregion
            
            try
            {
                #region Traitement Propre
                //On recupere le fichier temp qui aura le nom complet
                string NameFileComplet = ((VNWDaemon)Environment.Daemon).GetNewTmpFilename(); 
                ParamExportEdi.NameFileComplet = NameFileComplet;

                // Any other TypeExportEdit leaves this null, so InitEDI throws and the catch below
                // logs the failure.
                ExportateurEDI Exportateur = null;

                if (_Configuration.TypeExportEdit == TypeExportEdit.Invrpt_35)
                {
                    Exportateur = new ExportateurInvrpt35(ParamExportEdi);
                }
                else if(_Configuration.TypeExportEdit == TypeExportEdit.Slsrpt)
                {
                    Exportateur = new ExporteurSlsrpt(ParamExportEdi);
                }


                Exportateur.InitEDI();

                // A zero result adds no file, so the email branch sends nothing while the other
                // branch calls SendFiles with empty arrays.
                if(Exportateur.Export() != 0)
                {
                    NameFileCompletList.Add(NameFileComplet);

                    switch(_Configuration.TypeExportEdit)
                    {
                        case TypeExportEdit.Invrpt_35:
                            // Date and time both come from the single {0} argument, so they
                            // describe the same UTC instant. The result is INVRPT_, then yyyyMMdd,
                            // an underscore, HHmmssfff and .edi.
                            NameFileList.Add(string.Format("INVRPT_{0:yyyyMMdd}_{0:HHmmssfff}.edi", DateTime.UtcNow));
                            break;
                        case TypeExportEdit.Slsrpt:
                            NameFileList.Add(string.Format("SLSRPT_{0:yyyyMMdd}_{0:HHmmssfff}.edi", DateTime.UtcNow));
                            break;
                    }
                }

                //Envoie de fichier a utilisateur
                if (_Configuration.MessageEdi && _Configuration.URL.Protocol == "email")
                {
                    int Index = 0;
                    foreach (string File in NameFileCompletList)
                    {
                        //Envoie de mail
                        List<MailAddress> Mat = new List<MailAddress>();

                        // Addresses are split on semicolons and trimmed. An empty piece, such as
                        // the one after a trailing semicolon, makes the MailAddress constructor
                        // throw, which the outer catch logs.
                        foreach (string mail in _Configuration.EmailAddress.Split(';'))
                        {
                            Mat.Add(new MailAddress(mail.Trim()));
                        }

                        //obcject envoi mail
                        MailMessage Msg = new MailMessage(new MailAddress(Mat[0].Address, LoadPack.Translate("Robot de tâches automatisées")), Mat[0]);

                        // The first address is both the sender, with the robot display name, and
                        // the To recipient; every other entry is added as CC.
                        foreach (MailAddress Item in Mat)
                        {
                            if (Item != Mat[0])
                            {
                                Msg.CC.Add(Item); //ajout adresse email
                            }
                        }

                        //sujet
                        Msg.Subject = _Configuration.EmailSubject + " " + NameFileList[Index];
                        //contenu du mail
                        Msg.IsBodyHtml = false;
                        // ASCII encoding turns any non-ASCII character in the subject or body into
                        // a question mark.
                        Msg.SubjectEncoding = Encoding.ASCII;
                        Msg.BodyEncoding = Encoding.ASCII;

                        //lecture du fichier a envoyer
                        StringBuilder b = new StringBuilder();
                        // The file is read line by line, so its line endings become
                        // Environment.NewLine in the body; the reader is closed even if reading
                        // fails.
                        System.IO.StreamReader sr = new System.IO.StreamReader(File);
                        try
                        {
                            while (!sr.EndOfStream)
                            {
                                b.AppendLine(sr.ReadLine());
                            }
                        }
                        finally
                        {
                            sr.Close();
                        }

                        // The EDI content goes inline as the message body, not as an attachment.
                        Msg.Body = b.ToString();
                        SendEmail(CronTraitment, Msg);

                        //suppression du fichier d'envoi
                        try
                        {
                            // The temporary file is removed once mailed, and a failed delete is
                            // ignored so it cannot fail the task.
                            System.IO.File.Delete(File);
                        }
                        catch { }
                    }
                }
                //envoi de fichier vers un repertoire FTP
                else
                {
                    // For non-email delivery, a short HTML note goes with the files. SendFiles
                    // receives the files as paired path and name arrays, along with the configured
                    // URL and recipients.
                    StringBuilder b = new StringBuilder();

                    b.AppendLine("<p class=\"hello\">");
                    b.AppendLine(LoadPack.Translate("Bonjour,"));
                    b.AppendLine("</p>");

                    b.AppendLine("<p>");
                    b.AppendLine(LoadPack.StringFormat("Vous recevez ce message car vous êtes marqué comme étant le destinataire d'une tâche automatisée {0} consistant à produire un export de données.", LoadPack.ProductName));
                    b.AppendLine("</p>");

                    b.AppendLine("<p>");
                    b.AppendLine(LoadPack.Translate("Cette exportation étant terminée, vous en trouverez, jointe à ce message électronique, une copie au format CSV."));
                    b.AppendLine("</p>");

                    b.AppendLine("<p class=\"sign\">");
                    b.AppendLine(LoadPack.Translate("Le robot de tâches automatisées."));
                    b.AppendLine("</p>");

                    string Suj = _Configuration.EmailSubject;
                    // An empty configured subject is replaced by a translated default.
                    if (Suj == string.Empty)
                        Suj = LoadPack.Translate("Exportation de données EDI terminée");

                    SendFiles
                        (
                        CronTraitment,
                        SqlConnection,
                        _Configuration.URL,
                        _Configuration.EmailAddress,
                        NoProfil,
                        "",
                        Suj,
                        b.ToString(),
                        NameFileCompletList.ToArray(),
                        NameFileList.ToArray(),
                        true,
                        false
                        );

                }
                #endregion
            }

                //DEBUT BLOC EXCEPTION
            catch (Exception _ex)
            {
                // Logging the exception instead of rethrowing lets the log-level check below
                // report the failure.
                ParamExportEdi.IEReplicateur.WriteException(_ex);
            }
            //FIN BLOC EXCEPTION
            finally //DEBUT FINALLY
            {
                // The log is written whether or not the export succeeded, before it is read back
                // below.
                ParamExportEdi.IEReplicateur.WriteLog(CronTraitment);
            }//FIN FINALLY






            //DEBUT RETOUR LOG

            //si le log est en erreur
            if (ParamExportEdi.IEReplicateur.LogWriter.NiveauErreur != Typeligne.Information)
            {
                // Any level other than Information marks the cron run as failed.
                OutArgs.IsError = true;
            }

            //generation du log
            FilterBalise filtre = new FilterBalise(CronTraitment, SqlConnection, Environment.UserParams, Environment.UserRights, "");
            filtre.HyperLiens = false;

            // The log is reloaded by its applicative log number, so the attachment reflects what
            // was written above.
            LogWriter logwriter = LogWriter.Read(CronTraitment, SqlConnection, ParamExportEdi.IEReplicateur._No_LogApplicatif);
            // The HTML is passed through the filter with HyperLiens off, encoded as UTF-16 bytes
            // via Encoding.Unicode, and attached as Journal.html.
            OutArgs.Attachments.Add(RepGestionBase.Utilitaire.IMessage.MetierMsgAttachement.CreateFromBytes(Encoding.Unicode.GetBytes(filtre.Changement(logwriter.GenerationHtml(Environment.UserParams, true))), "Journal.html"));

            //FIN RETOUR LOG
        }

    }
}
