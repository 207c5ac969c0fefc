/*
 * Renders Label as a paragraph styled with the inline CSS returned by GetTextStyle.
 */
using System;

using web_ui.Base;
using web_ui.Containers;

namespace web_ui.Controls
{
    public class WText : WTextControl
    {
        public WText()
            : base()
        {
        }

        public WText(String Label)
            : base()
        {
            this.Label = Label;
        }

        public override void ToHTML(HTMLRenderer HTMLDoc)
        {
            base.ToHTML(HTMLDoc);
            // The style attribute comes from the base text control's settings.
            HTMLDoc.Open("p", "", "style='" + GetTextStyle() + "'");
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
