/*
 * Dialog that collects a recipient address, a subject and a message body. The Send button sets
 * DialogResult to OK and closes the window. The caller then reads Mail, Subject and Message, which
 * return the current contents of the three text boxes.
 */
using System;
using System.Windows.Forms;
using ObnoTor;
using RepGestionBase;
using RepClient;
using RepCommon.Constantes;
using LoadResources;
using NetworkLayer.Comm;
using RepCommon;
using logger;
using RepGestionBase.Replication;
using MelnoBex;

namespace LienSGBDM.UIs
{
    public partial class SendMailWindow : VForm
    {
        public SendMailWindow()
        {
            InitializeComponent();
        }

        public string Mail
        {
            get
            {
                return vTextBox1.Text;
            }
        }
        public string Subject
        {
            get
            {
                return vTextBox2.Text;
            }
        }
        public string Message
        {
            get
            {
                return vTextBox3.Text;
            }
        }

        private void vButtonSend_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
