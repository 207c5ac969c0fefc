/*
 * A configuration panel for a scheduled export task. It holds a send-work control for the delivery
 * method and a text box for the export codes. LoadFromString turns the XML into a
 * CronArgsExportClient and copies its URL, email details and codes into those controls.
 * SaveToString writes the controls back into that same object and serializes it. Because
 * SaveToString changes the object that LoadFromString created, LoadFromString has to run first on
 * each instance. PostData does nothing.
 */
using System;
using System.Windows.Forms;
using melbeRia;
using MelnoBex;
using System.ComponentModel;
using ObnoTor;
using TemplateObjet;
using RepGestionBase.Utilitaire.TacheCron;
using RepGestionBase;

namespace Private
{
    public class ArgsExportClient : VUserControl, ICronConfControl
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private IContainer components;
        private VPanel vPanel1;

        private CronDesigner.LocalControls.SendWorkControl sendWorkControl1;
        private VLabel label1;
        private VTextBox textBox1;
        private VTooltip toolTip1;
        private VCtrlHotSpot _VCtrlHotSpot1;
        private VCtrlHotSpot _VCtrlHotSpot2;
        private CronArgsExportClient _CronArgsExportClient;
       
        /// <summary> 
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
			if (disposing && components != null)
			{
				components.Dispose();
			}
            base.Dispose(disposing);
        }

        #region Composant Concepteur

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			this.vPanel1 = new MelnoBex.VPanel();
			this.sendWorkControl1 = new CronDesigner.LocalControls.SendWorkControl();
			this.label1 = new MelnoBex.VLabel();
			this.toolTip1 = new MelnoBex.VTooltip();
			this.textBox1 = new MelnoBex.VTextBox();
			this.vPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// vPanel1
			// 
			this.vPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.vPanel1.BackColor = System.Drawing.SystemColors.Control;
			this.vPanel1.Controls.Add(this.textBox1);
			this.vPanel1.Controls.Add(this.label1);
			this.vPanel1.Controls.Add(this.sendWorkControl1);
			this.vPanel1.Location = new System.Drawing.Point(10, 13);
			this.vPanel1.Name = "vPanel1";
			this.vPanel1.Size = new System.Drawing.Size(685, 676);
			this.vPanel1.TabIndex = 2;
			// 
			// sendWorkControl1
			// 
			this.sendWorkControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.sendWorkControl1.AutoName = true;
			this.sendWorkControl1.BackColor = System.Drawing.SystemColors.Control;
			this.sendWorkControl1.Compression = true;
			this.sendWorkControl1.Destinataires = "";
			this.sendWorkControl1.EMail = "";
			this.sendWorkControl1.Filename = "Automatique";
			this.sendWorkControl1.FilePath = "";
			this.sendWorkControl1.Location = new System.Drawing.Point(0, 0);
			this.sendWorkControl1.Name = "sendWorkControl1";
			this.sendWorkControl1.SaisieFilename = false;
			this.sendWorkControl1.SelectedMethod = RepGestionBase.Utilitaire.TacheCron.SendWorkMethods.FTP;
			this.sendWorkControl1.Size = new System.Drawing.Size(369, 340);
			this.sendWorkControl1.Subject = "";
			this.sendWorkControl1.TabIndex = 27;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(-3, 349);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(105, 13);
			this.label1.TabIndex = 28;
			this.label1.Text = "Codes d\'exportations";
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(182, 346);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(187, 20);
			this.textBox1.TabIndex = 29;
			this.toolTip1.SetToolTip(this.textBox1, "Ex : 999905;999906;999907 ou 9999");
			// 
			// ArgsExportClient
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.vPanel1);
			this.Name = "ArgsExportClient";
			this.Size = new System.Drawing.Size(707, 700);
			this.vPanel1.ResumeLayout(false);
			this.vPanel1.PerformLayout();
			this.ResumeLayout(false);

        }
		#endregion Composant Concepteur
        
        /// <summary>
        /// Constructeur.
        /// </summary>
        public ArgsExportClient()
        {
            InitializeComponent();

            // Limits the send control to file, FTP and email delivery. FTP, set as the default in
            // InitializeComponent, stays selected until LoadFromString chooses a method.
            this.sendWorkControl1.ConsiderOnly(SendWorkMethods.File | SendWorkMethods.FTP | SendWorkMethods.Email);
        }
		#region ICronConfControl Membres

		public void LoadFromString(string XML)
		{
            _CronArgsExportClient	= SerializableXml<CronArgsExportClient>.LoadFromXML(XML);
            // If deserialization gives null, a default object replaces it, so the switch below and
            // SaveToString still have an object to read and update.
            if (_CronArgsExportClient == null)
                _CronArgsExportClient = new CronArgsExportClient();
	
            // The protocol string picks the method. "email" fills the address and subject. "ftp"
            // and "pftp" both select FTP. "file" copies the URL path into the file path. Any other
            // protocol is treated like "email".
            switch (_CronArgsExportClient.URL.Protocol)
            {
                case "email":
                    this.sendWorkControl1.SelectedMethod = SendWorkMethods.Email;
                    this.sendWorkControl1.EMail			 = _CronArgsExportClient.EmailAddress;
                    this.sendWorkControl1.Subject		 = _CronArgsExportClient.EmailSubject;
                    break;
                case "ftp":
                case "pftp":
                    this.sendWorkControl1.SelectedMethod = SendWorkMethods.FTP;
                    break;
                case "file":
                    this.sendWorkControl1.SelectedMethod = SendWorkMethods.File;
                    this.sendWorkControl1.FilePath		 = _CronArgsExportClient.URL.Path;
                    break;
                default:
                    this.sendWorkControl1.SelectedMethod = SendWorkMethods.Email;
                    this.sendWorkControl1.EMail			 = _CronArgsExportClient.EmailAddress;
                    this.sendWorkControl1.Subject		 = _CronArgsExportClient.EmailSubject;
                    break;
            }
            // This runs after the switch for every protocol, so the FTP case gets its address only
            // from this line.
            this.sendWorkControl1.URLAddress			 = _CronArgsExportClient.URL;
			// The tooltip shows the expected format: codes separated by semicolons, or a single
			// value such as 9999.
			this.textBox1.Text								= _CronArgsExportClient.EncodageSupport;
		}

		/// <summary>
		/// This control has nothing to post, so the interface member is empty.
		/// </summary>
		public void PostData(string NoProfil)
		{}

		public string SaveToString()
		{
			// Closes each hotspot that is set and clears both fields before the values are saved.
			if (_VCtrlHotSpot1 != null)
				_VCtrlHotSpot1.Close();
			_VCtrlHotSpot1 = null;
			if (_VCtrlHotSpot2 != null)
				_VCtrlHotSpot2.Close();

			_VCtrlHotSpot2 = null;

            // For File and Email, only the protocol and the related fields of the existing URL
            // object change, and its other parts are kept. For FTP, the control's URL replaces the
            // whole URL. Any other method leaves the stored delivery settings as they were loaded.
            switch (this.sendWorkControl1.SelectedMethod)
            {
                case SendWorkMethods.File:
                    _CronArgsExportClient.URL.Protocol=	"file";
                    _CronArgsExportClient.URL.Path = this.sendWorkControl1.FilePath;
                    break;
                case SendWorkMethods.FTP:
                    _CronArgsExportClient.URL = this.sendWorkControl1.URLAddress;
                    break;
                case SendWorkMethods.Email:
                    _CronArgsExportClient.URL.Protocol=	"email";
                    _CronArgsExportClient.EmailAddress = this.sendWorkControl1.EMail;
                    _CronArgsExportClient.EmailSubject = this.sendWorkControl1.Subject;
                    break;
                default:
                    break;
            }
			
			


            // Trimmed so that spaces typed around the codes are not stored.
            _CronArgsExportClient.EncodageSupport = this.textBox1.Text.Trim();


            return _CronArgsExportClient.ToXml();
		}
		#endregion
	}
}
