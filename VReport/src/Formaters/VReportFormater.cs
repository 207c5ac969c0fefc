/*
 * Lays out a data set as a run of pages for a subclass that does the drawing. The virtual hooks
 * here only measure or draw one element and return its height, while RenderPage decides what fits
 * on each page. A caller stores the data with Render, resets the paging state with BeginRender,
 * calls RenderPage once per page until it returns true, and releases the images with EndRender.
 * Each page walks through main filters, comparative filters, sort legend, column legend and
 * graphs, then the data lines, resuming from cursors kept in fields. Most elements are measured
 * first and drawn only when they fit and the pass is not simulated.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

using System.Drawing;
using System.Drawing.Drawing2D;
using PdfSharp.Drawing;

using logger;
using TemplateObjet.API;
using LoadResources;
using VReport.ReportDatas;
using VReport.Constantes;
using VReport.Configuration;
using VReport.Utilitaires;

using Consts = VReport.Constantes;
using VReport.Graphs.TypeDonnees;
using VReport.Graphs;

namespace VReport.Formaters
{
    /// <summary>
    /// Subclasses supply page geometry and drawing by overriding the hooks below. The base class
    /// owns the pagination: it holds the cursors, the section state and the per-level counters.
    /// BeginRender reads the data set and report that Render stores, so Render has to be called
    /// first.
    /// </summary>
    public abstract class VReportFormater
    {
        /// <summary>
        /// Filled once in the constructor from ObtainPreviewActionsList and exposed read-only
        /// through PreviewActions.
        /// </summary>
        private List<ReportFormaterPreviewAction> _PreviewActions = new List<ReportFormaterPreviewAction>();

        #region Evénements
        // Enregistrer tous les événements demandés par l'objet
        public event SurveyAlertEventHandler SurveyAlert;
        /// <summary>
        /// Payload of SurveyAlert. Handlers receive it by reference and may move Position forward;
        /// OnSurveyAlert reads it back after the call to learn how much height the alert used.
        /// </summary>
        public class SurveyAlertEventArgs
        {
            /// <summary>
            /// Vertical position where the alert starts. A handler that draws or reserves space
            /// sets it to the position just below its own output.
            /// </summary>
            public double Position;
            public SurveyParameter Survey;
            public DataSetLine Line;
            /// <summary>
            /// True while the page is only being measured. Handlers should then report the height
            /// without drawing anything.
            /// </summary>
            public bool Simulate;
 
            internal SurveyAlertEventArgs(double Position, SurveyParameter Survey, DataSetLine Line, bool Simulate)
            {
                this.Position = Position;
                this.Survey = Survey;
                this.Line = Line;
                this.Simulate = Simulate;
            }
        }
        /// <summary>
        /// Receives the formater that raised the alert and the mutable arguments; the change a
        /// handler makes to Args.Position becomes the alert's height.
        /// </summary>
        public delegate void SurveyAlertEventHandler(VReportFormater Source, SurveyAlertEventArgs Args);

        /// <summary>
        /// Raised at the end of BeginRender, after the legends and graph flags are set, so handlers
        /// see a data set whose titles are already resolved.
        /// </summary>
        public event BeginRenderEventHandler BeginRenderEvent;
        public class BeginRenderEventArgs
        {
            public DataSet ReportDataSet;
        }
        public delegate void BeginRenderEventHandler(VReportFormater Formater, BeginRenderEventArgs Args);
        #endregion

        #region Propriétés internes liés au formatage

        #region Graphiques
        /// <summary>
        /// Set in BeginRender when GetStatistiques yields at least one statistic; RenderPage then
        /// builds the images on its first call.
        /// </summary>
        private bool _HaveGraphics;
        /// <summary>
        /// Keeps RenderPage from building the images again on later pages; BeginRender clears it
        /// for each new run.
        /// </summary>
        private bool _GraphicsGenerated;
        /// <summary>
        /// Images made by ComputeGraphique. It stays null when no image was produced, and EndRender
        /// disposes and drops whatever it holds.
        /// </summary>
        private List<XImage> _Graphiques;
        #endregion

        #region Edition pas à pas
        /// <summary>
        /// Rows for the sort legend, each a two-element array of caption and text, rebuilt by
        /// Render from the first level's sort description.
        /// </summary>
        public List<string[]> SortsExplained = new List<string[]>();
        // éléments sur le pas à pas
        protected int _NbPages;
        /// <summary>
        /// True when at least one visible column has a non-empty header for the render culture, as
        /// computed in BeginRender; subclasses can use it to draw a second header row.
        /// </summary>
        protected bool _HaveMultiHeader;
        /// <summary>
        /// When set by a subclass, RenderPage skips the built-in sections and line loop and
        /// delegates the whole page to ManualRenderPage.
        /// </summary>
        protected bool _ManualMode;
        /// <summary>
        /// Counts consecutive non-detail lines at the deepest level on the current page. It is
        /// reset to zero at each page start and whenever a shallower line is shown.
        /// </summary>
        protected int NoLineInLastBlock;
        /// <summary>
        /// One-based number of the page being produced. RenderPage and ManualRenderPage increment
        /// it before laying out, and BeginRender resets it.
        /// </summary>
        protected int _NoPage;

        // éléments permanents du pas à pas
        private int _IndexNextElement;
        /// <summary>
        /// Cursor into SortsExplained. Like the other _IndexNext fields, it survives between
        /// RenderPage calls so a section cut by the page end continues on the next page.
        /// </summary>
        private int _IndexNextSortsLegend;
        private int _IndexNextLegend;
        private int _IndexNextGraphique;
        private int _IndexNextFilter;
        private int _IndexNextComparativeFilter;
        /// <summary>
        /// Level of the previous data line examined. When the next line's level differs, the
        /// counters for that level and deeper ones are reset and OnChangeLevel is raised.
        /// </summary>
        private int _LastIndexLevel;
        /// <summary>
        /// Detail level of the previous data line examined; a change resets the detail counters
        /// from that detail level down.
        /// </summary>
        private int _LastIndexDetail;

        /// <summary>
        /// Last data line actually drawn, meaning not simulated, for subclasses that need it when
        /// ending a page.
        /// </summary>
        protected DataSetLine _LastVisibleLine;

        /// <summary>
        /// Section RenderPage is currently filling. Sections advance only forward, in the order
        /// filters, comparative filters, sorts legend, legend, graphs, edition, and only after a
        /// section's closing block has fitted on a page.
        /// </summary>
        enum WhatIamDoingType
        {
            RenderLegend,
            RenderSortsLegend,
            RenderFilters,
            RenderComparativeFilters,
            RenderGraphiques,
            RenderEdition
        }


        /// <summary>
        /// Visible levels, details, columns and column detail elements, de-duplicated by localized
        /// title in BeginRender. The legend section walks it with _IndexNextLegend.
        /// </summary>
        private VisualElementParameter[] _vep_legends;
        /// <summary>
        /// Key of the last shown line for each level, indexed level minus one. GetCurrentLevel
        /// formats it, for example for a running header on the next page.
        /// </summary>
        private object[] _LastVisibleLevels;

        /// <summary>
        /// Number of lines shown so far at each level, compared with LimitResults. A level's entry
        /// and all deeper entries are zeroed when the level changes.
        /// </summary>
        private int[] _NbElementsInLevels;
        /// <summary>
        /// Same counting as _NbElementsInLevels but for detail levels, indexed detail level minus
        /// one.
        /// </summary>
        private int[] _NbElementsInDetails;

        private WhatIamDoingType _WhatIamDoing;
        #endregion

        #region Internes

        /// <summary>
        /// Report owning the data set; set by Render from DataSet.Report.
        /// </summary>
        protected VReport Report;
        protected DataSet ReportDataSet;
        /// <summary>
        /// The data set's lines, walked in order by _IndexNextElement.
        /// </summary>
        protected List<DataSetLine> DataSetLines;
        /// <summary>
        /// Filled by ObtainInfos in BeginRender. _nbLevels sizes _LastVisibleLevels.
        /// </summary>
        protected int _nbLevels, _nbDetails;
        protected string ReportLocalizedName, ReportLocalizedSubName;
        #endregion

        #region Cycles
        public List<ReportFormaterPreviewAction> PreviewActions
        {
            get
            {
                return _PreviewActions;
            }
        }
        /// <summary>
        /// Pages produced since the last BeginRender, simulated passes included, since each
        /// RenderPage call counts one.
        /// </summary>
        public int NbPages
        {
            get { return _NbPages; }
        }
        /// <summary>
        /// Culture of the current data set, or the loader's current culture before Render has
        /// supplied one.
        /// </summary>
        public CultureInfo RenderCulture
        {
            get
            {
                if (ReportDataSet != null)
                {
                    return ReportDataSet.RenderCulture;
                }
                else
                {
                    return LoadPack.CurrentCulture;
                }
            }
        }
        public VReport BaseReport
        {
            get { return Report; }
        }
        public DataSet BaseDataSet
        {
            get { return ReportDataSet; }
        }
        /// <summary>
        /// Line under the cursor, or null when the cursor is past the end or negative.
        /// </summary>
        public DataSetLine CurrentDataLine
        {
            get { return (_IndexNextElement < this.DataSetLines.Count && _IndexNextElement >= 0) ? DataSetLines[(int)_IndexNextElement] : null; }
        }
        /// <summary>
        /// Clears the state of every survey of the data set so alerts start afresh; BeginRender
        /// calls it for each run.
        /// </summary>
        public void SurveyReset()
        {
            foreach (SurveyParameter SP in this.ReportDataSet._SurveysDef)
            {
                SP.Clear();
            }
        }
        /// <summary>
        /// Set by ManualBreakPage and read by ManualRenderPage, which clears it at the start of
        /// each page.
        /// </summary>
        private bool _NeedBreakPage;
        #endregion

        #endregion

        #region Constructeur
        /// <summary>
        /// Calls the virtual ObtainPreviewActionsList from the base constructor. An override
        /// therefore runs before the derived constructor's body and cannot rely on fields that body
        /// sets.
        /// </summary>
        public VReportFormater()
        {
            IEnumerable<ReportFormaterPreviewAction> Actions = ObtainPreviewActionsList();

            if (Actions != null)
            {
                _PreviewActions.AddRange(Actions);
            }
        }
        #endregion

        #region methodes interne
        public override string ToString()
        {
            return LoadPack.Translate("Formattage par défaut");
        }
        /// <summary>
        /// Report subtitle in the render culture. When the data set has a currency label it is
        /// appended, for example "Sub, en " followed by the styled label; a null or empty label
        /// leaves the plain subtitle.
        /// </summary>
        public virtual string GetReportSubName()
        {
            string MonnaiePresentation = ReportDataSet.LibelleMonnaie;

            if (MonnaiePresentation == null || MonnaiePresentation == "")
            {
                return Report.GetSubName(ReportDataSet.RenderCulture);
            }
            else
            {
                return string.Format("{0}, en {1}", Report.GetSubName(ReportDataSet.RenderCulture), FormatString.Style(MonnaiePresentation));
            }
        }
        /// <summary>
        /// Recomputes the cached subtitle, for use after the currency label or culture changes.
        /// </summary>
        public void InvalidateReportSubName()
        {
            this.ReportLocalizedSubName = this.GetReportSubName();
        }

        /// <summary>
        /// Peeks at the line after the cursor without moving it; returns null when the cursor is on
        /// the last line or beyond.
        /// </summary>
        protected DataSetLine LookNextDataLine()
        {
            if (_IndexNextElement + 1 < DataSetLines.Count)
            {
                return DataSetLines[_IndexNextElement + 1];
            }
            else
            {
                return null;
            }
        }
        protected DataSetLine LookPreviousDataLine()
        {
            if (_IndexNextElement - 1 > 0)
            {
                return DataSetLines[_IndexNextElement - 1];
            }
            else
            {
                return null;
            }
        }

        #endregion

        #region Méthodes appelées par le rapport

        #region Méthodes virtuelles appellées par le rapport
        /// <summary>
        /// Resets every piece of paging state so RenderPage starts from page one. It also resolves
        /// titles, builds the legend list and decides whether graphs are needed. It must follow
        /// Render, whose data set it reads.
        /// </summary>
        public virtual void BeginRender()
        {
            // Gets the level and detail counts of the data set into _nbLevels and _nbDetails.
            ReportDataSet.ObtainInfos(out _nbLevels, out _nbDetails);
            ReportLocalizedName = Report.GetName(ReportDataSet.RenderCulture);
            InvalidateReportSubName();

            // Gives the reference column a translated default title when the report defines none
            // for this culture. Render's sort legend falls back on the same text.
            if (Report.RefTitle[ReportDataSet.RenderCulture] == "")
            {
                Report.RefTitle[ReportDataSet.RenderCulture] = LoadPack.Translate(ReportDataSet.RenderCulture, "Référence");
            }

            // Clears the survey states before the cursors, so a rerun of the same formater does
            // not carry alerts over from the previous run.
            SurveyReset();
            this._NbPages = 0;
            this._NoPage = 0;
            this._LastIndexLevel = 0;
            this._LastIndexDetail = 0;
            this._IndexNextElement = 0;

            if ((Report.Options & ReportOptions.HiddenFirstLine) > 0)
            {
                this._IndexNextElement++;
            }

            // Counter arrays sized from the data set's level and detail counts; the loops below
            // zero them explicitly.
            this._NbElementsInLevels = new int[ReportDataSet._nbLevels];
            this._NbElementsInDetails = new int[ReportDataSet._nbDetails];

            for (int i = 0; i < this._NbElementsInLevels.Length; i++)
            {
                this._NbElementsInLevels[i] = 0;
            }

            for (int i = 0; i < this._NbElementsInDetails.Length; i++)
            {
                this._NbElementsInDetails[i] = 0;
            }

            this._IndexNextLegend = 0;
            this._IndexNextGraphique = 0;
            this._IndexNextSortsLegend = 0;
            this._IndexNextFilter = 0;
            this._IndexNextComparativeFilter = 0;

            this._WhatIamDoing = WhatIamDoingType.RenderFilters;

            this._LastVisibleLevels = new object[_nbLevels];

            // Keyed by localized title, so when two elements share a title only the first one met
            // is kept. Levels are added before details, and details before columns.
            Dictionary<string, VisualElementParameter> NestedLegends = new Dictionary<string, VisualElementParameter>();
            foreach (LevelParameter LP in ReportDataSet._LevelsDef)
            {
                LP.ResolveTitle(Report);

                if (LP.Visible)
                {
                    string ColTitle = LP.Title[this.ReportDataSet.RenderCulture];
                    if (!NestedLegends.ContainsKey(ColTitle))
                    {
                        NestedLegends.Add(ColTitle, LP);
                    }
                }
            }

            foreach (DetailParameter DP in ReportDataSet._DetailsDef)
            {
                DP.ResolveTitle(Report);
                if (DP.Visible)
                {
                    string ColTitle = DP.Title[this.ReportDataSet.RenderCulture];
                    if (!NestedLegends.ContainsKey(ColTitle))
                    {
                        NestedLegends.Add(ColTitle, DP);
                    }
                }
            }

            // Becomes true as soon as one visible column has a non-empty header in the render
            // culture.
            _HaveMultiHeader = false;
            foreach (ColumnParameter CP in ReportDataSet._ColumnsDef)
            {
                CP.ResolveTitle(Report);
                if (CP.DetailsElement != null)
                {
                    CP.DetailsElement.ResolveTitle(Report);
                }

                if (CP.Visible)
                {
                    // Checked only for visible columns; hidden columns with a header do not enable
                    // the multi-row header.
                    if (CP.Header[this.ReportDataSet.RenderCulture] != "")
                    {
                        _HaveMultiHeader = true;
                    }

                    string ColTitle = CP.CompleteLocalizedTitle;
                    if (!NestedLegends.ContainsKey(ColTitle))
                    {
                        NestedLegends.Add(ColTitle, CP);
                    }

                    if (CP.DetailsElement != null)
                    {
                        ColTitle = CP.DetailsElement.CompleteLocalizedTitle;
                        if (!NestedLegends.ContainsKey(ColTitle))
                        {
                            NestedLegends.Add(ColTitle, CP.DetailsElement);
                        }
                    }
                }
            }

            // Copies the de-duplicated elements into the array the legend section walks.
            this._vep_legends = new VisualElementParameter[NestedLegends.Count];
            NestedLegends.Values.CopyTo(this._vep_legends, 0);


            // Builds the statistics only to count them; the images themselves are computed later,
            // on the first RenderPage call.
            this._HaveGraphics = GetStatistiques().Count > 0;
            this._GraphicsGenerated = false;

            // Raised last so handlers see resolved titles, the legend list and the graph flag.
            if(BeginRenderEvent != null)
            {
                BeginRenderEventArgs Args = new BeginRenderEventArgs();
                Args.ReportDataSet = ReportDataSet;
                BeginRenderEvent.Invoke(this, Args);
            }
        }


        /// <summary>
        /// Default draws no graph. Returning null makes RenderPage leave _Graphiques null, so the
        /// graph section has nothing to render.
        /// </summary>
        protected virtual PdfSharp.Drawing.XImage ComputeGraphique(Stat Statistique)
        {
            return null;
        }

        /// <summary>
        /// Returns one synthetic graph built from the data set when the PrimaryGraph option is set,
        /// otherwise an empty list.
        /// </summary>
        private List<Stat> GetStatistiques()
        {
            List<Stat> ReturnValue = new List<Stat>();
            if ((Report.Options & ReportOptions.PrimaryGraph) != 0)
            {
                ReturnValue.Add(this.BaseDataSet.MakeSyntheticGraph(null, Report.Options));
            }

            return ReturnValue;
        }

        /// <summary>
        /// Drops the legend list and disposes every graph image. After this, BeginRender is needed
        /// before another pass.
        /// </summary>
        public virtual void EndRender()
        {
            this._vep_legends = null;

            // Clearing and nulling the list after disposal prevents a second EndRender from
            // disposing the same images again.
            if (_Graphiques != null)
            {
                foreach (XImage I in _Graphiques)
                {
                    I.Dispose();
                }
                _Graphiques.Clear();
                _Graphiques = null;
            }
        }

        // Rendu page courante
        // Retourne vrai quand le rendu de la page courante + la suite est termninée
        // Déclenche une exception si l'espace ne suffit pas à effectuer le travail

        #region Evaluate/Rendering
        protected virtual double BeginPage(bool Evaluate, ref double Position)
        {
            // Default reserves nothing. Overrides return the height the page header takes and may
            // move Position past it through the ref parameter.
            return 0;
        }
        /// <summary>
        /// Returns the height of the column header row. When Evaluate is true it should only
        /// measure it.
        /// </summary>
        protected virtual double RenderColumnsHeader(double Position, bool Evaluate)
        {
            return 0;
        }
        /// <summary>
        /// Returns the height reserved for the page footer. RenderPage subtracts it from the page
        /// before laying out anything else.
        /// </summary>
        protected virtual double EndPage(bool Evaluate)
        {
            return 0;
        }
        /// <summary>
        /// Called after the page's content has been laid out, with the final position; the shown
        /// callers ignore its return value.
        /// </summary>
        protected virtual double OnPrintedPageEnded(double Position, bool Evaluate)
        {
            return 0;
        }

        /// <summary>
        /// Measures or draws one data line and returns its height. RenderPage calls it once with
        /// Evaluate true and again with false only if the line fits.
        /// </summary>
        protected virtual double RenderLine(double Position, DataSetLine Data, bool Evaluate)
        {
            return 0;
        }

        /// <summary>
        /// One sort-legend row, a caption and text pair from SortsExplained.
        /// </summary>
        protected virtual double RenderSortsLegendLine(double Position, string[] Element, bool Evaluate)
        {
            return 0;
        }
        /// <summary>
        /// Called at the start of the sorts legend section on every page where that section is
        /// active, including pages continuing a cut section.
        /// </summary>
        protected virtual void StartRenderSortsLegend(double Position, bool Simulate)
        {
        }
        protected virtual double EndRenderSortsLegend(double Position, bool Simulate)
        {
            return 0;
        }

        /// <summary>
        /// Renders one legend element from _vep_legends.
        /// </summary>
        protected virtual double RenderLegendLine(double Position, VisualElementParameter Element, bool Evaluate)
        {
            return 0;
        }
        protected virtual void StartRenderLegend(double Position, bool Simulate)
        {
        }
        protected virtual double EndRenderLegend(double Position, bool Simulate)
        {
            return 0;
        }

        /// <summary>
        /// Renders one graph image; returns its height.
        /// </summary>
        protected virtual double RenderGraphique(double Position, XImage Graphique, bool Evaluate)
        {
            return 0;
        }
        protected virtual void StartRenderGraphiques(double Position, bool Simulate)
        {
        }
        protected virtual double EndRenderGraphiques(double Position, bool Simulate)
        {
            return 0;
        }

        /// <summary>
        /// Renders one filter row. MainFilter is true for the report's filters and false for its
        /// comparative filters.
        /// </summary>
        protected virtual double RenderFilterLine(double Position, FilterShowData Filter, bool MainFilter, bool Evaluate)
        {
            return 0;
        }
        protected virtual void StartRenderFilters(double Position, bool MainFilter, bool Simulate)
        {
        }
        protected virtual double EndRenderFilters(double Position, bool MainFilter, bool Simulate)
        {
            return 0;
        }

        /// <summary>
        /// Closing block after the last data line. Callers add a 0.01 margin to its measured height
        /// before checking that it fits.
        /// </summary>
        protected virtual double EndEditionRender(double Position, bool Simulate)
        {
            return 0;
        }

        /// <summary>
        /// Raises SurveyAlert and returns how far the handler moved Position. For example, a
        /// handler that sets Position from 0.30 to 0.35 makes it return 0.05. With no handler the
        /// alert takes no space.
        /// </summary>
        protected virtual double OnSurveyAlert(double Position, SurveyParameter Survey, DataSetLine Line, bool Simulate)
        {
            if (SurveyAlert != null)
            {
                SurveyAlertEventArgs SurvArgs = new SurveyAlertEventArgs(Position, Survey, Line, Simulate);
                SurveyAlert(this, SurvArgs);
                return SurvArgs.Position - Position;
            }

            return 0;
        }
        #endregion


        /// <summary>
        /// Usable page height in the units all the hooks return; the default of 1 lets heights be
        /// expressed as fractions of a page.
        /// </summary>
        protected virtual double GetPageSize()
        {
            return 1;
        }
        /// <summary>
        /// Level is one-based. It formats the key of the last shown line at that level with that
        /// level's definition, for example Level 1 reads _LastVisibleLevels[0].
        /// </summary>
        public PrintableString GetCurrentLevel(int Level)
        {
            return this.ReportDataSet._LevelsDef[Level - 1].Format(this._LastVisibleLevels[Level - 1]);
        }


        /// <summary>
        /// Overridden to supply the preview actions; the constructor adds them to PreviewActions
        /// when the result is not null.
        /// </summary>
        protected virtual IEnumerable<ReportFormaterPreviewAction> ObtainPreviewActionsList() { return null; }

        // controle si le rendu du detaildata doit se produire
        protected virtual bool ControlDataLine(DataSetLine DataLine)
        {
            return true;
        }

        /// <summary>
        /// Raised when a shown line's level differs from the previous line's, after the counters
        /// have been reset. LastLevel is the previous line's level.
        /// </summary>
        protected virtual void OnChangeLevel(int LastLevel, DataSetLine DataLine)
        {
        }

        /// <summary>
        /// Ends the current manual page once the line just rendered has been placed, unless nothing
        /// has been placed on the page yet.
        /// </summary>
        protected virtual void ManualBreakPage()
        {
            this._NeedBreakPage = true;
        }
        /// <summary>
        /// Advances the manual cursor; the default only counts lines in NoLineInLastBlock.
        /// </summary>
        protected virtual void ManualMoveNextLine()
        {
            NoLineInLastBlock++;
        }
        /// <summary>
        /// Returns whether a current line remains. The default false makes ManualRenderPage go
        /// straight to the closing block.
        /// </summary>
        protected virtual bool ManualMoveCurrentLine()
        {
            return false;
        }
        protected virtual double ManualRenderLine(double Position, bool Simulate)
        {
            return 0;
        }
        /// <summary>
        /// Page loop for manual mode. It measures each line with ManualRenderLine, draws it when
        /// not simulating, then advances with ManualMoveNextLine. It returns true once
        /// EndEditionRender has fitted after the last line.
        /// </summary>
        protected virtual bool ManualRenderPage(bool Simulate)
        {

            bool HasFinished = false;
            this._NbPages++;
            this._NoPage++;

            double Position = 0;
            double TodoGoal;

            double PageSizeAvailable = 0;

            // Available height is page size minus header minus footer. With the default size of 1,
            // a header of 0.1 and a footer of 0.05 it is 0.85.
            PageSizeAvailable -= BeginPage(Simulate, ref Position);
            PageSizeAvailable += GetPageSize();
            PageSizeAvailable -= EndPage(Simulate);

            // Header and footer leave no room, so no page can ever hold content.
            if (PageSizeAvailable <= 0)
            {
                throw new UEG_Exception(
                    33554572,
                    new object[0]);
            }

            // Kept to tell whether anything was placed on this page, both for the forced break and
            // for the final check.
            double OriginalAvailable = PageSizeAvailable;
            this._NeedBreakPage = false;

            while (PageSizeAvailable > 0)
            {

                if (!this.ManualMoveCurrentLine())
                {
                    // The 0.01 added leaves a little room below the closing block. If the block
                    // does not fit, the loop stops and the next page retries it.
                    TodoGoal = this.EndEditionRender(Position, true) + 0.01;

                    // The measured height plus margin is kept even when drawing, so Position and
                    // the remaining height include the margin.
                    if (TodoGoal > PageSizeAvailable)
                    {
                        break;
                    }

                    if (!Simulate)
                    {
                        TodoGoal = this.EndEditionRender(Position, Simulate);
                    }


                    PageSizeAvailable -= TodoGoal;
                    Position += TodoGoal;
                    HasFinished = true;

                    break;
                }

                // Measured first; a line that does not fit stays current for the next page.
                TodoGoal = this.ManualRenderLine(Position, true);

                if (TodoGoal > PageSizeAvailable)
                {
                    break;
                }

                if (!Simulate)
                {
                    ManualRenderLine(Position, Simulate);
                }

                Position += TodoGoal;
                PageSizeAvailable -= TodoGoal;

                // Moved only after the line has been placed, so the cursor never skips a line that
                // did not fit.
                ManualMoveNextLine();

                // Honours a requested break only if the page already holds something, so a break
                // request on an empty page cannot produce a blank page.
                if (_NeedBreakPage && OriginalAvailable != PageSizeAvailable)
                {
                    break;
                }
            }


            // The return value is ignored here; the hook only sees the final position.
            OnPrintedPageEnded(Position, Simulate);

            // Nothing fit on the page, which would otherwise repeat with every call. It raises the
            // same error as a page with no room at all.
            if (OriginalAvailable == PageSizeAvailable)
            {
                throw new UEG_Exception(
                    33554572,
                    new object[0]);
            }

            return HasFinished;
        }

        /// <summary>
        /// called when it's finished, and end edition its coseen
        /// usefull for edition enhanced
        /// </summary>
        protected virtual void OnBeforeEndEdition()
        {
        }
        /// <summary>
        /// Produces one page of the report, or simulates it when Simulate is true, and returns true
        /// when the closing block of the edition has been placed. Every call advances the shared
        /// cursors, so a simulated pass consumes the content exactly like a drawn one.
        /// </summary>
        public virtual bool RenderPage(bool Simulate)
        {
            // Images are built on the first call after BeginRender. Only non-null results from
            // ComputeGraphique are kept, so _Graphiques stays null if no image was produced.
            if (_HaveGraphics && !_GraphicsGenerated)
            {
                List<Stat> Statistiques = GetStatistiques();
                if (Statistiques.Count > 0)
                {
                    _Graphiques = null;
                    foreach (Stat Stat in Statistiques)
                    {
                        XImage Image = ComputeGraphique(Stat);
                        if (Image != null)
                        {
                            if (_Graphiques == null)
                            {
                                _Graphiques = new List<XImage>();
                            }

                            _Graphiques.Add(Image);
                        }
                    }
                }

                _GraphicsGenerated = true;
            }

            // Manual mode bypasses all sections below, including the filters, legends and graphs.
            if (_ManualMode)
            {
                return ManualRenderPage(Simulate);
            }

            // clairement ici c'est du code pour les rapport par pages
            // 'est 'a dire qu'un seul passage permet de tout faire

            bool HasFinished = false;

            this._NbPages++;

            this._NoPage++;

            double Position = 0;

            double PageSizeAvailable = 0;

            // Same budget as in ManualRenderPage: page size minus header height minus footer
            // height.
            PageSizeAvailable -= BeginPage(Simulate, ref Position);

            PageSizeAvailable += GetPageSize();


            PageSizeAvailable -= EndPage(Simulate);

            // Thrown before any section runs; the cursors are untouched apart from the page
            // counters.
            if (PageSizeAvailable <= 0)
                throw new UEG_Exception(
                    33554572,
                    new object[0]);



            // Compared at the end to detect a page on which nothing was placed.
            double OriginalAvailable = PageSizeAvailable;

            // rendu des filtres principaux
            if (this._WhatIamDoing == WhatIamDoingType.RenderFilters && Report.TextualShowedFilters.Count > 0 && (Report.Options & ReportOptions.Filters) != 0)
            {
                double TodoGoal;
                // Opened on every page where the section is active, including a page continuing a
                // cut list; the matching End call closes it either when the list ends or when a
                // row does not fit.
                this.StartRenderFilters(Position, true, Simulate);
                while (PageSizeAvailable > 0)
                {
                    if (this._IndexNextFilter >= Report.TextualShowedFilters.Count)
                    {
                        // Closing block of the filter list. If it does not fit, the state stays on
                        // filters and the next page calls Start again with the cursor past the
                        // end, so only the closing block is redone.
                        TodoGoal = this.EndRenderFilters(Position, true, true);

                        if (TodoGoal > PageSizeAvailable)
                        {
                            break;
                        }

                        if (!Simulate)
                        {
                            this.EndRenderFilters(Position, true, false);
                        }

                        PageSizeAvailable -= TodoGoal;
                        Position += TodoGoal;
                        this._WhatIamDoing = WhatIamDoingType.RenderComparativeFilters;
                        break;
                    }

                    FilterShowData FSD = Report.TextualShowedFilters[this._IndexNextFilter];

                    // A row must fit strictly within the remaining height; when it does not, the
                    // section is closed on this page and the same row is retried on the next page.
                    double FilterSize = RenderFilterLine(Position, FSD, true, true);

                    if (FilterSize < PageSizeAvailable)
                    {
                        if (!Simulate)
                        {
                            RenderFilterLine(Position, FSD, true, false);
                        }
                    }
                    else
                    {
                        // Closed with the caller's Simulate flag and without measuring; its height
                        // is not taken off the page.
                        this.EndRenderFilters(Position, true, Simulate);
                        break;
                    }

                    PageSizeAvailable -= FilterSize;
                    Position += FilterSize;
                    this._IndexNextFilter++;
                }
            }
            else if (this._WhatIamDoing == WhatIamDoingType.RenderFilters)
            {
                // Skipped when there are no filters or the Filters option is off; the state still
                // advances so the next section can run on this page.
                this._WhatIamDoing = WhatIamDoingType.RenderComparativeFilters;
            }

            // rendu des filtres comparatifs principaux
            if (this._WhatIamDoing == WhatIamDoingType.RenderComparativeFilters && Report.TextualShowedComparativeFilters.Count > 0 && (Report.Options & ReportOptions.Filters) != 0)
            {
                this.StartRenderFilters(Position, false, Simulate);
                while (PageSizeAvailable > 0)
                {
                    if (this._IndexNextComparativeFilter >= Report.TextualShowedComparativeFilters.Count)
                    {
                        double TodoGoal = this.EndRenderFilters(Position, false, true);

                        if (TodoGoal > PageSizeAvailable)
                        {
                            
                            break;
                        }

                        if (!Simulate)
                        {
                            this.EndRenderFilters(Position, false, false);
                        }

                        PageSizeAvailable -= TodoGoal;
                        Position += TodoGoal;
                        // Comparative filters follow the same rules as the main filters. This
                        // transition happens only when their closing block fits.
                        this._WhatIamDoing = WhatIamDoingType.RenderSortsLegend;
                        break;
                    }

                    FilterShowData FSD = Report.TextualShowedComparativeFilters[this._IndexNextComparativeFilter];

                    double FilterSize = RenderFilterLine(Position, FSD, false, true);

                    if (FilterSize < PageSizeAvailable)
                    {
                        if (!Simulate)
                        {
                            RenderFilterLine(Position, FSD, false, false);
                        }
                    }
                    else
                    {
                        this.EndRenderFilters(Position, false, Simulate);
                        break;
                    }

                    PageSizeAvailable -= FilterSize;
                    Position += FilterSize;
                    this._IndexNextComparativeFilter++;
                }
            }
            else if (this._WhatIamDoing == WhatIamDoingType.RenderComparativeFilters)
            {
                this._WhatIamDoing = WhatIamDoingType.RenderSortsLegend;
            }

            // rendu de la légende générée par les sorts
            if (this._WhatIamDoing == WhatIamDoingType.RenderSortsLegend && (Report.Options & ReportOptions.SortLegend) != 0)
            {
                // Runs only with the SortLegend option; the rows come from SortsExplained as built
                // by Render.
                this.StartRenderSortsLegend(Position, Simulate);
                while (PageSizeAvailable > 0)
                {
                    if (this._IndexNextSortsLegend >= this.SortsExplained.Count)
                    {
                        double TodoGoal = this.EndRenderSortsLegend(Position, true);

                        if (TodoGoal > PageSizeAvailable)
                        {
                            break;
                        }

                        if (!Simulate)
                        {
                            this.EndRenderSortsLegend(Position, false);
                        }

                        PageSizeAvailable -= TodoGoal;
                        Position += TodoGoal;

                        this._WhatIamDoing = WhatIamDoingType.RenderLegend;
                        break;
                    }

                    string[] Element = this.SortsExplained[this._IndexNextSortsLegend];

                    double LegendSize = this.RenderSortsLegendLine(Position, Element, true);

                    if (LegendSize < PageSizeAvailable)
                    {
                        if (!Simulate)
                        {
                            this.RenderSortsLegendLine(Position, Element, false);
                        }
                    }
                    else
                    {
                        this.EndRenderSortsLegend(Position, Simulate);
                        break;
                    }

                    PageSizeAvailable -= LegendSize;
                    Position += LegendSize;
                    this._IndexNextSortsLegend++;
                }
            }
            else if (this._WhatIamDoing == WhatIamDoingType.RenderSortsLegend)
            {
                this._WhatIamDoing = WhatIamDoingType.RenderLegend;
            }

            if (this._WhatIamDoing == WhatIamDoingType.RenderLegend)
            {
                // The column legend has no option check, so it runs whenever the state reaches it,
                // even with an empty legend list.
                this.StartRenderLegend(Position, Simulate);
                while (PageSizeAvailable > 0)
                {
                    // Past the end of _vep_legends: only the closing block remains. With an empty
                    // list this happens on the first pass.
                    if (this._IndexNextLegend >= this._vep_legends.Length)
                    {
                        double TodoGoal = this.EndRenderLegend(Position, true);

                        if (TodoGoal > PageSizeAvailable)
                        {

                            break;
                        }

                        if (!Simulate)
                        {
                            this.EndRenderLegend(Position, false);
                        }

                        PageSizeAvailable -= TodoGoal;
                        Position += TodoGoal;
                        this._WhatIamDoing = WhatIamDoingType.RenderGraphiques;
                        break;
                    }

                    // Elements come from the de-duplicated list built by BeginRender.
                    VisualElementParameter Element = this._vep_legends[this._IndexNextLegend];

                    double LegendSize = this.RenderLegendLine(Position, Element, true);

                    if (LegendSize < PageSizeAvailable)
                    {
                        if (!Simulate)
                        {
                            this.RenderLegendLine(Position, Element, false);
                        }
                    }
                    else
                    {
                        this.EndRenderLegend(Position, Simulate);
                        break;
                    }

                    PageSizeAvailable -= LegendSize;
                    Position += LegendSize;
                    this._IndexNextLegend++;
                }
            }
            else if (this._WhatIamDoing == WhatIamDoingType.RenderLegend)
            {
                this._WhatIamDoing = WhatIamDoingType.RenderGraphiques;
            }

            // Rendu de la ligne graphiques
            if (this._WhatIamDoing == WhatIamDoingType.RenderGraphiques)
            {
                this.StartRenderGraphiques(Position, Simulate);
                // When no image exists, the loop is skipped and the state stays at
                // RenderGraphiques, so StartRenderGraphiques is called again on each later page.
                if (this._Graphiques != null)
                    while (PageSizeAvailable > 0)
                    {
                        if (this._IndexNextGraphique >= this._Graphiques.Count)
                        {
                            double TodoGoal = this.EndRenderGraphiques(Position, true);

                            if (TodoGoal > PageSizeAvailable)
                            {
                                break;
                            }

                            if (!Simulate)
                            {
                                this.EndRenderGraphiques(Position, false);
                            }

                            PageSizeAvailable -= TodoGoal;
                            Position += TodoGoal;
                            this._WhatIamDoing = WhatIamDoingType.RenderEdition;
                            break;
                        }

                        XImage Graphique = this._Graphiques[this._IndexNextGraphique];

                        double RenderingHeight = this.RenderGraphique(Position, Graphique, true);

                        if (RenderingHeight < PageSizeAvailable)
                        {
                            if (!Simulate)
                            {
                                this.RenderGraphique(Position, Graphique, false);
                            }
                        }
                        else
                        {
                            this.EndRenderGraphiques(Position, Simulate);
                            break;
                        }

                        PageSizeAvailable -= RenderingHeight;
                        Position += RenderingHeight;
                        this._IndexNextGraphique++;
                    }
            }
            else if (this._WhatIamDoing != WhatIamDoingType.RenderEdition)
            {
                double TodoGoal = this.RenderColumnsHeader(Position, Simulate);
                PageSizeAvailable -= TodoGoal;
                Position += TodoGoal;
            }

            // Counts lines shown on this page; the first one triggers the column header and the
            // survey first-line flag, and it blocks a level page break at the top of a page.
            int NoLineInCurrentPage = 0;
            this.NoLineInLastBlock = 0;
            // partie edition
            while (PageSizeAvailable > 0)
            {
                // The edition loop runs on every call whatever the section state, using whatever
                // height the earlier sections left.
                double RenderingHeight;

                // la boucle pouvant avoir été interrompue
                // il faut tester si on a déja atteints la fin
                if (this._IndexNextElement >= this.DataSetLines.Count)
                {
                    // Called each time the end is reached on a page, so it can run again if the
                    // closing block is pushed to a later page.
                    this.OnBeforeEndEdition();
                    // Measured with a 0.01 margin; if it does not fit, the loop ends without
                    // finishing and the next page tries again.
                    RenderingHeight = this.EndEditionRender(Position, true) + 0.01D; // pour être sur qu'il restera assez de place

                    if (RenderingHeight > PageSizeAvailable)
                    {
                        break;
                    }

                    if (!Simulate)
                    {
                        RenderingHeight = this.EndEditionRender(Position, Simulate) + 0.01D;
                    }

                    PageSizeAvailable -= RenderingHeight;
                    Position += RenderingHeight;

                    HasFinished = true;

                    break;
                }



                // suite des opérations
                DataSetLine DataLine = this.DataSetLines[this._IndexNextElement];

                // Lines rejected by ControlDataLine take no space and are skipped one at a time,
                // but still update the last level and detail.
                if (this.ControlDataLine(DataLine))
                {
                    bool CanDraw = true;

                    // contrôle si on a pas atteind le max en detail ou premier level
                    int ConcernLevel = DataLine.Level - 1;

                    // Detail lines are counted per detail level and level lines per level; a line
                    // with level 0 and no detail is never limited.
                    if (DataLine.DetailLevel > 0)
                    {
                        // Entering another detail level zeroes that level's count and all deeper
                        // ones, so each group's limit starts from 0.
                        if (this._LastIndexDetail != DataLine.DetailLevel)
                        {
                            for (int I = DataLine.DetailLevel - 1; I < this._NbElementsInDetails.Length; I++)
                            {
                                this._NbElementsInDetails[I] = 0;
                            }
                        }

                        // A limit of 0 means no limit. With a limit of 3, the fourth detail line
                        // of a group finds a count of 3 and is refused.
                        if (ReportDataSet._DetailsDef[DataLine.DetailLevel - 1].LimitResults > 0)
                        {
                            if (ReportDataSet._DetailsDef[DataLine.DetailLevel - 1].LimitResults <= this._NbElementsInDetails[DataLine.DetailLevel - 1])
                            {
                                CanDraw = false;
                            }
                        }
                    }
                    else if (DataLine.Level > 0)
                    {
                        // Entering another level zeroes that level's count and the deeper ones,
                        // then raises OnChangeLevel with the previous level.
                        if (this._LastIndexLevel != DataLine.Level)
                        {
                            for (int I = ConcernLevel; I < this._NbElementsInLevels.Length; I++)
                            {
                                this._NbElementsInLevels[I] = 0;
                            }

                            // Raised even when the line later turns out to be refused or hidden.
                            OnChangeLevel(this._LastIndexLevel, DataLine);
                        }

                        // ConcernLevel is the zero-based index of the line's level, so for a
                        // level-2 line it reads _LevelsDef[1].
                        if (ReportDataSet._LevelsDef[ConcernLevel].LimitResults > 0)
                        {
                            if (ReportDataSet._LevelsDef[ConcernLevel].LimitResults <= this._NbElementsInLevels[ConcernLevel])
                            {
                                CanDraw = false;
                            }
                        }
                    }


                    // contrôle des options pour cette ligne
                    if (CanDraw && DataLine.IsShown())
                    {
                        // A level line whose definition asks for a page break ends the page before
                        // itself, unless it would be the first line on the page or the cursor is
                        // at 1 or less. The cursor is not advanced, so the line opens the next
                        // page.
                        if (DataLine.DetailLevel == 0 && NoLineInCurrentPage > 0 && this._IndexNextElement > 1 && DataLine.Level > 0 && ReportDataSet._LevelsDef[ConcernLevel].BreakPage)
                        {
                            break;
                        }

                        bool HaveTotalToProvide = true;
                        // Contrôles si un total doit être fourni
                        if (DataLine.Level > 0)
                        {
                            // A line is drawn only when its level, and its detail level if any,
                            // provide a total.
                            if (!DataLine.Set._LevelsDef[DataLine.Level - 1].ProvideTotal) HaveTotalToProvide = false;
                            if (DataLine.DetailLevel > 0 && !DataLine.Set._DetailsDef[DataLine.DetailLevel - 1].ProvideTotal) HaveTotalToProvide = false;
                        }

                        // contrôle du pied de tableau
                        if (DataLine.Level == ReportDataSet._nbLevels)
                        {
                            // Only non-detail lines at the deepest level extend the last block; a
                            // line at a shallower level resets the count.
                            if (DataLine.DetailLevel == 0)
                            {
                                this.NoLineInLastBlock++;
                            }
                        }
                        else
                        {
                            NoLineInLastBlock = 0;
                        }

                        // A line without a total is neither measured nor drawn, but it is still
                        // counted and its survey heights below are still taken off the page.
                        if (HaveTotalToProvide)
                        {
                            RenderingHeight = RenderLine(Position, DataLine, true);
                        }
                        else
                        {
                            RenderingHeight = 0;
                        }

                        // rendu des survey effective
                        bool WasThereSurvey = false;
                        // Check is passed whether this would be the page's first line. Each alert
                        // is measured now, so its height joins the line's before the fit test.
                        foreach (SurveyParameter Survey in ReportDataSet._SurveysDef)
                        {
                            if (Survey.Check(DataLine, (NoLineInCurrentPage == 0)))
                            {
                                RenderingHeight += OnSurveyAlert(Position, Survey, DataLine, true);
                                WasThereSurvey = true;
                            }
                        }

                        if (HaveTotalToProvide)
                        {
                            // The column header is placed just before the first line drawn on each
                            // page. Header plus line must fit strictly, otherwise the page ends
                            // and the line moves to the next page.
                            if (NoLineInCurrentPage == 0)
                            {
                                double DetailsHeight = RenderColumnsHeader(Position, true);

                                if (PageSizeAvailable <= DetailsHeight + RenderingHeight)
                                {
                                    break;
                                }

                                if (!Simulate)
                                    RenderColumnsHeader(Position, Simulate);

                                PageSizeAvailable -= DetailsHeight;
                                Position += DetailsHeight;

                            }

                            // The line and its alerts must fit strictly; when they do not, the
                            // loop stops without advancing, so the line opens the next page.
                            if (RenderingHeight < PageSizeAvailable)
                            {
                                // Records the key of each level line that fitted, simulated or
                                // not, so GetCurrentLevel reflects the page just laid out.
                                if (DataLine.Level > 0 && DataLine.DetailLevel == 0)
                                {
                                    this._LastVisibleLevels[ConcernLevel] = DataLine.Key;
                                }

                                if (!Simulate)
                                {
                                    double TotalOffset = 0;
                                    // Alerts are drawn above the line in survey order. Each one's
                                    // returned height pushes the next alert and finally the line
                                    // downwards.
                                    if (WasThereSurvey)
                                    {
                                        foreach (SurveyParameter Survey in ReportDataSet._SurveysDef)
                                        {
                                            if (Survey.LookChecked())
                                            {
                                                TotalOffset += OnSurveyAlert(Position + TotalOffset, Survey, DataLine, false);
                                            }
                                        }
                                    }
                                    RenderLine(Position + TotalOffset, DataLine, false);
                                    this._LastVisibleLine = DataLine;
                                }

                                // Counted in simulated passes as well, so the header and break
                                // rules behave the same whether or not the page is drawn.
                                NoLineInCurrentPage++;
                            }
                            else
                            {
                                break;
                            }
                        }

                        // incrémente les indices
                        if (DataLine.DetailLevel > 0)
                        {
                            // Counted after the fit test, so only lines actually placed count
                            // towards LimitResults.
                            this._NbElementsInDetails[DataLine.DetailLevel - 1]++;
                        }
                        else if (DataLine.Level > 0)
                        {
                            this._NbElementsInLevels[ConcernLevel]++;
                        }

                        this._LastIndexLevel = DataLine.Level;
                        this._LastIndexDetail = DataLine.DetailLevel;
                        // Includes the survey heights; for a line without a total this is those
                        // heights alone.
                        PageSizeAvailable -= RenderingHeight;
                        Position += RenderingHeight;
                    }
                    else
                    {
                        // A refused or hidden line is skipped together with the lines below it.
                        // For a hidden line, deeper lines are skipped. For a line over its limit,
                        // IndexExit is lowered by one so later siblings are skipped too.
                        this._LastIndexLevel = DataLine.Level;
                        this._LastIndexDetail = DataLine.DetailLevel;

                        if (DataLine.DetailLevel > 0)
                        {
                            // For a hidden detail at detail level 2, IndexExit is 2 and every
                            // following line with detail level above 2 is skipped. Over its limit,
                            // IndexExit is 1, so other level-2 details are skipped as well.
                            int IndexExit = DataLine.DetailLevel;
                            if (!CanDraw)
                            {
                                IndexExit--;
                            }

                            // If the skip reaches the end of the lines, the cursor is left at the
                            // count, and the end test of the next iteration handles it.
                            do
                            {
                                this._IndexNextElement++;
                                if (this._IndexNextElement >= this.DataSetLines.Count)
                                {
                                    break;
                                }
                                DataLine = this.DataSetLines[(int)this._IndexNextElement];
                            }
                            while (DataLine.DetailLevel > IndexExit);
                            // Steps back one because the loop's common increment below moves onto
                            // the first line that stopped the skip.
                            this._IndexNextElement--;
                        }
                        else
                        {
                            // Same skip by level. With levels 1,2,3,3,2,1 and the level-2 line at
                            // index 1 hidden, the next line processed is index 4. If it is over
                            // its limit, IndexExit is 1 and the next is index 5.
                            int IndexExit = DataLine.Level;
                            if (!CanDraw)
                            {
                                IndexExit--;
                            }

                            do
                            {
                                this._IndexNextElement++;
                                if (this._IndexNextElement >= this.DataSetLines.Count)
                                {
                                    break;
                                }
                                DataLine = this.DataSetLines[(int)this._IndexNextElement];
                            }
                            while (DataLine.Level > IndexExit);
                            this._IndexNextElement--;
                        }
                    }
                }
                else
                {
                    // A line refused by ControlDataLine still updates the last level and detail,
                    // so the next line's level-change test compares against it.
                    this._LastIndexLevel = DataLine.Level;
                    this._LastIndexDetail = DataLine.DetailLevel;
                }
                // Shared advance for drawn, skipped and rejected lines. The loop exits through a
                // break before this line whenever a line did not fit.
                this._IndexNextElement++;
            }

            // Called after the edition loop ends on this page, whether or not the edition has
            // finished.
            OnPrintedPageEnded(Position, Simulate);

            // No height was used on this page, for example a single line taller than the whole
            // page, so the call reports an error instead of returning an empty page.
            if (OriginalAvailable == PageSizeAvailable)
            {
                throw new UEG_Exception(
                    33554572,
                    new object[0]);
            }

            return HasFinished;
        }

        /// <summary>
        /// recherche le rapport render !
        /// </summary>
        /// <param name="DataSet"></param>
        public virtual void Render(DataSet DataSet)
        {
            // Stores the data set and its report, which every other method reads; it does not
            // reset the paging state, which is left to BeginRender.
            this.ReportDataSet = DataSet;
            this.Report = this.ReportDataSet.Report;

            // recopie des données de travail
            this.DataSetLines = this.ReportDataSet.Datas;

            // Rebuilt on every call, so only the current data set's sort is described.
            this.SortsExplained.Clear();
            // Only the first level's sort description is explained, and only when it has at least
            // one descriptor.
            if (this.ReportDataSet._LevelsDef.Length > 0 && this.ReportDataSet._LevelsDef[0].SortDescription.ToSort.Count > 0)
            {
                DataSetSorter Sorter = this.ReportDataSet._LevelsDef[0].SortDescription;

                // Each sorted descriptor appends the translated joiner with an empty first part,
                // the title, and its order in lower case in parentheses. Descriptors marked
                // NotSorted are ignored.
                string Elements = "";
                string Format = LoadPack.Translate(this.ReportDataSet.RenderCulture, "{0}, puis par {1}");
                foreach (DataSetSorter.Descriptor SD in Sorter.ToSort)
                {
                    // A descriptor without a column is used only when its column identifier is
                    // empty, meaning the reference; other unresolved descriptors are left out.
                    if (SD.Order != ReportSortOrder.NotSorted)
                    {
                        if (SD.Column != null)
                        {
                            Elements = Elements + string.Format(Format, "", SD.Column.CompleteLocalizedTitle) + " (" + TemplateObjet.EnumDescription.ReturnDescription(this.ReportDataSet.RenderCulture, SD.Order).ToLower() + ")";
                        }
                        else if (SD.ColumnUID == "")
                        {
                            // Falls back on the translated "Référence" text when the report has no
                            // reference title for this culture.
                            string Titre = this.Report.RefTitle[this.ReportDataSet.RenderCulture];

                            if (Titre == "")
                            {
                                Titre = LoadPack.Translate(this.ReportDataSet.RenderCulture, "Référence");
                            }

                            Elements = Elements + string.Format(Format, "", Titre) + " (" + TemplateObjet.EnumDescription.ReturnDescription(this.ReportDataSet.RenderCulture, SD.Order).ToLower() + ")";
                        }
                    }
                }

                // The leading joiner is stripped by the length of the format applied to two empty
                // strings. With the untranslated format and titles A and B, ", puis par A (x),
                // puis par B (y)" becomes "A (x), puis par B (y)".
                if (Elements.Length > 0)
                {
                    this.SortsExplained.Add(new string[] { 
                        LoadPack.Translate(this.ReportDataSet.RenderCulture, "Tri de l'édition"), 
                        Elements.Substring(string.Format(Format, "", "").Length) });
                }
            }



            // recopie des maximum pour les lignes principales
            DataSet.InitBiggestValues();
        }
        /// <summary>
        /// Renders from another formater's data set, so both work on the same DataSet object.
        /// </summary>
        public void Render(VReportFormater Formater)
        {
            Render(Formater.ReportDataSet);
        }
        #endregion

        #region Methodes non virtuelles appelées par le rapport
        /// <summary>
        /// Index of the next line to lay out; after a page it is the line that will open the next
        /// page.
        /// </summary>
        public int GetRenderingLineIndex()
        {
            return this._IndexNextElement;
        }
        #endregion

        #endregion

    }
}
