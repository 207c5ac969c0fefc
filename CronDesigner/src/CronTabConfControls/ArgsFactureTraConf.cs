/*
 * WinForms control that edits the arguments of a cron task producing cumulated transfer invoices,
 * with invoice options and output settings each in a retractable group. SaveToString packs both
 * panels into a CronFactureTraArgs and serializes it to XML. LoadFromString parses XML back and
 * pushes each part into its panel. PostData only forwards the profile number to the output panel.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using MelnoBex;

using System.Xml.Serialization;
using EditionsSpec.FactureTraCumulee;
using TemplateObjet;
using EditionsSpec.Cron;
using RepGestionBase.Utilitaire.TacheCron;

namespace CronDesigner.CronTabConfControls
{
    public class ArgsFactureTraConf : UserControl, ICronConfControl
    {
        private System.ComponentModel.IContainer components = null;
        private MelnoBex.VRetractGroup2 vRetractGroup21;
        private MelnoBex.VRetractGroup2 vRetractGroup22;
        private CronDesigner.LocalControls.CronReportConfig cronReportConfig1;
        private CronDesigner.TransfertCumule.FactureTraCumuleeParamControl factureTraCumuleeParamControl1;

        /// <summary>
        /// Holds the arguments last built by SaveToString or parsed by LoadFromString; each call
        /// replaces it.
        /// </summary>
        private CronFactureTraArgs _data;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            EditionsSpec.FactureTraCumulee.FactureTransfertCumuleeOptions factureTransfertCumuleeOptions1 = new EditionsSpec.FactureTraCumulee.FactureTransfertCumuleeOptions();
            this.vRetractGroup21 = new MelnoBex.VRetractGroup2();
            this.factureTraCumuleeParamControl1 = new CronDesigner.TransfertCumule.FactureTraCumuleeParamControl();
            this.vRetractGroup22 = new MelnoBex.VRetractGroup2();
            this.cronReportConfig1 = new CronDesigner.LocalControls.CronReportConfig();
            this.vRetractGroup21.vPanelContainer.SuspendLayout();
            this.vRetractGroup21.SuspendLayout();
            this.vRetractGroup22.vPanelContainer.SuspendLayout();
            this.vRetractGroup22.SuspendLayout();
            this.SuspendLayout();
            // 
            // vRetractGroup21
            // 
            this.vRetractGroup21.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.vRetractGroup21.BackColor = System.Drawing.SystemColors.Control;
            this.vRetractGroup21.Dock = System.Windows.Forms.DockStyle.Top;
            this.vRetractGroup21.Location = new System.Drawing.Point(0, 0);
            this.vRetractGroup21.MinimumSize = new System.Drawing.Size(1, 1);
            this.vRetractGroup21.Name = "vRetractGroup21";
            this.vRetractGroup21.Size = new System.Drawing.Size(615, 452);
            this.vRetractGroup21.TabIndex = 0;
            this.vRetractGroup21.Title = "Configuration des factures de transferts cumulés à sortir";
            // 
            // vRetractGroup21.vPanelContainer
            // 
            this.vRetractGroup21.vPanelContainer.BackColor = System.Drawing.SystemColors.Control;
            this.vRetractGroup21.vPanelContainer.Controls.Add(this.factureTraCumuleeParamControl1);
            this.vRetractGroup21.vPanelContainer.Location = new System.Drawing.Point(18, 21);
            this.vRetractGroup21.vPanelContainer.Name = "_vPanelContainer";
            this.vRetractGroup21.vPanelContainer.Size = new System.Drawing.Size(597, 431);
            this.vRetractGroup21.vPanelContainer.TabIndex = 2;
            // 
            // factureTraCumuleeParamControl1
            // 
            this.factureTraCumuleeParamControl1.BackColor = System.Drawing.SystemColors.Control;
            this.factureTraCumuleeParamControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.factureTraCumuleeParamControl1.Location = new System.Drawing.Point(0, 0);
            this.factureTraCumuleeParamControl1.MinimumSize = new System.Drawing.Size(600, 426);
            this.factureTraCumuleeParamControl1.Name = "factureTraCumuleeParamControl1";
            this.factureTraCumuleeParamControl1.Options = factureTransfertCumuleeOptions1;
            this.factureTraCumuleeParamControl1.Size = new System.Drawing.Size(600, 431);
            this.factureTraCumuleeParamControl1.TabIndex = 0;
            // 
            // vRetractGroup22
            // 
            this.vRetractGroup22.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.vRetractGroup22.BackColor = System.Drawing.SystemColors.Control;
            this.vRetractGroup22.Dock = System.Windows.Forms.DockStyle.Top;
            this.vRetractGroup22.Location = new System.Drawing.Point(0, 452);
            this.vRetractGroup22.MinimumSize = new System.Drawing.Size(1, 1);
            this.vRetractGroup22.Name = "vRetractGroup22";
            this.vRetractGroup22.Size = new System.Drawing.Size(615, 506);
            this.vRetractGroup22.TabIndex = 1;
            this.vRetractGroup22.Title = "Configuration de la sortie";
            // 
            // vRetractGroup22.vPanelContainer
            // 
            this.vRetractGroup22.vPanelContainer.BackColor = System.Drawing.SystemColors.Control;
            this.vRetractGroup22.vPanelContainer.Controls.Add(this.cronReportConfig1);
            this.vRetractGroup22.vPanelContainer.Location = new System.Drawing.Point(18, 21);
            this.vRetractGroup22.vPanelContainer.Name = "_vPanelContainer";
            this.vRetractGroup22.vPanelContainer.Size = new System.Drawing.Size(597, 485);
            this.vRetractGroup22.vPanelContainer.TabIndex = 2;
            // 
            // cronReportConfig1
            // 
            this.cronReportConfig1.BackColor = System.Drawing.SystemColors.Control;
            this.cronReportConfig1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cronReportConfig1.Filename = "";
            this.cronReportConfig1.Location = new System.Drawing.Point(0, 0);
            this.cronReportConfig1.Name = "cronReportConfig1";
            this.cronReportConfig1.ReportFilterActived = false;
            this.cronReportConfig1.Size = new System.Drawing.Size(597, 485);
            this.cronReportConfig1.TabIndex = 0;
            // 
            // ArgsFactureTraConf
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.vRetractGroup22);
            this.Controls.Add(this.vRetractGroup21);
            this.Name = "ArgsFactureTraConf";
            this.Size = new System.Drawing.Size(615, 467);
            this.vRetractGroup21.vPanelContainer.ResumeLayout(false);
            this.vRetractGroup21.ResumeLayout(false);
            this.vRetractGroup21.PerformLayout();
            this.vRetractGroup22.vPanelContainer.ResumeLayout(false);
            this.vRetractGroup22.ResumeLayout(false);
            this.vRetractGroup22.PerformLayout();
            this.ResumeLayout(false);

        }

        public ArgsFactureTraConf()
        {
            InitializeComponent();
        }

        #region ICronConfControl

        public void PostData(string NoProfil)
        {
            cronReportConfig1.PostData(NoProfil);
        }

        public string SaveToString()
        {
            _data = new CronFactureTraArgs();
            _data.FacturesOptions = factureTraCumuleeParamControl1.Options;
            _data.ReportOptions = cronReportConfig1.Value;
            // Without output settings nothing is serialized and the empty string is returned
            // instead of XML.
            if (_data.ReportOptions == null)
                return "";
            return _data.ToXml();
        }

        public void LoadFromString(string XML)
        {
            _data = CronFactureTraArgs.LoadFromXML(XML);

            // A null parse result is swapped for a new default instance, so both panels are still
            // assigned values below.
            if (_data == null)
                _data = new CronFactureTraArgs();

            factureTraCumuleeParamControl1.Options = _data.FacturesOptions;
            cronReportConfig1.Value = _data.ReportOptions;
        }

        #endregion
    }
}
