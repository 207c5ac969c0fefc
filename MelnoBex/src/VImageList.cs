/*
 * Defines an empty double-buffered control that does all its painting in WM_PAINT and adds no
 * behaviour of its own.
 */
using System.Windows.Forms;

namespace MelnoBex
{
    public class VImageList : Control
    {
        public VImageList()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
        }

        private void InitializeComponent()
        {
        }
    }
}
