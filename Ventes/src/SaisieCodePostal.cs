/*
 * Dialog for entering a customer's postal code, read and written through CP. When forced entry is
 * on, closing with an empty field is cancelled, and a hotspot control is attached to the text box.
 * Both buttons set DialogResult and then close, so the check applies to Cancel as well as OK.
 */
using System;
using System.Windows.Forms;

namespace Ventes
{
    public partial class SaisieCodePostal : ObnoTor.VForm
    {
        /// <summary>
        /// Can only be switched on, through activeSaisieForcee; nothing here turns it off.
        /// </summary>
        private bool saisieForcee;
        ObnoTor.VCtrlHotSpot controle;

        public SaisieCodePostal()
        {
            InitializeComponent();
        }

        public void activeSaisieForcee()
        {
            this.saisieForcee = true;
        }

        public string CP
        {
            get { return this.schemaTextBoxCodePostal.Text; }
            set { this.schemaTextBoxCodePostal.Text = value; }
        }

        /// <summary>
        /// The previous hotspot is closed first on every closing attempt, so at most one exists at
        /// a time. Once the field is filled, the form closes normally.
        /// </summary>
        private void SaisieCodePostal_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.controle != null)
            {
                this.controle.Close();
                this.controle = null;
            }

            if (schemaTextBoxCodePostal.Text == "" && saisieForcee)
            {
                this.controle = new ObnoTor.VCtrlHotSpot(this.schemaTextBoxCodePostal, 0x9000001);
                e.Cancel = true;
            }
        }

        private void vButtonTemplateCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void vButtonTemplateOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
