/*
 * Scheduled-task settings editor made of two collapsible groups, a document picker and a
 * report-output panel, linked in the constructor through one shared filter component. SaveToString
 * builds a fresh CronArgsBon from both groups and serializes it to XML. LoadFromString parses XML
 * and pushes the result back into both groups. PostData passes the profile number to the output
 * group only.
 */
using MelnoBex;
using TemplateObjet;
using MelnoBex.Templates;
using RepGestionBase.Utilitaire.TacheCron;
using Listes;
namespace CronDesigner.CronTabConfControls
{
    public class ArgsBonsConf : VUserControl, ICronConfControl
    {
        private CronArgsBon _data;
        private VPanel panel1;
        private BColumnHeader bColumnHeader1;
        private System.ComponentModel.IContainer components;
        private VTooltip vTooltip1;
        private CronDesigner.LocalControls.CronReportConfig cronReportConfig1;
        private VRetractGroup2 vRetractGroup22;
        private VRetractGroup2 vRetractGroup21;
        private LocalControls.BonEditConfigurator bonEditConfigurator1;
        public ArgsBonsConf()
        {
            InitializeComponent();

            // Share the report panel's filter component so the document picker and the output
            // settings use the same filters.
            bonEditConfigurator1.Filters = cronReportConfig1.GetFilterComponent();
        }
        public void PostData(string NoProfil)
        {
            // Only the report panel depends on the profile; the document picker gets nothing here.
            cronReportConfig1.PostData(NoProfil);
        }
        public string SaveToString()
        {
            // A new object is built on every save, so the result holds only what the two child
            // panels hold right now.
            _data = new CronArgsBon();

            // The picker writes its fields first; the report options set afterwards decide whether
            // anything is returned at all.
            bonEditConfigurator1.SaveTo(_data);


            _data.ReportOptions = cronReportConfig1.Value;
            // With no report options there is nothing to run, so an empty string is returned
            // instead of XML.
            if (_data.ReportOptions == null)
                return "";

            return _data.ToXml();
        }
        public void LoadFromString(string XML)
        {
            // Unreadable or empty XML falls back to default settings before both child panels are
            // filled.
            _data = CronArgsBon.LoadFromXML(XML);
            if (_data == null)
                _data = new CronArgsBon();

            bonEditConfigurator1.LoadFrom(_data);
            // ReportOptions is handed over exactly as stored, including null.
            cronReportConfig1.Value = _data.ReportOptions;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Stacks the picker group above the output group, both docked to the top of a scrolling
        /// panel, each child filling its group.
        /// </summary>
        private void InitializeComponent()
        {
            this.bColumnHeader1 = new Listes.BColumnHeader();
            this.panel1 = new MelnoBex.VPanel();
            this.vRetractGroup22 = new MelnoBex.VRetractGroup2();
            this.cronReportConfig1 = new CronDesigner.LocalControls.CronReportConfig();
            this.vRetractGroup21 = new MelnoBex.VRetractGroup2();
            this.bonEditConfigurator1 = new CronDesigner.LocalControls.BonEditConfigurator();
            this.vTooltip1 = new MelnoBex.VTooltip();
            this.panel1.SuspendLayout();
            this.vRetractGroup22.vPanelContainer.SuspendLayout();
            this.vRetractGroup22.SuspendLayout();
            this.vRetractGroup21.vPanelContainer.SuspendLayout();
            this.vRetractGroup21.SuspendLayout();
            this.SuspendLayout();
            // bColumnHeader1
            this.bColumnHeader1.ColFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.ColForeColor = System.Drawing.Color.Black;
            this.bColumnHeader1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.bColumnHeader1.IconPackImg = null;
            this.bColumnHeader1.MargeColumn = new System.Drawing.Rectangle(0, 0, 0, 0);
            this.bColumnHeader1.SFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bColumnHeader1.Width = 280;
            // panel1
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.vRetractGroup22);
            this.panel1.Controls.Add(this.vRetractGroup21);
            this.panel1.Location = new System.Drawing.Point(10, 13);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(680, 439);
            this.panel1.TabIndex = 3;
            this.vTooltip1.SetToolTip(this.panel1, "");
            // vRetractGroup22
            this.vRetractGroup22.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.vRetractGroup22.BackColor = System.Drawing.SystemColors.Control;
            this.vRetractGroup22.Dock = System.Windows.Forms.DockStyle.Top;
            this.vRetractGroup22.Location = new System.Drawing.Point(0, 530);
            this.vRetractGroup22.MinimumSize = new System.Drawing.Size(1, 1);
            this.vRetractGroup22.Name = "vRetractGroup22";
            // vRetractGroup22.vPanelContainer
            this.vRetractGroup22.vPanelContainer.BackColor = System.Drawing.SystemColors.Control;
            this.vRetractGroup22.vPanelContainer.Controls.Add(this.cronReportConfig1);
            this.vRetractGroup22.vPanelContainer.Location = new System.Drawing.Point(18, 21);
            this.vRetractGroup22.vPanelContainer.Name = "_vPanelContainer";
            this.vRetractGroup22.vPanelContainer.Size = new System.Drawing.Size(645, 477);
            this.vRetractGroup22.vPanelContainer.TabIndex = 2;
            this.vTooltip1.SetToolTip(this.vRetractGroup22.vPanelContainer, "");
            this.vRetractGroup22.Size = new System.Drawing.Size(663, 498);
            this.vRetractGroup22.TabIndex = 2;
            this.vRetractGroup22.Title = "Configuration de la sortie";
            this.vTooltip1.SetToolTip(this.vRetractGroup22, "");
            // cronReportConfig1
            this.cronReportConfig1.BackColor = System.Drawing.SystemColors.Control;
            this.cronReportConfig1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cronReportConfig1.Filename = "";
            this.cronReportConfig1.Location = new System.Drawing.Point(0, 0);
            this.cronReportConfig1.Name = "cronReportConfig1";
            this.cronReportConfig1.ReportFilterActived = true;
            this.cronReportConfig1.SaisieFilename = true;
            this.cronReportConfig1.Size = new System.Drawing.Size(645, 477);
            this.cronReportConfig1.TabIndex = 0;
            this.vTooltip1.SetToolTip(this.cronReportConfig1, "");
            // vRetractGroup21
            this.vRetractGroup21.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.vRetractGroup21.BackColor = System.Drawing.SystemColors.Control;
            this.vRetractGroup21.Dock = System.Windows.Forms.DockStyle.Top;
            this.vRetractGroup21.Location = new System.Drawing.Point(0, 0);
            this.vRetractGroup21.MinimumSize = new System.Drawing.Size(1, 1);
            this.vRetractGroup21.Name = "vRetractGroup21";
            // vRetractGroup21.vPanelContainer
            this.vRetractGroup21.vPanelContainer.BackColor = System.Drawing.SystemColors.Control;
            this.vRetractGroup21.vPanelContainer.Controls.Add(this.bonEditConfigurator1);
            this.vRetractGroup21.vPanelContainer.Location = new System.Drawing.Point(18, 21);
            this.vRetractGroup21.vPanelContainer.Name = "_vPanelContainer";
            this.vRetractGroup21.vPanelContainer.Size = new System.Drawing.Size(645, 509);
            this.vRetractGroup21.vPanelContainer.TabIndex = 2;
            this.vTooltip1.SetToolTip(this.vRetractGroup21.vPanelContainer, "");
            this.vRetractGroup21.Size = new System.Drawing.Size(663, 530);
            this.vRetractGroup21.TabIndex = 1;
            this.vRetractGroup21.Title = "Configuration des bons à sortir";
            this.vTooltip1.SetToolTip(this.vRetractGroup21, "");
            // bonEditConfigurator1
            this.bonEditConfigurator1.BackColor = System.Drawing.SystemColors.Control;
            this.bonEditConfigurator1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bonEditConfigurator1.Filters = null;
            this.bonEditConfigurator1.Location = new System.Drawing.Point(0, 0);
            this.bonEditConfigurator1.Name = "bonEditConfigurator1";
            this.bonEditConfigurator1.NoCollection = "";
            this.bonEditConfigurator1.SelectedBons = new RepGestionBase.Utilitaire.TacheCron.CronArgsBon.PlageBon[0];
            this.bonEditConfigurator1.SelectTypeBon = true;
            this.bonEditConfigurator1.Size = new System.Drawing.Size(645, 509);
            this.bonEditConfigurator1.TabIndex = 0;
            this.bonEditConfigurator1.TBon = RepCommon.TypeBon.Commande;
            this.bonEditConfigurator1.TEditionBon = RepGestionBase.Utilitaire.TacheCron.CronArgsBon.TypeEditionBon.Bon;
            this.vTooltip1.SetToolTip(this.bonEditConfigurator1, "");
            this.bonEditConfigurator1.TraPrixHT = false;
            this.bonEditConfigurator1.TraPrixRec = false;
            // vTooltip1
            this.vTooltip1.AutoPopDelay = 5000;
            this.vTooltip1.ToolTipTitle = "";
            // ArgsBonsConf
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel1);
            this.Name = "ArgsBonsConf";
            this.Size = new System.Drawing.Size(700, 467);
            this.vTooltip1.SetToolTip(this, "");
            this.panel1.ResumeLayout(false);
            this.vRetractGroup22.vPanelContainer.ResumeLayout(false);
            this.vRetractGroup22.ResumeLayout(false);
            this.vRetractGroup22.PerformLayout();
            this.vRetractGroup21.vPanelContainer.ResumeLayout(false);
            this.vRetractGroup21.ResumeLayout(false);
            this.vRetractGroup21.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
