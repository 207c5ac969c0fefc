/*
 * Lists application log entries and shows the selected one as HTML in a side browser. On Load, a
 * background Traitment builds the FilterBalise; once it is ready, every HTML or CSV output passes
 * through its Changement, and hyperlinks in the preview are routed to it. Selecting a row reads
 * that log in the background with LogWriter.Read and renders it. The Utilitaires menu prints,
 * prints for fax, exports to HTML or CSV, or mails the selected logs. Database and mail work runs
 * inside a Traitment's TraitmentProc, and its results are applied in TraitmentComplete. The public
 * ControlErreur methods let other windows open this list on a log that an operation produced.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;

using TemplateObjet;
using TemplateObjet.ParamsControl;
using ObnoTor;
using Listes;
using Browse;
using MelnoBex;

using RepGestionBase;
using RepGestionBase.Replication;
using RepGestionSQL;
using LienSGBDM;
using JaldaNex;
using Parametre;
using LoadResources;
using DesignProgress;
using RepGestionBase.Utilitaire;
using static RepCommon.ProcedureFormatage;
using RepClient;
using logger;

namespace LogApplicatif
{
    public partial class ListeLog : VForm
    {
        /// <summary>
        /// Column whose cells are drawn by the enum style procedure set in the constructor.
        /// </summary>
        private Browse.BrowseColumnHeader btype;
        /// <summary>
        /// Stays null until the background work started in ListeLog_Load succeeds. Code that
        /// renders or follows links checks it first, because rendering needs it.
        /// </summary>
        private FilterBalise _FilterBalise;
        /// <summary>
        /// The log shown in the preview, set by _Load. Single-selection print and export reuse it
        /// instead of reading the database again.
        /// </summary>
        private LogWriter _LogWriter;
        /// <summary>
        /// Stream that holds the HTML attachment of the support mail. It stays open until the send
        /// finishes, and the mail's Finish handler closes it.
        /// </summary>
        private MemoryStream _Html;
        /// <summary>
        /// Cached ordinal of the "flag" column. TransformeGT looks it up while the value is still
        /// zero and reuses it on later rows.
        /// </summary>
        private int _pos;
        /// <summary>
        /// Column whose cells are formatted by Transformedate.
        /// </summary>
        private BrowseColumnHeader bdate;

        /// <summary>
        /// Serveur SMTP par lequel part le rapport envoyé au support (the client's machine setting
        /// ParamsServeurSMTPSupport, applied at login by 050's MasterPlugin).
        /// </summary>
        public static string ServeurSMTPSupport = "mail.support.example";

        /// <summary>
        /// Builds the form and wires the list's display hooks, images and tooltips. It then gives
        /// edit rights to the list only when the current rights contain the delete right.
        /// </summary>
        public ListeLog()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Type cells are shown through the TypeLogApplicatif enum procedure. Date cells go
            // through Transformedate.
            btype.procStyle = CEnum<TypeLogApplicatif>.PEnum;
            bdate.procStyle = Transformedate;

            // Right-clicking the form opens the same menu as the Utilitaires button.
            ContextMenu = vMenu;

            // Added in this order so the images get indices 0 to 3, which are the ImageIndex
            // values of the four row styles set in InitializeComponent.
            ListeImage.Images.Add(LoadPack.Images("MiseJourOK"));
            ListeImage.Images.Add(LoadPack.Images("Warning"));
            ListeImage.Images.Add(LoadPack.Images("Error"));
            ListeImage.Images.Add(LoadPack.Images("CriticalError"));

            // The tooltip uses the same four images, one line for each status.
            bdate.InfoToolTip = LoadPack.Translate("?IMG<MiseJourOK> " +
                "Tout est bon!\n" +
                "?IMG<Warning> Le traitement s'est bien déroulé mais des alertes utilisateur ont été générées\n" +
                "?IMG<Error> Le traitement s'est mal déroulé et a géréré au moins une erreur\n" +
                "?IMG<CriticalError> Le traitement a généré une erreur critique");
            // TransformeGT runs once per row read and picks that row's appearance from the flag
            // value.
            browse1.procGT = TransformeGT;
            // Passes "m" and "s" as aliases. They must match the aliases that SqlAddTable gives
            // the magasin and societe tables.
            Browse.AutoFormat.ForceFormat(bMagasin, Browse.FormatHeaderType.Magasin, new string[] { "m", "s" });

            // par défaut lecture seule dans les listes
            browse1.AutorisationDeModification = SGBDM.Replicateur.CurrentRights.ContainsAll(CSTRights.LogApplicatif_Delete);
        }

        #region Méthodes standards

        /// <summary>
        /// Does nothing in design mode. Otherwise it reruns the selection handler so the preview
        /// matches the selected row, then calls the base refresh.
        /// </summary>
        public override void UpdateIU()
        {
            if (Parametre.Params.DesignMode)
                return;
            browse1_SelectedIndexChanged(this, EventArgs.Empty);
            base.UpdateIU();
        }

        /// <summary>
        /// Sets the appearance of the row just added (the last item) from the bits of its "flag"
        /// column.
        /// </summary>
        private void TransformeGT(IDataReader Reader, int l, BrowseColumnHeader[] TmpTableColAdd, BListViewItemCollection items)
        {
            if (_pos == 0)
            {
                _pos = Reader.GetOrdinal("flag");
            }
            // Keeps the low six bits of the flag and adds 2. For example, a flag of 65 gives 65 &
            // 63 = 1, so the appearance is 3.
            items[items.Count - 1].data[0].Apparence = (Reader.GetInt32(_pos) & 63) + 2;
        }

        /// <summary>
        /// Formats the first value of the row as a short date plus a long time, using the current
        /// culture.
        /// </summary>
        private string Transformedate(ParamsValues UserParam, object[] Reader)
        {
            DateTime time = Convert.ToDateTime(Reader[0]);
            // ToLocalTime treats a value whose Kind is Unspecified as UTC, so stored times are
            // shifted into the machine's time zone.
            return string.Format("{0:d} {0:T}", time.ToLocalTime());
        }
        #endregion

        #region Méthodes d'évènements

        /// <summary>
        /// Loads the preview only when there is a valid selection and the filter is ready. In every
        /// other case the preview is cleared.
        /// </summary>
        private void browse1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (browse1.SelectValide())
            {
                if (_FilterBalise != null)
                {
                    _Load((string)browse1.ChampDeReference);
                }
                else // normalement traité dans le load
                {
                    // The filter is not built yet. ListeLog_Load loads the selection itself once
                    // the filter is ready.
                    vWebBrowser1.DocumentText = "";
                }
            }
            else
            {
                vWebBrowser1.DocumentText = "";
            }
        }

        private void vClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Opens the menu just below the button, in the form's coordinates.
        /// </summary>
        private void vButton1_Click(object sender, EventArgs e)
        {
            // Menu d'édition
            vMenu.Show(this, new Point(vButton1.Location.X, vButton1.Location.Y + vButton1.Size.Height));
        }

        /// <summary>
        /// Printing one log prints the visible preview. Printing several logs builds one combined
        /// HTML in the background and prints it in a hidden browser.
        /// </summary>
        private void vMenuItemPrint_Click(object sender, EventArgs e)
        {
            if (printDialog1.ShowDialog(this) == DialogResult.OK)
            {
                // Repaints the form after the print dialog closes, before any printing starts.
                Refresh();
                string[] selectedLogs = browse1.GetSelectedNoInterne();
                if (selectedLogs.Length == 1)
                {
                    if (_LogWriter != null)
                    {
                        // The preview already holds this log's HTML, filled in by _Load, so it is
                        // printed directly.
                        vWebBrowser1.Print();
                    }
                }
                else if (selectedLogs.Length > 1)
                {
                    string HTML = string.Empty;
                    Traitment t = new Traitment();

                    // The HTML is built inside the background procedure. It is printed only from
                    // the completion handler, after the text is ready.
                    t.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
                    {
                        HTML = GetHTMLForNoLog(selectedLogs, Source);
                    };
                    t.TraitmentComplete += delegate(Traitment Source, Exception Error, ref bool ExceptionHandled)
                    {
                        PrintWithHTML(HTML, false);
                    };
                    t.BeginExecute(FindForm());
                }
            }
        }

        /// <summary>
        /// Reads each log with one SQLDirectReader and joins their HTML into one document, which is
        /// then passed through Changement. It needs _FilterBalise to be set. With no log numbers it
        /// filters an empty string.
        /// </summary>
        private string GetHTMLForNoLog(string[] NoLogs, Traitment Source, bool Fax = false)
        {
            StringBuilder HTMLOut = new StringBuilder();
            SQLDirectReader rl = new SQLDirectReader(SGBDM.ListeConnexions);
            rl.RawTraitement += delegate(SQLDirectReader Reader)
            {
                for (int i = 0; i < NoLogs.Length; i++)
                {
                    LogWriter Log = LogWriter.Read(Reader, NoLogs[i]);
                    // For a fax, each log gets the black style before its HTML is generated.
                    if (Fax)
                        Log.BlackCSS(CurrentUser.Params);
                    // The first and last flags tell GenerationHtml where each log sits in the
                    // combined output.
                    bool IsFirst = i == 0;
                    bool IsLast = i == NoLogs.Length - 1;

                    HTMLOut.Append(Log.GenerationHtml(CurrentUser.Params, false, IsFirst, IsLast));
                }
            };
            rl.Execute(Source);
            return _FilterBalise.Changement(HTMLOut.ToString());
        }

        /// <summary>
        /// Prints HTML through a new hidden browser. The print starts only in DocumentCompleted,
        /// because setting DocumentText loads the page asynchronously.
        /// </summary>
        private void PrintWithHTML(string HTMLOut, bool Fax)
        {
            VWebBrowser browser = new VWebBrowser();
            browser.Visible = false;
            // In fax mode the displayed log is switched to the black style for the length of this
            // call.
            if (Fax && _LogWriter != null)
            {
                _LogWriter.BlackCSS(CurrentUser.Params);
            }
            browser.DocumentText = HTMLOut;
            // The handler is attached after DocumentText is set. It still fires, because the load
            // completes later, through the message loop.
            browser.DocumentCompleted += delegate(object sender2, WebBrowserDocumentCompletedEventArgs e2)
            {
                ((VWebBrowser)sender2).Print();
            };
            // Restores the normal style of the displayed log. This also covers the single-log fax
            // path, which set the black style before calling this method.
            if (Fax && _LogWriter != null)
            {
                _LogWriter.NormalCSS(CurrentUser.Params);
            }
        }

        /// <summary>
        /// Same flow as normal printing, but with black styles. The single-log case prints a new
        /// rendering instead of the visible preview.
        /// </summary>
        private void vMenuItemFaxPrint_Click(object sender, EventArgs e)
        {
            if (printDialog1.ShowDialog(this) == DialogResult.OK)
            {
                Refresh();
                string[] selectedLogs = browse1.GetSelectedNoInterne();
                if (selectedLogs.Length == 1)
                {
                    if (_LogWriter != null)
                    {
                        _LogWriter.BlackCSS(CurrentUser.Params);
                        // Renders the current log again with the black style and filters it, then
                        // hands it to PrintWithHTML, which restores the normal style afterwards.
                        PrintWithHTML(_FilterBalise.Changement(_LogWriter.GenerationHtml(CurrentUser.Params)), true);
                    }
                }
                else if (selectedLogs.Length > 1)
                {
                    string HTML = string.Empty;
                    Traitment t = new Traitment();

                    t.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
                    {
                        HTML = GetHTMLForNoLog(selectedLogs, Source, true);
                    };
                    t.TraitmentComplete += delegate(Traitment Source, Exception Error, ref bool ExceptionHandled)
                    {
                        PrintWithHTML(HTML, true);
                    };
                    t.BeginExecute(FindForm());
                }
            }
        }

        /// <summary>
        /// File.Create overwrites any existing file. The text is written as UTF-8 bytes, and the
        /// stream is closed even if writing fails.
        /// </summary>
        private void SaveAsHTMLFile(string Path, string HTML)
        {
            FileStream file = null;
            try
            {
                file = File.Create(Path);
                byte[] bHTML = Encoding.UTF8.GetBytes(HTML);
                file.Write(bHTML, 0, bHTML.Length);
            }
            finally
            {
                if (file != null)
                    file.Close();
            }
        }

        /// <summary>
        /// Uses its own SaveFileDialog, not saveFileDialog1. One selected log is written straight
        /// from the preview's LogWriter. Several logs are read and written in the background.
        /// </summary>
        private void vMenuItemToHTML_Click(object sender, EventArgs e)
        {
            string[] selectedLogs = browse1.GetSelectedNoInterne();
            if (selectedLogs.Length > 0)
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = "Page web|*.html";
                sfd.FileName = "Journaux du système.html";
                sfd.Title = LoadResources.LoadPack.Translate("Enregistrer les journaux du système");

                if (sfd.ShowDialog(FindForm()) == DialogResult.OK)
                {
                    if (selectedLogs.Length == 1)
                    {
                        if (_LogWriter != null)
                        {
                            // If the preview log was never loaded (_LogWriter is null), nothing is
                            // written.
                            SaveAsHTMLFile(sfd.FileName, _FilterBalise.Changement(_LogWriter.GenerationHtml(CurrentUser.Params, false)));
                        }
                    }
                    else if (selectedLogs.Length > 1)
                    {
                        string HTML = string.Empty;
                        Traitment t = new Traitment();

                        t.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
                        {
                            HTML = GetHTMLForNoLog(selectedLogs, Source);
                        };
                        t.TraitmentComplete += delegate(Traitment Source, Exception Error, ref bool ExceptionHandled)
                        {
                            // The file is written only when the read succeeded and produced some
                            // HTML.
                            if (Error == null && HTML != string.Empty)
                                SaveAsHTMLFile(sfd.FileName, HTML);
                        };
                        t.BeginExecute(FindForm());
                    }
                }
            }
        }

        /// <summary>
        /// After confirmation, builds a support mail in the background. It holds the selected logs
        /// as an HTML attachment, client and licence details, and a system report.
        /// </summary>
        private void vMenuItemToMail_Click(object sender, EventArgs e)
        {
            string[] selectedLogs = browse1.GetSelectedNoInterne();
            if (selectedLogs.Length == 0)
            {
                return;
            }

            // Confirmation
            if (MessageBox.Show(this, LoadResources.LoadPack.StringFormat("Vous êtes sur le point d'envoyer un rapport de problème à {0}. ", LoadResources.LoadPack.PublisherName) +
                LoadResources.LoadPack.Translate("Avec ce rapport seront transmis la copie du fichier \"log\" sélectionnée ainsi que le relevé des informations systèmes. ") +
                LoadResources.LoadPack.Translate("Souhaitez-vous continuer ?"), LoadResources.LoadPack.Translate("Attention!"),
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {

                Traitment Trait = new Traitment();
                Trait.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
                {
                    try
                    {
                        System.Net.Mail.MailMessage Message = new System.Net.Mail.MailMessage();
                        // Builds the attachment separately. If it fails, the catch below closes
                        // the stream, and the message is still sent without the log.
                        Message.Attachments.Clear();

                        try
                        {
                            // 1 ) Création du fichier
                            _Html = new MemoryStream();
                            StreamWriter SWHtml = null;
                            try
                            {
                                SWHtml = new StreamWriter(_Html);
                                // modif le 11/12/2008 pour filtrer les balises!!!
                                SWHtml.Write(_FilterBalise.Changement(GetHTMLForNoLog(selectedLogs, Source)));
                                SWHtml.Flush();
                            }
                            catch (Exception Ex)
                            {
                                throw Ex;
                            }
                            // Rewinds the stream after the flush so the attachment is read from
                            // its start.
                            _Html.Seek(0, SeekOrigin.Begin);

                            // 2) Ajout du fichier en pièce jointe 
                            Message.Attachments.Add(new System.Net.Mail.Attachment(
                                _Html, "Log.html"));
                        }
                        catch
                        {
                            if (_Html != null)
                                _Html.Close();
                            _Html = null;
                        }

                        // 3) Paramètrage du message
                        Message.BodyEncoding = System.Text.Encoding.UTF8;
                        Message.Subject = LoadResources.LoadPack.StringFormat(
                            "Rapport des traitements de {0}", LoadResources.LoadPack.ProductName);
                        Message.To.Add(LoadResources.LoadPack.SupportEmail);
                        Message.Body = "";
                        Message.Body += "--- Client ---\r\n";
                        // Client details are added only when the Connected bit is set in
                        // LinkState. Otherwise the body shows "n/a" for the licence.
                        if ((SGBDM.Replicateur.LinkState & RepClient.Constantes.RepLinkStatus.Connected) > 0)
                        {
                            Message.Body += string.Format("Licence ID : {0}\r\n", SGBDM.Replicateur.CurrentLicence.LicenceID);
                            Message.Body += string.Format("Nom du client : {1} / {0}\r\n",
                                SGBDM.Replicateur.CurrentLicence.Name, SGBDM.Replicateur.CurrentUser.Name);
                            Message.Body += string.Format("Jeton utilisé : {0} sur le NUR {1}\r\n",
                                SGBDM.Replicateur.CurrentUser.ProfilToken.ToString(), SGBDM.Replicateur.CurrentService.NUR);
                        }
                        else
                        {
                            Message.Body += string.Format("Licence ID : n/a");
                        }
                        Message.Body += "\r\n--- Problème ---\r\n";
                        Message.Body += LoadResources.LoadPack.Translate("Voir log si join");
                        Message.Body += "\r\n";
                        Message.Body += "--- Relevé d'informations systèmes ---\r\n";

                        // ajout des informations systèmes
                        StringBuilder body = new StringBuilder();
                        // Any failure while collecting system data is swallowed. The body then
                        // keeps only the lines appended before the failure.
                        try
                        {
                            SystemInformations infos = SystemInformations.Collect();
                            GC.Collect();
                            body.Append("---- ");
                            body.Append(LoadResources.LoadPack.Translate("Environnement"));
                            body.AppendLine(" ----");

                            body.AppendLine(LoadResources.LoadPack.StringFormat("Version OS : {0}", infos.OSVersion.ToString()));
                            body.AppendLine(LoadResources.LoadPack.StringFormat("Version Framework : {0}", infos.FrameworkVersion.ToString()));
                            body.AppendLine(LoadResources.LoadPack.StringFormat("Nom Netbios de la machine : {0}", infos.sMachineName));
                            body.AppendLine(LoadResources.LoadPack.StringFormat("Démarée depuis : {0}h {1}m {2}s",
                                infos.tsDuration.Hours, infos.tsDuration.Minutes, infos.tsDuration.Seconds));

                            body.AppendLine();
                            body.Append("---- ");
                            body.Append(LoadResources.LoadPack.Translate("Mémoire"));
                            body.AppendLine(" ----");
                            body.AppendLine(LoadResources.LoadPack.StringFormat("Mémoire physique disponible : {0} Mégas.", infos.PhysicalMemory.ToString()));
                            body.AppendLine(LoadResources.LoadPack.StringFormat("Mémoire swap occupée : {0:F2} %.", infos.lSwapUsedMemory));
                            // Divides a byte count by 1,000,000, so 250,000,000 bytes are shown as
                            // 250.
                            body.AppendLine(LoadResources.LoadPack.StringFormat("Mémoire occupée par {1} : {0} Mégas.",
                                (infos.lAllocatedRensarenMemory / 1000000).ToString(), LoadResources.LoadPack.ProductName));

                            body.AppendLine();
                            body.Append("---- ");
                            body.Append(LoadResources.LoadPack.Translate("Disques"));
                            body.AppendLine(" ----");
                            // Divides by 1000 to go from megas to gigas, so 512000 is shown as
                            // 512.
                            body.AppendLine(LoadResources.LoadPack.StringFormat("Taille des disques : {0} Gigas.", (infos.lDisksSize / 1000).ToString()));
                            body.AppendLine(LoadResources.LoadPack.StringFormat("Place disponible pour l'application : {0} Mégas.", infos.lAppDiskSpace));
                            body.AppendLine(LoadResources.LoadPack.StringFormat("Place disponible pour tmp : {0} Mégas.", infos.lTmpDiskSpace));

                            body.AppendLine();
                            body.Append("---- ");
                        }
                        catch { }

                        Message.Body += body.ToString();

                        // 4) Envoi du message
                        SendInternetMail mail = new SendInternetMail(ServeurSMTPSupport, SGBDM.Replicateur.CurrentUser.Email);
                        // The window closes only when the send succeeds. The attachment stream is
                        // closed in both cases.
                        mail.Finish += delegate(Traitment Source2, Exception Error, ref bool ExceptionHandled)
                        {
                            if (Error == null)
                            {
                                Close();
                            }
                            if (_Html != null)
                                _Html.Close();
                        };
                        mail.Send(this, Message);
                    }
                    catch (Exception Err)
                    {
                        // An error while building or sending the mail is logged as a warning.
                        // Nothing is shown to the user.
                        RensarenLogs.logs.AddEntry(LogType.Warning, Err);
                    }
                };
                Trait.BeginExecute(FindForm());
            }
        }

        /// <summary>
        /// Permet de contrôler une erreur remontée.
        /// </summary>
        /// <param name="Message">Le message retourné par le serveur</param>
        /// <param name="Form">La fenêtre parente de toutes fenêtres yant des choix ou l'affichage d'erreurs</param>
        /// <param name="BClose">A true si on veut fermer la fenêtre dans le cas ou un journal est proposé, false sinon</param>
        public void ControlErreur(RepMessage Message, Form Form, bool BClose)
        {
            // Parses the XML in StrErr and hands the result to the overload that takes NoReturns.
            NoReturns noReturns = NoReturns.LoadFromXML(Message.StrErr);
            ControlErreur(noReturns, Form, BClose);
        }

        /// <summary>
        /// Permet de contrôler une erreur remontée.
        /// </summary>
        /// <param name="noReturns">Les retours du serveur</param>
        /// <param name="Form">La fenêtre parente de toutes fenêtres yant des choix ou l'affichage d'erreurs</param>
        /// <param name="BClose">A true si on veut fermer la fenêtre dans le cas ou un journal est proposé, false sinon</param>
        public void ControlErreur(NoReturns noReturns, Form Form, bool BClose)
        {
            // Does nothing when there is no "logapplicatif" return. A return without a Tag counts
            // as Information.
            NoReturn noRetour = noReturns.ReturnNoReturn("logapplicatif");
            if (noRetour != null)
            {
                if (noRetour.Tag == null)
                    noRetour.Tag = Typeligne.Information;
                ControlErreur(noReturns.ReturnNo_Interne("logapplicatif"), (Typeligne)noRetour.Tag, Form, BClose);
            }
        }

        /// <summary>
        /// Anything above Information goes to the error prompt. Otherwise the user is asked whether
        /// to view the log, with No as the default button.
        /// </summary>
        public void ControlErreur(string No_Log, Typeligne Typeligne, Form Form, bool BClose)
        {
            if (Typeligne > Typeligne.Information)
            {
                DisplayJournalForWarnings(No_Log, Form, BClose);
            }
            else
            {
                if (MessageBox.Show(Form, 
                    LoadPack.Translate("Traitement terminé avec succès! Voulez-vous consulter le journal du traitement?"),
                    LoadPack.Translate("Traitement terminé"), MessageBoxButtons.YesNo, MessageBoxIcon.Information,
                    MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // Preselects the log so the list opens on it, then shows this window owned by
                    // the caller.
                    browse1.SelectReference = No_Log;
                    if (BClose)
                    {
                        // With BClose, the owner is closed when this window hands control back,
                        // through ListeLog_ApresParentReactive.
                        ApresParentReactive += ListeLog_ApresParentReactive;
                    }
                    ShowOwned(Form);
                }
                else
                {
                    // When the user declines, the caller's window is closed right away if BClose
                    // is set.
                    if (BClose)
                        Form.Close();
                }
            }
        }

        /// <summary>
        /// Silent on success: the prompt appears only for levels above Information.
        /// </summary>
        public void ControlErreurOnlyOnError(string No_Log, Typeligne Typeligne, Form Form, bool BClose)
        {
            // Si erreur en mode fatal
            if (Typeligne > Typeligne.Information)
                DisplayJournalForWarnings(No_Log, Form, BClose);
        }

        /// <summary>
        /// Asks, with Yes as the default, whether to open the log. On Yes it selects the log and
        /// shows this window owned by the given form. With bClose, the owner is closed when this
        /// window hands control back.
        /// </summary>
        public void DisplayJournalForWarnings(string noLog, Form owner, bool bClose)
        {
            if (MessageBox.Show(owner, LoadPack.Translate(
            "Le traitement demandé a provoqué des erreurs! Voulez-vous consulter le journal du traitement?"),
            LoadPack.Translate("Vérification"), MessageBoxButtons.YesNo, MessageBoxIcon.Error,
            MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                browse1.SelectReference = noLog;
                if (bClose)
                {
                    ApresParentReactive += ListeLog_ApresParentReactive;
                }
                ShowOwned(owner);
            }
        }

        /// <summary>
        /// Subscribed only when the caller asked to be closed.
        /// </summary>
        void ListeLog_ApresParentReactive(object sender, EventArgs e)
        {
            // la fenêtre parent est fermée despuis qu'on affiche le journal donc on ferme aussi
            // ShowOwned disabled the owner until this window closes, and Mono ignores Close() on a
            // disabled window: it is enabled first.
            Owner.Enabled = true;
            Owner.Close();
        }

        /// <summary>
        /// Writes every selected log into one CSV file in the background and counts progress one
        /// log at a time.
        /// </summary>
        private void vMenuAllExport_Click(object sender, EventArgs e)
        {
            string[] selectedLogs = browse1.GetSelectedNoInterne();
            if (selectedLogs.Length > 0)
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = "Export log|*.csv";
                sfd.FileName = "Journaux du système.csv";
                sfd.Title = LoadResources.LoadPack.Translate("Enregistrer les journaux du système");

                if (sfd.ShowDialog(FindForm()) == DialogResult.OK)
                {
                    Traitment trait = new Traitment();
                    // One progress step whose total is the number of selected logs. The loop below
                    // adds one per log written.
                    trait.Stats.ClearSteps();
                    trait.Stats.AddStep(new ProgressStep(LoadResources.LoadPack.Translate("Exportation"), LoadResources.LoadPack.Translate("Traitement")));
                    trait.Stats.ChangeToStep(0, selectedLogs.Length);
                    trait.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
                    {
                        // Overwrites the file (append is false) and writes UTF-8. The writer is
                        // closed in finally even if reading fails.
                        StreamWriter file = new StreamWriter(sfd.FileName, false, System.Text.Encoding.UTF8);
                        try
                        {
                            SQLDirectReader rl = new SQLDirectReader(SGBDM.ListeConnexions);
                            rl.RawTraitement += delegate(SQLDirectReader Reader)
                            {
                                for (int i = 0; i < selectedLogs.Length; i++)
                                {
                                    LogWriter Log = LogWriter.Read(Reader, selectedLogs[i]);
                                    List<String> CSV = Log.GenerationCSV(CurrentUser.Params);
                                    foreach (string _csv in CSV)
                                    {
                                        // Each CSV line goes through the filter on its own before
                                        // it is written.
                                        file.WriteLine(_FilterBalise.Changement(_csv));
                                    }

                                    trait.Stats.CurrentNbMade++;
                                }
                            };
                            rl.Execute(Source);
                        }
                        finally
                        {
                            file.Close();
                        }
                    };
                    trait.TraitmentComplete += delegate(Traitment Source, Exception Error, ref bool ExceptionHandled)
                    {
                        if (Error == null)
                            MessageBox.Show(FindForm(), LoadPack.Translate("Terminé"));
                    };
                    trait.BeginExecute(FindForm());
                }
            }
        }

        /// <summary>
        /// Builds the FilterBalise from the database in the background. It is stored only when no
        /// error occurred, and then the current selection is loaded.
        /// </summary>
        private void ListeLog_Load(object sender, EventArgs e)
        {
            RepGestionBase.Utilitaire.FilterBalise filterbalise = null;
            Traitment rep = new Traitment();
            rep.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
            {
                SQLDirectReader rl = new SQLDirectReader(SGBDM.ListeConnexions);
                rl.RawTraitement += delegate(SQLDirectReader Reader)
                {
                    filterbalise = new RepGestionBase.Utilitaire.FilterBalise(Reader, CurrentUser.Params, SGBDM.Replicateur.CurrentRights, Application.StartupPath);
                };
                rl.Execute(Source);
            };
            rep.TraitmentComplete += delegate(Traitment Source, Exception Error, ref bool ExceptionHandled)
            {
                if (Error == null)
                {
                    _FilterBalise = filterbalise;
                    if (browse1.SelectValide())
                    {
                        _Load((string)browse1.ChampDeReference);
                    }
                }
            };
            rep.BeginExecute(this);
        }

        /// <summary>
        /// Clears the preview, then loads the selection if the filter is already available.
        /// Otherwise ListeLog_Load does it when its work completes.
        /// </summary>
        private void ListeLog_Shown(object sender, EventArgs e)
        {
            vWebBrowser1.DocumentText = "";

            if (browse1.SelectValide())
            {
                if (_FilterBalise != null)
                {
                    _Load((string)browse1.ChampDeReference);
                }
                else // normalement traité dans le load
                {
                    vWebBrowser1.DocumentText = "";
                }
            }
            else
            {
                vWebBrowser1.DocumentText = "";
            }
        }

        /// <summary>
        /// Setting DocumentText navigates to about:blank, so that navigation is allowed. Any other
        /// URL is passed to the filter's link handling and cancelled, so the preview never leaves
        /// the log.
        /// </summary>
        private void vWebBrowser1_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            if (e.Url.AbsoluteUri != "about:blank")
            {
                if (_FilterBalise != null)
                {
                    _FilterBalise.GestionHyperLiens(e.Url);
                }
                // On annule la navigation dans tous les cas
                e.Cancel = true;
            }
        }
        #endregion

        #region Méthodes propres

        /// <summary>
        /// Reads one log in the background. On success, with the filter ready, it stores the log in
        /// _LogWriter and renders its filtered HTML. On error it clears _LogWriter but leaves the
        /// preview as it was.
        /// </summary>
        private void _Load(string No_Log)
        {
            LogWriter logWriter = null;
            Traitment rep = new Traitment();
            rep.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
            {
                SQLDirectReader rl = new SQLDirectReader(SGBDM.ListeConnexions);
                rl.RawTraitement += delegate(SQLDirectReader Reader)
                {
                    logWriter = LogWriter.Read(Reader, No_Log);
                };
                rl.Execute(Source);
            };
            rep.TraitmentComplete += delegate(Traitment Source, Exception Error, ref bool ExceptionHandled)
            {
                if (Error == null)
                {
                    if (_FilterBalise != null)
                    {
                        _LogWriter = logWriter;

                        vWebBrowser1.DocumentText = _FilterBalise.Changement(_LogWriter.GenerationHtml(CurrentUser.Params));
                    }

                }
                else
                {
                    _LogWriter = null;
                }
            };

            rep.BeginExecute(this);
        }


        #endregion
    }
}
