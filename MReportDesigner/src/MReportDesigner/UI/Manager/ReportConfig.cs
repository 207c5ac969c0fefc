/*
 * Lets the user pick a managed report or edit one report's configuration, and runs saves and
 * deletions through background tasks. The form has two modes, fixed by whether the constructor
 * receives a report. With none, only the Analyse tab remains: the user picks an entry in
 * bListViewEdt, LoadFilters precomputes it in the background, and OK adopts it. With a report, the
 * other tabs edit a clone of its parameters (columns, levels, details, title, path, notes, public
 * flag, graph), and each change ORs ReportNeeds bits into _ExitFlag. OK or a save then runs
 * SaveModifs to write the edits into the report's own Parametres. CoherenceGris re-applies control
 * enablement after every change.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObnoTor;
using LienSGBDM;
using ManagedReports.Params;
using RepGestionBase;
using RepGestionBase.Replication;
using TemplateObjet;
using MelnoBex;
using JaldaNex;
using Listes;
using ManagedReports;
using DesignProgress;
using LoadResources;
using ExtractionWindow;
using Filters.Extractor;

namespace MReportDesigner.UI.Manager
{
    public partial class ReportConfig : ObnoTor.VForm
    {
        private class ParamClass
        {
            public BListViewItemCollection Collection = new BListViewItemCollection();
            public Dictionary<string, BListViewItem> RootParentsCache = new Dictionary<string, BListViewItem>();
        }

        /// <summary>
        /// Per-user state saved with the form; CustomParams reads it back from ParamUser.
        /// </summary>
        private class SaveParams
        {
            /// <summary>
            /// Set to true by ReportConfig_AvantSauvegardXml when the report list holds more than
            /// one entry.
            /// </summary>
            public bool Expanded;
        }

        /// <summary>
        /// Bit flags the caller reads to know what to redo. Callers combine them with |=; for
        /// example, a title change adds NeedRefresh | NeedRefreshEditionsList, which is 1 | 8 = 9.
        /// </summary>
        [Flags]
        public enum ReportNeeds
        {
            None = 0,
            NeedRefresh = 1,
            NeedRecompute = 2,
            NeedReload = 4,
            NeedRefreshEditionsList = 8,
            NeedRefreshConditions = 16,
        }

        /// <summary>
        /// The report whose Parametres SaveModifs writes. In picker mode it stays null until OK
        /// assigns _LastLoadedReport, and it goes back to null when the selection is cleared.
        /// </summary>
        private ManagedReport _OriginalReport;
        /// <summary>
        /// Last report chosen in bListViewEdt. LoadFilters precomputes it, and OK in picker mode
        /// adopts it.
        /// </summary>
        private ManagedReport _LastLoadedReport;

        /// <summary>
        /// Clone of the report's parameters. The three lists and the property windows edit this
        /// object. SaveModifs copies its element objects back only when NeedRecompute is set.
        /// </summary>
        private EMEdition _ReportClonedParams;

        /// <summary>
        /// Working copy of EditionBasicFilters. The fixed-filters window replaces it, and
        /// SaveModifs compares it with the stored value.
        /// </summary>
        private string _BasicFilters = "";

        private ReportNeeds _ConfigurationResult;
        /// <summary>
        /// Needs accumulated during the session. Every edit ORs bits into it, and Cancel resets it
        /// to None.
        /// </summary>
        private ReportNeeds _ExitFlag;

        /// <summary>
        /// Returns the accumulated _ExitFlag. After Cancel this is None.
        /// </summary>
        public ReportNeeds ConfigurationResult
        {
            get
            {
                return _ExitFlag;
            }
        }

        /// <summary>
        /// In edit mode, the report passed in. In picker mode after OK, the report the user chose.
        /// </summary>
        public ManagedReport Report
        {
            get
            {
                return _OriginalReport;
            }
        }

        /// <summary>
        /// Forwards to the filters control, which exists only once InitializeComponent has run in
        /// InitWindow.
        /// </summary>
        public Filters.FilterComponent ExtractComponent
        {
            get
            {
                return filtersControl1.ExtractComponent;
            }
            set
            {
                filtersControl1.ExtractComponent = value;
            }
        }

        /// <summary>
        /// Chains to ReportConfig(null, null), which opens the form in picker mode with no
        /// extractor.
        /// </summary>
        [Obsolete("Ce constructeur est reservé au designer, utilisez ReportConfig(ExtractComponent) au lieu !")]
        public ReportConfig()
            : this(null)
        {
        }

        public ReportConfig(Filters.FilterComponent Extractor)
            : this(null, Extractor)
        {
        }

        private SaveParams CustomParams
        {
            get
            {
                return (SaveParams)ParamUser;
            }
        }

        /// <summary>
        /// DefautParamUser is set before anything reads CustomParams. _OriginalReport must be
        /// assigned before InitWindow, because InitWindow chooses between the picker-mode and
        /// edit-mode layout by testing it.
        /// </summary>
        public ReportConfig(ManagedReport ReportToConfig, Filters.FilterComponent Extractor)
        {
            DefautParamUser = new SaveParams();

            _OriginalReport = ReportToConfig;
            _ReportClonedParams = null;

            InitWindow();

            // Must follow InitWindow, since filtersControl1 is created there.
            ExtractComponent = Extractor;

            if (_OriginalReport != null)
            {
                _ReportClonedParams = (EMEdition)_OriginalReport.Parametres.Clone();
                _BasicFilters = _OriginalReport.Parametres.EditionBasicFilters;
                // Dereferences the extractor, so edit mode needs a non-null Extractor.
                filtersControl1.ExtractComponent.FilterQuery(_OriginalReport.FilterQuery);
                renraLixTitre.LangElement = _ReportClonedParams.Title;
                renraLixPath.LangElement = _ReportClonedParams.Path;
                renraLixNotes.LangElement = _ReportClonedParams.Notes;
                // The Public bit is tested against the clone's options; any nonzero result checks
                // the box.
                vCheckBoxPublic.Checked = ((_ReportClonedParams.EMOptions & ManagedReports.Constantes.EMEditionOptions.Public) > 0);
                // Starts from Aucun, then each test below may override it. When several Primary
                // bits are set, the last match wins: Camembert and Histo both set gives Histo.
                avComboBoxEnumGraph.SelectedItem = MReportDesigner.Manager.GraphChoix.Aucun;
                if ((_ReportClonedParams.EMOptions & ManagedReports.Constantes.EMEditionOptions.PrimaryCamembert) != 0)
                {
                    avComboBoxEnumGraph.SelectedItem = MReportDesigner.Manager.GraphChoix.Camembert;
                }
                if ((_ReportClonedParams.EMOptions & ManagedReports.Constantes.EMEditionOptions.PrimaryCourbe) != 0)
                {
                    avComboBoxEnumGraph.SelectedItem = MReportDesigner.Manager.GraphChoix.Courbe;
                }
                if ((_ReportClonedParams.EMOptions & ManagedReports.Constantes.EMEditionOptions.PrimaryHistogramme) != 0)
                {
                    avComboBoxEnumGraph.SelectedItem = MReportDesigner.Manager.GraphChoix.Histo;
                }
            }
        }

        /// <summary>
        /// Builds the controls, then adapts them to the current rights, the licence and the form
        /// mode.
        /// </summary>
        private void InitWindow()
        {
            InitializeComponent();
            // Adding columns needs both the AddData right and the ReportDesigner licence option.
            // Without the right, the licence is not checked.
            if (SGBDM.Replicateur.CurrentRights.ContainsAll(JaldaNex.CSTRights.ManagedReport_AddData))
            {
                vButtonColsAdd.Enabled = SGBDM.Replicateur.CurrentLicence.HaveOption(JaldaNex.JaldaNexOptions.ReportDesigner);
            }
            else
            {
                vButtonColsAdd.Enabled = false;
            }

            // Picker mode has nothing to save, so the Save button is removed. OK stays disabled
            // until a selection enables it. Edit mode removes Delete instead.
            if (_OriginalReport == null)
            {
                Controls.Remove(vButtonSave);
                vButtonTemplateDelete.Enabled = false;
                vButtonTemplateOK.Enabled = false;
            }
            else
            {
                Controls.Remove(vButtonTemplateDelete);
            }

            // The save menu items are wired here rather than in the designer code; both end in
            // SaveEdition.
            vMenuItemCreateNew.Click += new EventHandler(vMenuItemCreateNew_Click);
            vMenuItemSaveAs.Click += new EventHandler(vMenuItemSaveAs_Click);

            // Only users with the Manage right may change the public flag.
            if (SGBDM.Replicateur.CurrentRights.ContainsAll(JaldaNex.CSTRights.ManagedReport_Manage))
            {
                vCheckBoxPublic.Enabled = true;
            }
            else
            {
                vCheckBoxPublic.Enabled = false;
            }

            // Set after InitializeComponent, so these values override the designer's splitter
            // layout.
            vSplitContainer1.SplitterDistance = 200;
            vSplitContainer1.Panel1MinSize = 200;
            vSplitContainer1.Panel2MinSize = 160;

            // Picker mode keeps only the Analyse tab and disables the filters until LoadFilters
            // succeeds. Edit mode removes Analyse, which leaves Général at index 0.
            if (_OriginalReport == null)
            {
                vTabControl1.TabPages.Remove(vTabDatas);
                vTabControl1.TabPages.Remove(vTabTotaux);
                vTabControl1.TabPages.Remove(vTabGeneral);
                vButtonTemplateOK.Enabled = false;
                filtersControl1.Enabled = false;
            }
            else
            {
                vTabControl1.TabPages.Remove(vTabAnalyse);
            }
        }

        /// <summary>
        /// The lists are filled once the form is visible, not in the constructor.
        /// </summary>
        private void ReportConfig_Shown(object sender, EventArgs e)
        {
            RefreshEditionsList();
        }

        /// <summary>
        /// Each bound row stores its element object in the last cell (see RefreshBind*). The cast
        /// throws if a row from another list is passed.
        /// </summary>
        private EMEditionColumn GetColumnElement(BListViewItem Item)
        {
            return (EMEditionColumn)Item.data[Item.data.Length - 1].donnee;
        }

        private EMEditionLevel GetLevelElement(BListViewItem Item)
        {
            return (EMEditionLevel)Item.data[Item.data.Length - 1].donnee;
        }

        private EMEditionDetail GetDetailElement(BListViewItem Item)
        {
            return (EMEditionDetail)Item.data[Item.data.Length - 1].donnee;
        }

        /// <summary>
        /// Base-type version of the getter, used by the properties window shared by all three
        /// lists.
        /// </summary>
        private EMEditionElement GetElement(BListViewItem Item)
        {
            return (EMEditionElement)Item.data[Item.data.Length - 1].donnee;
        }

        /// <summary>
        /// In picker mode, selects the Analyse tab and reloads the available reports. In edit mode,
        /// rebinds the three lists from the clone and shows the first remaining tab. The layout is
        /// suspended during the work and resumed in finally, even if binding throws.
        /// </summary>
        private void RefreshEditionsList()
        {
            try
            {
                SuspendLayout();
                if (_OriginalReport == null)
                {
                    vTabControl1.SelectedIndex = 0;
                    this.bListViewEdt.LoadAnalyses();
                }
                else
                {
                    RefreshBindColumns();
                    RefreshBindLevels();
                    RefreshBindDetails();
                    vTabControl1.SelectedIndex = 0;
                }
                CoherenceGris();
            }
            finally
            {
                ResumeLayout();
            }
        }

        /// <summary>
        /// Rebuilds the column list from the clone. Elements with no TemplateElement get no row,
        /// and SaveModifs rebuilds the report only from rows, so such elements are not written
        /// back.
        /// </summary>
        private void RefreshBindColumns()
        {
            bListViewCols.Items.Clear();

            foreach (EMEditionColumn element in _ReportClonedParams.Columns)
            {
                if (element.TemplateElement != null)
                {
                    // Five cells: the element (its text is the title shown), name, bracketed class
                    // description, legend, and the element again in the last cell for
                    // GetColumnElement. Levels and details show GetTitle() in the first cell
                    // instead.
                    BListViewItem Item = new BListViewItem(
                        new BListViewModule(element),
                        new BListViewModule(element.TemplateElement.Name.ToString()),
                        new BListViewModule("[" + EnumDescription.ReturnDescription(element.TemplateElement.ElementClass) + "]"),
                        new BListViewModule(element.TemplateElement.Legend.ToString()),
                        new BListViewModule(element));

                    // The checkbox in the first column mirrors Visible. The EvCheckBoxChange
                    // handlers write it back.
                    if (element.Visible)
                    {
                        Item.data[0].Check = CheckState.Checked;
                    }
                    else
                    {
                        Item.data[0].Check = CheckState.Unchecked;
                    }
                
                    bListViewCols.Items.Add(Item);
                }
            }
        }

        /// <summary>
        /// Same binding as columns, with the level's GetTitle() in the first cell and the element
        /// in the last cell for GetLevelElement.
        /// </summary>
        private void RefreshBindLevels()
        {
            bListViewLevels.Items.Clear();

            foreach (EMEditionLevel element in _ReportClonedParams.Levels)
            {
                if (element.TemplateElement != null)
                {
                    BListViewItem Item = new BListViewItem(
                        new BListViewModule(element.GetTitle().ToString()),
                        new BListViewModule(element.TemplateElement.Name.ToString()),
                        new BListViewModule("[" + EnumDescription.ReturnDescription(element.TemplateElement.ElementClass) + "]"),
                        new BListViewModule(element.TemplateElement.Legend.ToString()),
                        new BListViewModule(element));

                    if (element.Visible)
                    {
                        Item.data[0].Check = CheckState.Checked;
                    }
                    else
                    {
                        Item.data[0].Check = CheckState.Unchecked;
                    }
                
                    bListViewLevels.Items.Add(Item);
                }
            }
        }

        /// <summary>
        /// Same binding for details. The last cell holds the element that GetDetailElement returns.
        /// </summary>
        private void RefreshBindDetails()
        {
            bListViewDetails.Items.Clear();

            foreach (EMEditionDetail element in _ReportClonedParams.Details)
            {
                if (element.TemplateElement != null)
                {
                    BListViewItem Item = new BListViewItem(
                        new BListViewModule(element.GetTitle().ToString()),
                        new BListViewModule(element.TemplateElement.Name.ToString()),
                        new BListViewModule("[" + EnumDescription.ReturnDescription(element.TemplateElement.ElementClass) + "]"),
                        new BListViewModule(element.TemplateElement.Legend.ToString()),
                        new BListViewModule(element));

                    if (element.Visible)
                    {
                        Item.data[0].Check = CheckState.Checked;
                    }
                    else
                    {
                        Item.data[0].Check = CheckState.Unchecked;
                    }
                
                    bListViewDetails.Items.Add(Item);
                }
            }
        }

        /// <summary>
        /// Recomputes which groups and buttons are enabled from the mode, the level count and the
        /// current selections. Callers invoke it after every list change or selection change.
        /// </summary>
        private void CoherenceGris()
        {
            try
            {
                SuspendLayout();

                // Picker mode enables only the report chooser. Edit mode disables the chooser and
                // enables the three editing groups.
                if (_OriginalReport == null)
                {
                    vGroupBox1.Enabled = true;
                    vGroupBoxCols.Enabled = false;
                    vGroupBoxDetails.Enabled = false;
                    vGroupBoxLevels.Enabled = false;
                }
                else
                {
                    vGroupBox1.Enabled = false;
                    vGroupBoxCols.Enabled = true;
                    vGroupBoxDetails.Enabled = true;
                    vGroupBoxLevels.Enabled = true;

                    // Columns and details are editable only once at least one totalisation level
                    // exists. With zero levels both groups are greyed out.
                    if (bListViewLevels.Items.Count == 0)
                    {
                        vGroupBoxCols.Enabled = false;
                        vGroupBoxDetails.Enabled = false;
                    }
                    else
                    {
                        vGroupBoxCols.Enabled = true;
                        vGroupBoxDetails.Enabled = true;
                    }

                    // Selected outside 0..Count-1 means no row is selected, so Delete and
                    // Properties are disabled. With a valid selection they are enabled, while the
                    // up and down buttons stay disabled in both cases.
                    if (bListViewCols.Selected < 0 || bListViewCols.Selected >= bListViewCols.Items.Count)
                    {
                        vButtonColsDel.Enabled = false;
                        vButtonColsDown.Enabled = false;
                        vButtonColsProp.Enabled = false;
                        vButtonColsUp.Enabled = false;
                    }
                    else
                    {
                        vButtonColsDel.Enabled = true;
                        vButtonColsDown.Enabled = false;
                        vButtonColsProp.Enabled = true;
                        vButtonColsUp.Enabled = false;
                    }
                    if (bListViewLevels.Selected < 0 || bListViewLevels.Selected >= bListViewLevels.Items.Count)
                    {
                        vButtonLevelsDel.Enabled = false;
                        vButtonLevelsDown.Enabled = false;
                        vButtonLevelsProp.Enabled = false;
                        vButtonLevelsUp.Enabled = false;
                    }
                    else
                    {
                        vButtonLevelsDel.Enabled = true;
                        vButtonLevelsDown.Enabled = false;
                        vButtonLevelsProp.Enabled = true;
                        vButtonLevelsUp.Enabled = false;
                    }
                    if (bListViewDetails.Selected < 0 || bListViewDetails.Selected >= bListViewDetails.Items.Count)
                    {
                        vButtonDetailsDel.Enabled = false;
                        vButtonDetailsDown.Enabled = false;
                        vButtonDetailsProp.Enabled = false;
                        vButtonDetailsUp.Enabled = false;
                    }
                    else
                    {
                        vButtonDetailsDel.Enabled = true;
                        vButtonDetailsDown.Enabled = false;
                        vButtonDetailsProp.Enabled = true;
                        vButtonDetailsUp.Enabled = false;
                    }
                }
            }
            finally
            {
                ResumeLayout();
            }
        }

        /// <summary>
        /// In picker mode, adopts the chosen report and asks the caller to recompute it. In edit
        /// mode, writes the edits into the report first. Either way the dialog closes with
        /// DialogResult.OK.
        /// </summary>
        private void vButtonTemplateOK_Click(object sender, EventArgs e)
        {
            if (_OriginalReport == null)
            {
                _OriginalReport = _LastLoadedReport;
                _ConfigurationResult |= ReportNeeds.NeedRecompute;
                _ExitFlag |= ReportNeeds.NeedRecompute;
            }
            else
            {
                SaveModifs();
                _ConfigurationResult = _ExitFlag;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void vButtonTemplateCancel_Click(object sender, EventArgs e)
        {
            // Clears every need, so a caller reading ConfigurationResult sees None.
            _ExitFlag = ReportNeeds.None;
            _ConfigurationResult = ReportNeeds.None;
            Close();
        }

        /// <summary>
        /// The element is removed from the clone while Items[Selected] still points to it, and only
        /// then is the row removed. NeedRecompute makes SaveModifs rebuild the report's column
        /// list.
        /// </summary>
        private void vButtonColsDel_Click(object sender, EventArgs e)
        {
            if (bListViewCols.Selected >= 0 && bListViewCols.Selected < bListViewCols.Items.Count)
            {
                _ReportClonedParams.Columns.Remove(GetColumnElement(bListViewCols.Items[bListViewCols.Selected]));
                bListViewCols.Items.RemoveAt(bListViewCols.Selected);
                CoherenceGris();
                _ExitFlag |= ReportNeeds.NeedRecompute;
            }
        }

        private void vButtonLevelsDel_Click(object sender, EventArgs e)
        {
            if (bListViewLevels.Selected >= 0 && bListViewLevels.Selected < bListViewLevels.Items.Count)
            {
                _ReportClonedParams.Levels.Remove(GetLevelElement(bListViewLevels.Items[bListViewLevels.Selected]));
                bListViewLevels.Items.RemoveAt(bListViewLevels.Selected);
                CoherenceGris();
                _ExitFlag |= ReportNeeds.NeedRecompute;
            }
        }

        private void vButtonDetailsDel_Click(object sender, EventArgs e)
        {
            if (bListViewDetails.Selected >= 0 && bListViewDetails.Selected < bListViewDetails.Items.Count)
            {
                _ReportClonedParams.Details.Remove(GetDetailElement(bListViewDetails.Items[bListViewDetails.Selected]));
                bListViewDetails.Items.RemoveAt(bListViewDetails.Selected);
                CoherenceGris();
                _ExitFlag |= ReportNeeds.NeedRecompute;
            }
        }

        /// <summary>
        /// Opens the properties window for the selected row's element. The window receives the same
        /// object held in the row, so its changes land in the clone's element. Nothing happens when
        /// no row is selected.
        /// </summary>
        private void vButtonProp(BListView Liste)
        {
            if (Liste.Selected >= 0 && Liste.Selected < Liste.Items.Count)
            {
                EMEditionElement Element = GetElement(Liste.Items[Liste.Selected]);

                SetElementProperties formProperties = new SetElementProperties(_OriginalReport.ElementsCollection, _ReportClonedParams, Element);
                formProperties.DisableApply();
                formProperties.Owner = this;
                formProperties.PropertiesSetted += Props_PropertiesSetted;

                formProperties.ShowOwned();
            }
        }

        /// <summary>
        /// Any confirmed property change marks NeedRecompute, whatever NeededRecompution contains.
        /// </summary>
        private void Props_PropertiesSetted(SetElementProperties PropertiesSetter, ReportNeeds NeededRecompution)
        {
            _ExitFlag |= ReportNeeds.NeedRecompute;
        }

        private void vButtonColsProp_Click(object sender, EventArgs e)
        {
            vButtonProp(bListViewCols);
        }

        private void vButtonDetailsProp_Click(object sender, EventArgs e)
        {
            vButtonProp(bListViewDetails);
        }

        private void vButtonLevelsProp_Click(object sender, EventArgs e)
        {
            vButtonProp(bListViewLevels);
        }

        private void bListViewCols_SelectedIndexChanged(object sender, EventArgs e)
        {
            CoherenceGris();
        }

        private void bListViewLevels_SelectedIndexChanged(object sender, EventArgs e)
        {
            CoherenceGris();
        }

        private void bListViewDetails_SelectedIndexChanged(object sender, EventArgs e)
        {
            CoherenceGris();
        }

        /// <summary>
        /// Handles a change of selection in the report chooser. OK and Delete are disabled first,
        /// then re-enabled according to the chosen entry. CoherenceGris runs after ResumeLayout, so
        /// it also runs when this handler exits through an exception.
        /// </summary>
        private void bListViewEdt_SelectedReportChanged(MReportDesigner.Manager.CategoriseurAnalyses Source, MReportDesigner.Manager.CategoriseurAnalyses.SelectedReportEventArgs Args)
        {
            try
            {
                SuspendLayout();
                vButtonTemplateOK.Enabled = false;
                vButtonTemplateDelete.Enabled = false;

                ManagedReport selectedReport = Args.SelectedReport;
                _LastLoadedReport = Args.SelectedReport;

                if (selectedReport != null)
                {
                    EMEdition Edition = selectedReport.Parametres;
                    // An empty No_Interne marks an edition that was never saved; the else branch
                    // offers to create a new report.
                    if (Edition.No_Interne != "")
                    {
                        vExplainations5.Text = Edition.Notes.ToString();

                        // Delete is allowed for a non-public report, or for a public one when the
                        // user has the Manage right, and never for an Original report.
                        if (((Edition.EMOptions & ManagedReports.Constantes.EMEditionOptions.Public) == 0) || ((Edition.EMOptions & ManagedReports.Constantes.EMEditionOptions.Public) > 0 && SGBDM.Replicateur.CurrentRights.ContainsAll(JaldaNex.CSTRights.ManagedReport_Manage)))
                        {
                            if ((Edition.EMOptions & ManagedReports.Constantes.EMEditionOptions.Original) == 0)
                            {
                                vButtonTemplateDelete.Enabled = true;
                            }
                        }

                        // A double click confirms at once. A single click precomputes the report,
                        // and LoadFilters enables OK only if that load succeeds.
                        if (Args.DoubleClick)
                        {
                            vButtonTemplateOK_Click(this, EventArgs.Empty);
                        }
                        else
                        {
                            LoadFilters();
                        }
                    }
                    else
                    {
                        vExplainations5.Text = LoadPack.Translate("Créer un nouveau rapport");
                        // A new report needs no precompute, so OK is enabled directly.
                        vButtonTemplateOK.Enabled = true;
                        if (Args.DoubleClick)
                        {
                            vButtonTemplateOK_Click(this, EventArgs.Empty);
                        }
                    }
                }
                else
                {
                    vExplainations5.Text = LoadPack.Translate("Choisissez votre analyse et validez la fenêtre...");
                    // Clearing the selection also drops the report that OK would adopt.
                    _OriginalReport = null;
                }
            }
            finally
            {
                ResumeLayout();
            }
            CoherenceGris();
        }

        /// <summary>
        /// Opens the element picker with the UIDs of the levels already present.
        /// SelectionNewLevel_SelectedElement appends whatever the user picks.
        /// </summary>
        private void vButtonLevelsAdd_Click(object sender, EventArgs e)
        {
            List<string> Elements = new List<string>();

            foreach (EMEditionLevel elem in _ReportClonedParams.Levels)
            {
                Elements.Add(elem.UID_Element);
            }

            SelectElements formSelection = new SelectElements(_OriginalReport.ElementsCollection, Elements, true);
            formSelection.Owner = this;
            formSelection.SelectedElement += new SelectElements.SelectedElementEventHandler(SelectionNewLevel_SelectedElement);

            formSelection.ShowOwned();
        }

        private void vButtonColsAdd_Click(object sender, EventArgs e)
        {
            List<string> Elements = new List<string>();

            foreach (EMEditionColumn elem in _ReportClonedParams.Columns)
            {
                Elements.Add(elem.UID_Element);
            }

            // Columns pass false as the third argument, while levels and details pass true.
            SelectElements formSelection = new SelectElements(_OriginalReport.ElementsCollection, Elements, false);
            formSelection.Owner = this;
            formSelection.SelectedElement += new SelectElements.SelectedElementEventHandler(SelectionNewColumn_SelectedElement);

            formSelection.ShowOwned();
        }

        private void vButtonDetailsAdd_Click(object sender, EventArgs e)
        {
            List<string> Elements = new List<string>();

            foreach (EMEditionDetail elem in _ReportClonedParams.Details)
            {
                Elements.Add(elem.UID_Element);
            }

            SelectElements formSelection = new SelectElements(_OriginalReport.ElementsCollection, Elements, true);
            formSelection.Owner = this;
            formSelection.SelectedElement += new SelectElements.SelectedElementEventHandler(SelectionNewDetail_SelectedElement);

            formSelection.ShowOwned();
        }

        /// <summary>
        /// Builds the new level from the chosen element's UID and initializes it against the
        /// report's element collection. Order is the count before Add, so the new level goes last:
        /// with three levels it gets Order 3. The list is then rebound from the clone.
        /// </summary>
        private void SelectionNewLevel_SelectedElement(SelectElements Source, ManagedReports.Elements.EMElement SelectedElement)
        {
            EMEditionLevel newLevel = new EMEditionLevel(SelectedElement.UID);
            newLevel.Initialize(_OriginalReport.ElementsCollection);
            newLevel.ApplyDefaults();
            newLevel.Order = _ReportClonedParams.Levels.Count;
            _ReportClonedParams.Levels.Add(newLevel);

            _ExitFlag |= ReportNeeds.NeedRecompute;

            RefreshBindLevels();

            CoherenceGris();
        }

        private void SelectionNewDetail_SelectedElement(SelectElements Source, ManagedReports.Elements.EMElement SelectedElement)
        {
            EMEditionDetail NewElement = new EMEditionDetail(SelectedElement.UID);
            NewElement.Initialize(_OriginalReport.ElementsCollection);
            NewElement.ApplyDefaults();
            NewElement.Order = _ReportClonedParams.Details.Count;
            _ReportClonedParams.Details.Add(NewElement);

            _ExitFlag |= ReportNeeds.NeedRecompute;

            RefreshBindDetails();

            CoherenceGris();
        }

        private void SelectionNewColumn_SelectedElement(SelectElements Source, ManagedReports.Elements.EMElement SelectedElement)
        {
            EMEditionColumn element = new EMEditionColumn(SelectedElement.UID);
            element.Initialize(_OriginalReport.ElementsCollection);
            element.ApplyDefaults();
            element.Order = _ReportClonedParams.Columns.Count;
            _ReportClonedParams.Columns.Add(element);

            _ExitFlag |= ReportNeeds.NeedRecompute;

            RefreshBindColumns();

            CoherenceGris();
        }

        /// <summary>
        /// Writes the dialog's edits into _OriginalReport.Parametres and ORs in the needs each
        /// change implies. It runs on OK and before every save. When _ExitFlag is not None at the
        /// end, the modification date is stamped.
        /// </summary>
        private void SaveModifs()
        {
            EMEdition Parametres = _OriginalReport.Parametres;
            // Title and path are copied only when they differ. A title change also needs a refresh
            // of the view; both changes need a refresh of the editions list.
            if (!Parametres.Title.IsSame(renraLixTitre.LangElement))
            {
                Parametres.Title.MakeSame(renraLixTitre.LangElement);
                _ExitFlag |= ReportNeeds.NeedRefresh | ReportNeeds.NeedRefreshEditionsList;
            }
            if (!Parametres.Path.IsSame(renraLixPath.LangElement))
            {
                Parametres.Path.MakeSame(renraLixPath.LangElement);
                _ExitFlag |= ReportNeeds.NeedRefreshEditionsList;
            }
            // Notes are always copied and raise no flag.
            Parametres.Notes.MakeSame(renraLixNotes.LangElement);
            // The three element lists are replaced only if something marked NeedRecompute. They
            // are rebuilt from the rows in display order, using the element objects stored in each
            // row.
            if ((_ExitFlag & ReportNeeds.NeedRecompute) > 0)
            {
                Parametres.Columns.Clear();
                Parametres.Levels.Clear();
                Parametres.Details.Clear();
                foreach (BListViewItem item in bListViewCols.Items)
                {
                    Parametres.Columns.Add(GetColumnElement(item));
                }
                foreach (BListViewItem item in bListViewLevels.Items)
                {
                    Parametres.Levels.Add(GetLevelElement(item));
                }
                foreach (BListViewItem item in bListViewDetails.Items)
                {
                    Parametres.Details.Add(GetDetailElement(item));
                }
            }
            // A basic-filter change made through the fixed-filters window forces a recompute.
            if (Parametres.EditionBasicFilters != _BasicFilters)
            {
                Parametres.EditionBasicFilters = _BasicFilters;
                _ExitFlag |= ReportNeeds.NeedRecompute;
            }


            // The Public bit is cleared, then set again only if the box is checked. This adds no
            // flag.
            Parametres.EMOptions &= ~ManagedReports.Constantes.EMEditionOptions.Public;
            if (vCheckBoxPublic.Checked)
            {
                Parametres.EMOptions |= ManagedReports.Constantes.EMEditionOptions.Public;
            }

            // PrimaryGraph is used as the mask of every graph bit: each case clears it before
            // setting its own bit. NeedRefresh is raised only when the stored choice actually
            // changes, so choosing Courbe when PrimaryCourbe is already set changes nothing.
            switch((MReportDesigner.Manager.GraphChoix)avComboBoxEnumGraph.SelectedItem)
            {
                case MReportDesigner.Manager.GraphChoix.Aucun:
                    if ((Parametres.EMOptions & ManagedReports.Constantes.EMEditionOptions.PrimaryGraph) != 0)
                    {
                        Parametres.EMOptions &= ~ManagedReports.Constantes.EMEditionOptions.PrimaryGraph;
                        _ExitFlag |= ReportNeeds.NeedRefresh;

                    }
                    break;
                case MReportDesigner.Manager.GraphChoix.Camembert:
                    if ((Parametres.EMOptions & ManagedReports.Constantes.EMEditionOptions.PrimaryCamembert) == 0)
                    {
                        Parametres.EMOptions &= ~ManagedReports.Constantes.EMEditionOptions.PrimaryGraph;
                        Parametres.EMOptions |= ManagedReports.Constantes.EMEditionOptions.PrimaryCamembert;
                        _ExitFlag |= ReportNeeds.NeedRefresh;

                    }
                    break;
                case MReportDesigner.Manager.GraphChoix.Courbe:
                    if ((Parametres.EMOptions & ManagedReports.Constantes.EMEditionOptions.PrimaryCourbe) == 0)
                    {
                        Parametres.EMOptions &= ~ManagedReports.Constantes.EMEditionOptions.PrimaryGraph;
                        Parametres.EMOptions |= ManagedReports.Constantes.EMEditionOptions.PrimaryCourbe;
                        _ExitFlag |= ReportNeeds.NeedRefresh;

                    }
                    break;
                case MReportDesigner.Manager.GraphChoix.Histo:
                    if ((Parametres.EMOptions & ManagedReports.Constantes.EMEditionOptions.PrimaryHistogramme) == 0)
                    {
                        Parametres.EMOptions &= ~ManagedReports.Constantes.EMEditionOptions.PrimaryGraph;
                        Parametres.EMOptions |= ManagedReports.Constantes.EMEditionOptions.PrimaryHistogramme;
                        _ExitFlag |= ReportNeeds.NeedRefresh;
                    }
                    break;
            }

            // The test covers needs raised earlier in the session, such as list edits, as well as
            // the changes made above.
            if (_ExitFlag != ReportNeeds.None)
            {
                Parametres.DateLastModif = System.DateTime.Now;
            }
        }

        /// <summary>
        /// A save needs a non-empty title. Otherwise a hint is shown on the title field and the
        /// save stops.
        /// </summary>
        private bool SaveChecks()
        {
            if (renraLixTitre.LangElement.ToString() == "")
            {
                new VCtrlHotSpot(renraLixTitre, 150994945);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sets up the save menu, then shows it at the button's top-left corner. The menu's items
        /// perform the save itself.
        /// </summary>
        private void vButtonSave_Click(object sender, EventArgs e)
        {
            if (!SaveChecks())
            {
                return;
            }

            EMEdition Parametres = _OriginalReport.Parametres;

            // Replace is disabled, with an explanatory label, in the first matching case: an
            // Original edition when ZALVARENPrivateKey is null, an edition never saved, or a
            // public edition for a user without the Manage right. Create new is always available.
            if ((Parametres.EMOptions & ManagedReports.Constantes.EMEditionOptions.Original) > 0 && JaldaNex.JaldaNex.ZALVARENPrivateKey == null)
            {
                vMenuItemSaveAs.Enabled = false;
                vMenuItemSaveAs.Text = LoadPack.Translate("Vous ne pouvez pas modifier une analyse originale!");
            }
            else if (Parametres.No_Interne == "")
            {
                vMenuItemSaveAs.Enabled = false;
                vMenuItemSaveAs.Text = LoadPack.Translate("Cette analyse n'a jamais été enregistrée...");
            }
            else if ((Parametres.EMOptions & ManagedReports.Constantes.EMEditionOptions.Public) > 0 && !SGBDM.Replicateur.CurrentRights.ContainsAll(JaldaNex.CSTRights.ManagedReport_Manage))
            {
                vMenuItemSaveAs.Enabled = false;
                vMenuItemSaveAs.Text = LoadPack.Translate("Vous ne pouvez pas modifier une analyse publique...");
            }
            else
            {
                vMenuItemSaveAs.Enabled = true;
                vMenuItemSaveAs.Text = LoadPack.Translate("Remplacer l'analyse avec ces paramètres...");
            }
            vContextMenuSave.Show((Control)sender, new System.Drawing.Point(0, 0));
        }

        /// <summary>
        /// Applies the dialog's edits, then starts a background save of the report's Parametres. A
        /// user without the Manage right cannot save an edition as Public or Original, so both bits
        /// are stripped and the checkbox is unchecked to match.
        /// </summary>
        private void SaveEdition()
        {
            SaveModifs();
            EMEdition Parametres = _OriginalReport.Parametres;
            if (!SGBDM.Replicateur.CurrentRights.ContainsAll(JaldaNex.CSTRights.ManagedReport_Manage))
            {
                Parametres.EMOptions &= ~ManagedReports.Constantes.EMEditionOptions.Public;
                Parametres.EMOptions &= ~ManagedReports.Constantes.EMEditionOptions.Original;
                vCheckBoxPublic.Checked = false;
            }
            _ExitFlag |= ReportNeeds.NeedRefreshEditionsList;

            Traitment newTraitemnent = new Traitment();
            newTraitemnent.Title = LoadPack.Translate("Sauvegarde de l'analyse");
            newTraitemnent.TraitmentProc += SauvegardeEdition_TraitmentProc;
            newTraitemnent.TraitmentComplete += SauvegardeEdition_TraitmentComplete;
            newTraitemnent.ContextData = Parametres;
            newTraitemnent.BeginExecute(this);
        }

        /// <summary>
        /// Marks the editions list for refresh and closes the form, whatever the Error value is.
        /// </summary>
        private void SauvegardeEdition_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            _ConfigurationResult |= ReportNeeds.NeedRefreshEditionsList;
            _ExitFlag |= ReportNeeds.NeedRefreshEditionsList;
            Close();
        }

        /// <summary>
        /// Runs in the background task. It sends the save instruction built for the current user's
        /// profile, and any answer other than OK is thrown as a RepException carrying that answer.
        /// </summary>
        private void SauvegardeEdition_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            EMEdition Edition = (EMEdition)Source.ContextData;

            RepClient.RepMessage resultat = SGBDM.SendToReplicateur(
                Source,
                Edition.GetSaveInstruction(SGBDM.Replicateur.CurrentUser.No_Profil, Source)
            );
                
            if (resultat.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
            {
                throw new RepException(resultat);
            }

            // For a first save, the server's reply text is parsed as NoReturns XML, and the
            // internal number returned for "mr_report" is stored. Later saves then take the
            // Replace path.
            if (Edition.No_Interne == "")
            {
                NoReturns retour = SerializableXml<NoReturns>.LoadFromXML(resultat.StrErr);
                Edition.No_Interne = Convert.ToString(retour.ReturnNo_Interne("mr_report"));
            }
        }
                
        private void vMenuItemSaveAs_Click(object sender, EventArgs e)
        {
            SaveEdition();
        }

        private void vMenuItemCreateNew_Click(object sender, EventArgs e)
        {
            // ScratchFromThis is called on the parameters before SaveEdition, so the save runs on
            // the parameters as it leaves them.
            _OriginalReport.Parametres.ScratchFromThis();
            SaveEdition();
        }

        /// <summary>
        /// Deletes the report selected in the chooser after a confirmation. With no selection it
        /// only clears _OriginalReport. Entries whose Id is empty or "new", and public reports when
        /// the user lacks the Manage right, return without deleting.
        /// </summary>
        private void vButtonTemplateDelete_Click(object sender, EventArgs e)
        {
            MReportDesigner.Manager.Edition modele = bListViewEdt.SelectedItem as MReportDesigner.Manager.Edition;
            if (modele == null)
            {
                _OriginalReport = null;
                return;
            }
            else
            {
                if (modele.Id == "" || modele.Id == "new")
                {
                    return;
                }
            }
            if ((modele.Options & ManagedReports.Constantes.EMEditionOptions.Public) > 0 && !SGBDM.Replicateur.CurrentRights.ContainsAll(JaldaNex.CSTRights.ManagedReport_Manage))
            {
                return;
            }

            if (MessageBox.Show(
                this,
                LoadPack.StringFormat("Vous êtes sur le point de supprimer définitivement l'analyse «{0}». Etes-vous certain de vouloir continuer ?", modele.Titre),
                LoadPack.Translate("Attention !"),
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning
            ) != DialogResult.Yes)
                return;

            Traitment newTraitemnent = new Traitment();
            newTraitemnent.Title = LoadPack.Translate("Suppression de l'analyse");
            newTraitemnent.TraitmentProc += SuppressionEdition_TraitmentProc;
            newTraitemnent.TraitmentComplete += SuppressionEdition_TraitmentComplete;
            // The background task receives a delete instruction for the "mr_report" record with
            // this Id.
            newTraitemnent.ContextData = new InstructionDelete("mr_report", modele.Id);
            newTraitemnent.BeginExecute(this);
        }

        /// <summary>
        /// Reloads the chooser after the delete task ends.
        /// </summary>
        private void SuppressionEdition_TraitmentComplete(Traitment Source, Exception Error, ref bool ExceptionHandled)
        {
            RefreshEditionsList();
        }

        private void SuppressionEdition_TraitmentProc(Traitment Source, ProgressStats Stats)
        {
            RepClient.RepMessage resultat = SGBDM.SendToReplicateur(Source, (Instruction)Source.ContextData);

            if (resultat.AnswerCode != RepClient.RepMessaging.RepProtocol.OK)
            {
                throw new RepException(resultat);
            }
        }

        /// <summary>
        /// Writes each toggled row's checkbox back to its element's Visible flag. Any toggle marks
        /// NeedRecompute, so SaveModifs copies the lists again.
        /// </summary>
        private void bListViewLevels_EvCheckBoxChange(object sender, EventArgsCheckBox e)
        {
            foreach (BListViewItem element in e.Items)
            {
                GetLevelElement(element).Visible = element.data[0].Check == CheckState.Checked;
                _ExitFlag |= ReportNeeds.NeedRecompute;
            }
        }

        private void bListViewDetails_EvCheckBoxChange(object sender, EventArgsCheckBox e)
        {
            foreach (BListViewItem element in e.Items)
            {
                GetDetailElement(element).Visible = element.data[0].Check == CheckState.Checked;
                _ExitFlag |= ReportNeeds.NeedRecompute;
            }
        }

        private void bListViewCols_EvCheckBoxChange(object sender, EventArgsCheckBox e)
        {
            foreach (BListViewItem element in e.Items)
            {
                GetColumnElement(element).Visible = element.data[0].Check == CheckState.Checked;
                _ExitFlag |= ReportNeeds.NeedRecompute;
            }
        }

        private void AssureReportIsLoaded()
        {
        }

        /// <summary>
        /// Precomputes _LastLoadedReport in the background. Only after a load without error does it
        /// apply the report's filter query to the filters control and enable the filters and OK.
        /// Until then the filters control stays disabled, and OK is not enabled here.
        /// </summary>
        private void LoadFilters()
        {
            ManagedReport selectedReport = _LastLoadedReport;

            filtersControl1.Enabled = false;

            if (selectedReport != null)
            {
                Traitment Traitement = ReportBuilder.GetLoadTraitment(selectedReport);

                // The load task comes from ReportBuilder.GetLoadTraitment; PreCompute is added as
                // extra work inside it.
                Traitement.TraitmentProc += delegate(Traitment Source, ProgressStats Stats)
                {
                    selectedReport.PreCompute(Source);
                };
                Traitement.TraitmentComplete += delegate(Traitment Source, Exception Error, ref bool ExceptionHandled)
                {
                    // The task ends after the user may have changed the form, so the extract
                    // component and the captured report are checked again before use.
                    if (Error == null && filtersControl1.ExtractComponent != null && selectedReport != null)
                    {
                        filtersControl1.ExtractComponent.FilterQuery(selectedReport.FilterQuery);
                        filtersControl1.Enabled = true;
                        vButtonTemplateOK.Enabled = true;
                    }
                };

                Traitement.BeginExecute(this);
            }
            else
            {
                filtersControl1.Enabled = false;
            }
        }


        /// <summary>
        /// Switching back to the Analyse tab loads the chosen report again. In edit mode that tab
        /// is removed, so this applies only to picker mode.
        /// </summary>
        private void vTabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (vTabControl1.SelectedTab == vTabAnalyse)
            {
                LoadFilters();
            }
        }

        /// <summary>
        /// Opens the fixed-filters window with the report's filter query and the current
        /// _BasicFilters. Quarantined data is excluded when the report's options lack
        /// QuarantineIncluded. The result is read back in win_filters_ApresParentReactive.
        /// </summary>
        private void vButtonFFilters_Click(object sender, EventArgs e)
        {
            FiltersWindow windowFiltres = new FiltersWindow();
            windowFiltres._ExtractComponent.RestrictQuarantines = true;
            windowFiltres._ExtractComponent.FilterQuery(_OriginalReport.FilterQuery);
            windowFiltres._ExtractComponent.XMLFilter = _BasicFilters;
            if ((_OriginalReport.Parametres.EMOptions & ManagedReports.Constantes.EMEditionOptions.QuarantineIncluded) == 0)
            {
                windowFiltres._ExtractComponent.IncludeQuarantineDatas = Filters.Extractor.Filters.QuarantineState.No;
                windowFiltres._ExtractComponent.Invalidate();
            }

            windowFiltres.ApresParentReactive += new EventHandler(win_filters_ApresParentReactive);
            windowFiltres.ShowOwned(this);
        }

        private void win_filters_ApresParentReactive(object sender, EventArgs e)
        {
            // The window's XML filter replaces _BasicFilters. SaveModifs later stores it and marks
            // a recompute if it differs.
            FiltersWindow Window = (FiltersWindow)sender;
            string filtre = Window._ExtractComponent.XMLFilter;
            _BasicFilters = filtre;
        }

        /// <summary>
        /// Before user parameters are written, records Expanded when the chooser lists more than
        /// one entry.
        /// </summary>
        private void ReportConfig_AvantSauvegardXml(object sender, EventArgs e)
        {
            if (bListViewEdt.Items.Count > 1)
            {
                CustomParams.Expanded = true;
            }
        }
    }
}
