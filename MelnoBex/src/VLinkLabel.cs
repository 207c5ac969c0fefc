/*
 * A LinkLabel that turns on double buffering and does all its painting in WM_PAINT; it adds
 * nothing else.
 */
using System.Windows.Forms;

namespace MelnoBex
{
	public class VLinkLabel:System.Windows.Forms.LinkLabel
	{
		public VLinkLabel()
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
