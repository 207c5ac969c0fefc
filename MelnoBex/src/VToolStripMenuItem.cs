/*
 * A ToolStripMenuItem subclass whose constructor only calls the base.
 */
using System.Windows.Forms;
using utilitaires;

namespace MelnoBex
{
	public class VToolStripMenuItem : ToolStripMenuItem
	{
		public VToolStripMenuItem() : base()
		{
		}
	}
}
