/*
 * Dialog asking for the country whose shipping grid is to be copied; the caller reads NoPays after
 * an OK result.
 */
using System;
using System.Windows.Forms;

namespace iCatalog.ManageWebsites
{
    public partial class CopyFPGridFrom : ObnoTor.VForm
    {
        public string NoPays
        {
            get { return avRechFilePays.Choix; }
        }

        public CopyFPGridFrom()
        {
            InitializeComponent();
        }

        private void vButtonTemplateAnnuler_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void vButtonTemplateOK_Click(object sender, EventArgs e)
        {
            // The dialog closes with OK only when CheckMustExist succeeds; otherwise it stays
            // open.
            if (avRechFilePays.CheckMustExist(true))
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
    }
}
