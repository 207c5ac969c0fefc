/*
 * Edits the settings of a scheduled export job. SaveToString collects the SQL query blocks, CSV
 * options, delivery method, an optional forced date and the filters into an ExportCronArgs object
 * and returns it as XML. LoadFromString reverses this and fills the form. _CalculFiltre feeds the
 * filter component with the tables named in the queries; it runs after the query list is rebuilt
 * and again just before saving. Export saves the current form through SaveToString into a
 * distribution file. Import accepts plain XML or a distribution archive, and the "SQL" licence
 * specific controls which files it will load.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using MelnoBex;

using RepGestionBase.Utilitaire.TacheCron;

namespace CronDesigner.CronTabConfControls
{
    /// <summary>
    /// Configuration du module d'Exportation
    /// </summary>
    public partial class ArgsExportConf : MelnoBex.VUserControl, ICronConfControl
    {
        /// <summary>
        /// Replaced on every SaveToString or LoadFromString call, so it holds only the object built
        /// or parsed by the last of those calls.
        /// </summary>
        EditionsSpec.Cron.ExportCronArgs _data;

        public ArgsExportConf()
        {
            InitializeComponent();

            // Par défaut on prend uniquement la fonction SendAlways, toutes les autres on réactivera au besoin
            // Le rapport est toujours généré !
            this.sendWorkControl1.ConsiderOnly( SendWorkMethods.SendAlways );

            // The Import button is left enabled here; vButtonImport_Click does its own licence
            // check.
            if (!LienSGBDM.SGBDM.Replicateur.CurrentLicence.ContainsAllSpecifics("SQL"))
            {
                this.bListRequete.AutorisationDeModification = false;
                this.vTextBoxSQLNext.Enabled = false;
                this.vButtonExport.Enabled = false;
            }
        }

        #region ICronConfControl Membres

        /// <summary>
        /// Ne fait rien
        /// </summary>
        /// <param name="NoProfil"></param>
        public void PostData(string NoProfil)
        {
        }

        /// <summary>
        /// Sauvegarde les données du formulaire dans une chaine de caractère
        /// </summary>
        /// <returns></returns>
        public string SaveToString()
        {
            // Because the object is new, fields not set below (for example EmailAddress when the
            // method is File) keep the defaults of ExportCronArgs, not values from an earlier
            // load.
            _data = new EditionsSpec.Cron.ExportCronArgs();
            bool retour = true;

            // Every check runs even after one fails, so each empty field gets its own marker in
            // the same pass.
            if (this.vTextBoxEncap.Text == "")
            {
                new ObnoTor.VCtrlHotSpot(this.vTextBoxEncap, 150994945);
                retour = false;
            }
            if (this.vTextBoxSep.Text == "")
            {
                new ObnoTor.VCtrlHotSpot(this.vTextBoxSep, 150994945);
                retour = false;
            }

            if (!this.sendWorkControl1.CheckData())
                retour = false;

            // An empty string tells the caller the input is invalid; nothing from the form has
            // been copied into _data at this point.
            if (!retour)
                return "";

            _data.ListRequet = this.bListRequete.Liste;
            _data.OptionEOF = this.vCheckBoxEOF.Checked;
            // Only the first character is kept; the designer's MaxLength of 1 normally makes that
            // the whole text.
            _data.Encapsulateur = Convert.ToChar( this.vTextBoxEncap.Text.Substring(0, 1));
            _data.Separateur = vTextBoxSep.Text;
            _data.TypeEncapsulation = (EditionsSpec.Cron.ExportTypeEncapsulationChamps)avComboBoxEnumEncapsulation.SelectedItem;
            _data.Encodage = (EditionsSpec.Cron.ExportEncodage)avComboBoxEnumEncodage.SelectedItem;
            // The extra SQL is stored as Base64 of its UTF-8 bytes, for example "AB" becomes
            // "QUI="; LoadFromString decodes it the same way.
            _data.b64SqlQueryUnion = Convert.ToBase64String( System.Text.Encoding.UTF8.GetBytes(vTextBoxSQLNext.Text));

            // File and Email only change fields on the existing FTP_URL, while FTP replaces the
            // whole object. LoadFromString chooses the method by the protocol string set here.
            switch (this.sendWorkControl1.SelectedMethod)
            {
                case SendWorkMethods.File:
                    _data.FTP_URL.Protocol = "file";
                    _data.FTP_URL.Path = this.sendWorkControl1.FilePath;
                    break;

                case SendWorkMethods.FTP:
                    _data.FTP_URL = this.sendWorkControl1.URLAddress;
                    break;

                case SendWorkMethods.Email:
                    _data.FTP_URL.Protocol = "email";
                    _data.EmailAddress = this.sendWorkControl1.EMail;
                    _data.EmailSubject = this.sendWorkControl1.Subject;
                    break;
            }

            _data.Name = this.sendWorkControl1.Filename;
            _data.Compression = this.sendWorkControl1.Compression;

            _data.UseDate = this.avDateNull1.IsUsed;
            _data.Date = this.avDateNull1.Date;

            // Recomputed just before XMLFilter is read, so the saved filters follow the current
            // query list.
            _CalculFiltre();
            _data.Filters = this.frontEndFilterComponent1.XMLFilter;

            return _data.ToXml();
        }

        /// <summary>
        /// Calcul le filtre par rapport aux requétes
        /// </summary>
        private void _CalculFiltre()
        {
            // Each block's join text is decoded from Base64 and prefixed with " FROM " so the
            // extractor sees a FROM clause. All tables found are passed to the filter component,
            // with duplicates kept. FilterQuery is still called when the list is empty.
            List<string> lesTable = new List<string>();

            foreach (EditionsSpec.Cron.ExportCronArgs.BlockRequet req in this.bListRequete.Liste)
            {
                Filters.Extractor.TableFromQuery[] cols = Filters.FilterComponent.ExtractTablesFromQuery(" FROM " + System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(req.b64SqlQueryJoin)));
                foreach (Filters.Extractor.TableFromQuery col in cols)
                    lesTable.Add(col.Table);
            }

            this.frontEndFilterComponent1.FilterQuery("FROM " + RepCommon.StringSQL.GenerationIN(lesTable));
        }

        /// <summary>
        /// Charge les paramètres enregistrés
        /// </summary>
        /// <param name="XML"></param>
        public void LoadFromString(string XML)
        {
            // When the XML cannot be parsed, a default object is used so the rest of the method
            // still runs.
            _data = EditionsSpec.Cron.ExportCronArgs.LoadFromXML(XML);
            if (_data == null)
                _data = new EditionsSpec.Cron.ExportCronArgs();

            this.vTextBoxEncap.Text = _data.Encapsulateur.ToString();
            // A separator stored as a numeric character code is turned back into its character,
            // e.g. "59" gives ';'. Text that is not a number throws, is ignored, and stays as it
            // is; an all-digit separator such as "5" is read as code 5.
            try 
            { 
                int tmp = Convert.ToInt16(_data.Separateur);
                _data.Separateur = ((char)tmp).ToString();
            }
            catch {}
            vTextBoxSep.Text = _data.Separateur;

            this.avComboBoxEnumEncapsulation.SelectedItem = _data.TypeEncapsulation;
            this.avComboBoxEnumEncodage.SelectedItem = _data.Encodage;
            this.vCheckBoxEOF.Checked = _data.OptionEOF;

            // "\r\n" is listed before "\n" so Windows line endings leave no stray '\r', and
            // StringSplitOptions.None keeps blank lines.
            this.vTextBoxSQLNext.Lines = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(_data.b64SqlQueryUnion)).Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);

            // The list is rebuilt before the stored XML filter is assigned, so that stored filter
            // is applied last.
            this.bListRequete.Liste = _data.ListRequet;
            this.bListRequete.GeneListeNonThread();

            this.frontEndFilterComponent1.XMLFilter = _data.Filters;

            // The four FTP variants select FTP. "email" and any other value fall back to Email.
            switch (_data.FTP_URL.Protocol)
            {
                case "ftp":
                case "pftp":
                case "ftps":
                case "pftps":
                    this.sendWorkControl1.SelectedMethod = SendWorkMethods.FTP;
                    break;

                case "file":
                    this.sendWorkControl1.SelectedMethod = SendWorkMethods.File;
                    this.sendWorkControl1.FilePath = _data.FTP_URL.Path;
                    break;

                case "email":
                default:
                    this.sendWorkControl1.SelectedMethod = SendWorkMethods.Email;
                    this.sendWorkControl1.EMail = _data.EmailAddress;
                    this.sendWorkControl1.Subject = _data.EmailSubject;
                    break;
            }

            // This runs for every method, so the URL fields are filled in even when File or Email
            // is selected.
            this.sendWorkControl1.URLAddress = _data.FTP_URL;
            
            // An empty stored name keeps the filename the control already holds.
            if (_data.Name != "")
                this.sendWorkControl1.Filename = _data.Name;

            this.sendWorkControl1.Compression = _data.Compression;

            this.avDateNull1.IsUsed = _data.UseDate;
            // When the forced date is not used, the picker shows today instead of the stored date.
            if (this.avDateNull1.IsUsed)
                this.avDateNull1.Date = _data.Date;
            else
                this.avDateNull1.Date = System.DateTime.Today;
        }

        #endregion

        #region Exportation une action


        /// <summary>
        /// Exporte la requête dans un fichier XML
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vButtonExport_Click(object sender, EventArgs e)
        {
            // When validation fails, SaveToString returns "" and that empty text is passed to
            // LoadFromXML. Any exception is logged through AddError and not rethrown.
            try
            {
                if (this.saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    JaldaNex.Distribution.DistributionFile<EditionsSpec.Cron.ExportCronArgs> dataDist =
                            new JaldaNex.Distribution.DistributionFile<EditionsSpec.Cron.ExportCronArgs>(TemplateObjet.SerializableXml<EditionsSpec.Cron.ExportCronArgs>.LoadFromXML(this.SaveToString()));
                    dataDist.Save(this.saveFileDialog1.FileName);
                }
            }
            catch (Exception ex)
            {
                logger.RensarenLogs.logs.AddError(ex);
            }
        }

        /// <summary>
        /// Importe la requête dans un fichier XML ou Base64
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vButtonImport_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    EditionsSpec.Cron.ExportCronArgs data = null;

                    // The plain-XML attempt comes first. The archive reader is tried only when
                    // this parse returns null.
                    using (StreamReader sr = new StreamReader(this.openFileDialog1.FileName))
                    {
                        string XML = sr.ReadToEnd();

                        data = EditionsSpec.Cron.ExportCronArgs.LoadFromXML(XML);

                        if (data != null)
                        {
                            // Plain XML carries no authentication, so it is refused outright
                            // without the "SQL" licence specific.
                            if (!LienSGBDM.SGBDM.Replicateur.CurrentLicence.ContainsAllSpecifics("SQL"))
                                throw new Exception("Vous n'avez pas l'autorisation de lire ce type de fichier !");

                            // The same text is parsed again by LoadFromString, which also replaces
                            // _data.
                            this.LoadFromString(XML);
                        }
                    }
                    // Still null only when the file did not parse as plain XML.
                    if (data == null)
                    {
                        // Fichier Base64
                        JaldaNex.Distribution.DistributionFile<EditionsSpec.Cron.ExportCronArgs> dataDist =
                            JaldaNex.Distribution.DistributionFile<EditionsSpec.Cron.ExportCronArgs>.ImportFromStdAuthArchiveXml(this.openFileDialog1.FileName);

                        if (dataDist != null)
                        {
                            data = dataDist.Data;
                            // An archive is accepted when the licence has the "SQL" specific or
                            // when the archive is authenticated.
                            if (!(LienSGBDM.SGBDM.Replicateur.CurrentLicence.ContainsAllSpecifics("SQL")) && !(dataDist.IsAuthentified))
                                throw new JaldaNex.Distribution.SignatureException();

                            if (data != null)
                                this.LoadFromString(data.ToXml());
                        }
                    }

                    // Also reached when an archive opens but its Data is null. Like every
                    // exception here, the message is only logged.
                    if (data == null)
                        throw new Exception(LoadResources.LoadPack.Translate("Le fichier que vous essayez d'importer n'est pas au bon format !"));
                }
            }
            catch (Exception ex)
            {
                logger.RensarenLogs.logs.AddError(ex);
            }
        }

        #endregion
        /// <summary>
        /// création du context
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listeAvecBouton1_EventCreation(object sender, Listes.BrowseEventDataArgs e)
        {
            // The designer wires this one handler to the creation, modification, deletion and
            // selection events of the list, so each of them gets the current query list as its
            // context.
            e.BrowseContext = bListRequete.Liste;
        }

        /// <summary>
        /// Calcul les filtres
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bListRequete_ApresConstructionListe(object sender, Listes.EventBrowseArgs e)
        {
            // Keeps the filter component in step with the query list each time the list is
            // rebuilt.
            this._CalculFiltre();
        }
    }
}
