/*
 * Lets the user change one or more attributes on every model or criteria row picked out by a data
 * filter, in a single run. The user checks any of fifteen checkboxes and picks a new value in the
 * paired search box. The OK handler validates the input, then starts a DesignProgress.Traitment
 * and passes each checkbox state, each chosen value and the SQL filter as positional arguments.
 * The processing handler reads those arguments back by index. It queries the matching keys of
 * modele and of critmod, builds one replication update per key, and sends them to the replication
 * server in batches. When the run succeeds, the completion handler refreshes the calling list if
 * there is one and closes the form.
 */
using ObnoTor;
using DesignProgress;
using LienSGBDM;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using TemplateObjet;
using TemplateObjet.API;
using MelnoBex;
using MelnoBex.Templates;
using Listes;
using ExtractionWindow;
using RepCommon;
using PlugIns;
using ObnoTor.VirtualForms;
using LoadResources;
using PlugIns;
namespace FicheStock.Masse
{
    /// <summary>
    /// Permet de faire une modification massive sur les modèles
    /// </summary>
    internal class ModificationMassif : VForm
    {
        /// <summary>
        /// Reférence à un control à de la forme pour afficher un message d'erreur sur un composant précis
        /// </summary>
        private ObnoTor.VCtrlHotSpot _VCtrlHotSpot = null;

        /// <summary>
        /// Container that owns the non-visual components; frontEndFilterComponent1 is created with
        /// it in InitializeComponent, and Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Each avRech field is a search box paired with a vCheck checkbox; its Choix is passed to
        /// the processing only as the value for that attribute, and only acts when the checkbox is
        /// checked.
        /// </summary>
        private RenraLix.AvRechFile avRechCollection;
        private MelnoBex.Templates.VButtonTemplate vAnnuler;
        private MelnoBex.Templates.VButtonTemplate vOk;
        private MelnoBex.VTabControl vTabControl1;
        private MelnoBex.VTabPage vTabPage1;
        /// <summary>
        /// Each vCheck checkbox turns on one kind of change; all of them share the
        /// vCheckCollection_CheckedChanged handler, which re-runs _Check.
        /// </summary>
        private MelnoBex.VCheckBox vCheckCollection;
        private MelnoBex.VFlowLayoutPanel vFlowLayoutPanel1;
        /// <summary>
        /// Each vPanel groups one checkbox with its search box, so UpdateIU can hide both together
        /// through _AffichageSaisie.
        /// </summary>
        private MelnoBex.VPanelFlow vPanelCollection;
        private MelnoBex.VPanelFlow vPanelCat3;
        private MelnoBex.VCheckBox vCheckCat3;
        private RenraLix.AvRechFile avRechCat3;
        private MelnoBex.VPanelFlow vPanelRFS;
        private MelnoBex.VCheckBox vCheckRFS;
        private RenraLix.AvRechFile avRechRFS;
        private MelnoBex.VPanelFlow vPanelCat4;
        private MelnoBex.VCheckBox vCheckCat4;
        private RenraLix.AvRechFile avRechCat4;
        private MelnoBex.VPanelFlow vPanelMarque;
        private MelnoBex.VCheckBox vCheckMarques;
        private RenraLix.AvRechFile avRechMarque;
        private MelnoBex.VPanelFlow vPanelN1;
        private MelnoBex.VCheckBox vCheckN1;
        private RenraLix.AvRechFile avRechN1;
        private MelnoBex.VPanelFlow vPanelSaison;
        private MelnoBex.VCheckBox vCheckSaison;
        private RenraLix.AvRechFile avRechSaison;
        private MelnoBex.VPanelFlow vPanelN2;
        private MelnoBex.VCheckBox vCheckN2;
        private RenraLix.AvRechFile avRechN2;
        private MelnoBex.VPanelFlow vPanelCat1;
        private MelnoBex.VCheckBox vCheckCat1;
        private RenraLix.AvRechFile avRechCat1;
        private MelnoBex.VPanelFlow vPanelN3;
        private MelnoBex.VCheckBox vCheckN3;
        private RenraLix.AvRechFile avRechN3;
        private MelnoBex.VPanelFlow vPanelCat2;
        private MelnoBex.VCheckBox vCheckCat2;
        private RenraLix.AvRechFile avRechCat2;
        private MelnoBex.VPanelFlow vPanelN4;
        private MelnoBex.VCheckBox vCheckN4;
        private RenraLix.AvRechFile avRechN4;
        private MelnoBex.VPanelFlow vPanelEtiquette;
        private MelnoBex.VCheckBox vCheckEtiquette;
        private RenraLix.AvRechFile avRechEtiquette;
        private MelnoBex.VPanelFlow vPanelGrilleTaille;
        private MelnoBex.VCheckBox vCheckGrilletaille;
        private RenraLix.AvRechFile avRechGrilleTaille;
        /// <summary>
        /// Warning label whose designer text is replaced in the constructor by the translated rules
        /// text.
        /// </summary>
        private MelnoBex.VLabel vLabel1;
        private MelnoBex.VSeparator vSeparator1;
        private MelnoBex.VPanelFlow vPanelTaxe;
        private MelnoBex.VCheckBox vCheckTaxe;
        private RenraLix.AvRechFile avRechFileTaxe;
        private MelnoBex.VLabel vLabel2;
        /// <summary>
        /// Filter button whose FilterComponent supplies both the IsFiltre test in ValideSaisie and
        /// the SQLFilter used as the WHERE clause of the processing queries.
        /// </summary>
        private ExtractionWindow.FiltreBouton filtreBouton1;
        /// <summary>
        /// Default filter component, used unless a plugin parameter replaces it on the filter
        /// button.
        /// </summary>
        private ExtractionWindow.FrontEndFilterComponent frontEndFilterComponent1;

        /// <summary>
        /// Initialisation d'un formulaire de travail
        /// </summary>
        public ModificationMassif()
        {
            // The designer controls must exist before any of the following lines, because each of
            // them reads or sets one of those controls.
            InitializeComponent();

            // The designer text is only a placeholder; the full warning is set here through
            // LoadPack.Translate so it follows the user's language.
            this.vLabel1.Text = LoadPack.Translate("Attention :\nLes modifications demandées pour la liste de modèles ne seront prises en compte que dans le respect des contraintes de Rensaren.\n1 - Un modèle est unique par sous-famille, marque et catégories de 1 à 4.\n2 - Un critère est unique par modèle et niveaux de 1 à 4.\n3 - Une grille de tailles ne peut être remplacée que par une autre grille de tailles du même groupe.\n4 - Une sous-famille ou une catégorie ne peut être remplacée que par une sous-famille ou une catégorie avec des grilles de tailles liées à un même groupe.\n5 - Une marque ne peut être remplacée que par une autre marque d'un même fournisseur.");
            // All search boxes start disabled, because no checkbox is checked yet.
            this._Check();

            // This FROM clause gives the filter editor the c and m aliases that the update queries
            // in enregistrement_TraitmentProc rely on.
            this.frontEndFilterComponent1.FilterQuery("FROM critmod AS c LEFT JOIN modele AS m ON (m.no_modele = c.no_modele)");
            // The handler is attached after the controls exist, so when the plugin parameters
            // arrive it can swap the filter button's component.
            EvPlugIn += new EventHandler(ModificationMassif_EvPlugIn);
        }

        /// <summary>
        /// Evenement sur la récéption du composant utilisé pour le plugin
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ModificationMassif_EvPlugIn(object sender, System.EventArgs e)
        {
            // Without plugin parameters, the form keeps frontEndFilterComponent1 and its FROM
            // clause from the constructor.
            if (ParamPlug != null)
            {
                object[] plug = (object[])this.ParamPlug;
                // ParamPlug is expected to be an object array. Slot 0 holds the parameter type and
                // slot 1 the filter component. Any type other than Listes keeps the form's own
                // filter component.
                if ((PluginSelectList.TypeParam)plug[0] != PluginSelectList.TypeParam.ListCrit) return;
                // The caller's filter component replaces the default one, so the selection comes
                // from the list that opened this form.
                this.filtreBouton1.FilterComponent = (Filters.FilterComponent)plug[1];
            }

        }

        /// <summary>
        /// Mise à jour de la fenetre en fonction des parametres utilisateurs
        /// </summary>
        public override void UpdateIU()
        {
            // In design mode the user parameters are not read, so the panels keep their designer
            // state.
            if (Parametre.Params.DesignMode) return;
            // The base update runs first, then the panel visibility and captions below override it
            // for this form.
            base.UpdateIU();


             // Only the category, level, season, collection and sub-family panels depend on the
             // user's settings. The label, size grid, brand and tax panels are never passed here,
             // so they keep their designer visibility. Example: UCategorie1 = -1 hides vPanelCat1
             // with its checkbox and search box.
             _AffichageSaisie(Parametre.CurrentUser.Params.Comportement.UCategorie1, this.vPanelCat1);
            _AffichageSaisie(Parametre.CurrentUser.Params.Comportement.UCategorie2, this.vPanelCat2);
            _AffichageSaisie(Parametre.CurrentUser.Params.Comportement.UCategorie3, this.vPanelCat3);
            _AffichageSaisie(Parametre.CurrentUser.Params.Comportement.UCategorie4, this.vPanelCat4);
            _AffichageSaisie(Parametre.CurrentUser.Params.Comportement.UNiveau1, this.vPanelN1);
            _AffichageSaisie(Parametre.CurrentUser.Params.Comportement.UNiveau2, this.vPanelN2);
            _AffichageSaisie(Parametre.CurrentUser.Params.Comportement.UNiveau3, this.vPanelN3);
            _AffichageSaisie(Parametre.CurrentUser.Params.Comportement.UNiveau4, this.vPanelN4);
            _AffichageSaisie(Parametre.CurrentUser.Params.Comportement.USaison, this.vPanelSaison);
            _AffichageSaisie(Parametre.CurrentUser.Params.Comportement.UCollection, this.vPanelCollection);
            _AffichageSaisie(Parametre.CurrentUser.Params.Comportement.USous_Famille, this.vPanelRFS);

            // The checkbox captions use the names defined in the user's settings for categories
            // and levels, replacing the placeholders set by the designer.
            this.vCheckCat1.Text = FormatString.Style(Parametre.CurrentUser.Params.Comportement.Categorie1);
            // Each caption is passed through FormatString.Style before display, like the first
            // one.
            this.vCheckCat2.Text = FormatString.Style(Parametre.CurrentUser.Params.Comportement.Categorie2);
            this.vCheckCat3.Text = FormatString.Style(Parametre.CurrentUser.Params.Comportement.Categorie3);
            this.vCheckCat4.Text = FormatString.Style(Parametre.CurrentUser.Params.Comportement.Categorie4);
            this.vCheckN1.Text = FormatString.Style(Parametre.CurrentUser.Params.Comportement.Niveau1);
            this.vCheckN2.Text = FormatString.Style(Parametre.CurrentUser.Params.Comportement.Niveau2);
            this.vCheckN3.Text = FormatString.Style(Parametre.CurrentUser.Params.Comportement.Niveau3);
            this.vCheckN4.Text = FormatString.Style(Parametre.CurrentUser.Params.Comportement.Niveau4);
        }

