/*
 * Lets the logged-in user change their own session password. The constructor shows the user name
 * and blocks group sessions. Clicking OK first checks the new and confirmation boxes locally. It
 * then runs a Traitment whose proc asks the replicator to verify the old password. Its completion
 * handler either flags the old-password box on failure or sends a password-change update to the
 * replicator. The form closes in the update's callback.
 */
using ObnoTor;
using DesignProgress;
using JaldaNex;
using LienSGBDM;
using logger;
using LoadResources;
using NetworkLayer.Comm;
using RepClient;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using MelnoBex;
using MelnoBex.Templates;

namespace BaseSetup.Profils
{
    public class ChangePassword : VForm
    {
        private IContainer components;
        private VExplainations vExplainations1;
        private VLabel vLabel1;
        private VGroupBox vGroupBox1;
        private VTextBox vTextBox3;
        private VTextBox vTextBox2;
        private VTextBox vTextBox1;
        private VLabel vLabel2;
        private VLabel vLabel4;
        private VLabel vLabel3;
        private VLabel vLabelProfil;
        private VButtonTemplate vButtonTemplate1;
        private VButtonTemplate vButtonTemplate2;

        public ChangePassword()
        {
            InitializeComponent();
            vLabelProfil.Text = TemplateObjet.API.FormatString.StylePrenom(SGBDM.Replicateur.CurrentUser.Name);
            // Group sessions have the IsAGroup flag set in Properties. For them the inputs and the
            // OK button are disabled, so no change can be submitted.
            if ((SGBDM.Replicateur.CurrentUser.Properties & RepClient.RepMessaging.RepProfilAttribute.IsAGroup) > 0)
            {
                vGroupBox1.Enabled = false;
                vExplainations1.Text = LoadPack.Translate("Vous ne pouvez pas modifier le mot de passe de cette session car il s'agit d'une session de groupe !");
                vButtonTemplate1.Enabled = false;
            }
            else
                vTextBox1.Focus();
        }

        private void vButtonTemplate2_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void vButtonTemplate1_Click(object sender, EventArgs e)
        {
            // Only the new password is tested for blank after trimming. An empty old password
            // still gets hashed and sent.
            if (vTextBox2.Text.Trim() == "")
            {
                new VCtrlHotSpot(vTextBox2, 150994945);
                return;
            }

            // The comparison is exact and untrimmed, so a trailing space in only one box counts as
            // a mismatch.
            if (vTextBox2.Text != vTextBox3.Text)
            {
                new VCtrlHotSpot(vTextBox3, 150994975);
                return;
            }

            Traitment t = new Traitment();
            t.Title = LoadPack.Translate("Vérification de votre mot de passe");
            t.TraitmentProc += new Traitment.TraitmentEventHandler(VerifPasswd_TraitmentProc);
            t.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(VerifPasswd_TraitmentComplete);
            // The context is the profile number, one space, then the hex MD5 of the old password's
            // UTF-8 bytes. For example, profile 12 gives "12 " followed by 32 hex characters. The
            // proc sends this string as the query argument.
            t.ContextData = string.Format("{0} {1}", SGBDM.Replicateur.CurrentUser.No_Profil, 
                Md5Hash.HexaHash(ASCIIEncoding.UTF8.GetBytes(vTextBox1.Text)));
            t.BeginExecute(this);
        }

        private void VerifPasswd_TraitmentProc(Traitment Source, TemplateObjet.ProgressStats Stats)
        {
            // Any answer other than OK becomes a UEG_Exception, so the completion handler can
            // attach its code to the old-password box.
            VNWPacket p = VNWPacket.BuildQuery("userok", (string)Source.ContextData);
            p.SetEncryption(VNWCrypting.Challenging);

            RepMessage r = SGBDM.Replicateur.Send(Source, p);
            if (r.AnswerCode != RepClient.RepMessaging.RepProtocol.OK) {
                throw new UEG_Exception(150994965);
            }
        }

        private void VerifPasswd_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error != null) {
                // Only UEG_Exception errors are marked handled and shown. Other errors return with
                // ExceptionHandled untouched.
                if (Error is UEG_Exception)
                {
                    ExceptionHandled = true;
                    new VCtrlHotSpot(vTextBox1, (Error as UEG_Exception).UError);
                }
                return;
            }

            // Reached only when the verification succeeded. The new password goes into the update
            // as typed.
            RepGestionBase.Replication.InstructionUpdate udt = GestionBase.Update.ProfilChangePassword(
                    SGBDM.Replicateur.CurrentUser.Name, vTextBox2.Text,
                    SGBDM.Replicateur.CurrentUser.No_Profil);

