/*
 * Edits the settings of an export task through ICronConfControl. LoadFromString parses the XML
 * into a CronArgsRalvemex, or uses defaults if parsing gives null, and fills the controls from it.
 * SaveToString first checks the store and site pickers, then writes the controls back into that
 * same object and returns its XML, or an empty string when a check fails. SaveToString relies on
 * LoadFromString having run first, because it writes into the object that LoadFromString created.
 */
using System;
using CronDesigner.LocalControls;
using RepGestionBase.Utilitaire.TacheCron;
using TemplateObjet;
using MelnoBex;
using evleNex;
using RenraLix;

namespace Ralvemex
{
    /// <summary>
    /// Paramétrage de la tâche "Ralvemex exportation SED" (040 TacheRalvemex) : fichiers à produire
    /// (articles, commandes, transferts, commandes clients), magasin et site exportés, code société,
    /// nombre de jours, code transport, et envoi par courrier, fichier ou FTP.
    /// Les codes transport par transporteur (CodeTransPorts) sont gardés tels qu'ils sont lus.
    /// </summary>
    public class ArgsRalvemex : VUserControl, ICronConfControl
    {
        /// <summary>
        /// Both markers are closed and cleared at the start of each SaveToString call.
        /// </summary>
        private ObnoTor.VCtrlHotSpot _VCtrlHotSpot1;
        private ObnoTor.VCtrlHotSpot _VCtrlHotSpot2;
        private System.ComponentModel.IContainer components;
        private VPanel vPanel1;
        private VTooltip vTooltip1;
        private SendWorkControl sendWorkControl1;
        /// <summary>
        /// This object is shared by LoadFromString and SaveToString. SaveToString updates it in
        /// place, so properties that no control shows keep the values that were loaded.
        /// </summary>
        private CronArgsRalvemex _CronArgsRalvemex;
        private VCheckBox vArticle;
        private VCheckBox vCde;
        private VCheckBox vTransfert;
        private VCheckBox vCdeClient;
        private VTextBox vCodeSociete;
        private VTextBox vCodeTransport;
        private VNumericUpDown vNjour;
        private VLabel vLabel1;
        private VLabel vLabel2;
        private VLabel vLabel3;
        private VLabel vLabel4;
        private VLabel vLabel5;
        private AvRechFile avMagasin;
        private AvRechFile avSite;

        public ArgsRalvemex()
        {
            InitializeComponent();

            // Limits the send control to the three methods that the switches below handle.
            this.sendWorkControl1.ConsiderOnly(SendWorkMethods.Email | SendWorkMethods.File | SendWorkMethods.FTP);
        }

        #region ICronConfControl
        public void LoadFromString(string XML)
        {
            _CronArgsRalvemex = SerializableXml<CronArgsRalvemex>.LoadFromXML(XML);

            if (_CronArgsRalvemex == null)
                _CronArgsRalvemex = new CronArgsRalvemex();

            // An unknown protocol falls back to email, the same as "email". Both "ftp" and "pftp"
            // select FTP.
            switch (_CronArgsRalvemex.URL.Protocol)
            {
                case "email":
                default:
                    sendWorkControl1.SelectedMethod = SendWorkMethods.Email;
                    sendWorkControl1.EMail = _CronArgsRalvemex.EmailAddress;
                    sendWorkControl1.Subject = _CronArgsRalvemex.EmailSubject;
                    break;
                case "ftp":
                case "pftp":
                    this.sendWorkControl1.SelectedMethod = SendWorkMethods.FTP;
                    break;
                case "file":
                    this.sendWorkControl1.SelectedMethod = SendWorkMethods.File;
                    this.sendWorkControl1.FilePath = _CronArgsRalvemex.URL.Path;
                    break;
            }

            // This runs for every method after the switch, so the FTP case gets its address here.
            this.sendWorkControl1.URLAddress = _CronArgsRalvemex.URL;
            this.sendWorkControl1.Compression = _CronArgsRalvemex.Compression;
            this.vArticle.Checked = _CronArgsRalvemex.ExportArticle;
            this.vCde.Checked = _CronArgsRalvemex.ExportCde;
            this.vTransfert.Checked = _CronArgsRalvemex.ExportTranfert;
            this.vCdeClient.Checked = _CronArgsRalvemex.ExportCdeClient;
            this.vCodeSociete.Text = _CronArgsRalvemex.CodeSociete;
            this.vCodeTransport.Text = _CronArgsRalvemex.CodeTransport;
            this.vNjour.Value = _CronArgsRalvemex.NJour;
            this.avMagasin.Choix = _CronArgsRalvemex.No_Magasin;
            this.avSite.Choix = _CronArgsRalvemex.No_Si_Site;
        }

