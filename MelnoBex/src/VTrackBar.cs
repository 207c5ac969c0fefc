/*
 * A track bar that only adds double buffering with all painting done in WM_PAINT; its
 * InitializeComponent is empty.
 */
using System.Windows.Forms;
using utilitaires;
namespace MelnoBex
{
    public class VTrackBar : TrackBar
    {
        public VTrackBar()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            InitializeComponent();
        }
        #region code généré
        private void InitializeComponent()
        {
        }
        #endregion
    }
}
