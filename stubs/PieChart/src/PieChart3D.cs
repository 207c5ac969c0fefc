// Stand-in for the 3-D pie chart library System.Drawing.PieChart (PieChart3D, PieChartControl),
// which no registry serves: only the members that 048 DesignProgress and 050 Rensaren call. It
// draws the slices as a tilted pie with a darkening side; it is not the original library.
using System;
using System.Drawing.Drawing2D;

namespace System.Drawing.PieChart
{
    /// <summary>Colour of the lines drawn around the slices.</summary>
    public enum EdgeColorType
    {
        /// <summary>Lines in the background colour, so the slices look cut apart.</summary>
        FillBackgroundColor,
        /// <summary>Black lines on light slices, white lines on dark ones.</summary>
        FullContrast
    }

    /// <summary>Shading of the side of the pie.</summary>
    public enum ShadowStyle
    {
        /// <summary>The side darkens towards the bottom.</summary>
        GradualShadow
    }

    /// <summary>A pie with a height, drawn into a rectangle of a Graphics.</summary>
    public class PieChart3D
    {
        private RectangleF _Bounds;
        private float _SliceRelativeHeight;

        public PieChart3D(RectangleF Bounds, decimal[] Values, float SliceRelativeHeight)
        {
            _Bounds = Bounds;
            this.Values = Values;
            _SliceRelativeHeight = SliceRelativeHeight;
        }

        public decimal[] Values = new decimal[0];
        public Color[] Colors = new Color[0];
        public string[] Texts = new string[0];
        public ShadowStyle ShadowStyle = ShadowStyle.GradualShadow;
        public EdgeColorType EdgeColorType = EdgeColorType.FullContrast;
        public float EdgeLineWidth = 1f;
        public float InitialAngle = 0f;
        /// <summary>Background colour used by EdgeColorType.FillBackgroundColor.</summary>
        internal Color BackgroundColor = Color.White;
        /// <summary>Displacement of each slice from the centre, relative to the radius.</summary>
        internal float[] Displacements = new float[0];

        /// <summary>Same displacement for every slice.</summary>
        public float SliceRelativeDisplacement
        {
            set { Displacements = new float[] { value }; }
        }

        internal RectangleF Bounds { get { return _Bounds; } set { _Bounds = value; } }
        internal float SliceRelativeHeight { get { return _SliceRelativeHeight; } set { _SliceRelativeHeight = value; } }

        private float Displacement(int i)
        {
            if (Displacements == null || Displacements.Length == 0) return 0f;
            return Displacements[Math.Min(i, Displacements.Length - 1)];
        }

        /// <summary>Top ellipse of the pie (without displacement) and the height of its side.</summary>
        internal RectangleF PieRect(out float SideHeight)
        {
            float maxDisp = 0f;
            for (int i = 0; Values != null && i < Values.Length; i++) maxDisp = Math.Max(maxDisp, Displacement(i));
            float w = _Bounds.Width / (1f + 2f * maxDisp);
            SideHeight = w * _SliceRelativeHeight;
            float h = (_Bounds.Height - SideHeight) / (1f + 2f * maxDisp);
            if (h > w) h = w;
            return new RectangleF(_Bounds.X + (_Bounds.Width - w) / 2f, _Bounds.Y + (_Bounds.Height - SideHeight - h) / 2f, w, h);
        }

        /// <summary>Start and sweep angle (degrees, clockwise) of slice i; false when it has no size.</summary>
        internal bool SliceAngles(int i, out float Start, out float Sweep)
        {
            Start = InitialAngle;
            Sweep = 0f;
            decimal total = 0;
            foreach (decimal v in Values) if (v > 0) total += v;
            if (total <= 0 || Values[i] <= 0) return false;
            for (int j = 0; j < i; j++) if (Values[j] > 0) Start += (float)(Values[j] * 360 / total);
            Sweep = (float)(Values[i] * 360 / total);
            return true;
        }

