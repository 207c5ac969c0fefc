/*
 * Edits the arguments of a message cron task. SaveToString builds a new CronArgsMessage from the
 * text box and check box and returns its XML. LoadFromString parses XML back into the controls,
 * using a default CronArgsMessage when parsing returns null. PostData does nothing.
 */
using System;
using RepGestionBase.Utilitaire.TacheCron;

namespace CronDesigner.CronTabConfControls
{
    public partial class ArgsMessageConf : MelnoBex.VUserControl, ICronConfControl
    {
        /// <summary>
        /// Replaced by each save or load; nothing else reads it.
        /// </summary>
        private CronArgsMessage _data;

        public ArgsMessageConf()
        {
            InitializeComponent();
        }

        #region ICronConfControl Membres

        public void PostData(string NoProfil)
        {
            
        }

        public string SaveToString()
        {
            _data = new CronArgsMessage();
            _data.Message = vTextBox1.Text;
            _data.SendToAllNetwork = vCheckBox1.Checked;
            return _data.ToXml();
        }

        public void LoadFromString(string XML)
        {
            _data = CronArgsMessage.LoadFromXML(XML);
            if (_data == null)
                _data = new CronArgsMessage();
            vCheckBox1.Checked = _data.SendToAllNetwork;
            // Splitting on both "\r\n" and "\n" gives one entry in Lines per message line,
            // whichever line ending the stored text uses.
            vTextBox1.Lines = _data.Message.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);
        }

        #endregion
    }
}
