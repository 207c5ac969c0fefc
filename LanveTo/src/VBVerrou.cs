/*
 * Provides a lock toggle button that enables its linked control when checked and disables it when
 * unchecked, testing the current user's rights before unlocking. Checking runs _ActionChecked. If
 * Verification is off, or the user's rights cover Droit and also Question when it is set, the
 * control unlocks at once. Otherwise a FormPW password form is shown, and
 * FormPW_ApresParentReactive either unlocks or unchecks the button depending on its result. The
 * static Autorisation overloads apply the same rights test without a control, log the
 * authorisation to the replicator and call back the caller's validation or cancel procedure.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using JaldaNex;
using LienSGBDM;
using LoadResources;
using Parametre;
using RepClient;
using RepGestionBase;
using RepGestionBase.Replication;
using RepGestionBase.Utilitaire;
using RepGestionBase.Utilitaire.MessageLog;
using TemplateObjet;

namespace LanveTo
{
    public partial class VBVerrou : MelnoBex.VCheckBox
    {
        /// <summary>
        /// _Droit must be held to unlock without a prompt; _Question, when not NoRightsNeeded, must
        /// be held as well.
        /// </summary>
        private CSTRights _Droit, _Question;
        private bool _Verification = true;
        private Control _ControlVerrouille;
        /// <summary>
        /// One instance per button, reused for every unlock attempt and passed to the password
        /// form. Its right is set to Droit before each check, and its user fields are filled only
        /// on the direct unlock path.
        /// </summary>
        private MsgLogin _MsgLogin = new MsgLogin();

        [Browsable(false)]
        public MsgLogin MsgLogin { get { return _MsgLogin; } }

        [Description("Droit associé pour vérification")]
        [DefaultValue(CSTRights.NoRightsNeeded)]
        [Category("Droit")]
        public CSTRights Droit
        {
            get { return _Droit; }
            set { _Droit = value; }
        }

        [Description("Question associée pour vérification")]
        [DefaultValue(CSTRights.NoRightsNeeded)]
        [Category("Droit")]
        public CSTRights Question
        {
            get { return _Question; }
            set { _Question = value; }
        }
        [Description("Demande un mot de passe avant le deverrouillage du champ")]
        [Category("Lien")]
        [DefaultValue(true)]
        public Boolean Verification
        {
            get { return _Verification; }
            set { _Verification = value; }
        }

        [Description("Contrôle à activer/désactiver")]
        [Category("Lien")]
        public Control ControlVerrouille
        {
            get { return _ControlVerrouille; }
            set
            {
                _ControlVerrouille = value;
                // Keeps the newly linked control's Enabled state in line with the current check
                // state, so assigning it while the button is checked enables it at once.
                if (this.Checked)
                {
                    if (_ControlVerrouille != null)
                        _ControlVerrouille.Enabled = true;
                }
                else
                {
                    if (_ControlVerrouille != null)
                        _ControlVerrouille.Enabled = false;
                }
            }
        }

        [Description("Se produit avant la vérification par mot de passe")]
        [Category("Lien")]
        public event EventHandler EvAvantVerification;

        [Description("Se produit après le déverrouillage par mot de passe")]
        [Category("Lien")]
        public event EventHandler EvApresDeverrouillage;

        public VBVerrou()
        {
            this.InitializeComponent();
            // Order matters: the first image, index 0, is shown while unchecked and the second,
            // index 1, once unlocked.
            this.vIList.Images.Add(LoadPack.Images("VerrouFerme"));
            this.vIList.Images.Add(LoadPack.Images("VerrouOuvert"));
            // Applies the unchecked state at creation and shows image 0. ControlVerrouille is
            // still null here, so its setter handles the linked control when it is assigned later.
            this._ActionChecked();
        }

        private void VBVerrou_CheckedChanged(object sender, EventArgs e)
        {
            this._ActionChecked();
        }

        private void _ActionChecked()
        {
            // Skips all rights checks and dialogs while the form is being designed.
            if (Params.DesignMode)
                return;
            if (this.Checked)
            {
                _MsgLogin.CSTRights = _Droit;

                // Stays true when no prompt is needed, so the current user unlocks directly; it
                // becomes false whenever the password form is shown instead.
                Boolean DemandeMotDePasse = true;
                // With Verification off, neither right is tested and the button unlocks on every
                // check.
                if (this._Verification)
                {
                    if (SGBDM.Replicateur.CurrentRights.ContainsAll(this._Droit))
                    {
                        // Question is tested only when set. A user holding Droit but lacking
                        // Question is prompted, while a user holding both, or holding Droit with
                        // no Question set, passes straight through.
                        if (_Question != CSTRights.NoRightsNeeded)
                        {
                            if (!SGBDM.Replicateur.CurrentRights.ContainsAll(this._Question))
                            {
                                DemandeMotDePasse = false;
                                this._DemandeAutorisation();
                            }
                        }
                    }
                    else
                    {
                        DemandeMotDePasse = false;
                        this._DemandeAutorisation();
                    }
                }

                if (DemandeMotDePasse)
                {
                    _MsgLogin.Nom = SGBDM.Replicateur.CurrentUser.Name;
                    _MsgLogin.No_Profil = SGBDM.Replicateur.CurrentUser.No_Profil;
                    this._Deverrouillage();
                }
            }
            else
            {
                // Unchecking never prompts: it shows image 0 and disables the linked control.
                this.ImageIndex = 0;
                if (_ControlVerrouille != null)
                    _ControlVerrouille.Enabled = false;
            }
        }

        #region TraitementAlerte

        private void _DemandeAutorisation()
        {
            if (EvAvantVerification != null)
                EvAvantVerification(this, EventArgs.Empty);

            // The form receives this button's _MsgLogin and is owned by the parent form; its
            // outcome arrives through ApresParentReactive rather than a return value.
            FormPW formPW = new FormPW(_MsgLogin);
            formPW.ApresParentReactive += new EventHandler(this.FormPW_ApresParentReactive);
            formPW.ShowOwned(this.FindForm());
        }

        private void _Deverrouillage()
        {
            // Set again here because both the direct path and the password path end in this
            // method.
            _MsgLogin.CSTRights = this.Droit;

            this.ImageIndex = 1;
            if (_ControlVerrouille != null)
            {
                _ControlVerrouille.Enabled = true;
                _ControlVerrouille.Focus();
            }
            if (EvApresDeverrouillage != null)
                EvApresDeverrouillage(this, EventArgs.Empty);
        }

        private void FormPW_ApresParentReactive(object sender, EventArgs e)
        {
            // Any result other than OK unchecks the button, which raises CheckedChanged and runs
            // the locking branch of _ActionChecked.
            if (((Form)sender).DialogResult == DialogResult.OK)
                this._Deverrouillage();
            else this.Checked = false;
        }

        #endregion

        #region traitement de autorisation static

        /// <summary>
        /// Forwards with no Question and no cancel procedure.
        /// </summary>
        public static Boolean Autorisation(CSTRights Droit, Form Form, MsgLogin MsgLogin, TemplateDelegateP<object> ProcedureDeValidation, params object[] ContextData)
        {
            return VBVerrou.Autorisation(Droit, CSTRights.NoRightsNeeded, Form, MsgLogin, ProcedureDeValidation, null, ContextData);
        }

        /// <summary>
        /// Procedure de verification d'un droit static pour appel universel
        /// </summary>
        public static Boolean Autorisation(CSTRights Droit, CSTRights Question, Form Form, MsgLogin MsgLogin, TemplateDelegateP<object> ProcedureDeValidation, params object[] ContextData)
        {
            // Forwards with no cancel procedure; the explicit null goes to ProcedureCancel because
            // the seven-parameter overload matches in its normal form.
            return VBVerrou.Autorisation(Droit, Question, Form, MsgLogin, ProcedureDeValidation, null, ContextData);
        }

        public static Boolean Autorisation(CSTRights Droit, CSTRights Question, Form Form, MsgLogin MsgLogin, TemplateDelegateP<object> ProcedureDeValidation, TemplateDelegateP<object> ProcedureCancel, params object[] ContextData)
        {
            // Locking on the caller's MsgLogin serialises calls that share it while its fields are
            // rewritten. The lock is released on return, before any password form has been
            // answered.
            lock (MsgLogin)
            {
                MsgLogin.Nom = SGBDM.Replicateur.CurrentUser.Name;
                MsgLogin.No_Profil = SGBDM.Replicateur.CurrentUser.No_Profil;
                MsgLogin.CSTRights = Droit;

                // If this stays true, the user already holds the rights, so the login is logged,
                // validation follows and the method returns true. False means a password form was
                // shown and the method returns false, leaving the outcome to the callbacks.
                Boolean DemandeMotDePasse = true;
                if (SGBDM.Replicateur.CurrentRights.ContainsAll(Droit))
                {
                    if (Question != CSTRights.NoRightsNeeded)
                    {
                        if (!SGBDM.Replicateur.CurrentRights.ContainsAll(Question))
                        {
                            DemandeMotDePasse = false;
                            _CodeAutorisation(MsgLogin, Form, ProcedureDeValidation, ProcedureCancel, ContextData);
                        }
                    }
                }
                else
                {
                    DemandeMotDePasse = false;
                    _CodeAutorisation(MsgLogin, Form, ProcedureDeValidation, ProcedureCancel, ContextData);
                }

                if (DemandeMotDePasse)
                {
                    // The log entry carries the current store and till from the token, a UTC
                    // timestamp, the Information and Login codes, and MsgLogin serialised to XML
                    // as the message.
                    InstInsToLog MonTraitement = new InstInsToLog(System.DateTime.Today,
                                                                SGBDM.Replicateur.CurrentToken.NoMagasin,
                                                                SGBDM.Replicateur.CurrentToken.CodeCaisse,
                                                                TypeLogApplicatif.Login,
                        new Field("Datetime", RepCommon.StringSQL.FormatSQLDateTime(System.DateTime.UtcNow)),
                        new Field("type", ((int)Typeligne.Information).ToString()),
                        new Field("TypeMessage", ((int)TypeMessage.Login).ToString()),
                        new Field("Message", new MsgSerialliseur(MsgLogin).ToXml()));

                    DesignProgress.Traitment progressHelper = new DesignProgress.Traitment();
                    progressHelper.TraitmentProc += (Source, Stats) =>
                    {
                        // Runs inside the progress helper: the entry goes to the replicator for
                        // the current service's store, and any answer other than OK is thrown as
                        // RepException.
                        RepMessage RepServeur = SGBDM.SendToReplicateur(Source, MonTraitement, SGBDM.Replicateur.CurrentService.NoMagasin);
                        if (RepServeur.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                            throw new RepException(RepServeur);
                    };
                    // Calls the validation procedure with ContextData once the helper reports
                    // completion.
                    progressHelper.TraitmentComplete += delegate(DesignProgress.Traitment Source, Exception Error, ref Boolean ExceptionHandled)
                    {
                        if (ProcedureDeValidation != null)
                            ProcedureDeValidation(ContextData);
                    };
                    progressHelper.BeginExecute(Form);
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Shows the password form for the static path. The callbacks and context data are stored
        /// on the form and read back from it when it closes.
        /// </summary>
        private static void _CodeAutorisation(MsgLogin MsgLogin, Form Form, TemplateDelegateP<object> ProcedureDeValidation, TemplateDelegateP<object> ProcedureCancel, params object[] ContextData)
        {
            FormPW formPW = new FormPW(MsgLogin);
            formPW.ContextDatas = ContextData;
            formPW.ProcedureDeValidation = ProcedureDeValidation;
            formPW.ProcedureCancel = ProcedureCancel;
            formPW.ApresParentReactive += delegate(object sender, EventArgs e)
            {
                // On OK, the same login entry as in Autorisation is built and sent, then
                // validation runs. Any other result calls only the cancel procedure, and nothing
                // is logged.
                if (formPW.DialogResult == DialogResult.OK)
                {
                    // Built when the form closes, so the XML reflects MsgLogin as it stands at
                    // that moment.
                    InstInsToLog MonTraitement = new InstInsToLog(System.DateTime.Today,
                                                                SGBDM.Replicateur.CurrentToken.NoMagasin,
                                                                SGBDM.Replicateur.CurrentToken.CodeCaisse,
                                                                TypeLogApplicatif.Login,
                        new Field("Datetime", RepCommon.StringSQL.FormatSQLDateTime(System.DateTime.UtcNow)),
                        new Field("type", ((int)Typeligne.Information).ToString()),
                        new Field("TypeMessage", ((int)TypeMessage.Login).ToString()),
                        new Field("Message", new MsgSerialliseur(MsgLogin).ToXml()));

                    DesignProgress.Traitment progressHelper = new DesignProgress.Traitment();
                    progressHelper.TraitmentProc += (Source, Stats) =>
                    {
                        RepMessage RepServeur = SGBDM.SendToReplicateur(Source, MonTraitement, SGBDM.Replicateur.CurrentService.NoMagasin);
                        if (RepServeur.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                            throw new RepException(RepServeur);
                    };
                    progressHelper.TraitmentComplete += delegate(DesignProgress.Traitment Source, Exception Error, ref Boolean ExceptionHandled)
                    {
                        if (formPW.ProcedureDeValidation != null)
                            formPW.ProcedureDeValidation(formPW.ContextDatas);
                    };
                    progressHelper.BeginExecute(Form);
                }
                else
                {
                    if (formPW.ProcedureCancel != null)
                        formPW.ProcedureCancel(formPW.ContextDatas);
                }
            };
            // Everything after the prompt happens in the ApresParentReactive handler above.
            formPW.ShowOwned(Form);
        }
        #endregion
    }
}
