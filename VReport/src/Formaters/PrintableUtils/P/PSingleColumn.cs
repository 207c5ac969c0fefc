/*
 * A leaf column whose cells are stacked vertically inside one data line. Measuring adds up the
 * baseline and extra heights of all cells. Rendering moves down by the height of each cell that
 * passes its display condition and returns the total height used. SetVisibility shows or hides
 * every cell when the data id matches.
 */
#region Using directives

using PdfSharp.Drawing;
using PdfSharp.Pdf;

using VReport.Constantes;
using VReport.ReportDatas;
using VReport.Utilitaires;
using VReport.Configuration;
using VReport.Formaters.PrintableUtils.C;

#endregion

namespace VReport.Formaters.PrintableUtils.P
{
	/// <summary>
	/// Description résumée de PSingleColumn.
	/// </summary>
	public class PSingleColumn : PColumn
	{
		public readonly PCell[] Cells;

		public PSingleColumn (PSchema Schema,CSingleColumn Base,double XPos) : base(Schema,Base,XPos)
		{
			Cells=new PCell[Base.Cells.Count];
			int i=0;
			foreach (CCell Cell in Base.Cells)
				Cells[i++]=new PCell(this,Cell);
		}

		public override void RenderHSep (double Y, double pY)
		{
			// The separator sits halfway into the gap before the column: with PosX 62 and
			// HConvSpace 2 it is drawn at X 61, from Y to pY.
			double X=PosX-Schema.Styles.HConvSpace/2;
			Schema.Renderer.DrawLine(Schema.Styles.PenSeparator,X,Y,X,pY);
		}

		public override void GetMaxSize (DataSetLine Data,ref double BaseLine,ref double Add)
		{
			double BL;
			double A;
			foreach (PCell Cell in Cells)
			{
				BL=0;
				A=0;
				Cell.GetMaxSize(Data,ref BL,ref A);
				// The cells are stacked, so their heights are added up. A group of columns takes
				// the maximum instead.
				Add+=A;
				BaseLine+=BL;
			}
		}

		public override PColumn SetVisibility (string DataUID, bool Visible)
		{
			if (this.DataUID==DataUID)
			{
				foreach (PCell Cell in Cells)
					Cell.Shown=Visible;
				return this;
			}
			else
				return null;
		}

		public override double RenderDataLine(double Position,DataSetLine Data,bool Simulate,bool lCondition,bool dCondition)
		{
			double StartPosition=Position;
			// A cell is drawn when it has no report column, when its condition is inactive, or
			// when the condition evaluates to true. Skipped cells add no height.
			foreach (PCell Cell in Cells)
				if (Cell.ReportColumn==null ||
					(
					!Cell.ReportColumn.ShowLineMultiColumnsCondition.IsActive 
					|| (Cell.ReportColumn.ShowLineMultiColumnsCondition.Evaluate(Data)==ElementCondition.ConditionResult.isTrue)))
				{
					Position+=Cell.RenderDataLine(Position,Data,Simulate,lCondition,dCondition);
				}
			// This is the height used by the cells that were drawn. It is 0 when none was drawn.
			return Position-StartPosition;
		}
	}
}
