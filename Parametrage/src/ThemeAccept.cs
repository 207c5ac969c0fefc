/*
 * Asks the user whether to keep a theme that is already applied, and offers three outcomes.
 * "Garder" saves the parameters in a background treatment, "Garder pour cette session uniquement"
 * just closes the window, and "Annuler" re-applies OldTheme before closing. Saving builds
 * instructions from OldValues and the current user's parameters and sends them to the replicator
 * only when there is at least one. OldValues and OldTheme are public and start as fresh instances,
 * so whatever they hold at click time is what cancel restores and what saving receives.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Security.Cryptography;
using System.Text;
using MelnoBex;
using Listes;
using MelnoBex.Templates;
using LanveTo;
namespace Parametrage
{
    /// <summary>
    /// Description : Fenêtre affichée pour confirmer l'acceptation d'un thème
    /// </summary>
    internal class ThemeAccept : ObnoTor.VForm
    {
        /// <summary>
        /// Designer container; Dispose releases it only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private MelnoBex.VButton vButtonOK;
        private MelnoBex.Templates.VExplainations vExplainations1;
        /// <summary>
        /// Keeps the theme for this session only: its handler closes without saving or restoring
        /// anything.
        /// </summary>
        private MelnoBex.VButton vButton3;
        private MelnoBex.Templates.VButtonTemplate vButtonTemplateCancel;

        /// <summary>
        /// Ancienne valeur des paramètres
        /// </summary>
        public TemplateObjet.ParamsControl.ParamsValues OldValues = new TemplateObjet.ParamsControl.ParamsValues();

        /// <summary>
        /// Ancien thème
        /// </summary>
        public ThemeFileContent OldTheme = new ThemeFileContent();

        /// <summary>
        /// Constructeur de la fenêtre
        /// </summary>
        public ThemeAccept()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Click sur le bouton garder pour cette session
        /// </summary>
        /// <remarks>Garde le thème en cours sans le sauvegarder</remarks>
        private void vButton3_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Click sur le bouton annuler
        /// </summary>
        /// <remarks>Refus le thème en cours</remarks>
        private void vButtonTemplateCancel_Click(object sender, System.EventArgs e)
        {
            // Re-applying the previous theme before closing undoes the theme that was applied
            // while this dialog was shown.
            OldTheme.ApplyToCurrent();
            Close();
        }

        /// <summary>
        /// Click sur le bouton ok
        /// </summary>
        /// <remarks>Accepte le thème en cours</remarks>
        private void vButtonOK_Click(object sender, EventArgs e)
        {
            // Saving runs as a background treatment with a translated progress title rather than
            // on the click itself.
            DesignProgress.Traitment trt = new DesignProgress.Traitment();
            trt.Title = LoadResources.LoadPack.Translate("Sauvegarde du thème...");
            trt.TraitmentProc += new DesignProgress.Traitment.TraitmentEventHandler(this.SaveParamTraitment_TraitmentProc);
            trt.TraitmentComplete += new DesignProgress.Traitment.TraitmentCompleteEventHandler(this.SaveParamTraitment_TraitmentComplete);
            // Both handlers are attached before BeginExecute, so the procedure and the completion
            // callback are both wired when execution starts.
            trt.BeginExecute(this);
        }

        /// <summary>
        /// Sauvegarde des paramètres en tâche de fond
        /// </summary>
        private void SaveParamTraitment_TraitmentProc(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
        {
            Stats.ChangeToStep(0, 3);

            Stats.CurrentNbMade++;

            // The parameter store is built on Parametre.Params.Set.
            RepGestionBase.ParamStock stock = new RepGestionBase.ParamStock(Parametre.Params.Set);

            // InstSave receives the connection list, the current service's store number, the
            // user's profile number, OldValues and the current user's params.
            RepGestionBase.Replication.Instructions inst = null;

            //Récupération des instructions de sauvegarde
            inst = stock.InstSave(LienSGBDM.SGBDM.ListeConnexions, LienSGBDM.SGBDM.Replicateur.CurrentService.NoMagasin, LienSGBDM.SGBDM.Replicateur.CurrentUser.No_Profil, OldValues, Parametre.CurrentUser.Params);
            
            // Si il y a des instructions, on sauvegarde
            if ((inst != null) && (inst.Count > 0))
            {
                // A null or empty instruction set sends nothing, and the treatment ends without
                // error.
                RepClient.RepMessage EnsAnswer = null;
                //Envoi des instructions au replicateur
                EnsAnswer = LienSGBDM.SGBDM.SendToReplicateur(Source, RepCommon.Constantes.RepPriorities.Medium, inst);
                // Any answer code other than OK is turned into a RepException thrown out of the
                // treatment procedure.
                if (EnsAnswer.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                {
                    throw new RepGestionBase.RepException(EnsAnswer);
                }
            }
        }

        /// <summary>
        /// Fermeture de fenêtre progression
        /// </summary>
        private void SaveParamTraitment_TraitmentComplete(DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            // The window closes only on success; after an error it stays open so another button
            // can still be chosen, and ExceptionHandled is left unchanged.
            if (Error == null)
                Close();
        }

        /// <summary>
        /// Libération des ressources
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ThemeAccept));
            this.vButtonOK = new MelnoBex.VButton();
            this.vExplainations1 = new MelnoBex.Templates.VExplainations();
            this.vButton3 = new MelnoBex.VButton();
            this.vButtonTemplateCancel = new MelnoBex.Templates.VButtonTemplate();
            this.SuspendLayout();
            // 
            // vButtonOK
            // 
            this.vButtonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.vButtonOK.IconSize = 32;
            this.vButtonOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonOK.ImageFromIconPack = "Ok";
            this.vButtonOK.Location = new System.Drawing.Point(278, 69);
            this.vButtonOK.MultiLineLabel = true;
            this.vButtonOK.Name = "vButtonOK";
            this.vButtonOK.Size = new System.Drawing.Size(75, 23);
            this.vButtonOK.TabIndex = 1;
            this.vButtonOK.Text = "&Garder";
            this.vToolTip.SetToolTip(this.vButtonOK, "");
            this.vButtonOK.UseVisualStyleBackColor = true;
            this.vButtonOK.Click += new System.EventHandler(this.vButtonOK_Click);
            // 
            // vExplainations1
            // 
            this.vExplainations1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vExplainations1.BackColor = System.Drawing.Color.Transparent;
            this.vExplainations1.ColorFix = true;
            this.vExplainations1.ForeColor = System.Drawing.SystemColors.Highlight;
            this.vExplainations1.Image = null;
            this.vExplainations1.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.vExplainations1.Location = new System.Drawing.Point(12, 9);
            this.vExplainations1.Name = "vExplainations1";
            this.vExplainations1.Size = new System.Drawing.Size(422, 57);
            this.vExplainations1.TabIndex = 0;
            this.vExplainations1.Text = resources.GetString("vExplainations1.Text");
            this.vExplainations1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vToolTip.SetToolTip(this.vExplainations1, "");
            // 
            // vButton3
            // 
            this.vButton3.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.vButton3.IconSize = 32;
            this.vButton3.ImageFromIconPack = null;
            this.vButton3.Location = new System.Drawing.Point(64, 69);
            this.vButton3.MultiLineLabel = true;
            this.vButton3.Name = "vButton3";
            this.vButton3.Size = new System.Drawing.Size(208, 23);
            this.vButton3.TabIndex = 2;
            this.vButton3.Text = "&Garder pour cette session uniquement";
            this.vToolTip.SetToolTip(this.vButton3, "");
            this.vButton3.UseVisualStyleBackColor = true;
            this.vButton3.Click += new System.EventHandler(this.vButton3_Click);
            // 
            // vButtonTemplateCancel
            // 
            this.vButtonTemplateCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.vButtonTemplateCancel.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
            this.vButtonTemplateCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vButtonTemplateCancel.IconSize = 32;
            this.vButtonTemplateCancel.Image = null;
            this.vButtonTemplateCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vButtonTemplateCancel.ImageFromIconPack = "Annuler";
            this.vButtonTemplateCancel.Location = new System.Drawing.Point(359, 69);
            this.vButtonTemplateCancel.MultiLineLabel = true;
            this.vButtonTemplateCancel.Name = "vButtonTemplateCancel";
            this.vButtonTemplateCancel.Size = new System.Drawing.Size(75, 23);
            this.vButtonTemplateCancel.TabIndex = 3;
            this.vButtonTemplateCancel.Text = "&Annuler";
            this.vToolTip.SetToolTip(this.vButtonTemplateCancel, "Annule la modification des données et revient aux valeurs précédentes");
            this.vButtonTemplateCancel.UseVisualStyleBackColor = true;
            this.vButtonTemplateCancel.Click += new System.EventHandler(this.vButtonTemplateCancel_Click);
            // 
            // ThemeAccept
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(446, 104);
            this.Controls.Add(this.vButtonTemplateCancel);
            this.Controls.Add(this.vButton3);
            this.Controls.Add(this.vExplainations1);
            this.Controls.Add(this.vButtonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ThemeAccept";
            this.Text = "Souhaitez-vous accepter ce thème ?";
            this.vToolTip.SetToolTip(this, "");
            this.ResumeLayout(false);

        }
        #endregion
    }
}
