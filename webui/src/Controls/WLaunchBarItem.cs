/*
 * A launch bar entry linking to Url. It is shown as an image with Label as its alt text when Image
 * is set, otherwise as the Label text.
 */
using System;
using web_ui.Base;


namespace web_ui.Controls
{
    public class WLaunchBarItem : WControl
    {
        public String Image = "";
        public String Url = "";

        public WLaunchBarItem()
        {
        }

        public WLaunchBarItem(String Image)
        {
            this.Image = Image;
        }

        public WLaunchBarItem(String Image, String Label)
        {
            this.Image = Image;
            this.Label = Label;
        }


        public override void ToHTML(HTMLRenderer HTMLDoc)
        {
            base.ToHTML(HTMLDoc);

            // An empty Image, the field's default, selects the plain text link. Both branches open
            // the anchor and close it in finally, so the tag is balanced even if the inner write
            // throws.
            if (Image != "")
            {
                HTMLDoc.Open("a", "", "href='" + Url + "'");
                try
                {
                    HTMLDoc.OpenClose("img", "class='WLaunchBarItem'", "src='" + Image + "'", "alt='" + Label + "'");
                }
                finally
                {
                    HTMLDoc.Close();
                }
            }
            else
            {
                HTMLDoc.Open("a", "", "href='" + Url + "'");
                try
                {
                    HTMLDoc.Write(Label);
                }
                finally
                {
                    HTMLDoc.Close();
                }
            }
        }
    }
}
