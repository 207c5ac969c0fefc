/*
 * A MonthCalendar that turns on double buffering and does all its painting in WM_PAINT; it adds no
 * other behaviour.
 */
using System.Windows.Forms;
namespace MelnoBex
{
	public class VMonthCalendar : System.Windows.Forms.MonthCalendar
	{
		public VMonthCalendar()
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
