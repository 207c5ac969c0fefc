/*
 * Configures a scheduled brouillard report task through a report output config with filters, a
 * brouillard options panel, and a choice between the FJ and brouillard radio buttons. SaveToString
 * reads these controls into a new CronArgsBrouillard and returns its XML. LoadFromString parses
 * XML back into that object, pushes its values into the controls and then calls UpdateUI. The
 * radio buttons' change handlers also call UpdateUI, which enables the options panel only when FJ
 * is unchecked.
 */
using System;
using System.Windows.Forms;

using MelnoBex;

using RepGestionBase.Utilitaire.TacheCron;
using TemplateObjet;

namespace CronDesigner.CronTabConfControls
{
    public partial class ArgsBrouillardConf : MelnoBex.VUserControl, RepGestionBase.Utilitaire.TacheCron.ICronConfControl
    {

        #region Constructeur
        public ArgsBrouillardConf()
        {
            InitializeComponent();
            // The filter query is set after InitializeComponent because cronReportConfig1 is only
            // created there.
            cronReportConfig1.ChangeFilterQuery("FROM entvte");
        }
        #endregion

        #region Proprietes
        #endregion

        #region Methodes
        public void PostData(string NoProfil)
        {
            cronReportConfig1.PostData(NoProfil);
        }
        #endregion


        #region ICronConfControl
        public string SaveToString()
        {
            _data = new CronArgsBrouillard();
            _data.Options = brouillardCaisseParam1.Options;
            _data.XMLFilters = cronReportConfig1.GetFilterComponent().XMLFilter;
            _data.ReportOptions = cronReportConfig1.Value;
            _data.FeuilleJournee = vRadioButtonFJ.Checked;

            // Without report options the task is stored as an empty string, not XML, although
            // _data has already been replaced.
            if (_data.ReportOptions == null)
                return "";

            return _data.ToXml();
        }

        public void LoadFromString(string XML)
        {
            _data = CronArgsBrouillard.LoadFromXML(XML);
            // A null parse result falls back to default arguments, so every control is still reset
            // rather than left with earlier values.
            if (_data == null)
                _data = new CronArgsBrouillard();

            brouillardCaisseParam1.Options = _data.Options;
            cronReportConfig1.Value = _data.ReportOptions;
            cronReportConfig1.GetFilterComponent().XMLFilter = _data.XMLFilters;
            vRadioButtonFJ.Checked = _data.FeuilleJournee;
            // Unchecking FJ does not check the other radio button by itself, so the brouillard
            // button is set explicitly.
            vRadioButtonBrouillard.Checked = !vRadioButtonFJ.Checked;

            UpdateUI();
        }
        #endregion

        #region Variables
        private CronArgsBrouillard _data;
        #endregion

        #region Dispose
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        void UpdateUI()
        {
            if (vRadioButtonFJ.Checked)
            {
                brouillardCaisseParam1.Enabled = false;
            }
            else
            {
                brouillardCaisseParam1.Enabled = true;
            }
        }

        private void vRadioButtonBrouillard_CheckedChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        private void vRadioButton1_CheckedChanged(object sender, EventArgs e)
        {
            UpdateUI();
    }
    }
}
