/*
 * A toolstrip button that can draw a badge: a rounded box filled with PuceColor, outlined and
 * lettered in PuceTextColor, at the bottom-right of the item. The badge text is cut from the front
 * until it fits within 70% of the content width, and nothing is drawn when PuceText is empty or
 * null.
 */
using System.Windows.Forms;
using utilitaires;

namespace MelnoBex
{
    public class VToolStripButton : ToolStripButton
    {
        public string PuceText = "";
        public System.Drawing.Color PuceColor= System.Drawing.Color.Crimson ;
        public System.Drawing.Color PuceTextColor=System.Drawing.Color.White;
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if ((PuceText != "") && (PuceText != null))
            {
                using (System.Drawing.Brush brush = new System.Drawing.SolidBrush(PuceColor))
                {
                    using (System.Drawing.Brush brushtext = new System.Drawing.SolidBrush(PuceTextColor))
                    {
                        using (System.Drawing.Font vfont = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold))
                        {
                            using (System.Drawing.StringFormat format = new System.Drawing.StringFormat())
                            {
                                // High-quality modes smooth the rounded outline and the bold text.
                                e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                                e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
                                e.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

                                format.Alignment = System.Drawing.StringAlignment.Center;
                                format.LineAlignment = System.Drawing.StringAlignment.Center;
                                string txtdisplay = PuceText;
                                bool debordement = false;
                                System.Drawing.SizeF txtsize = new System.Drawing.SizeF();
                                // Drops leading characters while the text is too wide, so its end
                                // survives: if "1234" is too wide and "234" fits, "234…" is shown.
                                // If every character goes, only "…" remains.
                                do
                                {
                                     txtsize = e.Graphics.MeasureString(txtdisplay, vfont);
                                    if (txtsize.Width > (ContentRectangle.Width * 0.7))
                                    {
                                        txtdisplay = txtdisplay.Substring(1);
                                        debordement = true;
                                        continue;
                                    }
                                    break;
                                } while (txtdisplay != "");
                                if (debordement)
                                {
                                    txtdisplay = txtdisplay + "…";
                                }


                                  // The extra W widens and heightens the measured box so the text
                                  // gets some room inside the rounded outline.
                                  txtsize = e.Graphics.MeasureString(txtdisplay + "W",   vfont);
                                // The box's right and bottom edges sit at ContentRectangle's width
                                // and height, measured from the item's own origin.
                                System.Drawing.RectangleF rectangle = new System.Drawing.RectangleF(ContentRectangle.Width - txtsize.Width, ContentRectangle.Height - txtsize.Height, txtsize.Width, txtsize.Height);

                                System.Drawing.Drawing2D.GraphicsPath path_select;
                                // Corners have radius 3, and the 2-pixel outline in the text color
                                // is drawn over the fill.
                                path_select = utilitaires.Drawsplus.GetRoundedRect(rectangle, 3);
                                e.Graphics.FillPath(brush, path_select);
                                using (System.Drawing.Pen penb = new System.Drawing.Pen(brushtext, 2))
                                {
                                    e.Graphics.DrawPath(penb, path_select);
                                }
                                e.Graphics.DrawString(txtdisplay,  vfont, brushtext, rectangle, format);
                            }
                        }
                    }
                }
            }
        }
    }
}
