using System;
using System.Windows.Forms;

using MelnoBex.Templates;
using ObnoTor;
using MelnoBex;
using logger ;
using TemplateRecord ;

using LoadResources ;


namespace CronDesigner
{
	/// <summary>
    /// Interface générique d'édition d'un enregistrement d'une classe du plugin CronDesigner.
    /// </summary>
    public partial class CronTabRecordContainer:RecordObjectContainer
    {
        
        public CronTabRecordContainer()
        {
        }

        /// <summary>
        /// Constructeur avec paramètre.
        /// </summary>
        public CronTabRecordContainer( RecordObjectControl Child ) : base( Child ) { }

        /// <summary>
        /// Retourne le contrôle d'accueil de l'édition.
        /// </summary>
        protected override Control GetDockableElement() { return vPanelDock; }

        /// <summary>
        /// Initialise la Liste des Composants.
        /// </summary>
        protected override void Init()
        {
            // Initialisation des Variables.
            base.Init();
            // Initialisation du designer.
            InitializeComponent();
        }

        #region Evenements

        /// <summary>
        /// Evénement fenêtre.
        /// Validation de la fenêtre.
        /// </summary>
        private void vButtonOk_Click(object sender, EventArgs e)
        {
            // Any exception from SaveData is logged and the DialogResult is reset to None,
            // so the window stays open when the save failed.
            try
            {
                // With no Child the click saves nothing and only lets the OK DialogResult take
                // effect.
                if (Child != null)
                {
                    Child.SaveData();
                }
            }
            catch (Exception exc)
            {
                RensarenLogs.logs.AddEntry(LogType.Error, exc);
                DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Evénement fenêtre.
        /// Bouton cancel.
        /// </summary>
        private void vButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Close is called even though the button already carries a Cancel DialogResult;
                // errors while closing are only logged.
                Close();
            }
            catch (Exception exc)
            {
                RensarenLogs.logs.AddEntry(LogType.Error, exc);
            }
        }

        #endregion

        #region Gestion du revenir (VegaPack)

        /// <summary>
        /// Méthode publique de définition de la propriété get back.
        /// </summary>
        /// <param name="Value">Valeur voulue pour la propriété</param>
        public override void SetCanGetBack(bool Value)
        {
            vCheckBox_AutoGetBack.Checked = Value;
        }

        /// <summary>
        /// Méthode publique de lecture de la propriété get back.
        /// </summary>
        /// <returns>Valeur de la propriété get back en test (true or false)</returns>
        public override bool GetCanGetBack()
        {
            return vCheckBox_AutoGetBack.Checked;
        }

        /// <summary>
        /// Méthode publique d'initialisation des caractéristiques de la check box de revention.
        /// Affichage des chaînes souhaitées et affichage ou non de la case à cocher.
        /// </summary>
        public override void InitGetBack()
        {
            // Child must be set before this runs, since IsInCreation is read without a null check.
            if (Child.IsInCreation)
            {
                // The text is set again through LoadPack.Translate so the label and tooltip follow
                // the loaded language rather than the designer defaults.
                vCheckBox_AutoGetBack.Text = LoadPack.Translate("Rester en création");
                vToolTip.SetToolTip(vCheckBox_AutoGetBack, LoadPack.Translate("Ordonne au programme de revenir sur une page de création vierge après la validation de celle-ci"));
                vCheckBox_AutoGetBack.Visible = true;
            }
            else
            {
                vCheckBox_AutoGetBack.Text = LoadPack.Translate("Ligne suivante");
                vToolTip.SetToolTip(vCheckBox_AutoGetBack, LoadPack.Translate("Ordonne au programme de revenir sur une page de modification de la ligne sélectionnée suivante après la validation de celle-ci"));
                // When editing, the box is shown only if it is already checked, so an unchecked
                // box stays hidden and cannot be turned on here.
                if (vCheckBox_AutoGetBack.Checked)
                    vCheckBox_AutoGetBack.Visible = true;
                else
                    vCheckBox_AutoGetBack.Visible = false;
            }
        }

        #endregion

        /// <summary>
        /// Activation du bouton Valider après saisie d'une colonne non vide.
        /// </summary>
        public override void EnableValider()
        {
            // Valider and Annuler are the form's AcceptButton and CancelButton, so Enter and
            // Escape trigger them as well.
            vButtonOk.Enabled = true;
        }
        /// <summary>
        /// Désactivation du bouton Valider après effacement d'une colonne non vide.
        /// </summary>
        public override void DisableValider()
        {
            vButtonOk.Enabled = false;
        }

        /// <summary>
        /// Evénement fenêtre.
        /// Sauver et tester.
        /// </summary>
        private void vButtonSaveAndTest_Click(object sender, EventArgs e)
        {
            // Only a CronTabRecord child can save and test; any other child type, or a null Child,
            // makes this button do nothing.
            if (Child is CronTabRecord)
            {
                (Child as CronTabRecord).SaveAndTest();
            }
        }
    }
}
