using System.Windows.Forms;

namespace MelnoBex
{
	/// <summary>
	/// Description résumée de VTimer.
	/// </summary>
	public class VTimer : System.Windows.Forms.Timer
	{
		/// <summary>
		/// Adds nothing to the base timer; it only lets the type be used as a control of this
		/// library.
		/// </summary>
		public VTimer()
		{
			//
			// Requis pour la prise e charge du Concepteur Windows Forms
			//
   			InitializeComponent();
		}
		private void InitializeComponent()
		{
		}
	}
}
