/*
 * Menu item drawn as a divider: a 7-pixel block followed by a 1-pixel line stretched from 22 px on
 * the left to 3 px from the right. It reports itself as empty and sets _NoHeight in its
 * constructor.
 */
using web_ui.Base;

namespace web_ui.Controls
{
    public class WMenuSeparator : WMenuBaseItem
    {
        // Constructeur
        public WMenuSeparator()
        {
            _NoHeight = true;
        }

        // Rendu HTML
        public override void ToHTML(HTMLRenderer HTMLDoc)
        {
            base.ToHTML(HTMLDoc);
            HTMLDoc.Open("div", "WMenuSeparator");
            try
            {
                HTMLDoc.OpenClose("div", "style='height:7px;width:20px;background-color:#F5DE9A;'");
                HTMLDoc.OpenClose("div", "style='height:1px;position:absolute;left:22px;right:3px;background-color:#F5DE9A;top:3px;'"); 
            }
            finally
            {
                HTMLDoc.Close();
            }
        }

        public override bool IsEmpty()
        {
            return true;
        }
    }
}
