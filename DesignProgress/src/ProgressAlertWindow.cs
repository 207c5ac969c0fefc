/*
 * Shows a progress alert window with a text message across its top and a two-slice 3D pie chart
 * below it. Setting PercentMade rebuilds the pie's values as the percentage and its remainder,
 * then repaints, and calls PlanCloseTo(2) once the value reaches 100. The constructor places both
 * the text band and the pie relative to the base class's Bound. DrawContains paints the outlined
 * text first and the pie over it.
 */
using ObnoTor;
using System.Drawing.PieChart;

namespace DesignProgress
{
    public class ProgressAlertWindow : GeneralAlertWindow
    {
        private PieChart3D _pie;

        private int _PercentMade;
        public int PercentMade
        {
            get { return _PercentMade; }
            set
            {
                // The equality guard means assigning the current value does not rebuild or repaint
                // the pie, and the 100 check runs only when the value actually changes.
                if (_PercentMade != value)
                {
                    _PercentMade = value;
                    // The first slice is the completed part and the second is the rest: setting 30
                    // gives {30, 70}, drawn IndianRed and LimeGreen respectively.
                    _pie.Values = new decimal[2] {_PercentMade, (100 - _PercentMade)};
                    Invalidate();

                    if (_PercentMade >= 100)
                        PlanCloseTo(2);
                }
            }
        }
        private System.Drawing.Rectangle rectBound = new System.Drawing.Rectangle();

        public ProgressAlertWindow(string Title)
            : base("", Title, 0)
        {
            // The text band is inset 4 pixels left and right and starts 10 pixels below the top of
            // Bound, so it ends at Bound.Y + 60; a Bound width of 300 gives a band 292 wide.
            rectBound = new System.Drawing.Rectangle(Bound.X + 4, Bound.Y + 10, Bound.Width - 8, 50);

            // The pie starts where the text band ends, is inset 20 pixels on each side and stops
            // 20 pixels above the bottom of Bound.
            _pie = new System.Drawing.PieChart.PieChart3D(
                new System.Drawing.RectangleF(Bound.X + 20, Bound.Y + 60, Bound.Width - 40, Bound.Height - 80),
                new decimal[2] { 0, 100 },
                0.09f);
            _pie.Colors = new System.Drawing.Color[2] { System.Drawing.Color.IndianRed, System.Drawing.Color.LimeGreen };
            _pie.Texts = new string[2] { "", "" };
            _pie.ShadowStyle = System.Drawing.PieChart.ShadowStyle.GradualShadow;

            // This matches the initial slice values {0, 100}, so the first real assignment is seen
            // as a change.
            _PercentMade = 0;
            _pie.EdgeColorType = System.Drawing.PieChart.EdgeColorType.FillBackgroundColor;
            _pie.EdgeLineWidth = 1f;
            _pie.SliceRelativeDisplacement = 0.1f;
            _pie.InitialAngle = -15;

            Invalidate();
        }

        protected override void DrawContains(System.Windows.Forms.PaintEventArgs e)
        {
            if (_pie != null)
            {
                System.Drawing.Brush b = System.Drawing.Brushes.Black;
                System.Drawing.Graphics g = e.Graphics;

                /* dessin de l'affichage de texte limite en haut de la fenetre */
                System.Drawing.Font f = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 10, System.Drawing.FontStyle.Bold);
                System.Drawing.StringFormat sf = new System.Drawing.StringFormat();
                sf.Alignment = System.Drawing.StringAlignment.Center;
                sf.LineAlignment = System.Drawing.StringAlignment.Center;
                sf.Trimming = System.Drawing.StringTrimming.Character;
                System.Drawing.Rectangle r = rectBound;
                // The message is drawn in black at four one-pixel diagonal offsets and then in
                // white at the original position, which leaves a black outline around white text.
                System.Drawing.Rectangle r2 = r;
                r2.X = r.X - 1;
                r2.Y = r.Y - 1;
                g.DrawString(_Message, f, b, r2, sf);
                r2.X = r.X + 1;
                r2.Y = r.Y - 1;
                g.DrawString(_Message, f, b, r2, sf);
                r2.X = r.X + 1;
                r2.Y = r.Y + 1;
                g.DrawString(_Message, f, b, r2, sf);
                r2.X = r.X - 1;
                r2.Y = r.Y + 1;
                g.DrawString(_Message, f, b, r2, sf);
                g.DrawString(_Message, f, System.Drawing.Brushes.White, r, sf);

                _pie.Draw(g);
            }
        }
    }
}
