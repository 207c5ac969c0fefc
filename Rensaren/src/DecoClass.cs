/*
 * Handles the disconnect command. RunPlug starts a progress dialog whose work step closes the
 * replication client with the stored Reason, then raises EvPlugIn. When the dialog's work
 * completes, the login window is opened.
 */
using System;
using ObnoTor;
using RepClient;
using RepClient.Constantes;
using LoadResources;
using DesignProgress;
using TemplateObjet;

namespace Rensaren
{
    public class DecoClass : PlugIns.IPluggable
    {
        public event System.EventHandler EvPlugIn;
        /// <summary>
        /// Passed unchanged to Close, so a caller that never assigns it sends the enum's default
        /// value.
        /// </summary>
        public RepBrokeReason Reason;
        public void RunPlug(PlugIns.PluginEntry Options, object Param)
        {
            Quit();
            if (this.EvPlugIn != null)
            {
                this.EvPlugIn(this, System.EventArgs.Empty);
            }
        }

        public void Quit()
        {
            Traitment Dialogue = new Traitment();
            Dialogue.Title = LoadPack.Translate("Déconnexion...");
            Dialogue.Stats.AddStep(new ProgressStep(LoadPack.Translate("Déconnexion du service de réplication"), LoadPack.Translate("Le programme est en train de se déconnecter du service de réplication, merci de bien vouloir patienter..."), false));
            Dialogue.TraitmentProc += new DesignProgress.Traitment.TraitmentEventHandler(delegate(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
            {
                LienSGBDM.SGBDM.Replicateur.Close(Reason);
            });
            // The completion handler opens the login window without looking at Error, so the user
            // is offered to reconnect whether the close threw or not.
            Dialogue.TraitmentComplete += new DesignProgress.Traitment.TraitmentCompleteEventHandler(delegate(DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled)
            {
                ConnectionUtilisateur ConnUser = new ConnectionUtilisateur();
                ConnUser.Show();
            });
            Dialogue.BeginExecute(WindowsManager.Manager.MainWindow);
        }
    }
}
