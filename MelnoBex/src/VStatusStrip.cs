/*
 * A StatusStrip that only turns on optimized double buffering and all-painting in WM_PAINT to cut
 * flicker.
 */
using System.Windows.Forms;

namespace MelnoBex 
{
	public class VStatusStrip : StatusStrip 
	{
		public VStatusStrip() : base()
		{
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
		}
	}
}
