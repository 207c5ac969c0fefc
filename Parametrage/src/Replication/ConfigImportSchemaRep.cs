/*
 * Dialog that gathers the settings for importing a replication schema: the XML file path plus
 * import and delete options, which callers read through read-only properties. Closing is checked
 * by a ControlFermeture handler that cancels the close while the path is empty or points to no
 * existing file. OK re-subscribes that handler and Cancel removes it, so only a cancelled dialog
 * can close without a valid path.
 */
using System;
using System.Windows.Forms;
using MelnoBex;
using MelnoBex.Templates;
using LoadResources;
using ObnoTor;

using System.IO;

namespace Parametrage.Replication
{
    /// <summary>
    /// Fenêtre de configuration pour l'importation du schéma de réplication
    /// </summary>
    public partial class ConfigImportSchemaRep : VForm
    {
        #region Constructeur(s)

        public ConfigImportSchemaRep()
        {
            InitializeComponent();
        }

        #endregion

        #region Variables publiques

        /// <summary>
        /// Set only when the file dialog returns OK, and always together with the read-only text
        /// box that CheckData validates.
        /// </summary>
        public string Path = "";

        #endregion

        #region Méthodes privées

        private void vButtonSelectPath_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Multiselect = false;
            ofd.Title = LoadPack.Translate("Selection du fichier à importer");
            ofd.Filter = "Fichier XML|*.xml";
            ofd.AddExtension = true;
            ofd.CheckFileExists = true;
            ofd.RestoreDirectory = true;

            if (ofd.ShowDialog(this) == DialogResult.OK)
            {
                vTextBoxPath.Text = ofd.FileName;
                Path = ofd.FileName;
            }
        }

        /// <summary>
        /// Checks emptiness first and existence second, so at most one hotspot is shown per
        /// attempt.
        /// </summary>
        private Boolean CheckData()
        {
            Boolean retour = true;
            if (vTextBoxPath.Text == "")
            {
                retour = false;
                new VCtrlHotSpot(vTextBoxPath, 150994945);
            }
            else if (!File.Exists(vTextBoxPath.Text))
            {
                retour = false;
                new VCtrlHotSpot(vTextBoxPath, 150994948);
            }

            return retour;
        }

        #endregion

        #region Gestion des évènements

        /// <summary>
        /// Setting Cancel keeps the dialog open so the user can fix the path after the hotspot
        /// appears.
        /// </summary>
        private void ConfigImportSchemaRep_ControlFermeture(object sender, FormClosingEventArgs e)
        {
            if (!CheckData())
                e.Cancel = true;
        }

        #endregion

        #region Propriétés

        /// <summary>
        /// These getters read the checkboxes live; the three import choices start checked and the
        /// two delete options start unchecked.
        /// </summary>
        public Boolean ImporterMagasins
        {
            get
            {
                return vCheckBoxMag.Checked;
            }
        }

        public Boolean ImporterProfils
        {
            get
            {
                return vCheckBoxProfils.Checked;
            }
        }

        public Boolean ImporterServices
        {
            get
            {
                return vCheckBoxServices.Checked;
            }
        }

        public Boolean SupprimerServices
        {
            get
            {
                return vCheckBoxDelReps.Checked;
            }
        }

        public Boolean SupprimerProfils
        {
            get
            {
                return vCheckBoxDelProfils.Checked;
            }
        }

        #endregion

        private void vButtonTemplateOK_Click(object sender, EventArgs e)
        {
            // Removing before adding ensures exactly one subscription, so validation runs once
            // even after repeated clicks or an earlier Cancel.
            this.ControlFermeture -= new FormClosingEventHandler(this.ConfigImportSchemaRep_ControlFermeture);
            this.ControlFermeture += new FormClosingEventHandler(this.ConfigImportSchemaRep_ControlFermeture);
        }

        private void vButtonTemplateCancel_Click(object sender, EventArgs e)
        {
            // With the handler removed, the close triggered by the Cancel result is not blocked by
            // CheckData, even when no path was chosen.
            this.ControlFermeture -= new FormClosingEventHandler(this.ConfigImportSchemaRep_ControlFermeture);
        }
    }
}
