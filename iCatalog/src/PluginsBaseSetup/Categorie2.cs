/*
 * Edits the web-facing details of a category for one chosen website: label, summary, description,
 * smart URL and photo slideshow. OnInstructionsDataLoading loads _Categorie and then queues
 * SiteDefault, which preselects the user's default site and fills the controls. Choosing a site
 * calls ChangeSite and then RefreshUI. Each edit handler writes into _Categorie.Current only when
 * it is not null. On create or update, the save instructions built by _Categorie are nested into
 * the first instruction group, but only when that batch is non-empty.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using MelnoBex;
using TemplateRecord;
using RepGestionBase.Replication;
using TemplateObjet;
using System.Threading;
using RenraLix;
using ObnoTor;

namespace iCatalog.PluginsBaseSetup
{
    public partial class Categorie2 : TabFormInstructionsPlugin 
    {


        /// <summary>
        /// Holds the loaded category data. Current is the entry for the selected site and is null
        /// while no site is chosen, so every handler tests it before writing.
        /// </summary>
        private ExtensionInternet.ExtensionInternet<ExtensionInternet.ExtensionInternetCategorie2> _Categorie = 
            new ExtensionInternet.ExtensionInternet<ExtensionInternet.ExtensionInternetCategorie2>();


        #region Constructeur / Initialisation
        public Categorie2()
        {
            InitializeComponent();
            
            SiteDefault();
        }


        private void SiteDefault()
        {
            // An empty default-website setting leaves the site picker unchanged, but the controls
            // are still refreshed.
            if (Parametre.CurrentUser.Params.Comportement.NoWebsiteDefaut!="")
            {

                avRechFileSite.Choix = Parametre.CurrentUser.Params.Comportement.NoWebsiteDefaut;
                _Categorie.ChangeSite(avRechFileSite.Choix);
            }

            RefreshUI();
        }


        /// <summary>
        /// Assigning Text here fires the TextChanged handlers, which copy the same values back into
        /// Current. With Current null they write nothing, and the group box is disabled so no edits
        /// can be made.
        /// </summary>
        private void RefreshUI()
        {
           if(_Categorie.Current==null)
           {
               diaporama.NoDiaporama = 0;
               schemaTextBoxLibelle.Text = "";
               vTextBoxDescription.Text = "";
               vTextBox1.Text = "";

               vGroupBoxSI.Enabled = false;
               vTBSmartURL.Text = "";

               return;

           }




           vGroupBoxSI.Enabled = true;

           diaporama.NoDiaporama = _Categorie.Current.NoSequencePhoto;

           schemaTextBoxLibelle.Text = _Categorie.Current.Libelle;
           // Strips carriage returns and splits on line feeds, so "a\r\nb" becomes the two lines
           // "a" and "b", whatever line endings were stored.
           vTextBoxDescription.Lines = _Categorie.Current.Description.Replace("\r", "").Split('\n');
           vTextBox1.Text = _Categorie.Current.Summary;
           vTBSmartURL.Text = _Categorie.Current.SmartURL;




        }




        #endregion


        #region View

        private void avRechFileSite_AvValidated(object sender, EventArgs e)
        {
           _Categorie.ChangeSite(avRechFileSite.Choix);
           RefreshUI();
        }

        private void avRechFileSite_ApresSelectionParBouton(object source, Listes.BrowseEventDataArgs e)
        {
            _Categorie.ChangeSite(avRechFileSite.Choix);
            RefreshUI();
        }

        /// <summary>
        /// The smart URL follows the label only while it still equals the slug of the previous
        /// label; a hand-typed URL is kept. The comparison reads Libelle before it is overwritten
        /// below, so this order must stay.
        /// </summary>
        private void schemaTextBoxLibelle_TextChanged(object sender, EventArgs e)
        {
            if(_Categorie.Current!=null)
            {
                // si le smarturl correspond au libellé, on le met à jour
                if (vTBSmartURL.Text == _Categorie.Current.SmartURLize(_Categorie.Current.Libelle))
                {
                    vTBSmartURL.Text = _Categorie.Current.SmartURLize(schemaTextBoxLibelle.Text);
                    _Categorie.Current.SmartURL = vTBSmartURL.Text;
                }
                
                _Categorie.Current.Libelle = schemaTextBoxLibelle.Text;
            }
        }

        private void vTextBoxDescription_TextChanged(object sender, EventArgs e)
        {
            if(_Categorie.Current!=null)
            {
                _Categorie.Current.Description = vTextBoxDescription.Text;
            }
        }

        #endregion



        #region Data
        public override void OnInstructionsDataLoading(object Source, ProgressTraitment LoadingTraitment, object Reference, object[] DataLoaded)
        {
           _Categorie.Load(LoadingTraitment, (string)Reference);

           // BeginInvoke runs SiteDefault later on the main window's thread, so the controls are
           // updated there rather than inside this loading callback.
           WindowsManager.Manager.MainWindow.BeginInvoke(new ThreadStart(SiteDefault));

        }

        public override void OnInstructionsCreate(object Source, Instructions Instrs)
        {
            Instructions Inst = _Categorie.GetInstructionsSave();

            // An empty batch is skipped, so nothing is saved when there is nothing to save.
            if (Inst.Count > 0)
                Instrs[0].Instructions.Add(Inst);
        }

        // à la modification
        public override void OnInstructionsUpdate(object Source, object Reference, Instructions Instrs)
        {
            Instructions Inst = _Categorie.GetInstructionsSave();

            if (Inst.Count > 0)
                Instrs[0].Instructions.Add(Inst);

        }

        #endregion

        private void diaporama_DiaporamaBinded(SqlPhotosCollection.Diaporama Source)
        {
            if (_Categorie.Current != null)
            {
                // Stores the slideshow number bound to the control so that it is saved with the
                // category.
                _Categorie.Current.NoSequencePhoto = diaporama.NoDiaporama;
            }

        }

        private void vTextBox1_TextChanged(object sender, EventArgs e)
        {
            if (_Categorie.Current != null)
            {
                 _Categorie.Current.Summary= vTextBox1.Text;
            }
        }

        /// <summary>
        /// A blank entry resets the URL to the slug of the label; anything else is normalised
        /// through SmartURLize. The box is rewritten only when it differs from the stored value.
        /// </summary>
        private void vTBSmartURL_Validated(object sender, EventArgs e)
        {
            if (_Categorie.Current != null)
            {
                // si le champ est vide on remet le libellé
                 if (vTBSmartURL.Text.Trim() == "")
                {
                    _Categorie.Current.SmartURL = _Categorie.Current.SmartURLize(_Categorie.Current.Libelle);
                }
                // sinon on met celui saisi.
                else
                {
                    _Categorie.Current.SmartURL = _Categorie.Current.SmartURLize(vTBSmartURL.Text);
                }

                // on met à jour le champ
                if (vTBSmartURL.Text != _Categorie.Current.SmartURL)
                    vTBSmartURL.Text = _Categorie.Current.SmartURL;
            }
        }

    }
}
