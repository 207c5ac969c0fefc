/*
 * A progress window wrapped around one VProgressControl that fills it. On load, the window height
 * follows the control's step count. When the window closes, it first cancels and then ends the
 * control's operation.
 */
using System;
using ObnoTor;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace DesignProgress
{
    internal sealed class VTraitmentProgressWin : VForm
    {
        private IContainer components = null;
        internal VProgressControl vProgressBox;
        #region Infrastructure

        public VTraitmentProgressWin()
        {
            // InitializeComponent must run first because it creates vProgressBox, which the Load
            // and Closing handlers use. FormClosed is wired inside InitializeComponent itself.
            InitializeComponent();

            Load += new EventHandler(VTraitmentProgressWin_Load);

            Closing += new CancelEventHandler(VTraitmentProgressWin_Closing);
        }

        private void VTraitmentProgressWin_Load(System.Object sender, System.EventArgs e)
        {
            // The dialog grows 30 px for each step on a 150 px base, so 3 steps give a height of
            // 240.
            Height = 150 + (vProgressBox.ProgressStats.NbSteps) * 30;
        }

        private void VTraitmentProgressWin_Closing(System.Object sender, CancelEventArgs e)
        {
            // The control box is hidden, so the dialog only closes from code. Any close cancels
            // the running task.
            vProgressBox.Cancel();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Return is swallowed so Enter cannot act on the dialog while the task runs.
            if (keyData == Keys.Return)
                return true;

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void VTraitmentProgressWin_FormClosed(object sender, FormClosedEventArgs e)
        {
            // This runs after Closing has already cancelled the task.
            vProgressBox.EndOperation();
        }

        protected override void Dispose(bool disposing)
        {
            if ((disposing) && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The stats start before any step: index -1, one item to do and none made. The 498 by 176
        /// client size is replaced on load by the step-based height.
        /// </summary>
        private void InitializeComponent()
        {
            vProgressBox = new VProgressControl();
            SuspendLayout();
            // 
            // vProgressBox
            // 
            vProgressBox.BackColor = SystemColors.Control;
            vProgressBox.ColorDone = Color.LimeGreen;
            vProgressBox.ColorToDo = Color.Gold;
            vProgressBox.ColorToDoThisStep = Color.IndianRed;
            vProgressBox.Dock = DockStyle.Fill;
            vProgressBox.Location = new Point(0, 0);
            vProgressBox.Name = "vProgressBox";
            vProgressBox.PanelAttente = true;
            vProgressBox.PanelProgression = true;
            vProgressBox.ProcessTitle = "Traitement des informations";
            vProgressBox.ProgressStats.CurrentNbMade = 0L;
            vProgressBox.ProgressStats.CurrentNbToDo = 1L;
            vProgressBox.ProgressStats.CurrentStepIndex = -1;
            vProgressBox.Size = new Size(498, 176);
            vProgressBox.TabIndex = 0;
            vToolTip.SetToolTip(vProgressBox, "");
            // 
            // VTraitmentProgressWin
            // 
            AuthorizePlugin = false;
            BackColor = SystemColors.Control;
            ClientSize = new Size(498, 176);
            ControlBox = false;
            Controls.Add(vProgressBox);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "VTraitmentProgressWin";
            SauvePos = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Traitement en cours ...";
            vToolTip.SetToolTip(this, "");
            FormClosed += new FormClosedEventHandler(VTraitmentProgressWin_FormClosed);
            ResumeLayout(false);
        }
        #endregion
    }
}