        public void PostData(string NoProfil)
        {
        }

        public string SaveToString()
        {
            if (_VCtrlHotSpot1 != null)
                _VCtrlHotSpot1.Close();
            _VCtrlHotSpot1 = null;
            if (_VCtrlHotSpot2 != null)
                _VCtrlHotSpot2.Close();
            _VCtrlHotSpot2 = null;

            // Le magasin est requis (articles, commandes et transferts sont lus pour lui) ; le site
            // ne l'est que pour les commandes clients.
            bool mustreturn = false;
            // Both checks run before returning, so each invalid field is marked at once. The site
            // is checked only when customer orders are exported.
            if (!avMagasin.CheckMustExist(true)) mustreturn = true;
            if (vCdeClient.Checked && !avSite.CheckMustExist(true)) mustreturn = true;
            // The empty string reports invalid input. Nothing has been written into
            // _CronArgsRalvemex yet.
            if (mustreturn) return "";

            switch (this.sendWorkControl1.SelectedMethod)
            {
                case SendWorkMethods.File:
                    // The file and email cases change only Protocol, and Path for files, on the
                    // existing URL object, so its other parts stay. FTP replaces the whole URL
                    // with the control's.
                    _CronArgsRalvemex.URL.Protocol = "file";
                    // Separators are stored as '/'. For example, "D:\Export\Sed" is saved as
                    // "D:/Export/Sed".
                    _CronArgsRalvemex.URL.Path = sendWorkControl1.FilePath.Replace('\\', '/');
                    break;
                case SendWorkMethods.FTP:
                    _CronArgsRalvemex.URL = sendWorkControl1.URLAddress;
                    break;
                case SendWorkMethods.Email:
                    _CronArgsRalvemex.URL.Protocol = "email";
                    _CronArgsRalvemex.EmailAddress = this.sendWorkControl1.EMail;
                    _CronArgsRalvemex.EmailSubject = this.sendWorkControl1.Subject;
                    break;
            }

            // This and the fields below are saved whatever send method is chosen.
            _CronArgsRalvemex.Compression = sendWorkControl1.Compression;
            _CronArgsRalvemex.ExportArticle = vArticle.Checked;
            _CronArgsRalvemex.ExportCde = vCde.Checked;
            _CronArgsRalvemex.ExportTranfert = vTransfert.Checked;
            _CronArgsRalvemex.ExportCdeClient = vCdeClient.Checked;
            _CronArgsRalvemex.CodeSociete = vCodeSociete.Text;
            _CronArgsRalvemex.CodeTransport = vCodeTransport.Text;
            _CronArgsRalvemex.NJour = vNjour.ValueInt;
            _CronArgsRalvemex.No_Magasin = avMagasin.Choix;
            _CronArgsRalvemex.No_Si_Site = avSite.Choix;
            return this._CronArgsRalvemex.ToXml();
        }
        #endregion

