/*
 * Renders one titled section: the base output, an h3 holding a link with Label as its text and
 * href='#', then a div wrapping the child elements. Each Open is closed in a finally so the tags
 * stay balanced.
 */
using web_ui.Base;

namespace web_ui.Containers
{
    public class WAccordionGroup : WContainer
    {
        public string Label = "";

        public override void ToHTML(Base.HTMLRenderer HTMLDoc)
        {
            base.ToHTML(HTMLDoc);
            HTMLDoc.Open("h3");
            try
            {
                HTMLDoc.Open("a", "", "href='#'");
                try
                {
                    HTMLDoc.Write(Label);
                }
                finally
                {
                    HTMLDoc.Close();
                }
            }
            finally
            {
                HTMLDoc.Close();
            }
            HTMLDoc.Open("div");
            try
            {
                RenderChilds(HTMLDoc);
            }
            finally
            {
                HTMLDoc.Close();
            }
        }
    }
}
