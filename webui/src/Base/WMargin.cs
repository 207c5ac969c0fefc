/*
 * Holds the four side lengths of a CSS box edge and writes them into a style string builder.
 * EncodeToStyle writes the shorthand property when all four sides are set, and one per-side
 * property for each set side otherwise. The same struct therefore serves both margin and padding.
 */
using System.Text;

namespace web_ui.Base
{
    public struct WMargin
    {
        public WebUnits Left;
        public WebUnits Right;
        public WebUnits Top;
        public WebUnits Bottom;

        /// <summary>
        /// An int is taken as pixels: new WMargin(4) sets each of the four sides to 4 px.
        /// </summary>
        public WMargin(int Value)
            : this(new WebUnits(Value, WMeasureUnit.px))
        {
        }

        public WMargin(WebUnits All)
        {
            this.Left = All;
            this.Right = All;
            this.Top = All;
            this.Bottom = All;
        }

        public WMargin(WebUnits Left, WebUnits Right, WebUnits Top, WebUnits Bottom)
        {
            this.Left = Left;
            this.Right = Right;
            this.Top = Top;
            this.Bottom = Bottom;
        }

        /// <summary>
        /// Encode a start to a CSS string: style="margin: 2px 2px 2px 2px;"
        /// <para>Take "margin" or "padding" in parameter <seealso cref="AttributCSS"/> and add two points to end</para>
        /// <para>"AttributCSS" { Left: "AttributCSS"-left; Right: "AttributCSS"-right; Top: "AttributCSS"-top; Bottom : "AttributCSS"-bottom }</para>
        /// </summary>
        public void EncodeToStyle(StringBuilder RenderTo, string AttributCSS)
        {
            // The shorthand is used only when no side has the nonused unit. A single unset side
            // switches to per-side output, which skips the unset sides.
            if ((Left.Unit != WMeasureUnit.nonused) && (Right.Unit != WMeasureUnit.nonused) && (Top.Unit != WMeasureUnit.nonused) && (Bottom.Unit != WMeasureUnit.nonused))
            {
                RenderTo.Append(AttributCSS);
                RenderTo.Append(":");

                // When all four sides compare equal through IsEqualTo, one value is enough.
                // Otherwise the values are written in the Top, Right, Bottom, Left order that the
                // CSS shorthand expects.
                if ((Left.IsEqualTo(Right)) && (Top.IsEqualTo(Bottom)) && (Top.IsEqualTo(Left)))
                    Left.EncodeToStyle(RenderTo);
                else
                {
                    Top.EncodeToStyle(RenderTo);
                    Right.EncodeToStyle(RenderTo);
                    Bottom.EncodeToStyle(RenderTo);
                    Left.EncodeToStyle(RenderTo);
                }

                RenderTo.Append(";");
            }
            else
            {
                // Each per-side property names its own side, so the order here does not matter to
                // CSS. If all four sides are nonused, nothing is appended at all.
                if (Left.Unit != WMeasureUnit.nonused)
                {
                    RenderTo.Append(AttributCSS);
                    RenderTo.Append("-left:");
                    Left.EncodeToStyle(RenderTo);
                    RenderTo.Append(";");
                }
                if (Top.Unit != WMeasureUnit.nonused)
                {
                    RenderTo.Append(AttributCSS);
                    RenderTo.Append("-top:");
                    Top.EncodeToStyle(RenderTo);
                    RenderTo.Append(";");
                }
                if (Bottom.Unit != WMeasureUnit.nonused)
                {
                    RenderTo.Append(AttributCSS);
                    RenderTo.Append("-bottom:");
                    Bottom.EncodeToStyle(RenderTo);
                    RenderTo.Append(";");
                }
                if (Right.Unit != WMeasureUnit.nonused)
                {
                    RenderTo.Append(AttributCSS);
                    RenderTo.Append("-right:");
                    Right.EncodeToStyle(RenderTo);
                    RenderTo.Append(";");
                }
            }
        }
    }
}
