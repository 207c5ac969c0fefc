/*
 * Lets the user configure a scheduled run that produces results for gueltes plans. It has three
 * check boxes for the result options, plus an embedded report configuration whose filters choose
 * the plans. SaveToString packs both into a CronArgsGueltes object and returns its XML.
 * LoadFromString reads that XML back into the same controls. Both calls overwrite the shared _data
 * field.
 */
using System.Windows.Forms;
using cyvaVia;
using RepGestionBase.Utilitaire.TacheCron;
using TemplateObjet;

namespace Gueltes
{
    public partial class ArgsGueltesResultsConf : MelnoBex.VUserControl, ICronConfControl
    {
        // Données de génération des résultats des plans de gueltes
        private CronArgsGueltes _data = null;

        public ArgsGueltesResultsConf()
        {
            InitializeComponent();

            // Points the embedded filter at the planguelte source, so the user's filter criteria
            // select gueltes plans.
            cronReportConfig1.ChangeFilterQuery("FROM planguelte");
        }

        // ICronConfControl::PostData();        
        // Initialise les valeurs par défaut de l'interface
        // On peut cibler sur un plan de gueltes (NoProfil)
        public void PostData(string NoProfil)
        {
            cronReportConfig1.PostData(NoProfil);
        }

        // ICronConfControl::SaveToString();    
        // Retourne un xml décrivant la configuration
        public string SaveToString()
        {
            _data = new CronArgsGueltes();
            _data.ReportOptions = cronReportConfig1.Value;

            // With no report options the method returns an empty string instead of XML, and the
            // check box states are not read.
            if (_data.ReportOptions == null)
                return "";

            _data.GueltesOptions = new ResultsGueltesOptions();

            _data.GueltesOptions.Detailed = vCheckBoxDetail.Checked;
            _data.GueltesOptions.UnePageParEntite = vCheckBoxSeparate.Checked;

            // The beneficiary has two states: checked means Magasin, unchecked means Vendeur.
            if (vCheckBoxMag.Checked)
                _data.GueltesOptions.Beneficiaire = BeneficiaireGueltes.Magasin;
            else
                _data.GueltesOptions.Beneficiaire = BeneficiaireGueltes.Vendeur;

            return _data.ToXml();
        }

        // ICronConfControl::LoadFromString();
        // Charge la config depuis le string        
        public void LoadFromString(string XML)
        {
            _data = SerializableXml<CronArgsGueltes>.LoadFromXML(XML);

            // If the XML does not deserialize to an object, a fresh CronArgsGueltes is used so the
            // controls still receive values.
            if (_data == null)
                _data = new CronArgsGueltes();

            vCheckBoxMag.Checked = _data.GueltesOptions.Beneficiaire == BeneficiaireGueltes.Magasin;
            vCheckBoxDetail.Checked = _data.GueltesOptions.Detailed;
            vCheckBoxSeparate.Checked = _data.GueltesOptions.UnePageParEntite;

            // Report options are applied last, after the three check boxes have been set from the
            // loaded data.
            cronReportConfig1.Value = _data.ReportOptions;
        }
    }
}
