using System;
using System.Collections.Generic;
using PdfSharp.Drawing;
using XFontStyle = PdfSharp.Drawing.XFontStyleEx;
using VReport.Formaters.PrintableUtils.C;
using VReport.Utilitaires;
using VReport.ReportDatas;
using VReport.Configuration;
using System.Drawing;
using LoadResources;
using VReport.Constantes;
using Options = VReport.Constantes.ReportOptions;

namespace VReport.Formaters.PrintableUtils.P
{
    /// <summary>
    /// One printable cell of a column, built from a CCell. RenderDataLine picks the drawing routine
    /// for each data line: detail rows, the last group level (plain rows) or upper group levels
    /// including the grand total.
    /// </summary>
    public class PCell
    {
        public readonly PSingleColumn BaseColumn;
        public readonly ColumnParameter ReportColumn;
        public readonly ColumnParameter.ExtendedInfo DetailInfo;
        public readonly PrintableConditionStyle CellStyle;
        /// <summary>
        /// Largeur de cellule en points.
        /// </summary>
        public double Width;
        /// <summary>
        /// Line count copied from the CCell. The render methods size rows from Data.NbLinesToDraw
        /// instead, except image cells in RenderNormal, which use MinLineHeightMult.
        /// </summary>
        public double NbLines = 1;
        public CCell.TypeCell DataType;
        public double MinLineHeightMult = 1;
        public string Text;
        public bool Shown = true;

        /// <summary>
        /// Icons loaded from LoadPack, keyed by the formatted cell text. A failed load is stored as
        /// null, so a missing icon is looked up only once per cell.
        /// </summary>
        private Dictionary<string, Image> _IconCache = new Dictionary<string,Image>();
        
        public PCell(PSingleColumn Parent, CCell BaseCell)
        {
            BaseColumn = Parent;
            CellStyle = BaseCell.CellStyle;
            Width = BaseCell.Width;
            DetailInfo = BaseCell.DetailInfo;
            NbLines = BaseCell.NbLines;
            ReportColumn = BaseCell.ReportColumn;
            Text = BaseCell.Text;
            DataType = BaseCell.DataType;
            MinLineHeightMult = BaseCell.MinHeightMultiply;
            // Flags the parent column as soon as any of its cells holds an image.
            if (DataType == CCell.TypeCell.Img)
            {
                BaseColumn.ContainsImages = true;
            }

        }
            
