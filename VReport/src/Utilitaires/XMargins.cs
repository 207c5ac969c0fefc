/*
 * Page margins in PDF points (1/72 inch), with conversions to and from System.Drawing.Printing
 * margins through PdfSharp's XUnit. Width and Height are sums of opposite margins.
 */
using System;
using System.Drawing.Printing;
using PdfSharp.Pdf;
using PdfSharp.Drawing;

namespace VReport.Utilitaires
{
	public struct XMargins
	{
		public double Left;
		public double Right;
		public double Top;
		public double Bottom;
		/// <summary>
		/// Total horizontal margin, not a page width; Height likewise sums top and bottom.
		/// </summary>
		public double Width{get{return Left+Right;}}
		public double Height{get{return Top+Bottom;}}

		public XMargins(double Left,double Right,double Top,double Bottom)
		{
			this.Left = Left;
			this.Right = Right;
			this.Top = Top;
			this.Bottom = Bottom;
		}
		public static XMargins Null{get{return new XMargins(0,0,0,0);}}
		

		/// <summary>
		/// Reads each Margins value as millimetres, so 10 becomes about 28.35 points.
		/// </summary>
		public static XMargins CreateFromMMMargin(Margins MMMargin)
		{
			XUnit left = XUnit.FromMillimeter(MMMargin.Left);
			XUnit right = XUnit.FromMillimeter(MMMargin.Right);
			XUnit top = XUnit.FromMillimeter(MMMargin.Top);
			XUnit Bottom = XUnit.FromMillimeter(MMMargin.Bottom);
			return new XMargins(left.Point,right.Point,top.Point,Bottom.Point);
		}
		public static XMargins CreateFromSquareMM(double MM)
		{
			double value = XUnit.FromMillimeter(MM).Point;
			return new XMargins(value,value,value,value);
		}
		/// <summary>
		/// Inputs are in hundredths of an inch: each value is converted as inches, then divided by
		/// 100. With a page width of 850, an area left of 25 and an area width of 800, the left
		/// margin is 25 hundredths (18 points) and the right margin is 850-800-25 = 25 hundredths,
		/// also 18 points.
		/// </summary>
		public static XMargins CreateFromCInchMargin(System.Drawing.RectangleF PrintArea,System.Drawing.RectangleF WindowsPageSize)
		{
			XRect PrintAreaRect = new XRect(XUnit.FromInch(WindowsPageSize.Left).Point/100,
			                                XUnit.FromInch(WindowsPageSize.Top).Point/100,
			                                XUnit.FromInch(WindowsPageSize.Width).Point/100,
			                                XUnit.FromInch(WindowsPageSize.Height).Point/100);
			XRect PrintAreaMinusPadding = new XRect(XUnit.FromInch(PrintArea.Left).Point/100,
			                                        XUnit.FromInch(PrintArea.Top).Point/100,
			                                        XUnit.FromInch(PrintArea.Width).Point/100,
			                                        XUnit.FromInch(PrintArea.Height).Point/100);
			return new XMargins(PrintAreaMinusPadding.Left - PrintAreaRect.Left,     //Left margin
			                    PrintAreaRect.Width - PrintAreaMinusPadding.Width - PrintAreaMinusPadding.Left, //Right margin
			                    PrintAreaMinusPadding.Top - PrintAreaRect.Top,       //Top margin
			                    PrintAreaRect.Height - PrintAreaMinusPadding.Height - PrintAreaMinusPadding.Top);//Bottom Margin
		}
		/// <summary>
		/// Converts back to hundredths of an inch with Convert.ToInt32 rounding, so 18 points
		/// becomes 25.
		/// </summary>
		public Margins GetInchMargins()
		{
			XUnit left = XUnit.FromPoint(this.Left);
			return new Margins(Convert.ToInt32(left.Inch*100),		//Left
			                   Convert.ToInt32(XUnit.FromPoint(this.Right).Inch*100),		//Right
			                   Convert.ToInt32(XUnit.FromPoint(this.Top).Inch*100),		//Top
			                   Convert.ToInt32(XUnit.FromPoint(this.Bottom).Inch*100));	//Bottom
		}
	}
}