        /// <summary>
        /// Mise à jour de d'affichage de la zone de saisie en fonction des parametres utilisateurs
        /// </summary>
        /// <param name="Index">indice de l'utilisateur</param>
        /// <param name="Control">Control à mettre à jour</param>
        private void _AffichageSaisie(int Index, Control Control)
        {
            // An index of -1 in the user's settings hides that panel. Any other value shows it.
            if (Index == -1)
            {
                // Hiding the panel hides both the checkbox and its search box, since both are
                // children of it.
                Control.Visible = false;
                return;
            }
            // Visibility is set back to true in this branch, so a later call with a new setting
            // can show a panel that an earlier call hid.
            Control.Visible = true;

        }

        /// <summary>
        /// On ferme la fenetre
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void vAnnuler_Click(object sender, System.EventArgs e)
        {
            // Closing raises FormClosed, where any open hotspot is closed.
            Close();
        }

        /// <summary>
        /// Mise à jour du formulaire en fonction des options choisies
        /// </summary>
        private void _Check()
        {
            // Each search box is enabled only while its checkbox is checked. All the checkboxes
            // share the CheckedChanged handler that calls this method.
            this.avRechCat1.Enabled = this.vCheckCat1.Checked;
            // Enabled follows Checked directly, so unchecking a box disables its search box again,
            // though its Choix keeps whatever value was chosen.
            this.avRechCat2.Enabled = this.vCheckCat2.Checked;
            this.avRechCat3.Enabled = this.vCheckCat3.Checked;
            this.avRechCat4.Enabled = this.vCheckCat4.Checked;
            this.avRechN1.Enabled = this.vCheckN1.Checked;
            this.avRechN2.Enabled = this.vCheckN2.Checked;
            this.avRechN3.Enabled = this.vCheckN3.Checked;
            this.avRechN4.Enabled = this.vCheckN4.Checked;
            // The collection, label, size grid, brand, sub-family, season and tax boxes follow the
            // same rule as the categories and levels.
            this.avRechCollection.Enabled = this.vCheckCollection.Checked;
            this.avRechEtiquette.Enabled = this.vCheckEtiquette.Checked;
            this.avRechGrilleTaille.Enabled = this.vCheckGrilletaille.Checked;
            this.avRechMarque.Enabled = this.vCheckMarques.Checked;
            this.avRechRFS.Enabled = this.vCheckRFS.Checked;
            this.avRechSaison.Enabled = this.vCheckSaison.Checked;
            // The tax checkbox drives the search box named avRechFileTaxe.
            this.avRechFileTaxe.Enabled = this.vCheckTaxe.Checked;
        }

        /// <summary>
        /// Handles the CheckedChanged event of the vCheckCollection control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void vCheckCollection_CheckedChanged(object sender, EventArgs e)
        {
            // Every checkbox goes through this one handler, and _Check recomputes all fifteen
            // search boxes instead of only the sender's.
            _Check();
        }

        /// <summary>
        /// On vérifie la validation de la saisie
        /// </summary>
        /// <returns></returns>
        private bool ValideSaisie()
        {
            // on supprime la reference du hotspot si elle éxiste
            if (_VCtrlHotSpot != null) _VCtrlHotSpot.Close();
            // Any previous hotspot is closed before validating again, so at most one error marker
            // is ever shown.
            _VCtrlHotSpot = null;
            // The checks below do not stop at the first failure, so every checked box is tested in
            // one pass.
            bool Erreur = false;

            #region controle de l'existance des specs
            // on vérifie si il y a une spec de chnager categorie 1 donc on cherche l'enregistrement correspondant
            if (this.vCheckCat1.Checked == true && this.avRechCat1.CheckMustExist(true) == false)
            {
                // The && stops evaluation, so CheckMustExist is only called on search boxes whose
                // checkbox is checked. Example: vCheckCat1 checked and CheckMustExist(true)
                // returning false sets the error; vCheckCat1 unchecked skips the lookup entirely.
                Erreur = true;
            }
            // on vérifie si il y a une spec de chnager categorie 2 donc on cherche l'enregistrement correspondant
            if (this.vCheckCat2.Checked == true && this.avRechCat2.CheckMustExist(true) == false)
            {
                // Same rule for category 2: an unchecked box is never looked up.
                Erreur = true;
            }
            // on vérifie si il y a une spec de chnager categorie 3 donc on cherche l'enregistrement correspondant
            if (this.vCheckCat3.Checked == true && this.avRechCat3.CheckMustExist(true) == false)
            {
                Erreur = true;
            }
            // on vérifie si il y a une spec de chnager categorie 4 donc on cherche l'enregistrement correspondant
            if (this.vCheckCat4.Checked == true && this.avRechCat4.CheckMustExist(true) == false)
            {
                Erreur = true;
            }
            // on vérifie si il y a une spec de chnager categorie Niveau 1 donc on cherche l'enregistrement correspondant
            if (this.vCheckN1.Checked == true && this.avRechN1.CheckMustExist(true) == false)
            {
                // Level checks follow the same pattern; these values later go to critmod rather
                // than modele.
                Erreur = true;
            }
            // on vérifie si il y a une spec de chnager categorie Niveau 2 donc on cherche l'enregistrement correspondant
            if (this.vCheckN2.Checked == true && this.avRechN2.CheckMustExist(true) == false)
            {
                Erreur = true;
            }
            // on vérifie si il y a une spec de chnager categorie Niveau 3 donc on cherche l'enregistrement correspondant
            if (this.vCheckN3.Checked == true && this.avRechN3.CheckMustExist(true) == false)
            {
                Erreur = true;
            }
            // on vérifie si il y a une spec de chnager categorie Niveau 4 donc on cherche l'enregistrement correspondant
            if (this.vCheckN4.Checked == true && this.avRechN4.CheckMustExist(true) == false)
            {
                Erreur = true;
            }
            // on vérifie si il y a une spec de chnager categorie collection donc on cherche l'enregistrement correspondant
            if (this.vCheckCollection.Checked == true && this.avRechCollection.CheckMustExist(true) == false)
            {
                // Collection, like season, is a critmod column in the processing.
                Erreur = true;
            }
            // on vérifie si il y a une spec de chnager categorie Etiquette donc on cherche l'enregistrement correspondant
            if (this.vCheckEtiquette.Checked == true && this.avRechEtiquette.CheckMustExist(true) == false)
            {
                Erreur = true;
            }
            // on vérifie si il y a une spec de chnager categorie Grille tiaille donc on cherche l'enregistrement correspondant
            if (this.vCheckGrilletaille.Checked == true && this.avRechGrilleTaille.CheckMustExist(true) == false)
            {
                // Size grid, brand, sub-family and tax values go to modele columns in the
                // processing.
                Erreur = true;
            }
            // on vérifie si il y a une spec de chnager categorie Marque donc on cherche l'enregistrement correspondant
            if (this.vCheckMarques.Checked == true && this.avRechMarque.CheckMustExist(true) == false)
            {
                Erreur = true;
            }
            // on vérifie si il y a une spec de chnager categorie Sous Famille (rayon / famille / sous-famille) donc on cherche l'enregistrement correspondant
            if (this.vCheckRFS.Checked == true && this.avRechRFS.CheckMustExist(true) == false)
            {
                Erreur = true;
            }
            // on vérifie si il y a une spec de chnager categorie saison donc on cherche l'enregistrement correspondant
            if (this.vCheckSaison.Checked == true && this.avRechSaison.CheckMustExist(true) == false)
            {
                Erreur = true;
            }
            // on vérifie si il y a une spec de chnager categorie taxe donc on cherche l'enregistrement correspondant
            if (this.vCheckTaxe.Checked == true && this.avRechFileTaxe.CheckMustExist(true) == false)
            {
                Erreur = true;
            }
            #endregion controle de l'existance des specs

            // on vérifie qu'une des modification est bien cochée
            if (this.vCheckCat1.Checked == false && this.vCheckCat2.Checked == false && this.vCheckCat3.Checked == false && this.vCheckCat4.Checked == false && this.vCheckN1.Checked == false && this.vCheckN2.Checked == false && this.vCheckN3.Checked == false && this.vCheckN4.Checked == false && this.vCheckCollection.Checked == false && this.vCheckEtiquette.Checked == false && this.vCheckGrilletaille.Checked == false && this.vCheckMarques.Checked == false && this.vCheckMarques.Checked == false && this.vCheckRFS.Checked == false && this.vCheckSaison.Checked == false && this.vCheckTaxe.Checked == false)
            {
                // This branch only sets the flag and opens no hotspot, so the user gets no marker
                // on a control for it.
                Erreur = true;
            }

            // on active l'erreur du hotspot du filtre
            if (this.filtreBouton1.IsFiltre == false)
            {
                // The hotspot is attached to the filter button when no filter is defined. It is
                // stored in the field so the next validation or FormClosed can close it.
                _VCtrlHotSpot = new VCtrlHotSpot(this.filtreBouton1, 150994945);
                // A missing filter always blocks the run, so the update queries below never run
                // without a WHERE condition from the filter component.
                Erreur = true;
            }
            // The return value is true when there is an error, so the caller stops when it gets
            // true.
            return Erreur;
        }

