using System.Windows.Forms;

namespace Listes
{
    /// <summary>
    /// Barre de défilement horizontale de BListView, pendant de BVScrollBar.
    /// </summary>
    class BHScrollBar : HScrollBar
    {
        public BHScrollBar()
        {
            SetStyle(ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, false);
        }
    }
}
