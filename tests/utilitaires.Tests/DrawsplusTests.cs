/*
 * Tests Drawsplus colour helpers and rounded-shape painting. HTML colour codes are checked in both
 * directions, along with alpha flattening and lightness shifts. Shapes are drawn through Paint on
 * a white 40×20 bitmap and checked by sampling pixels at the centre, the edges and the corners.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using utilitaires;
using Xunit;

namespace utilitaires.Tests
{
    public class DrawsplusTests
    {
        static void AssertRgb(int r, int g, int b, Color c)
        {
            Assert.Equal(new[] { r, g, b }, new int[] { c.R, c.G, c.B });
        }

        [Fact]
        public void HtmlColourCodesGoBothWays()
        {
            Color c = Color.FromArgb(128, 10, 171, 255);
            Assert.Equal("#0aabff", Drawsplus.getHTMLColorCode(c));
            AssertRgb(10, 171, 255, Drawsplus.FromHTMLColorCode("#0aabff"));
            // A four-digit code is expected to throw ArgumentException instead of being padded.
            Assert.Throws<ArgumentException>(() => Drawsplus.FromHTMLColorCode("#0aab"));
        }

        [Fact]
        public void ColourMaths()
        {
            // Expected as red at alpha 128 blended over white: each zero channel becomes 255 − 128
            // = 127.
            AssertRgb(255, 127, 127, Drawsplus.AlphaToSolidColor(Color.FromArgb(128, 255, 0, 0)));
            Assert.Equal(Color.Red, Drawsplus.AlphaToSolidColor(Color.Red));
            // Brightness 0.5 of pure red goes to 0.75 with +50, to 0.25 with -50.
            AssertRgb(255, 127, 127, Drawsplus.HLS_Transform(Color.Red, 50, 0));
            AssertRgb(127, 0, 0, Drawsplus.HLS_Transform(Color.Red, -50, 0));
            // A grey (no saturation) keeps its three channels equal: 0.4 with +50 gives 0.7.
            AssertRgb(178, 178, 178, Drawsplus.HLS_Transform(Color.FromArgb(102, 102, 102), 50, 0));
        }

        static Bitmap Paint(Action<Graphics> draw)
        {
            Bitmap bmp = new Bitmap(40, 20);
            // The Graphics is disposed before the bitmap is returned, so every drawing call has
            // finished before callers read pixels.
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                draw(g);
            }
            return bmp;
        }

        [Fact]
        public void RoundedShapesArePaintedWithTheirCorners()
        {
            Rectangle r = new Rectangle(0, 0, 40, 20);
            Bitmap bull = Paint(g => Drawsplus.DrawBull(g, Color.Black, Color.Blue, Color.Blue, r));
            AssertRgb(0, 0, 255, bull.GetPixel(20, 10));
            // The first colour argument paints the border (black at the left edge), while the
            // rounded corners leave (0,0) and (39,19) white.
            AssertRgb(0, 0, 0, bull.GetPixel(0, 10));
            AssertRgb(255, 255, 255, bull.GetPixel(0, 0));
            AssertRgb(255, 255, 255, bull.GetPixel(39, 19));

            // The menu has only its right corners rounded, its title only its top ones.
            Bitmap menu = Paint(g => Drawsplus.DrawMenu(g, Color.Black, Color.Blue, Color.Blue, r));
            AssertRgb(0, 0, 0, menu.GetPixel(0, 0));
            AssertRgb(255, 255, 255, menu.GetPixel(39, 0));
            Bitmap titre = Paint(g => Drawsplus.DrawTitreMenu(g, Color.Black, Color.Blue, Color.Blue, r));
            AssertRgb(0, 0, 0, titre.GetPixel(0, 19));
            AssertRgb(255, 255, 255, titre.GetPixel(0, 0));
        }

        [Fact]
        public void BullIsClippedToTheSecondRectangleAndClipIsRestored()
        {
            bool infinite = false;
            Bitmap bmp = Paint(g =>
            {
                Drawsplus.DrawBull(g, Color.Black, Color.Blue, Color.Blue, new Rectangle(0, 0, 40, 20), new Rectangle(0, 0, 20, 20));
                // The clip is read after DrawBull returns, so the assertion shows that DrawBull
                // restored an unbounded clip.
                infinite = g.Clip.IsInfinite(g);
            });
            AssertRgb(0, 0, 255, bmp.GetPixel(10, 10));
            AssertRgb(255, 255, 255, bmp.GetPixel(30, 10));
            Assert.True(infinite);
        }

        [Fact]
        public void RoundedRectIsEmptyWhenTheRadiusIsTooBig()
        {
            // With a radius of 10 on a 41×21 rectangle, the result is expected to be an empty
            // path.
            Assert.Equal(0, Drawsplus.GetRoundedRect(new RectangleF(0, 0, 41, 21), 10).PointCount);
            GraphicsPath p = Drawsplus.GetRoundedRect(new RectangleF(0, 0, 41, 21), 5);
            // The path spans one unit less than the rectangle in each dimension: 41×21 gives
            // bounds of 40×20.
            Assert.Equal(new Rectangle(0, 0, 40, 20), Rectangle.Round(p.GetBounds()));
        }
    }
}
