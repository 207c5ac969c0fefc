/*
 * Lets the user pick a target mailbox by name and moves the listed messages there as a background
 * Traitment. The caller fills NoMails and calls PrepareBox once per known box before showing the
 * form. On OK, TranslateBox turns the typed text into a box identifier, the Traitment runs
 * MultiMove for that box, and its completion handler closes the form. Cancel closes the form
 * without starting any work.
 */
using System;
using ObnoTor;
using MelnoBex;
using MelnoBex.Templates;
using DesignProgress;
using TemplateObjet;
using LoadResources;
using piuSysteme.IMail;
using LienSGBDM;
using System.Windows.Forms;

namespace IMailer
{
    /// <summary>
    /// Dialog that moves the messages listed in NoMails to the mailbox typed by the user, then
    /// closes.
    /// </summary>
    public class MoveMsgTo : VForm
    {
        /// <summary>
        /// Message numbers to move; set by the caller before the user confirms. Empty by default,
        /// so MultiMove gets an empty list if nothing is set.
        /// </summary>
        public string[] NoMails = new string[0];

        public MoveMsgTo()
        {
            InitializeComponent();
            Shown += new EventHandler(MoveMsgTo_Shown);
        }

        /// <summary>
        /// Put the caret in the mailbox field as soon as the dialog appears, so the user can type
        /// straight away.
        /// </summary>
        void MoveMsgTo_Shown(object sender, EventArgs e)
        {
            vTextBox1.Focus();
        }

        /// <summary>
        /// Adds one mailbox name to the autocomplete suggestions; call once per existing box before
        /// showing the dialog.
        /// </summary>
        public void PrepareBox(string ExistingBox)
        {
            vTextBox1.AutoCompleteCustomSource.Add(ExistingBox);
        }

