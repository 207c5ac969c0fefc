/*
 * Lets the user choose one of three photo reports (catalogue, analytical photo sheet, barcode
 * price referencer), then its presentation, grouping, price columns and image quality, and filter
 * the data to print. The constructor seeds the shared filter and calls CoherenceUI, which each
 * report-type radio change calls again to enable only the options that type supports. The Edit
 * click builds the matching report object, copies the filter and options onto it, and passes it to
 * VReporter.BuildAndPreview.
 */
using System;
using ObnoTor;
using EditionsSpec.EditionsPhotos;
using MelnoBex.Templates;

namespace FicheStock.FichesPhoto
{
    internal partial class EditionsPhotoMenu : ObnoTor.VForm
    {
        public EditionsPhotoMenu()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates filtersControl1 and its component;
            // the filter query always comes from PlancheContact for the user's default pricing,
            // whichever report is picked later.
            filtersControl1.ExtractComponent.FilterQuery(PlancheContact.GetQueryForFilter(Parametre.CurrentUser.Params.Comportement.TarificationDefaut));
            // The designer sets Catalogue as checked before wiring its CheckedChanged handler, so
            // the handler never fired; this call applies the catalogue state, e.g. moving the
            // presentation from the designer's "1 de front" to "2 de front".
            CoherenceUI();
        }

        private void vButtonTemplateCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Falls back to UneDeFront when neither the 2 nor the 4 button is checked.
        /// </summary>
        private EditionsPhotosPresentations GetOptPresentation()
        {
            if (vRadioButtonFront2.Checked)
                return EditionsPhotosPresentations.DeuxDeFront;
            if (vRadioButtonFront4.Checked)
                return EditionsPhotosPresentations.QuatreDeFront;
            return EditionsPhotosPresentations.UneDeFront;
        }

        /// <summary>
        /// Falls back to Modele when neither Auto nor Critere is checked.
        /// </summary>
        private EditionsPhotosRegroupement GetOptRegroupement()
        {
            if (vRadioButtonRegAuto.Checked)
                return EditionsPhotosRegroupement.Auto;
            if (vRadioButtonRegCrit.Checked)
                return EditionsPhotosRegroupement.Critere;
            return EditionsPhotosRegroupement.Modele;
        }

        /// <summary>
        /// If no report type is checked, vreport stays null and nothing is previewed.
        /// </summary>
        private void vButtonTemplateEdit_Click(object sender, EventArgs e)
        {
            VReport.VReport vreport = null;

            if (vRadioButtonEdtCatalogue.Checked)
            {
                var planche = new PlancheContact(Parametre.CurrentUser.Params, Parametre.CurrentUser.Params.Comportement.TarificationDefaut);

                planche.Filter = filtersControl1.ExtractComponent;
                // Quality only applies to the catalogue: Basse gives 2, Moyenne 5, and Originale
                // leaves 0.
                if (vRadioButtonLowQual.Checked)
                {
                    planche.NbPointsParPixel = 2;
                }
                else if (vRadioButtonMidQual.Checked)
                {
                    planche.NbPointsParPixel = 5;
                }
                else
                {
                    planche.NbPointsParPixel = 0;
                }
                planche.OptionPA = vCheckBoxPA.Checked;
                planche.OptionPV = vCheckBoxPV.Checked;
                planche.OptionPVSolde = vCheckBoxPS.Checked;
                planche.OptionPresentation = GetOptPresentation();
                planche.OptionRegroupement = GetOptRegroupement();
                
                vreport = planche;
            }
            else if (vRadioButtonEdtRef.Checked)
            {
                // The referencer gets no grouping, matching CoherenceUI disabling the Regroupement
                // box for this type.
                var refier = new ReferencierCB(Parametre.CurrentUser.Params, Parametre.CurrentUser.Params.Comportement.TarificationDefaut);
                refier.Filter = filtersControl1.ExtractComponent;
                refier.OptionPA = vCheckBoxPA.Checked;
                refier.OptionPV = vCheckBoxPV.Checked;
                refier.OptionPVSolde = vCheckBoxPS.Checked;
                refier.OptionPresentation = GetOptPresentation();
                vreport = refier;
            }
            else if (vRadioButtonEdtFichePhoto.Checked)
            {
                var fiche = new FicheAnalytique(Parametre.CurrentUser.Params, Parametre.CurrentUser.Params.Comportement.TarificationDefaut);
                fiche.Filter = filtersControl1.ExtractComponent;
                fiche.OptionPA = vCheckBoxPA.Checked;
                fiche.OptionPV = vCheckBoxPV.Checked;
                fiche.OptionPVSolde = vCheckBoxPS.Checked;
                fiche.OptionPresentation = GetOptPresentation();
                fiche.OptionRegroupement = GetOptRegroupement();
                vreport = fiche;
            }

            if (vreport != null)
                LienSGBDM.Impressions.VReporter.BuildAndPreview(this, vreport, LoadResources.LoadPack.CurrentCulture);
        }

        /// <summary>
        /// Each branch also resets the presentation, so the user's earlier choice is lost on every
        /// type change; the photo sheet disables "4 de front" and checks "1 de front", so a
        /// disabled option is never left selected.
        /// </summary>
        private void CoherenceUI()
        {
            if (vRadioButtonEdtCatalogue.Checked)
            {
                vRadioButtonFront1.Enabled = true;
                vRadioButtonFront2.Enabled = true;
                vRadioButtonFront4.Enabled = true;
                vGroupBox5.Enabled = true;
                vRadioButtonFront2.Checked = true;

            }
            else if (vRadioButtonEdtFichePhoto.Checked)
            {
                vRadioButtonFront1.Enabled = true;
                vRadioButtonFront2.Enabled = true;
                vRadioButtonFront4.Enabled = false;
                vGroupBox5.Enabled = true;
                vRadioButtonFront1.Checked = true;

            }
            else if (vRadioButtonEdtRef.Checked)
            {
                vRadioButtonFront1.Enabled = true;
                vRadioButtonFront2.Enabled = true;
                vRadioButtonFront4.Enabled = true;
                vGroupBox5.Enabled = false;
                vRadioButtonFront2.Checked = true;
            }
        }
        
        /// <summary>
        /// Switching type raises CheckedChanged on both the old and the new button; CoherenceUI
        /// reads only the current checks, so running it twice gives the same result.
        /// </summary>
        private void vRadioButtonEdtCatalogue_CheckedChanged(object sender, EventArgs e)
        {
            CoherenceUI();
        }

        private void vRadioButtonEdtFichePhoto_CheckedChanged(object sender, EventArgs e)
        {
            CoherenceUI();
        }

        private void vRadioButtonEdtRef_CheckedChanged(object sender, EventArgs e)
        {
            CoherenceUI();
        }

    }
}
