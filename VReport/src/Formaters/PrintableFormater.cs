/*
 * Renders a report as printable pages on a PDFsharp XGraphics surface. It draws the page headers
 * and footers, column headers, data lines with alternating shading and block separators, filter,
 * legend and sort captions, charts and survey bands. A run starts with BeginRender, which clears
 * the column layout and rebuilds Styles. Each RenderPage call then saves the graphics state,
 * builds the page bounds and column schema on the first page, and runs base.RenderPage; the
 * overrides below supply the page header, lines, captions and footer. Most overrides take an
 * Evaluate or Simulate flag: set, they only measure and return the height they would use; clear,
 * they also draw. EndRender drops Styles, so rendering again needs a new BeginRender.
 */
using System;
using System.Globalization;
using System.Drawing;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

using logger;
using UEG_Exception = logger.UEG_Exception;

using PdfSharp.Drawing;
using XFontStyle = PdfSharp.Drawing.XFontStyleEx;
using PdfSharp.Drawing.Layout;

using PdfSharp;
using VReport.Configuration;
using VReport.Constantes;
using VReport.Formaters.PrintableUtils;
using VReport.Formaters.PrintableUtils.P;
using VReport.Graphs.ObjectGraphique;
using VReport.Graphs.TypeDonnees;
using VReport.ReportDatas;
using VReport.Utilitaires;
using VReport.Formaters.PrintableUtils.C;

namespace VReport.Formaters
{
    /// <summary>
    /// Rendering state lives in fields that persist between pages and calls: Renderer, PageBounds,
    /// ColumnsSchema, the alternate-line flag and the block positions. A run from BeginRender to
    /// EndRender works through them in order.
    /// </summary>
    public class PrintableFormater : VReportFormater
    {
        public PrintableFormater()
        {

        }

        /// <summary>
        /// Current drawing surface, replaced by RenderPage(gfx, n) and by each RenderNextPage call;
        /// every measuring and drawing method here goes through it, so one of those calls must come
        /// before any page is rendered.
        /// </summary>
        protected PdfSharp.Drawing.XGraphics Renderer;


        /// <summary>
        /// Built by InitBrushesStylesAndColors during BeginRender and set to null by EndRender; the
        /// fonts, brushes, pens and spacings used by every drawing method come from it.
        /// </summary>
        public PrintableFormaterStyles Styles;

        /// <summary>
        /// Permet de savoir si le format doit etre detecte comme livre, et donc si l'on doit appliquer un changement entre les pages
        /// paires et impaires.
        /// </summary>
        private bool _BookFormat = true;

        /// <summary>
        /// Les marges appliquées normalement pour l'imprimée, éditée, ...
        /// </summary>
        protected XMargins _PageMargins = XMargins.CreateFromSquareMM(10);

        /// <summary>
        /// Les marges imprimées (matérielles)
        /// </summary>
        XMargins _HardMargins = XMargins.Null;

        /// <summary>
        /// Marges réelles calculées par rapport à l'offset imposé par l'imprimante
        /// </summary>
        protected XMargins _RealPageMargins = XMargins.CreateFromSquareMM(10);

        /// <summary>
        /// Le chemin de l'imprimée actuelle.
        /// </summary>
        protected XRect PageBounds = new XRect(0, 0, 0, 0);

        /// <summary>
        /// Usable width: the renderer's page width minus the real margins' Width; it reads
        /// Renderer, so it only has a value once a surface is set.
        /// </summary>
        protected double PageWidth
        {
            get
            {
                return Renderer.PageSize.Width - _RealPageMargins.Width;
            }
        }

        /// <summary>
        /// Les marges voulues par l'utilisateur.
        /// </summary>
        public XMargins PageMargins
        {
            set
            {
                _PageMargins = value;
                // Real margins depend on both the wanted and the hard margins, so each setter
                // recomputes them, and the two setters can be called in either order.
                _RealPageMargins = GetRealMargins();
            }
            get
            {
                return _PageMargins;
            }
        }

        /// <summary>
        /// Marges réelles imposées par l'imprimante.
        /// </summary>
        public XMargins HardMargins
        {
            get
            {
                return _HardMargins;
            }
            set
            {
                _HardMargins = value;
                _RealPageMargins = GetRealMargins();
            }
        }

        /// <summary>
        /// Ratio de la taille limite du titre sur les pages de titre
        /// </summary>
        protected float _TitlePageRelativeMaxSize = 0.8f;

        /// <summary>
        /// Ratio de la taille mini du titre sur les pages de titre
        /// </summary>
        protected float _TitlePageRelativeMinSize = 0.4f;

        /// <summary>
        /// Calcul des marges réelles compte tenu de celles de l'imprimante par rapport à celles souhaitées.
        /// </summary>
        /// <returns></returns>
        protected XMargins GetRealMargins()
        {
            // Left and top shrink by the hard margins while right and bottom grow by them, which
            // shifts the area toward the top-left. Example: wanted 10 on every side and hard 4 on
            // every side give left 6, right 14, top 6, bottom 14.
            XMargins rv = new XMargins(
                _PageMargins.Left - _HardMargins.Left,
                _PageMargins.Right + _HardMargins.Right,
                _PageMargins.Top - _HardMargins.Top,
                _PageMargins.Bottom + _HardMargins.Bottom);

            return rv;
        }

