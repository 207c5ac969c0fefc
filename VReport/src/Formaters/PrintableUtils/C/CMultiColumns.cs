/*
 * Groups several single columns under one shared title in the printable layout. It acts as a
 * single column to its parent: width is the children's widths plus the spacing between them, line
 * count and minimum height factor are the largest among the children, and layout and extra space
 * are passed down to each child.
 */
namespace VReport.Formaters.PrintableUtils.C
{
  using System.Collections.Generic;
  using global::VReport.ReportDatas;
  using global::VReport.Utilitaires;

  public class CMultiColumns : CColumn
  {
    public readonly List<CSingleColumn> Columns = new List<CSingleColumn>();
    public bool HaveTotalColumn;

    public override double Width
    {
      get
      {
        // Starting at minus one spacing gives exactly one spacing between neighbours. For example,
        // widths 30 and 40 with a spacing of 2 give -2 + 32 + 42 = 72. With no children the result
        // is the negative spacing.
        double width = -this.Schema.Styles.HConvSpace;
        foreach (CSingleColumn singleColumn in this.Columns)
          width = width + singleColumn.Width + this.Schema.Styles.HConvSpace;
        return width;
      }
    }

    public override double NbLines
    {
      get
      {
        // Both maxima start at 0, so an empty group reports 0.
        double maxLines = 0.0;
        foreach (CColumn ccolumn in this.Columns)
        {
          double lines = ccolumn.NbLines;
          if (lines > maxLines)
            maxLines = lines;
        }
        return maxLines;
      }
    }

    public override double MinHeightMultiply
    {
      get
      {
        double maxMultiply = 0.0;
        foreach (CColumn ccolumn in this.Columns)
        {
          double multiply = ccolumn.MinHeightMultiply;
          if (multiply > maxMultiply)
            maxMultiply = multiply;
        }
        return maxMultiply;
      }
    }

    public CMultiColumns(CSchema Schema, PrintableString Title, string MultiTitle)
        : base(Schema, Title, MultiTitle)
    {
    }

    public CMultiColumns(CSchema Schema, string Title, string MultiTitle)
        : base(Schema, Title, MultiTitle)
    {
    }

    public override void ComputeLayout(DataSet Set)
    {
      foreach (CColumn ccolumn in this.Columns)
        ccolumn.ComputeLayout(Set);
    }

    public override void SpreadFreeSpace(double FreeSpace)
    {
      if (this.Columns.Count == 0)
        return;
      // The free space is split evenly. For example, 10 over 4 columns adds 2.5 to each.
      double share = FreeSpace / this.Columns.Count;
      // Each child must have at least one cell, since the extra width is put on the first cell's
      // minimum width.
      foreach (CSingleColumn singleColumn in this.Columns)
        singleColumn.Cells[0].MinWidth = singleColumn.Cells[0].Width + share;
    }
  }
}
