/*
 * Describes one printable cell of a column and computes how wide it must be drawn. The constructor
 * sorts the cell into image, icon or text from its report column. ComputeLayout then measures with
 * the renderer and styles reached through BaseColumn.Schema. It picks one sizing case in a fixed
 * order: fixed text, no report column, image, icon, plain column, then detail sub-column. After
 * that, it widens the cell for barcode content, adds horizontal padding and applies the MinWidth
 * floor.
 */
using System;
using System.Drawing;
using PdfSharp.Drawing;
using VReport.Configuration;
using VReport.Constantes;
using VReport.ReportDatas;
using VReport.Formaters.PrintableUtils.C;

namespace VReport.Formaters.PrintableUtils.C
{
    public class CCell
    {
        public enum TypeCell { Text, Img, Icon }
        public readonly CSingleColumn BaseColumn;
        public readonly ColumnParameter ReportColumn;
        public readonly ColumnParameter.ExtendedInfo DetailInfo;
        public readonly PrintableConditionStyle CellStyle;
        public double NbLines = 1;
        public double Decay;
        public string Text;
        public double Width;
        public double MinWidth;
        public double MinHeightMultiply=1;
        public TypeCell DataType;

        /// <summary>
        /// When ReportColumn is null, DataType keeps its default, Text. A column that is both an
        /// image type and iconized is classed as Img, because the image test runs first.
        /// </summary>
        public CCell(CSingleColumn Parent, PrintableConditionStyle Style, string FixedTxt, ColumnParameter ReportColumn, ColumnParameter.ExtendedInfo DetailInfo) 
        {
            this.Text = FixedTxt;
            this.BaseColumn = Parent;
            this.ReportColumn = ReportColumn;
            this.DetailInfo = DetailInfo;
            this.CellStyle = Style;
            if (ReportColumn != null)
            {
                if ((ReportColumn.Type == ElementFieldType.RefPhoto) || (ReportColumn.Type == ElementFieldType.Image))
                {
                    DataType = TypeCell.Img;
                }
                else if (ReportColumn.Iconized())
                {
                    DataType = TypeCell.Icon;
                }
                else
                {
                    DataType = TypeCell.Text;
                }
            }
        }

        /// <summary>
        /// Returns the larger of the two measured widths, so a cell fits both its header and its
        /// widest value.
        /// </summary>
        private double SizeMaxOf(XGraphics Renderer,string T1, XFont FontStyle1, string T2, XFont FontStyle2)
        {
            double Size1, Size2;
            XSize temp;
            temp = Renderer.MeasureString(T1, FontStyle1);
            Size1 = temp.Width;
            Size2 = Renderer.MeasureString(T2, FontStyle2).Width;
            if (Size1 > Size2) return Size1;
            return Size2;
        }

        /// <summary>
        /// A cell with fixed text is never EAN. A cell tied to a report column follows that
        /// column's transformation. A cell with neither is EAN when any visible level or detail
        /// definition of the set uses EAN13.
        /// </summary>
        public bool IsEAN()
        {
            if (this.Text != null) return false;
            if (this.ReportColumn != null)
                return (this.ReportColumn.TextTransformation == TextTransformations.EAN13);
            foreach (LevelParameter LevParam in this.BaseColumn.Schema.Set._LevelsDef)
                if (LevParam.Visible && (LevParam.TextTransformation == TextTransformations.EAN13))
                    return true;
            foreach (DetailParameter DetailParam in this.BaseColumn.Schema.Set._DetailsDef)
                if (DetailParam.Visible && (DetailParam.TextTransformation == TextTransformations.EAN13))
                    return true;
            return false;
        }

        /// <summary>
        /// Must run after Decay and MinWidth are set, because they are read here. Width is only
        /// assigned by the branch that matches.
        /// </summary>
        public void ComputeLayout(DataSet Set)
        {
            PrintableFormaterStyles Stylist = this.BaseColumn.Schema.Styles;
            XGraphics Painter = this.BaseColumn.Schema.Renderer;
            XFont BigMama = Stylist.FontCollection.Get(Stylist.BigMama);
            if (this.Text != null)
            {
                this.Width = Painter.MeasureString(this.Text, BigMama).Width;
            }
            else if (this.ReportColumn == null)
            {
                // With no report column, the cell is sized from the title or the set's average
                // reference tag, whichever is wider, plus Decay.
                this.Width = SizeMaxOf(Painter, this.BaseColumn.Title.Text, Stylist.GetFont(Stylist.ColumnHeaders.FontModifier).Font, Set.BiggestReferenceValue.StringAverageTag, BigMama) + Decay;
            }
            else if (DataType == TypeCell.Img)
            {
                string BigText;
                if (ReportColumn.FixedSizeTo != null)
                {
                    BigText = ReportColumn.FixedSizeTo;
                    Width = SizeMaxOf(Painter,BaseColumn.Title.Text,Stylist.GetFont(Stylist.ColumnHeaders.FontModifier).Font,BigText,BigMama);
                }
                else
                {
                    // PhotoHeight is in millimetres and is converted to points, so the image is
                    // given a square width.
                    Width = XUnit.FromMillimeter(ReportColumn.PhotoHeight).Point;
                }
                // This gives the row height in lines of the reference font; for example, a width
                // of 30 points with a font height of 10 gives 3.
                MinHeightMultiply = Width / BigMama.GetHeight();
            }
            else if (DataType == TypeCell.Icon)
            {
                Width = 16;
            }
            else if (this.DetailInfo == null)
            {
                string BigText;
                if (ReportColumn.FixedSizeTo != null)
                {
                    BigText = ReportColumn.FixedSizeTo;
                }
                else
                {
                    BigText = ReportColumn.BiggestValue.StringTag;
                }
                this.Width = SizeMaxOf(Painter, this.BaseColumn.Title.Text, Stylist.GetFont(Stylist.ColumnHeaders.FontModifier).Font, BigText, BigMama);
            }
            else if (DetailInfo.BiggestValue != null)
            {
                Width = SizeMaxOf(Painter, this.ReportColumn.DetailsElement.Format(this.DetailInfo.MergeKey).Text, Stylist.GetFont(Stylist.SubColumnHeaders.FontModifier).Font, DetailInfo.BiggestValue.StringTag, BigMama);
            }
            double SpecSizing;
            if (IsEAN())
            {
                // A fixed sample string is measured in the barcode font at three times the
                // reference size in bold, so the column can hold a rendered code.
                SpecSizing = Painter.MeasureString("#!001060-aaaabg!", this.BaseColumn.Schema.Styles.FontCollection.Get("EanBwrP36Tt", BigMama.Size * 3, FontStyle.Bold)).Width;
                if (SpecSizing > Width) Width = SpecSizing;
            }
            // Padding of four horizontal spaces is added before the minimum check. For example, a
            // measured width of 40 with HConvSpace 2 becomes 48, and is then raised to MinWidth if
            // that is larger.
            this.Width += (BaseColumn.Schema.Styles.HConvSpace*4);
            if (this.Width < this.MinWidth) this.Width = this.MinWidth;
        }
    }
}