        /// <summary>
        /// Accepts the option names landscape and fax; width and any other name are reported as
        /// unsupported.
        /// </summary>
        public virtual bool SupportReportOption(string optionName)
        {
            switch (optionName)
            {
                case "landscape":
                    {
                        return true;
                    }
                case "fax":
                    return true;
                case "width":
                    return false;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Reads the flag from BaseReport.Options as 1 when set and 0 when clear; unknown names
        /// read as 0.
        /// </summary>
        public virtual int GetReportOption(string optionName)
        {
            switch (optionName)
            {
                case "landscape":
                    return (BaseReport.Options & ReportOptions.Landscape) == 0 ? 0 : 1;
                case "fax":
                    return (BaseReport.Options & ReportOptions.Fax) > 0 ? 1 : 0;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Any positive value sets the flag, and zero or a negative value clears it; unknown option
        /// names are ignored without error.
        /// </summary>
        public virtual void SetReportOption(string optionName, int value)
        {
            switch (optionName)
            {
                case "landscape":
                    {
                        if (value > 0)
                        {
                            BaseReport.Options |= ReportOptions.Landscape;
                        }
                        else
                        {
                            BaseReport.Options &= (~ReportOptions.Landscape);
                        }
                        break;
                    }
                case "fax":
                    {
                        if (value > 0)
                        {
                            BaseReport.Options |= ReportOptions.Fax;
                        }
                        else
                        {
                            BaseReport.Options &= (~ReportOptions.Fax);
                        }
                        break;
                    }
            }
        }

        public const string Ean13FontName = "EanBwrP36Tt";
        public const double Ean13SizeMultiplier = 3;

        /// <summary>
        /// Dernier trait alterné rendu.
        /// </summary>
        protected bool _LastAlternateLine = true;

        /// <summary>
        /// Null until the first RenderPage after BeginRender builds it through
        /// ComputeColumnsSchema; RenderLine, RenderHSep, DrawSurveyGrTaille and the column header
        /// drawing all read it, so they need a page to have been started.
        /// </summary>
        protected PSchema ColumnsSchema = null;

        /// <summary>
        /// Display name of this formatter, translated through the resource pack.
        /// </summary>
        public override string ToString()
        {
            return LoadResources.LoadPack.Translate("Document imprimable");
        }

        /// <summary>
        /// Renders page NoPage (1-based) onto gfx by running RenderPage(bool) from the first page,
        /// with Simulate true for every page but NoPage, so NoPage is reached only after the
        /// earlier pages have gone through layout. The loop ends only when RenderPage(bool) returns
        /// true, so pages after NoPage are also run, simulated. BeginRender and EndRender bracket
        /// the whole run.
        /// </summary>
        public void RenderPage(PdfSharp.Drawing.XGraphics gfx, int NoPage)
        {
            int i = 1;

            Renderer = gfx;

            BeginRender();


            while (!RenderPage(i != NoPage))
            {
                i++;
            }

            EndRender();
        }

        /// <summary>
        /// Renders the next page onto gfx with Simulate false; it does not call BeginRender, so a
        /// run must already be open.
        /// </summary>
        public bool RenderNextPage(PdfSharp.Drawing.XGraphics gfx)
        {
            Renderer = gfx;

            return RenderPage(false);
        }

        /// <summary>
        /// Same as the one-argument overload, but forwards the caller's Simulate flag to
        /// RenderPage(bool).
        /// </summary>
        public bool RenderNextPage(PdfSharp.Drawing.XGraphics gfx, bool Simulate)
        {
            Renderer = gfx;

            return RenderPage(Simulate);
        }

        /// <summary>
        /// Permet de calculer un ratio en X, bornee superieurement a 1.
        /// </summary>
        /// <param name="MaxWantedX"></param>
        /// <returns></returns>
        protected double ComputeScaleRatio(double ActualSize, double MaxWantedX)
        {
            // A zero or negative target would divide by zero or flip the sign, so it yields 1,
            // meaning no scaling.
            if (MaxWantedX <= 0)
            {
                return 1;
            }

            double SizeX = ActualSize;

            // An actual size above the target also yields 1; otherwise the result is
            // actual/target, at most 1. Example: ExtendToPageBounds passes page width 600 and
            // column width 1200, giving 0.5.
            if (SizeX > MaxWantedX)
            {
                return 1;
            }
            else
            {
                return SizeX / MaxWantedX;
            }

        }

        /// <summary>
        /// Height reported to the base as the page size; after a ratio below 1 it is the enlarged
        /// height set by RecomputePageBounds.
        /// </summary>
        protected override double GetPageSize()
        {
            return PageBounds.Height;
        }

        public override bool RenderPage(bool Simulate)
        {
            // The graphics state is saved first and restored in finally, so transforms left by a
            // page's drawing, or by an exception, do not carry over to the next page on the same
            // surface.
            var x = Renderer.Save();
            bool Rv;
            try
            {
                Styles.FontCollection.ClearTemporary();
                // First page of a run: BeginRender set ColumnsSchema to null, so page bounds and
                // the column layout are computed here from the first surface's size, and later
                // pages reuse them.
                if (ColumnsSchema == null)
                {
                    PageBounds = new XRect(
                        Renderer.PageOrigin.X + _RealPageMargins.Left,
                        Renderer.PageOrigin.Y + _RealPageMargins.Top,
                        Renderer.PageSize.Width - _RealPageMargins.Width,
                        Renderer.PageSize.Height - _RealPageMargins.Height);
                    ComputeColumnsSchema();
                }
                // The schema must draw on the current surface, which may be a new XGraphics for
                // each page.
                ColumnsSchema.UpdateRenderer(Renderer);

                Rv = base.RenderPage(Simulate);
            }
            finally
            {
                Renderer.Restore(x);
            }

            return Rv;
        }

        /// <summary>
        /// Virtual so a subclass can build its own styles; called on every BeginRender, so styles
        /// are rebuilt from Report for each run.
        /// </summary>
        protected virtual void InitBrushesStylesAndColors()
        {
            Styles = new PrintableFormaterStyles(Report);
        }

        /// <summary>
        /// Hook run at the end of ComputeColumnsSchema, once the schema and its GRatio are set;
        /// empty here.
        /// </summary>
        protected virtual void OnColumnsSchemaComputed()
        {
        }

        /// <summary>
        /// Fits the columns to the page width and returns the render ratio. When the page is wider
        /// than the columns, the spare width goes to ResizeableColumn (if any) and the ratio is 1;
        /// otherwise the ratio is page width / column width. Example: page 600 with columns 450
        /// spreads 150 into the resizable column; columns 1200 give 0.5. A ratio under 0.01,
        /// columns over 100 times the page width, throws a UEG_Exception.
        /// </summary>
        protected double ExtendToPageBounds(CSchema Schema, CColumn ResizeableColumn, XRect LPageBounds)
        {
            PSchema ColumnsSchema;
            double TotalX;
            double RenderRatio;

            //Just for the PPrint...
            if (LPageBounds.Width == 0)
            {
                // A zero width means no bounds were given, so they are rebuilt from the renderer's
                // page and the real margins.
                LPageBounds = new XRect(
                    Renderer.PageOrigin.X + _RealPageMargins.Left,
                    Renderer.PageOrigin.Y + _RealPageMargins.Top,
                    Renderer.PageSize.Width - _RealPageMargins.Width,
                    Renderer.PageSize.Height - _RealPageMargins.Height);
            }

            // Built only to read the columns' total width; the local ColumnsSchema shadows the
            // field, so the run's shared schema is not replaced here.
            ColumnsSchema = new PSchema(ReportDataSet, Schema, PageBounds);
            TotalX = ColumnsSchema.Width;

            double WantedX = LPageBounds.Width;

            if (WantedX > TotalX)
            {
                if (ResizeableColumn != null)
                {
                    ResizeableColumn.SpreadFreeSpace(WantedX - TotalX);
                }
                RenderRatio = 1;
            }
            else
            {
                RenderRatio = ComputeScaleRatio(LPageBounds.Width, TotalX);
                if (RenderRatio != 1)
                {
                    if (RenderRatio < 0.01)
                    {
                        throw new UEG_Exception(33554572);
                    }
                }

            }
            return RenderRatio;
        }

        /// <summary>
        /// Column definitions that ComputeColumnsSchema lays out; a subclass can override this to
        /// supply another set.
        /// </summary>
        protected virtual ColumnParameter[] GetColumnsToCompose()
        {
            return ReportDataSet._ColumnsDef;
        }

        /// <summary>
        /// Builds the column layout for the run: an optional reference column first (left out when
        /// NoRefColumn is set), then the report's visible columns, then fits them to the page. When
        /// the fit gives a ratio below 1, PageBounds is divided by it so the layout gets a wider
        /// and taller page, and the ratio is stored in the schema's GRatio. Returns true when
        /// scaling was needed.
        /// </summary>
        protected virtual bool ComputeColumnsSchema()
        {
            CColumn NoRefColumn = null;
            CSchema Schema = new CSchema(Styles, Renderer, ReportDataSet);
            // When present, the reference column is also the default resizable column handed to
            // ComposeResizeableColumn.
            if ((Report.Options & ReportOptions.NoRefColumn) == 0)
            {
                using (CRefColumn RefColumn = new CRefColumn(Schema))
                {
                    Schema.Columns.Add(RefColumn);
                    NoRefColumn = RefColumn;
                }
            }

            ColumnParameter[] ColsParam = GetColumnsToCompose();

            ComposeColumnsSchema(Schema, ColsParam);

            // Bounds are reset to unscaled values before fitting, so ExtendToPageBounds compares
            // against the real printable width.
            PageBounds = new XRect(
                Renderer.PageOrigin.X + _RealPageMargins.Left,
                Renderer.PageOrigin.Y + _RealPageMargins.Top,
                Renderer.PageSize.Width - _RealPageMargins.Width,
                Renderer.PageSize.Height - _RealPageMargins.Height);

            double RenderRatio = ComposeResizeableColumn(ColsParam, Schema, NoRefColumn, PageBounds);
            // Example: ratio 0.5 with printable width 500 and height 700 gives bounds 1000 by
            // 1400, with the origin doubled as well.
            RecomputePageBounds(RenderRatio);

            // The final schema is built after the bounds change, so it lays out against the
            // enlarged bounds.
            ColumnsSchema = new PSchema(ReportDataSet, Schema, PageBounds);

            ColumnsSchema.GRatio = RenderRatio;
            OnColumnsSchemaComputed();

            return RenderRatio != 1;
        }

        /// <summary>
        /// Scales the page bounds, origin included, by 1/Ratio; a ratio of exactly 1 leaves
        /// PageBounds unchanged.
        /// </summary>
        protected void RecomputePageBounds(double Ratio)
        {
            if (Ratio == 1)
            {
                return;
            }

            PageBounds = new XRect(
                                (Renderer.PageOrigin.X + _RealPageMargins.Left) / Ratio,
                                (Renderer.PageOrigin.Y + _RealPageMargins.Top) / Ratio,
                                (Renderer.PageSize.Width - _RealPageMargins.Width) / Ratio,
                                (Renderer.PageSize.Height - _RealPageMargins.Height) / Ratio);
        }

        /// <summary>
        /// Picks the schema column that takes spare width, then calls ExtendToPageBounds. The index
        /// comes from Report.AutoSizeableColumn; with no reference column and a negative index, the
        /// first visible column is used. A valid index is matched to schema columns by data UID,
        /// using the DetailsElement UID for grouped columns; with no match or an out-of-range
        /// index, the column passed in (reference column or null) is kept. The PageBounds parameter
        /// shadows the field.
        /// </summary>
        protected double ComposeResizeableColumn(
            ColumnParameter[] Columns,
            CSchema Schema,
            CColumn ResizeableColumn,
            XRect PageBounds
            )
        {
            int index = Report.AutoSizeableColumn;
            if(ResizeableColumn == null && index < 0 )
            {
                int iLoop = 0;
                foreach (var item in Columns)
                {
                    if (item.Visible)
                    {
                        index = iLoop;
                        break;
                    }
                    iLoop++;
                }
            }

            if (index > -1 && index < Columns.Length)
            {
                string UID;

                if (Columns[index].DetailsElement == null)
                {
                    UID = Columns[index].UID;
                }
                else
                {
                    UID = Columns[index].DetailsElement.UID;
                }

                foreach (var col in Schema.Columns)
                {
                    // There is no break, so when several schema columns share the UID the last one
                    // is chosen.
                    if (col.DataUID == UID)
                    {
                        ResizeableColumn = col;
                    }
                }
            }

            return ExtendToPageBounds(Schema, ResizeableColumn, PageBounds);

        }

        /// <summary>
        /// Adds one schema column per visible ColumnParameter, in order, but merges columns that
        /// share a DetailsElement UID: the first creates a CMultiColumns added to the schema, and
        /// each later one is added to it as another line. Invisible columns are skipped.
        /// </summary>
        protected void ComposeColumnsSchema(CSchema SchemaToComplete, ColumnParameter[] Columns)
        {
            CSchema Schema = SchemaToComplete;
            Dictionary<string, CMultiColumns> InsertedMultiColumns = new Dictionary<string, CMultiColumns>();

            foreach (ColumnParameter Column in Columns)
            {
                if (Column.Visible)
                {
                    if (Column.DetailsElement != null)
                    {
                        if (InsertedMultiColumns.ContainsKey(Column.DetailsElement.UID))
                        {
                            PrintableUtils.C.CColumn.AddOtherLine(InsertedMultiColumns[Column.DetailsElement.UID], Styles.GetStyleForColumn(Column), Column);
                        }
                        else
                        {
                            // The cast requires CreateFromColumnParameter to return a
                            // CMultiColumns for a parameter with a DetailsElement; any other type
                            // throws InvalidCastException.
                            CMultiColumns NewMultiColumn = (CMultiColumns)PrintableUtils.C.CColumn.CreateFromColumnParameter(Schema, Styles.GetStyleForColumn(Column), Column);
                            InsertedMultiColumns.Add(Column.DetailsElement.UID, NewMultiColumn);
                            Schema.Columns.Add(NewMultiColumn);
                        }
                    }
                    else
                    {

                        CColumn NewColumn = PrintableUtils.C.CColumn.CreateFromColumnParameter(Schema, Styles.GetStyleForColumn(Column), Column);
                        Schema.Columns.Add(NewColumn);
                    }
                }
            }

            InsertedMultiColumns.Clear();
        }


        /// <summary>
        /// Starts a run: clears the schema so the next RenderPage rebuilds the layout, reads the
        /// VReport_NoBookFormat user parameter into the book format flag, and rebuilds Styles once
        /// the base has begun.
        /// </summary>
        public override void BeginRender()
        {
            ColumnsSchema = null;
            _BookFormat = Report.UserParams.GetBool("VReport_NoBookFormat");
            base.BeginRender();
            InitBrushesStylesAndColors();
        }

        /// <summary>
        /// Ends a run; Styles becomes null, so rendering again needs a new BeginRender.
        /// </summary>
        public override void EndRender()
        {
            base.EndRender();
            Styles = null;
        }

        /// <summary>
        /// Returns Brush, or the default style's foreground when Brush is null.
        /// </summary>
        private XBrush GetForegroundBrush(XBrush Brush)
        {
            if (Brush == null)
            {
                return Styles.DefaultStyle.BrushForeground;
            }
            else
                return Brush;
        }

        /// <summary>
        /// Returns the box needed for the text, its lines one under the other (PDFsharp measures a
        /// text as one line, and an empty one as 0 high: an empty line of several takes the height
        /// of a space, as the drawing makes room for it). When it is wider than MaxWidth, the width
        /// is capped and each line wider than it grows by 10% per wrapped line. Example: text 250
        /// wide, max 100, height 10 gives 3 lines and 33 high. Otherwise the width gets HMargin
        /// added, or the width of one "i" when HMargin is -1.
        /// </summary>
        protected XSize CorrectSizeWithMultilines(string Text, XFont UsedFont, XStringFormat Format, double MaxWidth, double HMargin)
        {
            XSize Rv = new XSize();
            string[] Lines = Text.Split('\n');
            foreach (string Line in Lines)
            {
                string Measured = Line.TrimEnd('\r');
                // A trailing carriage return is dropped so CRLF text measures the same as LF text.
                XSize LineSize = Renderer.MeasureString(Measured == "" && Lines.Length > 1 ? " " : Measured, UsedFont, Format);
                Rv.Width = Math.Max(Rv.Width, LineSize.Width);
                Rv.Height += LineSize.Width >= MaxWidth ? LineSize.Height * 1.1 * Math.Ceiling((double)LineSize.Width / (double)MaxWidth) : LineSize.Height;
            }
            if (Rv.Width >= MaxWidth)
            {
                return new XSize(MaxWidth, Rv.Height);
            }
            else
            {
                if (HMargin == -1)
                {
                    Rv.Width += Renderer.MeasureString("i", UsedFont, Format).Width;
                }
                else
                {
                    Rv.Width += HMargin;
                }
            }


            return Rv;
        }

        /// <summary>
        /// Draws text that may span several lines with PDFsharp's XTextFormatter, which wraps it
        /// inside bounds. The horizontal alignment is mapped from the string format to a paragraph
        /// alignment; any alignment outside the three mapped ones keeps the formatter's default.
        /// Null or empty text draws nothing, and a null brush falls back to the default style's
        /// foreground.
        /// </summary>
        public static void AdvancedMLDrawString(PrintableFormaterStyles Styles, XGraphics Renderer, string txt, XFont font, XBrush brush, XRect bounds, XStringFormat format)
        {
            //just trim the lines...
            if (txt == null || txt == "")
            {
                return;
            }

            XTextFormatter vFormat = new XTextFormatter(Renderer);

            switch (format.Alignment)
            {
                case XStringAlignment.Far:
                    vFormat.Alignment = XParagraphAlignment.Right;
                    break;
                case XStringAlignment.Center:
                    vFormat.Alignment = XParagraphAlignment.Center;
                    break;
                case XStringAlignment.Near:
                    vFormat.Alignment = XParagraphAlignment.Left;
                    break;
                default:
                    break;
            }

            if (brush == null)
            {
                brush = Styles.DefaultStyle.BrushForeground;
            }

            if (format.LineAlignment != XLineAlignment.Center)
            {
                // XTextFormatter.DrawString accepts only XStringFormats.TopLeft, so alignment is
                // carried by vFormat.Alignment rather than by the format argument.
                vFormat.DrawString(txt, font, brush, bounds, XStringFormats.TopLeft);
            }
            else
            {
                double BaseLineHeight_WOLeading = font.GetHeight();

                XRect vBounds = new XRect(bounds.X, bounds.Y + BaseLineHeight_WOLeading * 0 / 3, bounds.Width, bounds.Height);

                vFormat.DrawString(txt, font, brush, vBounds, XStringFormats.TopLeft);
            }
        }
        /// <summary>
        /// Draws one line of text cut to the bounds width with an ellipsis. Trailing spaces are
        /// removed; then, while the text is too wide, one character is dropped from the end, spaces
        /// are trimmed again and '…' is appended. Example: 'Total HT' that does not fit is tried as
        /// 'Total H…', then 'Total…' (the space is trimmed), and so on. If every character goes,
        /// only '…' is drawn. Null or empty text draws nothing.
        /// </summary>
        public static void AdvancedDrawString(PrintableFormaterStyles Styles, XGraphics Renderer, string txt, XFont font, XBrush brush, XRect bounds, XStringFormat format)
        {
            //just trim the lines...
            if (txt == null || txt == "")
            {
                return;
            }

            if (brush == null)
            {
                brush = Styles.DefaultStyle.BrushForeground;
            }

            string NewTxt = txt.TrimEnd(' ');

            while (NewTxt.Length > 0 && Renderer.MeasureString(NewTxt, font, format).Width > bounds.Width)
            {
                // Each pass shortens txt, not NewTxt, so the ellipsis itself is never cut.
                txt = txt.Substring(0, txt.Length - 1).TrimEnd(' ');
                NewTxt = txt + '…';

                if (txt.Length == 0)
                {
                    break;
                }
            }

            Renderer.DrawString(NewTxt, font, brush, bounds, format);

        }

        /// <summary>
        /// Draws the column headers with the run's shared schema.
        /// </summary>
        protected override double RenderColumnsHeader(double Position, bool Evaluate)
        {
            return DrawColumnsHeader(Position, ColumnsSchema, Evaluate);
        }

        /// <summary>
        /// Returns the height of the column header block and draws it unless Evaluate. With
        /// multi-columns the block is a title row and a sub-title row, each 1.1 font heights, with
        /// HConvSpace between; without them it is two title font heights. When _HaveMultiHeader is
        /// set, a band 1.5 title heights tall plus VConvSpace sits above. VConvSpace is added above
        /// and below. Example: title font height 10, no multi-columns or band, VConvSpace 2 gives
        /// 20 + 4 = 24.
        /// </summary>
        protected virtual double DrawColumnsHeader(double Position, PSchema Schema, bool Evaluate)
        {
            double Rv;
            double TitleHeight1 = 0;
            double TitleHeight2 = 0;
            XFont TitleFont1 = Styles.GetFont(Styles.ColumnHeaders.FontModifier).Font;
            XFont BkTitleFont1 = null;

            XFont TitleFont2 = Styles.GetFont(Styles.SubColumnHeaders.FontModifier).Font;
            XFont BkTitleFont2 = null;


            double HMultiTitlesHeight = TitleFont1.GetHeight() * 1.5;
            Position += Styles.VConvSpace;


            if (Schema.ContainMultiColumns)
            {
                TitleHeight1 = TitleFont1.GetHeight() * 1.1;
                TitleHeight2 = TitleFont2.GetHeight() * 1.1;
                Rv = TitleHeight1 + Styles.HConvSpace + TitleHeight2;

            }
            else
            {
                Rv = TitleFont1.GetHeight() * 2;
            }
            // MaxHeight, the height without the band, is the height of single-column header cells.
            double MaxHeight = Rv;

            if (_HaveMultiHeader)
            {
                Rv += HMultiTitlesHeight + Styles.VConvSpace;
            }

            if (!Evaluate)
            {
                string ActualOverHeader = "";
                double ActualOverHeaderXPos = -1;
                // The band starts at Position; the column cells below start after the band and its
                // spacing.
                XRect HeaderBounds = new XRect(0, Position, 0, HMultiTitlesHeight);

                if (_HaveMultiHeader)
                {
                    Position += HMultiTitlesHeight + Styles.VConvSpace;
                }

                int cLoop = Schema.Columns.Length;
                // The band pass groups neighbouring columns with the same MultiTitle: a band is
                // closed when the title changes or at the last column, spanning from its start X
                // to just before the current column. The first band starts at X 0. At the last
                // column, a band whose title matches that column is stretched to cover it.
                foreach (PColumn Column in Schema.Columns)
                {
                    cLoop--;
                    if (_HaveMultiHeader)
                    {
                        if (ActualOverHeaderXPos == -1)
                        {
                            ActualOverHeaderXPos = 0;
                            ActualOverHeader = Column.MultiTitle;
                        }

                        if (ActualOverHeader != Column.MultiTitle || cLoop == 0)
                        {
                            // An empty MultiTitle marks columns that get no band.
                            if (ActualOverHeader != "")
                            {
                                XBrush MultiHeaderBgBrush = null;

                                // The band fill follows the translated title: main and comparative
                                // filter bands take those filter styles' foreground brush, other
                                // bands the column header background.
                                if (ActualOverHeader == LoadResources.LoadPack.Translate(RenderCulture, "Filtre principal"))
                                {
                                    MultiHeaderBgBrush = Styles.MainFilters.BrushForeground;
                                }
                                else
                                    if (ActualOverHeader == LoadResources.LoadPack.Translate(RenderCulture, "Filtre comparatif"))
                                {
                                    MultiHeaderBgBrush = Styles.ComparativeFilters.BrushForeground;
                                }
                                else
                                {
                                    MultiHeaderBgBrush = Styles.ColumnHeaders.BrushBackground;
                                }

                                HeaderBounds.X = ActualOverHeaderXPos;
                                HeaderBounds.Width = Column.PosX - ActualOverHeaderXPos - Styles.HConvSpace;

                                if (cLoop == 0 && ActualOverHeader == Column.MultiTitle)
                                {
                                    HeaderBounds.Width += Column.Width + Styles.HConvSpace;
                                }

                                if (MultiHeaderBgBrush != null)
                                {
                                    Renderer.DrawRectangle(MultiHeaderBgBrush, HeaderBounds);
                                }
                                Renderer.DrawRectangle(Styles.PenFat, HeaderBounds);

                                AdvancedDrawString(Styles, Renderer, ActualOverHeader, TitleFont1, Styles.ColumnHeaders.BrushForeground, HeaderBounds, Styles.ColumnHeaders.StringFormat);
                            }

                            ActualOverHeaderXPos = Column.PosX;
                            ActualOverHeader = Column.MultiTitle;
                        }
                    }
                    XRect bounds = new XRect(Column.PosX, Position, Column.Width, MaxHeight);
                    // A multi-column's own title cell takes only the first row; its sub-columns
                    // fill the second.
                    if (Column is PMultiColumns)
                    {
                        bounds.Height = TitleHeight1;
                    }

                    if (Styles.ColumnHeaders.BrushBackground != null)
                    {
                        Renderer.DrawRectangle(Styles.ColumnHeaders.BrushBackground, bounds);
                    }
                    Renderer.DrawRectangle(Styles.PenFat, bounds);




                    if (Column.Title.Deleted)
                    {
                        // The struck-out font for deleted titles is built at most once per call.
                        if (BkTitleFont1 == null)
                        {
                            BkTitleFont1 = Styles.GetFont(new PFontModifier(Styles.ColumnHeaders.FontModifier.Name, Styles.ColumnHeaders.FontModifier.VarSize, Styles.ColumnHeaders.FontModifier.Style | XFontStyle.Strikeout)).Font;
                        }
                        AdvancedDrawString(Styles, Renderer, Column.Title.Text, BkTitleFont1, Styles.ColumnHeaders.BrushForeground, bounds, Styles.ColumnHeaders.StringFormat);
                    }
                    else
                    {
                        AdvancedDrawString(Styles, Renderer, Column.Title.Text, TitleFont1, Styles.ColumnHeaders.BrushForeground, bounds, Styles.ColumnHeaders.StringFormat);
                    }
                    if (Column is PMultiColumns)
                    {
                        // The sub-title row starts below the title row plus HConvSpace, matching
                        // the height computed above.
                        bounds.Y += bounds.Height + Styles.HConvSpace;
                        bounds.Height = TitleHeight2;

                        foreach (PSingleColumn SCol in (Column as PMultiColumns).Columns)
                        {
                            bounds.X = SCol.PosX;
                            bounds.Width = SCol.Width;
                            if (Styles.SubColumnHeaders.BrushBackground != null)
                            {
                                Renderer.DrawRectangle(Styles.SubColumnHeaders.BrushBackground, bounds);
                            }
                            Renderer.DrawRectangle(Styles.PenFat, bounds);

                            if (SCol.Title.Deleted)
                            {
                                if (BkTitleFont2 == null)
                                {
                                    BkTitleFont2 = Styles.GetFont(new PFontModifier(
                                        Styles.SubColumnHeaders.FontModifier.Name, Styles.SubColumnHeaders.FontModifier.VarSize, Styles.SubColumnHeaders.FontModifier.Style | XFontStyle.Strikeout)).Font;
                                }
                                AdvancedDrawString(Styles, Renderer, SCol.Title.Text, BkTitleFont2, Styles.SubColumnHeaders.BrushForeground, bounds, Styles.SubColumnHeaders.StringFormat);
                            }
                            else
                            {
                                AdvancedDrawString(Styles, Renderer, SCol.Title.Text, TitleFont2, Styles.SubColumnHeaders.BrushForeground, bounds, Styles.SubColumnHeaders.StringFormat);
                            }
                        }

                    }
                }
            }

            return Rv + (Styles.VConvSpace * 2);
        }

        //-------------------------------------------------------------- BeginPageDrawHeader
        protected virtual double BeginPageDrawHeader(bool Evaluate, double Position)
        {
            System.Globalization.CultureInfo CInfo = ReportDataSet.RenderCulture;
            string LocalizedName = LoadResources.LoadPack.StringLangFormat(CInfo,
                 "{0} par {1}", ReportLocalizedName, ReportLocalizedSubName);
            XFont HFont = Styles.GetFont(Styles.Headers.FontModifier).Font;
            XSize Size = CorrectSizeWithMultilines(LocalizedName, HFont, Styles.Headers.StringFormat, PageBounds.Width, Styles.HConvSpace * 2);
            if (!Evaluate)
            {
                double PosX = PageBounds.X;
                XStringFormat Format = new XStringFormat();
                Format.LineAlignment = XLineAlignment.Center;
                Format.Alignment = XStringAlignment.Near;
                if ((_NoPage % 2) == 1 && _BookFormat)
                {
                    PosX = PageBounds.Right - Size.Width;
                    Format.Alignment = XStringAlignment.Far;
                }
                AdvancedMLDrawString(Styles, Renderer, LocalizedName, HFont, Styles.Headers.BrushForeground, new XRect(PosX, Position, Size.Width, Size.Height), Format);
            }

            return Size.Height;
        }

        //--------------------------------------------------------------------------------- BeginPageDrawFirstPageHeader
        protected virtual double BeginPageDrawFirstPageHeader(bool Evaluate, double Position)
        {
            double StartPosition = Position;
            XFont Font;
            PrintableFormaterStyle Style;
            string Text;
            XFont TitleFont;
            XSize BigSize, Size;

            float ShadowSize = 1;
            Font = Styles.GetFont(Styles.Headers.FontModifier).Font;

            Style = Styles.MainTitle;
            Text = ReportLocalizedName.Trim().ToUpper();

            TitleFont = Styles.FontCollection.Get(Style.FontModifier.GetPFont(Styles.TitleFont));
            BigSize = CorrectSizeWithMultilines(Text, TitleFont, Style.StringFormat, PageBounds.Width * _TitlePageRelativeMaxSize, 10);


            double MinTitleSize = PageBounds.Width * _TitlePageRelativeMinSize;
            if (BigSize.Width < MinTitleSize)
            {
                BigSize.Width = MinTitleSize;
            }
            double CorrectHeight = BigSize.Height * 0.1;
            XRect bounds = new XRect(PageBounds.X + (PageBounds.Width - BigSize.Width) / 2 + ShadowSize, Position + ShadowSize, BigSize.Width, BigSize.Height + CorrectHeight * 2);

            if (!Evaluate)
            {

                if (Style.BrushBackground != null)
                {
                    // With a background, a black rounded rectangle offset by ShadowSize down and
                    // right is drawn first, then the box moves back up and left over it, leaving a
                    // shadow.
                    Renderer.DrawRoundedRectangle(XBrushes.Black, bounds, Styles.BoundsForRectangle);
                    bounds.X -= ShadowSize;
                    bounds.Y -= ShadowSize;
                    Renderer.DrawRoundedRectangle(Style.BrushBackground, bounds, Styles.BoundsForRectangle);
                }
                else
                {
                    // Without a background the box still moves back, so frame and text sit where
                    // they would with a shadow.
                    bounds.X -= ShadowSize;
                    bounds.Y -= ShadowSize;
                }
                Renderer.DrawRoundedRectangle(Styles.PenLight, bounds, Styles.BoundsForRectangle);

                // The text starts CorrectHeight below the box top, leaving the padding above it.
                bounds.Y += CorrectHeight;
                AdvancedMLDrawString(Styles, Renderer, Text, TitleFont, Style.BrushForeground, bounds, Style.StringFormat);
            }
            // Position advances by the box height plus 2 in both modes.
            Position += bounds.Height + 2;

            XFont SubFont = Styles.FontCollection.Get(Style.FontModifier.MergeWith(new PFontModifier(0.5, XFontStyle.Italic)).GetPFont(Styles.TitleFont));
            System.Globalization.CultureInfo CInfo = ReportDataSet.RenderCulture;
            string LocalizedName = LoadResources.LoadPack.StringLangFormat(CInfo, "Par {0}", ReportLocalizedSubName);
            // The sub-title is measured against the title box width and drawn with the same box X
            // and width, so it sits under the title.
            Size = CorrectSizeWithMultilines(LocalizedName, SubFont, Styles.Headers.StringFormat, BigSize.Width, 0);
            bounds.Y = Position;
            bounds.Height = Size.Height;

            if (!Evaluate)
            {
                AdvancedMLDrawString(Styles, Renderer, LocalizedName, SubFont, Style.BrushForeground, bounds, Styles.Headers.StringFormat);
            }
            // Twice the sub-title height is consumed, leaving a gap of one sub-title height below
            // it.
            Position += bounds.Height * 2;


            return Position - StartPosition;
        }

        /// <summary>
        /// From the second page on, prints the level texts of the last visible line after 'Dernière
        /// référence :'. Example: level texts 'A', empty and 'B' build ' - A - B', and Substring(3)
        /// drops the leading ' - ' to give 'A - B'. Returns at least 8, the gap left above the
        /// message, even on page 1 or with no message.
        /// </summary>
        protected virtual double LastRefMessage(double Position, bool Evaluate)
        {
            double StartPosition = Position + 8;

            if (_NoPage > 1)
            {
                if (_LastVisibleLine != null)
                {
                    string Message = "";
                    for (int iLevel = 1; iLevel <= _LastVisibleLine.Level; iLevel++)
                    {
                        string Value = GetCurrentLevel(iLevel).Text;
                        if (Value != null && Value != "")
                        {
                            Message += " - " + Value;
                        }
                    }
                    if (Message.Length > 0)
                    {
                        System.Globalization.CultureInfo CInfo = ReportDataSet.RenderCulture;
                        Message = LoadResources.LoadPack.StringLangFormat(CInfo, "Dernière référence : {0}", Message.Substring(3));
                    }

                    XFont BaseFont = Styles.FontCollection.Get(Styles.ColumnHeaders.FontModifier.MergeWith(new PFontModifier(0.8, XFontStyle.Italic)).GetPFont(Styles.BaseFont));

                    XSize Size = CorrectSizeWithMultilines(Message, BaseFont, Styles.Headers.StringFormat, PageBounds.Width, Styles.HConvSpace * 2);
                    if (!Evaluate)
                    {
                        AdvancedMLDrawString(Styles, Renderer, Message, BaseFont, Styles.Headers.BrushForeground, new XRect(PageBounds.X, StartPosition, Size.Width, Size.Height), Styles.Headers.StringFormat);
                    }
                    StartPosition += Size.Height;
                }
            }

            return StartPosition - Position;
        }

        //--------------------------------------------------------------------------------- BeginPage
        protected override double BeginPage(bool Evaluate, ref double Position)
        {
            _StartBlockPosition = 0;

            double Rv;

            Position = PageBounds.Y;
            if ((Report.Options & global::VReport.Constantes.ReportOptions.NoSpecialFirstPage) != global::VReport.Constantes.ReportOptions.NoSpecialFirstPage)
            {
                if (_NoPage < 2)
                {
                    Position += BeginPageDrawFirstPageHeader(Evaluate, Position);
                }
                else
                {
                    if ((Report.Options & global::VReport.Constantes.ReportOptions.SkipPagesHeader) != global::VReport.Constantes.ReportOptions.SkipPagesHeader)
                    {
                        Position += BeginPageDrawHeader(Evaluate, Position);
                    }
                }
            }
            else
            {
                if ((Report.Options & global::VReport.Constantes.ReportOptions.SkipPagesHeader) != global::VReport.Constantes.ReportOptions.SkipPagesHeader)
                {
                    Position += BeginPageDrawHeader(Evaluate, Position);
                }
            }

            Position += LastRefMessage(Position, Evaluate);

            Rv = Position - PageBounds.Y;

            return Rv;
        }

        /// <summary>
        /// When drawing, closes the column separators of the open block, then with the Brouillon
        /// option overlays the translated 'BROUILLON' as a crimson outline, centred in PageBounds
        /// at size 48 and rotated about the page centre by minus the diagonal's angle, so it rises
        /// from bottom-left to top-right. Example: bounds 500 by 700 give atan2(700, 500) ≈ 54.5
        /// degrees and a rotation of about -54.5. Takes no height.
        /// </summary>
        protected override double OnPrintedPageEnded(double Position, bool Evaluate)
        {
            if (!Evaluate)
            {
                RenderHSep();

                if ((Report.Options & ReportOptions.Brouillon) > 0)
                {
                    XStringFormat format = new XStringFormat();

                    format.Alignment = XStringAlignment.Center;
                    format.LineAlignment = XLineAlignment.Center;

                    XFont CommonFont = new XFont("arial", ((PageBounds.Width * 0.8d) / 10), XFontStyle.Bold);

                    // Saved and restored in finally so the rotation does not affect later drawing.
                    XGraphicsState state = Renderer.Save();

                    try
                    {
                        XGraphicsPath path = new XGraphicsPath();
                        path.AddString(LoadResources.LoadPack.Translate("BROUILLON"), new XFontFamily("arial"), XFontStyle.Bold, 48, PageBounds, format);
                        double angleRotate = (-180 * Math.Atan2(PageBounds.Height, PageBounds.Width)) / Math.PI;

                        Renderer.RotateAtTransform(angleRotate, new XPoint(PageBounds.Width / 2 + PageBounds.X, PageBounds.Height / 2 + PageBounds.Y));
                        Renderer.DrawPath(new XPen(XColors.Crimson), path);
                    }
                    finally
                    {
                        Renderer.Restore(state);
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Draws the footer after base.EndPage: a generation message on one side and 'Page n' on
        /// the other, both on the bottom edge of PageBounds. Returns the taller of the two plus
        /// MinSize (half a header baseline plus two VConvSpace). In Evaluate mode it returns
        /// earlier, with the message height plus MinSize.
        /// </summary>
        protected override double EndPage(bool Evaluate)
        {
            double BaseHSize = 0;

            BaseHSize = base.EndPage(Evaluate);

            string Message;

            string DevMoney = ReportDataSet.LibelleMonnaie;
            DateTime PrintDateTime;
            // The VReport_UniDateTime user setting switches the printed time to UTC.
            if (Report.UserParams.GetBool("VReport_UniDateTime"))
            {
                PrintDateTime = DateTime.Now.ToUniversalTime();
            }
            else
            {
                PrintDateTime = DateTime.Now;
            }

            // Four message patterns: with or without the licence details, and with or without the
            // currency label when LibelleMonnaie is not empty.
            if (DevMoney == "")
            {
                if (Report.UserParams.Licence != null)
                {
                    System.Globalization.CultureInfo CInfo = ReportDataSet.RenderCulture;
                    Message = LoadResources.LoadPack.StringLangFormat(CInfo,
                        "Analyse générée pour {0} ({1} - {2}), le {3} à {4} par {5} v.{6}",
                        Report.UserParams.Username, Report.UserParams.Licence.LicenceID, Report.UserParams.Licence.Name,
                        PrintDateTime.ToString("d", ReportDataSet.RenderCulture), PrintDateTime.ToString("t", ReportDataSet.RenderCulture),
                        LoadResources.LoadPack.ProductName, Assembly.GetExecutingAssembly().GetName().Version.ToString());
                }
                else
                {
                    System.Globalization.CultureInfo CInfo = ReportDataSet.RenderCulture;
                    Message = LoadResources.LoadPack.StringLangFormat(CInfo,
                        "Analyse générée le {0} à {1} par {2} v.{3}",
                        PrintDateTime.ToString("d", ReportDataSet.RenderCulture), PrintDateTime.ToString("t", ReportDataSet.RenderCulture),
                        LoadResources.LoadPack.ProductName, Assembly.GetExecutingAssembly().GetName().Version.ToString());
                }
            }
            else
            {
                if (Report.UserParams.Licence != null)
                {
                    System.Globalization.CultureInfo CInfo = ReportDataSet.RenderCulture;
                    Message = LoadResources.LoadPack.StringLangFormat(CInfo,
                        "Analyse générée pour {0} ({1} - {2}), le {3} à {4} par {5} v.{6}, en {7}.",
                        Report.UserParams.Username, Report.UserParams.Licence.LicenceID, Report.UserParams.Licence.Name,
                        PrintDateTime.ToString("d", ReportDataSet.RenderCulture), PrintDateTime.ToString("t", ReportDataSet.RenderCulture),
                        LoadResources.LoadPack.ProductName, Assembly.GetExecutingAssembly().GetName().Version.ToString(), DevMoney);
                }
                else
                {
                    System.Globalization.CultureInfo CInfo = ReportDataSet.RenderCulture;
                    Message = LoadResources.LoadPack.StringLangFormat(CInfo,
                        "Analyse générée le {0} à {1} par {2} v.{3}, en {4}.",
                        PrintDateTime.ToString("d", ReportDataSet.RenderCulture), PrintDateTime.ToString("t", ReportDataSet.RenderCulture),
                        LoadResources.LoadPack.ProductName, Assembly.GetExecutingAssembly().GetName().Version.ToString(), DevMoney);
                }
            }
            XFont Font = Styles.GetFont(Styles.Headers.FontModifier).Font;
            // The message may take three quarters of the page width; two HConvSpace are then added
            // to its width.
            XSize Size = CorrectSizeWithMultilines(Message, Font, Styles.Headers.StringFormat, PageBounds.Width * 3 / 4, 0);
            Size.Width += Styles.HConvSpace * 2;
            double MinSize = Styles.GetFont(Styles.Headers.FontModifier).BaseLineHeight(Renderer) / 2 + Styles.VConvSpace * 2;
            if (!Evaluate)
            {
                XStringFormat Format = new XStringFormat();
                Format.Alignment = XStringAlignment.Near;
                double PosX = PageBounds.Left;
                // In book format, even pages put the message at the right and the page number at
                // the left; odd pages, or no book format, the reverse.
                if ((_NoPage % 2) == 0 && _BookFormat)
                {
                    PosX = PageBounds.Right - Size.Width;
                    Format.Alignment = XStringAlignment.Far;
                }
                AdvancedMLDrawString(Styles, Renderer, Message, Font, Styles.Headers.BrushForeground, new XRect(new XPoint(PosX, PageBounds.Bottom - Size.Height), Size), Format);

            }
            else
            {
                return Size.Height + MinSize;
            }

            Message = LoadResources.LoadPack.StringLangFormat(ReportDataSet.RenderCulture, "Page {0}", _NoPage);
            // The page number may take a quarter of the page width, with 10 of horizontal margin.
            XSize SPageSize = CorrectSizeWithMultilines(Message, Font, Styles.Headers.StringFormat, PageBounds.Width / 4, 10);

            {
                if (!Evaluate)
                {
                    XStringFormat Format1 = new XStringFormat();
                    Format1.Alignment = XStringAlignment.Far;
                    double PosX = PageBounds.Right - SPageSize.Width;
                    if ((_NoPage % 2) == 0 && _BookFormat)
                    {
                        Format1.Alignment = XStringAlignment.Near;
                        PosX = PageBounds.Left;
                    }

                    AdvancedMLDrawString(Styles, Renderer, Message, Font, Styles.Headers.BrushForeground, new XRect(new XPoint(PosX, PageBounds.Bottom - SPageSize.Height), SPageSize), Format1);
                }

                if (Size.Height > SPageSize.Height)
                {
                    return Size.Height + MinSize;
                }
                else
                {
                    return SPageSize.Height + MinSize;
                }
            }
        }

        //--------------------------------------------------------------------------------- RenderFilterLine
        protected override double RenderFilterLine(double Position, FilterShowData Filter, bool MainFilter, bool Evaluate)
        {
            if ((Report.Options & ReportOptions.Filters) == 0)
            {
                return 0;
            }

            PrintableFormaterStyle Style;
            if (MainFilter)
            {
                Style = Styles.MainFilters;
            }
            else
            {
                Style = Styles.ComparativeFilters;
            }

            double Rv;
            string CatText = Filter.Category + " : ";
            string Text = Filter.List;

            XFont TextFont = Styles.GetFont(Style.FontModifier).Font;
            XFont CatFont = Styles.GetFont(Style.FontModifier.MergeWith(new PFontModifier(XFontStyle.Bold))).Font;

            double BoxSize = CatFont.GetHeight();
            double SpaceSep = BoxSize / 4;
            double PageSizeWOB = PageBounds.Width - BoxSize - SpaceSep;

            // Example: page width 500 and BoxSize 12 leave 485; the category may take up to about
            // 161.7 and the values get what remains.
            XSize CatSize = CorrectSizeWithMultilines(CatText, CatFont, Style.StringFormat, PageSizeWOB / 3, 5);
            XSize TextSize = CorrectSizeWithMultilines(Text, TextFont, Style.StringFormat, PageSizeWOB - CatSize.Width, 10);


            Rv = TextSize.Height;

            if (!Evaluate)
            {
                XRect bounds = new XRect(PageBounds.Left, Position - 1, BoxSize, TextSize.Height + 1);

                //Alignement de CatText sur cette case
                bounds.X += BoxSize + SpaceSep;
                bounds.Width = CatSize.Width;
                AdvancedMLDrawString(Styles, Renderer, CatText, CatFont, Style.BrushForeground, bounds, Style.StringFormat);

                //Alignement de Text
                bounds.X += CatSize.Width;
                bounds.Width = TextSize.Width;
                AdvancedMLDrawString(Styles, Renderer, Text, TextFont, Style.BrushForeground, bounds, Style.StringFormat);
            }

            return Rv;
        }

        /// <summary>
        /// Top of the current filter group, set by StartRenderFilters and used as the start of the
        /// caption box.
        /// </summary>
        double _StartFilterPosition;

        protected override void StartRenderFilters(double Position, bool MainFilter, bool Simulate)
        {
            _StartFilterPosition = Position;
        }

        /// <summary>
        /// Draws the caption for a group of filter lines: a rounded box as long as the vertical
        /// space the group used (Position minus the stored start) and one bold font height thick,
        /// with 'Filtres' or 'Comparatifs (Filtres)' centred in it, rotated by 270 degrees. Returns
        /// two VConvSpace of spacing in both modes, or 0 when Filters is off.
        /// </summary>
        protected override double EndRenderFilters(double Position, bool MainFilter, bool Simulate)
        {
            if ((Report.Options & ReportOptions.Filters) == 0)
            {
                return 0;
            }

            if (!Simulate)
            {
                PrintableFormaterStyle Style;
                string Title;

                if (MainFilter)
                {
                    Title = LoadResources.LoadPack.Translate(ReportDataSet.RenderCulture, "Filtres");
                    Style = Styles.MainFilters;
                }
                else
                {
                    Title = LoadResources.LoadPack.Translate(ReportDataSet.RenderCulture, "Comparatifs (Filtres)");
                    Style = Styles.ComparativeFilters;
                }

                // The caption text colour is the preferred foreground found under this setting
                // key.
                XBrush RBrush = Styles.GetPreferedForeground("VReport_FilterTColor");

                XFont TitleFont = Styles.GetFont(Style.FontModifier.MergeWith(new PFontModifier(XFontStyle.Bold))).Font;
                XRect bounds = new XRect(PageBounds.X, _StartFilterPosition - Styles.BoundsForRectangle.Height / 2, Position - _StartFilterPosition, TitleFont.GetHeight());

                XStringFormat Format = new XStringFormat();

                Format.Alignment = XStringAlignment.Center;
                Format.LineAlignment = XLineAlignment.Center;

                XPoint Center = new XPoint(bounds.X, bounds.Y);
                double angleRotate = 270;

                // Translate then rotate; both are undone in reverse order after drawing, so later
                // drawing uses the original coordinates.
                Renderer.TranslateTransform(0, bounds.Width);
                Renderer.RotateAtTransform(angleRotate, Center);
                Renderer.DrawRoundedRectangle(Style.BrushForeground, bounds, Styles.BoundsForRectangle);
                AdvancedDrawString(Styles, Renderer, Title, TitleFont, RBrush, bounds, Format);
                Renderer.RotateAtTransform(-angleRotate, Center);
                Renderer.TranslateTransform(0, -bounds.Width);
            }

            return Styles.VConvSpace * 2;
        }

        /// <summary>
        /// Builds the summary chart as a bitmap. It becomes a pie chart when neither histogram nor
        /// curve is primary, or when the synthetic graph type is 0, pie is primary and the main
        /// total line has fewer than 8 children. The bitmap has three pixels per point: width is
        /// the page width minus 20 mm, height 100 mm. Example: 100 mm is about 283.46 points,
        /// rounded to 283, giving 849 pixels.
        /// </summary>
        protected override XImage ComputeGraphique(Stat Statistique)
        {
            IGraph Graphique = new HistoLigne(BaseReport.UserParams, Statistique);

            if (((Report.Options & ReportOptions.PrimaryHistogramme) == 0)
                && ((Report.Options & ReportOptions.PrimaryCourbe) == 0)
                ||
                (
                    ((int)BaseDataSet.TypeOfSyntheticGraph(Report.Options) == 0)
                    && ((Report.Options & ReportOptions.PrimaryCamembert) != 0)
                    && (BaseDataSet.MainTotalLevelLine.Childs.Count < 8)
                ))
            {
                Graphique.Camembert = true;
            }
            Graphique.GenerationGraph();

            Image Img = new Bitmap(Convert.ToInt32(PageBounds.Width - XUnit.FromMillimeter(20).Point) * 3, Convert.ToInt32(XUnit.FromMillimeter(100).Point) * 3);
            Graphics GImg = Graphics.FromImage(Img);
            Graphique.OnPaint(BaseReport.UserParams, new Rectangle(0, 0, Img.Width, Img.Height), GImg);

            return GdiXImage.FromGdiPlusImage(Img);
        }

        /// <summary>
        /// Draws the chart 40 points in from each side, with the height set by the bitmap's pixel
        /// aspect ratio. Example: page width 500 gives width 420; a 1329 by 849 bitmap then gets
        /// height about 268.3. Returns that height plus two VConvSpace.
        /// </summary>
        protected override double RenderGraphique(double Position, XImage Graphique, bool Evaluate)
        {
            double Width = PageBounds.Width - 80;
            double Height = ((double)Graphique.PixelHeight / (double)Graphique.PixelWidth) * (double)Width;

            XRect bounds = new XRect(PageBounds.Left + 40, Position, Width, Height);

            if (!Evaluate)
            {
                Renderer.DrawImage(Graphique, bounds);
            }

            return bounds.Height + Styles.VConvSpace * 2;
        }

        /// <summary>
        /// Same layout as RenderFilterLine, using the Legend style, the element's full title and
        /// its legend in the render culture. When the legend text measures 0 high, the category
        /// height is returned so the line still takes room. Returns 0 with the Legends option off.
        /// </summary>
        protected override double RenderLegendLine(double Position, VisualElementParameter Element, bool Evaluate)
        {
            if ((Report.Options & ReportOptions.Legends) == 0)
            {
                return 0;
            }

            double Rv = 0;
            string CatText = Element.CompleteLocalizedTitle + " : ";
            string Text = Element.GetCompleteLegend(ReportDataSet.RenderCulture);

            PrintableFormaterStyle Style = Styles.Legend;

            XFont TextFont = Styles.GetFont(Style.FontModifier).Font;
            XFont CatFont = Styles.GetFont(Style.FontModifier.MergeWith(new PFontModifier(XFontStyle.Bold))).Font;

            double BoxSize = CatFont.GetHeight();
            double SpaceSep = BoxSize / 4;
            double PageSizeWOB = PageBounds.Width - BoxSize - SpaceSep;

            XSize CatSize = CorrectSizeWithMultilines(CatText, CatFont, Style.StringFormat, PageSizeWOB / 3, 5);
            XSize TextSize = CorrectSizeWithMultilines(Text, TextFont, Style.StringFormat, PageSizeWOB - CatSize.Width, 10);


            Rv = TextSize.Height;

            if (Rv == 0)
            {
                Rv = CatSize.Height;
            }

            if (!Evaluate)
            {
                XRect bounds = new XRect(PageBounds.Left, Position - 1, BoxSize, TextSize.Height + 1);

                //Alignement de CatText sur cette case
                bounds.X += BoxSize + SpaceSep;
                bounds.Width = CatSize.Width;
                AdvancedMLDrawString(Styles, Renderer, CatText, CatFont, Style.BrushForeground, bounds, Style.StringFormat);

                //Alignement de Text
                bounds.X += CatSize.Width;
                bounds.Width = TextSize.Width;
                AdvancedMLDrawString(Styles, Renderer, Text, TextFont, Style.BrushForeground, bounds, Style.StringFormat);
            }

            return Rv;
        }

        /// <summary>
        /// Top of the current legend group, set by StartRenderLegend.
        /// </summary>
        double _StartLegendPosition;

        protected override void StartRenderLegend(double Position, bool Simulate)
        {
            _StartLegendPosition = Position;
        }

        /// <summary>
        /// Draws the rotated 'Légende' caption in the same way as EndRenderFilters. A group that
        /// used no height returns 0 and draws nothing, so an empty legend leaves no gap.
        /// </summary>
        protected override double EndRenderLegend(double Position, bool Simulate)
        {
            if ((Report.Options & ReportOptions.Legends) == 0)
            {
                return 0;
            }

            // a voir car il peut n'y avoir aucune légende....
            double Lenght = Position - _StartLegendPosition;
            if (Lenght == 0)
            {
                return 0;
            }

            if (!Simulate)
            {

                XBrush RBrush = Styles.GetPreferedForeground("VReport_LegendTColor");

                XFont TitleFont = Styles.GetFont(Styles.Legend.FontModifier.MergeWith(new PFontModifier(XFontStyle.Bold))).Font;
                XRect bounds = new XRect(PageBounds.X, _StartLegendPosition - Styles.BoundsForRectangle.Height / 2, Lenght, TitleFont.GetHeight());

                XStringFormat Format = new XStringFormat();

                Format.Alignment = XStringAlignment.Center;
                Format.LineAlignment = XLineAlignment.Center;

                XPoint Center = new XPoint(bounds.X, bounds.Y);
                double angleRotate = 270;

                Renderer.TranslateTransform(0, bounds.Width);
                Renderer.RotateAtTransform(angleRotate, Center);
                Renderer.DrawRoundedRectangle(Styles.Legend.BrushForeground, bounds, Styles.BoundsForRectangle);
                AdvancedDrawString(Styles, Renderer, LoadResources.LoadPack.Translate(ReportDataSet.RenderCulture, "Légende"), TitleFont, RBrush, bounds, Format);
                Renderer.RotateAtTransform(-angleRotate, Center);
                Renderer.TranslateTransform(0, -bounds.Width);
            }

            return Styles.VConvSpace * 2;
        }

        /// <summary>
        /// Sort legend line: Element[0] is the category and Element[1] the text, so the array needs
        /// at least two items. Laid out as RenderLegendLine, with the SortsLegend style; 0 when
        /// SortLegend is off.
        /// </summary>
        protected override double RenderSortsLegendLine(double Position, string[] Element, bool Evaluate)
        {
            if ((Report.Options & ReportOptions.SortLegend) == 0)
            {
                return 0;
            }
            double Rv = 0;
            string CatText = Element[0] + " : ";
            string Text = Element[1];

            PrintableFormaterStyle Style = Styles.SortsLegend;

            XFont TextFont = Styles.GetFont(Style.FontModifier).Font;
            XFont CatFont = Styles.GetFont(Style.FontModifier.MergeWith(new PFontModifier(XFontStyle.Bold))).Font;

            double BoxSize = CatFont.GetHeight();
            double SpaceSep = BoxSize / 4;
            double PageSizeWOB = PageBounds.Width - BoxSize - SpaceSep;

            XSize CatSize = CorrectSizeWithMultilines(CatText, CatFont, Style.StringFormat, PageSizeWOB / 3, 5);
            XSize TextSize = CorrectSizeWithMultilines(Text, TextFont, Style.StringFormat, PageSizeWOB - CatSize.Width, 10);


            Rv = TextSize.Height;
            if (Rv == 0)
            {
                Rv = CatSize.Height;
            }

            if (!Evaluate)
            {
                XRect bounds = new XRect(PageBounds.Left, Position - 1, BoxSize, TextSize.Height + 1);

                //Alignement de CatText sur cette case
                bounds.X += BoxSize + SpaceSep;
                bounds.Width = CatSize.Width;
                AdvancedMLDrawString(Styles, Renderer, CatText, CatFont, Style.BrushForeground, bounds, Style.StringFormat);

                //Alignement de Text
                bounds.X += CatSize.Width;
                bounds.Width = TextSize.Width;
                AdvancedMLDrawString(Styles, Renderer, Text, TextFont, Style.BrushForeground, bounds, Style.StringFormat);
            }

            return Rv;
        }

        double _StartSortsPosition;

        protected override void StartRenderSortsLegend(double Position, bool Simulate)
        {
            _StartSortsPosition = Position;
        }

        /// <summary>
        /// Rotated 'Tri(s)' caption for the sort lines, with the same empty-group rule as
        /// EndRenderLegend.
        /// </summary>
        protected override double EndRenderSortsLegend(double Position, bool Simulate)
        {
            if ((Report.Options & ReportOptions.SortLegend) == 0)
            {
                return 0;
            }

            // a voir car il peut n'y avoir aucune légende....
            double Lenght = Position - _StartSortsPosition;
            if (Lenght == 0)
            {
                return 0;
            }

            if (!Simulate)
            {
                XBrush RBrush = Styles.GetPreferedForeground("VReport_SortsLegendTColor");

                XFont TitleFont = Styles.GetFont(Styles.SortsLegend.FontModifier.MergeWith(new PFontModifier(XFontStyle.Bold))).Font;
                XRect bounds = new XRect(PageBounds.X, _StartSortsPosition - Styles.BoundsForRectangle.Height / 2, Lenght, TitleFont.GetHeight());

                XStringFormat Format = new XStringFormat();

                Format.Alignment = XStringAlignment.Center;
                Format.LineAlignment = XLineAlignment.Center;

                XPoint Center = new XPoint(bounds.X, bounds.Y);
                double angleRotate = 270;

                Renderer.TranslateTransform(0, bounds.Width);
                Renderer.RotateAtTransform(angleRotate, Center);
                Renderer.DrawRoundedRectangle(Styles.SortsLegend.BrushForeground, bounds, Styles.BoundsForRectangle);
                AdvancedDrawString(Styles, Renderer, LoadResources.LoadPack.Translate(ReportDataSet.RenderCulture, "Tri(s)"), TitleFont, RBrush, bounds, Format);
                Renderer.RotateAtTransform(-angleRotate, Center);
                Renderer.TranslateTransform(0, -bounds.Width);
            }

            return Styles.VConvSpace * 2;
        }

        /// <summary>
        /// Draws the end-of-edition marker: the translated message in a rounded box in the main
        /// title style, 10 below Position. The box is the text width plus 2 × 10 plus 10 wide and 2
        /// taller than the text; the text is inset by 5 on each side. Returns the text height plus
        /// 2 plus 10 in both modes.
        /// </summary>
        protected override double EndEditionRender(double Position, bool Simulate)
        {
            int HMargin = 10;
            XFont ColumnHeadersFont = Styles.GetFont(Styles.ColumnHeaders.FontModifier).Font;

            string Message = LoadResources.LoadPack.Translate(ReportDataSet.RenderCulture, "Fin de l'édition");

            PrintableFormaterStyle Style = Styles.MainTitle;

            XSize TextSize = Renderer.MeasureString(Message, ColumnHeadersFont);
            TextSize.Width += HMargin * 2;
            TextSize.Height += 2;

            if (!Simulate)
            {
                XRect bounds = new XRect(PageBounds.X, Position + HMargin, TextSize.Width + 10, TextSize.Height);
                if (Style.BrushBackground != null)
                {
                    Renderer.DrawRoundedRectangle(Style.BrushBackground, bounds, Styles.BoundsForRectangle);
                }
                Renderer.DrawRoundedRectangle(Styles.PenLight, bounds, Styles.BoundsForRectangle);
                bounds.X += 5;
                bounds.Width -= 10;
                AdvancedDrawString(Styles, Renderer, Message, ColumnHeadersFont, Style.BrushForeground, bounds, Style.StringFormat);
            }

            return TextSize.Height + HMargin;
        }

        /// <summary>
        /// _StartBlockPosition and _LastBlockPosition hold the top and bottom of the current run of
        /// last-level lines; a start of 0 means no block is open. RenderHSep draws the column
        /// separators once for the whole run.
        /// </summary>
        protected double _StartBlockPosition = 0;
        protected double _LastBlockPosition = 0;
        /// <summary>
        /// True after a line that is not last-level, so the next last-level line is flagged as the
        /// first of its group.
        /// </summary>
        protected bool _LastFirstLastLevelLine = false;

        /// <summary>
        /// Draws each column's separator over the open block, only when a block is open and not
        /// empty; column 0 is skipped.
        /// </summary>
        protected virtual void RenderHSep()
        {
            if (_StartBlockPosition > 0 && _LastBlockPosition > _StartBlockPosition)
            {
                for (int k = 1; k < ColumnsSchema.Columns.Length; k++)
                {
                    ColumnsSchema.Columns[k].RenderHSep(_StartBlockPosition, _LastBlockPosition);
                }
            }
        }

        /// <summary>
        /// Renders one data line through the shared schema and keeps the state carried between
        /// lines. Drawn lines that are not last-level and have DetailLevel 0 raise
        /// RenderNewTotalLine first. Last-level lines flip the alternate flag on each drawn
        /// non-detail line; any other line turns it off for itself and prepares the next last-level
        /// line. That state changes only when drawing, not when evaluating.
        /// </summary>
        protected override double RenderLine(double Position, DataSetLine Data, bool Evaluate)
        {
            if (!Evaluate && (Data.Level != ColumnsSchema.IndexLastLevel) && (Data.DetailLevel == 0))
            {
                if (_RenderNewTotalLine != null)
                {
                    _RenderNewTotalLine(this, Data);
                }
            }

            if (Data.Level == ReportDataSet._nbLevels)
            {
                ColumnsSchema.FirstLastLevelLine = _LastFirstLastLevelLine;
                if (!Evaluate && (Data.DetailLevel == 0))
                {
                    _LastAlternateLine = !_LastAlternateLine;
                    _LastFirstLastLevelLine = false;
                }
                ColumnsSchema.AlternateLine = _LastAlternateLine;
            }
            else
            {
                ColumnsSchema.FirstLastLevelLine = false;
                ColumnsSchema.AlternateLine = false;
                if (!Evaluate)
                {
                    // With no details the flag becomes true, so the next last-level line flips it
                    // and starts with AlternateLine false; with details it starts with
                    // AlternateLine true.
                    _LastAlternateLine = (Data.Set._nbDetails <= 0);
                    _LastFirstLastLevelLine = true;
                }
            }


            double Rv = ColumnsSchema.RenderDataLine(Position, Data, Evaluate);

            if (!Evaluate)
            {
                // A line that is not last-level ends the block: separators are drawn and the block
                // is cleared. A last-level line opens a block at its top if none is open and moves
                // the block bottom to its own bottom.
                if (Data.Level != ColumnsSchema.IndexLastLevel)
                {
                    if (_StartBlockPosition != 0)
                    {
                        RenderHSep();

                        _StartBlockPosition = 0;
                        _LastBlockPosition = 0;
                    }
                }
                else
                {
                    if (_StartBlockPosition == 0)
                    {
                        _StartBlockPosition = Position;
                    }

                    _LastBlockPosition = Position + Rv;
                }
            }

            return Rv;
        }

        /// <summary>
        /// Draws the size-grid band for a GrTaillesSurveyParameter alert and returns its height:
        /// 1.4 sub-header baselines plus two VConvSpace. When drawing, it closes the open block and
        /// starts the next one below the band. Each sub-column of the multi-column matched below
        /// gets the survey's title for its first cell's merge key, or 'Total' without detail info;
        /// the grid code is drawn right-aligned to the left of that column. Without the column only
        /// the height is returned.
        /// </summary>
        protected double DrawSurveyGrTaille(double Position, GrTaillesSurveyParameter Survey, DataSetLine Data, bool Simulate)
        {
            var FFont = Styles.GetFont(Styles.SubColumnHeaders.FontModifier);
            double FSurveyHeight = FFont.BaseLineHeight(Renderer) * 1.4 + (Styles.VConvSpace * 2);
            if (!Simulate)
            {
                RenderHSep();
                _StartBlockPosition = Position + FSurveyHeight;
                double FHeight = FSurveyHeight - (Styles.VConvSpace * 2);
                Position += Styles.VConvSpace;

                //dessin des cases de titre
                //Rechercher la zone concernée.
                PMultiColumns Col = null;
                foreach (PColumn Cl in ColumnsSchema.Columns)
                {
                    // Matched against one fixed data UID; only a multi-column with that UID
                    // counts.
                    if (Cl.DataUID == "{bf3f6e05-8e02-4246-bee7-3e7713b55e17}")
                    {
                        if (Cl is PMultiColumns)
                        {
                            Col = Cl as PMultiColumns;
                            break;
                        }
                    }
                }

                if (Col != null)
                {
                    XRect FRect = new XRect(Col.PosX, Position, Col.Width, FHeight);
                    if (Styles.SubColumnHeaders.BrushBackground != null)
                    {
                        Renderer.DrawRectangle(Styles.SubColumnHeaders.BrushBackground, FRect);
                    }
                    Renderer.DrawRectangle(Styles.PenLight, FRect);

                    foreach (PSingleColumn SCol in Col.Columns)
                    {
                        var FTitle = LoadResources.LoadPack.Translate(ReportDataSet.RenderCulture, "Total");
                        // Every sub-column needs at least one cell, since Cells[0] is read.
                        if (SCol.Cells[0].DetailInfo != null)
                        {
                            FTitle = Survey.GetTailleTitle(SCol.Cells[0].DetailInfo.MergeKey);
                        }

                        AdvancedDrawString(Styles, Renderer, FTitle, FFont.Font, Styles.SubColumnHeaders.BrushForeground,
                            new XRect(SCol.PosX, Position, SCol.Width, FSurveyHeight - Styles.VConvSpace), Styles.SubColumnHeaders.StringFormat);
                    }

                    //dessin des cases de code de grille de taille
                    var FCodeFormat = new XStringFormat();
                    FCodeFormat.Alignment = XStringAlignment.Far;
                    FCodeFormat.LineAlignment = XLineAlignment.Center;

                    System.Globalization.CultureInfo CInfo = ReportDataSet.RenderCulture;
                    var FCodeText = LoadResources.LoadPack.StringLangFormat(CInfo, "Grille de tailles {0}", Survey.Format(Survey.GetGrTaille(Data)));
                    AdvancedDrawString(Styles, Renderer, FCodeText, Styles.GetFont(Styles.ColumnHeaders.FontModifier.MergeWith(new PFontModifier(0.8, XFontStyle.BoldItalic))).Font, Styles.ColumnHeaders.BrushForeground, new XRect(PageBounds.X - Styles.HConvSpace, Position, Col.PosX - PageBounds.X, FHeight), FCodeFormat);
                }
            }


            return FSurveyHeight;
        }

        /// <summary>
        /// Closes the open block, adds the base alert's height, then for size-grid surveys the band
        /// below it. Start and end of the block are then both set below everything drawn (in both
        /// modes), so no separators appear until a later line extends the block.
        /// </summary>
        protected override double OnSurveyAlert(double Position, SurveyParameter Survey, DataSetLine Line, bool Simulate)
        {
            double FHeight = 0;

            if (!Simulate)
            {
                RenderHSep();
            }
            FHeight += base.OnSurveyAlert(Position, Survey, Line, Simulate);
            Position += FHeight;

            if (Survey is GrTaillesSurveyParameter)
            {
                FHeight += DrawSurveyGrTaille(Position, (Survey as GrTaillesSurveyParameter), Line, Simulate);
            }

            _StartBlockPosition = Position + FHeight;
            _LastBlockPosition = _StartBlockPosition;

            return FHeight;
        }

        /// <summary>
        /// Draws Img scaled to fit Rect with its aspect ratio kept, centred in the leftover space.
        /// Example: a 200 by 100 image in a 100 by 100 rect has ratio 2, becomes 100 by 50 and
        /// moves 25 down. A null or zero-size image draws nothing.
        /// </summary>
        protected void DrawImageWithRatio(Image Img, XRect Rect)
        {
            if (Img != null)
            {
                if ((Img.Width > 0) && (Img.Height > 0))
                {
                    XRect DestRect = new XRect(Rect.X, Rect.Y, Img.Width, Img.Height);
                    double Ratio = (double)Img.Width / (double)Img.Height;

                    DestRect.Width = Rect.Width;
                    DestRect.Height = DestRect.Width / Ratio;

                    // Fit to width first; when that is too tall, fit to height instead.
                    if (DestRect.Height > Rect.Height)
                    {
                        DestRect.Height = Rect.Height;
                        DestRect.Width = Rect.Height * Ratio;
                    }

                    DestRect.X += (Rect.Width - DestRect.Width) / 2;
                    DestRect.Y += (Rect.Height - DestRect.Height) / 2;

                    Renderer.DrawImage(GdiXImage.FromGdiPlusImage(Img), DestRect);
                }
            }
        }

        /// <summary>
        /// Raised by RenderLine for each drawn line that is not last-level and has DetailLevel 0,
        /// with this formatter and that line.
        /// </summary>
        public delegate void RenderNewTotalLineEventHandler(PrintableFormater Source, DataSetLine ResultLine);

        private RenderNewTotalLineEventHandler _RenderNewTotalLine;
        public event RenderNewTotalLineEventHandler RenderNewTotalLine
        {
            // Synchronized add and remove lock on the instance, so handlers attached or removed
            // from several threads do not lose updates.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _RenderNewTotalLine += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _RenderNewTotalLine -= value;
            }
        }

    }

}
