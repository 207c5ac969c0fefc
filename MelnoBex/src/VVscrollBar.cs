/*
 * A vertical scroll bar that only turns on double buffering and painting in WM_PAINT.
 */
using System.Windows.Forms;

namespace MelnoBex
{
	public class VVScrollBar:VScrollBar
	{
		public VVScrollBar()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint,true);
			InitializeComponent();
		}

		private void InitializeComponent()
		{
		}
	}
}
