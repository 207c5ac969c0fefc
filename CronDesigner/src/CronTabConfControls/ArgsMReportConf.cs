/*
 * Edits the arguments of a scheduled report task: the user picks an edition in the analysis
 * categoriser and sets output options in the report config panel, and both are saved to and loaded
 * from XML as a CronArgsMReport. LoadFromString restores the options, then loads the analysis
 * list; once the list is loaded, the saved edition is selected and its definition is reloaded.
 * Selecting an edition reads its XML definition from mr_report and starts a background Traitment.
 * That Traitment precomputes a ManagedReport and passes its filter query to the config panel. The
 * _data field is shared by loading, selecting and saving.
 */
using System;
using System.Text;
using System.Windows.Forms;
using RepGestionBase.Utilitaire.TacheCron;
using MelnoBex;
using TemplateObjet;
using Listes;
using RepGestionSQL;
using MReportDesigner.Manager;
using ObnoTor;
using LanveTo;
using ManagedReports;
using ManagedReports.Elements;
using LienSGBDM;
using Parametre;
using ManagedReports.Params;
using DesignProgress;
using LoadResources;

namespace CronDesigner.CronTabConfControls
{
    public partial class ArgsMReportConf : VUserControl, ICronConfControl
    {
        /// <summary>
        /// Created on the first background load and reused afterwards, because it is only built
        /// while still null.
        /// </summary>
        private EMElementsCollection _ElementCollection;
        /// <summary>
        /// LoadFromString and SaveToString each replace it, and loadEdition overwrites its
        /// NoEdition with the Id read from the database.
        /// </summary>
        private CronArgsMReport _data;

        public ArgsMReportConf()
            : base()
        {
            InitializeComponent();

            Load += ArgsMReportConf_Load;
        }
        public void PostData(string NoProfil)
        {
            cronReportConfig1.PostData(NoProfil);
        }
        private void ArgsMReportConf_Load(object sender, EventArgs e)
        {
            categoriseurAnalyses1.CanCreate(false);
        }

        /// <summary>
        /// Returns an empty string when the options panel gives no value, or when no edition with a
        /// non-empty Id is selected; the second case also puts a hot spot on the categoriser.
        /// </summary>
        public string SaveToString()
        {
            _data = new CronArgsMReport();

            _data.ReportOptions = cronReportConfig1.Value;

            if (_data.ReportOptions == null)
            {
                return "";
            }

            if (categoriseurAnalyses1.SelectedItem == null || categoriseurAnalyses1.SelectedItem.Id == "")
            {
                new VCtrlHotSpot(categoriseurAnalyses1, 150994945);
                return "";
            }
            _data.NoEdition = categoriseurAnalyses1.SelectedItem.Id;

            return _data.ToXml();
        }

        public void LoadFromString(string XML)
        {
            _data = SerializableXml<CronArgsMReport>.LoadFromXML(XML);

            // Falls back to empty arguments so the handlers below can read _data without a null
            // check.
            if (_data == null)
            {
                _data = new CronArgsMReport();
            }
            cronReportConfig1.Value = _data.ReportOptions;

            // The saved edition can only be selected once the list exists, so selection waits for
            // LoadListDone.
            categoriseurAnalyses1.LoadListDone += new MReportDesigner.Manager.CategoriseurAnalyses.LoadListDoneEventHandler(categoriseurAnalyses1_LoadListDone);
            categoriseurAnalyses1.LoadAnalyses();
        }

        private void categoriseurAnalyses1_LoadListDone(CategoriseurAnalyses Source, CategoriseurAnalyses.LoadListDoneEventArgs Args)
        {
            categoriseurAnalyses1.SelectedEntry(_data.NoEdition);

            // Reloads with ReplaceTitle false so the saved filename is kept.
            if (_data.NoEdition != "")
            {
                loadEdition(_data.NoEdition, false);
            }
        }

        private void loadEdition(string Id, bool ReplaceTitle)
        {
            // Doubles single quotes in the Id before it goes into the query; a null Id is searched
            // as an empty string.
            var report = new SQLDirectReader(SGBDM.ListeConnexions, string.Format("SELECT no_mr_report, xml_def FROM mr_report WHERE no_mr_report = '{0}'", (Id ?? "").Replace("'", "''")));
            
            EMEdition selectedReport = null;

            report.DatasTraitment += (Reader, SqlDataResult) =>
            {
                // Only the first row is read; with no row, selectedReport stays null and
                // _data.NoEdition is unchanged.
                if (SqlDataResult.DataReader.Read() == true)
                {
                    selectedReport = new EMEdition();
                    selectedReport = SerializableXml<EMEdition>.LoadFromXMLWithError(SqlDataResult.DataReader.GetString(1));
                    selectedReport.No_Interne = SqlDataResult.DataReader.GetString(0);
                    _data.NoEdition = selectedReport.No_Interne;
                }
            };

            report.Execute();

            var traitment = new Traitment() { Title = LoadPack.Translate("Chargement de l'analyse...") };
            traitment.TraitmentProc += new Traitment.TraitmentEventHandler(LoadEdition_TraitmentProc);
            traitment.TraitmentComplete += new Traitment.TraitmentCompleteEventHandler(LoadEdition_TraitmentComplete);
            // LoadEdition_TraitmentProc reads the edition from here, and that can be null when no
            // row was found.
            traitment.ContextData = selectedReport;

            traitment.BeginExecute(FindForm());

            if (ReplaceTitle == true && selectedReport != null)
            {
                // Builds the filename from the edition title in the render culture, then " du ",
                // then the date-time placeholder pattern.
                cronReportConfig1.Filename = LoadPack.StringLangFormat(cronReportConfig1.RenderCulture, "{0} du {1}", selectedReport.Title[cronReportConfig1.RenderCulture], "{y}-{m}-{d}-{h}-{i}");
            }
        }

        private void categoriseurAnalyses1_SelectedChange(object sender, EventArgs e)
        {
            if (categoriseurAnalyses1.SelectedItem != null)
            {
                loadEdition(categoriseurAnalyses1.SelectedItem.Id, true);
            }
        }

        void LoadEdition_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error == null)
            {
                // The filter query only changes on success; on error the panel keeps its previous
                // query.
                cronReportConfig1.ChangeFilterQuery((string)Source.ContextReturnData);
            }
        }

        /// <summary>
        /// Builds a ManagedReport for the edition held in ContextData and returns its FilterQuery
        /// in ContextReturnData, which the completion handler then reads.
        /// </summary>
        void LoadEdition_TraitmentProc(Traitment Source, TemplateObjet.ProgressStats Stats)
        {
            if (_ElementCollection == null)
            {
                _ElementCollection = EMElementsCollection.GetGeneralCollection(Source, SGBDM.ListeConnexions, null);
            }
            
            var report = new ManagedReport(SGBDM.ListeConnexions, CurrentUser.Params, _ElementCollection);

            report.Parametres = Source.ContextData as EMEdition;
            report.PreCompute(Source);
            Source.ContextReturnData = report.FilterQuery;
        }
    }
}
