/*
 * Extends WinForms controls with a tooltip whose text may carry inline markers. Style tags at the
 * start of a line select bold, italic, blue or red, and ?IMG<...> tags show an image. Designer
 * access goes through GetToolTip and SetToolTip to a wrapped ToolTip, and the Show, Hide and
 * property members forward to it. When the wrapped tooltip pops up, the Popup handler rewrites the
 * text, replacing image tags with runs of spaces, recording where each image goes and sizing the
 * tip. The Draw handler then reads that rewritten text, icon list and offset to paint lines and
 * images, so Popup must run before Draw for each display.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using MelnoBex.Templates;
using utilitaires;
using LoadResources;
using MelnoBex;

namespace MelnoBex
{
    /// <summary>
    /// Makes the designer show a ToolTip property on each control this component extends, read and
    /// written through GetToolTip and SetToolTip.
    /// </summary>
    [ProvideProperty("ToolTip", typeof(Control))]
    [DefaultProperty("ToolTip")]
    public class VTooltip : Component, IExtenderProvider
    {
        /// <summary>
        /// Shared by all instances and created on first need in Popup or Draw; it stays null once
        /// visual styles have failed.
        /// </summary>
        private static System.Windows.Forms.VisualStyles.VisualStyleRenderer _RendererNormal = null;
        /// <summary>
        /// Set when creating or using the visual-style renderer throws; from then on every instance
        /// paints the plain background and border instead.
        /// </summary>
        private static bool _VisualStyleNotSupported = false;
        protected System.Windows.Forms.ToolTip _RealToolTip = new System.Windows.Forms.ToolTip();
        /// <summary>
        /// Offset of the text from the tooltip's top-left corner, written by Popup and read by
        /// Draw.
        /// </summary>
        private Point _Taille = new Point();
        /// <summary>
        /// Text as rewritten by the last Popup, with image tags replaced by spaces; Draw splits it
        /// into lines.
        /// </summary>
        private String _TextFinal = "";
        /// <summary>
        /// An image to paint, with the box worked out for it in Popup.
        /// </summary>
        private class PIcone
        {
            public Rectangle Rectangle;
            public Image Image;
        }
        private List<PIcone> _Listicone = new List<PIcone>();
        private float[][] _MatrixItems = new float[][]
        {
            new float[] { 1f, 0f, 0f, 0f, 0f },
            new float[] { 0f, 1f, 0f, 0f, 0f },
            new float[] { 0f, 0f, 1f, 0f, 0f },
            new float[] { 0f, 0f, 0f, 0.5f, 0f },
            new float[] { 0f, 0f, 0f, 0f, 1f }
        };
        /// <summary>
        /// Only its width is used: the 400-pixel wrap width passed to MeasureString, so longer
        /// lines are measured as wrapped.
        /// </summary>
        private Rectangle _RefR = new Rectangle(0, 0, 400, 10000);
        private StringFormat _StrFormat = new StringFormat();
        public event PopupEventHandler EvPopup;

        /// <summary>
        /// Markers are recognised only at the start of a line, case-insensitively, and stripped
        /// before drawing; see StyleLigne.
        /// </summary>
        public static String Gras = "?Gras?";
        public static String Italique = "?Italique?";
        public static String CoulorBlue = "?ColorBlue?";
        public static String CoulorRed = "?ColorRed?";

        public VTooltip()
        {
            _RealToolTip.Draw += new DrawToolTipEventHandler(RealToolTip_Draw);
            _RealToolTip.Popup += new PopupEventHandler(RealToolTip_Popup);

            // Draw is raised only with OwnerDraw, so without an active theme the wrapped ToolTip
            // paints the text itself and this class renders neither markers nor images.
            if (ThemeRoutines.IsThemeActive() == 1)
            {
                _RealToolTip.OwnerDraw = true;
            }
            _StrFormat.Alignment = StringAlignment.Near;
            _StrFormat.LineAlignment = StringAlignment.Near;
            _StrFormat.Trimming = StringTrimming.Word;
        }
        /// <summary>
        /// Essai d'estimer la largeur des texts
        /// </summary>
        private SizeF EstimateWidth(Graphics g, String txt)
        {
            SizeF Taille = new SizeF();
            String[] Lines = txt.Split('\n');
            int h = 0;
            foreach (String t in Lines)
            {
                Font f;
                Brush b;
                String ligne = StyleLigne(t, out f, out b);
                Size hh = g.MeasureString(ligne, f, _RefR.Width, _StrFormat).ToSize();
                h += hh.Height;
                if (Taille.Width < hh.Width + 1) Taille.Width = hh.Width + 1;
                Taille.Height = h;
            }
            return Taille;
        }
        private void RealToolTip_Popup(Object sender, PopupEventArgs e)
        {
            // Event
            if (EvPopup != null) EvPopup(this, e);
            // Mono's delay timer can still pop the tip of a control closed meanwhile.
            if (e.AssociatedControl.IsDisposed) { e.Cancel = true; return; }

            // The renderer is tried until it fails once; the failure is remembered in the shared
            // flag so later popups skip it.
            if (_RendererNormal == null)
            {
                try
                {
                    if (!_VisualStyleNotSupported) _RendererNormal = new System.Windows.Forms.VisualStyles.VisualStyleRenderer(System.Windows.Forms.VisualStyles.VisualStyleElement.ToolTip.Standard.Normal);
                }
                catch { _VisualStyleNotSupported = true; }
            }
            using (Graphics g = e.AssociatedControl.CreateGraphics())
            {
                String Message = _RealToolTip.GetToolTip(e.AssociatedControl);
                
                // A non-empty title becomes a bold first line, so it counts in the measured size
                // and in the line index used to place images.
                if (_RealToolTip.ToolTipTitle.Length > 0) Message = VTooltip.Gras + _RealToolTip.ToolTipTitle + "\n" + Message;
                // Turns the two characters backslash and n into a real line break.
                Message = Message.Replace("\\n", "\n");

                // Le format des images est ?IMG<Package,id>
                int p = Message.IndexOf("?IMG<");
                // l is the current line and c the running x position within it; both are used to
                // place images.
                int l = 0;
                int c = 0;
                _Listicone.Clear();
                if (p >= 0)
                {
                    SizeF t1 = EstimateWidth(g, " ");
                    // Number of spaces needed to cover 16 pixels: with a space 4 wide, 16 / 4 = 4,
                    // plus one gives 5 spaces, so the image box is 4 × 5 = 20 pixels wide.
                    int nb = Convert.ToInt32(Math.Truncate(16d / t1.Width) + 1);
                    String mm = "";
                    // The loop stops five characters before the end so that Substring(i, 5) stays
                    // in range. The text from where it stopped is then appended unchanged.
                    int i;
                    for (i = 0; i < Math.Max(Message.Length - 5, 0); i++)
                    {
                        Char t = Message[i];
                        if (Message.Substring(i, 5) == "?IMG<")
                        {
                            // Looks for the closing bracket; without one the loop stops and the
                            // rest of the text, marker included, is kept as it is.
                            p = Message.IndexOf('>', i + 5);
                            if (p < 0) break;
                            PIcone Item = new PIcone();
                            // The text between ?IMG< and > names the image to load.
                            Item.Image = LoadResources.LoadPack.Images(Message.Substring(i + 5, p - i - 5));
                            // The box starts 4 pixels right of the running x and 2 pixels below
                            // the line's top, with every line taken as one space-height tall.
                            Item.Rectangle = new Rectangle(c + 4, l * (int)t1.Height + 2, (int)(t1.Width * nb), (int)t1.Height);
                            c += Item.Rectangle.Width;
                            // Spaces keep room in the text where Draw will later paint the image.
                            mm += "".PadLeft(nb);
                            // Jumps to the closing '>' of the marker; the loop step moves past it.
                            i += p - i;
                            _Listicone.Add(Item);
                        }
                        else if (t == '\n')
                        {
                            l++;
                            mm += t;
                            c = 0;
                        }
                        else
                        {
                            // Each character's measured width, including the pixel EstimateWidth
                            // adds, advances the x position.
                            c += (int)EstimateWidth(g, t.ToString()).Width;
                            mm += t;
                        }
                    }
                    mm += Message.Substring(i);
                    Message = mm;
                }

                _TextFinal = Message;

                // Size comes from the rewritten text, padded by 10 in width and 4 in height to
                // leave room around text drawn at (5, 2).
                Size TailleMessage = EstimateWidth(g, Message).ToSize();
                if (_VisualStyleNotSupported)
                {
                    e.ToolTipSize = new Size(TailleMessage.Width+10, TailleMessage.Height + 4);
                }
                else
                {
                    e.ToolTipSize = new Size(TailleMessage.Width+10, TailleMessage.Height + 4);
                }
                _Taille = new Point(5, 2);
            }
        }

        /// <summary>
        /// Paints the tip from the state Popup left behind: the background, then each line of
        /// _TextFinal in its style, then each recorded image. Any exception while drawing is
        /// swallowed, so a failed paint leaves the tip partly drawn instead of raising.
        /// </summary>
        private void RealToolTip_Draw(Object sender, DrawToolTipEventArgs e)
        {
            try
            {
                try
                {
                    // A renderer error here also switches every instance to the plain fallback for
                    // good.
                    if (!_VisualStyleNotSupported)
                    {
                        if (_RendererNormal == null)
                        {
                            _RendererNormal = new System.Windows.Forms.VisualStyles.VisualStyleRenderer(System.Windows.Forms.VisualStyles.VisualStyleElement.ToolTip.Standard.Normal);
                        }
                        _RendererNormal.DrawBackground(e.Graphics, e.Bounds);
                    }
                }
                catch { _VisualStyleNotSupported = true; }
                if (_VisualStyleNotSupported)
                {
                    e.DrawBackground();
                    e.DrawBorder();
                }

                int t = e.Bounds.Top + _Taille.Y;

                String[] Lignes = _TextFinal.Split('\n');
                foreach (String l in Lignes)
                {
                    Font font;
                    Brush brush;
                    String ligne = StyleLigne(l, out font, out brush);
                    // Measures the raw line l; EstimateWidth strips the markers itself, so the box
                    // matches the styled text.
                    Size t1 = EstimateWidth(e.Graphics, l).ToSize();
                    Rectangle r = new Rectangle(e.Bounds.Left + _Taille.X, t, t1.Width, t1.Height);
                    e.Graphics.DrawString(ligne, font, brush, r, _StrFormat);
                    // Lines stack downward by their measured height, starting at the 2-pixel top
                    // offset.
                    t += t1.Height;
                }
                foreach (PIcone Item in _Listicone)
                {
                    Rectangle ToImage = new Rectangle();
                    Rectangle SourceImageRectangle = new Rectangle();
                    ImageAttributes iattr = new ImageAttributes();
                    Point[] destPara = new Point[3];

                    Rectangle Tim = Item.Rectangle;
                    // The destination is a square as tall as the box, centred across its width: a
                    // 20 by 15 box at x 10 gives x = 10 + (20 - 15) / 2 = 12 and a side of 15.
                    ToImage = new Rectangle(Tim.Left + (Tim.Width - Tim.Height) / 2, Tim.Top, Tim.Height, Tim.Height);
                    // The source is a same-sized square from the image's centre, so the image is
                    // cropped, not scaled: a 32 by 32 image and a height of 15 give (8, 8, 15,
                    // 15).
                    SourceImageRectangle = new Rectangle((Item.Image.Width - Tim.Height) / 2, (Item.Image.Height - Tim.Height) / 2, Tim.Height, Tim.Height);
                    if ((Item.Image.Width - Tim.Height) >= 0)
                        SourceImageRectangle = new Rectangle((Item.Image.Width - Tim.Height) / 2, (Item.Image.Height - Tim.Height) / 2, Tim.Height, Tim.Height);


                    // The three points are the upper-left, upper-right and lower-left corners, the
                    // form DrawImage expects for its parallelogram overload.
                    destPara[0].X = ToImage.X; // dest rect x
                    destPara[0].Y = ToImage.Y; // dest rect y
                    destPara[1].X = ToImage.X + ToImage.Width; // rect x + rdWidth 	
                    destPara[1].Y = ToImage.Y; // rect y
                    destPara[2].X = ToImage.X; // dest rect x
                    destPara[2].Y = ToImage.Y + ToImage.Height; // dest rect y + rdHeight

                    e.Graphics.DrawImage(Item.Image, destPara, SourceImageRectangle, GraphicsUnit.Pixel, iattr);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Permet de trouver les syles à afficher
        /// </summary>
        private String StyleLigne(String Text, out Font font, out Brush brush)
        {
            // Strips leading markers from a line and returns the font and brush to use. Each pass
            // tries bold, italic, blue and red in that order and stops on a pass that finds none,
            // with at most five passes. For "?Gras??ColorRed?Total" the first pass strips both
            // markers and the second finds nothing, giving "Total" in bold red. Each font marker
            // builds a font with only its own style, so with bold and italic both present the last
            // one matched sets the style.
            String txt = Text;
            font = System.Drawing.SystemFonts.IconTitleFont;
            brush = System.Drawing.SystemBrushes.InfoText;
            for (int i = 0; i <= 4; i++)
            {
                int t = 0;
                if (txt.StartsWith(Gras, StringComparison.OrdinalIgnoreCase))
                {
                    txt = txt.Substring(Gras.Length);
                    font = new Font(font, FontStyle.Bold);
                    t++;
                }
                if (txt.StartsWith(Italique, StringComparison.OrdinalIgnoreCase))
                {
                    txt = txt.Substring(Italique.Length);
                    font = new Font(font, FontStyle.Italic);
                    t++;
                }
                if (txt.StartsWith(CoulorBlue, StringComparison.OrdinalIgnoreCase))
                {
                    brush = new SolidBrush(Color.Blue);
                    txt = txt.Substring(CoulorBlue.Length);
                    t++;
                }
                if (txt.StartsWith(CoulorRed, StringComparison.OrdinalIgnoreCase))
                {
                    brush = new SolidBrush(Color.Red);
                    txt = txt.Substring(CoulorRed.Length);
                    t++;
                }
                if (t == 0) break;
            }
            return txt;
        }
        #region IExtenderProvider member
        /// <summary>
        /// Any control may receive the ToolTip property.
        /// </summary>
        public bool CanExtend(Object target)
        {
            if (target is Control && !(target is VTooltip))
            {
                return true;
            }
            return false;
        }

        public String GetToolTip(System.Windows.Forms.Control control)
        {
            return _RealToolTip.GetToolTip(control);
        }
        public void SetToolTip(System.Windows.Forms.Control control, String value)
        {
            String expr = value;
            // A control implementing IMelnoBexTooltipBindable supplies its own text, which
            // replaces the value passed in.
            if (control is IMelnoBexTooltipBindable)
            {
                expr = ((IMelnoBexTooltipBindable)control).GetToolTip();
            }
            _RealToolTip.SetToolTip(control, expr);
        }
        #endregion
        
        public String ToolTipTitle
        {
            get
            {
                return _RealToolTip.ToolTipTitle;
            }
            set
            {
                _RealToolTip.ToolTipTitle = value;
            }
        }

        /// <summary>
        /// Milliseconds the tip stays visible, forwarded to the wrapped ToolTip.
        /// </summary>
        public Int32 AutoPopDelay
        {
            get
            {
                return _RealToolTip.AutoPopDelay;
            }
            set
            {
                _RealToolTip.AutoPopDelay = value;
            }
        }


        /// <summary>
        /// Clears every text set through SetToolTip on the wrapped ToolTip.
        /// </summary>
        public void RemoveAll()
        {
            _RealToolTip.RemoveAll();
        }


        #region _RealToolTip.Show


        public void Show(System.String Text, System.Windows.Forms.IWin32Window Window)
        {
            _RealToolTip.Show(Text, Window);
        }

        public void Show(System.String Text, System.Windows.Forms.IWin32Window Window, System.Int32 Duration)
        {
            _RealToolTip.Show(Text, Window, Duration);
        }

        public void Show(System.String Text, System.Windows.Forms.IWin32Window Window, System.Drawing.Point Point)
        {
            _RealToolTip.Show(Text, Window, Point);
        }

        public void Show(System.String Text, System.Windows.Forms.IWin32Window Window, System.Int32 X, System.Int32 Y)
        {
            _RealToolTip.Show(Text, Window, X, Y);
        }
        public void Show(System.String Text, System.Windows.Forms.IWin32Window Window, System.Drawing.Point Point, System.Int32 Duration)
        {
            _RealToolTip.Show(Text, Window, Point, Duration);
        }

        public void Show(System.String Text, System.Windows.Forms.IWin32Window Window, System.Int32 X, System.Int32 Y, System.Int32 Duration)
        {
            _RealToolTip.Show(Text, Window, X, Y, Duration);
        }

        public void Hide(System.Windows.Forms.IWin32Window Window)
        {
            _RealToolTip.Hide(Window);
        }
        #endregion


    }
}
