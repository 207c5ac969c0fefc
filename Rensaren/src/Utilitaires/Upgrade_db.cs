/*
 * Confirmation dialog for upgrading the database management system: it shows the current and
 * target versions and, on OK, launches the external upgrade_db.exe, optionally in resync mode. On
 * load it closes itself when no upgrade is needed or the database is not on this machine, and it
 * blocks resync when the replication service is a master.
 */
using System;

using MelnoBex;
using MelnoBex.Templates;

using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

using RepClient;
using LoadResources;

using NetworkLayer.Utilitaires;
using NetworkLayer.Comm;

namespace Rensaren.Utilitaires
{
    public partial class Upgrade_db : ObnoTor.VForm
    {
        public Upgrade_db()
        {
            InitializeComponent();

            // Replaces the designer text with the current then the target version, followed by a
            // duration warning and a confirmation question.
            vExplainations1.Text = LoadPack.StringFormat("Vous allez mettre à jour votre système de gestion de bases de données de la version {0} à la version {1}.", LienSGBDM.SGBDM.ListeConnexions.Version_Actuelle, LienSGBDM.SGBDM.ListeConnexions.Version_A_Avoir) + "\n";

            vExplainations1.Text += LoadPack.Translate("Cette opération est longue et peut durer plusieurs heures, Rensaren sera inutilisable durant la mise à jour.") + "\n\n" +
                                                LoadPack.Translate("Êtes-vous certain de vouloir lancer cette opération maintenant ?");
        }

        private void vButtonTemplateCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void vButtonTemplateOK_Click(object sender, EventArgs e)
        {
            // upgrade_db.exe is looked up in the application folder, and "resync=1" is
            // passed only when the box is checked.
            if (vCheckBoxResync.Checked)
                Process.Start(Application.StartupPath + Path.DirectorySeparatorChar + "upgrade_db.exe", "resync=1");
            else
                Process.Start(Application.StartupPath + Path.DirectorySeparatorChar + "upgrade_db.exe");

            Close();
        }

        private void Upgrade_db_Load(object sender, EventArgs e)
        {
            // An upgrade is offered only when the current version is strictly lower than the
            // target; equal versions, e.g. 5 and 5, take the up-to-date branch.
            if (LienSGBDM.SGBDM.ListeConnexions.Version_Actuelle < LienSGBDM.SGBDM.ListeConnexions.Version_A_Avoir)
            {
                // The upgrade must run on the machine hosting the database, judged by the host of
                // DbURL.
                if (!VNWNetworks.IsLocalMachine(LienSGBDM.SGBDM.ListeConnexions.DbURL.Host))
                {
                    MessageBox.Show(ObnoTor.WindowsManager.Manager.MainWindow, LoadPack.Translate("Vous ne pouvez pas mettre à jour le système de gestion de bases de données car il ne se trouve pas sur cette machine"), LoadPack.Translate("Mise à jour impossible"));
                    Close();
                }
            }
            else
            {
                MessageBox.Show(ObnoTor.WindowsManager.Manager.MainWindow, LoadPack.Translate("Votre système de gestion de bases de données est à jour."), LoadPack.Translate("Version à jour"));
                Close();
            }

            // Close() does not leave this handler, so this check always runs; on a master
            // replication service the resync box is unchecked and disabled.
            if (LienSGBDM.SGBDM.Replicateur.CurrentService.IsMasterRep)
            {
                vCheckBoxResync.Enabled = false;
                vCheckBoxResync.Checked = false;
            }
        }
    }
}
