/*
 * Edits the settings of a scheduled sales export and hands them back as XML. LoadFromString turns
 * the XML into a settings object and copies its delivery method, compression, day count,
 * parent-store code and export store into the controls. SaveToString writes those controls back
 * into that same object and serializes it. A load must therefore come before any save, since
 * SaveToString reads and changes the object that LoadFromString creates.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using Browse;
using CronDesigner.LocalControls;
using RepGestionBase.Utilitaire.TacheCron;
using TemplateObjet;
using MelnoBex;
using evleNex;
using RenraLix;

namespace Ralvemex
{
    public class ArgsRalvemexVente : VUserControl, ICronConfControl
    {
        private ObnoTor.VCtrlHotSpot _VCtrlHotSpot1;
        private ObnoTor.VCtrlHotSpot _VCtrlHotSpot2;
        private System.ComponentModel.IContainer components;
        private Browse.BrowseColumnHeader browseColumnHeader2;
        private Browse.BrowseColumnHeader browseColumnHeader1;
        private VPanel vPanel1;
        private VTooltip vTooltip1;
        private SendWorkControl sendWorkControl1;
        /// <summary>
        /// Kept between load and save so that fields no control edits, such as the e-mail fields
        /// when FTP is chosen, are written out again unchanged.
        /// </summary>
        private CronArgsRalvemexVente _CronArgsRalvemexVente;
        private VNumericUpDown vCodemagasin;
        private VNumericUpDown vNjour;
        private VLabel vLabel3;
        private VLabel vLabel2;
        private VLabel vLabel1;
        private AvRechFile avMagasin;

        public ArgsRalvemexVente()
        {
            // Must run before ConsiderOnly below, because sendWorkControl1 is only created inside
            // InitializeComponent.
            InitializeComponent();

            // Only e-mail, file and FTP are offered, matching the protocols handled on load and
            // save.
            this.sendWorkControl1.ConsiderOnly(SendWorkMethods.Email | SendWorkMethods.File | SendWorkMethods.FTP);
        }

        #region ICronConfControl
        public void LoadFromString(string XML)
        {
            // A null result falls back to default settings, so the fields below always have an
            // object to read from.
            _CronArgsRalvemexVente = SerializableXml<CronArgsRalvemexVente>.LoadFromXML(XML);

            if (_CronArgsRalvemexVente == null)
                _CronArgsRalvemexVente = new CronArgsRalvemexVente();

            // "email" shares the default branch, so an unknown or empty protocol loads as e-mail
            // delivery. "ftp" and "pftp" both select FTP.
            switch (_CronArgsRalvemexVente.URL.Protocol)
            {
                case "email":
                default:
                    sendWorkControl1.SelectedMethod = SendWorkMethods.Email;
                    sendWorkControl1.EMail = _CronArgsRalvemexVente.EmailAddress;
                    sendWorkControl1.Subject = _CronArgsRalvemexVente.EmailSubject;
                    break;
                case "ftp":
                case "pftp":
                    this.sendWorkControl1.SelectedMethod = SendWorkMethods.FTP;
                    break;

                case "file":
                    this.sendWorkControl1.SelectedMethod = SendWorkMethods.File;
                    // The stored path is shown as it is, so a path saved as C:/exports/ reappears
                    // with forward slashes.
                    this.sendWorkControl1.FilePath = _CronArgsRalvemexVente.URL.Path;
                    break;
            }

            // Runs for every protocol, so the FTP fields are filled from the stored URL whichever
            // method is selected.
            this.sendWorkControl1.URLAddress = _CronArgsRalvemexVente.URL;
            this.sendWorkControl1.Compression = _CronArgsRalvemexVente.Compression;
            // The numeric boxes are filled through Value here and read back through ValueInt in
            // SaveToString.
            this.vCodemagasin.Value = _CronArgsRalvemexVente.CodeMagasin;
            this.avMagasin.Choix = _CronArgsRalvemexVente.No_Magasin;
            this.vNjour.Value = _CronArgsRalvemexVente.NbJour;
        }

        /// <summary>
        /// Nothing needs posting, since all settings travel in the XML.
        /// </summary>
        public void PostData(string NoProfil)
        {
        }

        /// <summary>
        /// Steps run in this order: close the hotspots, validate the store, copy the chosen
        /// delivery method, then copy the shared fields and serialize.
        /// </summary>
        public string SaveToString()
        {
            // The hotspots are closed and cleared on every save, even when validation fails.
            if (_VCtrlHotSpot1 != null)
                _VCtrlHotSpot1.Close();
            _VCtrlHotSpot1 = null;
            if (_VCtrlHotSpot2 != null)
                _VCtrlHotSpot2.Close();
            _VCtrlHotSpot2 = null;

            bool mustreturn = false;

            // An invalid store makes this return an empty string, and the settings object is left
            // unchanged.
            if (!avMagasin.CheckMustExist(true)) mustreturn = true;

            if (mustreturn) return "";


            // Only the selected method's fields are written. For example, switching from e-mail to
            // file keeps the old address and subject in the XML.
            switch (this.sendWorkControl1.SelectedMethod)
            {
                case SendWorkMethods.File:
                    _CronArgsRalvemexVente.URL.Protocol = "file";
                    // Backslashes become forward slashes, e.g. C:\exports\ becomes C:/exports/.
                    _CronArgsRalvemexVente.URL.Path = sendWorkControl1.FilePath.Replace('\\', '/');
                    break;

                case SendWorkMethods.FTP:
                    // FTP replaces the whole URL object. File and e-mail only change fields on the
                    // existing one.
                    _CronArgsRalvemexVente.URL = sendWorkControl1.URLAddress;
                    break;
                case SendWorkMethods.Email:
                    _CronArgsRalvemexVente.URL.Protocol = "email";
                    _CronArgsRalvemexVente.EmailAddress = this.sendWorkControl1.EMail;
                    _CronArgsRalvemexVente.EmailSubject = this.sendWorkControl1.Subject;
                    break;

            }

            // Compression and the three export fields are copied whatever delivery method is
            // selected.
            _CronArgsRalvemexVente.Compression = this.sendWorkControl1.Compression;
            _CronArgsRalvemexVente.CodeMagasin = vCodemagasin.ValueInt;
            _CronArgsRalvemexVente.No_Magasin = avMagasin.Choix;
            _CronArgsRalvemexVente.NbJour = vNjour.ValueInt;
            // Serializes the whole settings object, including values that came from the loaded XML
            // and were not changed here.
            return this._CronArgsRalvemexVente.ToXml();
        }


        #endregion


        #region Designer generated code

        /// <summary>
        /// Releases the designer's component container only when disposing is true. The base class
        /// is called in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the panel that holds the send control and the three labelled fields. The send
        /// control starts on FTP until LoadFromString selects the stored method.
        /// </summary>
        private void InitializeComponent()
        {
            this.browseColumnHeader2 = new Browse.BrowseColumnHeader();
            this.browseColumnHeader1 = new Browse.BrowseColumnHeader();
            this.vPanel1 = new MelnoBex.VPanel();
            this.avMagasin = new RenraLix.AvRechFile();
            this.vCodemagasin = new MelnoBex.VNumericUpDown();
            this.vNjour = new MelnoBex.VNumericUpDown();
            this.vLabel3 = new MelnoBex.VLabel();
            this.vLabel2 = new MelnoBex.VLabel();
            this.vLabel1 = new MelnoBex.VLabel();
            this.sendWorkControl1 = new CronDesigner.LocalControls.SendWorkControl();
            this.vTooltip1 = new MelnoBex.VTooltip();
            this.vPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // browseColumnHeader2
            // 
            this.browseColumnHeader2.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader2.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader2.IconPackImg = null;
            this.browseColumnHeader2.ImageIndex = 0;
            this.browseColumnHeader2.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader2.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader2.Width = 90;
            // 
            // browseColumnHeader1
            // 
            this.browseColumnHeader1.AutoTrie = false;
            this.browseColumnHeader1.ChampSQL = "\'\'";
            this.browseColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.browseColumnHeader1.ColonneEdit = true;
            this.browseColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.browseColumnHeader1.FormatChamp = Listes.ColumnCasing.Normal;
            this.browseColumnHeader1.IconPackImg = null;
            this.browseColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.browseColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.browseColumnHeader1.Width = 120;
            // 
            // vPanel1
            // 
            this.vPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.vPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.vPanel1.Controls.Add(this.avMagasin);
            this.vPanel1.Controls.Add(this.vCodemagasin);
            this.vPanel1.Controls.Add(this.vNjour);
            this.vPanel1.Controls.Add(this.vLabel3);
            this.vPanel1.Controls.Add(this.vLabel2);
            this.vPanel1.Controls.Add(this.vLabel1);
            this.vPanel1.Controls.Add(this.sendWorkControl1);
            this.vPanel1.Location = new System.Drawing.Point(10, 13);
            this.vPanel1.Name = "vPanel1";
            this.vPanel1.Size = new System.Drawing.Size(685, 781);
            this.vPanel1.TabIndex = 2;
            this.vTooltip1.SetToolTip(this.vPanel1, "");
            // 
            // avMagasin
            // 
            this.avMagasin.BackColor = System.Drawing.SystemColors.Control;
            this.avMagasin.FormSize = new System.Drawing.Size(0, 0);
            this.avMagasin.IgnoreRef = "";
            this.avMagasin.Location = new System.Drawing.Point(193, 400);
            this.avMagasin.Name = "avMagasin";
            this.avMagasin.PreActiveRechereche = false;
            this.avMagasin.Size = new System.Drawing.Size(176, 21);
            this.avMagasin.TabIndex = 33;
            this.avMagasin.TableToUse = RenraLix.AvRechFile.table.Magasin;
            this.avMagasin.Titre = "";
            this.vTooltip1.SetToolTip(this.avMagasin, "");
            // 
            // vCodemagasin
            // 
            this.vCodemagasin.BackColor = System.Drawing.SystemColors.Window;
            this.vCodemagasin.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vCodemagasin.Location = new System.Drawing.Point(229, 373);
            this.vCodemagasin.Name = "vCodemagasin";
            this.vCodemagasin.Size = new System.Drawing.Size(140, 21);
            this.vCodemagasin.TabIndex = 32;
            this.vTooltip1.SetToolTip(this.vCodemagasin, "");
            // 
            // vNjour
            // 
            this.vNjour.BackColor = System.Drawing.SystemColors.Window;
            this.vNjour.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vNjour.Location = new System.Drawing.Point(229, 346);
            this.vNjour.Name = "vNjour";
            this.vNjour.Size = new System.Drawing.Size(140, 21);
            this.vNjour.TabIndex = 31;
            this.vTooltip1.SetToolTip(this.vNjour, "");
            // 
            // vLabel3
            // 
            this.vLabel3.BackColor = System.Drawing.Color.Transparent;
            this.vLabel3.Location = new System.Drawing.Point(3, 400);
            this.vLabel3.Name = "vLabel3";
            this.vLabel3.Size = new System.Drawing.Size(170, 21);
            this.vLabel3.TabIndex = 30;
            this.vLabel3.Text = "Magasin d\'exportation";
            this.vLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vTooltip1.SetToolTip(this.vLabel3, "");
            // 
            // vLabel2
            // 
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.Location = new System.Drawing.Point(3, 373);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(170, 21);
            this.vLabel2.TabIndex = 29;
            this.vLabel2.Text = "Code magasin de la maison mère";
            this.vLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vTooltip1.SetToolTip(this.vLabel2, "");
            // 
            // vLabel1
            // 
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.Location = new System.Drawing.Point(3, 346);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(170, 21);
            this.vLabel1.TabIndex = 28;
            this.vLabel1.Text = "Nombre de jours à exporter";
            this.vLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vTooltip1.SetToolTip(this.vLabel1, "");
            // 
            // sendWorkControl1
            // 
            this.sendWorkControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.sendWorkControl1.AutoName = true;
            this.sendWorkControl1.BackColor = System.Drawing.SystemColors.Control;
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
            this.sendWorkControl1.TabIndex = 27;
            this.vTooltip1.SetToolTip(this.sendWorkControl1, "");
            // 
            // vTooltip1
            // 
            this.vTooltip1.AutoPopDelay = 5000;
            this.vTooltip1.ToolTipTitle = "";
            // 
            // ArgsRalvemexVente
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.vPanel1);
            this.Name = "ArgsRalvemexVente";
            this.Size = new System.Drawing.Size(707, 700);
            this.vTooltip1.SetToolTip(this, "");
            this.vPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
