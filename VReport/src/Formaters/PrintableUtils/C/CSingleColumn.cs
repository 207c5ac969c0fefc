/*
 * A leaf column that stacks its cells. Its width is the widest cell, its line count and minimum
 * height multiplier are sums over the cells, and layout and extra width are passed down to the
 * cells.
 */
using System.Collections.Generic;

namespace VReport.Formaters.PrintableUtils.C
{
    public class CSingleColumn : CColumn
    {
        public readonly List<CCell> Cells = new List<CCell>();
        public CSingleColumn(CSchema Schema, Utilitaires.PrintableString Title, string MultiTitle) : base(Schema, Title, MultiTitle) { }
        public CSingleColumn(CSchema Schema, string Title, string MultiTitle) : base(Schema, Title, MultiTitle) { }
        /// <summary>
        /// Both of these constructors create the column with exactly one cell for the given
        /// setting; the second also binds that cell to one extended info.
        /// </summary>
        public CSingleColumn(CSchema Schema, PrintableConditionStyle Style, Configuration.ColumnParameter ReportColumn) : base(Schema, new Utilitaires.PrintableString (ReportColumn.CompleteLocalizedTitle), ReportColumn.Header[ReportColumn.RenderCulture])
        {
            Cells.Add(new CCell(this, Style, null, ReportColumn, null));
        }
        public CSingleColumn(CSchema Schema, PrintableConditionStyle Style, Configuration.ColumnParameter ReportColumn, Configuration.ColumnParameter.ExtendedInfo ReportInfos)
            : base(Schema, new Utilitaires.PrintableString (ReportColumn.CompleteLocalizedTitle), ReportColumn.Header[ReportColumn.RenderCulture])
        {
            Cells.Add(new CCell(this, Style, null, ReportColumn, ReportInfos));
        }

        /// <summary>
        /// Returns 0 when there are no cells; for example, cells 40 and 55 wide give 55.
        /// </summary>
        public override double Width
        {
            get
            {
                double myWidth = 0;
                foreach (CCell Cell in this.Cells)
                {
                    if (Cell.Width > myWidth)
                    {
                        myWidth = Cell.Width;
                    }
                }
                return myWidth;
            }
        }
        public override double NbLines
        {
            get
            {
                double myNbLines = 0;
                // Summed, not maximized: cells of 1, 2 and 1 lines give 4.
                foreach (CCell Cell in this.Cells)
                {
                    myNbLines += Cell.NbLines;
                }
                return myNbLines;
            }
        }
        public override double MinHeightMultiply
        {
            get
            {
                double myNbLignes = 0;
                foreach (CCell colonne in this.Cells)
                {
                    myNbLignes += colonne.MinHeightMultiply;
                }
                return myNbLignes;
            }
        }
        /// <summary>
        /// Only the first cell widens, so at least one cell must exist. Its MinWidth becomes its
        /// current width plus the free space, for example 40 + 12 = 52.
        /// </summary>
        public override void SpreadFreeSpace(double FreeSpace)
        {
            this.Cells[0].MinWidth = this.Cells[0].Width + FreeSpace;
        }
        public override void ComputeLayout(ReportDatas.DataSet Set)
        {
            foreach (CCell cell in this.Cells)
                cell.ComputeLayout(Set);
        }
    }
}
