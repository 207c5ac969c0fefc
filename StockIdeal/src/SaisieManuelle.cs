using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows.Forms;
using MelnoBex;
using MelnoBex.Templates;
using ObnoTor;
using Filters;
using System.ComponentModel;
using LienSGBDM;
using LienSGBDM.UIs;
using DesignProgress;
using TemplateObjet;
using LoadResources;

namespace StockIdeal
{
    /// <summary>
    /// Page principale du code module Stock Ideal
    /// </summary>
    public partial class SaisieManuelle : VForm
    {
        //Grace a ce booleen, on pourra si on le met a true afficher un message pour indiquer le changement du modele selectione
        private bool _bDisplayWarning;
        /// <summary>
        /// The designer default says false, but the constructor sets the field to true, so a new
        /// form starts with the warning enabled.
        /// </summary>
        [DefaultValue(false)]
        [Browsable(true)]
        [Category("Comportement")]
        [Description("Obtient ou définit l'affichage du message avertissant un changement de Critère")]
        public bool DisplayWarning
        {
            get
            {
                return _bDisplayWarning;
            }
            set
            {
                _bDisplayWarning = value;
            }
        }

        public SaisieManuelle()
        {
            InitializeComponent();
            _bDisplayWarning = true;
            EvPlugIn += new EventHandler(ModificationMassif_EvPlugIn);
        }

        private void ModificationMassif_EvPlugIn(object sender, System.EventArgs e)
        {
            if (ParamPlug != null && ParamPlug is object[])
            {
                object[] oParams = ParamPlug as object[];
                // Only a Type-kind parameter array is accepted; any other kind leaves the criteria
                // list untouched. The array must hold the kind at index 0 and a FilterComponent at
                // index 1.
                if ((PlugIns.PluginSelectList.TypeParam)oParams[0] != PlugIns.PluginSelectList.TypeParam.ListCrit) return;
                avListeRecherCriteres1.SetFilterComponent((FilterComponent)oParams[1]);
            }
        }

        private void SaisieManuelle_Load(object sender, EventArgs e)
        {
            if (_ReturnTypeFiltreNo())
            {
                // Preselects the criterion passed by the caller, so the user does not pick it
                // again.
                avListeRecherCriteres1.SetSelectionByNoCritmod(Convert.ToString(ParamPlug));
            }
        }

        /// <summary>
        ///  Cette methode permet de savoir si le type de filtre est sur Critmod NO
        /// </summary>
        /// <returns></returns>
        private bool _ReturnTypeFiltreNo()
        {
            // A non-empty string parameter means the form was opened for one given Critmod number,
            // not through the filter plug-in path.
            return ParamPlug != null && ParamPlug is string && Convert.ToString(ParamPlug) != "";
        }

        private void avRechercheModele_DataValidated(object sender, EventArgs e)
        {
            ValidationModele();
        }

        /// <summary>
        /// Cette methode permet de creer le browse de donnée et de le remplir avec les articles
        /// </summary>
        private void ValidationModele()
        {
            string strCritmod = avListeRecherCriteres1.Choix;
            // With no choice the browse is not reloaded, yet it is still enabled below.
            if (strCritmod != "")
            {
                browseStockI.LoadBrowseStockIdeal(this, strCritmod);
            }
            browseStockI.Enabled = true;
        }

        /// <summary>
        /// Cette methode permet de remetre la fenetre de creation des nouveaux articles a zero
        /// </summary>
        private void ResetControls()
        {
            avListeRecherCriteres1.ResetObject();
            browseStockI.ResetBrowse();
            browseStockI.Enabled = false;
            avListeRecherCriteres1.Focus();
            avListeRecherCriteres1.HasBeenAModification = false;
            browseStockI.HasBeenAModification = false;
        }

        private void ReInitFields()
        {
            avListeRecherCriteres1.ResetObject();
        }

        private void vButtonValider_Click(object sender, EventArgs e)
        {
            Dictionary<string, StockIdeal.BrowseStockIdeal._Donnee_Ref> dicRef = null;
            // With more than one selected criterion the current entry is copied to all of them.
            // The user must confirm, and the defaults button is Cancel.
            List<string> ListeCritmod = avListeRecherCriteres1.ListNo();
            //on affiche un message avertissant de la modif
            if (ListeCritmod.Count > 1)
            {
                if (MessageBox.Show(FindForm(), LoadPack.Translate("Voulez-vous affecter la saisie en cours à tous les critères sélectionnés?"), LoadPack.Translate("Attention"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.Cancel)
                    return;
                // The reference values are captured before the background save; with a single
                // criterion dicRef stays null.
                dicRef = browseStockI.SauveRef();
            }
            Traitment progress = new Traitment();
            progress.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
            {
                browseStockI.Enregistrer(Source, dicRef, ListeCritmod);
            };
            progress.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(progress_TraitmentComplete);
            // Presumably a delay before the progress display appears, so short saves show no
            // dialog.
            progress.QuietTime = 300;
            progress.BeginExecute(this);
        }

        private void progress_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error == null)
            {
                // A form opened for one given criterion closes after a successful save; otherwise
                // it is reset and moves to the next criterion. On error nothing is reset, so the
                // entry is kept.
                if (_ReturnTypeFiltreNo())
                    Close();
                else
                {
                    ResetControls();
                    avListeRecherCriteres1.OnSuivant();
                }
            }
        }

        /// <summary>
        /// On ferme la fenetre
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vButtonAnnuler_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
