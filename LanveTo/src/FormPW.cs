/*
 * Asks for a user name and password and checks them against one row of the profil table before
 * granting the right carried by the MsgLogin given to the constructor. The constructor shows that
 * right's description and pre-fills the user name. The OK handler takes a connection from
 * SGBDM.ListeConnexions, reads the profile's number, stored password and rights, and hands the
 * connection back through Delock even if the query throws. Only when the profile exists, the
 * password matches and every requested right is held does it write the name and profile number
 * into that same MsgLogin object, which the caller reads once the dialog returns OK.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using JaldaNex;
using LienSGBDM;
using LoadResources;
using ObnoTor;
using RepGestionBase.Utilitaire.MessageLog;
using TemplateObjet;

namespace LanveTo
{
    /// <summary>
    /// Demande le nom et le mot de passe d'un utilisateur qui détient le droit MsgLogin.CSTRights
    /// (déverrouillage d'une action protégée, VBVerrou). Le mot de passe est comparé à celui du
    /// profil (MD5 hexadécimal, que le programme écrit précédé de « _ » : lu sans lui, comme à la
    /// connexion) ; en cas de succès le nom et le profil sont écrits dans MsgLogin et la fenêtre
    /// se ferme avec DialogResult.OK.
    /// </summary>
    public class FormPW : VForm
    {
        /// <summary>
        /// Shared with the caller: results are written into this object, not returned.
        /// </summary>
        private MsgLogin _MsgLogin;
        public object[] ContextDatas;
        public TemplateDelegateP<object> ProcedureDeValidation;
        public TemplateDelegateP<object> ProcedureCancel;

        private MelnoBex.VLabel vLabelDroit;
        private MelnoBex.VLabel vLabelUtilisateur;
        private MelnoBex.VLabel vLabelMdp;
        private MelnoBex.VTextBox vTextBoxUtilisateur;
        private MelnoBex.VTextBox vTextBoxMdp;
        private MelnoBex.Templates.VButtonTemplate vButtonTemplateOK;
        private MelnoBex.Templates.VButtonTemplate vButtonTemplateCancel;

        public FormPW(MsgLogin MsgLogin)
        {
            _MsgLogin = MsgLogin;
            InitializeComponent();
            // Must follow InitializeComponent, which creates the label and text box written here;
            // pre-filling the name leaves only the password to type.
            this.vLabelDroit.Text = EnumDescription.ReturnDescription(MsgLogin.CSTRights);
            this.vTextBoxUtilisateur.Text = MsgLogin.Nom;
        }

        private void InitializeComponent()
        {
            this.vLabelDroit = new MelnoBex.VLabel();
            this.vLabelUtilisateur = new MelnoBex.VLabel();
            this.vLabelMdp = new MelnoBex.VLabel();
            this.vTextBoxUtilisateur = new MelnoBex.VTextBox();
            this.vTextBoxMdp = new MelnoBex.VTextBox();
            this.vButtonTemplateOK = new MelnoBex.Templates.VButtonTemplate();
            this.vButtonTemplateCancel = new MelnoBex.Templates.VButtonTemplate();
            this.SuspendLayout();
            this.vLabelDroit.Location = new System.Drawing.Point(12, 9);
            this.vLabelDroit.Size = new System.Drawing.Size(300, 30);
            this.vLabelUtilisateur.Location = new System.Drawing.Point(12, 45);
            this.vLabelUtilisateur.Size = new System.Drawing.Size(100, 20);
            this.vLabelUtilisateur.Text = "Utilisateur";
            this.vLabelMdp.Location = new System.Drawing.Point(12, 71);
            this.vLabelMdp.Size = new System.Drawing.Size(100, 20);
            this.vLabelMdp.Text = "Mot de passe";
            this.vTextBoxUtilisateur.Location = new System.Drawing.Point(118, 45);
            this.vTextBoxUtilisateur.Name = "vTextBoxUtilisateur";
            this.vTextBoxUtilisateur.Size = new System.Drawing.Size(194, 20);
            this.vTextBoxUtilisateur.TabIndex = 0;
            this.vTextBoxMdp.Location = new System.Drawing.Point(118, 71);
            this.vTextBoxMdp.Name = "vTextBoxMdp";
            this.vTextBoxMdp.PasswordChar = '*';
            this.vTextBoxMdp.Size = new System.Drawing.Size(194, 20);
            this.vTextBoxMdp.TabIndex = 1;
            this.vButtonTemplateOK.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
            this.vButtonTemplateOK.Location = new System.Drawing.Point(156, 103);
            this.vButtonTemplateOK.Name = "vButtonTemplateOK";
            this.vButtonTemplateOK.Size = new System.Drawing.Size(75, 23);
            this.vButtonTemplateOK.TabIndex = 2;
            this.vButtonTemplateOK.Text = "&Valider";
            this.vButtonTemplateOK.Click += new EventHandler(this.vButtonTemplateOK_Click);
            this.vButtonTemplateCancel.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
            this.vButtonTemplateCancel.DialogResult = DialogResult.Cancel;
            this.vButtonTemplateCancel.Location = new System.Drawing.Point(237, 103);
            this.vButtonTemplateCancel.Name = "vButtonTemplateCancel";
            this.vButtonTemplateCancel.Size = new System.Drawing.Size(75, 23);
            this.vButtonTemplateCancel.TabIndex = 3;
            this.vButtonTemplateCancel.Text = "&Annuler";
            this.vButtonTemplateCancel.Click += new EventHandler(this.vButtonTemplateCancel_Click);
            this.AcceptButton = this.vButtonTemplateOK;
            this.CancelButton = this.vButtonTemplateCancel;
            this.ClientSize = new System.Drawing.Size(324, 138);
            this.Controls.Add(this.vLabelDroit);
            this.Controls.Add(this.vLabelUtilisateur);
            this.Controls.Add(this.vLabelMdp);
            this.Controls.Add(this.vTextBoxUtilisateur);
            this.Controls.Add(this.vTextBoxMdp);
            this.Controls.Add(this.vButtonTemplateOK);
            this.Controls.Add(this.vButtonTemplateCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPW";
            this.Text = "Autorisation";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Also reached through Escape, as this button is the CancelButton; MsgLogin is left
        /// untouched.
        /// </summary>
        private void vButtonTemplateCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Lit le profil de l'utilisateur saisi ; il faut le bon mot de passe et le droit demandé.
        /// </summary>
        private void vButtonTemplateOK_Click(object sender, EventArgs e)
        {
            // Trimmed so spaces around the name still match profil.utilisateur; the password is
            // trimmed too before hashing.
            string Utilisateur = this.vTextBoxUtilisateur.Text.Trim();
            // NoProfil stays null when no row matches, which the check below treats as an unknown
            // user.
            string NoProfil = null, Password = "", Droits = "";

            IDbConnection Connexion = SGBDM.ListeConnexions.GetConnection(null);
            try
            {
                IDbCommand Cmd = Connexion.CreateCommand();
                // COALESCE turns a null password or rights value into an empty string, so
                // GetString never meets a null; a profile with a non-zero quarantaine returns no
                // row and fails like an unknown name.
                Cmd.CommandText = "SELECT no_profil, COALESCE(password, ''), COALESCE(rights, '') FROM profil WHERE utilisateur = :utilisateur AND COALESCE(quarantaine, 0) = 0";
                IDbDataParameter Param = Cmd.CreateParameter();
                Param.ParameterName = "utilisateur";
                Param.Value = Utilisateur;
                Cmd.Parameters.Add(Param);
                // Only the first matching row is read.
                using (IDataReader Reader = new RepGestionSQL.TextDataReader(Cmd.ExecuteReader()))
                    if (Reader.Read())
                    {
                        NoProfil = Reader.GetString(0);
                        Password = Reader.GetString(1);
                        Droits = Reader.GetString(2);
                    }
            }
            finally
            {
                SGBDM.ListeConnexions.Delock(Connexion);
            }

            // The stored value, minus its leading underscores, is compared as text with the hex
            // hash of the UTF-8 bytes of the trimmed password, so the letter case must match
            // HexaHash's output exactly.
            if (NoProfil == null
                || Password.TrimStart('_') != Md5Hash.HexaHash(Encoding.UTF8.GetBytes(this.vTextBoxMdp.Text.Trim()))
                || !Rights.FromString(Droits, false).ContainsAll(_MsgLogin.CSTRights))
            {
                // The message stays next to the password box and the window remains open for
                // another try.
                new VCtrlHotSpot(this.vTextBoxMdp, LoadPack.Translate("Autorisation refusée"),
                    LoadPack.Translate("Utilisateur inconnu, mot de passe incorrect ou droit insuffisant."), ObnoTor.HotSpot.VCtrlHotSpotMode.PopAndStay);
                // The OK button set DialogResult.OK: a refused window must not close as accepted.
                this.DialogResult = DialogResult.None;
                return;
            }

            // Reached only after all three checks pass.
            _MsgLogin.Nom = Utilisateur;
            _MsgLogin.No_Profil = NoProfil;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
