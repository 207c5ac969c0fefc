/*
 * Lets a user pick a managed report, load it, compute it into a DataSet, and show the result both
 * in the print preview and in the statistics graph. The report's columns, levels and details can
 * be edited through three checkable lists that also support drag and drop. The work runs through
 * one chain of calls. When the form is shown, RestartReportSystem creates the formatter, and then
 * either a report is read from the database by UID or the chooser window opens. After that,
 * LoadReport leads to ReportLoaded, which binds the lists and calls RecomputeCurrentReport; that
 * call goes through GestionMonnaie, builds the computation task, and ends in
 * CurrentReportComputed, which applies the render options and redraws. All handlers share
 * _CurrentReport, _CurrentDataSet and _ReportFormater, and changes coming from the configuration
 * and properties windows are routed through Execute as need flags.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Filters;
using ManagedReports;
using Listes;
using static PlugIns.PluginSelectList;
using PlugIns;
using VReport;
using VReport.Configuration;
using VReport.Formaters;
using VReport.ReportDatas;
using ManagedReports.QueryComputer;

namespace MReportDesigner.UI.Manager
{
    public partial class ReportBuilder : ObnoTor.VForm
    {
        /// <summary>
        /// Carries the report that has just loaded to the subscribers of AfterFirstReportLoad.
        /// </summary>
        public class AfterFirstReportLoadEventArgs
        {
            public ManagedReport Report;
        }
        /// <summary>
        /// ReportLoaded raises the event and then sets it to null, so subscribers hear only about
        /// the first report that loads successfully.
        /// </summary>
        public delegate void AfterFirstReportLoadEventHandler(ReportBuilder Source, AfterFirstReportLoadEventArgs e);

        //Event
        public event AfterFirstReportLoadEventHandler AfterFirstReportLoad;
        
        /// <summary>
        /// The report whose Parametres the three lists edit. It stays null until ReportLoaded
        /// succeeds, and most handlers test it before use.
        /// </summary>
        private ManagedReports.ManagedReport _CurrentReport = null;
        /// <summary>
        /// The result of the last successful computation. LoadReport sets it to null and
        /// CurrentReportComputed fills it, so the render toggles do nothing until a computation has
        /// finished.
        /// </summary>
        private DataSet _CurrentDataSet = null;

        /// <summary>
        /// Created by RestartReportSystem. Its RenderCulture becomes the culture of every
        /// computation, and the formatter itself is passed to that computation, so
        /// CurrentReportComputed binds it back to the preview.
        /// </summary>
        private PrintableFormater _ReportFormater = null;

        /// <summary>
        /// These items are appended to each list's own MBrowse menu. bList_SelectedIndexChanged
        /// enables an item only while its list has a valid selection.
        /// </summary>
        private MelnoBex.VMenuItem _MenuItemLevelLibs;
        private MelnoBex.VMenuItem _MenuItemDetailLibs;
        private MelnoBex.VMenuItem _MenuItemColumnLibs;

        /// <summary>
        /// Holds the single element-properties window. It is null while no window is open, is
        /// reused by BindElementProperties, and is reset to null by ElementPropertiesWindow_Closed.
        /// </summary>
        private SetElementProperties ElementPropertiesWindow;

        #region Constructors
        public ReportBuilder()
        {
            this.InitializeComponent();
            // Gives the base form an instance of the nested SaveableOptions type.
            // ReportBuilder_ApresLectureXml later casts ParamUser back to that type.
            DefautParamUser = new SaveableOptions();

            // The three render toggles start from the current user's parameters. The unboxing
            // casts require each of these entries to hold a bool.
            this.vMenuItemLegends.Checked = (bool)Parametre.CurrentUser.Params["VReport_Legends"];
            this.vMenuItemFilters.Checked = (bool)Parametre.CurrentUser.Params["VReport_Filters"];
            this.vMenuItemNoEmptyLines.Checked = (bool)Parametre.CurrentUser.Params["VReport_NoEmptyLines"];

            // Loading is deferred to Shown, so the progress tasks started there have a visible
            // form to use as their owner.
            this.Shown += new EventHandler(ReportBuilder_Shown);

            _MenuItemLevelLibs = new MelnoBex.VMenuItem(LoadResources.LoadPack.Translate("Format d'affichage"));
            _MenuItemLevelLibs.Click += new EventHandler(_MenuItemLevelLibs_Click);
            // A separator and a new item are appended to each list's existing browse menu. The
            // columns list gets a "Propriétés" entry, while the other two lists get a
            // display-format entry.
            bListViewLevels.MBrowse.MenuItems.Add(new MelnoBex.VMenuItem("-"));
            bListViewLevels.MBrowse.MenuItems.Add(_MenuItemLevelLibs);

            _MenuItemDetailLibs = new MelnoBex.VMenuItem(LoadResources.LoadPack.Translate("Format d'affichage"));
            _MenuItemDetailLibs.Click += new EventHandler(_MenuItemDetailLibs_Click);
            bListViewDetails.MBrowse.MenuItems.Add(new MelnoBex.VMenuItem("-"));
            bListViewDetails.MBrowse.MenuItems.Add(_MenuItemDetailLibs);

            _MenuItemColumnLibs = new MelnoBex.VMenuItem(LoadResources.LoadPack.Translate("Propriétés"));
            _MenuItemColumnLibs.Click += new EventHandler(_MenuItemColumnLibs_Click);
            bListViewColumns.MBrowse.MenuItems.Add(new MelnoBex.VMenuItem("-"));
            bListViewColumns.MBrowse.MenuItems.Add(_MenuItemColumnLibs);

            // Entering a list runs the same handler as a selection change, so the menu item's
            // state and an open properties window follow the list that has focus.
            bListViewColumns.Enter += new EventHandler(bList_SelectedIndexChanged);
            bListViewLevels.Enter += new EventHandler(bList_SelectedIndexChanged);
            bListViewDetails.Enter += new EventHandler(bList_SelectedIndexChanged);
            // The action buttons stay disabled until ReportLoaded enables them after a report has
            // loaded.
            this.GestionDisabled(false);
        }

        /// <summary>
        /// With a UID, the Shown handler loads that report from the database instead of opening the
        /// chooser. XMLFilter then replaces the report's EditionBasicFilters on load.
        /// </summary>
        public ReportBuilder(string ReportUID, string XMLFilter)
            : this()
        {
            _StartReportUID = ReportUID;
            _StartReportBasicXML = XMLFilter;
        }

        /// <summary>
        /// In addition, RestrictQuarantines makes ReportLoaded OR the RQ option into the report's
        /// EMOptions.
        /// </summary>
        public ReportBuilder(string ReportUID, string XMLFilter, bool RestrictQuarantines)
            : this()
        {
            _StartReportUID = ReportUID;
            _StartReportBasicXML = XMLFilter;
            _StartRestrictQuarantines = RestrictQuarantines;
        }
        #endregion

        #region Report and Formatage

        /// <summary>
        /// ReportLoaded clears the UID and the basic XML after the first load, so later loads keep
        /// each report's own basic filters. _StartRestrictQuarantines is not cleared, so the RQ
        /// option is added on every later load too.
        /// </summary>
        string _StartReportUID = null;
        string _StartReportBasicXML = null;
        bool _StartRestrictQuarantines = false;

        /// <summary>
        /// Replaces the formatter with a fresh one and binds it to the preview, then redraws and
        /// rebuilds the "load another analysis" submenu. Any previous formatter and its rendering
        /// are dropped from the preview.
        /// </summary>
        public void RestartReportSystem()
        {
            _ReportFormater = new VReport.Formaters.PrintableFormater();
            this.printPreview.Formater = _ReportFormater;

            RefreshAllPages();
            RefreshEditions();
        }

        private void ReportBuilder_Shown(object sender, EventArgs e)
        {
            RestartReportSystem();

            // A non-empty start UID skips the chooser; a null or empty UID opens the ReportConfig
            // chooser instead.
            if (_StartReportUID != null && _StartReportUID != "")
            {
                DesignProgress.Traitment win = new DesignProgress.Traitment(LoadResources.LoadPack.Translate("Chargement de l'analyse"));
                ManagedReports.ManagedReport selectedReport = null;
                win.TraitmentProc += new DesignProgress.Traitment.TraitmentEventHandler(
                    (DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats) => 
                    {
                        // Looks up the internal number and the XML definition of the report whose
                        // uid_export matches the start UID. Single quotes in the UID are doubled
                        // inside the SQL string literal.
                        RepGestionSQL.SQLDirectReader sqlReader = new RepGestionSQL.SQLDirectReader(LienSGBDM.SGBDM.ListeConnexions,
                            string.Format("SELECT no_mr_report, xml_def FROM mr_report WHERE uid_export = '{0}'", _StartReportUID.Replace("'", "''")));

                        sqlReader.DatasTraitment += new RepGestionSQL.SQLDirectReader.DataTraitmentEventHandler(
                            (RepGestionSQL.SQLDirectReader Reader, RepGestionSQL.SQLReaderResult SqlDataResult) => 
                            {
                                // Only the first row is read. When no row matches, selectedReport
                                // stays null, nothing loads, and the buttons stay disabled.
                                if (SqlDataResult.DataReader.Read())
                                {
                                    selectedReport = new FEManagedReport();
                                    // Column 1 holds the serialized EMEdition parameters and
                                    // column 0 holds the internal number, which is written into
                                    // No_Interne after deserializing.
                                    selectedReport.Parametres = TemplateObjet.SerializableXml<ManagedReports.Params.EMEdition>.LoadFromXMLWithError(SqlDataResult.DataReader.GetString(1));
                                    selectedReport.Parametres.No_Interne = SqlDataResult.DataReader.GetString(0);
                                }
                            });

                        sqlReader.Execute();
                    });
                win.TraitmentComplete += new DesignProgress.Traitment.TraitmentCompleteEventHandler(
                    (DesignProgress.Traitment Sourc, Exception Error, ref bool ExceptionHandled) => 
                    {
                        // The report is loaded only if the task ended without an exception and a
                        // row was actually found.
                        if (Error == null && selectedReport != null)
                        {
                            LoadReport(selectedReport);
                        }
                    });
                win.BeginExecute(this.FindForm());
            }
            else
                ChooseEdition();
        }

        /// <summary>
        /// Pushes the current user's parameters into both the report and the formatter's base
        /// report, then redraws. The method returns before doing anything, including base.UpdateIU,
        /// in design mode.
        /// </summary>
        public override void UpdateIU()
        {
            if (Parametre.Params.DesignMode)
                return;

            base.UpdateIU();
            if (_CurrentReport != null)
                _CurrentReport.UserParam = Parametre.CurrentUser.Params;

            if(printPreview != null)
            {
                // The formatter or its base report can still be null before the first render, so
                // both are checked before the parameters are assigned.
                if (printPreview.Formater != null && printPreview.Formater.BaseReport != null)
                    printPreview.Formater.BaseReport.UserParams = Parametre.CurrentUser.Params;

                this.RefreshAllPages();
            }

        }

        /// <summary>
        /// Opens the report chooser, which shares the main filter component. The report it returns
        /// is loaded only when the dialog result is OK and a report was actually chosen.
        /// </summary>
        public void ChooseEdition()
        {
            ReportConfig ConfigManager = new ReportConfig(this.FilterMainComponent);
            ConfigManager.Owner = this;
            ConfigManager.ShowOwned();
            ConfigManager.ApresParentReactive +=
                (Source, args) =>
                {
                    if (ConfigManager.DialogResult == DialogResult.OK)
                    {
                        if (ConfigManager.Report != null)
                        {
                            this.LoadReport(ConfigManager.Report);
                        }
                    }
                };
        }

        /// <summary>
        /// The old dataset is dropped first, so the toggles and the graph do not act on stale data
        /// while the new report loads. The report travels to ReportLoaded as the task's
        /// ContextData.
        /// </summary>
        public void LoadReport(ManagedReports.ManagedReport Report)
        {
            _CurrentDataSet = null;
            DesignProgress.Traitment reportLoader = GetLoadTraitment(Report);
            reportLoader.TraitmentComplete += new DesignProgress.Traitment.TraitmentCompleteEventHandler(ReportLoaded);
            reportLoader.BeginExecute(this);
        }

        /// <summary>
        /// When the load task reports an exception, nothing changes: the previous report stays
        /// current and the buttons keep their state.
        /// </summary>
        private void ReportLoaded(DesignProgress.Traitment Source, Exception ex, ref bool ExHandled)
        {
            if (ex == null)
            {
                // GetLoadTraitment stored the report in ContextData, and it is read back from
                // there.
                _CurrentReport = ((DesignProgress.Traitment)Source).ContextData as ManagedReports.ManagedReport;

                if (_StartReportBasicXML != null)
                    _CurrentReport.Parametres.EditionBasicFilters = _StartReportBasicXML;

                if (_StartRestrictQuarantines) 
                    _CurrentReport.Parametres.EMOptions |= ManagedReports.Constantes.EMEditionOptions.RQ;

                // The main filter component is attached before InitializeElements and before the
                // lists are bound, so the elements are built against the user's current filter.
                _CurrentReport.SetFilters(this.FilterMainComponent);

                _CurrentReport.InitializeElements();
                // The lists are rebuilt after InitializeElements because BindElementsLists skips
                // any element whose TemplateElement is still null.
                BindElementsLists();

                if (this.AfterFirstReportLoad != null)
                {
                    AfterFirstReportLoadEventArgs e = new AfterFirstReportLoadEventArgs();
                    e.Report = _CurrentReport;

                    this.AfterFirstReportLoad(this, e);
                    this.AfterFirstReportLoad = null;
                }

                _StartReportUID = null;
                _StartReportBasicXML = null;

                // The report is computed right away, even when it defines no columns, levels or
                // details. The configuration window opens after the computation has been started.
                RecomputeCurrentReport();

                // With all three collections empty, the configuration window opens on this report.
                // Its result comes back through Configurator_ApresParentReactive and Execute.
                if (_CurrentReport.Parametres.Columns.Count == 0 
                    && _CurrentReport.Parametres.Levels.Count == 0 
                    && _CurrentReport.Parametres.Details.Count == 0)
                {    //Si rien n'est défini, on ouvre la fenêtre des paramètres par défaut pour laisser à l'utilisateur le soin de choisir lui-même
                    ReportConfig configurator = new ReportConfig(_CurrentReport, this.FilterMainComponent);
                    configurator.Owner = this;
                    configurator.ApresParentReactive += new EventHandler(Configurator_ApresParentReactive);
                    configurator.ShowOwned();
                }

                GestionDisabled(true);
            }
        }

        private void vMenuItemRecompute_Click(object sender, EventArgs e)
        {
            RecomputeCurrentReport();
        }

        /// <summary>
        /// Does nothing while no report is loaded. When GestionMonnaie returns true, it has already
        /// started a computation by selecting the first money, so returning here avoids a second,
        /// duplicate run.
        /// </summary>
        public void RecomputeCurrentReport()
        {
            if (_CurrentReport == null)
                return;

            if (GestionMonnaie())
                return;

            RecomputeCurrentReportWithGestionMonnaieOK();
        }

        /// <summary>
        /// Builds the computation task with the formatter's culture and the formatter itself as the
        /// render target. The money is passed only when the combo box is visible and holds a valid
        /// selection; otherwise Monnaie is null.
        /// </summary>
        private void RecomputeCurrentReportWithGestionMonnaieOK()
        {    
            if (_CurrentReport != null)
            {
                DesignProgress.Traitment readerData = GetComputationTraitment(_ReportFormater.RenderCulture, _CurrentReport, _ReportFormater);

                // ContextData is the MngReportArgs created in GetComputationTraitment, so setting
                // Monnaie here happens before the task runs.
                ManagedReports.ManagedReport.MngReportArgs IEArgs = (ManagedReports.ManagedReport.MngReportArgs)readerData.ContextData;
                if (this.vComboBoxMonnaie.Visible
                    && vComboBoxMonnaie.SelectedIndex >= 0
                    && vComboBoxMonnaie.SelectedIndex < vComboBoxMonnaie.Items.Count
                    && vComboBoxMonnaie.SelectedItem != null)
                    IEArgs.Monnaie = (InfosReaders.InfosMonnaie)vComboBoxMonnaie.SelectedItem;
                else
                    IEArgs.Monnaie = null;

                readerData.TraitmentComplete += new DesignProgress.Traitment.TraitmentCompleteEventHandler(CurrentReportComputed);
                readerData.BeginExecute(this);
            }
        }

        /// <summary>
        /// On success, this stores the dataset from ContextReturnData, applies the menu toggles,
        /// rebinds the preview and redraws. On a MultiMoneyReportException while the combo box is
        /// hidden, the exception is marked handled and GestionMonnaie shows the combo box;
        /// selecting its first entry starts a new computation.
        /// </summary>
        private void CurrentReportComputed(DesignProgress.Traitment Source, Exception ex, ref bool ExHandled)
        {
            if (ex == null)
            {
                _CurrentDataSet = ((DesignProgress.Traitment)Source).ContextReturnData as VReport.ReportDatas.DataSet;
                // The render options are applied before the preview redraws, so the first display
                // already reflects the three menu checks.
                this.ApplyRenderOptions();

                printPreview.Formater = _ReportFormater;
                this.RefreshAllPages();
            }
            else
                if (ex is ManagedReports.MultiMoneyReportException)
                {
                    if (this.vComboBoxMonnaie.Visible == false)
                    {
                        ExHandled = true;
                        GestionMonnaie();
                    }
                }
        }

        /// <summary>
        /// Syncs each changed column's Visible flag with its checkbox. A column whose template
        /// lacks rights is forced back to unchecked. Only a redraw follows, with no recompute,
        /// after AssureComparativeColumnsAreGood has adjusted the comparative columns.
        /// </summary>
        private void bListViewColumns_EvCheckBoxChange(object sender, EventArgsCheckBox e)
        {
            ManagedReports.Params.EMEditionColumn elem; 

            foreach (BListViewItem item in e.Items)
            {
                elem = GetColumnElement(item);
                if (elem.TemplateElement.RightsAreOKAY)
                {
                    if (item.data[0].Check == CheckState.Checked)
                        elem.Visible = true;
                    else
                        elem.Visible = false;
                }
                else
                    item.data[0].Check = CheckState.Unchecked;
            }

            _CurrentReport.AssureComparativeColumnsAreGood();
            RefreshAllPages();
        }

        /// <summary>
        /// Level visibility affects the totals, so a change goes through Execute with
        /// NeedRecompute, which rebinds all three lists and computes again.
        /// </summary>
        private void bListViewLevels_EvCheckBoxChange(object sender, EventArgsCheckBox e)
        {
            ManagedReports.Params.EMEditionLevel elem; 

            foreach (BListViewItem item in e.Items)
            {
                elem = GetLevelElement(item);
                if (elem.TemplateElement.RightsAreOKAY)
                {
                    if (item.data[0].Check == CheckState.Checked)
                        elem.Visible = true;
                    else
                        elem.Visible = false;
                }
                else
                    item.data[0].Check = CheckState.Unchecked;
            }

            this.Execute(ReportConfig.ReportNeeds.NeedRecompute);
        }

        /// <summary>
        /// Walks every item in the details list, not only the changed ones, syncing each element's
        /// Visible flag with its checkbox before recomputing through Execute.
        /// </summary>
        private void bListViewDetails_EvCheckBoxChange(object sender, EventArgsCheckBox e)
        {
            ManagedReports.Params.EMEditionDetail elem; 

            foreach (BListViewItem item in bListViewDetails.Items)
            {
                elem = GetDetailElement(item);
                if (elem.TemplateElement.RightsAreOKAY)
                {
                    if (item.data[0].Check == CheckState.Checked)
                        elem.Visible = true;
                    else
                        elem.Visible = false;
                }
                else
                    item.data[0].Check = CheckState.Unchecked;
            }

            this.Execute(ReportConfig.ReportNeeds.NeedRecompute);
        }

        /// <summary>
        /// Only a permitted element can show as checked: its checkbox mirrors Checked and every
        /// cell is drawn Normal. A refused element is always unchecked, with every cell drawn
        /// Barre.
        /// </summary>
        private void ApplyRights(BListViewItem Item, bool Permit, bool Checked)
        {
            if (Permit == true)
            {
                if (Checked == true)
                    Item.data[0].Check = CheckState.Checked;
                else
                    Item.data[0].Check = CheckState.Unchecked;

                for (int i = 0; i < Item.data.Length; i++)
                    Item.data[i].Apparence = Apparence.Normal;
            }
            else
            {
                Item.data[0].Check = CheckState.Unchecked;

                for (int i = 0; i < Item.data.Length; i++)
                    Item.data[i].Apparence = Apparence.Barre;
            }
        }
        #endregion

        #region Loading and Working
        /// <summary>
        /// Clears the three lists and refills them from the report's Parametres, skipping any
        /// element without a TemplateElement. The last module of each item holds the element
        /// itself, and GetColumnElement, GetLevelElement and GetDetailElement read it back from
        /// there.
        /// </summary>
        private void BindElementsLists()
        {
            try
            {
                // Layout is suspended on all three lists during the refill. The finally block
                // resumes it even if building an item throws.
                bListViewColumns.SuspendLayout();
                bListViewDetails.SuspendLayout();
                bListViewLevels.SuspendLayout();

                bListViewColumns.Items.Clear();
                bListViewDetails.Items.Clear();
                bListViewLevels.Items.Clear();

                BListViewItem item;
                foreach (ManagedReports.Params.EMEditionColumn element in _CurrentReport.Parametres.Columns)
                {
                    if (element.TemplateElement != null)
                    {
                        // Five modules in order: the element, then name, legend, bracketed class
                        // description, and the element again. The final module must stay the
                        // element, because the Get*Element methods read data[Length - 1].
                        item = new BListViewItem(
                            new BListViewModule(element),
                            new BListViewModule(element.TemplateElement.Name.ToString()),
                            new BListViewModule(element.TemplateElement.Legend.ToString()),
                            new BListViewModule("[" + TemplateObjet.EnumDescription.ReturnDescription(element.TemplateElement.ElementClass) + "]"),
                            new BListViewModule(element));
                        ApplyRights(item, element.TemplateElement.RightsAreOKAY, element.Visible);

                        bListViewColumns.Items.Add(item);
                    }
                }

                BListViewItem itemLevel;
                foreach (ManagedReports.Params.EMEditionLevel element in _CurrentReport.Parametres.Levels)
                {
                    if (element.TemplateElement != null)
                    {
                        // Levels and details show their title in the first, checkbox cell, whereas
                        // columns put the element object itself there.
                        itemLevel = new BListViewItem(
                            new BListViewModule(element.GetTitle().ToString()),
                            new BListViewModule(element.TemplateElement.Name.ToString()),
                            new BListViewModule(element.TemplateElement.Legend.ToString()),
                            new BListViewModule("[" + TemplateObjet.EnumDescription.ReturnDescription(element.TemplateElement.ElementClass) + "]"),
                            new BListViewModule(element));
                        this.ApplyRights(itemLevel, element.TemplateElement.RightsAreOKAY, element.Visible);

                        bListViewLevels.Items.Add(itemLevel);
                    }
                }

                BListViewItem itemDetail;
                foreach (ManagedReports.Params.EMEditionDetail element in _CurrentReport.Parametres.Details)
                {
                    if (element.TemplateElement != null)
                    {
                        itemDetail = new BListViewItem(
                            new BListViewModule(element.GetTitle().ToString()),
                            new BListViewModule(element.TemplateElement.Name.ToString()),
                            new BListViewModule(element.TemplateElement.Legend.ToString()),
                            new BListViewModule("[" + TemplateObjet.EnumDescription.ReturnDescription(element.TemplateElement.ElementClass) + "]"),
                            new BListViewModule(element));
                        this.ApplyRights(itemDetail, element.TemplateElement.RightsAreOKAY, element.Visible);

                        bListViewDetails.Items.Add(itemDetail);
                    }
                }
            }
            finally
            {
                bListViewLevels.ResumeLayout();
                bListViewDetails.ResumeLayout();
                bListViewColumns.ResumeLayout();
            }
        }

        /// <summary>
        /// Sets or clears three bits of the dataset's report Options from the menu checks, and
        /// returns when there is no dataset. For example, Options = Legends|Filters with Filters
        /// unchecked gives Options &amp; ~Filters = Legends.
        /// </summary>
        private void ApplyRenderOptions()
        {
            if (_CurrentDataSet == null)
                return;

            if (vMenuItemLegends.Checked)
                _CurrentDataSet.Report.Options |= VReport.Constantes.ReportOptions.Legends;
            else
                _CurrentDataSet.Report.Options &= ~VReport.Constantes.ReportOptions.Legends;

            if (vMenuItemFilters.Checked)
                _CurrentDataSet.Report.Options |= VReport.Constantes.ReportOptions.Filters;
            else
                _CurrentDataSet.Report.Options &= ~VReport.Constantes.ReportOptions.Filters;

            if (vMenuItemNoEmptyLines.Checked)
                _CurrentDataSet.Report.Options |= VReport.Constantes.ReportOptions.ClearEmptyLines;
            else
                _CurrentDataSet.Report.Options &= ~VReport.Constantes.ReportOptions.ClearEmptyLines;
        }
        #endregion

        #region Click button
        /// <summary>
        /// Does nothing until a dataset exists. The formatter culture's two-letter language is
        /// compared with the report's RenderCulture, which GetComputationTraitment set; for
        /// example, 'fr' against 'en' recomputes, while equal languages only redraw the preview.
        /// </summary>
        private void avLangageSortie_SelectedCultureChanged(RenraLix.AvLangage Source, System.Globalization.CultureInfo CultureSelected)
        {
            if (_CurrentDataSet != null)
            {
                _CurrentDataSet.ChangeCulture(CultureSelected);
                if (_ReportFormater.RenderCulture.TwoLetterISOLanguageName != _CurrentReport.RenderCulture.TwoLetterISOLanguageName )
                {
                    RecomputeCurrentReport(); 
                }
                else
                {
                    printPreview.InvalidatePreview();
                }           
            }
        }
	
        /// <summary>
        /// Invalidates the preview and then rebuilds the graph between BeginGraph and EndGraph.
        /// Graph options are always Legends, ChartPerDimension and ChartPerLevel, whatever the menu
        /// says. Errors are logged rather than rethrown, and EndGraph runs in the finally block
        /// either way.
        /// </summary>
        private void RefreshAllPages()
        {
            printPreview.InvalidatePreview();
            statistiques.BeginGraph();
            try
            {
                if (_CurrentReport != null)
                    _CurrentReport.MakeSyntheticGraph(_CurrentDataSet, this.statistiques.Stat, VReport.Constantes.ReportOptions.Legends
                                                                                                | VReport.Constantes.ReportOptions.ChartPerDimension
                                                                                                | VReport.Constantes.ReportOptions.ChartPerLevel);
                else
                    statistiques.Stat.Clear();
            }
            catch (Exception ex)
            {
                logger.RensarenLogs.logs.AddError(new Exception(LoadResources.LoadPack.Translate("Erreur à la construction du graphique !"), ex));
            }
            finally
            {
                statistiques.EndGraph();
            }
        }
	
        /// <summary>
        /// The check flips only once data exists, so before the first computation clicking leaves
        /// the menu unchanged. The change is applied by a redraw alone, without recomputing.
        /// </summary>
        private void vMenuItemNoEmptyLines_Click(object sender, EventArgs e)
        {
            if (_CurrentDataSet != null)
            {
                (sender as MelnoBex.VMenuItem).Checked = !(sender as MelnoBex.VMenuItem).Checked;
                ApplyRenderOptions();
                printPreview.InvalidatePreview();
            }
        }

        /// <summary>
        /// Same pattern as the empty-lines toggle: the check flips only when a dataset exists, and
        /// the change is applied by a redraw.
        /// </summary>
        private void vMenuItemFilters_Click(object sender, EventArgs e)
        {
            if (_CurrentDataSet != null)
            {
                (sender as MelnoBex.VMenuItem).Checked = !(sender as MelnoBex.VMenuItem).Checked;
                ApplyRenderOptions();
                printPreview.InvalidatePreview();
            }
        }

        private void vMenuItemLineMode_Click(object sender, EventArgs e)
        {
            if (_CurrentDataSet != null)
            {
                (sender as MelnoBex.VMenuItem).Checked = !(sender as MelnoBex.VMenuItem).Checked;
                ApplyRenderOptions();
                printPreview.InvalidatePreview();
            }
        }

        /// <summary>
        /// The legends toggle follows the same pattern and changes only the Legends bit through
        /// ApplyRenderOptions.
        /// </summary>
        private void vMenuItemLegends_Click(object sender, EventArgs e)
        {
            if (_CurrentDataSet != null)
            {
                (sender as MelnoBex.VMenuItem).Checked = !(sender as MelnoBex.VMenuItem).Checked;
                ApplyRenderOptions();
                printPreview.InvalidatePreview();
            }
        }	
	
        private void ReflectPage()
        {
            try
            {
                this.SuspendLayout();
                if (_CurrentDataSet != null && _CurrentReport != null && printPreview.Formater != null)
                {
                    vLabelNoPage.Enabled  = true;
                    vNumericUpDownNoPage.Enabled = true;

                    if (printPreview.CurrentPage < 1)
                    {
                        vButtonPageBack.Enabled = false;
                        vButtonPageStart.Enabled = false;
                    }
                    else
                    {
                        vButtonPageBack.Enabled = true;
                        vButtonPageStart.Enabled = true;
                    }

                    if (printPreview.CurrentPage == printPreview.LengthPage - 1)
                    {
                        vButtonPageEnd.Enabled = false;
                        vButtonPageNext.Enabled = false;
                    }
                    else
                    {
                        vButtonPageEnd.Enabled = true;
                        vButtonPageNext.Enabled = true;
                    }
                }
                else
                {
                    vButtonPageBack.Enabled = false;
                    vButtonPageEnd.Enabled = false;
                    vButtonPageNext.Enabled = false;
                    vButtonPageStart.Enabled = false;
                    vLabelNoPage.Enabled = false;
                    vNumericUpDownNoPage.Enabled = false;
                }
            }
            finally
            {
                this.ResumeLayout();
            }

        }

        /// <summary>
        /// SetToPage takes a 0-based page index, so page 0 is the first page.
        /// </summary>
        private void vButtonPageStart_Click(object sender, EventArgs e)
        {
            printPreview.SetToPage(0);
        }

        private void vButtonPageBack_Click(object sender, EventArgs e)
        {
            printPreview.SetToPage(printPreview.CurrentPage - 1);
        }

        private void vButtonPageNext_Click(object sender, EventArgs e)
        {
            printPreview.SetToPage(printPreview.CurrentPage + 1);
        }

        private void vButtonPageEnd_Click(object sender, EventArgs e)
        {
            // With LengthPage = 5, the last page has index 4.
            printPreview.SetToPage(printPreview.LengthPage - 1);
        }

        /// <summary>
        /// The spinner is 1-based (its minimum is 1), while the preview is 0-based; a typed 3 moves
        /// to index 2. printPreview_ChangeCurrentPage converts in the opposite direction.
        /// </summary>
        private void vNumericUpDownNoPage_ValueChanged(object sender, EventArgs e)
        {
            printPreview.SetToPage(vNumericUpDownNoPage.ValueInt - 1);
        }

        private void printPreview_AfterRefresh(object sender, EventArgs e)
        {
            // Shows the total page count next to the spinner, for example "/ 12".
            vLabelNoPage.Text = "/ " + printPreview.LengthPage.ToString();
        }

        private void printPreview_ChangeCurrentPage(object sender, EventArgs e)
        {
            vNumericUpDownNoPage.ValueInt = printPreview.CurrentPage + 1;
        }

        private void vButtonOpt_Click(object sender, EventArgs e)
        {
            // Opens the preview's options menu anchored at the top-left corner of the Options
            // button.
            printPreview.ShowMenuOptions(this.vButtonOpt, new System.Drawing.Point(0, 0));
        }
        
        private void vButtonPanelRetractor_Click(object sender, EventArgs e)
        {
            // Shows or hides the right-hand side panel with the three lists.
            // ReportBuilder_AvantSauvegardXml saves this state.
            vSplitContainer1.Panel2Collapsed = !vSplitContainer1.Panel2Collapsed;
        }
        
        /// <summary>
        /// Enables or disables only these six controls. Page navigation, zoom, Options and Close
        /// are not affected.
        /// </summary>
        private void GestionDisabled(bool Enabled)
        {
            try
            {
                this.SuspendLayout();
                vBFiltres.Enabled = Enabled;
                vButtonExport.Enabled = Enabled;
                vButtonImpr.Enabled = Enabled;
                vButtonSort.Enabled = Enabled;
                vCheckBoxTGN.Enabled = Enabled;
                avLangageSortie.Enabled = Enabled;
            }
            finally
            {
                this.ResumeLayout();
            }
        }

        private void vButtonOut_Click(object sender, EventArgs e)
        {
            this.printPreview.ZoomOut();
        }

        private void vButtonZoomIn_Click(object sender, EventArgs e)
        {
            this.printPreview.ZoomIn();
        }

        /// <summary>
        /// Set while an explain task is running, so repeated presses of the * key start only one
        /// task. The completion handler resets it.
        /// </summary>
        private bool _LoadingExplainWindow = false;
        /// <summary>
        /// Handles Print, numeric-pad minus, plus and multiply before normal key routing. Returning
        /// true stops any further handling of those keys.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Print:
                    this.printPreview.AskPrint();
                    return true;

                case Keys.Subtract:
                    this.printPreview.ZoomOut();
                    return true;

                case Keys.Add:
                    this.printPreview.ZoomIn();
                    return true;

                case Keys.Multiply:
                    if (_LoadingExplainWindow)
                        return true;
                    _LoadingExplainWindow = true;

                    // debug is captured by both lambdas: the task procedure fills it, and the
                    // completion handler passes it to the window. That handler runs even after an
                    // error, in which case debug stays null.
                    ExplainWindow explainWindow = new ExplainWindow();
                    QueryPlanDebugger debug = null;
                    DesignProgress.Traitment trExplain = new DesignProgress.Traitment();
                    trExplain.TraitmentProc += new DesignProgress.Traitment.TraitmentEventHandler(
                        (DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats) =>
                        {
                            debug = this._CurrentReport.Explain(Source);
                        });
                    trExplain.TraitmentComplete += new DesignProgress.Traitment.TraitmentCompleteEventHandler(
                        (DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled) =>
                        {
                            explainWindow.Explainations = debug;
                            explainWindow.ShowOwned(this);
                            _LoadingExplainWindow = false;
                        });
                    trExplain.BeginExecute(this);

                    return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Reads the element from the item's last module. The as-cast yields null when that module
        /// holds another element type.
        /// </summary>
        private ManagedReports.Params.EMEditionColumn GetColumnElement(BListViewItem Item)
        {
            return Item.data[Item.data.Length - 1].donnee as ManagedReports.Params.EMEditionColumn;
        }

        private ManagedReports.Params.EMEditionLevel GetLevelElement(BListViewItem Item)
        {
            return Item.data[Item.data.Length - 1].donnee as ManagedReports.Params.EMEditionLevel;
        }

        private ManagedReports.Params.EMEditionDetail GetDetailElement(BListViewItem Item)
        {
            return Item.data[Item.data.Length - 1].donnee as ManagedReports.Params.EMEditionDetail;
        }

        private void vButtonImpr_Click(object sender, EventArgs e)
        {
            printPreview.AskPrint();
        }

        /// <summary>
        /// Before its menu is shown, the comparative filter is aligned with the main filter's
        /// extraction and restricted to the main filter's SQL query, so its choices follow the main
        /// filter.
        /// </summary>
        private void vBFilterComparative_BeforeDisplayMenu(object sender, EventArgs e)
        {
            FilterComparatifComponent.MakeSameExtractionThan(this.FilterMainComponent);
            FilterComparatifComponent.FilterQuery(FilterMainComponent.FilteredSQLQuery);
            vBFilterComparative.RefreshMenu();
        }

        /// <summary>
        /// An empty XMLFilter means no comparative filter, so null is passed. The report recomputes
        /// only when it reports FilterChanged.
        /// </summary>
        private void vBFilterComparative_SelectedFilter(object sender, EventArgs e)
        {
            if (_CurrentReport != null)
            {
                this.FilterMainComponent.Invalidate();
                if (FilterComparatifComponent.XMLFilter != "")
                    _CurrentReport.SetComparativeFilters(FilterComparatifComponent);
                else
                    _CurrentReport.SetComparativeFilters(null);

                if (_CurrentReport.FilterChanged)
                    RecomputeCurrentReport();
            }
        }

        private void vBFiltres_SelectedFilter(object sender, EventArgs e)
        {
            // A recompute is started only when the main filter actually changed the report's
            // filters.
            if (_CurrentReport != null && _CurrentReport.FilterChanged)
                RecomputeCurrentReport();
        }
        
        /// <summary>
        /// Rebuilds the "load another analysis" submenu. It first adds the entry that opens the
        /// chooser panel; when the categoriser raises LoadListDone, a separator and the category
        /// tree built from its Root are appended. Picking an analysis loads it.
        /// </summary>
        private void RefreshEditions()
        {
            this.vMenuItemChange.MenuItems.Clear();

            MelnoBex.VMenuItem panel = new MelnoBex.VMenuItem(LoadResources.LoadPack.Translate("Choisir dans le panneau..."));
            panel.Click += new EventHandler(MenuItemChoosePanel_Click);
            vMenuItemChange.MenuItems.Add(panel);

            MReportDesigner.Manager.CategoriseurAnalyses categoriseur = new MReportDesigner.Manager.CategoriseurAnalyses();
            categoriseur.Parent = this;

            categoriseur.SelectedReport +=
                (Source, Args) =>
                {
                    this.LoadReport(Args.SelectedReport);
                };

            categoriseur.LoadListDone +=
                (Source, Args) =>
                {
                    this.vMenuItemChange.MenuItems.Add(new MelnoBex.VMenuItem("-"));
                    this.vMenuItemChange.MenuItems.AddRange(categoriseur.ConstructItemMenusForCategoryPath(categoriseur.Root));
                };

            categoriseur.LoadAnalyses();
        }

        private void MenuItemChoosePanel_Click(object sender, EventArgs e)
        {
            this.ChooseEdition();
        }

        #endregion

        private void vBAnalyses_Click(object sender, EventArgs e)
        {
            Control ctrl = sender as Control;
            // The analyses menu opens just below the button that was clicked.
            vContextMenuAnalyse.Show(ctrl, new System.Drawing.Point(0, ctrl.Height));
        }

        /// <summary>
        /// Renumbers Order from 1 in the list's on-screen order. For example, after dragging, A(1)
        /// C(3) B(2) becomes A=1, C=2, B=3, so modified is true. Only then is the column collection
        /// re-sorted and the dataset's columns rearranged, without recomputing.
        /// </summary>
        private void listDragDropperCol_DragDropCompletedSuccessfully(object sender, DragEventArgs e)
        {
            bool modified = false;
            int test = 1;
            int testO;
            foreach (BListViewItem Bitem in bListViewColumns.Items)
            {
                testO = test++;
                if (GetColumnElement(Bitem).Order != testO)
                    modified = true;
                GetColumnElement(Bitem).Order = testO;
            }

            if (modified)
            {
                this._CurrentReport.Parametres.Columns.Sort(ManagedReports.Params.EMEditionColumn.SortByOrder);
                this._CurrentDataSet.ReOrganizeColumns();
                this.RefreshAllPages();
            }
        }

        /// <summary>
        /// Same renumbering for levels. A new level order changes how rows are grouped, so the
        /// report is recomputed instead of only rearranged.
        /// </summary>
        private void listDragDropperLevels_DragDropCompletedSuccessfully(object sender, DragEventArgs e)
        {
            bool modified = false;
            int test = 1;
            int testO;
            foreach (BListViewItem Bitem in bListViewLevels.Items)
            {
                testO = test++;
                if (GetLevelElement(Bitem).Order != testO)
                    modified = true;
                GetLevelElement(Bitem).Order = testO;
            }

            if (modified)
            {
                this._CurrentReport.Parametres.Levels.Sort(ManagedReports.Params.EMEditionLevel.SortByOrder);
                this.RecomputeCurrentReport();
            }
        }

        /// <summary>
        /// Details are renumbered and sorted in the same way and, like levels, trigger a full
        /// recompute.
        /// </summary>
        private void listDragDropperDetails_DragDropCompletedSuccessfully(object sender, DragEventArgs e)
        {
            bool modified = false;
            int test = 1;
            int testO;
            foreach (BListViewItem Bitem in bListViewDetails.Items)
            {
                testO = test++;
                if (GetDetailElement(Bitem).Order != testO)
                    modified = true;
                GetDetailElement(Bitem).Order = testO;
            }

            if (modified)
            {
                this._CurrentReport.Parametres.Details.Sort(ManagedReports.Params.EMEditionDetail.SortByOrder);
                this.RecomputeCurrentReport();
            }
        }

        private void vMenuItemConfig_Click(object sender, EventArgs e)
        {
            // The printer's orientation is copied into the report first, so the configuration
            // window starts from the current page setting.
            this.LookLandscape();

            ReportConfig configurator = new ReportConfig(_CurrentReport, this.FilterMainComponent);
            configurator.Owner = this;
            configurator.ExtractComponent = this.FilterMainComponent;
            configurator.ApresParentReactive += new EventHandler(Configurator_ApresParentReactive);
            configurator.ShowOwned();

        }

        private void Configurator_ApresParentReactive(object sender, EventArgs e)
        {
            // Turns the flags chosen in the configuration window into the matching reload, refresh
            // or recompute.
            this.Execute((sender as ReportConfig).ConfigurationResult);
        }

        /// <summary>
        /// ComputionMethod is a bit set. NeedRefreshEditionsList is handled on its own. NeedRecompute
        /// wins over NeedRefresh and NeedReload, and NeedRefresh wins over
        /// NeedReload.
        /// </summary>
        public void Execute(ReportConfig.ReportNeeds ComputionMethod)
        {
            // Each test masks one flag and checks for a non-zero result. With
            // NeedRefreshEditionsList|NeedRefresh, for example, the menu is rebuilt and then the
            // refresh branch runs.
            if ((((int)ComputionMethod) & (int)ReportConfig.ReportNeeds.NeedRefreshEditionsList) > 0)
                RefreshEditions();

            if ((((int)ComputionMethod) & (int)ReportConfig.ReportNeeds.NeedRecompute) > 0)
            {
                this.BindElementsLists();
                RecomputeCurrentReport();
            }
            else
            {
                if ((((int)ComputionMethod) & (int)ReportConfig.ReportNeeds.NeedRefresh) > 0)
                {
                    // The refresh path rebuilds the elements and options on the existing data
                    // without computing again. NeedRefreshConditions is honored only here, and
                    // only when a dataset exists.
                    _CurrentReport.InitializeElements();
                    _CurrentReport.RefreshOptions();

                    if ((((int)ComputionMethod) & (int)ReportConfig.ReportNeeds.NeedRefreshConditions) > 0
                        && _CurrentDataSet != null)
                        _CurrentDataSet.RefreshConditions();

                    this.BindElementsLists();
                    _CurrentReport.AssureComparativeColumnsAreGood();
                    this.RefreshAllPages();
                }
                else
                    if ((((int)ComputionMethod) & (int)ReportConfig.ReportNeeds.NeedReload) > 0)
                    {
                        // Reloading runs the full LoadReport path on the same report, which clears
                        // the dataset and then recomputes in ReportLoaded.
                        LoadReport(_CurrentReport);
                    }
            }
        }

        /// <summary>
        /// Acts only on a valid selection whose template element exists and has rights. An open
        /// window receives the new element; otherwise a new owned window is created, with its
        /// Closed and PropertiesSetted events hooked up.
        /// </summary>
        private void BindElementProperties(Listes.BListView List)
        {
            ManagedReports.Params.EMEditionElement Element = null;
            if (List.Selected >= 0 && List.Selected < List.Items.Count)
                Element = List.Items[List.Selected].data[List.Items[List.Selected].data.Length - 1].donnee as ManagedReports.Params.EMEditionElement;

            if (Element != null)
            {
                ManagedReports.Elements.EMElement TemplateElement = Element.GetTemplateElement();
                if (TemplateElement != null && TemplateElement.RightsAreOKAY)
                {
                    if (this.ElementPropertiesWindow != null)
                    {
                        this.ElementPropertiesWindow.PublishDatas(
                                                                    _CurrentReport.Parametres,
                                                                    Element);
                    }
                    else
                    {
                        this.ElementPropertiesWindow = new SetElementProperties(
                                                                        _CurrentReport.ElementsCollection,
                                                                        _CurrentReport.Parametres,
                                                                        Element);
                        this.ElementPropertiesWindow.Owner = this;

                        this.ElementPropertiesWindow.Closed += new EventHandler(ElementPropertiesWindow_Closed);
                        this.ElementPropertiesWindow.PropertiesSetted 
                            += new SetElementProperties.PropertiesSettedEventHandler(ElementPropertiesWindow_PropertiesSetted);

                        this.ElementPropertiesWindow.Show();
                    }
                }
            }
        }

        private void ElementPropertiesWindow_PropertiesSetted(SetElementProperties PropertiesSetter, ReportConfig.ReportNeeds NeededRecompution)
        {
            // Changes made in the properties window reuse the same Execute dispatch as the
            // configuration window.
            Execute(NeededRecompution);
        }

        private void ElementPropertiesWindow_Closed(object sender, EventArgs e)
        {
            // Forgetting the window lets the next double-click create a new one instead of
            // updating a closed one.
            this.ElementPropertiesWindow = null;
        }

        /// <summary>
        /// Picks the browse-menu item that belongs to the sending list. The item is enabled for a
        /// valid selection, and an open properties window follows that selection.
        /// </summary>
        private void bList_SelectedIndexChanged(object sender, EventArgs e)
        {
            Listes.BListView list = sender as Listes.BListView;

            MelnoBex.VMenuItem detailLibs = null;

            if (list == this.bListViewColumns)
                detailLibs = _MenuItemColumnLibs;
            else if (list == this.bListViewDetails)
                detailLibs = _MenuItemDetailLibs;
            else if (list == this.bListViewLevels)
                    detailLibs = _MenuItemLevelLibs;

            if (detailLibs != null && list.Selected >= 0 && list.Selected < list.Items.Count)
            {
                detailLibs.Enabled = true;

                if (this.ElementPropertiesWindow != null)
                    this.BindElementProperties(list);
            }
            else
                detailLibs.Enabled = false;
        }

        private void bList_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking opens the properties window, or moves an already open window to the
            // clicked element.
            this.BindElementProperties(sender as Listes.BListView);
        }

        private void _MenuItemLevelLibs_Click(object sender, EventArgs e)
        {
            this.BindElementProperties(bListViewLevels);
        }

        private void _MenuItemDetailLibs_Click(object sender, EventArgs e)
        {
            this.BindElementProperties(bListViewDetails);
        }

        private void _MenuItemColumnLibs_Click(object sender, EventArgs e)
        {
            this.BindElementProperties(bListViewColumns);
        }

        private void vButtonTemplate1_Click(object sender, EventArgs e)
        {
            // The form's Close button; it is also the CancelButton, so Escape reaches the same
            // handler.
            this.Close();
        }

        private void printPreview_ChangePrinterProperties(object sender, EventArgs e)
        {
            // After the printer settings change, the orientation is copied into the report again.
            this.LookLandscape();
        }

        /// <summary>
        /// Copies the print document's default orientation into the report: landscape clears
        /// ModePortrait, and anything else sets it. Nothing happens unless a formatter, a report
        /// and a print document all exist.
        /// </summary>
        private void LookLandscape()
        {
            System.Drawing.Printing.PrintDocument px = this.printPreview.WindowsDocument;
            if (this.printPreview.Formater != null 
                && this._CurrentReport != null
                && px != null) //On recupére la propriéte de la fenêtre d'impression
            {
                if (px.DefaultPageSettings.Landscape)
                    _CurrentReport.Parametres.EMOptions &= ~ManagedReports.Constantes.EMEditionOptions.ModePortrait;
                else
                    _CurrentReport.Parametres.EMOptions |= ManagedReports.Constantes.EMEditionOptions.ModePortrait;
            }
        }

        private void vCheckBoxTGN_CheckedChanged(object sender, EventArgs e)
        {
            // Tells the preview whether to generate every page ahead of time, following the
            // checkbox.
            this.printPreview.PreGeneratePages = (sender as MelnoBex.VCheckBox).Checked;
        }

        /// <summary>
        /// Captures the main filter XML, the preview options and the side-panel state into
        /// ParamUser just before the base form writes its saved state.
        /// </summary>
        private void ReportBuilder_AvantSauvegardXml(object sender, EventArgs e)
        {
            SaveableOptions Save = new SaveableOptions();
            Save.XMLFilter = FilterMainComponent.XMLFilter;
            Save.OptionsPreview = this.printPreview.Options;

            Save.CollapsePanLateralDroit = this.vSplitContainer1.Panel2Collapsed;
            ParamUser = Save;
        }

        private void ReportBuilder_ApresLectureXml(object sender, EventArgs e)
        {
            SaveableOptions Save = (SaveableOptions)ParamUser;

            // An empty saved filter leaves the main filter component as it is, instead of clearing
            // it.
            if (Save.XMLFilter != "")
                FilterMainComponent.XMLFilter = Save.XMLFilter;

            this.printPreview.Options = Save.OptionsPreview;
            this.vSplitContainer1.Panel2Collapsed = Save.CollapsePanLateralDroit;
        }

        /// <summary>
        /// The state saved between sessions. XMLFilter defaults to empty and OptionsPreview to a
        /// fresh instance, so a default object restores the side panel as expanded.
        /// </summary>
        public class SaveableOptions
        {
            public string XMLFilter = "";
            #region Options
            public LienSGBDM.Impressions.VPreviewControl.SaveableOptions OptionsPreview = new LienSGBDM.Impressions.VPreviewControl.SaveableOptions();

            public bool CollapsePanLateralDroit;
            #endregion
        }

        /// <summary>
        /// Builds the export menu: PDF, CSV, then, after a separator, one entry for each TypeParam
        /// that the report can extract and whose plugin type exists. With no report the list stays
        /// empty and no menu appears.
        /// </summary>
        private void vButtonExport_Click(object sender, EventArgs e)
        {
            List<MelnoBex.VMenuItem> Items = new List<MelnoBex.VMenuItem>();
            if (this._CurrentReport != null)
            {
                #region Construction des entrées de menu !
                MelnoBex.VMenuItem train;

                train = new MelnoBex.VMenuItem(LoadResources.LoadPack.Translate("Fichier PDF"));
                train.Click += new EventHandler(menu_item_PDF_Click);
                Items.Add(train);

                train = new MelnoBex.VMenuItem(LoadResources.LoadPack.Translate("Fichier CSV"));
                train.Click += new EventHandler(menu_item_CSV_Click);
                Items.Add(train);

                List<MelnoBex.VMenuItem> ItemsPlugIns = new List<MelnoBex.VMenuItem>();
                foreach (TypeParam tp in Enum.GetValues(typeof(TypeParam)))
                {
                    if (this._CurrentReport.CanExtractToFilter(tp))
                    {
                        TypeParamConvertorAttribute tpca = (TypeParamConvertorAttribute)TemplateObjet.EnumDescription.ReturnAttribute(typeof(TypeParamConvertorAttribute), tp);
                        if (PlugIns.PluginManager.DefaultManager.TypeExists(tpca.Assembly, tpca.SActionName))
                        {
                            train = new MelnoBex.VMenuItem(TemplateObjet.EnumDescription.ReturnDescription(tp));
                            // The TypeParam rides in Tag, so the shared click handler knows which
                            // plugin to target.
                            train.Tag = tp;
                            train.Click += new EventHandler(menu_item_ExportVersTravaux_Click);
                            ItemsPlugIns.Add(train);
                        }
                    }
                }

                if (ItemsPlugIns.Count > 0)
                {
                    Items.AddRange(new MelnoBex.VMenuItem[] { new MelnoBex.VMenuItem("-") });
                    Items.AddRange(ItemsPlugIns);
                }
                #endregion
            }


            if (Items.Count > 0)
            {
                MelnoBex.VContextMenu Menu = new MelnoBex.VContextMenu();
                Menu.MenuItems.AddRange(Items.ToArray());

                Menu.Show(this.vButtonExport, new System.Drawing.Point(0, this.vButtonExport.Height));
            }
        }

        /// <summary>
        /// Runs the extraction as a progress task. ContextData carries the report and the chosen
        /// TypeParam; the procedure produces an XML filter string, and the completion handler hands
        /// that string to the plugin.
        /// </summary>
        private void menu_item_ExportVersTravaux_Click(object sender, EventArgs e)
        {
            DesignProgress.Traitment convertor = new DesignProgress.Traitment();
            object mParam = (sender as MelnoBex.VMenuItem).Tag;
            convertor.ContextData = new object[] { _CurrentReport, mParam };
            convertor.TraitmentProc += new DesignProgress.Traitment.TraitmentEventHandler(exportListeTravauxFilter_TraitmentProc);
            convertor.TraitmentComplete += new DesignProgress.Traitment.TraitmentCompleteEventHandler(exportListeTravauxFilter_TraitmentComplete);
            convertor.BeginExecute(this);
        }

        private void exportListeTravauxFilter_TraitmentComplete(DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error == null)
            {
                TypeParam tp = (TypeParam)(Source.ContextDatas as object[])[1];
                string TextReturn = (string)Source.ContextReturnData;

                TypeParamConvertorAttribute TypeConvertor = (TypeParamConvertorAttribute)TemplateObjet.EnumDescription.ReturnAttribute(typeof(TypeParamConvertorAttribute), tp);
                PlugIns.PluginSelectList.ISAction Action = PlugIns.PluginManager.DefaultManager.CreateInstance(
                                                                                                        TypeConvertor.Assembly,
                                                                                                        TypeConvertor.SActionName) as PlugIns.PluginSelectList.ISAction;

                // The plugin instance receives the extracted XML filter and is opened as a window
                // only if it is a Form.
                Action.ImporteXMLFilter(TextReturn);

                if (Action is Form)
                    ObnoTor.WindowsManager.Manager.Open(null, Action as Form);
            }
        }

        private void exportListeTravauxFilter_TraitmentProc(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
        {
            ManagedReport rep = (Source.ContextDatas as object[])[0] as ManagedReport;
            TypeParam tp = (TypeParam)(Source.ContextDatas as object[])[1];
            // When there is no current report, the task returns an empty string.
            string TextReturn = "";
            if (_CurrentReport != null)
            {
                TextReturn = rep.ExtractToXMLFilter(tp);
            }
            Source.ContextReturnData = TextReturn;
        }

        private void menu_item_PDF_Click(object sender, EventArgs e)
        {
            string filepath = this.printPreview.ChooseFileExport("pdf", LoadResources.LoadPack.Translate("Fichier Portable d'Adobe"));
            // An empty path from the file chooser skips the export.
            if (filepath != "")
                this.printPreview.ExportToPDF(filepath);
        }

        private void menu_item_CSV_Click(object sender, EventArgs e)
        {
            string filepath = this.printPreview.ChooseFileExport("csv", LoadResources.LoadPack.Translate("Fichier CSV"));
            if (filepath != "")
                this.printPreview.ExportToCSV(filepath);
        }

        /// <summary>
        /// Static, so callers outside this form can build the same load task. It declares two
        /// progress steps, stores the report in ContextData for ReportLoaded, and runs the report's
        /// own LoadReport as the work.
        /// </summary>
        public static DesignProgress.Traitment GetLoadTraitment(ManagedReports.ManagedReport Report)
        {
            DesignProgress.Traitment result = new DesignProgress.Traitment();
            result.Title = LoadResources.LoadPack.StringFormat("Initialisation de l'édition '{0}'",
                                                                                                Report.Parametres.Title);
            result.Stats.AddStep(new TemplateObjet.ProgressStep(LoadResources.LoadPack.Translate("Droits d'édition"), LoadResources.LoadPack.Translate("Le programme charge vos droits d'analyses...")));
            result.Stats.AddStep(new TemplateObjet.ProgressStep(LoadResources.LoadPack.Translate("Initialisation des éléments"), LoadResources.LoadPack.Translate("Le programme charge et calcul les briques de base nécessaires au calcul de l'édition...")));
            result.ContextData = Report;

            result.TraitmentProc += new DesignProgress.Traitment.TraitmentEventHandler(Report.LoadReport);

            return result;
        }

        /// <summary>
        /// Sets the report's RenderCulture before the steps are declared, so a later culture
        /// comparison sees the culture used here. ContextData is a MngReportArgs built from the
        /// formatters, and the caller may still set Monnaie on it before BeginExecute.
        /// </summary>
        public static DesignProgress.Traitment GetComputationTraitment(System.Globalization.CultureInfo Culture, ManagedReports.ManagedReport Report, params VReport.Formaters.VReportFormater[] Formaters)
        {
            Report.RenderCulture = Culture;

            DesignProgress.Traitment result = new DesignProgress.Traitment();
            result.Title = LoadResources.LoadPack.StringFormat("Calcul de «{0}»",
                                                                                    Report.Parametres.Title);
            ManagedReports.ManagedReport.StepsCompute(result, Culture, Formaters);
            // QuietTime is set to 10 on every computation task.
            result.QuietTime = 10;

            result.TraitmentProc += new DesignProgress.Traitment.TraitmentEventHandler(Report.Compute);

            ManagedReports.ManagedReport.MngReportArgs IEArgs = new ManagedReports.ManagedReport.MngReportArgs(Formaters);
            result.ContextData = IEArgs;

            return result;
        }

        private void vButtonSort_Click(object sender, EventArgs e)
        {
            MReportDesigner.Manager.SelectSorting sortParam = new MReportDesigner.Manager.SelectSorting();
            sortParam.ApresParentReactive += new EventHandler(sorting_win_ApresParentReactive);
            // The sorting window is filled from the report's element collection and current
            // parameters.
            sortParam.Populate(_CurrentReport.ElementsCollection, _CurrentReport.Parametres);
            sortParam.ShowOwned(this);
        }

        /// <summary>
        /// On OK, recomputes the sorting against the formatter's base report and then runs a task
        /// that re-sorts and re-renders. Without a report or a formatter, nothing happens.
        /// </summary>
        void sorting_win_ApresParentReactive(object sender, EventArgs e)
        {
            if (((ObnoTor.VForm)sender).DialogResult == DialogResult.OK && _CurrentReport != null && _ReportFormater != null)
            {
                _CurrentReport.RecomputeSorting(_ReportFormater.BaseReport);

                DesignProgress.Traitment resorted = new DesignProgress.Traitment();
                resorted.Title = LoadResources.LoadPack.Translate("Calcul du tri en cours...");
                resorted.TraitmentProc += new DesignProgress.Traitment.TraitmentEventHandler(Resort_TraitmentProc);
                resorted.TraitmentComplete += new DesignProgress.Traitment.TraitmentCompleteEventHandler(Resort_TraitmentComplete);

                resorted.BeginExecute(this);
            }
        }

        private void Resort_TraitmentProc(DesignProgress.Traitment Source, TemplateObjet.ProgressStats Stats)
        {
            // The data is re-sorted and rendered again through the formatter, with no full
            // computation.
            _ReportFormater.BaseDataSet.Resort(Source);
            _ReportFormater.Render(_ReportFormater.BaseDataSet);
        }

        private void Resort_TraitmentComplete(DesignProgress.Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            if (Error == null)
            {
                // After re-sorting, the dataset's columns are rearranged and the preview is
                // redrawn.
                _CurrentDataSet.ReOrganizeColumns();
                printPreview.InvalidatePreview();
            }
        }
        #region gestion de monnaie
        #region Reentrance
        /// <summary>
        /// Set while GestionMonnaie repopulates the combo box, so the selection changes it makes do
        /// not start computations.
        /// </summary>
        private bool _DisableReentranceMonnaie = false;
        private void vComboBoxMonnaie_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_DisableReentranceMonnaie)
                return;
            if (vComboBoxMonnaie.SelectedIndex >= 0 && vComboBoxMonnaie.SelectedIndex < vComboBoxMonnaie.Items.Count)
                RecomputeCurrentReportWithGestionMonnaieOK();
        }

        /// <summary>
        /// Returns true only when it has just revealed the combo box and selected the first money
        /// itself, which starts a computation through SelectedIndexChanged. Example: two moneys,
        /// combo hidden, no earlier choice gives true. With one money or none, the combo is hidden
        /// and emptied and the result is false.
        /// </summary>
        private bool GestionMonnaie()
        {
            bool Result = false;
            try
            {
                _DisableReentranceMonnaie = true;

                InfosReaders.InfosMonnaie[] m = this._CurrentReport.GetFilterMoneyUsed(LienSGBDM.SGBDM.Magasins);
                if (m.Length > 1)
                {
                    // The previous choice is restored by matching NoMonnaie after the list is
                    // refilled. That restore happens while the flag is set, so it does not
                    // recompute.
                    InfosReaders.InfosMonnaie ConventionnelSelect = this.vComboBoxMonnaie.SelectedItem as InfosReaders.InfosMonnaie;
                    //Visible in the UI
                    this.vComboBoxMonnaie.Items.Clear();
                    foreach (InfosReaders.InfosMonnaie mx in m)
                    {
                        this.vComboBoxMonnaie.Items.Add(mx);
                        if (ConventionnelSelect != null)
                            if (ConventionnelSelect.NoMonnaie == mx.NoMonnaie)
                                this.vComboBoxMonnaie.SelectedItem = mx;
                    }

                    //Set the visibility of the visual component
                    if (this.vComboBoxMonnaie.Visible == false)
                    {
                        this.vComboBoxMonnaie.Visible = true;
                        if (ConventionnelSelect == null)
                        {
                            // The flag is cleared just before choosing index 0, precisely so that
                            // this selection does trigger the computation.
                            _DisableReentranceMonnaie = false;
                            Result = true;
                            this.vComboBoxMonnaie.SelectedIndex = 0;
                        }
                    }
                }
                else
                {
                    if (this.vComboBoxMonnaie.Visible == true)
                    {
                        this.vComboBoxMonnaie.Visible = false;
                        this.vComboBoxMonnaie.Items.Clear();
                    }
                }
            }
            finally
            {
                // The flag is always cleared on exit, even if reading the moneys throws.
                _DisableReentranceMonnaie = false;
            }
            return Result;
        }
        #endregion
        #endregion
    }
}
