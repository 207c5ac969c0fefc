/*
 * A Windows Forms control that lists the analyses available for one record type (client or model)
 * and renders the selected one, filtered to given element numbers or an XML filter, into the
 * preview pane. The list comes from a database query in a background task: the built-in reports
 * for the type, plus those the current profile has attached to this control's location. Selecting
 * an item runs ComputeReport, which builds the report in another background task and keeps the
 * result per report number until the filter changes through SetNo, SetNos or SetFilter. The add
 * and remove buttons update the list and send the matching profile link to the replicator. Both
 * list loading and the buttons cast FindForm() to VForm, so the control must sit on a VForm before
 * TypeReport is set or a button is clicked.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using LanveTo;
using Listes;
using MelnoBex;
using ObnoTor;
using VReport.Formaters;
using ManagedReports;
using ManagedReports.Elements;
using ManagedReports.Params;
using Filters;
using TemplateObjet;
using RepClient;
using LoadResources;
using RepGestionSQL;
using DesignProgress;

namespace MReportDesigner.Manager
{
    /// <summary>
    /// Contrôle d'analyse rapide
    /// </summary>
    public partial class MiniReporter : UserControl
    {
        /// <summary>
        /// Types d'analyse
        /// </summary>
        public TypeMiniReport TypeReport
        {
            // Write-only: setting the type reloads the list at once, so the host form must already
            // contain this control.
            set
            {
                // Stored before RefreshAnalyses runs, because that method picks its default UIDs
                // from _TypeReport.
                this._TypeReport = value;
                RefreshAnalyses();
            }
        }

        /// <summary>
        /// Cache de la collection d'éléments des analyses
        /// </summary>
        private ManagedReports.Elements.EMElementsCollection _CacheCollectionElementEdition = null;

        //Catalogue des rapports à afficher par défaut
        private static readonly List<string> _AnalysesClientDef = new List<string>(new string[] { "{460a9993-ad74-48bc-8d69-c023d9ea3e96}", "{d73216e0-a3d5-4f5e-aa9e-f5560f1a37d8}", "{2b64cd78-2f92-441d-975b-dc48e76b523a}" });
        /// <summary>
        /// Built-in report UIDs for the model type; the client list above plays the same role for
        /// clients. These reports are always listed, whatever the profile, and the remove button is
        /// disabled for them.
        /// </summary>
        private static readonly List<string> _AnalysesCritmodDef = new List<string>(new string[] { "{460a9993-ad74-48bc-8d69-c023d9ea3e96}" });

        /// <summary>
        /// Chooses the default UID list, the filter key ("Client" or "Modele") and the error raised
        /// for other values.
        /// </summary>
        TypeMiniReport _TypeReport = TypeMiniReport.Client;
        /// <summary>
        /// Used only when _NosElem is null or empty.
        /// </summary>
        string _XmlFilter = string.Empty;
        /// <summary>
        /// Takes priority over _XmlFilter. SetFilter sets it to null, so every read checks for null
        /// first.
        /// </summary>
        List<string> _NosElem = new List<string>();
        /// <summary>
        /// Rendered formatters keyed by NoReport. Reselecting a report shows its cached result
        /// without a new query, so every filter change must clear this cache.
        /// </summary>
        Dictionary<string, PrintableFormater> _CurrentReports = new Dictionary<string, PrintableFormater>();

        #region Constructeur

        /// <summary>
        /// InitializeComponent must run first, because it creates vPreviewControl1.
        /// </summary>
        public MiniReporter()
        {
            InitializeComponent();
            this.vPreviewControl1.SetZoomMode(EnumAutoZoomMode.FitAll);
            // Overrides the designer's PageBorder = true.
            this.vPreviewControl1.PageBorder = false;
        }

        #endregion

        #region Méthode privé

        /// <summary>
        /// Chargement et analyse de l'analyse choisie dans la liste
        /// </summary>
        void ComputeReport()
        {
            // Without a selected row, or a row whose Tag is not set, nothing is computed and the
            // preview is left as it is.
            if (this.bListViewChoixAnalyse.SelectedItem == null)
                return;

            InfoReport report = (InfoReport)this.bListViewChoixAnalyse.SelectedItem.Tag;
            if (report == null)
                return;

            // A cache hit returns at once; no background task is started.
            if (this._CurrentReports.ContainsKey(report.NoReport))
            {
                this.vPreviewControl1.Formater = this._CurrentReports[report.NoReport];
                return;
            }

            // These locals are written inside the background procedure and read by the completion
            // handler, which is how the two talk to each other.
            ManagedReport selectedReport = null;
            bool wrongAnalyse = false;
            bool noFilter = false;
            PrintableFormater formater = new PrintableFormater();
            DesignProgress.Traitment computeBase = new DesignProgress.Traitment(LoadPack.Translate("Chargement de l'analyse"));
            // Runs in the background: reads xml_def for the report, builds the filter, then
            // computes into formater.
            computeBase.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
            {
                //Génération du rapport en fonction des filtres
                SQLDirectReader Reader = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, string.Format("SELECT xml_def FROM mr_report WHERE no_mr_report = '{0}'", report.NoReport.Replace("'", "''")));
                Reader.DatasTraitment += delegate(SQLDirectReader _Reader, SQLReaderResult SqlDataResult)
                {
                    // Only the first row is read. If no row comes back, the flags stay false and
                    // the completion handler still shows and caches the formatter, which is then
                    // empty.
                    if (SqlDataResult.DataReader.Read())
                    {
                        // The first report built passes its ElementsCollection to
                        // _CacheCollectionElementEdition, and later reports are built with that
                        // collection.
                        selectedReport = new FEManagedReport(Reader, this._CacheCollectionElementEdition);
                        if (this._CacheCollectionElementEdition == null)
                            this._CacheCollectionElementEdition = selectedReport.ElementsCollection;

                        // The report parameters are the XML in the xml_def column; the internal
                        // number is then set to the list's NoReport.
                        selectedReport.Parametres = SerializableXml<EMEdition>.LoadFromXMLWithError(SqlDataResult.DataReader.GetString(0));
                        selectedReport.Parametres.No_Interne = report.NoReport;
                        selectedReport.PreCompute(Reader);
                        FilterComponent filter = selectedReport.GetNewFilterComponent();
                        filter.FilterQuery(selectedReport.FilterQuery);
                        // Element numbers narrow the filter to exactly those records. For example,
                        // SetNos({"12","15"}) on a client control gives ExcludeAll("Client"), then
                        // Include("Client","12") and Include("Client","15").
                        if (this._NosElem != null && this._NosElem.Count > 0)
                        {
                            string key;
                            switch (this._TypeReport)
                            {
                                case TypeMiniReport.Client:
                                    key = "Client";
                                    break;
                                case TypeMiniReport.Critmod:
                                    key = "Modele";
                                    break;
                                default:
                                    // Any other type throws inside the background procedure, so it
                                    // arrives as Error in the completion handler.
                                    throw new NotImplementedException();
                            }
                            filter.ExcludeAll(key);
                            foreach (string no in _NosElem)
                            {
                                filter.Include(key, no);
                            }
                        } 
                        else if (this._XmlFilter != null && this._XmlFilter != string.Empty)
                        {
                            filter.XMLFilter = this._XmlFilter;
                        }
                        else
                        {
                            // Neither numbers nor an XML filter: the report is not computed, and
                            // the handler shows "no filter defined".
                            noFilter = true;
                            return;
                        }
                        // An empty XMLFilter after the steps above is reported as an analysis that
                        // does not fit this data type.
                        if (filter.XMLFilter == string.Empty)
                        {
                            wrongAnalyse = true;
                            return;
                        }
                        else
                        {
                            selectedReport.SetFilters(filter);

                            selectedReport.MoneyChecksByPass = true;

                            // The static StepsCompute runs before this report's Compute, and both
                            // write into the same formater.
                            ManagedReport.StepsCompute(Reader, formater.RenderCulture, formater);

                            selectedReport.Compute(Reader, Reader.Stats, new ManagedReport.MngReportArgs(formater));
                            if (formater.BaseReport != null)
                            {
                                // Applied only when a base report was produced: the editor frame
                                // option is removed, and simple rendering and enhanced quality are
                                // added.
                                formater.BaseReport.Options &= ~(VReport.Constantes.ReportOptions.RapportEditorTrame);
                                formater.BaseReport.Options |= VReport.Constantes.ReportOptions.SimpleRenderEnabled;
                                formater.BaseReport.Options |= VReport.Constantes.ReportOptions.EnhancedQualityMode;
                            }
                        }
                    }
                };
                // Runs the query synchronously inside the background procedure; the reading
                // callback above does all the work.
                Reader.Execute();
            };
            // Checked in order: wrong analysis, then no filter, then success. If Error is set and
            // neither flag is, this handler does nothing.
            computeBase.TraitmentComplete += delegate(Traitment Source, Exception Error, ref bool ExceptionHandled)
            {
                if (wrongAnalyse)
                {
                    this.vPreviewControl1.SetError(new ArgumentException(LoadPack.Translate("Analyse incohérente pour ce type de données !")));
                }
                else if (noFilter)
                {
                    this.vPreviewControl1.SetError(new ArgumentException(LoadPack.Translate("Aucun filtre défini !")));
                }
                else if (Error == null)
                {
                    
                    this.vPreviewControl1.Formater = formater;
                    // Only successful results are cached, so a failed report is computed again the
                    // next time it is selected.
                    this._CurrentReports.Add(report.NoReport, formater);
                }
            };
            // Asynchronous: ComputeReport returns before the preview is updated.
            computeBase.BeginExecute(this.FindForm());
        }

        /// <summary>
        /// Actualiser les analyses disponibles
        /// </summary>
        public void RefreshAnalyses()
        {
            List<string> reportsUID = new List<string>();

            // The list is emptied at once and filled again only when the background query
            // succeeds.
            this.bListViewChoixAnalyse.Liste = null;
            switch (this._TypeReport)
            {
                case TypeMiniReport.Client:
                    reportsUID.AddRange(_AnalysesClientDef);
                    break;
                case TypeMiniReport.Critmod:
                    reportsUID.AddRange(_AnalysesCritmodDef);
                    break;
                default:
                    throw new NotImplementedException(LoadPack.Translate("Type de rapport inconnu !"));
            }

            List<InfoReport> itemsToAdd = new List<InfoReport>();

            Traitment compute = new Traitment(LoadPack.Translate("Chargement des analyses"));
            compute.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
            {
                // The location key is the form's save name, "_", then this control's Name. Two
                // copies of the control on one form therefore keep separate lists only if their
                // names differ.
                string location = ((VForm)this.FindForm()).NomDeSauveGarde + "_" + this.Name;

                StringBuilder builder = new StringBuilder();
                // The LEFT JOIN with OR returns reports attached to the current profile at this
                // location, and also every report whose uid_export is a built-in UID, whether or
                // not it is attached.
                builder.Append("SELECT r.no_mr_report, r.libelle, r.uid_export FROM mr_report  AS r LEFT JOIN " +
                    " mini_report_profil AS rp ON (rp.no_mr_report = r.no_mr_report) ");
                builder.AppendFormat("WHERE (rp.no_profil = {0} AND rp.location = '{1}') ", LienSGBDM.SGBDM.Replicateur.CurrentUser.No_Profil, location.Replace("'", "''"));
                builder.AppendFormat("OR r.uid_export IN ({0}) ", RepCommon.StringSQL.GenerationINCote(reportsUID));

                SQLDirectReader SQLSelectReader = new SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions, builder.ToString());
                SQLSelectReader.DatasTraitment += delegate(SQLDirectReader Reader, SQLReaderResult SqlDataResult)
                {
                    while (SqlDataResult.DataReader.Read())
                    {
                        // Column order is no_mr_report, libelle, uid_export, while InfoReport
                        // takes (Title, NoReport, UID), so the indexes are passed as 1, 0, 2.
                        itemsToAdd.Add(new InfoReport(SqlDataResult.DataReader.GetString(1), SqlDataResult.DataReader.GetString(0), SqlDataResult.DataReader.GetString(2)));
                    }
                };
                // Receives the running task, unlike the Execute() call in ComputeReport.
                SQLSelectReader.Execute(Source);
            };
            compute.TraitmentComplete += delegate(Traitment Source, Exception Error, ref bool ExceptionHandled)
            {
                if (Error == null)
                {
                    // On success the list is replaced and its rows rebuilt; on failure the error
                    // is thrown again from the completion handler.
                    this.bListViewChoixAnalyse.Liste = itemsToAdd;
                    this.bListViewChoixAnalyse.GeneListe();
                }
                else
                {
                    throw Error;
                }
            };
            compute.BeginExecute(this.FindForm());
        }

        #endregion

        #region Events

        //Donner un N° d'élément, recalculer l'analyse sélectionnée
        public void SetNo(string No)
        {
            // A single number replaces any earlier numbers or XML filter. The cache is cleared
            // because cached formatters were built with the old filter, and then the current
            // selection is computed again.
            this._XmlFilter = string.Empty;
            this._NosElem = new List<string>();
            this._NosElem.Add(No);
            this._CurrentReports.Clear();
            this.ComputeReport();
        }

        public void SetNos(IEnumerable<string> Nos)
        {
            this._XmlFilter = string.Empty;
            this._NosElem = new List<string>();
            this._NosElem.AddRange(Nos);
            this._CurrentReports.Clear();
            this.ComputeReport();
        }

        //Donner un filtre XML, recalculer l'analyse sélectionnée
        public void SetFilter(string XMLFilter)
        {
            // Setting _NosElem to null makes ComputeReport use the XML filter. A null or empty
            // XMLFilter leads to the "no filter defined" error.
            this._NosElem = null;
            this._XmlFilter = XMLFilter;
            this._CurrentReports.Clear();
            this.ComputeReport();
        }

        //Ajouter une analyse aux analyses demandées
        void vButtonAddAnalyse_Click(object sender, EventArgs e)
        {
            ReportSelecter rs = new ReportSelecter();

            // Only the client type gets a dialog title; other types keep the dialog's default.
            switch (this._TypeReport)
            {
                case TypeMiniReport.Client:
                    rs.Text = LoadPack.Translate("Sélectionnez une analyse relative aux clients");
                    break;
            }

            rs.FormClosed += delegate(Object send, FormClosedEventArgs e2)
            {
                if (rs.DialogResult == DialogResult.OK)
                {
                    // This checks only the client built-in UIDs. When it matches, nothing is added
                    // or saved.
                    if (_AnalysesClientDef.Contains(rs.SelectedReport.UID))
                        return;

                    // The list is updated before the save, and no completion handler is attached,
                    // so a failed save does not remove the added row.
                    this.bListViewChoixAnalyse.Liste.Add(rs.SelectedReport);
                    this.bListViewChoixAnalyse.GeneListe();

                    //On replique le context serveur vers le client
                    //Enregistrer la condition de ce report comme utilisé en fiche client
                    string location = ((VForm)this.FindForm()).NomDeSauveGarde + "_" + this.Name;

                    // Links the chosen report to this profile and location, which is what brings
                    // it back in RefreshAnalyses.
                    RepGestionBase.Replication.InstructionInsert insertUserContext = new RepGestionBase.Replication.InstructionInsert("mini_report_profil", new RepGestionBase.Replication.Field[]{
                                    new RepGestionBase.Replication.Field("location", location),
                                    new RepGestionBase.Replication.Field("no_profil", LienSGBDM.SGBDM.Replicateur.CurrentUser.No_Profil),
                                    new RepGestionBase.Replication.Field("no_mr_report", rs.SelectedReport.NoReport)});

                    Traitment insert = new Traitment(LoadPack.Translate("Sauvegarde de l'analyse pour ce contexte."));
                    insert.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
                    {
                        LienSGBDM.SGBDM.SendToReplicateur(Source, insertUserContext);
                    };
                    insert.BeginExecute(this.FindForm());
                }
            };
            // Modal. The FormClosed handler above runs before ShowDialog returns.
            rs.ShowDialog((VForm)this.FindForm());
        }

        //Supprimer une analyse aux analyses demandées
        void vButtonRemoveAnalyse_Click(object sender, EventArgs e)
        {
            if (this.bListViewChoixAnalyse.SelectedItem == null)
                return;

            InfoReport report = (InfoReport)this.bListViewChoixAnalyse.SelectedItem.Tag;

            //On replique le context serveur vers le client
            string location = ((VForm)this.FindForm()).NomDeSauveGarde + "_" + this.Name;

            // The delete condition matches all three columns of the link row that the add button
            // inserts.
            RepGestionBase.Replication.InstructionDeleteWithCondition deleteUserContext = new RepGestionBase.Replication.InstructionDeleteWithCondition("mini_report_profil",
                string.Format("location = '{0}' AND no_profil = '{1}' AND no_mr_report = '{2}'",
                location.Replace("'", "''"),
                LienSGBDM.SGBDM.Replicateur.CurrentUser.No_Profil,
                report.NoReport.Replace("'", "''")), true);

            Traitment insert = new Traitment(LoadPack.Translate("Sauvegarde de l'analyse pour ce contexte."));
            insert.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
            {
                RepMessage Answer = LienSGBDM.SGBDM.SendToReplicateur(Source, deleteUserContext);
                // Any answer other than OK becomes an exception, so the row stays in the list.
                if (Answer.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
                    throw new RepGestionBase.RepException(Answer);
            };
            insert.TraitmentComplete += delegate(Traitment Source, Exception Error, ref bool ExceptionHandled)
            {
                if (Error == null)
                {
                    // The row is removed only after the replicator confirms the delete.
                    this.bListViewChoixAnalyse.Items.Remove(this.bListViewChoixAnalyse.SelectedItem);
                    // Runs the selection handler by hand so that the remove button and the preview
                    // follow whatever row is now selected; the handler does not use its arguments.
                    this.bListViewChoixAnalyse_SelectedIndexChanged(null, null);
                }
                else
                {
                    throw Error;
                }
            };
            insert.BeginExecute(this.FindForm());
        }

        //On vient de sélectionner un autre rapport dans la liste
        private void bListViewChoixAnalyse_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.bListViewChoixAnalyse.SelectedItem == null)
                return;

            InfoReport report = (InfoReport)this.bListViewChoixAnalyse.SelectedItem.Tag;

            bool defaultReport = false;

            // Built-in reports cannot be removed from the list, so the remove button is disabled
            // while one is selected.
            switch (this._TypeReport)
            {
                case TypeMiniReport.Client:
                    if (_AnalysesClientDef.Contains(report.UID))
                        defaultReport = true;
                    break;
                case TypeMiniReport.Critmod:
                    if (_AnalysesCritmodDef.Contains(report.UID))
                        defaultReport = true;
                    break;
                default:
                    throw new NotImplementedException(LoadPack.Translate("Type de rapport inconnu !"));
            }

            if (defaultReport)
                this.vButtonRemoveAnalyse.Enabled = false;
            else
                this.vButtonRemoveAnalyse.Enabled = true;

            // Recomputes the report, or takes it from the cache, on every selection change,
            // including the manual call made after a removal.
            this.ComputeReport();
        }

        #endregion
    }

    #region Class helpers
    /// <summary>
    /// Informations sur une analyse
    /// </summary>
    public class InfoReport
    {
        /// <summary>
        /// Title is what the list shows, NoReport keys the query and the cache, and UID is compared
        /// against the built-in lists.
        /// </summary>
        public string Title;
        public string NoReport;
        public string UID;
        public InfoReport(string Title, string NoReport, string UID)
        {
            this.Title = Title;
            this.NoReport = NoReport;
            this.UID = UID;
        }
    }

    /// <summary>
    /// List binding for InfoReport rows, used by the designer's analysis list.
    /// </summary>
    public class BrowseMemMiniReports : BrowseMem<InfoReport>
    {
        public BrowseMemMiniReports()
        {
            // The per-row callback fills each generated row. GeneListe relies on it.
            base.AppelLigneParLigne += new TAppelLigneParLigne(BrowseMemMiniReports_AppelLigneParLigne);
        }

        void BrowseMemMiniReports_AppelLigneParLigne(List<InfoReport> Liste, InfoReport DonneeDansListe, BListViewItem Ligne)
        {
            // The first column shows the title. The Tag holds the whole InfoReport, which the
            // MiniReporter handlers cast back when reading the selected row.
            Ligne.data[0].donnee = DonneeDansListe.Title;
            Ligne.Tag = DonneeDansListe;
        }
    }
    #endregion
}