        /// <summary>
        /// Shrinks a rectangle by the margin on both sides of each axis. For example, 100 x 20 with
        /// MarginW 3 and MarginH 0 gives 94 x 20, moved 3 to the right.
        /// </summary>
        public static XRect RectMinusMarge(XRect Original, double MarginW, double MarginH)
        {
            return new XRect(Original.X + MarginW, Original.Y + MarginH, Original.Width - (2 * MarginW), Original.Height - (2 * MarginH));
        }
        /// <summary>
        /// Merges the cell, level and detail styles into one style. Cells with fixed text always
        /// use the inline header style and skip the merge. Font modifiers are merged in the order
        /// cell, level, detail, then cell again. Each brush takes the first non-null of cell,
        /// detail, level, then the schema default.
        /// </summary>
        private PrintableFormaterStyle GetMixedStyle(bool cCondition, bool dCondition, bool lCondition, DataSetLine Data)
        {
            if (this.Text != null)
                return BaseColumn.Schema.Styles.InlineHeaders;
            // Data.Level indexes Styles.Levels directly, so the level list must hold an entry for
            // level 0 as well.
            PrintableFormaterStyle currentLevelStyle = lCondition ? BaseColumn.Schema.Styles.Levels[Data.Level].OnCondition : BaseColumn.Schema.Styles.Levels[Data.Level].Normal;
            PrintableFormaterStyle currentCellStyle = cCondition ? CellStyle.OnCondition : CellStyle.Normal;
            XBrush tmpStyle;
            PrintableFormaterStyle currentDetailStyle = null;
            // DetailLevel is 1-based here; 0 means the line is not a detail line.
            if (Data.DetailLevel > 0)
                currentDetailStyle = dCondition ? BaseColumn.Schema.Styles.Details[Data.DetailLevel - 1].OnCondition : BaseColumn.Schema.Styles.Details[Data.DetailLevel - 1].Normal;
            if (currentDetailStyle == null)
            {
                // Without a detail style, the cell style stands in for it. Its font modifier is
                // cleared so the merge below does not change the font through it.
                currentDetailStyle = currentCellStyle.Clone();
                currentDetailStyle.FontModifier = PFontModifier.None; // Détail ne change pas la police 
            }
            PrintableFormaterStyle resultStyle = currentCellStyle.Clone();
            resultStyle.FontModifier = resultStyle.FontModifier.MergeWith(currentLevelStyle.FontModifier);
            resultStyle.FontModifier = resultStyle.FontModifier.MergeWith(currentDetailStyle.FontModifier);
            // The cell modifier is merged a second time after level and detail.
            resultStyle.FontModifier = resultStyle.FontModifier.MergeWith(currentCellStyle.FontModifier);
            tmpStyle = null;
            if (tmpStyle == null) tmpStyle = currentCellStyle.BrushBackground;
            if (tmpStyle == null) tmpStyle = currentDetailStyle.BrushBackground;
            if (tmpStyle == null) tmpStyle = currentLevelStyle.BrushBackground;
            if (tmpStyle == null) tmpStyle = BaseColumn.Schema.Styles.DefaultStyle.BrushBackground;
            resultStyle.BrushBackground = tmpStyle;
            tmpStyle = null;
            if (tmpStyle == null) tmpStyle = currentCellStyle.BrushForeground;
            if (tmpStyle == null) tmpStyle = currentDetailStyle.BrushForeground;
            if (tmpStyle == null) tmpStyle = currentLevelStyle.BrushForeground;
            if (tmpStyle == null) tmpStyle = BaseColumn.Schema.Styles.DefaultStyle.BrushForeground;
            resultStyle.BrushForeground = tmpStyle;
            return resultStyle;
        }
        /// <summary>
        /// Returns the text to draw and reports through IsEAN whether it must use the EAN-13
        /// barcode font. IsEAN is set on every path, as the out parameter requires.
        /// </summary>
        public PrintableString GetValue(DataSetLine Data, out bool IsEAN)
        {
            if (this.Text != null)
            {
                IsEAN = false;
                return new PrintableString(this.Text);
            }
            if (ReportColumn != null)
            {
                IsEAN = ReportColumn.TextTransformation == TextTransformations.EAN13;
                if (DetailInfo == null)
                    return ReportColumn.Format(Data.ColumnsDatas[ReportColumn.DataStockIndex]);
                else
                    if (Data.ColumnsDatas.Count > DetailInfo.DataIndex && DetailInfo.DataIndex >= 0)
                        return ReportColumn.DetailedFormat(Data.ColumnsDatas[DetailInfo.DataIndex]);
                    else
                        return new PrintableString("");
            }
            else
            {
                // Cells with no text and no report column form the label column. Level 0 outside a
                // detail is the grand total line. Other levels show their group key, and detail
                // lines show the detail key.
                LevelParameter currentLevel;
                DetailParameter DetailsGroup;
                if (Data.DetailLevel == 0)
                    if (Data.Level == 0)
                        if ( (Options.HasSameTotalLines & Data.Set.Report.Options) == Options.HasSameTotalLines)
                        {
                            IsEAN = false;
                            return new PrintableString("");
                        }
                        else
                        {
                            IsEAN = false;
                            return new PrintableString(LoadPack.Translate(Data.Set.RenderCulture, "Total général").ToUpper(Data.Set.RenderCulture));
                        }
                    else
                    {
                        // LevelsDesc and DetailsDesc are 0-based, while Level and DetailLevel
                        // count from 1, hence the minus one.
                        currentLevel = Data.Set.Report.LevelsDesc[Data.Level - 1];
                        IsEAN = currentLevel.TextTransformation == TextTransformations.EAN13;
                        return currentLevel.Format(Data.Key);
                    }
                else
                {
                    DetailsGroup = Data.Set.Report.DetailsDesc[Data.DetailLevel - 1];
                    IsEAN = DetailsGroup.TextTransformation == TextTransformations.EAN13;
                    return DetailsGroup.Format(Data.Key);
                }
            }
        }
        /// <summary>
        /// Draws the icon named by the formatted cell value. It keeps the aspect ratio and centres
        /// the icon in the rectangle.
        /// </summary>
        private void RenderIcon(XRect rect, DataSetLine Data)
        {
            if (ReportColumn != null)
            {
                if (_IconCache == null) _IconCache = new Dictionary<string, Image>();
                string name = "";
                if (DetailInfo == null)
                {
                    name = ReportColumn.Format(Data.ColumnsDatas[ReportColumn.DataStockIndex]).Text;
                }
                else
                {
                    // Like GetValue, this guard also tests for a negative DataIndex.
                    if (Data.ColumnsDatas.Count > DetailInfo.DataIndex && DetailInfo.DataIndex >= 0)
                        name = ReportColumn.Format(Data.ColumnsDatas[DetailInfo.DataIndex]).Text;
                    else
                        name = "";
                }
                Image img = null;
                if (name != "")
                {
                    // A failed load also goes into the cache, as null, so later lines skip the
                    // load and draw nothing.
                    if (_IconCache.ContainsKey(name) == false)
                    {
                        try
                        {
                            _IconCache.Add(name, LoadPack.Images(name));
                        }
                        catch
                        {
                            _IconCache.Add(name, null);
                        }
                    }
                    img = _IconCache[name];
                }

                if (img != null && img.Width > 0 && img.Height > 0)
                {
                    XRect r = new XRect(rect.X, rect.Y, img.Width, img.Height);
                    // Fits the image to the width first, then to the height if it is too tall. For
                    // example, a 200 x 100 image in a 50 x 20 rect is 50 x 25 at first, then
                    // becomes 40 x 20 and is offset 5 to the right.
                    double ratio = ((double)img.Width) / ((double)img.Height);
                    r.Width = rect.Width;
                    r.Height = r.Width / ratio;
                    if (r.Height > rect.Height)
                    {
                        r.Height = rect.Height;
                        r.Width = rect.Height * ratio;
                    }
                    r.X += (rect.Width - r.Width) / 2;
                    r.Y += (rect.Height - r.Height) / 2;
                    BaseColumn.Schema.Renderer.DrawImage(GdiXImage.FromGdiPlusImage(img), r);
                }
            }
        }
        /// <summary>
        /// Same fitting as RenderIcon, but the image comes from the column data. A missing
        /// temporary data file leaves the cell blank.
        /// </summary>
        private void RenderImg(XRect rect, DataSetLine Data)
        {
            if (ReportColumn != null)
            {
                Image img = null;
                try
                {
                    if (DetailInfo == null)
                    {
                        img = ReportColumn.FormatImage(Data.ColumnsDatas[ReportColumn.DataStockIndex]);
                    }
                    else
                    {
                        if (Data.ColumnsDatas.Count > DetailInfo.DataIndex && DetailInfo.DataIndex >= 0)
                            img = ReportColumn.FormatImage(Data.ColumnsDatas[DetailInfo.DataIndex]);
                    }
                }
                catch (TmpDataFile.NotFoundException)
                {
                }
                if (img != null && img.Width > 0 && img.Height > 0)
                {
                    XRect r = new XRect(rect.X, rect.Y, img.Width, img.Height);
                    double ratio = ((double)img.Width) / ((double)img.Height);
                    r.Width = rect.Width;
                    r.Height = r.Width / ratio;
                    if (r.Height > rect.Height)
                    {
                        r.Height = rect.Height;
                        r.Width = rect.Height * ratio;
                    }
                    r.X += (rect.Width - r.Width) / 2;
                    r.Y += (rect.Height - r.Height) / 2;
                    BaseColumn.Schema.Renderer.DrawImage(GdiXImage.FromGdiPlusImage(img), r);
                }
            }
        }
        /// <summary>
        /// Draws a last-level (plain) row, or only measures it when Evaluate is true. Either way it
        /// returns the row height. The height is the base line height times the line count, plus
        /// 10% of one line. For example, base 10 and 2 lines give 20 + 1 = 21.
        /// </summary>
        public double RenderNormal(double Position, DataSetLine Data, bool Evaluate, bool cCondition, bool lCondition)
        {
            XGraphics g = this.BaseColumn.Schema.Renderer;
            double result;
            PrintableFormaterStyles MyStyles = BaseColumn.Schema.Styles;
            PrintableFormaterStyle MyStyle = GetMixedStyle(cCondition, false, lCondition, Data);
            PrintableFontStyle.FontData MyFont = MyStyles.GetFont(MyStyle.FontModifier);
            double NbLine = Data.NbLinesToDraw;
            // Image cells ignore the line count of the data line and use their own minimum height
            // multiple.
            if (this.DataType == CCell.TypeCell.Img) NbLine = this.MinLineHeightMult;
            double BaseHeight = MyFont.BaseLineHeight(g);
            bool IsEAN;
            PrintableString PValue = GetValue(Data, out IsEAN);
            // The barcode font is drawn three times larger, so the line height is tripled to
            // match.
            if (IsEAN) BaseHeight *= 3;
            double AddedHeight = BaseHeight * 1.1 - BaseHeight;
            result = BaseHeight * NbLine + AddedHeight;
            if (Evaluate == false && Shown == true)
            {
                XRect MyRect = new XRect(this.BaseColumn.PosX, Position, this.BaseColumn.Width, result);
                if (this.Text == null && ReportColumn == null)
                {
                    // The label column is indented by HLLSpace so that the level marker lines
                    // drawn by RenderLevel stay visible.
                    MyRect.X += BaseColumn.Schema.Styles.HLLSpace;
                    MyRect.Width -= BaseColumn.Schema.Styles.HLLSpace;
                }
                if (MyStyle.BrushBackground != null)
                    g.DrawRectangle(MyStyle.BrushBackground, MyRect);
                if (this.DataType == CCell.TypeCell.Img)
                    RenderImg(MyRect, Data);
                else if (this.DataType == CCell.TypeCell.Icon)
                {
                    RenderIcon(MyRect, Data);
                }
                else
                {
                    XFont DrawFont;
                    if (IsEAN)
                    {
                        // The EAN-13 font name is looked up in the style font collection at three
                        // times the cell font size.
                        DrawFont = BaseColumn.Schema.Styles.FontCollection.Get("EanBwrP36Tt", MyFont.Font.Size *3, FontStyle.Regular);
                    }
                    else
                    {
                        DrawFont = MyFont.Font;
                    }
                    if (PValue.Deleted)
                    {
                        // Values flagged Deleted are drawn struck out, keeping the chosen font and
                        // size.
                        DrawFont = BaseColumn.Schema.Styles.FontCollection.Get(DrawFont.FontFamily.Name, DrawFont.Size, DrawFont.Style | XFontStyle.Strikeout);
                    }
                    PrintableFormater.AdvancedDrawString(this.BaseColumn.Schema.Styles,this.BaseColumn.Schema.Renderer, PValue.Text, DrawFont, MyStyle.BrushForeground, RectMinusMarge(MyRect, MyStyles.HConvSpace, 0), MyStyle.StringFormat);
                }

            }
            return result;
        }
        /// <summary>
        /// Draws a detail row. No extra spacing is added, so the height is the base line height
        /// times the line count. Image cells draw only their background here.
        /// </summary>
        public double RenderDetail(double Position, DataSetLine Data, bool Evaluate, bool cCondition, bool lCondition, bool dCondition)
        {
            XGraphics g = this.BaseColumn.Schema.Renderer;
            
            // The evaluation result is not used here; cCondition comes from the caller.
            if (ReportColumn != null && ReportColumn.StyleCondition.IsActive)
                ReportColumn.StyleCondition.Evaluate(Data);
            double result;
            PrintableFormaterStyles MyStyles = BaseColumn.Schema.Styles;
            PrintableFormaterStyle MyStyle = GetMixedStyle(cCondition, dCondition, lCondition, Data);
            // The label column in details is italic and never bold.
            if (this.Text == null && ReportColumn == null) {
                MyStyle.FontModifier = new PFontModifier(MyStyle.FontModifier.Name, MyStyle.FontModifier.VarSize, (MyStyle.FontModifier.Style & ~XFontStyle.Bold) | XFontStyle.Italic);
            }
            PrintableFontStyle.FontData MyFont = MyStyles.GetFont(MyStyle.FontModifier);
            double NbLine = Data.NbLinesToDraw;
            double BaseHeight = MyFont.BaseLineHeight(g);
            bool IsEAN;
            PrintableString PValue = GetValue(Data, out IsEAN);
            if (IsEAN) BaseHeight *= 3;
            result = BaseHeight * NbLine;
            if (Evaluate == false && Shown == true)
            {
                XRect MyRect = new XRect(this.BaseColumn.PosX, Position, this.BaseColumn.Width, result);
                if (MyStyle.BrushBackground != null)
                    g.DrawRectangle(MyStyle.BrushBackground, MyRect);
                XStringFormat MyFormat = new XStringFormat();
                MyFormat.Alignment = MyStyle.StringFormat.Alignment;
                MyFormat.LineAlignment = MyStyle.StringFormat.LineAlignment;
                // The detail label shows the detail title in the render culture followed by its
                // formatted key, aligned far.
                if (this.Text == null && ReportColumn == null && Data.DetailLevel != 0)
                {
                    PValue = new PrintableString(Data.Set._DetailsDef[Data.DetailLevel - 1].Title[Data.Set.RenderCulture] + " " + Data.Set._DetailsDef[Data.DetailLevel - 1].Format(Data.Key));
                    MyFormat.Alignment = XStringAlignment.Far;
                }
                if (this.DataType != CCell.TypeCell.Img)
                {
                    if (this.DataType == CCell.TypeCell.Icon)
                    {
                        RenderIcon(MyRect, Data);
                    }
                    else
                    {
                        XFont DrawFont;
                        if (IsEAN)
                        {
                            DrawFont = BaseColumn.Schema.Styles.FontCollection.Get("EanBwrP36Tt", MyFont.Font.Size * 3, FontStyle.Regular);
                        }
                        else
                        {
                            DrawFont = MyFont.Font;
                        }
                        if (PValue.Deleted)
                        {
                            DrawFont = BaseColumn.Schema.Styles.FontCollection.Get(DrawFont.FontFamily.Name, DrawFont.Size, DrawFont.Style | XFontStyle.Strikeout);
                        }
                        PrintableFormater.AdvancedDrawString(this.BaseColumn.Schema.Styles,this.BaseColumn.Schema.Renderer, PValue.Text, DrawFont, MyStyle.BrushForeground, RectMinusMarge(MyRect,MyStyles.HConvSpace,0), MyFormat);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Draws an upper group level, or the grand total. It adds 40% of one line below the text.
        /// For example, base 10 and 1 line give 10 + 4 = 14.
        /// </summary>
        public double RenderLevel(double Position, DataSetLine Data, bool Evaluate, bool cCondition, bool lCondition)
        {
            XGraphics g = this.BaseColumn.Schema.Renderer;
            if (ReportColumn != null && ReportColumn.StyleCondition.IsActive)
                ReportColumn.StyleCondition.Evaluate(Data);
            double result;
            PrintableFormaterStyles MyStyles = BaseColumn.Schema.Styles;
            PrintableFormaterStyle MyStyle = GetMixedStyle(cCondition, false, lCondition, Data);
            PrintableFontStyle.FontData MyFont = MyStyles.GetFont(MyStyle.FontModifier);
            double NbLine = Data.NbLinesToDraw;
            double BaseHeight = MyFont.BaseLineHeight(g);
            bool IsEAN;
            PrintableString PValue = GetValue(Data, out IsEAN);
            if (IsEAN) BaseHeight *= 3;

            double AddedHeight = BaseHeight * 1.4 - BaseHeight;
            result = BaseHeight * NbLine + AddedHeight;
            if (Evaluate == false && Shown == true)
            {
                XRect MyRect = new XRect(this.BaseColumn.PosX, Position, this.BaseColumn.Width, result);
                if (MyStyle.BrushBackground != null)
                    g.DrawRectangle(MyStyle.BrushBackground, MyRect);
                if (this.DataType != CCell.TypeCell.Img)
                {
                    if (this.DataType == CCell.TypeCell.Icon)
                    {
                        RenderIcon(MyRect, Data);
                    }
                    else
                    {
                        XFont DrawFont;
                        if (IsEAN)
                        {
                            DrawFont = BaseColumn.Schema.Styles.FontCollection.Get("EanBwrP36Tt", MyFont.Font.Size * 3, FontStyle.Regular);
                        }
                        else
                        {
                            DrawFont = MyFont.Font;
                        }
                        if (PValue.Deleted)
                        {
                            DrawFont = BaseColumn.Schema.Styles.FontCollection.Get(DrawFont.FontFamily.Name, DrawFont.Size, DrawFont.Style | XFontStyle.Strikeout);
                        }
                        PrintableFormater.AdvancedDrawString(MyStyles, g, PValue.Text, DrawFont, MyStyle.BrushForeground, RectMinusMarge(MyRect, MyStyles.HConvSpace, 0), MyStyle.StringFormat);
                    }
                }
                // A light frame is always drawn around level cells.
                g.DrawRectangle(MyStyles.PenLight, MyRect);
                if (this.Text == null && ReportColumn == null && Data.DetailLevel == 0)
                {
                    double Pos = MyRect.X;
                    double PenWidth = MyStyles.PenLight.Width;
                    // One vertical line per level below the current one, each 2 points further
                    // left and 0.2 thicker. For example, with 3 levels at level 1, two lines are
                    // drawn at.
                    for (int i = Data.Set._nbLevels; i > Data.Level; i--)
                    {
                        PenWidth += 0.2f;
                        XPen MyPen = new XPen(MyStyles.PenLight.Color, PenWidth);
                        Pos -= 2;
                        g.DrawLine(MyPen, Pos, MyRect.Y, Pos, MyRect.Bottom);
                    }
                    // Level 0 (the grand total) gets no title mark. Other levels get their title
                    // on a white box raised by half its height, so it straddles the top edge of
                    // the row.
                    if (Data.Level > 0)
                    {
                        double Decal = MyStyles.HConvSpace * 2;
                        string TextToDraw = Data.Set._LevelsDef[Data.Level - 1].CompleteLocalizedTitle;
                        XFont FontToDraw = MyStyles.GetFont(MyStyles.Mark.FontModifier).Font;
                        XSize Taille = g.MeasureString(TextToDraw, FontToDraw, MyStyles.Mark.StringFormat);
                        Taille.Width += 2 * MyStyles.HConvSpace;
                        MyRect.Y -= Taille.Height / 2;
                        XRect MyMarkRect = new XRect(MyRect.X + Decal, MyRect.Y, Taille.Width, Taille.Height);
                        g.DrawRectangle(XBrushes.White, MyMarkRect);
                        MyMarkRect.X += MyStyles.HConvSpace;
                        MyMarkRect.Width -= MyStyles.HConvSpace * 2;
                        XBrush xb = MyStyles.Mark.BrushForeground;
                        if (xb == null) xb = MyStyles.DefaultStyle.BrushForeground;
                        g.DrawString(TextToDraw, FontToDraw, xb, MyMarkRect, MyStyles.Mark.StringFormat);
                    }
                }

            }
            return result;
        }
        /// <summary>
        /// Gives the line height and the extra spacing the line would use, computed with no
        /// condition active. The factors match the render methods: 0 for details, 10% for the last
        /// level, 40% for other levels.
        /// </summary>
        public void GetMaxSize(DataSetLine Data, ref double BaseLine, ref double Add)
        {
            XGraphics g = this.BaseColumn.Schema.Renderer;
            PrintableFormaterStyle MyStyle = GetMixedStyle(false, false, false, Data);
            PrintableFontStyle.FontData MyFont = BaseColumn.Schema.Styles.GetFont(MyStyle.FontModifier);
            bool IsEAN = false;
            GetValue(Data, out IsEAN);
            if (Data.DetailLevel != 0)
            {
                // The font is already resolved above, so this italic change does not affect the
                // height returned.
                if (this.Text == null && ReportColumn == null)
                {
                    MyStyle.FontModifier = new PFontModifier(MyStyle.FontModifier.Name, MyStyle.FontModifier.VarSize, (MyStyle.FontModifier.Style & ~XFontStyle.Bold) | XFontStyle.Italic);
                }
                BaseLine = MyFont.BaseLineHeight(g);
                if (IsEAN) BaseLine *= 3;
                Add = 0;
            }
            else
            {
                if (Data.Level == this.BaseColumn.Schema.IndexLastLevel)
                {
                    BaseLine = MyFont.BaseLineHeight(g);
                    if (IsEAN) BaseLine *= 3;
                    Add = BaseLine * 1.1 - BaseLine;
                }
                else
                {
                    BaseLine = MyFont.BaseLineHeight(g);
                    if (IsEAN) BaseLine *= 3;
                    Add = BaseLine * 1.4 - BaseLine;
                }
            }
        }
      
        public double RenderDataLine(double Position, DataSetLine Data, bool Simulate, bool lCondition, bool dCondition)
        {
            // The cell condition counts only when it is active and evaluates to true.
            bool cCondition = ReportColumn != null  && ReportColumn.StyleCondition.IsActive &&  ReportColumn.StyleCondition.Evaluate(Data) == ElementCondition.ConditionResult.isTrue;
            // An override that returns a negative value falls back to the built-in rendering.
            if (BaseColumn.Schema.RenderCellOverriding)
            {
                double n = BaseColumn.Schema.OnOverrideRenderCell(this, Position, Data, Simulate, lCondition, dCondition, cCondition);
                if (n >= 0) return n;
            }
            // Detail lines take priority over the level test. Of the non-detail lines, only
            // IndexLastLevel is drawn as a plain row.
            if (Data.DetailLevel != 0)
                return RenderDetail(Position, Data, Simulate, cCondition, lCondition, dCondition);

            else if (Data.Level == BaseColumn.Schema.IndexLastLevel)
                return RenderNormal(Position, Data, Simulate, cCondition, lCondition);
            else
                return RenderLevel(Position, Data, Simulate, cCondition, lCondition);

        }
       
    }
}