        /// <summary>
        /// Demande de traitement
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vOk_Click(object sender, System.EventArgs e)
        {
            // on teste la validité de la saisie
            if (ValideSaisie() == true) return;

            // on crée la fenetre de traitement
            DesignProgress.Traitment Frm = new DesignProgress.Traitment();

            // on donne un cadre de description au traitement
            Frm.Stats.AddStep(new ProgressStep(LoadPack.Translate("Modification des modèles"),LoadPack.Translate("Traitement des données")));

            // on lance le traitement
            Frm.TraitmentProc += new DesignProgress.Traitment.TraitmentEventHandler(enregistrement_TraitmentProc);
            // The completion handler runs whether or not the processing succeeded. It acts only
            // when Error is null.
            Frm.TraitmentComplete += new DesignProgress.Traitment.TraitmentCompleteEventHandler(enregistrement_TraitmentComplete);
            // These arguments are read back by position in enregistrement_TraitmentProc as
            // ContextDatas. Adding or moving one here means changing the indices there as well.
            Frm.BeginExecute(this, this.vCheckCat1.Checked, this.avRechCat1.Choix, this.vCheckCat2.Checked, this.avRechCat2.Choix, this.vCheckCat3.Checked, this.avRechCat3.Choix, this.vCheckCat4.Checked, this.avRechCat4.Choix, this.vCheckN1.Checked, this.avRechN1.Choix, this.vCheckN2.Checked, this.avRechN2.Choix, this.vCheckN3.Checked, this.avRechN3.Choix, this.vCheckN4.Checked, this.avRechN4.Choix, this.vCheckCollection.Checked, this.avRechCollection.Choix, this.vCheckEtiquette.Checked, this.avRechEtiquette.Choix, this.vCheckGrilletaille.Checked, this.avRechGrilleTaille.Choix, this.vCheckMarques.Checked, this.avRechMarque.Choix, this.vCheckRFS.Checked, this.avRechRFS.Choix, this.vCheckSaison.Checked, this.avRechSaison.Choix, this.vCheckTaxe.Checked, this.avRechFileTaxe.Choix, this.filtreBouton1.FilterComponent.SQLFilter);

        }

