/*
 * A MenuStrip subclass whose constructor only calls the base.
 */
using System.Windows.Forms;

namespace MelnoBex
{
	public class VMenuStrip : MenuStrip
	{
		public VMenuStrip() : base()
		{
		}
	}
}
