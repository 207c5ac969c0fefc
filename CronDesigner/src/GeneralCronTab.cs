/*
 * Two CronTab variants that differ only in captions and filtering: one lists all system tasks, the
 * other limits the list to the current user's profile and hides the option to show all.
 */
using System;
using System.Windows.Forms;
using LoadResources;
using TemplateObjet;
using Templates;
using TemplateRecord;

namespace CronDesigner
{
    public class GeneralCronTab : CronTab
    {
        public GeneralCronTab()
            : base()
        {
            this.Text = LoadPack.Translate("Tâches automatisées du système");
            this.vLabelTxt.Text = LoadPack.Translate("Ci-dessous sont listées l'intégralité des tâches automatisées devant être déclenchées sur le système.");
        }
    }


    public class UserCronTab : CronTab
    {
        public UserCronTab()
            : base()
        {
            this.Text = LoadPack.Translate("Mes tâches automatisées");
            this.vLabelTxt.Text = LoadPack.Translate("Cette fenêtre récapitule vos tâches automatisées, tâches que le service concerné démarrera automatiquement.");
            // Appending "" turns a null profile into an empty string, and doubling quotes keeps
            // the value inside the SQL literal, so a'b becomes 'a''b'.
            _WhereSQL = "ct.no_profil = '" + (LienSGBDM.SGBDM.Replicateur.CurrentUser.No_Profil + "").Replace("'", "''") + "'";

            // Zero width hides the first column.
            this.browseColumnHeader1.Width = 0;
            this.vCheckBoxShowAll.Visible = false;
            // Kept unchecked while hidden, so only the user's own tasks stay listed.
            this.vCheckBoxShowAll.Checked = false;
            RefreshFilter(false);
        }
    }
}
