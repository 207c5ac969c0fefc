// Stand-in for System.Drawing.PieChart.PieChartControl (see PieChart3D.cs): a control that draws a
// PieChart3D inside its margins and shows the tool tip of the slice under the mouse.
using System;
using System.Windows.Forms;

namespace System.Drawing.PieChart
{
    public class PieChartControl : Control
    {
        private PieChart3D _Chart = new PieChart3D(RectangleF.Empty, new decimal[0], 0.1f);
        private ToolTip _ToolTip = new ToolTip();
        private int _ToolTipSlice = -1;

        public PieChartControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
        }

        public decimal[] Values { get { return _Chart.Values; } set { _Chart.Values = value; Invalidate(); } }
        public Color[] Colors { get { return _Chart.Colors; } set { _Chart.Colors = value; Invalidate(); } }
        public string[] Texts { get { return _Chart.Texts; } set { _Chart.Texts = value; Invalidate(); } }
        public string[] ToolTips { get; set; }
        public float[] SliceRelativeDisplacements { get { return _Chart.Displacements; } set { _Chart.Displacements = value; Invalidate(); } }
        public EdgeColorType EdgeColorType { get { return _Chart.EdgeColorType; } set { _Chart.EdgeColorType = value; Invalidate(); } }
        public ShadowStyle ShadowStyle { get { return _Chart.ShadowStyle; } set { _Chart.ShadowStyle = value; Invalidate(); } }
        public float EdgeLineWidth { get { return _Chart.EdgeLineWidth; } set { _Chart.EdgeLineWidth = value; Invalidate(); } }
        public float InitialAngle { get { return _Chart.InitialAngle; } set { _Chart.InitialAngle = value; Invalidate(); } }
        public float SliceRelativeHeight { get { return _Chart.SliceRelativeHeight; } set { _Chart.SliceRelativeHeight = value; Invalidate(); } }
        /// <summary>The chart fills the area inside the margins (the only mode of this stand-in).</summary>
        public bool FitChart { get; set; }
        public float LeftMargin { get; set; }
        public float RightMargin { get; set; }
        public float TopMargin { get; set; }
        public float BottomMargin { get; set; }

        private void Place()
        {
            _Chart.Bounds = new RectangleF(LeftMargin, TopMargin, ClientSize.Width - LeftMargin - RightMargin, ClientSize.Height - TopMargin - BottomMargin);
            _Chart.BackgroundColor = BackColor == Color.Transparent && Parent != null ? Parent.BackColor : BackColor;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Place();
            _Chart.Draw(e.Graphics);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Place();
            int i = _Chart.FindSlice(e.Location);
            if (i != _ToolTipSlice)
            {
                _ToolTipSlice = i;
                _ToolTip.SetToolTip(this, (ToolTips != null && i >= 0 && i < ToolTips.Length) ? ToolTips[i] : "");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _ToolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
