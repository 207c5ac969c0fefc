/*
 * Printable formatter for a history report split into sections. Level-1 rows draw a large title
 * followed by the column headers. Level-2 rows draw an upper-case section caption, with a rule
 * above every section except Ventes. Detail rows set every column's type from bit flags in their
 * key before the base renders them. A cell-rendering override draws rows with an odd key
 * right-aligned in a cumul style. That style is taken from the third level's styles in
 * InitBrushesStylesAndColors, so that method must run before any row is drawn, and the report
 * needs at least three levels. The page-level column header, the total line and the last reference
 * message all take zero height.
 */
using System;
using System.Linq;
using TemplateObjet.ParamsControl;
using PdfSharp.Drawing;
using XFontStyle = PdfSharp.Drawing.XFontStyleEx;
using PdfSharp.Pdf;
using VReport;
using VReport.ReportDatas;
using VReport.Configuration;
using VReport.Formaters;
using VReport.Constantes;
using VReport.Formaters.PrintableUtils.P;
using VReport.Formaters.PrintableUtils;
using LoadResources;
using System.Drawing;

namespace EditionsSpec.EditionsPhotos
{
    public class HistoriqueParFormater : PrintableFormater
    {
        /// <summary>
        /// Style for odd-key rows, created in InitBrushesStylesAndColors and read only by the cell
        /// override.
        /// </summary>
        private PrintableConditionStyle _CumulStyle;
        public HistoriqueParFormater() { }

        protected override bool ComputeColumnsSchema()
        {
            bool Result = base.ComputeColumnsSchema();
            // The override delegate handles every cell. Rows with an odd key are drawn here, and
            // all others go to RenderNormal.
            ColumnsSchema.RenderCellOverriding = true;
            ColumnsSchema.OverrideRenderCell += delegate(PSchema Schema, PSchema.OverrideRenderCellEventArgs Args)
            {
                if (((int)Args.DataLine.Key & 0x1) == 1)
                {
                    XGraphics Graph = (Args.Cell.BaseColumn as PColumn).Schema.Renderer;
                    PrintableFormaterStyle DataLineStyle = _CumulStyle.Normal;
                    PFontModifier LineModifier = DataLineStyle.FontModifier;
                    // Cells with neither text nor a report column drop bold and add italic,
                    // keeping the font name and size.
                    if (Args.Cell.Text == null && Args.Cell.ReportColumn == null)
                        LineModifier = new PFontModifier
                            (DataLineStyle.FontModifier.Name,
                            DataLineStyle.FontModifier.VarSize,
                            (DataLineStyle.FontModifier.Style & ~XFontStyle.Bold) | XFontStyle.Italic);

                    PrintableFontStyle.FontData LineFont = (Args.Cell.BaseColumn as PColumn).Schema.Styles.GetFont(LineModifier);
                    double nbLigneD = (double)Args.DataLine.NbLinesToDraw;
                    double hl = LineFont.BaseLineHeight(Graph);
                    // The height is the font's base line height times the lines to draw. For
                    // example, 12 × 2 = 24.
                    Args.Size = hl * nbLigneD;
                    // When Simulate is set, only the size is computed and nothing is drawn.
                    if (!Args.Simulate && Args.Cell.Shown)
                    {
                        bool propagate;
                        string Text = Args.Cell.GetValue(Args.DataLine, out propagate).Text;
                        XRect RectLine = new XRect
                            ((Args.Cell.BaseColumn as PColumn).PosX,
                            Args.StartPosition,
                            (Args.Cell.BaseColumn as PColumn).Width,
                            (double)Args.Size);

                        if (DataLineStyle.BrushBackground != null)
                            Graph.DrawRectangle(DataLineStyle.BrushBackground, RectLine);
                        XStringFormat strFormat = new XStringFormat();
                        // Far alignment right-aligns the text, and it is centred vertically in the
                        // line's rectangle.
                        strFormat.Alignment = XStringAlignment.Far;
                        strFormat.LineAlignment = XLineAlignment.Center;
                        AdvancedDrawString
                            ((Args.Cell.BaseColumn as PColumn).Schema.Styles,
                            (Args.Cell.BaseColumn as PColumn).Schema.Renderer,
                            Text,
                            LineFont.Font,
                            DataLineStyle.BrushForeground,
                            PCell.RectMinusMarge(RectLine, Styles.HConvSpace, 0),
                            strFormat);
                    }
                }
                else
                    Args.Size += Args.Cell.RenderNormal(Args.StartPosition, Args.DataLine, Args.Simulate, Args.CCondition, Args.LCondition);
            };

            return Result;
        }

        protected override void InitBrushesStylesAndColors()
        {
            base.InitBrushesStylesAndColors();
            _CumulStyle = new PrintableConditionStyle(new PrintableFormaterStyle());
            _CumulStyle.Normal.FontModifier = new PFontModifier(0.9, XFontStyle.Italic);
            // LevelsDesc[2] must exist, so reports with fewer than three levels fail here.
            _CumulStyle.FetchFromElementStyle(Styles, BaseReport.LevelsDesc[2].NormalStyle, BaseReport.LevelsDesc[2].StyleOnCondition);
        }

