/*
 * A bare control with double-buffered painting turned on and no drawing or behaviour of its own.
 */
using System.Windows.Forms;

namespace MelnoBex
{
    public class VNotifyIcon:Control
    {
        public VNotifyIcon()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
        }

        private void InitializeComponent()
        {
        }
    }
}
