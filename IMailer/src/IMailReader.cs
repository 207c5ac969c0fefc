using System;
using System.Windows.Forms;

namespace IMailer
{
    /// <summary>
    /// A message read in its own window (written for the gap; MsgReceiptBox opens it on a double
    /// click): the reader of the mailbox, loaded with the message NoIMessage when the window is
    /// shown, the window taking the message's subject as title.
    /// </summary>
    public class IMailReader : ObnoTor.VForm
    {
        private CtrlIMailReader ctrlIMailReader;
        private readonly string _NoIMessage;

        public IMailReader(string NoIMessage)
        {
            _NoIMessage = NoIMessage;
            InitializeComponent();
            ctrlIMailReader.OnMsgLoaded += delegate(object sender, EventArgs e) { Text = ctrlIMailReader.Text; };
            Shown += delegate(object sender, EventArgs e) { ctrlIMailReader.LoadIMail(_NoIMessage); };
        }

        private void InitializeComponent()
        {
            this.ctrlIMailReader = new CtrlIMailReader();
            this.SuspendLayout();
            // 
            // ctrlIMailReader
            // 
            this.ctrlIMailReader.Dock = DockStyle.Fill;
            this.ctrlIMailReader.Name = "ctrlIMailReader";
            // 
            // IMailReader
            // 
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this.ctrlIMailReader);
            this.Name = "IMailReader";
            this.Text = "Message";
            this.ResumeLayout(false);
        }
    }
}
