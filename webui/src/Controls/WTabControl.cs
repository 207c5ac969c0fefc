/*
 * Renders a tab strip as a div with the tabs class. The div holds a list of links, then one panel
 * div per tab, both numbered from 1 in the same order. An init script then turns the div into
 * jQuery UI tabs. Tabs are only ever appended through Add, and each one renders itself inside its
 * panel.
 */
using System.Collections.Generic;
using System.Text;
using web_ui.Base;

namespace web_ui.Controls
{
    public class WTabControl : WElement
    {
        private List<WTabElement> _TabElements = new List<WTabElement>();

        public WTabControl()
        {
            SetMargins();
        }

        private void SetMargins()
        {
            // Defaults are a 0.5ex bottom margin, zero on the other sides, and padding of 0.5em
            // left and right, 0.5ex top and bottom. Only Margin is written into the style in
            // ToHTML.
            Margin = new WMargin(new WebUnits(0), new WebUnits(0), new WebUnits(0), new WebUnits(0.5, WMeasureUnit.ex));
            Padding = new WMargin(new WebUnits(0.5, WMeasureUnit.em), new WebUnits(0.5, WMeasureUnit.em), new WebUnits(0.5, WMeasureUnit.ex), new WebUnits(0.5, WMeasureUnit.ex));
        }

        public override bool _NeedId()
        {
            return true;
        }

        public override void ToHTML(HTMLRenderer HTMLDoc)
        {
            base.ToHTML(HTMLDoc);

            StringBuilder sb = new StringBuilder();
            sb.Append("style='");
            Margin.EncodeToStyle(sb, "margin");
            // ChoosenWidth is written as a percentage, and only when it is positive.
            if (ChoosenWidth > 0) sb.Append("width:" + ChoosenWidth + "%;");
            if (_Float) sb.Append("float:left;");
            sb.Append("'");

            HTMLDoc.Open("div", "tabs", _GetIdString(), sb.ToString());
            try
            {
                int i = 1;
                HTMLDoc.Open("ul");
                try
                {
                    foreach (WTabElement itm in _TabElements)
                    {
                        HTMLDoc.Open("li");
                        try
                        {
                            // The link href "#Name-i" must match the panel id "Name-i" built
                            // below. Both counters start at 1 and step once per tab, so control
                            // "tabs1" with two tabs gives tabs1-1 and tabs1-2.
                            HTMLDoc.Open("a", "", "href='#" + Name + "-" + i.ToString() + "'");
                            i++;
                            HTMLDoc.Write(itm.Label);
                            // This Close ends the a element, and the finally closes the li.
                            HTMLDoc.Close();
                        }
                        finally { HTMLDoc.Close(); }
                    }
                }
                finally { HTMLDoc.Close(); }

                i = 1;
                foreach (WTabElement itm in _TabElements)
                {
                    HTMLDoc.Open("div", "", "id='" + Name + "-" + i.ToString() + "'");
                    i++;
                    try
                    {
                        itm.ToHTML(HTMLDoc);
                        HTMLDoc.DoSpacer();
                    }
                    finally { HTMLDoc.Close(); }
                }

                HTMLDoc.InitScript.Append("$('#" + Name + "').tabs({ ");
                // Each time a tab is shown, a resize event is triggered on its panel. ui.index is
                // zero-based, hence the +1 to match the panel numbering.
                HTMLDoc.InitScript.Append("show: function(event, ui) { $('#" + Name + "-' + (ui.index + 1)).trigger('resize'); }");
                HTMLDoc.InitScript.Append("});");
            }
            finally { HTMLDoc.Close(); }
        }

        public void Add(params WTabElement[] Elements)
        {
            foreach (WTabElement i in Elements) _TabElements.Add(i);
        }
    }
}
