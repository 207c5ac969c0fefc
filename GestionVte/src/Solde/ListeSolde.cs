using System;
using System.Windows.Forms;
using Browse;
using Listes;
using Templates;
using LienSGBDM;

namespace GestionVte.Solde
{
    /// <summary>
    /// Classe de gestion des plans de soldes
    /// </summary>
    public sealed partial class ListeSolde : ManagingWindow
    {
        ///<summary>Fichier uilisé pour la recherche des éléments.</summary>
        private string _Filename = "";

        /// <summary>
        /// Constructeur
        /// </summary>
        public ListeSolde()
            : base()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Constructeur
        /// </summary>
        public ListeSolde(string libelle, string filename)
            : this()
        {
            Text = LoadResources.LoadPack.Translate("Choisir un plan de solde pour la saisie : ") + libelle;
            // The caption is the translated prompt followed by the label, and the file name is
            // kept for searches and updates.
            _Filename = filename;
        }

        /// <summary>
        /// Nom du fichier des plans de soldes utilisé pour la mise à jour.
        /// </summary>
        public string Filename
        {
            get { return _Filename; }
            set { _Filename = value; }
        }
        /// <summary>
        /// Active le bouton des étiquettes selon les droits et la sélection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void browse_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool Etiquette = false;
            // The label button needs both the label-printing right and a valid selection. It is
            // turned off again whenever either one is missing.
            if (SGBDM.Replicateur.CurrentRights.ContainsAll(JaldaNex.CSTRights.AllowEtiquette)
                && (browse).SelectValide())
            {
                Etiquette = true;
            }
            vButtonEtq.Enabled = Etiquette;
        }
        /// <summary>
        /// Lance l'édition des étiquettes du plan de solde sélectionné
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vButtonEtq_Click(object sender, EventArgs e)
        {
            // Labels are printed only when the selection is valid and the custom data of the
            // current row is 0. The reference field of the selected row is passed as text to
            // EtiquettesSolde.
            if (browse.SelectValide() && (int)browse.GetCustomData(-1) == 0)
            {
                // The label window is opened owned by this window.
                EtiquettesSolde EditEtq = new EtiquettesSolde(browse.GetChampDeReference(browse.Selected).ToString());
                EditEtq.ShowOwned(this);
            }
        }
    }
}