        #region Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// avMagasin searches the Magasin table and avSite the SiteInternet table. The send control
        /// starts on FTP until LoadFromString selects the saved method.
        /// </summary>
        private void InitializeComponent()
        {
            this.vPanel1 = new MelnoBex.VPanel();
            this.sendWorkControl1 = new CronDesigner.LocalControls.SendWorkControl();
            this.vArticle = new MelnoBex.VCheckBox();
            this.vCde = new MelnoBex.VCheckBox();
            this.vTransfert = new MelnoBex.VCheckBox();
            this.vCdeClient = new MelnoBex.VCheckBox();
            this.vCodeSociete = new MelnoBex.VTextBox();
            this.vCodeTransport = new MelnoBex.VTextBox();
            this.vNjour = new MelnoBex.VNumericUpDown();
            this.avMagasin = new RenraLix.AvRechFile();
            this.avSite = new RenraLix.AvRechFile();
            this.vLabel1 = new MelnoBex.VLabel();
            this.vLabel2 = new MelnoBex.VLabel();
            this.vLabel3 = new MelnoBex.VLabel();
            this.vLabel4 = new MelnoBex.VLabel();
            this.vLabel5 = new MelnoBex.VLabel();
            this.vTooltip1 = new MelnoBex.VTooltip();
            this.vPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // vPanel1
            // 
            this.vPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.vPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.vPanel1.Controls.Add(this.sendWorkControl1);
            this.vPanel1.Controls.Add(this.vArticle);
            this.vPanel1.Controls.Add(this.vCde);
            this.vPanel1.Controls.Add(this.vTransfert);
            this.vPanel1.Controls.Add(this.vCdeClient);
            this.vPanel1.Controls.Add(this.vLabel1);
            this.vPanel1.Controls.Add(this.vCodeSociete);
            this.vPanel1.Controls.Add(this.vLabel2);
            this.vPanel1.Controls.Add(this.vCodeTransport);
            this.vPanel1.Controls.Add(this.vLabel3);
            this.vPanel1.Controls.Add(this.vNjour);
            this.vPanel1.Controls.Add(this.vLabel4);
            this.vPanel1.Controls.Add(this.avMagasin);
            this.vPanel1.Controls.Add(this.vLabel5);
            this.vPanel1.Controls.Add(this.avSite);
            this.vPanel1.Location = new System.Drawing.Point(10, 13);
            this.vPanel1.Name = "vPanel1";
            this.vPanel1.Size = new System.Drawing.Size(685, 640);
            this.vPanel1.TabIndex = 2;
            // 
            // sendWorkControl1
            // 
            this.sendWorkControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.sendWorkControl1.AutoName = true;
            this.sendWorkControl1.Destinataires = "";
            this.sendWorkControl1.EMail = "";
            this.sendWorkControl1.Filename = "Automatique";
            this.sendWorkControl1.FilePath = "";
            this.sendWorkControl1.ForceEtatCompression = false;
            this.sendWorkControl1.Location = new System.Drawing.Point(0, 0);
            this.sendWorkControl1.Name = "sendWorkControl1";
            this.sendWorkControl1.SaisieFilename = false;
            this.sendWorkControl1.SelectedMethod = RepGestionBase.Utilitaire.TacheCron.SendWorkMethods.FTP;
            this.sendWorkControl1.Size = new System.Drawing.Size(369, 340);
            this.sendWorkControl1.Subject = "";
            this.sendWorkControl1.TabIndex = 1;
            // 
            // vArticle, vCde, vTransfert, vCdeClient
            // 
            this.vArticle.Location = new System.Drawing.Point(3, 346);
            this.vArticle.Name = "vArticle";
            this.vArticle.Size = new System.Drawing.Size(180, 21);
            this.vArticle.TabIndex = 2;
            this.vArticle.Text = "Exporter les articles";
            this.vCde.Location = new System.Drawing.Point(190, 346);
            this.vCde.Name = "vCde";
            this.vCde.Size = new System.Drawing.Size(180, 21);
            this.vCde.TabIndex = 3;
            this.vCde.Text = "Exporter les commandes";
            this.vTransfert.Location = new System.Drawing.Point(3, 370);
            this.vTransfert.Name = "vTransfert";
            this.vTransfert.Size = new System.Drawing.Size(180, 21);
            this.vTransfert.TabIndex = 4;
            this.vTransfert.Text = "Exporter les transferts";
            this.vCdeClient.Location = new System.Drawing.Point(190, 370);
            this.vCdeClient.Name = "vCdeClient";
            this.vCdeClient.Size = new System.Drawing.Size(180, 21);
            this.vCdeClient.TabIndex = 5;
            this.vCdeClient.Text = "Exporter les commandes clients";
            // 
            // vLabel1 / vCodeSociete
            // 
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.Location = new System.Drawing.Point(3, 397);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(170, 21);
            this.vLabel1.Text = "Code société";
            this.vLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vCodeSociete.Location = new System.Drawing.Point(193, 397);
            this.vCodeSociete.Name = "vCodeSociete";
            this.vCodeSociete.Size = new System.Drawing.Size(176, 21);
            this.vCodeSociete.TabIndex = 6;
            // 
            // vLabel2 / vCodeTransport
            // 
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.Location = new System.Drawing.Point(3, 424);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(170, 21);
            this.vLabel2.Text = "Code transport";
            this.vLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vCodeTransport.Location = new System.Drawing.Point(193, 424);
            this.vCodeTransport.Name = "vCodeTransport";
            this.vCodeTransport.Size = new System.Drawing.Size(176, 21);
            this.vCodeTransport.TabIndex = 7;
            // 
            // vLabel3 / vNjour
            // 
            this.vLabel3.BackColor = System.Drawing.Color.Transparent;
            this.vLabel3.Location = new System.Drawing.Point(3, 451);
            this.vLabel3.Name = "vLabel3";
            this.vLabel3.Size = new System.Drawing.Size(170, 21);
            this.vLabel3.Text = "Nombre de jours à exporter";
            this.vLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vNjour.Location = new System.Drawing.Point(229, 451);
            this.vNjour.Name = "vNjour";
            this.vNjour.Size = new System.Drawing.Size(140, 21);
            this.vNjour.TabIndex = 8;
            // 
            // vLabel4 / avMagasin
            // 
            this.vLabel4.BackColor = System.Drawing.Color.Transparent;
            this.vLabel4.Location = new System.Drawing.Point(3, 478);
            this.vLabel4.Name = "vLabel4";
            this.vLabel4.Size = new System.Drawing.Size(170, 21);
            this.vLabel4.Text = "Magasin d\'exportation";
            this.vLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.avMagasin.FormSize = new System.Drawing.Size(0, 0);
            this.avMagasin.IgnoreRef = "";
            this.avMagasin.Location = new System.Drawing.Point(193, 478);
            this.avMagasin.Name = "avMagasin";
            this.avMagasin.PreActiveRechereche = false;
            this.avMagasin.Size = new System.Drawing.Size(176, 21);
            this.avMagasin.TabIndex = 9;
            this.avMagasin.TableToUse = RenraLix.AvRechFile.table.Magasin;
            this.avMagasin.Titre = "";
            // 
            // vLabel5 / avSite
            // 
            this.vLabel5.BackColor = System.Drawing.Color.Transparent;
            this.vLabel5.Location = new System.Drawing.Point(3, 505);
            this.vLabel5.Name = "vLabel5";
            this.vLabel5.Size = new System.Drawing.Size(170, 21);
            this.vLabel5.Text = "Site des commandes clients";
            this.vLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.avSite.FormSize = new System.Drawing.Size(0, 0);
            this.avSite.IgnoreRef = "";
            this.avSite.Location = new System.Drawing.Point(193, 505);
            this.avSite.Name = "avSite";
            this.avSite.PreActiveRechereche = false;
            this.avSite.Size = new System.Drawing.Size(176, 21);
            this.avSite.TabIndex = 10;
            this.avSite.TableToUse = RenraLix.AvRechFile.table.SiteInternet;
            this.avSite.Titre = "";
            // 
            // vTooltip1
            // 
            this.vTooltip1.AutoPopDelay = 5000;
            this.vTooltip1.ToolTipTitle = "";
            // 
            // ArgsRalvemex
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.vPanel1);
            this.Name = "ArgsRalvemex";
            this.Size = new System.Drawing.Size(707, 660);
            this.vPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
