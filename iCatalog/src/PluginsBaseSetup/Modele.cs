/*
 * Edits a model's per-website internet data (label, summary, description, home rating) and lists
 * the customer comments for the chosen site. The constructor builds the controls and then picks
 * the user's default site. Each site choice calls ChangeSite on _Modele and then RefreshUI. Edits
 * in the fields are written straight back into _Modele.Current, which every handler checks for
 * null first. When the host renders its write instructions, any save instructions from _Modele are
 * appended to them, and a data load reloads _Modele before re-running the site selection.
 */
using System;
using System.Windows.Forms;
using Templates;
using MelnoBex.Templates;
using Browse;
using GestionBase.ClassWrite;
using MelnoBex;
using ObnoTor;
using FicheStock;
using Listes;

namespace iCatalog.PluginsBaseSetup
{
    using Parametre;
    using ExtensionInternet;

    public partial class Modele : TemplateRecord.RecordTClassWriteTabFormPlugin
    {
        /// <summary>
        /// Holds the record being edited for the selected site. Every handler reads or writes it
        /// through Current, which is null while no site is loaded.
        /// </summary>
        ExtensionInternet<ExtensionInternetModele> _Modele = new ExtensionInternet<ExtensionInternetModele> ();

        #region Base plugin functions

        /// <summary>
        /// Le constructeur initialise les composants
        /// </summary>
        public Modele ()
        {
            InitializeComponent();

            // Runs after InitializeComponent because it sets the site picker and fills the
            // controls.
            SiteDefault ();

        }


        private void SiteDefault ()
        {
            // An empty default leaves no site chosen. RefreshUI still runs, so the form starts
            // blank with both groups disabled.
            if (CurrentUser.Params.Comportement.NoWebsiteDefaut != "")
            {
                avRechFileSite.Choix = CurrentUser.Params.Comportement.NoWebsiteDefaut;
                _Modele.ChangeSite (avRechFileSite.Choix);
            }

            RefreshUI ();

        }

        private void RefreshUI ()
        {
            // Setting the fields here raises their TextChanged handlers, but these write nothing
            // because Current is null.
            if (_Modele.Current == null)
            {
                schemaTextBoxLibelle.Text = "";
                vTextBoxDescription.Text = "";
                vTextBox1.Text = "";
                avNotation1.NoteSelected = 0;
                vGroupBoxSI.Enabled = false;
                vGroupBoxUserRating.Enabled = false;
                return;
            }

            vGroupBoxSI.Enabled = true;
            vGroupBoxUserRating.Enabled = true;
            schemaTextBoxLibelle.Text = _Modele.Current.Libelle;
            vTextBox1.Text = _Modele.Current.Summary;
            // Carriage returns are dropped before splitting on line feeds, so "a\r\nb" becomes the
            // two lines "a" and "b".
            vTextBoxDescription.Lines = _Modele.Current.Description.Replace ("\r", "").Split ('\n');
            avNotation1.NoteSelected = _Modele.Current.Home_rating;

            // With an empty reference, the comments group stays disabled and the comment list is
            // not queried.
            if (_Modele.Current.NoSIReference == "")
            {
                vGroupBoxUserRating.Enabled = false;
                return;
            }

            // Filters the comments by site and model reference. Single quotes are doubled inside
            // the SQL literals, so O'Brien becomes O''Brien, and null values count as empty.
            browse1.SqlAddWhere = string.Format ("u.no_si_site = '{0}' AND u.no_modele = '{1}'",
                (_Modele.Current.NoSISite ?? "").Replace ("'", "''"),
                (_Modele.RefExtended ?? "").Replace ("'", "''"));
            // Called after the filter is set, so the list matches the current site and model.
            browse1.GeneListe ();
        }
        #endregion

        #region Evenements
        /// <summary>
        /// Recuperation des donnees correspondant au site internet affiche
        /// </summary>
        private void avRechFileSite_AvValidated (object sender, EventArgs e)
        {
            _Modele.ChangeSite (avRechFileSite.Choix);
            RefreshUI ();
        }

        private void avRechFileSite_ApresSelectionParBouton (object source, BrowseEventDataArgs e)
        {
            // Picking a site by button takes the same path as validating the picker.
            _Modele.ChangeSite (avRechFileSite.Choix);
            RefreshUI ();
        }

        private void schemaTextBoxLibelle_TextChanged (object sender, EventArgs e)
        {
            if (_Modele.Current != null)
                _Modele.Current.Libelle = schemaTextBoxLibelle.Text;
        }

        private void vTextBoxDescription_TextChanged (object sender, EventArgs e)
        {
            if (_Modele.Current != null)
                _Modele.Current.Description = vTextBoxDescription.Text;
        }

        private void avNotation1_NoteHasChanged (object sender, EventArgs e)
        {
            if (_Modele.Current != null)
                _Modele.Current.Home_rating = avNotation1.NoteSelected;
        }
        #endregion

        #region Plugin TemplateRecordClassWrite

        public override void OnPluginInserted (TemplateRecord.RecordTClassWrite Source)
        {
            base.OnPluginInserted (Source);

            // Subscribing here lets this tab add its own save instructions whenever the host
            // renders its write instructions.
            Source.ClassWriteInstructionsRendered +=
                Source_ClassWriteInstructionsRendered;
        }

        void Source_ClassWriteInstructionsRendered (TClassWrite Source,
            TClassWrite.InstructionsRenderedEventArgs Args)
        {
            // An empty set is skipped, so nothing is added when there is nothing to save.
            var modifRe = _Modele.GetInstructionsSave ();
            if (modifRe.Count > 0)
            Args.RenderedInstructions.Add (modifRe);

        }

        public override void OnInstructionsDataLoading (object Source, TemplateObjet.ProgressTraitment LoadingTraitment,
            object Reference, object[] DataLoaded)
        {
            // Loads when there is no data or when the first item is a TModele; any other data
            // leaves this tab unchanged.
            if ((DataLoaded == null) || (DataLoaded.Length == 0) ||
                ((DataLoaded != null) && (DataLoaded.Length > 0) && (DataLoaded[0] is TModele)))
            {
                _Modele.Load (LoadingTraitment, (string) Reference);
                // BeginInvoke queues SiteDefault on the main window's thread, so its control
                // updates run there rather than in the loading call.
                ObnoTor.WindowsManager.Manager.MainWindow.BeginInvoke (new System.Threading.ThreadStart (SiteDefault));
            }
        }

        #region Notes

        private void browse1_EventCreation (object sender, BrowseEventDataArgs e)
        {
            // Hands the chosen site and the model reference to the comment entry form, in that
            // order.
            e.BrowseContext = new string[] {avRechFileSite.Choix, _Modele.RefExtended};
        }

        private void browse1_EventModification (object sender, BrowseEventDataArgs e)
        {
            e.BrowseContext = new string[] {avRechFileSite.Choix, _Modele.RefExtended};
        }

        #endregion
        #endregion

        #region hack fleche avNotation

        protected override bool ProcessCmdKey (ref Message msg, Keys keyData) {
            switch (keyData) {
                case Keys.Right:
                    // When the rating control has focus, a Right arrow press first refocuses it,
                    // then goes on to normal key processing.
                    if (avNotation1.Focused)
                        avNotation1.Focus ();
                    break;
            }

            return base.ProcessCmdKey (ref msg, keyData);
        }
        #endregion

        private void vTextBox1_TextChanged (object sender, EventArgs e)
        {
            if (_Modele.Current != null)
                _Modele.Current.Summary = vTextBox1.Text;
        }
    }
}
