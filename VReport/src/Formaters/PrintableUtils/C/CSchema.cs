/*
 * Holds the ordered columns of a printed table together with its styles, its drawing surface and
 * its data set. The layout values are derived from the columns: the width adds the column widths
 * and the gaps between them, and the line counts take the largest value over all columns.
 * ComputeLayout passes its own data set argument to each column in turn.
 */
using System.Collections.Generic;
using PdfSharp.Drawing;
using VReport.ReportDatas;
using TemplateObjet.ParamsControl;
using VReport.Configuration;
using LoadResources;

namespace VReport.Formaters.PrintableUtils.C
{
	public class CSchema
	{
		public readonly List<CColumn> Columns = new List<CColumn>();
		public readonly PrintableFormaterStyles Styles;

		public XGraphics Renderer;
		public DataSet Set;

		public CSchema(PrintableFormaterStyles Styles, XGraphics gfx, DataSet Set)
		{
			Renderer = gfx;
			this.Styles = Styles;
			this.Set = Set;
		}

		public double Width
		{
			get
			{
				// Starting one gap below zero makes n columns add only n-1 gaps, e.g. widths 40
				// and 60 with spacing 5 give -5 + 45 + 65 = 105. With no columns the result is
				// -HConvSpace.
				double Width = -Styles.HConvSpace;

				foreach (CColumn Column in Columns)
				{
					Width += Column.Width + Styles.HConvSpace;
				}

				return Width;
			}
		}

		public double NbLines
		{
			get
			{
				// The tallest column sets the table's line count, and it is 0 when there are no
				// columns.
				double NbLines = 0;
				double Tmp;
				foreach (CColumn Column in Columns)
				{
					Tmp = Column.NbLines;
					if (Tmp > NbLines) NbLines = Tmp;
				}

				return NbLines;
			}
		}

		public double MinHeightMultiply
		{
			get
			{
				// Same maximum rule as NbLines, applied to each column's MinHeightMultiply, and 0
				// when the list is empty.
				double NbLines = 0;
				double Tmp;
				foreach (CColumn Column in Columns)
				{
					Tmp = Column.MinHeightMultiply;
					if (Tmp > NbLines) NbLines = Tmp;
				}

				return NbLines;
			}
		}

		public bool ContainMultiColumns
		{
			get
			{
                foreach (CColumn  Column in Columns)
                {
					// A single CMultiColumns anywhere in the list is enough to return true.
					if (Column is CMultiColumns) return true;
                }

				return false;
			}
		}

		public void ComputeLayout(DataSet Set)
		{
			foreach (CColumn Column in Columns)
			{
				Column.ComputeLayout(Set);
			}
		}
	}
}
