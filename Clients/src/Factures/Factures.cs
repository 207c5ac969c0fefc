/*
 * Dialog that gathers invoice presentation options and extraction filters, then builds an invoice
 * report from them and opens its preview.
 */
using System;
using System.Windows.Forms;

using EditionsSpec.Facture;
using Filters.Extractor;
using LienSGBDM.Impressions;
using VReport;

namespace Clients.Factures
{
    public partial class Factures : ObnoTor.VForm
    {
        public Factures()
        {
            this.InitializeComponent();
            // Must follow InitializeComponent, which creates the filter component; the "Date.Vte"
            // date filter then defaults to last month.
            this.frontEndFilterComponent1.FilterQuery(EditionsSpec.Facture.Factures.GetFilterQuery(""));
            (this.frontEndFilterComponent1.RAWFilter.GetOrCreateFilter("Date.Vte") as DateFilter).DateMode = FilterDateData.LastMonth;
        }

        /// <summary>
        /// Bouton annulation
        /// </summary>
        private void vButtonTemplate1_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        private void vButtonTemplate2_Click(object sender, EventArgs e)
        {
             // The report gets the current user's parameters, the same filter component the
             // filters tab edits, and an empty invoice array.
             EditionsSpec.Facture.Factures factures = new EditionsSpec.Facture.Factures(Parametre.CurrentUser.Params, this.frontEndFilterComponent1, new EditionsSpec.Facture.Facture[] { });

            factures.OptionsFactures = this.facturesConfigurator1.Options;

            // Options are assigned first so the preview uses the configurator's choices.
            LienSGBDM.Impressions.VReporter.BuildAndPreview(this, factures, LoadResources.LoadPack.CurrentCulture);
        }

      
		
    }
}
