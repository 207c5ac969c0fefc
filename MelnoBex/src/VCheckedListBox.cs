/*
 * A CheckedListBox that turns on double buffering and does all its painting in WM_PAINT to reduce
 * flicker; it adds no other behaviour.
 */
using System.Windows.Forms;

namespace MelnoBex
{
	public class VCheckedListBox:System.Windows.Forms.CheckedListBox
	{
		public VCheckedListBox()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint,true);
			InitializeComponent();
		}
		#region Windows Form Designer generated code


		private void InitializeComponent()
		{

		}
		#endregion
	}
}
