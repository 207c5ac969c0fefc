/*
 * Vertical scroll bar set up for double-buffered painting without repainting on every resize.
 */
using System.Windows.Forms;

namespace Listes
{
    class BVScrollBar : VScrollBar
    {
        public BVScrollBar()
        {
            SetStyle(ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, false);
            InitializeComponent();
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // BScrollBar
            this.ResumeLayout(false);

        }
    }
}