        /// <summary>
        /// Cancel handler; the button is also the form's CancelButton, so pressing Escape reaches
        /// here too.
        /// </summary>
        private void vButtonTemplate1_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// OK handler; the button is the form's AcceptButton, so pressing Enter in the text box
        /// also starts the move.
        /// </summary>
        private void vButtonTemplate2_Click(object sender, EventArgs e)
        {
            Traitment moveMsg = new Traitment(LoadPack.Translate("Déplacement du(des) message(s)"));
            // Resolved here on the UI thread, before the work starts, so the background step never
            // reads the text box.
            moveMsg.ContextData = TranslateBox(vTextBox1.Text);
            moveMsg.TraitmentProc += new Traitment.TraitmentEventHandler(
                delegate(Traitment Source, ProgressStats Stats)
                {
                    // The business context is built inside the step from the running Traitment,
                    // not from the form.
                    RepGestionBase.ContexteMetier Compte = new ContexteFrontEnd(Source);
                    // ContextData holds the string returned by TranslateBox, so the cast back to
                    // string matches what was stored.
                    MetierMsg.MultiMove(Compte, (string)moveMsg.ContextData, NoMails);
                }
            );
            moveMsg.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(
                delegate(Traitment Source, Exception Error, ref bool ExceptionHandled)
                {
                    // Closes whether or not the move failed; Error is not inspected here.
                    Close();
                });
            moveMsg.BeginExecute(this);
        }
        /// <summary>
        /// Maps the translated names of the four system boxes back to their fixed identifiers, e.g.
        /// " Corbeille " in any case gives "TRASH". Any other entry is returned trimmed with its
        /// case kept, so user box names stay exact.
        /// </summary>
        public string TranslateBox(string Entry)
        {
            // Both sides of each comparison are lower-cased, so "CORBEILLE" and "corbeille" both
            // match the translated name.
            string LocalEntry = Entry.Trim().ToLower();
            if (LocalEntry == LoadPack.Translate("Boîte de réception").ToLower())
                return "INBOX";
            if (LocalEntry == LoadPack.Translate("Annonces").ToLower())
                return "ANNOUNCE";
            if (LocalEntry == LoadPack.Translate("Eléments envoyés").ToLower())
                return "SENT";
            if (LocalEntry == LoadPack.Translate("Corbeille").ToLower())
                return "TRASH";
            // The original Entry is trimmed again here rather than reusing LocalEntry, because
            // LocalEntry has lost its case.
            return Entry.Trim();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        private System.ComponentModel.IContainer components;
        private MelnoBex.Templates.VButtonTemplate vButtonTemplate1;
        private MelnoBex.Templates.VButtonTemplate vButtonTemplate2;
        private MelnoBex.VGroupBox vGroupBox1;
        private MelnoBex.VTextBox vTextBox1;

        /// <summary>
        /// Layout: the group box holds the text box, and OK sits left of Cancel, with both buttons
        /// anchored bottom-right.
        /// </summary>
        private void InitializeComponent()
        {
            this.vButtonTemplate1 = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonTemplate2 = new MelnoBex.Templates.VButtonTemplate();
            this.vGroupBox1 = new MelnoBex.VGroupBox();
            this.vTextBox1 = new MelnoBex.VTextBox();
            this.vGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // vButtonTemplate1
            // 
            this.vButtonTemplate1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.vButtonTemplate1.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
            this.vButtonTemplate1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButtonTemplate1.IconSize = 32;
            this.vButtonTemplate1.Image = null;
            this.vButtonTemplate1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplate1.ImageFromIconPack = "Annuler";
            this.vButtonTemplate1.Location = new System.Drawing.Point(205, 68);
            this.vButtonTemplate1.MultiLineLabel = true;
            this.vButtonTemplate1.Name = "vButtonTemplate1";
            this.vButtonTemplate1.Size = new System.Drawing.Size(75, 23);
            this.vButtonTemplate1.TabIndex = 2;
            this.vButtonTemplate1.Text = "&Annuler";
            this.vToolTip.SetToolTip(this.vButtonTemplate1, "");
            this.vButtonTemplate1.UseVisualStyleBackColor = true;
            this.vButtonTemplate1.Click += new System.EventHandler(this.vButtonTemplate1_Click);
            // 
            // vButtonTemplate2
            // 
            this.vButtonTemplate2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.vButtonTemplate2.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
            this.vButtonTemplate2.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.vButtonTemplate2.IconSize = 32;
            this.vButtonTemplate2.Image = null;
            this.vButtonTemplate2.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplate2.ImageFromIconPack = "Ok";
            this.vButtonTemplate2.Location = new System.Drawing.Point(124, 68);
            this.vButtonTemplate2.MultiLineLabel = true;
            this.vButtonTemplate2.Name = "vButtonTemplate2";
            this.vButtonTemplate2.Size = new System.Drawing.Size(75, 23);
            this.vButtonTemplate2.TabIndex = 1;
            this.vButtonTemplate2.Text = "&Valider";
            this.vToolTip.SetToolTip(this.vButtonTemplate2, "Ferme la fenêtre");
            this.vButtonTemplate2.UseVisualStyleBackColor = true;
            this.vButtonTemplate2.Click += new System.EventHandler(this.vButtonTemplate2_Click);
            // 
            // vGroupBox1
            // 
            this.vGroupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.vGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.vGroupBox1.Controls.Add(this.vTextBox1);
            this.vGroupBox1.Location = new System.Drawing.Point(12, 12);
            this.vGroupBox1.Name = "vGroupBox1";
            this.vGroupBox1.Size = new System.Drawing.Size(268, 49);
            this.vGroupBox1.TabIndex = 0;
            this.vGroupBox1.TabStop = false;
            this.vGroupBox1.Text = "Déplacer le message vers la boite...";
            this.vToolTip.SetToolTip(this.vGroupBox1, "");
            // 
            // vTextBox1
            // 
            this.vTextBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.vTextBox1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.vTextBox1.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.vTextBox1.ForceColor = false;
            this.vTextBox1.Location = new System.Drawing.Point(6, 19);
            this.vTextBox1.Name = "vTextBox1";
            this.vTextBox1.Size = new System.Drawing.Size(256, 20);
            this.vTextBox1.TabIndex = 0;
            this.vToolTip.SetToolTip(this.vTextBox1, "");
            // 
            // MoveMsgTo
            // 
            this.AcceptButton = this.vButtonTemplate2;
            this.AuthorizePlugin = false;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.vButtonTemplate1;
            this.ClientSize = new System.Drawing.Size(292, 103);
            this.Controls.Add(this.vGroupBox1);
            this.Controls.Add(this.vButtonTemplate2);
            this.Controls.Add(this.vButtonTemplate1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MoveMsgTo";
            this.Text = "Déplacement du message";
            this.vToolTip.SetToolTip(this, "");
            this.vGroupBox1.ResumeLayout(false);
            this.vGroupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
