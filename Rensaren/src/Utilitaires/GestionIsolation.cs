/*
 * Lets the user move the replication service into or out of isolated (test) mode. The constructor
 * keeps only the tab page that matches the service's current mode. Each action button builds a
 * Traitment with one progress step and a handler that sends an "ISOLATION" query with one
 * subcommand: ISOLATE, RESET or REJOIN. All three share one completion handler that closes the
 * form on success.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObnoTor;
using DesignProgress;
using LienSGBDM;
using NetworkLayer.Comm;
using TemplateObjet;

namespace Rensaren.Utilitaires
{
    public partial class GestionIsolation : VForm
    {
        public GestionIsolation()
        {
            InitializeComponent();

            // The mode is read once, here, so the tab set does not change afterwards. When
            // isolated, only the page with the reset and rejoin buttons stays; otherwise only the
            // page with the isolate button stays.
            if (SGBDM.Replicateur.CurrentService.IsolatedMode)
                vTabControl1.TabPages.Remove(vtabPageNormal);
            else
                vTabControl1.TabPages.Remove(vtabPageIsolated);
        }

        private void vButtonTemplateClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void vButtonReset_Click(object sender, EventArgs e)
        {
            Traitment updater = new Traitment();

            updater.Title = LoadResources.LoadPack.Translate("Retour en mode normal en cours...");
            updater.Stats.AddStep(new ProgressStep(LoadResources.LoadPack.Translate("Retour en mode normal en cours..."),
                LoadResources.LoadPack.Translate("La procédure de retour est entammée, la restauration du système à son état d'origine est en cours..."), false));
            // The work runs through TraitmentProc and not in the click handler. Its result then
            // reaches isolateProc_TraitmentComplete.
            updater.TraitmentProc += new Traitment.TraitmentEventHandler(resetProc_TraitmentProc);
            // The reset, rejoin and isolate buttons all use this same completion handler.
            updater.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(isolateProc_TraitmentComplete);

            // The progress step and both handlers are attached before BeginExecute, so they are in
            // place when the operation starts.
            updater.BeginExecute(this);
        }

        private void vButtonRejoin_Click(object sender, EventArgs e)
        {
            Traitment updater = new Traitment();

            updater.Title = LoadResources.LoadPack.Translate("Isolation en cours...");
            updater.Stats.AddStep(new ProgressStep(LoadResources.LoadPack.Translate("Retour en mode normal en cours..."),
                LoadResources.LoadPack.Translate("Le service de réplication procède au retour des communications..."), false));
            updater.TraitmentProc += new Traitment.TraitmentEventHandler(rejoinProc_TraitmentProc);
            updater.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(isolateProc_TraitmentComplete);

            updater.BeginExecute(this);
        }

        private void vButtonIsolate_Click(object sender, EventArgs e)
        {
            Traitment updater = new Traitment();

            updater.Title = LoadResources.LoadPack.Translate("Isolation en cours...");
            updater.Stats.AddStep(new ProgressStep(LoadResources.LoadPack.Translate("Isolation du service en cours..."),
                LoadResources.LoadPack.Translate("La procédure d'isolation est en cours, une sauvegarde de votre système est effectuée..."), false));
            updater.TraitmentProc += new Traitment.TraitmentEventHandler(isolateProc_TraitmentProc);
            updater.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(isolateProc_TraitmentComplete);

            updater.BeginExecute(this);
        }

        /// <summary>
        /// The form closes only when Error is null, so after a failure it stays open on the same
        /// page. ExceptionHandled is not changed.
        /// </summary>
        private void isolateProc_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error == null)
                Close();
        }

        private void isolateProc_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            // These three handlers differ only in the subcommand passed to BuildQuery. Each also
            // passes its Traitment to Send.
            SGBDM.Replicateur.Send(Source, VNWPacket.BuildQuery("ISOLATION", "ISOLATE"));
        }
        private void resetProc_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            SGBDM.Replicateur.Send(Source, VNWPacket.BuildQuery("ISOLATION", "RESET"));
        }

        private void rejoinProc_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            SGBDM.Replicateur.Send(Source, VNWPacket.BuildQuery("ISOLATION", "REJOIN"));
        }
    }
}