        /// <summary>
        /// A la fin du traitement
        /// </summary>
        /// <param name="Source"></param>
        /// <param name="Error"></param>
        /// <param name="ExceptionHandled"></param>
        private void enregistrement_TraitmentComplete(Traitment Source,Exception Error, ref bool ExceptionHandled)
        {
            // on vérifie si il y a un probléme pendant le traitement
            if (Error == null)
            {
                // on affiche un message de fin
                MessageBox.Show(this, LoadPack.Translate("Traitement terminé"), LoadPack.Translate("Information"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                
                // on reactualise le bouton liste
                if (ParamPlug != null)
                {
                    // This handler is only reached when Error is null. On failure nothing here
                    // runs and the form stays open with its selections, so the user can try again.
                    object[] Plug = (object[])this.ParamPlug;
                    // Slot 2 is optional. When it is present, it is a ListeAvecBouton that gets
                    // regenerated so it shows the changed models.
                    if(Plug.Length>=3)
                        if(Plug[2]!=null)
                        {

                            // A null in slot 2 is skipped by the test above, so a caller can pass
                            // a placeholder there.
                            ListeAvecBouton liste = (ListeAvecBouton)Plug[2];
                            // GeneListe regenerates the caller's list after the database changes,
                            // before this form closes.
                            liste.GeneListe();
                        }
                }

                // on ferme la fenetre
                this.Close();
            }
        }


        /// <summary>
        /// On effectue le traitement d'enregistrement dans la bases de données
        /// </summary>
        /// <param name="Source"></param>
        /// <param name="Stats"></param>
        private void enregistrement_TraitmentProc(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
        {

            // The lock is taken on the form instance for the whole processing run, so two runs on
            // the same form cannot overlap.
            lock (this)
            {

            // on créer la jeu d'intruction
            bool CheckCat1 = (bool)((object[])Source.ContextDatas)[0];
            // ContextDatas holds the arguments given to BeginExecute in vOk_Click, in the same
            // order. Each checkbox state is followed by its chosen value, from index 0 to 29, and
            // the SQL filter is at index 30. Reordering either side breaks these casts.
            string Cat1 = (string)((object[])Source.ContextDatas)[1];
            // Every pair from here on has the same shape: an even index holds the bool, the next
            // odd index holds the string Choix.
            bool CheckCat2 = (bool)((object[])Source.ContextDatas)[2];
            string Cat2 = (string)((object[])Source.ContextDatas)[3];
            bool CheckCat3 = (bool)((object[])Source.ContextDatas)[4];
            string Cat3 = (string)((object[])Source.ContextDatas)[5];
            bool CheckCat4 = (bool)((object[])Source.ContextDatas)[6];
            string Cat4 = (string)((object[])Source.ContextDatas)[7];
            bool CheckN1 = (bool)((object[])Source.ContextDatas)[8];
            string N1 = (string)((object[])Source.ContextDatas)[9];
            bool CheckN2 = (bool)((object[])Source.ContextDatas)[10];
            string N2 = (string)((object[])Source.ContextDatas)[11];
            bool CheckN3 = (bool)((object[])Source.ContextDatas)[12];
            string N3 = (string)((object[])Source.ContextDatas)[13];
            bool CheckN4 = (bool)((object[])Source.ContextDatas)[14];
            string N4 = (string)((object[])Source.ContextDatas)[15];
            bool CheckCollection = (bool)((object[])Source.ContextDatas)[16];
            string Collection = (string)((object[])Source.ContextDatas)[17];
            bool CheckEtiquette = (bool)((object[])Source.ContextDatas)[18];
            string Etiquette = (string)((object[])Source.ContextDatas)[19];
            bool Checktaille = (bool)((object[])Source.ContextDatas)[20];
            string GrilleTaille = (string)((object[])Source.ContextDatas)[21];
            bool CheckMarque = (bool)((object[])Source.ContextDatas)[22];
            string Marque = (string)((object[])Source.ContextDatas)[23];
            bool CheckRFS = (bool)((object[])Source.ContextDatas)[24];
            string RFS = (string)((object[])Source.ContextDatas)[25];
            bool CheckSaison = (bool)((object[])Source.ContextDatas)[26];
            string Saison = (string)((object[])Source.ContextDatas)[27];
            bool CheckTaxe = (bool)((object[])Source.ContextDatas)[28];
            // Index 29 holds the tax value taken from avRechFileTaxe.Choix.
            string taxe = (string)((object[])Source.ContextDatas)[29];

            // Filter is inserted as is after WHERE in both queries below, and it relies on the c
            // and m aliases of the FROM clause.
            string Filter = (string)((object[])Source.ContextDatas)[30];

            // on préparer les instructions pour modifier les modéles
            RepGestionBase.Replication.Instructions Instructions = new RepGestionBase.Replication.Instructions();
            // Categories, label, size grid, brand, sub-family and tax group are columns of the
            // modele table. One update per model key is built here.
            if (CheckCat1 || CheckCat2 || CheckCat3 || CheckCat4 || CheckEtiquette || Checktaille || CheckMarque || CheckRFS || CheckTaxe)
            {
                // on recupere tout les modéles correspondant
                RepGestionSQL.SQLDirectReader Modeles = new RepGestionSQL.SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, string.Format("SELECT m.no_modele {1} WHERE {0}", Filter, "FROM critmod AS c LEFT JOIN modele AS m ON (m.no_modele = c.no_modele)"));
                // The same handler serves both queries, because it only reads the first column as
                // a string key.
                Modeles.DatasTraitment += new RepGestionSQL.SQLDirectReader.DataTraitmentEventHandler(readModele_DatasTraitment);
                // Execute fills ContextReturnData through readModele_DatasTraitment. The cast to
                // List<string> below depends on that handler being attached before this call.
                Modeles.Execute(Source);
                // Example of the resulting SQL: "SELECT m.no_modele FROM critmod AS c LEFT JOIN
                // modele AS m ON (m.no_modele = c.no_modele) WHERE <filter>". The query joins from
                // critmod, so a model with three matching critmod rows appears three times in this
                // list and gets three identical updates.
                List<string> ClesModeles = ((List<string>)Modeles.ContextReturnData);

                // Updates are only built in memory in this loop; nothing is sent until the
                // batching phase below.
                foreach (string CleModele in ClesModeles)
                {
                    // Checking for cancellation on every key lets the user stop a large selection
                    // before any batch has been sent.
                    Source.CancelCheck();
                    // A new Fields set is built per key, so no field carries over from one model
                    // to the next.
                    RepGestionBase.Replication.Fields Champs = new RepGestionBase.Replication.Fields();
                    // on vérifie si on a defini le trannsfert entre deux catégories
                    if (CheckCat1) Champs.Add(new RepGestionBase.Replication.Field("no_categorie1", Cat1));
                    // Only checked attributes are added. Example: with Cat2 and Marque checked,
                    // the update sets only no_categorie2 and no_marque and leaves the other modele
                    // columns as they are.
                    if (CheckCat2) Champs.Add(new RepGestionBase.Replication.Field("no_categorie2", Cat2));
                    if (CheckCat3) Champs.Add(new RepGestionBase.Replication.Field("no_categorie3", Cat3));
                    if (CheckCat4) Champs.Add(new RepGestionBase.Replication.Field("no_categorie4", Cat4));
                    if (CheckEtiquette) Champs.Add(new RepGestionBase.Replication.Field("no_etiquette", Etiquette));
                    if (Checktaille) Champs.Add(new RepGestionBase.Replication.Field("no_grille_taille", GrilleTaille));
                    if (CheckMarque) Champs.Add(new RepGestionBase.Replication.Field("no_marque", Marque));
                    if (CheckRFS) Champs.Add(new RepGestionBase.Replication.Field("no_sous_famille", RFS));
                    // The tax value is written to the no_groupe_taxe column.
                    if (CheckTaxe) Champs.Add(new RepGestionBase.Replication.Field("no_groupe_taxe", taxe));


                    // The update targets the modele table, keyed by the no_modele value read from
                    // the query.
                    RepGestionBase.Replication.InstructionUpdate Update = new RepGestionBase.Replication.InstructionUpdate("modele", Champs.ToArray(), CleModele);
                    // This clears the error flag set on each update before it is sent to the
                    // replication server.
                    Update.Erreur = false;
                    // Modele updates are queued before any critmod update, so when both groups are
                    // checked the first batches carry modele changes.
                    Instructions.Add(Update);
                }
            }

            // on vérifie les critéres
            if (CheckN1 || CheckN2 || CheckN3 || CheckN4 || CheckCollection || CheckSaison)
            {
                // on recupere tout les modéles correspondant
                RepGestionSQL.SQLDirectReader Modeles = new RepGestionSQL.SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, string.Format("SELECT c.no_critmod {1} WHERE {0}", Filter, "FROM critmod AS c LEFT JOIN modele AS m ON (m.no_modele = c.no_modele)"));
                // This query selects c.no_critmod, so the keys are criteria row keys, each
                // matching critmod row once.
                Modeles.DatasTraitment += new RepGestionSQL.SQLDirectReader.DataTraitmentEventHandler(readModele_DatasTraitment);
                Modeles.Execute(Source);
                // Despite the variable name, this list holds critmod keys, not model keys.
                List<string> ClesModeles = ((List<string>)Modeles.ContextReturnData);
                
                // As in the modele loop, a cancellation raised here stops the run before anything
                // has been sent.
                foreach (string CleModele in ClesModeles)
                {
                    Source.CancelCheck();

                    // on vérifie si on a defini le trannsfert entre deux catégories
                    RepGestionBase.Replication.Fields Champs = new RepGestionBase.Replication.Fields();
                    // Levels, collection and season are columns of critmod, updated per criteria
                    // row rather than per model.
                    if (CheckN1) Champs.Add(new RepGestionBase.Replication.Field("no_niveau1", N1));
                    if (CheckN2) Champs.Add(new RepGestionBase.Replication.Field("no_niveau2", N2));
                    if (CheckN3) Champs.Add(new RepGestionBase.Replication.Field("no_niveau3", N3));
                    if (CheckN4) Champs.Add(new RepGestionBase.Replication.Field("no_niveau4", N4));
                    if (CheckCollection) Champs.Add(new RepGestionBase.Replication.Field("no_collection", Collection));
                    if (CheckSaison) Champs.Add(new RepGestionBase.Replication.Field("no_saison", Saison));

                    // The update targets the critmod table, keyed by no_critmod.
                    RepGestionBase.Replication.InstructionUpdate Update = new RepGestionBase.Replication.InstructionUpdate("critmod", Champs.ToArray(), CleModele);
                    // As with the modele updates, the error flag is cleared before the instruction
                    // is queued.
                    Update.Erreur = false;
                    Instructions.Add(Update);
                }
            }


            // on execute le jeu d'instruction
            Source.Stats[0].Description = LoadPack.Translate("Enregistrement dans la base");
            // The progress step is reset to the total number of instructions, so the progress bar
            // reflects the sending phase only.
            Source.Stats.ChangeToStep(0, Instructions.Count);
            // Invalidate forces the progress display to redraw with the new description and step
            // size.
            Source.Stats.Invalidate();

            // Current is the batch buffer; it fills up to the send threshold, then is emptied
            // after each successful send.
            RepGestionBase.Replication.Instructions Current = new RepGestionBase.Replication.Instructions();
            // Instructions keeps the order in which updates were added, so modele updates go out
            // before critmod updates.
            foreach (RepGestionBase.Replication.Instruction Instruction in Instructions)
            {
                // A cancellation here leaves any batches already sent applied and drops the rest.
                Source.CancelCheck();
                Current.Add(Instruction);
                // A batch is sent only once it holds 21 instructions, since the test is strictly
                // greater than 20. Example: 50 instructions go out as 21, 21, then 8 in the final
                // send below. Any answer code other than 250 throws, and batches already sent stay
                // applied.
                if (Current.Count > 20)
                {
                    // Each batch is sent in a single call, with Source passed along to the
                    // replication call.
                    RepClient.RepMessage AnswerTreated = LienSGBDM.SGBDM.SendToReplicateur(Source, Current);
                    // OK is the only accepted answer; any other code aborts the whole run through
                    // the exception below.
                    if (AnswerTreated.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                    {
                        // The exception reaches the Traitment as Error, so the completion handler
                        // skips its success path and the form stays open.
                        throw new RepGestionBase.RepException(AnswerTreated);
                    }
                    // The buffer is cleared only after a successful answer, so the next batch
                    // starts empty.
                    Current.Clear();
                }
            }

            // This sends the remainder left after the last full batch. When no field was checked
            // in either group, Instructions is empty and nothing is sent at all.
            if (Current.Count > 0)
            {
                // The last partial batch, from 1 to 20 instructions, goes out in the same way as
                // the full ones.
                RepClient.RepMessage AnswerTreated = LienSGBDM.SGBDM.SendToReplicateur(Source, Current);
                if (AnswerTreated.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                {
                    // A failure on the last batch is reported the same way, after all earlier
                    // batches were applied.
                    throw new RepGestionBase.RepException(AnswerTreated);
                }
                // The buffer is cleared after the last send, like after each full batch.
                Current.Clear();
            }

            }
        }




        /// <summary>
        /// Handles the DatasTraitment event of the readModele control.
        /// </summary>
        /// <param name="Reader">The reader.</param>
        /// <param name="SqlDataResult">The SQL data result.</param>
        private void readModele_DatasTraitment(RepGestionSQL.SQLDirectReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult)
        {
            // A new list is created for each query, so the modele and critmod results never mix.
            List<string> ClesModeles = new List<string>();
            // Each row read adds one key, in the order the database returns them.
            while (SqlDataResult.DataReader.Read())
            {
                // Checking for cancellation per row lets the user stop a long read before any
                // instruction is built.
                Reader.CancelCheck();
                // GetString(0) requires the first selected column to be a string. Both queries
                // select a single key column for this reason.
                ClesModeles.Add(SqlDataResult.DataReader.GetString(0));
            }
            // The list is handed back to the caller through ContextReturnData. If the query
            // returns no rows, the list is empty, so no instruction is created.
            Reader.ContextReturnData = ClesModeles;
        }



        /// <summary>
        /// on libére le control
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ModificationMassif_FormClosed(object sender, FormClosedEventArgs e)
        {
            // This closes any hotspot that is still open, so it does not outlive the form.
            if (_VCtrlHotSpot != null) _VCtrlHotSpot.Close();
            // The field is cleared once the hotspot is closed, so a second close cannot reach it
            // again.
            _VCtrlHotSpot = null;
        }

        /// <summary>
        /// Libère les ressources utilisées
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées</param>
        protected override void Dispose(bool disposing)
        {
            // Only the container's components are released here; the controls are released by the
            // base Dispose.
            if (disposing && (components != null))
            {
                // frontEndFilterComponent1 was created with this container in InitializeComponent.
                components.Dispose();
            }
            // The base form releases its controls, including all the panels, checkboxes and search
            // boxes.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.vOk = new MelnoBex.Templates.VButtonTemplate();
            this.vAnnuler = new MelnoBex.Templates.VButtonTemplate();
            this.vSeparator1 = new MelnoBex.VSeparator();
            this.vLabel1 = new MelnoBex.VLabel();
            this.vTabControl1 = new MelnoBex.VTabControl();
            this.vTabPage1 = new MelnoBex.VTabPage();
            this.vFlowLayoutPanel1 = new MelnoBex.VFlowLayoutPanel();
            this.vPanelCollection = new MelnoBex.VPanelFlow();
            this.vCheckCollection = new MelnoBex.VCheckBox();
            this.avRechCollection = new RenraLix.AvRechFile();
            this.vPanelRFS = new MelnoBex.VPanelFlow();
            this.vCheckRFS = new MelnoBex.VCheckBox();
            this.avRechRFS = new RenraLix.AvRechFile();
            this.vPanelMarque = new MelnoBex.VPanelFlow();
            this.vCheckMarques = new MelnoBex.VCheckBox();
            this.avRechMarque = new RenraLix.AvRechFile();
            this.vPanelSaison = new MelnoBex.VPanelFlow();
            this.vCheckSaison = new MelnoBex.VCheckBox();
            this.avRechSaison = new RenraLix.AvRechFile();
            this.vPanelEtiquette = new MelnoBex.VPanelFlow();
            this.vCheckEtiquette = new MelnoBex.VCheckBox();
            this.avRechEtiquette = new RenraLix.AvRechFile();
            this.vPanelGrilleTaille = new MelnoBex.VPanelFlow();
            this.vCheckGrilletaille = new MelnoBex.VCheckBox();
            this.avRechGrilleTaille = new RenraLix.AvRechFile();
            this.vPanelCat1 = new MelnoBex.VPanelFlow();
            this.vCheckCat1 = new MelnoBex.VCheckBox();
            this.avRechCat1 = new RenraLix.AvRechFile();
            this.vPanelCat2 = new MelnoBex.VPanelFlow();
            this.vCheckCat2 = new MelnoBex.VCheckBox();
            this.avRechCat2 = new RenraLix.AvRechFile();
            this.vPanelCat3 = new MelnoBex.VPanelFlow();
            this.vCheckCat3 = new MelnoBex.VCheckBox();
            this.avRechCat3 = new RenraLix.AvRechFile();
            this.vPanelCat4 = new MelnoBex.VPanelFlow();
            this.vCheckCat4 = new MelnoBex.VCheckBox();
            this.avRechCat4 = new RenraLix.AvRechFile();
            this.vPanelN1 = new MelnoBex.VPanelFlow();
            this.vCheckN1 = new MelnoBex.VCheckBox();
            this.avRechN1 = new RenraLix.AvRechFile();
            this.vPanelN2 = new MelnoBex.VPanelFlow();
            this.vCheckN2 = new MelnoBex.VCheckBox();
            this.avRechN2 = new RenraLix.AvRechFile();
            this.vPanelN3 = new MelnoBex.VPanelFlow();
            this.vCheckN3 = new MelnoBex.VCheckBox();
            this.avRechN3 = new RenraLix.AvRechFile();
            this.vPanelN4 = new MelnoBex.VPanelFlow();
            this.vCheckN4 = new MelnoBex.VCheckBox();
            this.avRechN4 = new RenraLix.AvRechFile();
            this.vPanelTaxe = new MelnoBex.VPanelFlow();
            this.vCheckTaxe = new MelnoBex.VCheckBox();
            this.avRechFileTaxe = new RenraLix.AvRechFile();
            this.vLabel2 = new MelnoBex.VLabel();
            this.filtreBouton1 = new ExtractionWindow.FiltreBouton();
            this.frontEndFilterComponent1 = new ExtractionWindow.FrontEndFilterComponent(this.components);
            this.vTabControl1.SuspendLayout();
            this.vTabPage1.SuspendLayout();
            this.vFlowLayoutPanel1.SuspendLayout();
            this.vPanelCollection.SuspendLayout();
            this.vPanelRFS.SuspendLayout();
            this.vPanelMarque.SuspendLayout();
            this.vPanelSaison.SuspendLayout();
            this.vPanelEtiquette.SuspendLayout();
            this.vPanelGrilleTaille.SuspendLayout();
            this.vPanelCat1.SuspendLayout();
            this.vPanelCat2.SuspendLayout();
            this.vPanelCat3.SuspendLayout();
            this.vPanelCat4.SuspendLayout();
            this.vPanelN1.SuspendLayout();
            this.vPanelN2.SuspendLayout();
            this.vPanelN3.SuspendLayout();
            this.vPanelN4.SuspendLayout();
            this.vPanelTaxe.SuspendLayout();
            this.SuspendLayout();
            // 
            // vOk
            // 
            this.vOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vOk.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.OK;
            this.vOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.vOk.IconSize = 32;
            this.vOk.Image = null;
            this.vOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vOk.ImageFromIconPack = "Ok";
            this.vOk.Location = new System.Drawing.Point(475, 488);
            this.vOk.MultiLineLabel = true;
            this.vOk.Name = "vOk";
            this.vOk.Size = new System.Drawing.Size(75, 23);
            this.vOk.TabIndex = 2;
            this.vOk.Text = "&Valider";
            this.vToolTip.SetToolTip(this.vOk, "Valide les modifications et ferme la fenêtre");
            this.vOk.UseVisualStyleBackColor = true;
            this.vOk.Click += new System.EventHandler(this.vOk_Click);
            // 
            // vAnnuler
            // 
            this.vAnnuler.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.vAnnuler.ButtonTemplate = MelnoBex.Templates.VButtonTemplateType.Cancel;
            this.vAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.vAnnuler.IconSize = 32;
            this.vAnnuler.Image = null;
            this.vAnnuler.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.vAnnuler.ImageFromIconPack = "Annuler";
            this.vAnnuler.Location = new System.Drawing.Point(556, 488);
            this.vAnnuler.MultiLineLabel = true;
            this.vAnnuler.Name = "vAnnuler";
            this.vAnnuler.Size = new System.Drawing.Size(75, 23);
            this.vAnnuler.TabIndex = 1;
            this.vAnnuler.Text = "&Annuler";
            this.vToolTip.SetToolTip(this.vAnnuler, "Annule la modification des données et revient aux valeurs précédentes");
            this.vAnnuler.UseVisualStyleBackColor = true;
            this.vAnnuler.Click += new System.EventHandler(this.vAnnuler_Click);
            // 
            // vSeparator1
            // 
            this.vSeparator1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.vSeparator1.BackColor = System.Drawing.SystemColors.Control;
            this.vSeparator1.ColorEnd = System.Drawing.SystemColors.Control;
            this.vSeparator1.ColorStart = System.Drawing.SystemColors.Control;
            this.vSeparator1.Location = new System.Drawing.Point(8, 177);
            this.vSeparator1.Name = "vSeparator1";
            this.vSeparator1.Size = new System.Drawing.Size(619, 10);
            this.vSeparator1.TabIndex = 15;
            this.vSeparator1.TabStop = false;
            this.vToolTip.SetToolTip(this.vSeparator1, "");
            // 
            // vLabel1
            // 
            this.vLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.vLabel1.BackColor = System.Drawing.Color.Transparent;
            this.vLabel1.ColorFix = true;
            this.vLabel1.ForeColor = System.Drawing.Color.Red;
            this.vLabel1.Location = new System.Drawing.Point(12, 9);
            this.vLabel1.Name = "vLabel1";
            this.vLabel1.Size = new System.Drawing.Size(615, 126);
            this.vLabel1.TabIndex = 5;
            this.vLabel1.Text = "Attention : ";
            this.vToolTip.SetToolTip(this.vLabel1, "");
            // 
            // vTabControl1
            // 
            this.vTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.vTabControl1.Controls.Add(this.vTabPage1);
            this.vTabControl1.Location = new System.Drawing.Point(8, 193);
            this.vTabControl1.Name = "vTabControl1";
            this.vTabControl1.SelectedIndex = 0;
            this.vTabControl1.Size = new System.Drawing.Size(619, 289);
            this.vTabControl1.TabIndex = 4;
            this.vToolTip.SetToolTip(this.vTabControl1, "");
            // 
            // vTabPage1
            // 
            this.vTabPage1.Controls.Add(this.vFlowLayoutPanel1);
            this.vTabPage1.Location = new System.Drawing.Point(4, 22);
            this.vTabPage1.Name = "vTabPage1";
            this.vTabPage1.Size = new System.Drawing.Size(611, 263);
            this.vTabPage1.TabIndex = 0;
            this.vTabPage1.Text = "Types de modification";
            this.vToolTip.SetToolTip(this.vTabPage1, "");
            // 
            // vFlowLayoutPanel1
            // 
            this.vFlowLayoutPanel1.Controls.Add(this.vPanelCollection);
            this.vFlowLayoutPanel1.Controls.Add(this.vPanelRFS);
            this.vFlowLayoutPanel1.Controls.Add(this.vPanelMarque);
            this.vFlowLayoutPanel1.Controls.Add(this.vPanelSaison);
            this.vFlowLayoutPanel1.Controls.Add(this.vPanelEtiquette);
            this.vFlowLayoutPanel1.Controls.Add(this.vPanelGrilleTaille);
            this.vFlowLayoutPanel1.Controls.Add(this.vPanelCat1);
            this.vFlowLayoutPanel1.Controls.Add(this.vPanelCat2);
            this.vFlowLayoutPanel1.Controls.Add(this.vPanelCat3);
            this.vFlowLayoutPanel1.Controls.Add(this.vPanelCat4);
            this.vFlowLayoutPanel1.Controls.Add(this.vPanelN1);
            this.vFlowLayoutPanel1.Controls.Add(this.vPanelN2);
            this.vFlowLayoutPanel1.Controls.Add(this.vPanelN3);
            this.vFlowLayoutPanel1.Controls.Add(this.vPanelN4);
            this.vFlowLayoutPanel1.Controls.Add(this.vPanelTaxe);
            this.vFlowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vFlowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.vFlowLayoutPanel1.Name = "vFlowLayoutPanel1";
            this.vFlowLayoutPanel1.Size = new System.Drawing.Size(611, 263);
            this.vFlowLayoutPanel1.TabIndex = 14;
            this.vToolTip.SetToolTip(this.vFlowLayoutPanel1, "");
            // 
            // vPanelCollection
            // 
            this.vPanelCollection.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelCollection.Controls.Add(this.vCheckCollection);
            this.vPanelCollection.Controls.Add(this.avRechCollection);
            this.vPanelCollection.ListPos = -1;
            this.vPanelCollection.Location = new System.Drawing.Point(3, 3);
            this.vPanelCollection.MinWidth = 1;
            this.vPanelCollection.Name = "vPanelCollection";
            this.vPanelCollection.Size = new System.Drawing.Size(298, 27);
            this.vPanelCollection.TabIndex = 0;
            this.vToolTip.SetToolTip(this.vPanelCollection, "");
            // 
            // vCheckCollection
            // 
            this.vCheckCollection.AutoSize = true;
            this.vCheckCollection.BackColor = System.Drawing.Color.Transparent;
            this.vCheckCollection.ImageFromIconPack = null;
            this.vCheckCollection.Location = new System.Drawing.Point(3, 3);
            this.vCheckCollection.Name = "vCheckCollection";
            this.vCheckCollection.Size = new System.Drawing.Size(77, 17);
            this.vCheckCollection.TabIndex = 1;
            this.vCheckCollection.Text = "Collections";
            this.vToolTip.SetToolTip(this.vCheckCollection, "");
            this.vCheckCollection.UseVisualStyleBackColor = true;
            this.vCheckCollection.CheckedChanged += new System.EventHandler(this.vCheckCollection_CheckedChanged);
            // 
            // avRechCollection
            // 
            this.avRechCollection.BackColor = System.Drawing.SystemColors.Control;
            this.avRechCollection.FormSize = new System.Drawing.Size(0, 0);
            this.avRechCollection.IgnoreRef = "";
            this.avRechCollection.Location = new System.Drawing.Point(146, 0);
            this.avRechCollection.Name = "avRechCollection";
            this.avRechCollection.Size = new System.Drawing.Size(152, 21);
            this.avRechCollection.TabIndex = 0;
            this.avRechCollection.TableToUse = RenraLix.AvRechFile.table.Collection;
            this.avRechCollection.Titre = "";
            this.vToolTip.SetToolTip(this.avRechCollection, "");
            // 
            // vPanelRFS
            // 
            this.vPanelRFS.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelRFS.Controls.Add(this.vCheckRFS);
            this.vPanelRFS.Controls.Add(this.avRechRFS);
            this.vPanelRFS.ListPos = -1;
            this.vPanelRFS.Location = new System.Drawing.Point(307, 3);
            this.vPanelRFS.MinWidth = 1;
            this.vPanelRFS.Name = "vPanelRFS";
            this.vPanelRFS.Size = new System.Drawing.Size(298, 27);
            this.vPanelRFS.TabIndex = 3;
            this.vToolTip.SetToolTip(this.vPanelRFS, "");
            // 
            // vCheckRFS
            // 
            this.vCheckRFS.AutoSize = true;
            this.vCheckRFS.BackColor = System.Drawing.Color.Transparent;
            this.vCheckRFS.ImageFromIconPack = null;
            this.vCheckRFS.Location = new System.Drawing.Point(3, 3);
            this.vCheckRFS.Name = "vCheckRFS";
            this.vCheckRFS.Size = new System.Drawing.Size(87, 17);
            this.vCheckRFS.TabIndex = 1;
            this.vCheckRFS.Text = "Sous-familles";
            this.vToolTip.SetToolTip(this.vCheckRFS, "");
            this.vCheckRFS.UseVisualStyleBackColor = true;
            this.vCheckRFS.CheckedChanged += new System.EventHandler(this.vCheckCollection_CheckedChanged);
            // 
            // avRechRFS
            // 
            this.avRechRFS.BackColor = System.Drawing.SystemColors.Control;
            this.avRechRFS.FormSize = new System.Drawing.Size(0, 0);
            this.avRechRFS.IgnoreRef = "";
            this.avRechRFS.Location = new System.Drawing.Point(146, 0);
            this.avRechRFS.Name = "avRechRFS";
            this.avRechRFS.Size = new System.Drawing.Size(152, 21);
            this.avRechRFS.TabIndex = 0;
            this.avRechRFS.TableToUse = RenraLix.AvRechFile.table.SousFamille;
            this.avRechRFS.Titre = "";
            this.vToolTip.SetToolTip(this.avRechRFS, "");
            // 
            // vPanelMarque
            // 
            this.vPanelMarque.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelMarque.Controls.Add(this.vCheckMarques);
            this.vPanelMarque.Controls.Add(this.avRechMarque);
            this.vPanelMarque.ListPos = -1;
            this.vPanelMarque.Location = new System.Drawing.Point(3, 36);
            this.vPanelMarque.MinWidth = 1;
            this.vPanelMarque.Name = "vPanelMarque";
            this.vPanelMarque.Size = new System.Drawing.Size(298, 27);
            this.vPanelMarque.TabIndex = 5;
            this.vToolTip.SetToolTip(this.vPanelMarque, "");
            // 
            // vCheckMarques
            // 
            this.vCheckMarques.AutoSize = true;
            this.vCheckMarques.BackColor = System.Drawing.Color.Transparent;
            this.vCheckMarques.ImageFromIconPack = null;
            this.vCheckMarques.Location = new System.Drawing.Point(3, 3);
            this.vCheckMarques.Name = "vCheckMarques";
            this.vCheckMarques.Size = new System.Drawing.Size(67, 17);
            this.vCheckMarques.TabIndex = 1;
            this.vCheckMarques.Text = "Marques";
            this.vToolTip.SetToolTip(this.vCheckMarques, "");
            this.vCheckMarques.UseVisualStyleBackColor = true;
            this.vCheckMarques.CheckedChanged += new System.EventHandler(this.vCheckCollection_CheckedChanged);
            // 
            // avRechMarque
            // 
            this.avRechMarque.BackColor = System.Drawing.SystemColors.Control;
            this.avRechMarque.FormSize = new System.Drawing.Size(0, 0);
            this.avRechMarque.IgnoreRef = "";
            this.avRechMarque.Location = new System.Drawing.Point(146, 0);
            this.avRechMarque.Name = "avRechMarque";
            this.avRechMarque.Size = new System.Drawing.Size(152, 21);
            this.avRechMarque.TabIndex = 0;
            this.avRechMarque.TableToUse = RenraLix.AvRechFile.table.Marque;
            this.avRechMarque.Titre = "";
            this.vToolTip.SetToolTip(this.avRechMarque, "");
            // 
            // vPanelSaison
            // 
            this.vPanelSaison.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelSaison.Controls.Add(this.vCheckSaison);
            this.vPanelSaison.Controls.Add(this.avRechSaison);
            this.vPanelSaison.ListPos = -1;
            this.vPanelSaison.Location = new System.Drawing.Point(307, 36);
            this.vPanelSaison.MinWidth = 1;
            this.vPanelSaison.Name = "vPanelSaison";
            this.vPanelSaison.Size = new System.Drawing.Size(298, 27);
            this.vPanelSaison.TabIndex = 7;
            this.vToolTip.SetToolTip(this.vPanelSaison, "");
            // 
            // vCheckSaison
            // 
            this.vCheckSaison.AutoSize = true;
            this.vCheckSaison.BackColor = System.Drawing.Color.Transparent;
            this.vCheckSaison.ImageFromIconPack = null;
            this.vCheckSaison.Location = new System.Drawing.Point(3, 3);
            this.vCheckSaison.Name = "vCheckSaison";
            this.vCheckSaison.Size = new System.Drawing.Size(63, 17);
            this.vCheckSaison.TabIndex = 1;
            this.vCheckSaison.Text = "Saisons";
            this.vToolTip.SetToolTip(this.vCheckSaison, "");
            this.vCheckSaison.UseVisualStyleBackColor = true;
            this.vCheckSaison.CheckedChanged += new System.EventHandler(this.vCheckCollection_CheckedChanged);
            // 
            // avRechSaison
            // 
            this.avRechSaison.BackColor = System.Drawing.SystemColors.Control;
            this.avRechSaison.FormSize = new System.Drawing.Size(0, 0);
            this.avRechSaison.IgnoreRef = "";
            this.avRechSaison.Location = new System.Drawing.Point(146, 0);
            this.avRechSaison.Name = "avRechSaison";
            this.avRechSaison.Size = new System.Drawing.Size(152, 21);
            this.avRechSaison.TabIndex = 0;
            this.avRechSaison.TableToUse = RenraLix.AvRechFile.table.Saison;
            this.avRechSaison.Titre = "";
            this.vToolTip.SetToolTip(this.avRechSaison, "");
            // 
            // vPanelEtiquette
            // 
            this.vPanelEtiquette.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelEtiquette.Controls.Add(this.vCheckEtiquette);
            this.vPanelEtiquette.Controls.Add(this.avRechEtiquette);
            this.vPanelEtiquette.ListPos = -1;
            this.vPanelEtiquette.Location = new System.Drawing.Point(3, 69);
            this.vPanelEtiquette.MinWidth = 1;
            this.vPanelEtiquette.Name = "vPanelEtiquette";
            this.vPanelEtiquette.Size = new System.Drawing.Size(298, 27);
            this.vPanelEtiquette.TabIndex = 13;
            this.vToolTip.SetToolTip(this.vPanelEtiquette, "");
            // 
            // vCheckEtiquette
            // 
            this.vCheckEtiquette.AutoSize = true;
            this.vCheckEtiquette.BackColor = System.Drawing.Color.Transparent;
            this.vCheckEtiquette.ImageFromIconPack = null;
            this.vCheckEtiquette.Location = new System.Drawing.Point(3, 3);
            this.vCheckEtiquette.Name = "vCheckEtiquette";
            this.vCheckEtiquette.Size = new System.Drawing.Size(73, 17);
            this.vCheckEtiquette.TabIndex = 1;
            this.vCheckEtiquette.Text = "Etiquettes";
            this.vToolTip.SetToolTip(this.vCheckEtiquette, "");
            this.vCheckEtiquette.UseVisualStyleBackColor = true;
            this.vCheckEtiquette.CheckedChanged += new System.EventHandler(this.vCheckCollection_CheckedChanged);
            // 
            // avRechEtiquette
            // 
            this.avRechEtiquette.BackColor = System.Drawing.SystemColors.Control;
            this.avRechEtiquette.FormSize = new System.Drawing.Size(0, 0);
            this.avRechEtiquette.IgnoreRef = "";
            this.avRechEtiquette.Location = new System.Drawing.Point(146, 0);
            this.avRechEtiquette.Name = "avRechEtiquette";
            this.avRechEtiquette.Size = new System.Drawing.Size(152, 21);
            this.avRechEtiquette.SQLAddCondition = "AND TypeEtiquette = '0'";
            this.avRechEtiquette.TabIndex = 0;
            this.avRechEtiquette.TableToUse = RenraLix.AvRechFile.table.QuadrilleStock;
            this.avRechEtiquette.Titre = "";
            this.vToolTip.SetToolTip(this.avRechEtiquette, "");
            // 
            // vPanelGrilleTaille
            // 
            this.vPanelGrilleTaille.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelGrilleTaille.Controls.Add(this.vCheckGrilletaille);
            this.vPanelGrilleTaille.Controls.Add(this.avRechGrilleTaille);
            this.vPanelGrilleTaille.ListPos = -1;
            this.vPanelGrilleTaille.Location = new System.Drawing.Point(307, 69);
            this.vPanelGrilleTaille.MinWidth = 1;
            this.vPanelGrilleTaille.Name = "vPanelGrilleTaille";
            this.vPanelGrilleTaille.Size = new System.Drawing.Size(298, 27);
            this.vPanelGrilleTaille.TabIndex = 14;
            this.vToolTip.SetToolTip(this.vPanelGrilleTaille, "");
            // 
            // vCheckGrilletaille
            // 
            this.vCheckGrilletaille.AutoSize = true;
            this.vCheckGrilletaille.BackColor = System.Drawing.Color.Transparent;
            this.vCheckGrilletaille.ImageFromIconPack = null;
            this.vCheckGrilletaille.Location = new System.Drawing.Point(3, 3);
            this.vCheckGrilletaille.Name = "vCheckGrilletaille";
            this.vCheckGrilletaille.Size = new System.Drawing.Size(98, 17);
            this.vCheckGrilletaille.TabIndex = 1;
            this.vCheckGrilletaille.Text = "Grilles de tailles";
            this.vToolTip.SetToolTip(this.vCheckGrilletaille, "");
            this.vCheckGrilletaille.UseVisualStyleBackColor = true;
            this.vCheckGrilletaille.CheckedChanged += new System.EventHandler(this.vCheckCollection_CheckedChanged);
            // 
            // avRechGrilleTaille
            // 
            this.avRechGrilleTaille.BackColor = System.Drawing.SystemColors.Control;
            this.avRechGrilleTaille.FormSize = new System.Drawing.Size(0, 0);
            this.avRechGrilleTaille.IgnoreRef = "";
            this.avRechGrilleTaille.Location = new System.Drawing.Point(146, 0);
            this.avRechGrilleTaille.Name = "avRechGrilleTaille";
            this.avRechGrilleTaille.Size = new System.Drawing.Size(152, 21);
            this.avRechGrilleTaille.TabIndex = 0;
            this.avRechGrilleTaille.TableToUse = RenraLix.AvRechFile.table.Grille_tailles;
            this.avRechGrilleTaille.Titre = "";
            this.vToolTip.SetToolTip(this.avRechGrilleTaille, "");
            // 
            // vPanelCat1
            // 
            this.vPanelCat1.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelCat1.Controls.Add(this.vCheckCat1);
            this.vPanelCat1.Controls.Add(this.avRechCat1);
            this.vPanelCat1.ListPos = -1;
            this.vPanelCat1.Location = new System.Drawing.Point(3, 102);
            this.vPanelCat1.MinWidth = 1;
            this.vPanelCat1.Name = "vPanelCat1";
            this.vPanelCat1.Size = new System.Drawing.Size(298, 27);
            this.vPanelCat1.TabIndex = 9;
            this.vToolTip.SetToolTip(this.vPanelCat1, "");
            // 
            // vCheckCat1
            // 
            this.vCheckCat1.AutoSize = true;
            this.vCheckCat1.BackColor = System.Drawing.Color.Transparent;
            this.vCheckCat1.ImageFromIconPack = null;
            this.vCheckCat1.Location = new System.Drawing.Point(3, 3);
            this.vCheckCat1.Name = "vCheckCat1";
            this.vCheckCat1.Size = new System.Drawing.Size(77, 17);
            this.vCheckCat1.TabIndex = 1;
            this.vCheckCat1.Text = "Categorie1";
            this.vToolTip.SetToolTip(this.vCheckCat1, "");
            this.vCheckCat1.UseVisualStyleBackColor = true;
            this.vCheckCat1.CheckedChanged += new System.EventHandler(this.vCheckCollection_CheckedChanged);
            // 
            // avRechCat1
            // 
            this.avRechCat1.BackColor = System.Drawing.SystemColors.Control;
            this.avRechCat1.FormSize = new System.Drawing.Size(0, 0);
            this.avRechCat1.IgnoreRef = "";
            this.avRechCat1.Location = new System.Drawing.Point(146, 0);
            this.avRechCat1.Name = "avRechCat1";
            this.avRechCat1.Size = new System.Drawing.Size(152, 21);
            this.avRechCat1.TabIndex = 0;
            this.avRechCat1.TableToUse = RenraLix.AvRechFile.table.Categorie1;
            this.avRechCat1.Titre = "";
            this.vToolTip.SetToolTip(this.avRechCat1, "");
            // 
            // vPanelCat2
            // 
            this.vPanelCat2.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelCat2.Controls.Add(this.vCheckCat2);
            this.vPanelCat2.Controls.Add(this.avRechCat2);
            this.vPanelCat2.ListPos = -1;
            this.vPanelCat2.Location = new System.Drawing.Point(307, 102);
            this.vPanelCat2.MinWidth = 1;
            this.vPanelCat2.Name = "vPanelCat2";
            this.vPanelCat2.Size = new System.Drawing.Size(298, 27);
            this.vPanelCat2.TabIndex = 11;
            this.vToolTip.SetToolTip(this.vPanelCat2, "");
            // 
            // vCheckCat2
            // 
            this.vCheckCat2.AutoSize = true;
            this.vCheckCat2.BackColor = System.Drawing.Color.Transparent;
            this.vCheckCat2.ImageFromIconPack = null;
            this.vCheckCat2.Location = new System.Drawing.Point(3, 3);
            this.vCheckCat2.Name = "vCheckCat2";
            this.vCheckCat2.Size = new System.Drawing.Size(77, 17);
            this.vCheckCat2.TabIndex = 1;
            this.vCheckCat2.Text = "Categorie2";
            this.vToolTip.SetToolTip(this.vCheckCat2, "");
            this.vCheckCat2.UseVisualStyleBackColor = true;
            this.vCheckCat2.CheckedChanged += new System.EventHandler(this.vCheckCollection_CheckedChanged);
            // 
            // avRechCat2
            // 
            this.avRechCat2.BackColor = System.Drawing.SystemColors.Control;
            this.avRechCat2.FormSize = new System.Drawing.Size(0, 0);
            this.avRechCat2.IgnoreRef = "";
            this.avRechCat2.Location = new System.Drawing.Point(146, 0);
            this.avRechCat2.Name = "avRechCat2";
            this.avRechCat2.Size = new System.Drawing.Size(152, 21);
            this.avRechCat2.TabIndex = 0;
            this.avRechCat2.TableToUse = RenraLix.AvRechFile.table.Categorie2;
            this.avRechCat2.Titre = "";
            this.vToolTip.SetToolTip(this.avRechCat2, "");
            // 
            // vPanelCat3
            // 
            this.vPanelCat3.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelCat3.Controls.Add(this.vCheckCat3);
            this.vPanelCat3.Controls.Add(this.avRechCat3);
            this.vPanelCat3.ListPos = -1;
            this.vPanelCat3.Location = new System.Drawing.Point(3, 135);
            this.vPanelCat3.MinWidth = 1;
            this.vPanelCat3.Name = "vPanelCat3";
            this.vPanelCat3.Size = new System.Drawing.Size(298, 27);
            this.vPanelCat3.TabIndex = 2;
            this.vToolTip.SetToolTip(this.vPanelCat3, "");
            // 
            // vCheckCat3
            // 
            this.vCheckCat3.AutoSize = true;
            this.vCheckCat3.BackColor = System.Drawing.Color.Transparent;
            this.vCheckCat3.ImageFromIconPack = null;
            this.vCheckCat3.Location = new System.Drawing.Point(3, 3);
            this.vCheckCat3.Name = "vCheckCat3";
            this.vCheckCat3.Size = new System.Drawing.Size(77, 17);
            this.vCheckCat3.TabIndex = 1;
            this.vCheckCat3.Text = "Categorie3";
            this.vToolTip.SetToolTip(this.vCheckCat3, "");
            this.vCheckCat3.UseVisualStyleBackColor = true;
            this.vCheckCat3.CheckedChanged += new System.EventHandler(this.vCheckCollection_CheckedChanged);
            // 
            // avRechCat3
            // 
            this.avRechCat3.BackColor = System.Drawing.SystemColors.Control;
            this.avRechCat3.FormSize = new System.Drawing.Size(0, 0);
            this.avRechCat3.IgnoreRef = "";
            this.avRechCat3.Location = new System.Drawing.Point(146, 0);
            this.avRechCat3.Name = "avRechCat3";
            this.avRechCat3.Size = new System.Drawing.Size(152, 21);
            this.avRechCat3.TabIndex = 0;
            this.avRechCat3.TableToUse = RenraLix.AvRechFile.table.Categorie3;
            this.avRechCat3.Titre = "";
            this.vToolTip.SetToolTip(this.avRechCat3, "");
            // 
            // vPanelCat4
            // 
            this.vPanelCat4.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelCat4.Controls.Add(this.vCheckCat4);
            this.vPanelCat4.Controls.Add(this.avRechCat4);
            this.vPanelCat4.ListPos = -1;
            this.vPanelCat4.Location = new System.Drawing.Point(307, 135);
            this.vPanelCat4.MinWidth = 1;
            this.vPanelCat4.Name = "vPanelCat4";
            this.vPanelCat4.Size = new System.Drawing.Size(298, 27);
            this.vPanelCat4.TabIndex = 4;
            this.vToolTip.SetToolTip(this.vPanelCat4, "");
            // 
            // vCheckCat4
            // 
            this.vCheckCat4.AutoSize = true;
            this.vCheckCat4.BackColor = System.Drawing.Color.Transparent;
            this.vCheckCat4.ImageFromIconPack = null;
            this.vCheckCat4.Location = new System.Drawing.Point(3, 3);
            this.vCheckCat4.Name = "vCheckCat4";
            this.vCheckCat4.Size = new System.Drawing.Size(77, 17);
            this.vCheckCat4.TabIndex = 1;
            this.vCheckCat4.Text = "Categorie4";
            this.vToolTip.SetToolTip(this.vCheckCat4, "");
            this.vCheckCat4.UseVisualStyleBackColor = true;
            this.vCheckCat4.CheckedChanged += new System.EventHandler(this.vCheckCollection_CheckedChanged);
            // 
            // avRechCat4
            // 
            this.avRechCat4.BackColor = System.Drawing.SystemColors.Control;
            this.avRechCat4.FormSize = new System.Drawing.Size(0, 0);
            this.avRechCat4.IgnoreRef = "";
            this.avRechCat4.Location = new System.Drawing.Point(146, 0);
            this.avRechCat4.Name = "avRechCat4";
            this.avRechCat4.Size = new System.Drawing.Size(152, 21);
            this.avRechCat4.TabIndex = 0;
            this.avRechCat4.TableToUse = RenraLix.AvRechFile.table.Categorie4;
            this.avRechCat4.Titre = "";
            this.vToolTip.SetToolTip(this.avRechCat4, "");
            // 
            // vPanelN1
            // 
            this.vPanelN1.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelN1.Controls.Add(this.vCheckN1);
            this.vPanelN1.Controls.Add(this.avRechN1);
            this.vPanelN1.ListPos = -1;
            this.vPanelN1.Location = new System.Drawing.Point(3, 168);
            this.vPanelN1.MinWidth = 1;
            this.vPanelN1.Name = "vPanelN1";
            this.vPanelN1.Size = new System.Drawing.Size(298, 27);
            this.vPanelN1.TabIndex = 6;
            this.vToolTip.SetToolTip(this.vPanelN1, "");
            // 
            // vCheckN1
            // 
            this.vCheckN1.AutoSize = true;
            this.vCheckN1.BackColor = System.Drawing.Color.Transparent;
            this.vCheckN1.ImageFromIconPack = null;
            this.vCheckN1.Location = new System.Drawing.Point(3, 3);
            this.vCheckN1.Name = "vCheckN1";
            this.vCheckN1.Size = new System.Drawing.Size(66, 17);
            this.vCheckN1.TabIndex = 1;
            this.vCheckN1.Text = "Niveau1";
            this.vToolTip.SetToolTip(this.vCheckN1, "");
            this.vCheckN1.UseVisualStyleBackColor = true;
            this.vCheckN1.CheckedChanged += new System.EventHandler(this.vCheckCollection_CheckedChanged);
            // 
            // avRechN1
            // 
            this.avRechN1.BackColor = System.Drawing.SystemColors.Control;
            this.avRechN1.FormSize = new System.Drawing.Size(0, 0);
            this.avRechN1.IgnoreRef = "";
            this.avRechN1.Location = new System.Drawing.Point(146, 0);
            this.avRechN1.Name = "avRechN1";
            this.avRechN1.Size = new System.Drawing.Size(152, 21);
            this.avRechN1.TabIndex = 0;
            this.avRechN1.TableToUse = RenraLix.AvRechFile.table.Niveau1;
            this.avRechN1.Titre = "";
            this.vToolTip.SetToolTip(this.avRechN1, "");
            // 
            // vPanelN2
            // 
            this.vPanelN2.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelN2.Controls.Add(this.vCheckN2);
            this.vPanelN2.Controls.Add(this.avRechN2);
            this.vPanelN2.ListPos = -1;
            this.vPanelN2.Location = new System.Drawing.Point(307, 168);
            this.vPanelN2.MinWidth = 1;
            this.vPanelN2.Name = "vPanelN2";
            this.vPanelN2.Size = new System.Drawing.Size(298, 27);
            this.vPanelN2.TabIndex = 8;
            this.vToolTip.SetToolTip(this.vPanelN2, "");
            // 
            // vCheckN2
            // 
            this.vCheckN2.AutoSize = true;
            this.vCheckN2.BackColor = System.Drawing.Color.Transparent;
            this.vCheckN2.ImageFromIconPack = null;
            this.vCheckN2.Location = new System.Drawing.Point(3, 3);
            this.vCheckN2.Name = "vCheckN2";
            this.vCheckN2.Size = new System.Drawing.Size(66, 17);
            this.vCheckN2.TabIndex = 1;
            this.vCheckN2.Text = "Niveau2";
            this.vToolTip.SetToolTip(this.vCheckN2, "");
            this.vCheckN2.UseVisualStyleBackColor = true;
            this.vCheckN2.CheckedChanged += new System.EventHandler(this.vCheckCollection_CheckedChanged);
            // 
            // avRechN2
            // 
            this.avRechN2.BackColor = System.Drawing.SystemColors.Control;
            this.avRechN2.FormSize = new System.Drawing.Size(0, 0);
            this.avRechN2.IgnoreRef = "";
            this.avRechN2.Location = new System.Drawing.Point(146, 0);
            this.avRechN2.Name = "avRechN2";
            this.avRechN2.Size = new System.Drawing.Size(152, 21);
            this.avRechN2.TabIndex = 0;
            this.avRechN2.TableToUse = RenraLix.AvRechFile.table.Niveau2;
            this.avRechN2.Titre = "";
            this.vToolTip.SetToolTip(this.avRechN2, "");
            // 
            // vPanelN3
            // 
            this.vPanelN3.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelN3.Controls.Add(this.vCheckN3);
            this.vPanelN3.Controls.Add(this.avRechN3);
            this.vPanelN3.ListPos = -1;
            this.vPanelN3.Location = new System.Drawing.Point(3, 201);
            this.vPanelN3.MinWidth = 1;
            this.vPanelN3.Name = "vPanelN3";
            this.vPanelN3.Size = new System.Drawing.Size(298, 27);
            this.vPanelN3.TabIndex = 10;
            this.vToolTip.SetToolTip(this.vPanelN3, "");
            // 
            // vCheckN3
            // 
            this.vCheckN3.AutoSize = true;
            this.vCheckN3.BackColor = System.Drawing.Color.Transparent;
            this.vCheckN3.ImageFromIconPack = null;
            this.vCheckN3.Location = new System.Drawing.Point(3, 3);
            this.vCheckN3.Name = "vCheckN3";
            this.vCheckN3.Size = new System.Drawing.Size(66, 17);
            this.vCheckN3.TabIndex = 1;
            this.vCheckN3.Text = "Niveau3";
            this.vToolTip.SetToolTip(this.vCheckN3, "");
            this.vCheckN3.UseVisualStyleBackColor = true;
            this.vCheckN3.CheckedChanged += new System.EventHandler(this.vCheckCollection_CheckedChanged);
            // 
            // avRechN3
            // 
            this.avRechN3.BackColor = System.Drawing.SystemColors.Control;
            this.avRechN3.FormSize = new System.Drawing.Size(0, 0);
            this.avRechN3.IgnoreRef = "";
            this.avRechN3.Location = new System.Drawing.Point(146, 0);
            this.avRechN3.Name = "avRechN3";
            this.avRechN3.Size = new System.Drawing.Size(152, 21);
            this.avRechN3.TabIndex = 0;
            this.avRechN3.TableToUse = RenraLix.AvRechFile.table.Niveau3;
            this.avRechN3.Titre = "";
            this.vToolTip.SetToolTip(this.avRechN3, "");
            // 
            // vPanelN4
            // 
            this.vPanelN4.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelN4.Controls.Add(this.vCheckN4);
            this.vPanelN4.Controls.Add(this.avRechN4);
            this.vPanelN4.ListPos = -1;
            this.vPanelN4.Location = new System.Drawing.Point(307, 201);
            this.vPanelN4.MinWidth = 1;
            this.vPanelN4.Name = "vPanelN4";
            this.vPanelN4.Size = new System.Drawing.Size(298, 27);
            this.vPanelN4.TabIndex = 12;
            this.vToolTip.SetToolTip(this.vPanelN4, "");
            // 
            // vCheckN4
            // 
            this.vCheckN4.AutoSize = true;
            this.vCheckN4.BackColor = System.Drawing.Color.Transparent;
            this.vCheckN4.ImageFromIconPack = null;
            this.vCheckN4.Location = new System.Drawing.Point(3, 3);
            this.vCheckN4.Name = "vCheckN4";
            this.vCheckN4.Size = new System.Drawing.Size(66, 17);
            this.vCheckN4.TabIndex = 1;
            this.vCheckN4.Text = "Niveau4";
            this.vToolTip.SetToolTip(this.vCheckN4, "");
            this.vCheckN4.UseVisualStyleBackColor = true;
            this.vCheckN4.CheckedChanged += new System.EventHandler(this.vCheckCollection_CheckedChanged);
            // 
            // avRechN4
            // 
            this.avRechN4.BackColor = System.Drawing.SystemColors.Control;
            this.avRechN4.FormSize = new System.Drawing.Size(0, 0);
            this.avRechN4.IgnoreRef = "";
            this.avRechN4.Location = new System.Drawing.Point(146, 0);
            this.avRechN4.Name = "avRechN4";
            this.avRechN4.Size = new System.Drawing.Size(152, 21);
            this.avRechN4.TabIndex = 0;
            this.avRechN4.TableToUse = RenraLix.AvRechFile.table.Niveau4;
            this.avRechN4.Titre = "";
            this.vToolTip.SetToolTip(this.avRechN4, "");
            // 
            // vPanelTaxe
            // 
            this.vPanelTaxe.BackColor = System.Drawing.SystemColors.Control;
            this.vPanelTaxe.Controls.Add(this.vCheckTaxe);
            this.vPanelTaxe.Controls.Add(this.avRechFileTaxe);
            this.vPanelTaxe.ListPos = -1;
            this.vPanelTaxe.Location = new System.Drawing.Point(3, 234);
            this.vPanelTaxe.MinWidth = 1;
            this.vPanelTaxe.Name = "vPanelTaxe";
            this.vPanelTaxe.Size = new System.Drawing.Size(298, 27);
            this.vPanelTaxe.TabIndex = 15;
            this.vToolTip.SetToolTip(this.vPanelTaxe, "");
            // 
            // vCheckTaxe
            // 
            this.vCheckTaxe.AutoSize = true;
            this.vCheckTaxe.BackColor = System.Drawing.Color.Transparent;
            this.vCheckTaxe.ImageFromIconPack = null;
            this.vCheckTaxe.Location = new System.Drawing.Point(3, 3);
            this.vCheckTaxe.Name = "vCheckTaxe";
            this.vCheckTaxe.Size = new System.Drawing.Size(55, 17);
            this.vCheckTaxe.TabIndex = 1;
            this.vCheckTaxe.Text = "Taxes";
            this.vToolTip.SetToolTip(this.vCheckTaxe, "");
            this.vCheckTaxe.UseVisualStyleBackColor = true;
            this.vCheckTaxe.CheckedChanged += new System.EventHandler(this.vCheckCollection_CheckedChanged);
            // 
            // avRechFileTaxe
            // 
            this.avRechFileTaxe.BackColor = System.Drawing.SystemColors.Control;
            this.avRechFileTaxe.FormSize = new System.Drawing.Size(0, 0);
            this.avRechFileTaxe.IgnoreRef = "";
            this.avRechFileTaxe.Location = new System.Drawing.Point(146, 0);
            this.avRechFileTaxe.Name = "avRechFileTaxe";
            this.avRechFileTaxe.Size = new System.Drawing.Size(152, 21);
            this.avRechFileTaxe.TabIndex = 0;
            this.avRechFileTaxe.TableToUse = RenraLix.AvRechFile.table.GroupeTaxe;
            this.avRechFileTaxe.Titre = "";
            this.vToolTip.SetToolTip(this.avRechFileTaxe, "");
            // 
            // vLabel2
            // 
            this.vLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.vLabel2.AutoSize = true;
            this.vLabel2.BackColor = System.Drawing.Color.Transparent;
            this.vLabel2.ForeColor = System.Drawing.SystemColors.WindowText;
            this.vLabel2.Location = new System.Drawing.Point(9, 147);
            this.vLabel2.Name = "vLabel2";
            this.vLabel2.Size = new System.Drawing.Size(174, 13);
            this.vLabel2.TabIndex = 16;
            this.vLabel2.Text = "Sélectionner votre filtre de données";
            this.vToolTip.SetToolTip(this.vLabel2, "");
            // 
            // filtreBouton1
            // 
            this.filtreBouton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.filtreBouton1.BackColor = System.Drawing.SystemColors.Control;
            this.filtreBouton1.ButtonType = ExtractionWindow.FiltreBouton.FilterButtonType.Normal;
            this.filtreBouton1.FilterComponent = this.frontEndFilterComponent1;
            this.filtreBouton1.Location = new System.Drawing.Point(530, 138);
            this.filtreBouton1.Name = "filtreBouton1";
            this.filtreBouton1.Size = new System.Drawing.Size(97, 33);
            this.filtreBouton1.TabIndex = 17;
            this.vToolTip.SetToolTip(this.filtreBouton1, "");
            // 
            // frontEndFilterComponent1
            // 
            this.frontEndFilterComponent1.IncludeQuarantineDatas = Filters.Extractor.Filters.QuarantineState.No;
            this.frontEndFilterComponent1.Name_OwnedFilter = "";
            this.frontEndFilterComponent1.No_OwnedFilter = "";
            this.frontEndFilterComponent1.XMLFilter = "";
            // 
            // ModificationMassif
            // 
            this.AcceptButton = this.vOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.vAnnuler;
            this.ClientSize = new System.Drawing.Size(643, 523);
            this.Controls.Add(this.filtreBouton1);
            this.Controls.Add(this.vLabel2);
            this.Controls.Add(this.vSeparator1);
            this.Controls.Add(this.vLabel1);
            this.Controls.Add(this.vTabControl1);
            this.Controls.Add(this.vOk);
            this.Controls.Add(this.vAnnuler);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "ModificationMassif";
            this.Text = "Modification massive des modèles";
            this.vToolTip.SetToolTip(this, "");
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ModificationMassif_FormClosed);
            this.vTabControl1.ResumeLayout(false);
            this.vTabPage1.ResumeLayout(false);
            this.vFlowLayoutPanel1.ResumeLayout(false);
            this.vPanelCollection.ResumeLayout(false);
            this.vPanelCollection.PerformLayout();
            this.vPanelRFS.ResumeLayout(false);
            this.vPanelRFS.PerformLayout();
            this.vPanelMarque.ResumeLayout(false);
            this.vPanelMarque.PerformLayout();
            this.vPanelSaison.ResumeLayout(false);
            this.vPanelSaison.PerformLayout();
            this.vPanelEtiquette.ResumeLayout(false);
            this.vPanelEtiquette.PerformLayout();
            this.vPanelGrilleTaille.ResumeLayout(false);
            this.vPanelGrilleTaille.PerformLayout();
            this.vPanelCat1.ResumeLayout(false);
            this.vPanelCat1.PerformLayout();
            this.vPanelCat2.ResumeLayout(false);
            this.vPanelCat2.PerformLayout();
            this.vPanelCat3.ResumeLayout(false);
            this.vPanelCat3.PerformLayout();
            this.vPanelCat4.ResumeLayout(false);
            this.vPanelCat4.PerformLayout();
            this.vPanelN1.ResumeLayout(false);
            this.vPanelN1.PerformLayout();
            this.vPanelN2.ResumeLayout(false);
            this.vPanelN2.PerformLayout();
            this.vPanelN3.ResumeLayout(false);
            this.vPanelN3.PerformLayout();
            this.vPanelN4.ResumeLayout(false);
            this.vPanelN4.PerformLayout();
            this.vPanelTaxe.ResumeLayout(false);
            this.vPanelTaxe.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
