/*
 * Lets the user pick a local folder, asks the replication service to back up the database, then
 * downloads the backup file into that folder. The folder is stored as a SaveRepClass in the form's
 * user parameters and restored when the dialog is shown. The OK handler starts a Traitment; its
 * worker callback sends the BACKUP query and runs the download through two progress steps, and its
 * completion callback closes the dialog only on success.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;

using MelnoBex;
using MelnoBex.Templates;

using NetworkLayer.Comm;
using NetworkLayer.Utilitaires;
using DesignProgress;
using TemplateObjet;

using LoadResources;
using RepClient;
using LienSGBDM;

namespace Rensaren.Utilitaires
{
    public partial class SaveBDD : ObnoTor.VForm
    {
        /// <summary>
        /// Holder for the remembered backup folder; an empty Path means nothing to restore.
        /// </summary>
        class SaveRepClass
        {
            public string Path = "";
        }
        public SaveBDD()
        {
            DefautParamUser = new SaveRepClass();
            InitializeComponent();
            Shown += new EventHandler(SaveBDD_Shown);
        }

        void SaveBDD_Shown(object sender, EventArgs e)
        {
            // ParamUser may be null; only a non-empty remembered Path replaces the designer's
            // empty Repertoire.
            SaveRepClass saveRep = (SaveRepClass)ParamUser;

            if (saveRep != null && saveRep.Path != "")
            {
                avRepertoire1.Repertoire = saveRep.Path;
            }
        }

        private void vButtonTemplateCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void vButtonTemplateOK_Click(object sender, EventArgs e)
        {
            string saveDir = avRepertoire1.Repertoire;
            if (string.IsNullOrEmpty(saveDir))
            {
                MessageBox.Show(this, LoadPack.Translate("Veuillez choisir un répertoire de sauvegarde."));
                return;
            }
            if (!Directory.Exists(saveDir))
                Directory.CreateDirectory(saveDir);

            // The folder is saved as both default and current parameter before the backup starts,
            // so it is remembered even if the backup fails.
            SaveRepClass saveRep = new SaveRepClass();
            saveRep.Path = saveDir;
            DefautParamUser = saveRep;

            ParamUser = saveRep;

            Traitment progress = new Traitment();
            progress.Title = LoadPack.Translate("Sauvegarde des données");
            progress.Stats.AddStep(new ProgressStep(LoadPack.Translate("Sauvegarde de la base de données"), LoadPack.Translate("Le service de réplication effectue une sauvegarde de la base de données..."), false));
            progress.Stats.AddStep(new ProgressStep(LoadPack.Translate("Rapatriement de la sauvegarde"), LoadPack.StringFormat("Le fichier de sauvegarde est rapatrié sur votre machine, dans le répertoire local «{0}»", saveDir), true));
            progress.ContextData = saveDir;
            progress.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(sauvegarde_TraitmentComplete);
            progress.TraitmentProc += new Traitment.TraitmentEventHandler(sauvegarde_TraitmentProc);
            progress.BeginExecute(this);
        }
        void sauvegarde_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            RepStream stream = SGBDM.Replicateur;

            // The cancellable wait sits outside the try, so the finally decrements the counter and
            // releases the mutex only once the mutex is actually held.
            Source.CancelableWaitOne(stream.ShouldSuspendIdleCheckMutex);
            try
            {
                stream.ShouldSuspendIdleCheckCounter++;

                Stats.ChangeToStep(0, 3);
                Stats.CurrentNbMade++;
                RepMessage returnMessage = SGBDM.Replicateur.Send(Source, VNWPacket.BuildQuery("BACKUP", "NOW"));
                // Any answer other than OK aborts with the server's message; on success StrErr
                // carries the remote backup file name, not an error.
                if (returnMessage.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                    throw new RepGestionBase.RepException(returnMessage);

                string backupFileName = returnMessage.StrErr;

                string provider;
                // The remote name must start with the file or HTTP exchange prefix; the text after
                // that prefix is reused in the local file name, and any other form is rejected.
                if (backupFileName.StartsWith(RepFileExchange.FileProtocol))
                    provider = backupFileName.Substring(RepFileExchange.FileProtocol.Length);
                else if (backupFileName.StartsWith(RepFileExchange.HttpFileProtocol))
                    provider = backupFileName.Substring(RepFileExchange.HttpFileProtocol.Length);
                else
                    throw new NotSupportedException(LoadPack.Translate("Cet utilitaire ne supporte pas le mode de sauvegarde par proxy !"));

                // Step 1 gets a total of 100 so exchanger_Progress can write the download progress
                // straight into CurrentNbMade.
                Stats.ChangeToStep(1, 100);

                string saveDir = (string)Source.ContextData;
                // A trailing separator is added so the concatenation lands inside the folder, e.g.
                // C:\Backups becomes C:\Backups\.
                if (!saveDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    saveDir += Path.DirectorySeparatorChar;

                RepFileExchange exchanger = new RepFileExchange(SGBDM.Replicateur, VNWURL.FromString(Parametre.CurrentUser.Params.GetString("ParamsProxy")));
                exchanger.Progress += new RepFileExchange.EventProgressChangeHandler(exchanger_Progress);
                exchanger.Tag = Stats;

                Source.CancelCheck();
                // The local file name is the licence name, a space and the stripped remote name,
                // e.g. licence L1 and remainder db.bak give L1 db.bak.
                exchanger.Download(Source, new RepFileExchange.ExchangeFileName[] 
                { 
                    new RepFileExchange.ExchangeFileName(saveDir + SGBDM.Replicateur.CurrentLicence.Name + " " + provider, backupFileName)
                }, false);
            }
            finally
            {
                stream.ShouldSuspendIdleCheckCounter--;
                stream.ShouldSuspendIdleCheckMutex.ReleaseMutex();
            }
        }
        void exchanger_Progress(RepFileExchange Source, RepFileExchange.EventProgressChangeEventArgs Args)
        {
            // Stats was stashed in the exchanger's Tag before the download.
            ProgressStats Stats = (ProgressStats)Source.Tag;
            Stats.CurrentNbMade = Convert.ToInt32(Args.GeneralProgress);
        }
        /// <summary>
        /// On error the dialog stays open and ExceptionHandled is left unchanged.
        /// </summary>
        void sauvegarde_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error == null)
                Close();
        }
    }
}
