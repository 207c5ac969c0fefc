/*
 * Dialog for choosing an analysis. The constructor hooks the categoriser's selection event, calls
 * CanCreate(false) and loads the analyses. Each non-null selection is recorded as an InfoReport,
 * and the buttons close the dialog with OK or Cancel.
 */
using System;

namespace MReportDesigner
{
    public partial class ReportSelecter : ObnoTor.VForm
    {
        public ReportSelecter()
        {
            InitializeComponent();
            this.categoriseurAnalyses1.SelectedChange += new System.EventHandler(this.categoriseurAnalyses1_SelectedChange);
            this.categoriseurAnalyses1.CanCreate(false);
            this.categoriseurAnalyses1.LoadAnalyses();
        }

        /// <summary>
        /// Null until something is selected. Afterwards it keeps the last non-null choice, because
        /// clearing the selection does not reset it.
        /// </summary>
        public Manager.InfoReport SelectedReport;

        private void categoriseurAnalyses1_SelectedChange(object sender, EventArgs e)
        {
            if (this.categoriseurAnalyses1.SelectedItem != null)
            {
                // The selected item must be an Edition, or this cast throws.
                Manager.Edition ed = (Manager.Edition)this.categoriseurAnalyses1.SelectedItem;
                this.SelectedReport = new MReportDesigner.Manager.InfoReport(ed.Titre, ed.Id, ed.UID);
            }
        }

        private void vButtonOk_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void vButtonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }
    }
}
