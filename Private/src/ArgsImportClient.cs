/*
 * A configuration panel for a scheduled import task whose only editable setting is an FTP URL.
 * LoadFromString deserializes the XML, or creates a new CronArgsImportClient when the result is
 * null, and shows its URL in the FTP configurator. SaveToString copies the configurator's URL back
 * into that object and returns it as XML. Because SaveToString reuses the object that
 * LoadFromString created, loading has to happen first.
 */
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
    public class ArgsImportClient : VUserControl, ICronConfControl
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private IContainer components;
        private VPanel vPanel1;

        private VTooltip vTooltip1;
        private VCtrlHotSpot _VCtrlHotSpot1;
        private VCtrlHotSpot _VCtrlHotSpot2;
        private CronArgsImportClient _CronArgsImportClient;
        private CronDesigner.LocalControls.FTPConfigurator ftpConfigurator1;
       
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
			this.vPanel1 = new MelnoBex.VPanel();
			this.ftpConfigurator1 = new CronDesigner.LocalControls.FTPConfigurator();
			this.vTooltip1 = new MelnoBex.VTooltip();
			this.vPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// vPanel1
			// 
			this.vPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.vPanel1.BackColor = System.Drawing.SystemColors.Control;
			this.vPanel1.Controls.Add(this.ftpConfigurator1);
			this.vPanel1.Location = new System.Drawing.Point(10, 13);
			this.vPanel1.Name = "vPanel1";
			this.vPanel1.Size = new System.Drawing.Size(685, 671);
			this.vPanel1.TabIndex = 2;
			this.vTooltip1.SetToolTip(this.vPanel1, "");
			// 
			// ftpConfigurator1
			// 
			this.ftpConfigurator1.BackColor = System.Drawing.SystemColors.Control;
			this.ftpConfigurator1.Location = new System.Drawing.Point(3, 3);
			this.ftpConfigurator1.Name = "ftpConfigurator1";
			this.ftpConfigurator1.Size = new System.Drawing.Size(392, 144);
			this.ftpConfigurator1.TabIndex = 28;
			this.vTooltip1.SetToolTip(this.ftpConfigurator1, "");
			// 
			// vTooltip1
			// 
			this.vTooltip1.AutoPopDelay = 5000;
			this.vTooltip1.ToolTipTitle = "";
			// 
			// ArgsImportClient
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.vPanel1);
			this.Name = "ArgsPririfenClient";
			this.Size = new System.Drawing.Size(707, 700);
			this.vTooltip1.SetToolTip(this, "");
			this.vPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

        }
		#endregion
        /// <summary>
        /// Constructeur.
        /// </summary>
        public ArgsImportClient()
        {
            InitializeComponent();
        }
		#region ICronConfControl Membres

		public void LoadFromString(string XML)
		{
			_CronArgsImportClient	= SerializableXml<CronArgsImportClient>.LoadFromXML(XML);
			// A null deserialization result is replaced by a default object, so SaveToString
			// always has something to update.
			if (_CronArgsImportClient == null)
				_CronArgsImportClient = new CronArgsImportClient();

            this.ftpConfigurator1.URL = _CronArgsImportClient.URL;

		}

		public void PostData(string NoProfil)
		{
		}

		public string SaveToString()
		{
			// Closes each hotspot that is set and clears both fields before saving.
			if (_VCtrlHotSpot1 != null)
				_VCtrlHotSpot1.Close();
			_VCtrlHotSpot1 = null;
			if (_VCtrlHotSpot2 != null)
				_VCtrlHotSpot2.Close();

			_VCtrlHotSpot2 = null;

            // Only the URL is replaced here; other values carried by the loaded object are not
            // touched before serialization.
            _CronArgsImportClient.URL = this.ftpConfigurator1.URL;

            return _CronArgsImportClient.ToXml();
		}
		#endregion
	}
}
