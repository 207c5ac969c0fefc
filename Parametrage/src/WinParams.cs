/*
 * A settings dialog built around the ParamsUsers control. When shown, it loads either all
 * parameters for the authenticated user's store and profile, or only the current machine's. Apply
 * and OK both run ParamsUsers.SaveParams inside a progress Traitment started with BeginExecute.
 * Only OK subscribes to completion, and it closes the window only when no error came back. Cancel
 * closes without saving.
 */
using LanveTo;
using ObnoTor;
using Listes;
using LoadResources;
using System;
using MelnoBex;
using MelnoBex.Templates;

namespace Parametrage {
	public partial class WinParams : VForm {
		/// <summary> 
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public WinParams() {
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();
		}


		/// <summary>
		/// No TraitmentComplete handler is attached here, so the window stays open after the save.
		/// </summary>
		private void vButtonTemplateApply_Click(object sender, EventArgs e) {
			DesignProgress.Traitment SaveParamTraitment = new DesignProgress.Traitment();

			SaveParamTraitment.Title = LoadPack.Translate("Sauvegarde des paramètres...");
			SaveParamTraitment.TraitmentProc += SaveParamTraitment_TraitmentProc;
			SaveParamTraitment.BeginExecute(this);
		}


		private void vButtonTemplateOk_Click(object sender, System.EventArgs e) {
			DesignProgress.Traitment SaveParamTraitment = new DesignProgress.Traitment();

			SaveParamTraitment.Title = LoadPack.Translate("Sauvegarde des paramètres...");
			SaveParamTraitment.TraitmentProc += SaveParamTraitment_TraitmentProc;
			SaveParamTraitment.TraitmentComplete += SaveParamTraitment_TraitmentComplete;
			SaveParamTraitment.BeginExecute(this);
		}


		/// <summary>
		/// Updates the progress stats, then passes the Traitment itself to ParamsUsers as the
		/// save's source.
		/// </summary>
		private void SaveParamTraitment_TraitmentProc(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats) {
			Stats.ChangeToStep(0, 3);
			Stats.CurrentNbMade += 1;

			ParamsUsers.SaveParams(Source);
		}

		/// <summary>
		/// When the save raised an error the window stays open, and ExceptionHandled is left
		/// untouched.
		/// </summary>
		private void SaveParamTraitment_TraitmentComplete(DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled) {
			if (Error == null)
				Close();

		}

		private void vButtonTemplateCancel_Click(object sender, System.EventArgs e) {
			this.Close();
		}

		private void WinParams_Shown(object sender, EventArgs e) {
			// Masks LinkState with the Authentificated flag. When it is set, the current service's
			// store and user profile are loaded. Otherwise, empty values restrict loading to the
			// current machine.
			if ((LienSGBDM.SGBDM.Replicateur.LinkState & RepClient.Constantes.RepLinkStatus.Authentificated) > 0)
				ParamsUsers.Chargement(LienSGBDM.SGBDM.Replicateur.CurrentService.NoMagasin, LienSGBDM.SGBDM.Replicateur.CurrentUser.No_Profil, TemplateObjet.ParamsControl.ParamLocation.AllParam);
			else
				ParamsUsers.Chargement("", "", TemplateObjet.ParamsControl.ParamLocation.CurrentMachine);
		}

		/// <summary> 
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	}
}
