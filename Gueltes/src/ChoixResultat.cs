/*
 * Modal dialog for choosing how gueltes plan results are edited: detail level, per-store or
 * per-seller beneficiary, and separate pages.
 */
using System;
using System.Windows.Forms;
using cyvaVia;

namespace Gueltes
{
    public partial class ChoixResultat : ObnoTor.VForm
    {
        /// <summary>
        /// Each read builds a new ResultsGueltesOptions from the current check box states, so read
        /// it after the dialog returns OK.
        /// </summary>
        public ResultsGueltesOptions Options
        {
            get
            {
                ResultsGueltesOptions ret = new ResultsGueltesOptions();

                ret.Detailed = vCheckBoxDetail.Checked;
                ret.UnePageParEntite = vCheckBoxSeparate.Checked;

                if (vCheckBoxMag.Checked)
                    ret.Beneficiaire = BeneficiaireGueltes.Magasin;
                else
                    ret.Beneficiaire = BeneficiaireGueltes.Vendeur;

                return ret;
            }
        }

        public ChoixResultat()
        {
            InitializeComponent();
        }

        private void vButtonTemplateOK_Click(object sender, EventArgs e)
        {
            // DialogResult is set explicitly before closing, so the caller sees OK.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void vButtonTemplateCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
