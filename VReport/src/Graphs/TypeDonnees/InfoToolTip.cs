using System.Drawing;

namespace VReport.Graphs.TypeDonnees
{
    /// <summary>
    /// Links a chart area in pixels to the tooltip text shown for it.
    /// </summary>
    public class InfoToolTip
    {
        public Rectangle Rectangle = Rectangle.Empty;
        public string TextToolTip = "";

        public InfoToolTip(Rectangle Rectangle, string TextToolTip)
        {
            this.Rectangle = Rectangle;
            this.TextToolTip = TextToolTip;
        }
    }
}
