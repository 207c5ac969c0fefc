/*
 * Lets the user pick which options a voucher edition prints, with one check box per
 * ParamMvtEdition flag. The flags live in _args: _post copies them onto the boxes, and _refresh
 * rebuilds them from the boxes, so reading ParamEdition reflects the current ticks rather than the
 * last value set. The constructor and the setter both fall back to the current user's defaults
 * from Bons.LoadDefaultParams. TypeBon only changes which boxes are enabled and never touches the
 * flags.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using MelnoBex;
using RepCommon;
using EditionsSpec.Bons;
using Parametre;

namespace CronDesigner.LocalControls
{
	/// <summary>
	/// Description résumée de ParamBon.
	/// </summary>
	public partial class UIParamBon : VUserControl
	{
        /// <summary>
        /// Type de bon édité, détermine les options disponibles.
        /// </summary>
        private TypeBon _typeBon;


        #region Propriétés

        /// <summary>
        /// Gets/Sets Les options d'édition.
        /// </summary>
        public ParamMvtEdition ParamEdition
        {
            // Rebuilds _args from the check boxes before returning it, so ticks changed on screen
            // since the last set are included.
            get
            {
                this._refresh();
                return _args;
            }
            set
            {
                _args = value;
                // A value equal to Standard is replaced by the user's defaults, so setting
                // Standard ticks the default boxes rather than the boxes matching Standard itself.
                if (_args == ParamMvtEdition.Standard)
                    _args = Bons.LoadDefaultParams(Parametre.CurrentUser.Params);
                this._post();
            }
        }
        /// <summary>
        /// Backing flags; the getter overwrites them from the UI, so they match the boxes only
        /// right after set or construction.
        /// </summary>
        private ParamMvtEdition _args;

        public TypeBon TypeBon 
        {
            get { return _typeBon; }
            set
            {
                try
                {
                    SuspendLayout();
                    this._typeBon = value;
                    // Re-enables every box first so a previous type's restriction does not carry
                    // over, e.g. switching from Commande to Transfert re-enables vCB_PAMP before
                    // vCheckBoxMSec is disabled.
                    foreach (var _ctrl in this.vGroupBox2.Controls)
                        if (_ctrl is MelnoBex.VCheckBox)
                            (_ctrl as MelnoBex.VCheckBox).Enabled = true;
                    // Only Commande and Transfert restrict a box; any other type leaves all boxes
                    // enabled. Enabled does not change Checked, so a ticked box that is disabled
                    // still adds its flag in _refresh.
                    switch (this._typeBon)
                    {
                        case TypeBon.Commande:
                            this.vCB_PAMP.Enabled = false;
                            break;
                        case TypeBon.Transfert:
                            this.vCheckBoxMSec.Enabled = false;
                            break;
                    }

                }
                finally
                {
                    ResumeLayout();
                }
            }
        }
        #endregion 

		#region Constructeur
		public UIParamBon()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();

            // In design mode the user parameters are not loaded, so _args keeps the enum's default
            // value when _post runs.
            if (!Parametre.Params.DesignMode)
                this._args = Bons.LoadDefaultParams(Parametre.CurrentUser.Params);
            this._post();
		}
		#endregion

        /// <summary>
        /// Mise à jour de la variable _Args en fonction du controls.
        /// </summary>
        private void _refresh()
        {
            try
            {
                SuspendLayout();
                // Starts from Standard and ORs in one flag per ticked box, so the result is
                // Standard plus exactly the ticked flags.
                _args = ParamMvtEdition.Standard;
                if (this.vCB_PAHT.Checked)
                    this._args |= ParamMvtEdition.PAHT;
                if (this.vCB_PAMP.Checked)
                    _args |= ParamMvtEdition.PAMP;
                if (this.vCB_PAUHT.Checked)
                    _args |= ParamMvtEdition.PAUHT;
                if (this.vCB_PVTTC.Checked)
                    _args |= ParamMvtEdition.PVTTC;
                if (this.vCB_PVUHT.Checked)
                    _args |= ParamMvtEdition.PVUHT;
                if (this.vCB_DateLiv.Checked)
                    _args |= ParamMvtEdition.DateLivPrev;
                if (this.vCB_Mult.Checked)
                    _args |= ParamMvtEdition.Mult;
                if (this.vCB_LibMod.Checked)
                    _args |= ParamMvtEdition.LibelleModele;
                if (this.vCB_LibCrit.Checked)
                    _args |= ParamMvtEdition.LibelleCrit;
                if (this.vCheckBoxFullRFS.Checked)
                    _args |= ParamMvtEdition.FullRFS;
                if (this.vCheckBoxMarque.Checked)
                    _args |= ParamMvtEdition.Marque;
                if (this.vCheckBoxMSec.Checked)
                    _args |= ParamMvtEdition.MonnaieSecIfPossible;
                if (this.vCheckBoxCategories.Checked)
                    _args |= ParamMvtEdition.Categories;
            }
            finally
            {
                ResumeLayout();
            }
        }

        /// <summary>
        /// Mise à jour de l'IHM en fonction de la variable _Args.
        /// </summary>
        private void _post()
        {
            // Each box is ticked when ANDing _args with its flag gives a value greater than zero,
            // not when _args equals that flag.
            this.vCB_PAHT.Checked = (_args & ParamMvtEdition.PAHT ) > 0;
            this.vCB_PAMP.Checked = (_args & ParamMvtEdition.PAMP ) > 0;
            this.vCB_PAUHT.Checked = (_args & ParamMvtEdition.PAUHT ) > 0;
            this.vCB_PVTTC.Checked = (_args & ParamMvtEdition.PVTTC ) > 0;
            this.vCB_PVUHT.Checked = (_args & ParamMvtEdition.PVUHT ) > 0;
            this.vCB_DateLiv.Checked = (_args & ParamMvtEdition.DateLivPrev ) > 0;
            this.vCB_Mult.Checked = (_args & ParamMvtEdition.Mult ) > 0;
            this.vCB_LibMod.Checked = (_args & ParamMvtEdition.LibelleModele ) > 0;
            this.vCB_LibCrit.Checked = (_args & ParamMvtEdition.LibelleCrit ) > 0;
            this.vCheckBoxMarque.Checked = (_args & ParamMvtEdition.Marque) > 0;
            this.vCheckBoxFullRFS.Checked = (_args & ParamMvtEdition.FullRFS) > 0;
            this.vCheckBoxMSec.Checked = (_args & ParamMvtEdition.MonnaieSecIfPossible) > 0;
            this.vCheckBoxCategories.Checked = (_args & ParamMvtEdition.Categories) > 0;
        }

    }
}
