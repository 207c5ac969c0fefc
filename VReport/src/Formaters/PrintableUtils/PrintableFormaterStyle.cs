/*
 * Holds the brushes, text alignment and font modifier used to draw one printable element with
 * PdfSharp. A new style is centered with no brushes; Clone copies it, and FetchFromElementStyle
 * fills it from an element style, converting System.Drawing colors to PdfSharp colors.
 */
using PdfSharp.Drawing;
using VReport.Configuration;

namespace VReport.Formaters.PrintableUtils {
	public class PrintableFormaterStyle {
		public PdfSharp.Drawing.XBrush BrushBackground;
		public PdfSharp.Drawing.XBrush BrushForeground;
		public PdfSharp.Drawing.XStringFormat StringFormat;
		public PFontModifier FontModifier = PFontModifier.None;

		public PrintableFormaterStyle() {
			this.FontModifier = PFontModifier.None;
			this.StringFormat = new XStringFormat();
			this.StringFormat.LineAlignment = XLineAlignment.Center;
			this.StringFormat.Alignment = XStringAlignment.Center;
			this.BrushForeground = null;
			this.BrushBackground = null;
		}

		/// <summary>
		/// Cloner le style de détail d'un élément pour le faire correspondre au rendu d'impression
		/// </summary>
		/// <returns>le clone du style</returns>
		public PrintableFormaterStyle Clone() {
			// Brushes are shared with the source, while a new XStringFormat receives only the two
			// alignments, so changing the clone's alignment leaves the source untouched.
			PrintableFormaterStyle style = new PrintableFormaterStyle();

			style.BrushBackground = this.BrushBackground;
			style.BrushForeground = this.BrushForeground;
			style.FontModifier = this.FontModifier;
			style.StringFormat = new XStringFormat();
			style.StringFormat.Alignment = this.StringFormat.Alignment;
			style.StringFormat.LineAlignment = this.StringFormat.LineAlignment;

			return style;
		}

		/// <summary>
		/// Black text and white or transparent backgrounds leave the brush null. Other colors
		/// become solid brushes passed through the styler's preferred-brush lookup. Font styles are
		/// OR-ed into the existing modifier, so repeated calls add styles but never remove them.
		/// </summary>
		public void FetchFromElementStyle(PrintableFormaterStyles Styler,ElementStyle Style) {
			if (Style.TextColor != System.Drawing.Color.Black) {
				BrushForeground = Styler.GetPreferedForeground(new XSolidBrush(GetXColorFromColor(Style.TextColor)));
			} else {
				BrushForeground = null;
			}
			if (Style.BackColor != System.Drawing.Color.White && Style.BackColor != System.Drawing.Color.Transparent) {
				BrushBackground = Styler.GetPreferedBackground(new XSolidBrush(GetXColorFromColor(Style.BackColor)));
			} else {
				BrushBackground = null;
			}
			FontModifier.Style |= PFontModifier.WrapStyle(Style.TextStyle);
			if (Style.TextStyle != System.Drawing.FontStyle.Regular) {
				FontModifier.HaveStyle = true;
			}
		}

		/// <summary>
		/// Copies all four channels, alpha included.
		/// </summary>
		public static PdfSharp.Drawing.XColor GetXColorFromColor(System.Drawing.Color Color) {
			return PdfSharp.Drawing.XColor.FromArgb(Color.A,Color.R, Color.G, Color.B);
		}
	}
}
