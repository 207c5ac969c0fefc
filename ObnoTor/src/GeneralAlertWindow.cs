/*
 * Shows square, semi-transparent notification tiles in a row along the bottom of the primary
 * screen's working area, each with an optional 64-pixel icon above an outlined, centred message.
 * Each new tile is added under a lock to the static Alerts list, and then every tile in the list
 * is moved to its slot: index 0 is leftmost and the newest is rightmost. A positive AutoClose
 * starts a WinForms timer whose tick fades the tile and closes it, and Close removes it from the
 * list. PerformPaint fills a translucent rounded background and then calls the overridable
 * DrawContains for the icon and text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ObnoTor.VirtualForms;
using LoadResources;

namespace ObnoTor
{
    public class GeneralAlertWindow : VVirtualForm
    {
        protected Image _Icon = null;
        protected String _Message = null;

        /// <summary>
        /// Shared by all alert instances; a tile's index here decides its horizontal slot, and both
        /// adding and removing lock on the list itself.
        /// </summary>
        static List<GeneralAlertWindow> Alerts = new List<GeneralAlertWindow>();

        /// <summary>
        /// Icon is a resource name loaded at size 64, and an empty string leaves no icon so the
        /// text gets the whole tile; AutoClose is in seconds, and zero or less adds no close timer.
        /// </summary>
        public GeneralAlertWindow(string Icon, string Message, int AutoClose)
        {
            this.Width = 150;
            this.Height = this.Width;

            // Bottom-right corner with an 8-pixel margin; the layout pass below replaces this
            // right away.
            this.Location = new Point(Screen.PrimaryScreen.WorkingArea.Width - Width - 8, Screen.PrimaryScreen.WorkingArea.Height - Height - 8);
            _Message = Message;

            if (Icon != "")
            {
                _Icon = LoadPack.Images(Icon, 64);
            }

            if (AutoClose > 0) PlanCloseTo(AutoClose);

            lock (Alerts)
            {
                Alerts.Add(this);

                // Every tile is moved again, not just the new one, because the left edge of the
                // row depends on Alerts.Count.
                int i = 0;
                foreach (GeneralAlertWindow w in Alerts)
                    w.Reposition(i++);

            }

        }

        /// <summary>
        /// Second becomes milliseconds, so 5 gives an Interval of 5000; the tick handler stops this
        /// timer before closing.
        /// </summary>
        protected void PlanCloseTo(int Second)
        {
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
            t.Interval = Second * 1000;
            t.Tick += new EventHandler(time_to_close_Tick);
            t.Start();
        }

        private void Reposition(int i)
        {
            this.HideAnimate(VVirtualForm.AnimateMode.Blend, 300);

            int t0;
            // t0 is the left edge of the whole row: with a 1920-wide area, 150-wide tiles and two
            // alerts, t0 = 1920 - (8 + 2 * 158) = 1596, so tile 0 goes to x 1596 and tile 1 to x
            // 1754.
            t0 = Screen.PrimaryScreen.WorkingArea.Width - (8 + Alerts.Count * (Width + 8));
            this.Location = new Point(t0 + (Width + 8) * i,
                Screen.PrimaryScreen.WorkingArea.Height - Height - 8);

            this.ShowAnimate(VVirtualForm.AnimateMode.Blend, 300);

        }

        void time_to_close_Tick(object sender, EventArgs e)
        {
            // The sender is the timer from PlanCloseTo; stopping it first keeps it from ticking
            // again.
            System.Windows.Forms.Timer t = sender as System.Windows.Forms.Timer;
            t.Stop();

            this.HideAnimate(VVirtualForm.AnimateMode.Blend, 300);
            this.Close();
        }

        /// <summary>
        /// Only the text changes; the tile keeps its size and slot, and Invalidate queues a repaint
        /// with the new text.
        /// </summary>
        public void ChangeMsg(string Message)
        {
            _Message = Message;
            this.Invalidate();
        }

        /// <summary>
        /// The remaining tiles are not moved here; they keep their places until the next
        /// constructor lays the list out again.
        /// </summary>
        public override void Close()
        {
            base.Close();
            lock (GeneralAlertWindow.Alerts)
            {
                GeneralAlertWindow.Alerts.Remove(this);
            }
        }


        /// <summary>
        /// Four straight edges are joined by arcs drawn in radius-by-radius boxes, so each corner
        /// curve has a diameter of radius; the closed path is filled and then disposed.
        /// </summary>
        private void DrawRoundRect(Graphics g, Brush br, int x, int y, int width, int height, int radius)
        {
            GraphicsPath p = new GraphicsPath();
            p.AddLine(x + radius, y, x + width - radius, y);
            p.AddArc(x + width - radius, y, radius, radius, 270, 90);
            p.AddLine(x + width, y + radius, x + width, y + height - radius);
            p.AddArc(x + width - radius, y + height - radius, radius, radius, 0, 90);
            p.AddLine(x + width - radius, y + height, x + radius, y + height);
            p.AddArc(x, y + height - radius, radius, radius, 90, 90);
            p.AddLine(x, y + height - radius, x, y + radius);
            p.AddArc(x, y, radius, radius, 180, 90);

            p.CloseFigure();

            g.FillPath(br, p);

            p.Dispose();
        }


        protected virtual void DrawContains(PaintEventArgs e)
        {
            Graphics c = e.Graphics;

            Brush blackBrush = Brushes.Black;
            Font drawFont = new Font(FontFamily.GenericSansSerif, 10, FontStyle.Bold);
            StringFormat drawFormat = new StringFormat();
            drawFormat.Alignment = StringAlignment.Center;
            drawFormat.LineAlignment = StringAlignment.Center;
            drawFormat.Trimming = StringTrimming.Character;


            // The text box first spans the full height, inset 8 pixels on each side; MeasureString
            // at that width gives the wrapped message height, which decides how much room is left
            // for the icon.
            Rectangle t = new Rectangle(8, 0,
                this.Width - 16, this.Height);

            
            SizeF szMessage = c.MeasureString(_Message, drawFont, t.Width, drawFormat);

            if (_Icon != null)
            {
                // With an icon, the text band sits at the bottom: a 150 tile and a 20-pixel
                // message give t.Y = 150 - 8 - 20 - 2 = 120 and t.Height = 22, leaving an icon box
                // 142 by 112.
                t.Y = (int)(this.Height - 8 - szMessage.Height - 2);
                t.Height = this.Height - 8 - t.Y;

                Rectangle t2 = new Rectangle(4, 4, this.Width - 8, t.Y - 8);

                int x, y;
                // The icon is centred by the box's size: a 64-pixel icon in a 142 by 112 box lands
                // at x 39, y 24.
                x = (t2.Width - _Icon.Width) / 2;
                y = (t2.Height - _Icon.Height) / 2;

                c.DrawImageUnscaled(_Icon, x, y);

            }
            else
            {
                // Without an icon, the message is centred in the tile with 8-pixel margins all
                // round.
                t.Y = 8;
                t.Height = this.Height - 16;
            }

            Rectangle y2 = t;

            // Four black copies, each offset one pixel diagonally, are drawn under the white text
            // to outline it against the translucent background.
            y2.X = t.X - 1; y2.Y = t.Y - 1;
            c.DrawString(_Message, drawFont, blackBrush, y2, drawFormat);
            y2.X = t.X + 1;
            c.DrawString(_Message, drawFont, blackBrush, y2, drawFormat);
            y2.Y = t.Y + 1;
            c.DrawString(_Message, drawFont, blackBrush, y2, drawFormat);
            y2.X = t.X - 1;
            c.DrawString(_Message, drawFont, blackBrush, y2, drawFormat);
            c.DrawString(_Message, drawFont, Brushes.White, t, drawFormat);
        }

        protected override void PerformPaint(PaintEventArgs e)
        {
            Graphics c = e.Graphics;

            c.CompositingQuality = CompositingQuality.HighQuality;
            c.InterpolationMode = InterpolationMode.HighQualityBicubic;
            c.SmoothingMode = SmoothingMode.HighQuality;
            c.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;

            // Black at alpha 60 out of 255 with a corner radius of 10, painted before the content
            // so the icon and text sit on top.
            SolidBrush b = new SolidBrush(Color.FromArgb(60, Color.Black));
            this.DrawRoundRect(c, b, 0, 0, this.Width - 1, this.Height, 10);

            DrawContains(e);
        }


    }

}
