/*
 * Renders the base element output followed by an empty div of class spacer.
 */
using web_ui.Base;

namespace web_ui.Controls
{
    public class WSpacer : Base.WElement
    {
        public override void ToHTML(Base.HTMLRenderer HTMLDoc)
        {
            base.ToHTML(HTMLDoc);
            HTMLDoc.Open("div", "spacer");
            HTMLDoc.Close();
        }
    }
}