        internal RectangleF SliceRect(RectangleF Pie, int i, float Start, float Sweep)
        {
            double mid = (Start + Sweep / 2f) * Math.PI / 180.0;
            float d = Displacement(i);
            Pie.Offset((float)(Math.Cos(mid) * d * Pie.Width / 2f), (float)(Math.Sin(mid) * d * Pie.Height / 2f));
            return Pie;
        }

        private Color SliceColor(int i)
        {
            if (Colors == null || Colors.Length == 0) return Color.Gray;
            return Colors[i % Colors.Length];
        }

        private static Color Darker(Color c, float Factor)
        {
            return Color.FromArgb(c.A, (int)(c.R * Factor), (int)(c.G * Factor), (int)(c.B * Factor));
        }

        public void Draw(Graphics g)
        {
            if (Values == null || Values.Length == 0 || _Bounds.Width <= 0 || _Bounds.Height <= 0) return;
            float side;
            RectangleF pie = PieRect(out side);
            if (pie.Width <= 0 || pie.Height <= 0) return;
            SmoothingMode oldMode = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // The side: the pie drawn again lower and darker, from the bottom up.
            for (int k = (int)side; k > 0; k--)
            {
                for (int i = 0; i < Values.Length; i++)
                {
                    float start, sweep;
                    if (!SliceAngles(i, out start, out sweep)) continue;
                    RectangleF r = SliceRect(pie, i, start, sweep);
                    r.Offset(0f, k);
                    using (Brush b = new SolidBrush(Darker(SliceColor(i), 0.75f - 0.25f * k / Math.Max(side, 1f))))
                    {
                        g.FillPie(b, r.X, r.Y, r.Width, r.Height, start, sweep);
                    }
                }
            }
            // The top of each slice, its edge and its text.
            for (int i = 0; i < Values.Length; i++)
            {
                float start, sweep;
                if (!SliceAngles(i, out start, out sweep)) continue;
                RectangleF r = SliceRect(pie, i, start, sweep);
                Color c = SliceColor(i);
                using (Brush b = new SolidBrush(c))
                {
                    g.FillPie(b, r.X, r.Y, r.Width, r.Height, start, sweep);
                }
                Color edge = BackgroundColor;
                if (EdgeColorType == EdgeColorType.FullContrast)
                {
                    edge = c.GetBrightness() > 0.5f ? Color.Black : Color.White;
                }
                using (Pen p = new Pen(edge, EdgeLineWidth))
                {
                    g.DrawPie(p, r.X, r.Y, r.Width, r.Height, start, sweep);
                }
                if (Texts != null && i < Texts.Length && !string.IsNullOrEmpty(Texts[i]))
                {
                    double mid = (start + sweep / 2f) * Math.PI / 180.0;
                    PointF pt = new PointF(r.X + r.Width / 2f + (float)(Math.Cos(mid) * r.Width / 4f), r.Y + r.Height / 2f + (float)(Math.Sin(mid) * r.Height / 4f));
                    using (StringFormat sf = new StringFormat())
                    {
                        sf.Alignment = StringAlignment.Center;
                        sf.LineAlignment = StringAlignment.Center;
                        g.DrawString(Texts[i], SystemFonts.DefaultFont, Brushes.Black, pt, sf);
                    }
                }
            }
            g.SmoothingMode = oldMode;
        }

        /// <summary>Index of the slice whose top holds the point, or -1.</summary>
        internal int FindSlice(PointF Point)
        {
            float side;
            RectangleF pie = PieRect(out side);
            for (int i = 0; i < Values.Length; i++)
            {
                float start, sweep;
                if (!SliceAngles(i, out start, out sweep)) continue;
                RectangleF r = SliceRect(pie, i, start, sweep);
                float dx = Point.X - (r.X + r.Width / 2f), dy = Point.Y - (r.Y + r.Height / 2f);
                if (r.Width <= 0 || r.Height <= 0) continue;
                double ex = dx / (r.Width / 2f), ey = dy / (r.Height / 2f);
                if (ex * ex + ey * ey > 1.0) continue;
                double angle = Math.Atan2(dy, dx) * 180.0 / Math.PI;
                double rel = ((angle - start) % 360.0 + 360.0) % 360.0;
                if (rel <= sweep) return i;
            }
            return -1;
        }
    }
}
