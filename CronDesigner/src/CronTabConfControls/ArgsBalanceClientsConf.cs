/*
 * Edits the arguments of a balance-clients cron task. The balance options and the report output
 * settings are saved together as one XML string and restored from it, and the _data field holds
 * the last saved or loaded object.
 */
using System.Windows.Forms;
using MelnoBex;
using CronDesigner.LocalControls;
using TemplateObjet;
using RepGestionBase.Utilitaire.TacheCron;
using RepGestionBase;
using EditionsSpec.BalanceClients;

namespace CronDesigner.CronTabConfControls
{
    public partial class ArgsBalanceClientsConf : VUserControl, ICronConfControl
    {
        BalanceClientsCronArgs _data;

        public ArgsBalanceClientsConf()
        {
            InitializeComponent();
        }

        public void PostData(string NoProfil)
        {
            cronReportConfig1.PostData(NoProfil);
        }


        #region ICronConfControl Members

        public string SaveToString()
        {
            _data = new BalanceClientsCronArgs();
            _data.BalanceOptions = balanceClientsArgsDesigner1.Args;
            _data.ReportOptions = cronReportConfig1.Value;
            // Without report settings, the task is saved as an empty string instead of XML.
            if (_data.ReportOptions == null)
                return "";
            return _data.ToXml();
        }

        public void LoadFromString(string XML)
        {
            _data = SerializableXml<BalanceClientsCronArgs>.LoadFromXML(XML);
            if (_data == null)
                _data = new BalanceClientsCronArgs();

            // Args is assigned before Populate so the designer shows the loaded options; a null
            // load result has already been replaced by defaults.
            balanceClientsArgsDesigner1.Args = _data.BalanceOptions;
            cronReportConfig1.Value = _data.ReportOptions;
            balanceClientsArgsDesigner1.Populate();
        }

        #endregion
    }
}
