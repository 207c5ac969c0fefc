/*
 * Renders a container as a div whose class and inline style come from its border, width, float,
 * margin and padding settings, with its children written inside.
 */
using System.Text;
using web_ui.Base;

namespace web_ui.Containers
{
    public class WPanel : WContainer
    {
        public bool Border = false;

        public WPanel()
        {
            Padding = new WMargin(0);
            Margin = new WMargin(0);
        }

        /// <summary>
        /// The internal constructor sets a fixed id, as WPage does for its layout panels.
        /// </summary>
        internal WPanel(string Name)
        {
            _ID = Name;
            Padding = new WMargin(0);
            Margin = new WMargin(0);
        }

        public override void ToHTML(HTMLRenderer HTMLDoc)
        {
            base.ToHTML(HTMLDoc);

            StringBuilder sb = new StringBuilder();
            sb.Append("WPanel");

            if (Border)
                sb.Append(" ui-widget-content");

            // With ChoosenWidth 50 and _Float true, the attribute starts
            // style='width:50%;float:left; followed by the margin and padding rules. A width of 0
            // or less omits width.
            StringBuilder SB = new StringBuilder();
            SB.Append(_GetIdString());

            SB.Append(" ");
            SB.Append("style='");
            if (ChoosenWidth > 0)
                SB.Append("width:" + ChoosenWidth + "%;");
            if (_Float == true)
                SB.Append("float:left;");
            
            Margin.EncodeToStyle(SB, "margin");
            Padding.EncodeToStyle(SB, "padding");
            SB.Append("'");
            
            HTMLDoc.Open("div", sb.ToString(), new string[] { SB.ToString() });
            RenderChilds(HTMLDoc);
            HTMLDoc.Close();            
        }
    }
}