        /// <summary>
        /// Column headers are drawn only under level-1 titles, through DrawColumnsHeader.
        /// </summary>
        protected override double RenderColumnsHeader(double Position, bool Evaluate)
        {
            return 0;
        }

        protected override double RenderLine(double Position, DataSetLine Data, bool Evaluate)
        {
            // Detail lines sit at the deepest level; bit 2 of the key makes every column decimal,
            // else bit 4 (the variation lines) makes it a percentage, else string.
            if (Data.Level == BaseDataSet.Report.LevelsDesc.Count)
            {
                ElementFieldType type = ElementFieldType.Texte;
                int value = Convert.ToInt32(Data.Key);
                // Bit 2 is tested first. For example, key 3 gives Money, key 4 gives Percentage
                // and key 1 stays Texte.
                if ((value & 0x2) == 2)
                    type = ElementFieldType.Money;
                else if ((value & 0x04) == 4)
                    type = ElementFieldType.Percentage;

                // Keys from 4000 to 6100 inclusive leave the alternation unchanged. Outside that
                // range, an odd key sets _LastAlternateLine to false and an even one sets it to
                // true.
                if (value < 4000 || value > 6100)
                {
                    if ((value & 0x01) == 1)
                        _LastAlternateLine = false;
                    else
                        _LastAlternateLine = true;
                }

                // Column types are shared by all rows, so each detail row sets them again before
                // the base renders it.
                foreach (ColumnParameter column in BaseDataSet.Report.ColumnsDesc)
                    column.Type = type;

                return base.RenderLine(Position, Data, Evaluate);
            }
            else if (Data.Level == 1)
            {
                // Twice the base font size, in bold, for the level-1 title.
                XFont font = Styles.FontCollection.Get(Styles.BaseFont.Name, Styles.BaseFont.Size * 2, FontStyle.Bold);
                XStringFormat strFormat = new XStringFormat();
                strFormat.Alignment = XStringAlignment.Near;
                strFormat.LineAlignment = XLineAlignment.Center;
                string strLib = BaseDataSet.Report.LevelsDesc[0].Format(Data.Key).Text;
                XSize size = Renderer.MeasureString(strLib, font, strFormat);

                // The title box is the text size plus one horizontal space in width, and ten
                // vertical spaces in height.
                XRect rect = new XRect(PageBounds.X, Position, size.Width + Styles.HConvSpace, size.Height + Styles.VConvSpace * 10);
                if (!Evaluate)
                    AdvancedDrawString(Styles, Renderer, strLib, font, Styles.DefaultStyle.BrushForeground, rect, strFormat);

                double Result = rect.Height;
                // The column headers are placed under the title, and their height is added to the
                // returned height.
                Result += DrawColumnsHeader(Position + Result, ColumnsSchema, Evaluate);

                return Result;
            }
            else if (Data.Level == 2)
            {
                XFont fontSmall = Styles.FontCollection.Get(Styles.BaseFont.Name, Styles.BaseFont.Size * 1.1, FontStyle.Bold);
                XStringFormat strFormatSmall = new XStringFormat();
                strFormatSmall.Alignment = XStringAlignment.Near;
                strFormatSmall.LineAlignment = XLineAlignment.Center;
                string strLibSmall = BaseDataSet.Report.LevelsDesc[1].Format(Data.Key).Text.ToUpper();
                XSize sizeSmall = Renderer.MeasureString(strLibSmall, fontSmall, strFormatSmall);

                XRect rectSmall = new XRect(PageBounds.X, Position + Styles.VConvSpace, sizeSmall.Width + Styles.HConvSpace, sizeSmall.Height + Styles.VConvSpace * 4);
                if (!Evaluate)
                {
                    // The key is cast to HistoriquePar.HistoParts, and only the Ventes section is
                    // drawn without a separator rule.
                    if ((EditionsSpec.Historiques.HistoriquePar.HistoParts)Data.Key != EditionsSpec.Historiques.HistoriquePar.HistoParts.Ventes)
                    {
                        Renderer.DrawLine(Styles.PenSeparator, PageBounds.X, rectSmall.Y, PageBounds.X + PageBounds.Width, rectSmall.Y);
                    }
                    AdvancedDrawString(Styles, Renderer, strLibSmall, fontSmall, Styles.DefaultStyle.BrushForeground, rectSmall, strFormatSmall);
                }

                return rectSmall.Height + Styles.VConvSpace * 2;
            }
            // The main total line (key "TOTAL") adds nothing to a history of sections and lines.
            return 0;
        }

        /// <summary>
        /// No closing reference message is drawn, and it takes no height.
        /// </summary>
        protected override double LastRefMessage(double Position, bool Evaluate)
        {
            return 0;
        }
    }
}
