/*
 * Holds the model entry control, whose layout InitializeComponent builds. UpdateIU then relabels
 * the category and level fields from the current user's settings and shows or hides seven panels
 * through _AffichageSaisie. ResetObject and Annulation each act on the same seventeen entry
 * fields: the first clears them, the second calls OnDataChanged on each.
 */
using System;
using System.Windows.Forms;
using MelnoBex;

namespace GestionVte.Lot
{
    /// <summary>
    /// Composant graphique représentant la saisie pour les modèles.
    /// </summary>
    public partial class ChampModele : VUserControl
    {
        /// <summary>
        /// Creation du composant
        /// </summary>
        public ChampModele()
        {
            // Must run before UpdateIU, which writes to the labels and panels created here.
            InitializeComponent();
        }

        /// <summary>
        /// Mise à jour d'affichage
        /// </summary>
        public override void UpdateIU()
        {
            // In design mode this returns before base.UpdateIU, so neither the base update nor the
            // user settings are read and the designer captions and visibility stay.
            if (Parametre.Params.DesignMode)
            {
                return;
            }

            base.UpdateIU();

            // The four category and four level labels take their captions from the user's
            // settings, passed through FormatString.Style, so designer texts such as "Catégorie 1"
            // are only defaults.
            vLabCat1.Text = TemplateObjet.API.FormatString.Style(Parametre.CurrentUser.Params.Comportement.Categorie1);
            vLabCat2.Text = TemplateObjet.API.FormatString.Style(Parametre.CurrentUser.Params.Comportement.Categorie2);
            vLabCat3.Text = TemplateObjet.API.FormatString.Style(Parametre.CurrentUser.Params.Comportement.Categorie3);
            vLabCat4.Text = TemplateObjet.API.FormatString.Style(Parametre.CurrentUser.Params.Comportement.Categorie4);
            vLabN1.Text = TemplateObjet.API.FormatString.Style(Parametre.CurrentUser.Params.Comportement.Niveau1);
            vLabN2.Text = TemplateObjet.API.FormatString.Style(Parametre.CurrentUser.Params.Comportement.Niveau2);
            vLabN3.Text = TemplateObjet.API.FormatString.Style(Parametre.CurrentUser.Params.Comportement.Niveau3);
            vLabN4.Text = TemplateObjet.API.FormatString.Style(Parametre.CurrentUser.Params.Comportement.Niveau4);

            // Only these seven panels have visibility driven by settings; the model, labels,
            // brand, level, tag and tax panels are not touched here.
            this._AffichageSaisie(Parametre.CurrentUser.Params.Comportement.USous_Famille, this.vPanelRFS);
            this._AffichageSaisie(Parametre.CurrentUser.Params.Comportement.UCategorie1, this.vPanelCat1);
            this._AffichageSaisie(Parametre.CurrentUser.Params.Comportement.UCategorie2, this.vPanelCat2);
            this._AffichageSaisie(Parametre.CurrentUser.Params.Comportement.UCategorie3, this.vPanelCat3);
            this._AffichageSaisie(Parametre.CurrentUser.Params.Comportement.UCategorie4, this.vPanelCat4);
            this._AffichageSaisie(Parametre.CurrentUser.Params.Comportement.UCollection, this.vPanelCol);
            this._AffichageSaisie(Parametre.CurrentUser.Params.Comportement.USaison, this.vPanelSaison);
        }

        /// <summary>
        /// An Index of -1 hides the panel; any other value, for example 0 or 3, makes it visible
        /// again, so a panel hidden on one call reappears once the setting changes.
        /// </summary>
        private void _AffichageSaisie(int Index, Control Control)
        {
            if (Index == -1)
            {
                Control.Visible = false;
                return;
            }

            Control.Visible = true;
        }

        #region UTILS

        /// <summary>
        /// Reset des champs
        /// </summary>
        public void ResetObject()
        {
            this.avCat1.ResetObject();
            this.avCat2.ResetObject();
            this.avCat3.ResetObject();
            this.avCat4.ResetObject();
            this.avNiveau1.ResetObject();
            this.avNiveau2.ResetObject();
            this.avNiveau3.ResetObject();
            this.avNiveau4.ResetObject();
            // The three SchemaTextBox fields are cleared by emptying Text, while the AvRechFile
            // fields use their own ResetObject.
            this.avModele.Text = "";
            this.vLibelleCritere.Text = "";
            this.vLibelleModele.Text = "";
            this.avEtiquette.ResetObject();
            this.avMarque.ResetObject();
            this.avSaison.ResetObject();
            this.avSousFamille.ResetObject();
            this.avTaxes.ResetObject();
            this.avCollection.ResetObject();
        }

        /// <summary>
        /// Annulation des modifications
        /// </summary>
        public void Annulation()
        {
            // No value is set here; each of the seventeen fields, the three text boxes included,
            // is only sent OnDataChanged.
            this.avCat1.OnDataChanged();
            this.avCat2.OnDataChanged();
            this.avCat3.OnDataChanged();
            this.avCat4.OnDataChanged();
            this.avCollection.OnDataChanged();
            this.avEtiquette.OnDataChanged();
            this.avMarque.OnDataChanged();
            this.avModele.OnDataChanged();
            this.avNiveau1.OnDataChanged();
            this.avNiveau2.OnDataChanged();
            this.avNiveau3.OnDataChanged();
            this.avNiveau4.OnDataChanged();
            this.avSaison.OnDataChanged();
            this.avSousFamille.OnDataChanged();
            this.avTaxes.OnDataChanged();
            this.vLibelleCritere.OnDataChanged();
            this.vLibelleModele.OnDataChanged();
        }
        #endregion
    }
}
