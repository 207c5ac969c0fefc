/*
 * Lets the user edit a theme's internet data for one website. The site picker chooses the site,
 * `_Theme.ChangeSite` switches the current extension record, and `RefreshUI` copies that record
 * into the controls. Text and diaporama events write edits back into `_Theme.Current`, and each
 * one is skipped while no record is current. On data loading, records are loaded for the reference
 * and the default site is applied again. On create or update, any pending save instructions go
 * into the first instruction group.
 */
using System;
using System.ComponentModel;
using TemplateRecord;
using System.Windows.Forms;
using RepGestionBase.Replication;
using TemplateObjet;
using System.Windows.Forms.Design;
using iCatalog.ExtensionInternet;
using ObnoTor;

namespace iCatalog.PluginsBaseSetup
{
    public partial class Theme : TabFormInstructionsPlugin
    {
        /// <summary>
        /// The controls edit `Current`, and the code treats null as "no record selected".
        /// </summary>
        iCatalog.ExtensionInternet.ExtensionInternet<iCatalog.ExtensionInternet.ExtensionInternetTheme> _Theme = new iCatalog.ExtensionInternet.ExtensionInternet<iCatalog.ExtensionInternet.ExtensionInternetTheme>();

        public Theme()
        {
            InitializeComponent();
            // Must follow `InitializeComponent`, because it writes to the picker and the other
            // controls.
            SiteDefault();
        }

        /// <summary>
        /// Initialisation du site par défaut
        /// </summary>
        void SiteDefault()
        {
            // A site is preselected only when a default site number is set. `RefreshUI` still runs
            // either way, clearing the fields if no record becomes current.
            if (Parametre.CurrentUser.Params.Comportement.NoWebsiteDefaut != string.Empty)
            {
                avRechFileSite.Choix = Parametre.CurrentUser.Params.Comportement.NoWebsiteDefaut;
                _Theme.ChangeSite(avRechFileSite.Choix);
            }
            RefreshUI();
        }
        /// <summary>
        /// Réactualise l'interface utilisateur en fonction de l'entité extension courante
        /// </summary>
        void RefreshUI()
        {
            // With no current record, the fields are emptied and the group box is disabled so
            // nothing can be edited.
            if (_Theme.Current == null)
            {
                diaporama.NoDiaporama = 0;
                schemaTextBoxLibelle.Text = string.Empty;
                vTextBoxDescription.Text = string.Empty;
                vGroupBoxSI.Enabled = false;
                vTextBox1.Text = string.Empty;
                vTBSmartURL.Text = string.Empty;
                return;
            }
            vGroupBoxSI.Enabled = true;
            diaporama.NoDiaporama = _Theme.Current.NoSequencePhoto;
            schemaTextBoxLibelle.Text = _Theme.Current.Libelle;
            // Strips `\r` and then splits on `\n`, so "a\r\nb" becomes the two lines "a" and "b".
            vTextBoxDescription.Lines = _Theme.Current.Description.Replace("\r", "").Split('\n');
            vTextBox1.Text = _Theme.Current.Summary;
            vTBSmartURL.Text = _Theme.Current.SmartURL;
        }
        private void avRechFileSite_AvValidated(object sender, EventArgs e)
        {
            _Theme.ChangeSite(avRechFileSite.Choix);
            RefreshUI();
        }

        private void avRechFileSite_ApresSelectionParBouton(object source, Listes.BrowseEventDataArgs e)
        {
            _Theme.ChangeSite(avRechFileSite.Choix);
            RefreshUI(); ;
        }

        private void schemaTextBoxLibelle_TextChanged(object sender, EventArgs e)
        {
            if(_Theme.Current!=null)
            {
                // The URL follows the label only while it still equals the URL derived from the
                // old label. Once the user has customised it, label edits leave it alone. This
                // comparison needs the old `Libelle`, which is why `Libelle` is only overwritten
                // afterwards.
                if (vTBSmartURL.Text == _Theme.Current.SmartURLize(_Theme.Current.Libelle))
                {
                    vTBSmartURL.Text = _Theme.Current.SmartURLize(schemaTextBoxLibelle.Text);
                    _Theme.Current.SmartURL = vTBSmartURL.Text;
                }
                _Theme.Current.Libelle=schemaTextBoxLibelle.Text;
            }
        }

        private void vTextBoxDescription_TextChanged(object sender, EventArgs e)
        {
            if (_Theme.Current != null)
            {
                _Theme.Current.Description = vTextBoxDescription.Text; 
            }
        }


        public override void OnInstructionsDataLoading(object Source, ProgressTraitment LoadingTraitment, object Reference, object[] DataLoaded)
        {
            _Theme.Load(LoadingTraitment, (string)Reference);
            // `BeginInvoke` queues `SiteDefault` on the main window's thread, so it runs later
            // rather than inside this call.
            ObnoTor.WindowsManager.Manager.MainWindow.BeginInvoke(new System.Threading.ThreadStart(SiteDefault));
        }

        public override void OnInstructionsCreate(object Source, Instructions Instrs)
        {
            Instructions instrs = _Theme.GetInstructionsSave();
            // Only a non-empty set of save instructions is nested into the first group,
            // `Instrs[0]`.
            if (instrs.Count > 0) Instrs[0].Instructions.Add(instrs);
        }

        public override void OnInstructionsUpdate(object Source, object Reference, Instructions Instrs)
        {
            Instructions instrs = _Theme.GetInstructionsSave();
            if (instrs.Count > 0) Instrs[0].Instructions.Add(instrs);
        }

        private void diaporama_DiaporamaBinded(SqlPhotosCollection.Diaporama Source)
        {
            if(_Theme.Current!=null)
            {
                // Stores the sequence number that the diaporama has just bound to in the record.
                _Theme.Current.NoSequencePhoto = diaporama.NoDiaporama;
            }
        }

        private void vTextBox1_TextChanged(object sender, EventArgs e)
        {
            if (_Theme.Current != null)
            {
                _Theme.Current.Summary = vTextBox1.Text;
            }
        }

        private void vTBSmartURL_Validated(object sender, EventArgs e)
        {
            if(_Theme.Current!=null)
            {
                // A blank entry falls back to the URL derived from the label. Otherwise the typed
                // text goes through `SmartURLize`.
                if(vTBSmartURL.Text.Trim()=="")
                {
                    _Theme.Current.SmartURL = _Theme.Current.SmartURLize(_Theme.Current.Libelle); 

                }
                else
                {
                    _Theme.Current.SmartURL = _Theme.Current.SmartURLize(vTBSmartURL.Text); 
                }
                // Shows the normalised URL in the box only when it differs from what the user
                // typed.
                if(vTBSmartURL.Text!=_Theme.Current.SmartURL)
                {
                    vTBSmartURL.Text = _Theme.Current.SmartURL;
                }
            }
        }
    }
}
