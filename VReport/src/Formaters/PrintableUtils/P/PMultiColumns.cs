/*
 * Groups several single columns under one heading and lays them out left to right from the group's
 * X position. Each child starts after the previous child's width plus the schema's horizontal
 * spacing. Separator drawing, measuring and rendering are passed to every child. The height of a
 * line is the tallest child's, and a visibility lookup stops at the first child whose data id
 * matches.
 */
#region Using directives


using VReport.ReportDatas;
using VReport.Formaters.PrintableUtils.C;
using PdfSharp.Drawing;

#endregion

namespace VReport.Formaters.PrintableUtils.P
{
	/// <summary>
	/// Description résumée de PMultiColumn.
	/// </summary>
	public class PMultiColumns : PColumn
	{
		public readonly PSingleColumn[] Columns;

		public PMultiColumns(PSchema Schema,CMultiColumns Base,double XPos) : base(Schema,Base,XPos)
		{
			Columns=new PSingleColumn[Base.Columns.Count];
			int i=0;
			foreach (CSingleColumn column in Base.Columns)
			{
				PSingleColumn Col=new PSingleColumn(Schema,column,XPos);
				Columns[i++]=Col;
				// Example: a child at X 10 with width 50 and HConvSpace 2 puts the next child at X
				// 62.
				XPos+=Col.Width+Schema.Styles.HConvSpace;
			}
		}

		public override void RenderHSep (double Y, double pY)
		{
			foreach (PSingleColumn c in Columns)
				c.RenderHSep(Y,pY);
		}

		public override void GetMaxSize (DataSetLine Data,ref double BaseLine,ref double Add)
		{
			double BL;
			double A;
			foreach (PSingleColumn Col in Columns)
			{
				// Each child is measured from zero and compared with the running maxima, so the
				// values the caller passes in act as a floor.
				BL=0;
				A=0;
				Col.GetMaxSize(Data,ref BL,ref A);
				if (A>Add)
					Add=A;
				if (BL>BaseLine)
					BaseLine=BL;
			}
		}

		public override PColumn SetVisibility (string DataUID, bool Visible)
		{
			// Stays null when no child matches or when the group has no children.
			PColumn C=null;
			foreach (PSingleColumn Col in Columns)
			{
				C=Col.SetVisibility(DataUID,Visible);
				if (C!=null)
					break;
			}
			return C;
		}

		public override double RenderDataLine(double Position,DataSetLine Data,
			bool Simulate,bool lCondition,bool dCondition)
		{
			double MaxSize=0;
			double CSize;
			foreach (PSingleColumn Col in Columns)
			{
				CSize=Col.RenderDataLine(Position,Data,Simulate,lCondition,dCondition);
				// Children sit side by side, so the line needs only the height of the tallest one.
				if (CSize>MaxSize)
					MaxSize=CSize;
			}
			return MaxSize;
		}
	}
}
