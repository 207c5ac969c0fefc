/*
 * Modal dialog that asks for a certificate password. The OK button closes it with DialogResult.OK
 * and the cancel button with Cancel, and PasswordSet returns the typed text.
 */
using System;
using System.Windows.Forms;
using MelnoBex;
using ObnoTor;

namespace Parametrage.Replication
{
    public partial class CertPassword : VForm
    {
        public CertPassword()
        {
            //
            // Requis pour la prise en charge du Concepteur Windows Forms
            //
            InitializeComponent();
        }

        public string PasswordSet
        {
            get
            {
                // Returns the text as typed, even after Cancel, so only the dialog result tells
                // the two cases apart.
                return this.vTextBox1.Text;
            }
        }

        private void vButtonTemplate2_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        private void vButtonTemplate1_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            Close();
        }
    }
}