            // The form stays open until end_changepasswd, the callback passed here, runs.
            SGBDM.SendToReplicateur(this, LoadPack.Translate("Enregistrement du mot de passe"),
                RepCommon.Constantes.RepPriorities.High, new SGBDM.SendToReplicateurEndOperationHandler(end_changepasswd), udt);
        }

        private void end_changepasswd(RepMessage msg)
        {
            // The message is not inspected before closing.
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The three masked boxes, each capped at 64 characters, hold the old, new and confirmation
        /// passwords. Enter maps to OK and Escape maps to cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.vExplainations1 = new VExplainations();
            this.vLabel1 = new VLabel();
            this.vGroupBox1 = new VGroupBox();
            this.vTextBox3 = new VTextBox();
            this.vTextBox2 = new VTextBox();
            this.vTextBox1 = new VTextBox();
            this.vLabel2 = new VLabel();
            this.vLabel4 = new VLabel();
            this.vLabel3 = new VLabel();
            this.vLabelProfil = new VLabel();
            this.vButtonTemplate1 = new VButtonTemplate();
            this.vButtonTemplate2 = new VButtonTemplate();
            this.vGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // vExplainations1
            // 
            this.vExplainations1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.vExplainations1.BackColor = Color.Transparent;
            this.vExplainations1.ColorFix = true;
            this.vExplainations1.ForeColor = SystemColors.Highlight;
            this.vExplainations1.Image = null;
            this.vExplainations1.ImageAlign = ContentAlignment.TopLeft;
            this.vExplainations1.Location = new Point(12, 9);
            this.vExplainations1.Name = "vExplainations1";
            this.vExplainations1.Size = new Size(368, 34);
            this.vExplainations1.TabIndex = 0;
            this.vExplainations1.Text = "Utilisez cette fenêtre pour changer le mot de passe de votre session";
            this.vExplainations1.TextAlign = ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vExplainations1, "");
            // 
            // vLabel1
            // 
            this.vLabel1.BackColor = Color.Transparent;
            this.vLabel1.ForeColor = SystemColors.WindowText;
            this.vLabel1.Location = new Point(17, 23);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new Size(200, 16);
            this.vLabel1.TabIndex = 0;
            this.vLabel1.Text = "Vous êtes connecté sous la session  :";
            this.vToolTip.SetToolTip(this.vLabel1, "");
            // 
            // vGroupBox1
            // 
            this.vGroupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.vGroupBox1.BackColor = Color.Transparent;
            this.vGroupBox1.Controls.Add(this.vTextBox3);
            this.vGroupBox1.Controls.Add(this.vTextBox2);
            this.vGroupBox1.Controls.Add(this.vTextBox1);
            this.vGroupBox1.Controls.Add(this.vLabel2);
            this.vGroupBox1.Controls.Add(this.vLabel4);
            this.vGroupBox1.Controls.Add(this.vLabel3);
            this.vGroupBox1.Controls.Add(this.vLabelProfil);
            this.vGroupBox1.Controls.Add(this.vLabel1);
            this.vGroupBox1.Location = new Point(15, 46);
            this.vGroupBox1.Name = "vGroupBox1";
            this.vGroupBox1.Size = new Size(365, 128);
            this.vGroupBox1.TabIndex = 1;
            this.vGroupBox1.TabStop = false;
            this.vGroupBox1.Text = "Votre mot de passe";
            this.vToolTip.SetToolTip(this.vGroupBox1, "");
            // 
            // vTextBox3
            // 
            this.vTextBox3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.vTextBox3.ForceColor = false;
            this.vTextBox3.Location = new Point(198, 97);
            this.vTextBox3.MaxLength = 64;
            this.vTextBox3.Name = "vTextBox3";
            this.vTextBox3.Size = new Size(149, 20);
            this.vTextBox3.TabIndex = 7;
            this.vToolTip.SetToolTip(this.vTextBox3, "");
            this.vTextBox3.UseSystemPasswordChar = true;
            // 
            // vTextBox2
            // 
            this.vTextBox2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.vTextBox2.ForceColor = false;
            this.vTextBox2.Location = new Point(198, 72);
            this.vTextBox2.MaxLength = 64;
            this.vTextBox2.Name = "vTextBox2";
            this.vTextBox2.Size = new Size(149, 20);
            this.vTextBox2.TabIndex = 5;
            this.vToolTip.SetToolTip(this.vTextBox2, "");
            this.vTextBox2.UseSystemPasswordChar = true;
            // 
            // vTextBox1
            // 
            this.vTextBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.vTextBox1.ForceColor = false;
            this.vTextBox1.Location = new Point(198, 47);
            this.vTextBox1.MaxLength = 64;
            this.vTextBox1.Name = "vTextBox1";
            this.vTextBox1.Size = new Size(149, 20);
            this.vTextBox1.TabIndex = 3;
            this.vToolTip.SetToolTip(this.vTextBox1, "");
            this.vTextBox1.UseSystemPasswordChar = true;
            // 
            // vLabel2
            // 
            this.vLabel2.BackColor = Color.Transparent;
            this.vLabel2.ForeColor = SystemColors.WindowText;
            this.vLabel2.Location = new Point(17, 100);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new Size(175, 17);
            this.vLabel2.TabIndex = 6;
            this.vLabel2.Text = "Vérification du &mot de passe : ";
            this.vToolTip.SetToolTip(this.vLabel2, "");
            // 
            // vLabel4
            // 
            this.vLabel4.BackColor = Color.Transparent;
            this.vLabel4.ForeColor = SystemColors.WindowText;
            this.vLabel4.Location = new Point(17, 75);
            this.vLabel4.Name = "vLabel4";
            this.vLabel4.Size = new Size(175, 17);
            this.vLabel4.TabIndex = 4;
            this.vLabel4.Text = "Votre &nouveau mot de passe : ";
            this.vToolTip.SetToolTip(this.vLabel4, "");
            // 
            // vLabel3
            // 
            this.vLabel3.BackColor = Color.Transparent;
            this.vLabel3.ForeColor = SystemColors.WindowText;
            this.vLabel3.Location = new Point(17, 51);
            this.vLabel3.Name = "vLabel3";
            this.vLabel3.Size = new Size(175, 16);
            this.vLabel3.TabIndex = 2;
            this.vLabel3.Text = "Votre an&cien mot de passe : ";
            this.vToolTip.SetToolTip(this.vLabel3, "");
            // 
            // vLabelProfil
            // 
            this.vLabelProfil.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.vLabelProfil.BackColor = Color.Transparent;
            this.vLabelProfil.ColorFix = true;
            this.vLabelProfil.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.vLabelProfil.ForeColor = SystemColors.WindowText;
            this.vLabelProfil.Location = new Point(223, 23);
            this.vLabelProfil.Name = "vLabelProfil";
            this.vLabelProfil.Size = new Size(136, 16);
            this.vLabelProfil.TabIndex = 1;
            this.vLabelProfil.Text = "?";
            this.vToolTip.SetToolTip(this.vLabelProfil, "");
            // 
            // vButtonTemplate1
            // 
            this.vButtonTemplate1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.vButtonTemplate1.ButtonTemplate = VButtonTemplateType.OK;
            this.vButtonTemplate1.DialogResult = DialogResult.OK;
            this.vButtonTemplate1.IconSize = 32;
            this.vButtonTemplate1.Image = null;
            this.vButtonTemplate1.ImageAlign = ContentAlignment.MiddleLeft;
            this.vButtonTemplate1.ImageFromIconPack = "Ok";
            this.vButtonTemplate1.Location = new Point(226, 185);
            this.vButtonTemplate1.MultiLineLabel = true;
            this.vButtonTemplate1.Name = "vButtonTemplate1";
            this.vButtonTemplate1.Size = new Size(75, 23);
            this.vButtonTemplate1.TabIndex = 3;
            this.vButtonTemplate1.Text = "&Valider";
            this.vToolTip.SetToolTip(this.vButtonTemplate1, "Valide les modifications et ferme la fenêtre");
            this.vButtonTemplate1.UseVisualStyleBackColor = true;
            this.vButtonTemplate1.Click += new EventHandler(this.vButtonTemplate1_Click);
            // 
            // vButtonTemplate2
            // 
            this.vButtonTemplate2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.vButtonTemplate2.ButtonTemplate = VButtonTemplateType.Cancel;
            this.vButtonTemplate2.DialogResult = DialogResult.Cancel;
            this.vButtonTemplate2.IconSize = 32;
            this.vButtonTemplate2.Image = null;
            this.vButtonTemplate2.ImageAlign = ContentAlignment.MiddleLeft;
            this.vButtonTemplate2.ImageFromIconPack = "Annuler";
            this.vButtonTemplate2.Location = new Point(305, 185);
            this.vButtonTemplate2.MultiLineLabel = true;
            this.vButtonTemplate2.Name = "vButtonTemplate2";
            this.vButtonTemplate2.Size = new Size(75, 23);
            this.vButtonTemplate2.TabIndex = 4;
            this.vButtonTemplate2.Text = "&Annuler";
            this.vToolTip.SetToolTip(this.vButtonTemplate2, "Annule la modification des données et revient aux valeurs précédentes");
            this.vButtonTemplate2.UseVisualStyleBackColor = true;
            this.vButtonTemplate2.Click += new EventHandler(this.vButtonTemplate2_Click);
            // 
            // ChangePassword
            // 
            this.AcceptButton = this.vButtonTemplate1;
            this.AuthorizePlugin = false;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.vButtonTemplate2;
            this.ClientSize = new Size(392, 220);
            this.Controls.Add(this.vButtonTemplate2);
            this.Controls.Add(this.vButtonTemplate1);
            this.Controls.Add(this.vGroupBox1);
            this.Controls.Add(this.vExplainations1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangePassword";
            this.ShowIcon = false;
            this.Text = "Changement du mot de passe";
            this.vToolTip.SetToolTip(this, "");
            this.vGroupBox1.ResumeLayout(false);
            this.vGroupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
